// Stand-in rules of the sales back-end that the generic store cannot derive from the messages alone: dev seeding
// of a namespace's products and bills (numbered names, totals computed from the lines), figures computed from the
// stored bills (dashboard stats and series by the namespace's dates, export summary, explorer and estimate searches),
// a bill's payments, customer text and e-invoicing submission, terminal checkouts that collect nothing, costs made
// pending by scans, a clone's original values, the default among a namespace's JSON records, reads and deletes by a
// value a record holds, and stream shards that carry one entity's values flat.
using System.Collections;
using System.Globalization;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using PelvaVo.Models;
using PelvaVo.StaticLib;
using ValnoNor.Proto;
using Timestamp = Google.Protobuf.WellKnownTypes.Timestamp;

namespace StandInServer;

public sealed partial class Backend
{
    /// <summary>Products a seed makes when the request names no count.</summary>
    private const int SeedProducts = 10;

    /// <summary>After the generic answer; <paramref name="json"/> is the key KeepJson keeps this call's records under (it ends with <paramref name="service"/>).</summary>
    private void AnswerSales(string verb, string noun, IMessage request, IMessage reply, Account? caller, string json, string service)
    {
        if (verb == "Seed")
            Seed(noun, request, reply, caller, json[..^service.Length]);
        else if (verb == "Delete" && !Ids("", request).Any())
            RemoveByText(noun, request, caller);
        else if (verb == "Clone")
            Cloned(request, reply);
        else if (!WriteVerbs.Contains(verb) && !DeleteVerbs.Contains(verb))
            Linked(request, reply);
        // A user's bills (GetBillsFromUser): no bill field names who made it, the account that stored it does.
        if (request is GetBillsFromUserMessage byUser && reply is GetBillsFromUserResponse made)
        {
            var mine = KindList(Kind(CustomerBillClass.Descriptor)).Where(e => e.Owner?.UserId.ToString() == byUser.UserId).Select(e => IdOf(e.Message)).ToHashSet();
            var kept = made.BillLites.Where(b => mine.Contains(b.Id)).ToList();
            made.BillLites.Clear();
            made.BillLites.AddRange(kept);
        }
        JsonFlag(verb, noun, request, reply);
        Figures(request, reply);
        Lifecycle(request, reply);
        TerminalCheckout(request, reply);
        Submission(request, reply);
        PendingCosts(verb, request, reply, caller);
        // A customer's file is unregistered by its drive_file_id (the noun names no kind).
        if (request is UnregisterCustomerFileMessage unregister)
            KindList(Kind(CustomerDriveFileClass.Descriptor)).RemoveAll(e => Visible(e) && Equals(IdOf(e.Message), unregister.DriveFileId));
    }

    // ---- a bill's submission to the e-invoicing platform (a plain one): an id and a status, kept with the bill ----

    private readonly Dictionary<string, (string Id, string Status)> _submissions = new();

    private void Submission(IMessage request, IMessage reply)
    {
        if (request is not SubmitCustomerBillToPaMessage submit || reply is not SubmitCustomerBillToPaResponse receipt)
            return;
        if (!Sees(CustomerBillClass.Descriptor, submit.BillId))
        {
            SetStatus(reply, "NOTFOUND", "Not found.");
            return;
        }
        if (!_submissions.TryGetValue(submit.BillId, out var kept))
            _submissions[submit.BillId] = kept = (Guid.NewGuid().ToString(), "Queued");
        (receipt.FrancePdpInvoiceId, receipt.Status) = kept;
    }

    /// <summary>Whether the caller sees a kept record of the type with this id.</summary>
    private bool Sees(MessageDescriptor type, string id) => KindList(Kind(type)).Any(e => Visible(e) && Equals(IdOf(e.Message), id));

    // ---- pending costs: those a scan made, until validated ----

    private readonly HashSet<string> _pendingCosts = new();

    /// <summary>A scan makes one cost of the scanned document (its namespace and file, values to check), pending until validated; only those are pending.</summary>
    private void PendingCosts(string verb, IMessage request, IMessage reply, Account? caller)
    {
        if (verb == "Scan" && Find(reply.Descriptor, "cost_objects") is { IsRepeated: true } made && Get<string>(request, "namespace_id") is { } ns)
        {
            var now = Timestamp.FromDateTime(DateTime.UtcNow);
            var cost = new BusinessCostClass { Id = Guid.NewGuid().ToString(), NamespaceId = ns, FileId = Get<string>(request, "file_id"), DateCreated = now, EffectiveDate = now, CostAmount = "0", CostTaxPercentage = "0" };
            KindList(Kind(BusinessCostClass.Descriptor)).Add(new Stored(cost, caller, caller?.OrgId));
            _pendingCosts.Add(cost.Id);
            ((IList)made.Accessor.GetValue(reply)).Clear();
            ((IList)made.Accessor.GetValue(reply)).Add(cost.Clone());
        }
        else if (reply is GetPendingCostsResponse pending)
        {
            var kept = pending.Costs.Where(c => _pendingCosts.Contains(c.Id)).ToList();
            pending.Costs.Clear();
            pending.Costs.AddRange(kept);
        }
        else if (request is ValidatePendingCostMessage validated)
            _pendingCosts.Remove(validated.CostId);
    }

    // ---- a bill's lifecycle: its events name no bill, so they are kept with the bill they were added to ----

    private readonly Dictionary<string, List<BillLifecycleEventClass>> _lifecycle = new();

    /// <summary>Payments added to a bill are listed with it (deletable, until deleted), with what is paid and still due.</summary>
    private void Lifecycle(IMessage request, IMessage reply)
    {
        if (reply is not BillLifecycleEventsResponse ledger || Get<string>(request, "bill_id") is not { } billId)
            return;
        if (KindList(Kind(CustomerBillClass.Descriptor)).Select(e => e.Message).OfType<CustomerBillClass>().FirstOrDefault(b => b.Id == billId) is not { } bill)
        {
            SetStatus(reply, "NOTFOUND", "Not found.");
            return;
        }
        if (!_lifecycle.TryGetValue(billId, out var events))
            _lifecycle[billId] = events = new();
        if (request is AddBillManualPaymentMessage add)
            events.Add(new BillLifecycleEventClass
            {
                Id = Guid.NewGuid().ToString(), Kind = (int)BillLifecycleEventKind.Payment, SourceKind = (int)BillLifecycleEventSourceKind.ManuallyEntered,
                Amount = add.Amount, OccurredAt = add.OccurredAt ?? Timestamp.FromDateTime(DateTime.UtcNow), IsDeletable = true,
                MetadataJson = add.Note is { } note ? new BillLifecycleEventMetadata { LocaleKey = "", Note = note }.ToJsonDocument().RootElement.GetRawText() : "",
            });
        else if (request is DeleteBillLifecycleEventMessage delete)
            events.RemoveAll(e => e.Id == delete.EventId);
        var paid = events.Where(e => e.Kind == (int)BillLifecycleEventKind.Payment).Sum(e => Dec(e.Amount));
        ledger.Events.Clear();
        ledger.Events.AddRange(events.Select(e => e.Clone()));
        ledger.TotalPaid = ledger.LedgerPaidSum = Amount(paid);
        ledger.RemainingDue = Amount(Dec(bill.TotalNoVat) + Dec(bill.VatAmount) - paid);
        ledger.SettlementKind = (int)(events.Count > 0 ? CustomerBillSettlementKind.LifecycleEvents : CustomerBillSettlementKind.LegacySimple);
    }

    /// <summary>A clone's view shows the named entity's values as its original_* ones (a discounted product: its original price).</summary>
    private void Cloned(IMessage request, IMessage reply)
    {
        foreach (var view in reply.Descriptor.Fields.InDeclarationOrder().Where(f => !f.IsRepeated && IsEntityField(f) && f.Accessor.GetValue(reply) is IMessage))
        {
            var ids = Ids("", request).Select(i => i.Value).ToList();
            if (KindList(Kind(view.MessageType)).FirstOrDefault(e => ids.Contains(IdOf(e.Message))) is not { } source)
                continue;
            var before = Convert(source.Message, view.MessageType);
            foreach (var original in view.MessageType.Fields.InDeclarationOrder().Where(f => IsString(f) && !f.IsRepeated && N(f).StartsWith("original_")))
                Set((IMessage)view.Accessor.GetValue(reply), N(original), Get<string>(before, N(original)[9..]));
        }
    }

    /// <summary>
    /// A read whose values a record of another kind holds, all of them (FindProductByBarcode: a
    /// ProductBarcode's namespace_id and barcode), answers the entity that record names by {kind}_id.
    /// </summary>
    private void Linked(IMessage request, IMessage reply)
    {
        var sent = request.Descriptor.Fields.InDeclarationOrder().Where(f => !f.IsRepeated && f.FieldType == FieldType.String && IsSet(f.Accessor.GetValue(request))).ToList();
        if (sent.Count < 2)
            return;
        foreach (var field in reply.Descriptor.Fields.InDeclarationOrder().Where(f => !f.IsRepeated && IsEntityField(f)))
        {
            var kind = Kind(field.MessageType);
            bool HoldsSent(MessageDescriptor type) => sent.All(f => Find(type, N(f)) is { IsRepeated: false, FieldType: FieldType.String });
            var link = _entities.Where(k => k.Key != kind && EntityTypes.Value.GetValueOrDefault(k.Key) is { } type && Find(type, LastWord(kind) + "_id") is not null).SelectMany(k => k.Value).LastOrDefault(e => Get<string>(e.Message, LastWord(kind) + "_id") is not null
                && HoldsSent(e.Message.Descriptor) && sent.All(f => Equals(Find(e.Message.Descriptor, N(f))!.Accessor.GetValue(e.Message), f.Accessor.GetValue(request))));
            if (link is not null && KindList(kind).FirstOrDefault(e => Equals(IdOf(e.Message), Get<string>(link.Message, LastWord(kind) + "_id"))) is { } named)
                field.Accessor.SetValue(reply, Convert(named.Message, field.MessageType));
            // A value only a link holds (a barcode, not an id) that no link holds now (deleted) finds nothing.
            else if (sent.Any(f => !N(f).EndsWith("_id") && Find(field.MessageType, N(f)) is null)
                && EntityTypes.Value.Any(k => k.Key != kind && Find(k.Value, LastWord(kind) + "_id") is not null && HoldsSent(k.Value)))
            {
                field.Accessor.SetValue(reply, null);
                SetStatus(reply, "NOTFOUND", "Not found.");
            }
        }
    }

    /// <summary>
    /// A customer's file (RegisterCustomerFile) wraps the stray file the request names, in the customer's one drive (kept by
    /// the back-end alone: no message describes it). A stray file's extension is the format its upload sends (file_format).
    /// </summary>
    private static void CustomerFile(IMessage entity, IMessage request)
    {
        if (entity is StrayFileClass stray && stray.Extension.Length == 0)
            stray.Extension = Get<string>(request, "file_format") ?? "";
        if (entity is not CustomerDriveFileClass file || file.DriveId.Length > 0 || file.CustomerId.Length == 0)
            return;
        file.StrayFileId = Get<string>(request, "file_id") ?? "";
        file.DriveId = FileKey("drive:" + file.CustomerId).ToString();
    }

    /// <summary>A bill sent with only its customer_id (the client leaves the text to the back-end) shows that customer's names, as seeding does.</summary>
    private void BillCustomer(IMessage entity)
    {
        if (entity is CustomerBillClass { CustomerInfo: "" } bill && KindList(Kind(BusinessCustomerClass.Descriptor)).Where(Visible).Select(e => e.Message)
            .OfType<BusinessCustomerClass>().FirstOrDefault(c => c.Id == bill.CustomerId) is { } customer)
            bill.CustomerInfo = Names(customer);
    }

    private static string Names(BusinessCustomerClass customer) => string.Join(" ", new[] { customer.FirstName, customer.LastName }.Where(x => !string.IsNullOrEmpty(x)));

    // ---- a terminal checkout: the stand-in collects no payment ----

    /// <summary>The ids of the opened checkouts.</summary>
    private readonly HashSet<string> _checkouts = new();

    /// <summary>A checkout opens on a terminal the caller's organisation paired, for a bill it sees; its poll is never complete (nothing is collected).</summary>
    private void TerminalCheckout(IMessage request, IMessage reply)
    {
        if (request is CreateTerminalCheckoutMessage create && reply is CreateTerminalCheckoutResponse opened)
        {
            if (Sees(CustomerBillClass.Descriptor, create.BillId) && Sees(OrgPaymentTerminalClass.Descriptor, create.TerminalId))
                _checkouts.Add(opened.CheckoutId);
            else
            {
                opened.CheckoutId = "";
                SetStatus(reply, "NOTFOUND", "No paired terminal with this id.");
            }
        }
        else if (request is PollTerminalCheckoutMessage poll)
        {
            if (!_checkouts.Contains(poll.CheckoutId))
                SetStatus(reply, "NOTFOUND", "Not found.");
            else
                SetStatus(reply, "RETRY", "Payment not complete.");
        }
    }

    // ---- seeding: the requested number of entities in the request's namespace, from values of the stand-in's own ----

    private void Seed(string noun, IMessage request, IMessage reply, Account? caller, string jsonPrefix)
    {
        var ns = Get<string>(request, "namespace_id");
        // Only into a namespace of the caller's own or their organisation's.
        if (ns is null || caller is null || !KindList("Namespace").Any(e => (e.Owner == caller || (e.Owner?.OrgId is { } org && org == caller.OrgId)) && Equals(IdOf(e.Message), ns)))
            return;
        var count = Find(request.Descriptor, "count")?.Accessor.GetValue(request) is int n && n > 0 ? n : (int?)null;
        var ids = noun.Contains("Bills") ? SeedBills(ns, count ?? 1, caller, jsonPrefix) : noun.Contains("Products") ? SeedShopProducts(ns, count ?? SeedProducts, caller) : [];
        foreach (var f in reply.Descriptor.Fields.InDeclarationOrder())
        {
            if (f.IsRepeated && f.FieldType == FieldType.String && N(f).EndsWith("_ids"))
                foreach (var id in ids)
                    ((IList)f.Accessor.GetValue(reply)).Add(id);
            else if (!f.IsRepeated && f.FieldType == FieldType.Int32 && N(f).EndsWith("count"))
                f.Accessor.SetValue(reply, ids.Count);
        }
    }

    /// <summary>A request's new_{word} value sets the entity's one field named {x}_{word} it has no new_ twin for (new_price: total_price).</summary>
    private static void NewValues(IMessage request, IMessage entity)
    {
        foreach (var f in request.Descriptor.Fields.InDeclarationOrder().Where(f => IsString(f) && !f.IsRepeated && N(f).StartsWith("new_") && IsSet(f.Accessor.GetValue(request))))
            if (Find(entity.Descriptor, N(f)[4..]) is null && entity.Descriptor.Fields.InDeclarationOrder().Where(g => IsString(g) && !g.IsRepeated && N(g).EndsWith("_" + N(f)[4..])).ToList() is [var only])
                Set(entity, N(only), (string)f.Accessor.GetValue(request));
    }

    private List<string> SeedShopProducts(string ns, int count, Account caller)
    {
        var space = KindList("Namespace").Select(e => e.Message).OfType<NamespaceClass>().FirstOrDefault(x => x.Id == ns);
        var list = KindList(Kind(ShopProductClass.Descriptor));
        var first = list.Count(e => Get<string>(e.Message, "namespace_id") == ns) + 1;
        var ids = new List<string>();
        for (var i = first; i < first + count; i++)
        {
            var product = new ShopProductClass
            {
                Id = Guid.NewGuid().ToString(), NamespaceId = ns, DisplayName = $"Product {i}", TotalPrice = Amount(1.25m * (i % 9 + 1)),
                TaxPercentage = string.IsNullOrEmpty(space?.DefaultTaxRate) ? Amount(5m * (i % 3)) : space.DefaultTaxRate, TaxScheme = space?.DefaultTaxScheme ?? 0,
                DiscountPercentage = "0", DateAdded = Timestamp.FromDateTime(DateTime.UtcNow), DateUpdated = Timestamp.FromDateTime(DateTime.UtcNow),
            };
            list.Add(new Stored(product, caller));
            ids.Add(product.Id);
        }
        return ids;
    }

    /// <summary>
    /// Bills numbered on from the namespace's last, each with one to three lines of its products (seeded when it has
    /// none), one of its customers (three seeded when it has none), its default template (one made when it has none),
    /// dated over the last 30 days (the last today), paid and unpaid in turn; totals are computed from the lines as the client does.
    /// </summary>
    private List<string> SeedBills(string ns, int count, Account caller, string jsonPrefix)
    {
        var products = KindList(Kind(ShopProductClass.Descriptor)).Select(e => e.Message).OfType<ShopProductClass>().Where(p => p.NamespaceId == ns && p.Lifetime == 0).ToList();
        if (products.Count == 0)
        {
            SeedShopProducts(ns, SeedProducts, caller);
            products = KindList(Kind(ShopProductClass.Descriptor)).Select(e => e.Message).OfType<ShopProductClass>().Where(p => p.NamespaceId == ns).ToList();
        }
        var customers = KindList(Kind(BusinessCustomerClass.Descriptor)).Select(e => e.Message).OfType<BusinessCustomerClass>().Where(c => c.NamespaceId == ns).ToList();
        for (var k = customers.Count + 1; customers.Count < 3; k++)
        {
            var customer = new BusinessCustomerClass { Id = Guid.NewGuid().ToString(), NamespaceId = ns, OrgId = caller.OrgId ?? "", FirstName = "Customer", LastName = k.ToString(), TotalSpend = "0" };
            KindList(Kind(BusinessCustomerClass.Descriptor)).Add(new Stored(customer, caller));
            customers.Add(customer);
        }
        var template = DefaultTemplate(ns, caller, jsonPrefix);
        var bills = KindList(Kind(CustomerBillClass.Descriptor));
        var first = bills.Count(e => Get<string>(e.Message, "namespace_id") == ns) + 1;
        var ids = new List<string>();
        for (var i = first; i < first + count; i++)
        {
            var customer = customers[i % customers.Count];
            var date = DateTime.UtcNow.AddDays(-((first + count - 1 - i) % 30));
            var bill = new CustomerBillClass
            {
                Id = Guid.NewGuid().ToString(), NamespaceId = ns, CustomerId = customer.Id, AttachedCustomer = customer.Clone(),
                CustomerInfo = Names(customer),
                CreatedDate = Timestamp.FromDateTime(date), EffectiveDate = Timestamp.FromDateTime(date), EasyId = i.ToString(),
                Status = (int)(i % 2 == 0 ? CustomerBillStatus.Paid : CustomerBillStatus.Unpaid), DiscountTotal = "0",
                DefaultTemplateId = template.Id, CurrencyDenomination = template.Currency, SoldProductsInformation = new BillsSoldProductInformationClass(),
            };
            for (var j = 0; j <= i % 3; j++)
            {
                var p = products[(i + j) % products.Count];
                bill.SoldProductsInformation.Products.Add(new BillsSoldProductInformationRecord
                {
                    SalesCount = 1 + (i + j) % 4,
                    Product = new BillLineShopProductClass { ProductId = p.Id, Name = p.DisplayName, TotalPrice = p.TotalPrice, TaxPercentage = p.TaxPercentage, TaxScheme = p.TaxScheme, DiscountPercentage = "0", Sku = p.SKU },
                });
            }
            var lines = bill.SoldProductsInformation.Products.Select(l => BillLineTaxCalculator.Compute(Dec(l.Product.TotalPrice), Dec(l.Product.TaxPercentage), (TaxScheme)l.Product.TaxScheme, l.SalesCount)).ToList();
            bill.TotalNoVat = Amount(lines.Sum(l => l.NoTaxUnitPrice));
            bill.VatAmount = Amount(lines.Sum(l => l.TaxUnitPrice));
            bills.Add(new Stored(bill, caller));
            ids.Add(bill.Id);
        }
        return ids;
    }

    /// <summary>The namespace's default bill template (a JSON record), else its last, else a new one made default.</summary>
    private (string Id, string Currency) DefaultTemplate(string ns, Account caller, string jsonPrefix)
    {
        var kept = _json.Where(k => k.Key.EndsWith("/template")).SelectMany(k => k.Value).Where(r => JsonText(r, "NamespaceId") == ns).ToList();
        if ((kept.LastOrDefault(r => JsonText(r, "IsDefault") == "true") ?? kept.LastOrDefault()) is { } found)
            return (JsonText(found, "Id")!, JsonText(found, "CurrencyFormat") ?? "");
        // The client keeps templates as JSON of its own model; a new one takes that model's plain defaults.
        var template = new BillTemplate
        {
            Id = Guid.NewGuid(), OrgId = Guid.TryParse(caller.OrgId, out var org) ? org : Guid.Empty, NamespaceId = Guid.Parse(ns), Name = "Template 1",
            CurrencyFormat = "€", CurrencySymbolAlignment = CurrencySymbolAlignment.Post, TaxName = "VAT", DateFormat = "DD/MM/YYYY", HeaderSize = 1f, FooterSize = 1f, IsDefault = true,
        };
        var service = jsonPrefix + GeneratedServices.Methods.First(m => m.Name == "GetTemplatesRpc").ServiceName;
        if (!_json.TryGetValue(service + "/template", out var list))
            _json[service + "/template"] = list = new();
        list.Add(System.Text.Json.Nodes.JsonNode.Parse(System.Text.Json.JsonSerializer.Serialize(template))!.AsObject());
        return (template.Id.ToString(), template.CurrencyFormat);
    }

    private static string? JsonText(System.Text.Json.Nodes.JsonObject record, string name) =>
        record.FirstOrDefault(p => Same(p.Key, name)).Value is { } v ? v.ToString() : null;

    // ---- a flag among a namespace's JSON records (SetDefaultTemplate: IsDefault), and the read of the flagged one ----

    private void JsonFlag(string verb, string noun, IMessage request, IMessage reply)
    {
        if (noun.Length == 0)
            return;
        var flag = "Is" + FirstWord(noun);
        foreach (var (key, list) in _json.Where(k => noun.EndsWith(k.Key[(k.Key.LastIndexOf('/') + 1)..], StringComparison.OrdinalIgnoreCase) && k.Value.Any(r => JsonText(r, flag) is not null)))
        {
            var kind = key[(key.LastIndexOf('/') + 1)..];
            var ns = Get<string>(request, "namespace_id");
            var mine = list.Where(r => ns is null || JsonText(r, "NamespaceId") == ns).ToList();
            if (verb == "Set" && Get<string>(request, kind + "_id") is { } id && mine.Any(r => Same(JsonText(r, "Id") ?? "", id)))
                foreach (var r in mine)
                    r[r.FirstOrDefault(p => Same(p.Key, flag)).Key ?? flag] = Same(JsonText(r, "Id") ?? "", id);
            else if (verb == "Get" && mine.LastOrDefault(r => JsonText(r, flag) == "true") is { } flagged)
                Set(reply, kind + "_json", flagged.ToJsonString());
        }
    }

    // ---- deletes that name an entity by a value's text (DeleteProductBarcode: barcode_string) ----

    private void RemoveByText(string noun, IMessage request, Account? caller)
    {
        if (noun.Length == 0 || !_entities.TryGetValue(noun, out var list))
            return;
        foreach (var f in request.Descriptor.Fields.InDeclarationOrder().Where(f => IsString(f) && !f.IsRepeated && IsSet(f.Accessor.GetValue(request))))
        {
            var text = (string)f.Accessor.GetValue(request);
            var name = N(f).EndsWith("_string") ? N(f)[..^7] : N(f);
            list.RemoveAll(e => e.Owner == caller && Get<string>(e.Message, name) == text);
        }
    }

    // ---- streams whose shard carries one entity's values flat ({kind}_id and its fields): one shard per entity ----

    private IReadOnlyList<IMessage>? FlatShards(IMessage request, IMessage reply)
    {
        var idField = reply.Descriptor.Fields.InDeclarationOrder().FirstOrDefault(f => IsString(f) && !f.IsRepeated && N(f).EndsWith("_id") && !IsSet(f.Accessor.GetValue(reply)));
        if (idField is null)
            return null;
        var word = N(idField)[..^3].Replace("_", "");
        var kind = _entities.Keys.FirstOrDefault(k => k.EndsWith(word, StringComparison.OrdinalIgnoreCase)
            && EntityTypes.Value.GetValueOrDefault(k) is { } type && reply.Descriptor.Fields.InDeclarationOrder().Any(f => f != idField && !IsMeta(f) && Find(type, N(f)) is not null));
        if (kind is null)
            return null;
        return Matching(kind, request).Select(e =>
        {
            var shard = Clone(reply);
            Copy(e.Message, shard);
            // An unset value takes the entity's field it shortens (phone: phone_number).
            foreach (var f in shard.Descriptor.Fields.InDeclarationOrder().Where(f => IsString(f) && !f.IsRepeated && !IsSet(f.Accessor.GetValue(shard))))
                Set(shard, N(f), e.Message.Descriptor.Fields.InDeclarationOrder().Where(g => IsString(g) && !g.IsRepeated && N(g).StartsWith(N(f) + "_")).Select(g => g.Accessor.GetValue(e.Message) as string).FirstOrDefault(v => !string.IsNullOrEmpty(v)));
            idField.Accessor.SetValue(shard, IdOf(e.Message)!.ToString());
            return shard;
        }).ToList();
    }

    // ---- figures computed from the stored bills of the request's namespace (no message says how: per reply type) ----

    private void Figures(IMessage request, IMessage reply)
    {
        if (reply is not (GetQuickStatsResponse or GetEarningSeriesResponse or GetCustomerSeriesResponse or GetItemSeriesResponse or GetExportSummaryResponse))
            return;
        var ns = Get<string>(request, "namespace_id");
        var bills = KindList(Kind(CustomerBillClass.Descriptor)).Select(e => e.Message).OfType<CustomerBillClass>().Where(b => b.NamespaceId == ns).ToList();
        // Days and months are the namespace's own: a bill's date is its local midnight in UTC (Europe/Oslo: 23:00 the day before).
        var zone = KindList("Namespace").Select(e => e.Message).OfType<NamespaceClass>().FirstOrDefault(x => x.Id == ns)?.TimezoneId is { Length: > 0 } tz
            && TimeZoneInfo.TryFindSystemTimeZoneById(tz, out var found) ? found : TimeZoneInfo.Utc;
        DateTime Local(CustomerBillClass b) => TimeZoneInfo.ConvertTimeFromUtc(DateOf(b), zone);
        var now = DateTime.UtcNow;
        var today = DateTime.SpecifyKind(TimeZoneInfo.ConvertTimeFromUtc(now, zone).Date, DateTimeKind.Utc);
        var max = Get<Timestamp>(request, "max_date")?.ToDateTime().Date ?? today;
        var days = Enumerable.Range(0, (int)Math.Abs((today - max).TotalDays) + 1).Select(d => (max < today ? max : today).AddDays(d)).ToList();
        IEnumerable<CustomerBillClass> On(DateTime day) => bills.Where(b => Local(b).Date == day);
        switch (reply)
        {
            case GetQuickStatsResponse q:
                var month = bills.Where(b => Local(b).Year == today.Year && Local(b).Month == today.Month).ToList();
                q.Stats = new QuickStatsClass
                {
                    CalendarMonthCustomers = month.Select(b => b.CustomerId).Distinct().Count(), CalendarSoldItems = month.Sum(Items),
                    CalendarMonthGrossIncome = Amount(month.Sum(b => Dec(b.TotalNoVat) + Dec(b.VatAmount))), CalendarMonthNetIncome = Amount(month.Sum(b => Dec(b.TotalNoVat))),
                    CalendarMonthTaxAmount = Amount(month.Sum(b => Dec(b.VatAmount))),
                };
                q.Stats.DayBills.AddRange(bills.Where(b => DateOf(b) >= now.AddDays(-1)).Select(b => b.Clone()));
                q.Stats.WeekBills.AddRange(bills.Where(b => DateOf(b) >= now.AddDays(-7)).Select(b => b.Clone()));
                q.Stats.CalendarMonthBills.AddRange(month.Select(b => b.Clone()));
                break;
            case GetEarningSeriesResponse e:
                e.LineItems.Clear();
                e.LineItems.AddRange(days.Select(d => new EarningSeriesLineItemClass
                {
                    Date = Timestamp.FromDateTime(d), TaxAmount = Amount(On(d).Sum(b => Dec(b.VatAmount))), NoTaxAmount = Amount(On(d).Sum(b => Dec(b.TotalNoVat))),
                    UnpaidAmount = Amount(On(d).Where(b => b.Status == (int)CustomerBillStatus.Unpaid).Sum(b => Dec(b.TotalNoVat) + Dec(b.VatAmount))),
                }));
                break;
            case GetCustomerSeriesResponse c:
                c.LineItems.Clear();
                c.LineItems.AddRange(days.Select(d => new CustomerSeriesLineItemClass { Date = Timestamp.FromDateTime(d), Customers = On(d).Select(b => b.CustomerId).Distinct().Count() }));
                break;
            case GetItemSeriesResponse i:
                i.LineItems.Clear();
                i.LineItems.AddRange(days.Select(d => new ItemSeriesLineItemClass { Date = Timestamp.FromDateTime(d), ItemsSold = On(d).Sum(Items) }));
                break;
            case GetExportSummaryResponse s:
                Summary((GetExportSummaryMessage)request, s, bills);
                break;
        }
    }

    /// <summary>The export summary of the bills dated in the request's range (and of its statuses, when it names any).</summary>
    private void Summary(GetExportSummaryMessage request, GetExportSummaryResponse s, List<CustomerBillClass> bills)
    {
        DateTime from = request.MinDate?.ToDateTime() ?? DateTime.MinValue, to = request.MaxDate?.ToDateTime() ?? DateTime.MaxValue;
        var range = bills.Where(b => DateOf(b) >= from && DateOf(b) <= to && (request.Statuses.Count == 0 || request.Statuses.Contains(b.Status))).ToList();
        string Tax(Func<CustomerBillClass, bool> which) => Amount(range.Where(which).Sum(b => Dec(b.VatAmount)));
        string NoTax(Func<CustomerBillClass, bool> which) => Amount(range.Where(which).Sum(b => Dec(b.TotalNoVat)));
        var negative = range.SelectMany(b => b.SoldProductsInformation?.Products ?? []).Where(l => l.Product.IsNegativeBalance)
            .Select(l => BillLineTaxCalculator.Compute(Dec(l.Product.TotalPrice), Dec(l.Product.TaxPercentage), (TaxScheme)l.Product.TaxScheme, l.SalesCount)).ToList();
        s.BillCount = range.Count;
        s.ItemCount = range.Sum(Items);
        s.TotalTax = Tax(_ => true);
        s.TotalNoTax = NoTax(_ => true);
        s.PaidTotalTax = Tax(b => b.Status == (int)CustomerBillStatus.Paid);
        s.PaidTotalNoTax = NoTax(b => b.Status == (int)CustomerBillStatus.Paid);
        s.UnpaidTotalTax = Tax(b => b.Status == (int)CustomerBillStatus.Unpaid);
        s.UnpaidTotalNoTax = NoTax(b => b.Status == (int)CustomerBillStatus.Unpaid);
        s.NotFinalizedTotalTax = Tax(b => b.Status == (int)CustomerBillStatus.Draft);
        s.NotFinalizedTotalNoTax = NoTax(b => b.Status == (int)CustomerBillStatus.Draft);
        s.NegativeBalanceTotalTax = Amount(negative.Sum(l => l.TaxUnitPrice));
        s.NegativeBalanceTotalNoTax = Amount(negative.Sum(l => l.NoTaxUnitPrice));
        s.SoldItemRecords.Clear();
        s.SoldItemRecords.AddRange(range.SelectMany(b => (b.SoldProductsInformation?.Products ?? []).Select(l => (l, b.Status)))
            .GroupBy(x => (x.l.Product.Name, x.l.Product.TotalPrice, x.l.Product.TaxPercentage, x.l.Product.TaxScheme, x.l.Product.IsNegativeBalance, x.Status))
            .Select(g => new ItemSaleCountRecord
            {
                ItemName = g.Key.Name, Sales = g.Sum(x => x.l.SalesCount), UnitPrice = g.Key.TotalPrice, TaxRate = g.Key.TaxPercentage,
                TaxIncludedInPrice = g.Key.TaxScheme == (int)TaxScheme.TaxIncludedInProduct, IsNegativeBalance = g.Key.IsNegativeBalance, StatusBucket = g.Key.Status,
            }));
        s.BusinessCosts.Clear();
        s.BusinessCosts.AddRange(KindList(Kind(BusinessCostClass.Descriptor)).Select(e => e.Message).OfType<BusinessCostClass>()
            .Where(c => c.NamespaceId == request.NamespaceId && c.EffectiveDate is { } d && d.ToDateTime() >= from && d.ToDateTime() <= to).Select(c => c.Clone()));
    }

    /// <summary>
    /// Bills and estimates match a request's date range (min_date..max_date, which a plain match cannot compare), bills its search:
    /// the bills stream asks once per status (Draft, 0, included) with search terms; a product search names a line.
    /// </summary>
    private static bool InSearch(IMessage request, IMessage entity)
    {
        if (request.Descriptor.Fields.InDeclarationOrder().Where(f => !f.IsRepeated && IsStorable(f) && IdField(f.MessageType) is null)
            .Select(f => f.Accessor.GetValue(request)).OfType<IMessage>().Any(filter => !InFilter(filter, entity)))
            return false;
        var date = entity is CustomerBillClass dated ? DateOf(dated) : (entity as CustomerEstimateClass)?.DateCreated?.ToDateTime();
        if (date is null || (Get<Timestamp>(request, "min_date") is { } min && date < min.ToDateTime()) || (Get<Timestamp>(request, "max_date") is { } max && date > max.ToDateTime()))
            return date is null;
        if (entity is not CustomerBillClass b)
            return true;
        return request switch
        {
            GetBillsMessage m => b.Status == m.Status && (string.IsNullOrWhiteSpace(m.SearchTerms)
                || new[] { b.CustomerInfo, b.EasyId }.Any(t => t?.Contains(m.SearchTerms.Trim(), StringComparison.OrdinalIgnoreCase) == true)),
            GetBillsByProductNameMessage m => (m.Status is null || b.Status == m.Status)
                && b.SoldProductsInformation?.Products.Any(l => l.Product.Name.Contains(m.SearchName.Trim(), StringComparison.OrdinalIgnoreCase)) == true,
            _ => true,
        };
    }

    /// <summary>A filter a request nests (ProductsGet: filter): the values the entity holds match (a list: one of them), its search is in one of the entity's texts, its exclude_ids are left out.</summary>
    private static bool InFilter(IMessage filter, IMessage entity) => filter.Descriptor.Fields.InDeclarationOrder().All(f => !IsSet(f.Accessor.GetValue(filter)) || f switch
    {
        { IsRepeated: true } when N(f) == "exclude_ids" => !((IList)f.Accessor.GetValue(filter)).Contains(IdOf(entity) ?? ""),
        { IsRepeated: false } when N(f) == "search" => entity.Descriptor.Fields.InDeclarationOrder().Any(g => IsString(g) && !g.IsRepeated
            && (g.Accessor.GetValue(entity) as string)?.Contains(((string)f.Accessor.GetValue(filter)).Trim(), StringComparison.OrdinalIgnoreCase) == true),
        _ when Find(entity.Descriptor, N(f)) is not { } g || g.FieldType != f.FieldType || g.IsRepeated != f.IsRepeated => true,
        { IsRepeated: true } => ((IList)f.Accessor.GetValue(filter)).Cast<object>().Any(((IList)Find(entity.Descriptor, N(f))!.Accessor.GetValue(entity)).Contains),
        _ => Equals(Find(entity.Descriptor, N(f))!.Accessor.GetValue(entity), f.Accessor.GetValue(filter)),
    });

    /// <summary>A bill's list view shows its total (net plus tax) and its customer's names and contacts.</summary>
    private static void BillView(IMessage source, IMessage target)
    {
        if (source is not CustomerBillClass bill || target is not CustomerBillLiteClass view)
            return;
        view.Total = Amount(Dec(bill.TotalNoVat) + Dec(bill.VatAmount));
        if (bill.AttachedCustomer is not { } c)
            return;
        view.FullName = string.Join(" ", new[] { c.FirstName, c.LastName }.Where(x => !string.IsNullOrEmpty(x)));
        view.Company = c.CompanyName;
        view.Phone = c.PhoneNumber;
        view.Email = c.Email;
    }

    private static DateTime DateOf(CustomerBillClass bill) => (bill.EffectiveDate ?? bill.CreatedDate)?.ToDateTime() ?? DateTime.MinValue;

    private static int Items(CustomerBillClass bill) => bill.SoldProductsInformation?.Products.Sum(l => l.SalesCount) ?? 0;

    private static decimal Dec(string? text) => decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out var d) ? d : 0m;

    private static string Amount(decimal value) => value.ToString("0.00", CultureInfo.InvariantCulture);
}
