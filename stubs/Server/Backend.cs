// Stand-in for the back-ends' behaviour, generic over the generated messages: what create/update/save/set
// calls send is kept in memory per kind (message type, less Class/Message/Model/Dto/Lite) and entity id,
// and returned from get/list calls (singular fields by id, repeated fields and stream shards as all
// entities whose same-named fields match the request); request fields are echoed into replies by name
// and type (scalars also from the entity a {kind}_id names, which a values-only write updates); a get of
// one entity that none matches (or of one value the named entity lacks) answers NOTFOUND; the response meta is OK. Sign-in: register keeps email/username + password, login checks them
// and "mails" a one-time code (printed and kept in Outbox), the code answers a bearer with a random token.
// Billing, subscription and store calls answer unpaid. Nothing else is decided per RPC.
using System.Collections;
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text.Json;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using StringValue = Google.Protobuf.WellKnownTypes.StringValue;
using Timestamp = Google.Protobuf.WellKnownTypes.Timestamp;
using Grpc.Core;

namespace StandInServer;

public sealed partial class Backend(string edgeUrl)
{
    private static readonly string[] WriteVerbs = ["Create", "Add", "Update", "Save", "Set", "Upsert", "Put", "Rename", "Move", "Edit", "Change", "Insert", "Upload", "Ensure", "Store", "Restore", "Replace", "Import", "Mark", "Assign", "Bind", "Enable", "Disable", "Pin", "Archive", "Register", "Open", "Clone", "Pair", "Validate"];
    private static readonly string[] DeleteVerbs = ["Delete", "Remove", "Purge", "Revoke", "Discard", "Clear", "Unbind", "Unregister"];
    private static readonly string[] BillingWords = ["Billing", "Subscription", "AppStore", "PlayStore", "CreditShop", "License", "Purchase", "PaymentLink"];
    private static readonly string[] PaidWords = ["active", "paid", "subscribed", "purchased", "completed", "success", "entitled", "premium", "valid"];
    private static readonly string[] UnpaidValues = ["UNPAID", "NONE", "FREE", "INACTIVE", "PENDING", "DEFERRED", "NOT_PAID", "UNSPECIFIED", "UNKNOWN", "ERROR", "FAILED"];

    private readonly object _gate = new();
    private readonly Dictionary<string, List<Stored>> _entities = new();
    private readonly List<Account> _accounts = new();
    private readonly Dictionary<string, (Account Account, string Code)> _otps = new();
    private readonly Dictionary<string, Account> _tokens = new();

    public string EdgeUrl => edgeUrl;
    /// <summary>Bytes sent to the HTTP upload routes, by id.</summary>
    public ConcurrentDictionary<Guid, (string? ContentType, byte[] Bytes)> Files { get; } = new();
    public ConcurrentDictionary<Guid, EdgeUpload> EdgeUploads { get; } = new();
    /// <summary>JSON bodies posted to the customer portal, by path (Support/OpenTicket).</summary>
    public ConcurrentQueue<(string Path, JsonElement Body)> PortalPosts { get; } = new();
    /// <summary>The one-time codes the stand-in "mailed": recipient and code.</summary>
    public ConcurrentQueue<(string To, string Code)> Outbox { get; } = new();
    /// <summary>Chat hub presence rows by connection, and their version.</summary>
    public ConcurrentDictionary<string, VelleRex.Client.ChatEventDto> Presence { get; } = new();
    public long PresenceVersion;

    public Guid? UserOf(string? token)
    {
        lock (_gate)
            return token is not null && _tokens.TryGetValue(token, out var account) ? account.UserId : null;
    }

    private sealed record Stored(IMessage Message, Account? Owner, string? Org = null);

    private sealed class Account
    {
        public Guid UserId { get; } = Guid.NewGuid();
        public string Email { get; init; } = "";
        public string Username { get; init; } = "";
        public string Password { get; set; } = "";
        public string? OrgId { get; set; }
    }

    public IMessage Answer(IMethod method, IMessage request, MessageDescriptor replyType, ServerCallContext call)
    {
        lock (_gate)
        {
            var reply = Reply(method, request, replyType, call, out _);
            Console.WriteLine($"stand-in: {method.FullName}");
            return reply;
        }
    }

    /// <summary>Server streams: one shard per stored entity for a shard that carries one entity, else one reply.</summary>
    public IReadOnlyList<IMessage> AnswerStream(IMethod method, IMessage request, MessageDescriptor replyType, ServerCallContext call)
    {
        lock (_gate)
        {
            Console.WriteLine($"stand-in: {method.FullName} (stream)");
            var reply = Reply(method, request, replyType, call, out var verb);
            if (verb == Verb.Read && Chunks(reply) is { } chunks)
                return chunks;
            var field = replyType.Fields.InDeclarationOrder().FirstOrDefault(f => IsEntityField(f) && !f.IsRepeated);
            if (verb == Verb.Read && field is null && FlatShards(request, reply) is { } flat)
                return flat;
            if (verb != Verb.Read || field is null)
                return [reply];
            return Matching(Kind(field.MessageType), request).Select(e =>
            {
                var shard = Clone(reply);
                field.Accessor.SetValue(shard, Convert(e.Message, field.MessageType));
                // Its other records are those the entity names by {field}_id (a customer's file: its stray file).
                foreach (var other in replyType.Fields.InDeclarationOrder().Where(f => f != field && !f.IsRepeated && IsEntityField(f) && Find(e.Message.Descriptor, N(f) + "_id") is not null))
                    other.Accessor.SetValue(shard, Named(e.Message).FirstOrDefault(m => Kind(m.Descriptor) == Kind(other.MessageType)) is { } named ? Convert(named, other.MessageType) : null);
                return shard;
            }).ToList();
        }
    }

    private enum Verb { Read, Write, Delete }

    private IMessage Reply(IMethod method, IMessage request, MessageDescriptor replyType, ServerCallContext call, out Verb verb)
    {
        var name = method.Name.EndsWith("Rpc") ? method.Name[..^3] : method.Name.EndsWith("Stream") ? method.Name[..^6] : method.Name;
        var first = FirstWord(name);
        var noun = name[first.Length..];
        // A name that starts with its noun (ProductCreate, ProductDelete) takes its verb from the next word.
        if (!WriteVerbs.Contains(first) && !DeleteVerbs.Contains(first) && noun.Length > 0 && FirstWord(noun) is var next && (WriteVerbs.Contains(next) || DeleteVerbs.Contains(next)))
            (first, noun) = (next, first);
        // A Complete that ends a Begin (BeginBookingsOAuth: CompleteBookingsOAuth) keeps what it completes.
        verb = DeleteVerbs.Contains(first) ? Verb.Delete : WriteVerbs.Contains(first) || (first == "Complete" && GeneratedServices.Methods.Any(m => m.Name.StartsWith("Begin" + noun, StringComparison.Ordinal))) ? Verb.Write : Verb.Read;
        var billing = BillingWords.Any(w => method.FullName.Contains(w, StringComparison.Ordinal));
        // E-invoicing compliance (FranceBillingCompliance) charges nothing: a plain platform.
        billing &= !method.ServiceName.EndsWith("ComplianceExchange", StringComparison.Ordinal);
        var caller = _caller = Caller(call);
        var reply = (IMessage)Activator.CreateInstance(replyType.ClrType)!;

        Copy(request, reply);
        foreach (var meta in replyType.Fields.InDeclarationOrder().Where(IsMeta))
            meta.Accessor.SetValue(reply, Activator.CreateInstance(meta.MessageType.ClrType));
        Set(reply, "success", true);

        if (!EdgeRule(method, request, reply, caller) && SignIn(first, request, reply, caller) && !OfficeBefore(method, first, noun, request, reply, caller))
        {
            if (verb == Verb.Write && !billing)
                Save(first, noun, request, reply, caller);
            else if (verb == Verb.Delete)
                Remove(noun, request);
            else if (verb == Verb.Read)
            {
                Fill(request, reply, caller);
                FillFile(request, reply);
                Render(method, request, reply, caller);
            }
            Members(verb, first, noun, request, reply, caller);
        }

        if (!billing)
        {
            var json = JsonKey(method.ServiceName, caller); KeepJson(json, verb, request, reply);
            AnswerSales(first, noun, request, reply, caller, json, method.ServiceName);
        }
        OfficeAfter(method, first, noun, request, reply, caller);
        FillIssued(reply, caller);
        // Outside billing, a number or bytes the reply wraps (a status, a count, a document) reads 0 / empty until set, as a plain one would.
        if (billing)
            Unpaid(reply);
        else
            foreach (var f in replyType.Fields.InDeclarationOrder().Where(f => !f.IsRepeated && IsValueWrapper(f) && f.Accessor.GetValue(reply) is null))
                f.Accessor.SetValue(reply, f.MessageType.Fields.InDeclarationOrder()[0].Accessor.GetValue((IMessage)Activator.CreateInstance(f.MessageType.ClrType)!));
        return reply;
    }

    // ---- sign-in ----

    private bool SignIn(string verb, IMessage request, IMessage reply, Account? caller)
    {
        if (!RedeemGrant(request, reply, ref caller))
            return false;
        var password = Get<string>(request, "password");
        var credential = Get<string>(request, "login") ?? Get<string>(request, "login_credential") ?? Get<string>(request, "email") ?? Get<string>(request, "username");
        Account? account = null;
        if (password is not null && verb == "Register")
        {
            var email = Get<string>(request, "email") ?? "";
            var username = Get<string>(request, "username") ?? "";
            if (_accounts.Any(a => Same(a.Email, email) || (username.Length > 0 && Same(a.Username, username))))
                return Fail(reply, "An account with this email or username already exists.");
            _accounts.Add(new Account { Email = email, Username = username, Password = password });
            return true;
        }
        if (password is not null && credential is not null)
        {
            account = _accounts.FirstOrDefault(a => (Same(a.Email, credential) || Same(a.Username, credential)) && a.Password == password);
            if (account is null)
                return Fail(reply, "Wrong login or password.");
        }
        else if (Get<string>(request, "otp_id") is { } otpId && Get<string>(request, "otp_code") is { } code)
        {
            if (!_otps.TryGetValue(otpId, out var otp) || otp.Code != code.Trim())
                return Fail(reply, "Wrong or expired code.");
            _otps.Remove(otpId);
            account = otp.Account;
            if (Get<string>(request, "new_password") is { } newPassword)
                account.Password = newPassword;
        }
        else if (credential is not null && Has(reply, "otp_id"))
        {
            account = _accounts.FirstOrDefault(a => Same(a.Email, credential) || Same(a.Username, credential));
            if (account is null)
                return Fail(reply, "No account with this login.");
        }
        else if (Get<IMessage>(request, "bearer") is { } sent)
        {
            // A bearer sent in the body: verify it, or end it on logout.
            var token = Get<string>(sent, "token") ?? "";
            Set(reply, "valid", _tokens.ContainsKey(token));
            if (verb == "Logout")
                _tokens.Remove(token);
            return true;
        }
        else if (Has(reply, "bearer"))
        {
            account = caller;
            if (account is null)
                return Fail(reply, "Not signed in.", "UNAUTHORIZED");
        }
        else
            return true;

        if (Has(reply, "otp_id") && !Has(request, "otp_id"))
        {
            var otpId = Guid.NewGuid().ToString();
            var code = RandomNumberGenerator.GetInt32(0, 1_000_000).ToString("D6");
            _otps[otpId] = (account, code);
            Outbox.Enqueue((account.Email, code));
            Console.WriteLine($"stand-in mail to {account.Email}: one-time code {code}");
            Set(reply, "otp_id", otpId);
        }
        if (Field(reply, "bearer") is { FieldType: FieldType.Message } bearerField)
        {
            var bearer = (IMessage)Activator.CreateInstance(bearerField.MessageType.ClrType)!;
            var token = NewToken();
            _tokens[token] = account;
            account.OrgId = _entities.Where(k => k.Key.EndsWith("Org", StringComparison.Ordinal))
                .SelectMany(k => k.Value).LastOrDefault(e => e.Owner == account) is { } org ? Get<string>(org.Message, "id") : account.OrgId;
            Set(bearer, "id", Guid.NewGuid().ToString());
            Set(bearer, "user_id", account.UserId.ToString());
            Set(bearer, "org_id", account.OrgId);
            Set(bearer, "token", token);
            Set(bearer, "date_issued", Timestamp.FromDateTime(DateTime.UtcNow));
            bearerField.Accessor.SetValue(reply, bearer);
        }
        return true;
    }

    /// <summary>The signed-in account as a user record: it signed in with a password (provider 0).</summary>
    private static IMessage AccountRecord(Account account, MessageDescriptor type)
    {
        var user = (IMessage)Activator.CreateInstance(type.ClrType)!;
        Set(user, "id", account.UserId.ToString());
        Set(user, "email", account.Email);
        Set(user, "username", account.Username);
        Set(user, "meta_org_id", account.OrgId);
        Set(user, "auth_provider", 0);
        return user;
    }

    private Account? Caller(ServerCallContext call)
    {
        foreach (var header in call.RequestHeaders)
        {
            var value = header.IsBinary ? null : header.Value;
            if (value is null)
                continue;
            if (header.Key == "authorization" && value.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
                value = value[7..].Trim();
            if (value.StartsWith('{'))
            {
                try
                {
                    using var json = JsonDocument.Parse(value);
                    var token = json.RootElement.EnumerateObject().FirstOrDefault(p => Same(p.Name, "token")).Value;
                    value = token.ValueKind == JsonValueKind.String ? token.GetString()! : "";
                }
                catch (JsonException)
                {
                    continue;
                }
            }
            if (_tokens.TryGetValue(value, out var account))
                return account;
        }
        return null;
    }

    private static bool Fail(IMessage reply, string info, string status = "FAIL")
    {
        Set(reply, "success", false);
        Set(reply, "info_message", info);
        SetStatus(reply, status, info);
        return false;
    }

    // ---- records sent as JSON text (json_template, template_json): kept per service and kind like entities ----

    private readonly Dictionary<string, List<System.Text.Json.Nodes.JsonObject>> _json = new();

    private static string? JsonKind(FieldDescriptor f) =>
        !IsString(f) || f.IsRepeated ? null : N(f).StartsWith("json_") ? N(f)[5..].TrimEnd('s') : N(f).EndsWith("_json") ? N(f)[..^5].TrimEnd('s') : null;

    private static System.Text.Json.Nodes.JsonNode? JsonId(System.Text.Json.Nodes.JsonObject record) =>
        record.FirstOrDefault(p => Same(p.Key, "id")).Value;

    private void KeepJson(string service, Verb verb, IMessage request, IMessage reply)
    {
        var ids = Ids("", request).Select(i => i.Value.ToString()).ToList();
        if (verb == Verb.Delete)
            foreach (var (_, list) in _json.Where(k => k.Key.StartsWith(service + "/")))
                list.RemoveAll(r => ids.Any(id => Same(JsonId(r)?.ToString() ?? "", id!)));
        foreach (var field in request.Descriptor.Fields.InDeclarationOrder().Where(f => verb == Verb.Write && JsonKind(f) is not null))
        {
            if (Get<string>(request, N(field)) is not { } text || System.Text.Json.Nodes.JsonNode.Parse(text) is not System.Text.Json.Nodes.JsonObject record)
                continue;
            if (!_json.TryGetValue(service + "/" + JsonKind(field), out var list))
                _json[service + "/" + JsonKind(field)] = list = new();
            var id = JsonId(record)?.ToString() is { } sent && IsIdentifying(sent) ? sent : Get<string>(request, "id") ?? Guid.NewGuid().ToString();
            record[record.FirstOrDefault(p => Same(p.Key, "id")).Key ?? "Id"] = id;
            list.RemoveAll(r => Same(JsonId(r)?.ToString() ?? "", id));
            list.Add(record);
            Set(reply, N(field), record.ToJsonString());
        }
        foreach (var field in reply.Descriptor.Fields.InDeclarationOrder().Where(f => verb == Verb.Read && JsonKind(f) is not null))
        {
            // Kept records whose same-named values match the request's (namespace_id: NamespaceId).
            var filters = request.Descriptor.Fields.InDeclarationOrder().Where(f => f.FieldType == FieldType.String && !f.IsRepeated && IsSet(f.Accessor.GetValue(request))).ToList();
            var matching = (_json.GetValueOrDefault(service + "/" + JsonKind(field)) ?? []).Where(r => filters.All(f =>
                r.FirstOrDefault(p => Same(p.Key.Replace("_", ""), N(f).Replace("_", ""))).Value is not { } v || Same(v.ToString(), (string)f.Accessor.GetValue(request)))).ToList();
            if (N(field).EndsWith('s'))
                Set(reply, N(field), new System.Text.Json.Nodes.JsonArray(matching.Select(r => (System.Text.Json.Nodes.JsonNode)r.DeepClone()).ToArray()).ToJsonString());
            else if (matching.LastOrDefault() is { } record)
                Set(reply, N(field), record.ToJsonString());
        }
    }

    // ---- store ----

    private void Save(string verb, string noun, IMessage request, IMessage reply, Account? caller)
    {
        var savedTypes = new HashSet<string>();
        var savedKinds = new Dictionary<string, IMessage>();
        string? firstId = null;
        var fields = reply.Descriptor.Fields.InDeclarationOrder().Where(f => IsStorable(f) && !f.IsRepeated).ToList();
        // The fullest type of a kind is stored; a shorter view of it (a product's lite form) is converted from it.
        foreach (var field in fields.OrderBy(f => fields.Any(g => Kind(g.MessageType) == Kind(f.MessageType) && g.MessageType.Fields.InDeclarationOrder().Count > f.MessageType.Fields.InDeclarationOrder().Count)))
        {
            if (savedKinds.TryGetValue(Kind(field.MessageType), out var full))
            {
                field.Accessor.SetValue(reply, Convert(full, field.MessageType));
                savedTypes.Add(field.MessageType.FullName);
                continue;
            }
            var sent = request.Descriptor.Fields.InDeclarationOrder()
                .FirstOrDefault(f => !f.IsRepeated && f.FieldType == FieldType.Message && f.MessageType == field.MessageType);
            var stored = Store(N(field), field.MessageType, sent is null ? null : (IMessage?)sent.Accessor.GetValue(request), request, caller, copy: verb == "Clone");
            field.Accessor.SetValue(reply, Clone(stored));
            savedTypes.Add(field.MessageType.FullName);
            savedKinds[Kind(field.MessageType)] = stored;
            firstId ??= IdOf(stored) as string;
        }
        foreach (var field in request.Descriptor.Fields.InDeclarationOrder().Where(f => IsStorable(f) && !f.IsRepeated && !savedTypes.Contains(f.MessageType.FullName)))
        {
            if (field.Accessor.GetValue(request) is IMessage sent && IdOf(Store(N(field), field.MessageType, sent, request, caller)) is string id)
                firstId ??= id;
        }
        // A write that sends an entity's values flat (AddBusinessCost) and names none of its kind makes one.
        if (savedTypes.Count == 0 && firstId is null && EntityTypes.Value.GetValueOrDefault(noun) is { } type && IdFor("", request, _entities.GetValueOrDefault(noun) ?? []) < 0)
            firstId = IdOf(Store(LastWord(noun), type, null, request, caller)) as string;
        // A create or upload that keeps no entity (a job, a session, an image) still names what it made, by a new id.
        var made = firstId ?? (savedTypes.Count == 0 && (request.Descriptor.Name.StartsWith("Create", StringComparison.Ordinal) || verb == "Upload") ? NewId(reply.Descriptor) : null);
        // The bytes an upload sends are kept under the id it made (read back by that id, and at {edge}/api/files/{id}).
        if (verb == "Upload" && Guid.TryParse(made, out var fileId) && request.Descriptor.Fields.InDeclarationOrder().FirstOrDefault(f => f.FieldType == FieldType.Bytes && !f.IsRepeated) is { } data)
            Files[fileId] = (null, ((ByteString)data.Accessor.GetValue(request)).ToByteArray());
        foreach (var field in reply.Descriptor.Fields.InDeclarationOrder().Where(f => f.FieldType == FieldType.String && !f.IsRepeated && (N(f) == "id" || N(f).EndsWith("_id"))))
        {
            if (string.IsNullOrEmpty((string)field.Accessor.GetValue(reply)) && made is not null)
                field.Accessor.SetValue(reply, made);
        }
        // A write that sends only values: they update the entity its {kind}_id names.
        if (savedTypes.Count == 0 && firstId is null)
            foreach (var entity in Named(request))
                CopyValues(request, entity, noun);
    }

    /// <summary>Entity message types (those with an id) of every generated call, by kind.</summary>
    private static readonly Lazy<Dictionary<string, MessageDescriptor>> EntityTypes = new(() =>
    {
        var types = new Dictionary<string, MessageDescriptor>();
        void Walk(MessageDescriptor d)
        {
            if (d.FullName.StartsWith("google.protobuf.", StringComparison.Ordinal) || !types.TryAdd("/" + d.FullName, d))
                return;
            if (IdField(d) is not null)
                types.TryAdd(Kind(d), d);
            foreach (var f in d.Fields.InDeclarationOrder().Where(f => f.FieldType == FieldType.Message))
                Walk(f.MessageType);
        }
        foreach (var m in GeneratedServices.Methods)
            foreach (var t in m.GetType().GetGenericArguments())
                Walk((MessageDescriptor)t.GetProperty("Descriptor")!.GetValue(null)!);
        return types;
    });

    /// <summary>Stored entities the request names by a {kind}_id field (namespace_id: the Namespace).</summary>
    private IEnumerable<IMessage> Named(IMessage request) =>
        request.Descriptor.Fields.InDeclarationOrder()
            .Where(f => !f.IsRepeated && N(f).EndsWith("_id") && IsIdentifying(f.Accessor.GetValue(request)))
            .SelectMany(f => _entities.Where(k => ("_" + string.Concat(k.Key.Select((c, i) => i > 0 && char.IsUpper(c) ? "_" + char.ToLowerInvariant(c) : char.ToLowerInvariant(c).ToString()))).EndsWith("_" + N(f)[..^3]))
                .SelectMany(k => k.Value).Where(e => Visible(e) && Equals(IdOf(e.Message), f.Accessor.GetValue(request))).Select(e => e.Message))
            .ToList();

    private IMessage Store(string fieldName, MessageDescriptor type, IMessage? sent, IMessage request, Account? caller, bool copy = false)
    {
        var kind = Kind(type);
        if (!_entities.TryGetValue(kind, out var list))
            _entities[kind] = list = new();
        var asked = type;
        type = Kept(type);
        var idField = IdField(type);
        var id = sent is not null && idField is not null && IsIdentifying(idField.Accessor.GetValue(sent)) ? idField.Accessor.GetValue(sent) : null;
        var existing = id is not null ? list.FindIndex(e => Visible(e) && Equals(IdOf(e.Message), id)) : IdFor(fieldName, request, list);
        IMessage entity;
        if (sent is not null)
            entity = Clone(sent);
        else
        {
            entity = existing >= 0 ? Clone(list[existing].Message) : (IMessage)Activator.CreateInstance(type.ClrType)!;
            CopyValues(request, entity);
            // new_file_name renames a DriveFile; file_name, else a path's last segment, names a new one.
            var path = request.Descriptor.Fields.InDeclarationOrder().FirstOrDefault(f => f.FieldType == FieldType.String && N(f).EndsWith("path"));
            var last = path?.Accessor.GetValue(request) switch { IList l when l.Count > 0 => (string)l[l.Count - 1]!, string p => p.Split('/', StringSplitOptions.RemoveEmptyEntries).LastOrDefault(), _ => null };
            // A clone is a new entity with the named one's values.
            if (copy && existing >= 0)
            {
                idField?.Accessor.SetValue(entity, NewId(type));
                existing = -1;
            }
            NewValues(request, entity);
            if (Get<string>(request, "new_" + LastWord(kind) + "_name") is { } renamed)
                Set(entity, "name", renamed);
            else if (Get<string>(entity, "name") is null)
                Set(entity, "name", Get<string>(request, LastWord(kind) + "_name") ?? last);
        }
        if (idField is not null)
        {
            if (existing >= 0)
                idField.Accessor.SetValue(entity, idField.Accessor.GetValue(list[existing].Message));
            else if (!IsIdentifying(idField.Accessor.GetValue(entity)))
                idField.Accessor.SetValue(entity, IsString(idField) ? NewId(type) : System.Convert.ChangeType(list.Count + 1, idField.Accessor.GetValue(entity).GetType()));
        }
        ZeroAmounts(entity);
        // A record the entity names by {name}_id is attached to it when it has none (customer_id: customer, attached_customer).
        foreach (var f in type.Fields.InDeclarationOrder().Where(f => !f.IsRepeated && IsEntityField(f) && f.Accessor.GetValue(entity) is null))
            if (type.Fields.InDeclarationOrder().FirstOrDefault(g => IsString(g) && !g.IsRepeated && N(g).EndsWith("_id") && (N(f) == N(g)[..^3] || N(f).EndsWith("_" + N(g)[..^3]))) is { } named
                && Get<string>(entity, N(named)) is { } linked
                && _entities.GetValueOrDefault(Kind(f.MessageType))?.FirstOrDefault(e => Visible(e) && Equals(IdOf(e.Message), linked)) is { } record)
                f.Accessor.SetValue(entity, Clone(record.Message));
        // An unset id the attached record holds is the entity's too (a customer's log: its namespace_id).
        foreach (var f in type.Fields.InDeclarationOrder().Where(f => !f.IsRepeated && IsEntityField(f) && f.Accessor.GetValue(entity) is not null))
            foreach (var g in type.Fields.InDeclarationOrder().Where(g => IsString(g) && !g.IsRepeated && N(g).EndsWith("_id") && Get<string>(entity, N(g)) is null))
                Set(entity, N(g), Get<string>((IMessage)f.Accessor.GetValue(entity), N(g)));
        // An unset id that a record the new entity names by {x}_id holds is the entity's too (a customer's file: its namespace_id).
        if (existing < 0)
            foreach (var linked in Named(entity))
                foreach (var g in type.Fields.InDeclarationOrder().Where(g => IsString(g) && !g.IsRepeated && N(g).EndsWith("_id") && Get<string>(entity, N(g)) is null))
                    Set(entity, N(g), Get<string>(linked, N(g)));
        CustomerFile(entity, request);
        BillCustomer(entity);
        // Durations kept as timestamps (a *_span, an offset from the least timestamp) read zero until set.
        foreach (var f in type.Fields.InDeclarationOrder().Where(f => !f.IsRepeated && IsTimestamp(f) && N(f).EndsWith("span") && f.Accessor.GetValue(entity) is null))
            f.Accessor.SetValue(entity, Timestamp.FromDateTime(DateTime.MinValue.ToUniversalTime()));
        // Nested parts (settings without an id of their own) are present, if empty.
        foreach (var f in type.Fields.InDeclarationOrder().Where(f => !f.IsRepeated && IsStorable(f) && IdField(f.MessageType) is null && f.Accessor.GetValue(entity) is null))
            f.Accessor.SetValue(entity, Activator.CreateInstance(f.MessageType.ClrType));
        foreach (var f in type.Fields.InDeclarationOrder().Where(f => !f.IsRepeated && IsTimestamp(f) && (N(f).Contains("created") || N(f).Contains("updated") || N(f) == "date")))
        {
            if (f.Accessor.GetValue(entity) is null || N(f).Contains("updated"))
                f.Accessor.SetValue(entity, Timestamp.FromDateTime(DateTime.UtcNow));
        }
        FillIssued(entity, caller);
        var stored = existing >= 0 ? list[existing] with { Message = entity } : new Stored(entity, caller, caller?.OrgId);
        if (existing >= 0)
            list[existing] = stored;
        else if (idField is null)
        {
            list.RemoveAll(Visible);
            list.Add(stored);
        }
        else
            list.Add(stored);
        return asked == type ? entity : Convert(entity, asked);
    }

    /// <summary>Index of the stored entity the request names: by {field}_id, id, or any *_id that matches.</summary>
    private int IdFor(string fieldName, IMessage request, List<Stored> list)
    {
        foreach (var (_, value) in Ids(fieldName, request))
        {
            var at = list.FindIndex(e => Visible(e) && Equals(IdOf(e.Message), value));
            if (at >= 0)
                return at;
        }
        return -1;
    }

    private static IEnumerable<(bool Named, object Value)> Ids(string fieldName, IMessage request) =>
        request.Descriptor.Fields.InDeclarationOrder()
            .Where(f => !f.IsRepeated && (N(f) == "id" || N(f).EndsWith("_id")) && IsIdentifying(f.Accessor.GetValue(request)))
            .OrderBy(f => N(f) == fieldName + "_id" ? 0 : N(f) == "id" ? 1 : 2)
            .Select(f => (N(f) == fieldName + "_id" || N(f) == "id", f.Accessor.GetValue(request)));

    private void Remove(string noun, IMessage request)
    {
        var ids = Ids("", request).Select(i => i.Value).ToList();
        foreach (var (kind, list) in _entities)
        {
            if (noun.Length == 0 || kind.EndsWith(noun, StringComparison.Ordinal) || noun.StartsWith(kind, StringComparison.Ordinal))
                list.RemoveAll(e => Visible(e) && ids.Any(id => Equals(IdOf(e.Message), id)));
        }
    }

    private void Fill(IMessage request, IMessage reply, Account? caller)
    {
        foreach (var entity in Named(request))
        {
            Copy(entity, reply);
            Copy(request, reply);
            // A read of the one value of the named entity (namespace_id: its timezone_id) that the entity does not hold answers NOTFOUND.
            if (reply.Descriptor.Fields.InDeclarationOrder().Where(f => !IsMeta(f)).ToList() is [{ IsRepeated: false } value] && IsString(value)
                && Find(entity.Descriptor, N(value)) is { IsRepeated: false } held && !IsSet(held.Accessor.GetValue(entity)))
                SetStatus(reply, "NOTFOUND", "Not found.");
        }
        foreach (var field in reply.Descriptor.Fields.InDeclarationOrder().Where(IsStorable))
        {
            var kind = Kind(field.MessageType);
            if (field.IsRepeated)
            {
                var items = (IList)field.Accessor.GetValue(reply);
                if (items.Count == 0)
                    foreach (var e in Matching(kind, request))
                        items.Add(Convert(e.Message, field.MessageType));
                // Names with counts that nothing stores (tag metas: tag_name, item_count) count the values of the
                // same-named repeated strings (tags) of the matching entities, those containing the request's search.
                var fs = field.MessageType.Fields.InDeclarationOrder();
                if (items.Count == 0 && IdField(field.MessageType) is null && fs.FirstOrDefault(f => f.FieldType == FieldType.String && N(f).EndsWith("_name")) is { } nameField && fs.FirstOrDefault(f => f.FieldType == FieldType.Int32 && N(f).EndsWith("count")) is { } countField)
                    foreach (var named in _entities.Keys.SelectMany(k => Matching(k, request))
                        .SelectMany(e => Find(e.Message.Descriptor, N(nameField)[..^5] + "s") is { IsRepeated: true, FieldType: FieldType.String } f ? ((IList)f.Accessor.GetValue(e.Message)).Cast<string>() : [])
                        .Where(v => v.Contains(Get<string>(request, "search") ?? "", StringComparison.OrdinalIgnoreCase)).GroupBy(v => v))
                    {
                        var item = (IMessage)Activator.CreateInstance(field.MessageType.ClrType)!;
                        nameField.Accessor.SetValue(item, named.Key);
                        countField.Accessor.SetValue(item, named.Count());
                        items.Add(item);
                    }
                continue;
            }
            if (field.Accessor.GetValue(reply) is not null)
                continue;
            var list = _entities.GetValueOrDefault(kind) ?? [];
            var at = IdFor(N(field), request, list);
            if (at >= 0)
                field.Accessor.SetValue(reply, Convert(list[at].Message, field.MessageType));
            else if (Ids(N(field), request).Any(i => i.Named) && IdField(field.MessageType) is not null)
                SetStatus(reply, "NOTFOUND", "Not found.");
            else if (Matching(kind, request).LastOrDefault() is { } latest)
                field.Accessor.SetValue(reply, Convert(latest.Message, field.MessageType));
            if (field.Accessor.GetValue(reply) is not null)
                Set(reply, "has_" + N(field), true);
            else if (caller is not null && Find(field.MessageType, "username") is not null && Find(field.MessageType, "email") is not null)
                field.Accessor.SetValue(reply, AccountRecord(caller, field.MessageType));
            // A record with an optional id that no Create call makes (a setup state) exists for every caller, unsaved.
            else if (IdField(field.MessageType) is { FieldType: FieldType.Message } && !GeneratedServices.Methods.Any(m => m.Name.StartsWith("Create", StringComparison.Ordinal) && m.Name.Contains(kind)))
                field.Accessor.SetValue(reply, Activator.CreateInstance(field.MessageType.ClrType));
            else if (Find(field.MessageType, "id") is not null)
                SetStatus(reply, "NOTFOUND", "Not found.");
            else
                field.Accessor.SetValue(reply, ZeroAmounts((IMessage)Activator.CreateInstance(field.MessageType.ClrType)!));
        }
    }

    /// <summary>A read that names an uploaded file by id answers its bytes, and its address on this stand-in as its url.</summary>
    private void FillFile(IMessage request, IMessage reply)
    {
        foreach (var (_, value) in Ids("", request))
        {
            if (value is not string named || FileKey(named) is var id && !Files.TryGetValue(id, out var file))
                continue;
            foreach (var f in reply.Descriptor.Fields.InDeclarationOrder().Where(f => !f.IsRepeated && !IsSet(f.Accessor.GetValue(reply))))
            {
                if (f.FieldType == FieldType.Bytes || (f.FieldType == FieldType.Message && f.MessageType.FullName == Google.Protobuf.WellKnownTypes.BytesValue.Descriptor.FullName))
                    f.Accessor.SetValue(reply, ByteString.CopyFrom(file.Bytes));
                else if (IsString(f) && (N(f) == "url" || N(f).EndsWith("_url")))
                    f.Accessor.SetValue(reply, $"{edgeUrl}/api/files/{id}");
            }
        }
    }

    /// <summary>Amounts kept as decimal text (prices per unit too, totals of income) read 0 until set.</summary>
    private static IMessage ZeroAmounts(IMessage entity)
    {
        foreach (var f in entity.Descriptor.Fields.InDeclarationOrder().Where(f => f.FieldType == FieldType.String && !f.IsRepeated && (new[] { "rate", "cost", "price", "amount", "income" }.Any(N(f).EndsWith) || N(f).StartsWith("price_per_"))))
            if ((string)f.Accessor.GetValue(entity) == "")
                f.Accessor.SetValue(entity, "0");
        return entity;
    }

    /// <summary>The kept records of a kind (made empty on first use).</summary>
    private List<Stored> KindList(string kind) => _entities.TryGetValue(kind, out var list) ? list : _entities[kind] = new();

    /// <summary>Stored entities of a kind whose fields named like the request's set scalar fields hold the same values.</summary>
    private IEnumerable<Stored> Matching(string kind, IMessage request)
    {
        var filters = request.Descriptor.Fields.InDeclarationOrder()
            .Where(f => !f.IsRepeated && f.FieldType is not (FieldType.Message or FieldType.Group or FieldType.Bytes) && IsSet(f.Accessor.GetValue(request)))
            .ToList();
        return (_entities.GetValueOrDefault(kind) ?? []).Where(e => Visible(e) && filters.All(f =>
            Find(e.Message.Descriptor, N(f)) is not { } g || g.IsRepeated || g.FieldType != f.FieldType
            || Equals(g.Accessor.GetValue(e.Message), f.Accessor.GetValue(request))) && InSearch(request, e.Message));
    }

    // ---- issued values: tokens, ids of the caller, new session ids, addresses of this machine ----

    private void FillIssued(IMessage reply, Account? caller)
    {
        foreach (var field in reply.Descriptor.Fields.InDeclarationOrder().Where(f => !f.IsRepeated))
        {
            var value = field.Accessor.GetValue(reply);
            if (field.FieldType == FieldType.Message && value is IMessage nested && !IsMeta(field))
            {
                FillIssued(nested, caller);
                continue;
            }
            // {x}_held_by_caller: whether the reply's {x} (a lease) names the caller as its holder.
            if (field.FieldType == FieldType.Bool && N(field).EndsWith("_held_by_caller") && caller is not null && Get<IMessage>(reply, N(field)[..^15]) is { } held)
                field.Accessor.SetValue(reply, Get<string>(held, "holder_user_id") == caller.UserId.ToString());
            if (!IsString(field) || IsIdentifying(value))
            {
                if (IsTimestamp(field) && value is null && (N(field).Contains("expires") || N(field).EndsWith("until")))
                    field.Accessor.SetValue(reply, Timestamp.FromDateTime(DateTime.UtcNow.AddHours(1)));
                continue;
            }
            if (N(field) == "token" || N(field).EndsWith("_token"))
            {
                var token = NewToken();
                if (caller is not null)
                    _tokens[token] = caller;
                field.Accessor.SetValue(reply, token);
            }
            else if ((N(field) is "user_id" or "owner_id" || N(field).EndsWith("_user_id")) && caller is not null)
                field.Accessor.SetValue(reply, caller.UserId.ToString());
            else if ((N(field) == "org_id" || N(field).EndsWith("_org_id")) && caller?.OrgId is not null)
                field.Accessor.SetValue(reply, caller.OrgId);
            else if (N(field) is "session_id" or "job_id" or "checkout_id" || N(field).EndsWith("_session_id"))
                field.Accessor.SetValue(reply, Guid.NewGuid().ToString());
            else if (N(field) == "hostname" || N(field).EndsWith("grpc_url"))
                field.Accessor.SetValue(reply, edgeUrl);
        }
    }

    /// <summary>
    /// Billing answers: a missing summary (a message without id) is the default one, paid/active flags are
    /// false, and each state or outcome enum takes its unpaid value (free, pending, deferred, ...).
    /// </summary>
    private static void Unpaid(IMessage message)
    {
        foreach (var field in message.Descriptor.Fields.InDeclarationOrder().Where(f => !f.IsRepeated))
        {
            if (IsStorable(field) && field.Accessor.GetValue(message) is null && Find(field.MessageType, "id") is null)
                field.Accessor.SetValue(message, Activator.CreateInstance(field.MessageType.ClrType));
            if (field.FieldType == FieldType.Message && field.Accessor.GetValue(message) is IMessage nested && !IsMeta(field))
                Unpaid(nested);
            else if (field.FieldType == FieldType.Bool && PaidWords.Any(w => N(field).Contains(w)))
                field.Accessor.SetValue(message, false);
            else if (field.FieldType == FieldType.Enum)
            {
                var current = field.EnumType.FindValueByNumber(System.Convert.ToInt32(field.Accessor.GetValue(message)))?.Name.ToUpperInvariant() ?? "";
                if (!new[] { "status", "state", "tier" }.Any(N(field).Contains) && !PaidWords.Any(w => current.Contains(w.ToUpperInvariant())))
                    continue;
                var value = UnpaidValues.Select(n => field.EnumType.Values.FirstOrDefault(v => v.Name.ToUpperInvariant().EndsWith(n))).FirstOrDefault(v => v is not null);
                if (value is not null)
                    field.Accessor.SetValue(message, Enum.ToObject(field.EnumType.ClrType, value.Number));
            }
        }
    }

    // ---- message helpers ----

    /// <summary>Copies each set field of source (an optional one set to its default too: a column index of 0) into the same-named (or new_-named) field of the same type.</summary>
    private static void Copy(IMessage source, IMessage target)
    {
        foreach (var to in target.Descriptor.Fields.InDeclarationOrder())
        {
            var from = Find(source.Descriptor, N(to)) ?? Find(source.Descriptor, "new_" + N(to)) ?? (N(to) == "display_name" ? Find(source.Descriptor, "name") ?? Find(source.Descriptor, "new_name") : null);
            // Text copies between a plain string and a wrapped one (easy_id: StringValue on a bill, string on its list view).
            if (from is null || (from.FieldType != to.FieldType && !(IsString(from) && IsString(to))) || from.IsRepeated != to.IsRepeated || from.IsMap != to.IsMap
                || (to.FieldType == FieldType.Message && from.FieldType == FieldType.Message && from.MessageType.FullName != to.MessageType.FullName)
                || (to.FieldType == FieldType.Enum && to.IsRepeated && from.EnumType != to.EnumType))
                continue;
            var value = from.Accessor.GetValue(source);
            if (!IsSet(value) && !(from.HasPresence && from.Accessor.HasValue(source)))
                continue;
            if (to.IsMap)
                foreach (DictionaryEntry e in (IDictionary)value)
                    ((IDictionary)to.Accessor.GetValue(target))[e.Key] = e.Value is IMessage m ? Clone(m) : e.Value;
            else if (to.IsRepeated)
            {
                var list = (IList)to.Accessor.GetValue(target);
                list.Clear();
                foreach (var item in (IList)value)
                    list.Add(item is IMessage m ? Clone(m) : item);
            }
            else if (to.FieldType == FieldType.Enum)
                to.Accessor.SetValue(target, Enum.ToObject(to.EnumType.ClrType, System.Convert.ToInt32(value)));
            else
                to.Accessor.SetValue(target, value is IMessage m ? Clone(m) : value);
        }
    }

    private static IMessage Convert(IMessage source, MessageDescriptor type)
    {
        if (source.Descriptor == type)
            return Clone(source);
        var target = (IMessage)Activator.CreateInstance(type.ClrType)!;
        Copy(source, target);
        BillView(source, target);
        // A view's empty field takes the entity's field it shortens or extends (price: total_price, short_description: description).
        foreach (var to in type.Fields.InDeclarationOrder().Where(f => f.FieldType == FieldType.String && !f.IsRepeated && !N(f).EndsWith("id") && Get<string>(target, N(f)) is null))
            if (source.Descriptor.Fields.InDeclarationOrder().FirstOrDefault(f => f.FieldType == FieldType.String && !f.IsRepeated && (N(f).EndsWith("_" + N(to)) || N(to).EndsWith("_" + N(f)))) is { } from)
                to.Accessor.SetValue(target, from.Accessor.GetValue(source));
        // A view without the names shows them joined as its display name (a person's first and last name).
        if (Has(target, "display_name") && Get<string>(target, "display_name") is null && !Has(target, "first_name"))
            Set(target, "display_name", string.Join(" ", new[] { Get<string>(source, "first_name"), Get<string>(source, "last_name") }.Where(n => n is not null)));
        // A view's id is the entity's, whatever each names it (id of a summary, api_key_id of a detail).
        if (IdField(type) is { } idField && !IsSet(idField.Accessor.GetValue(target)))
            Set(target, N(idField), IdOf(source));
        return target;
    }

    private static IMessage Clone(IMessage message) => message.Descriptor.Parser.ParseFrom(message.ToByteString());

    private static string Kind(MessageDescriptor type)
    {
        // The C# name: the call names (PurgeVelleRexServer) use it, the descriptors carry other names.
        var name = type.ClrType?.Name ?? type.Name;
        foreach (var suffix in new[] { "Class", "Message", "Model", "Dto", "Lite" })
            if (name.EndsWith(suffix, StringComparison.Ordinal) && name.Length > suffix.Length)
                name = name[..^suffix.Length];
        return ViewKind(name);
    }

    private static bool IsMeta(FieldDescriptor f) =>
        f.FieldType == FieldType.Message && !f.IsRepeated && N(f) == "meta" && Find(f.MessageType, "status") is { FieldType: FieldType.Enum };

    private static bool IsStorable(FieldDescriptor f) =>
        f.FieldType == FieldType.Message && !f.IsMap && !IsMeta(f) && !f.MessageType.FullName.StartsWith("google.protobuf.", StringComparison.Ordinal);

    private static bool IsString(FieldDescriptor f) =>
        f.FieldType == FieldType.String || (f.FieldType == FieldType.Message && f.MessageType.FullName == StringValue.Descriptor.FullName);

    private static bool IsValueWrapper(FieldDescriptor f) =>
        f.FieldType == FieldType.Message && f.MessageType.File == Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor
        && f.MessageType.Fields.InDeclarationOrder()[0].FieldType is not (FieldType.String or FieldType.Bool);

    private static bool IsTimestamp(FieldDescriptor f) =>
        f.FieldType == FieldType.Message && f.MessageType.FullName == Timestamp.Descriptor.FullName;

    /// <summary>An entity's id: id, else {its kind's last word(s)}_id (schedule_id of a BookingsSchedule, api_key_id of an OrgApiKey).</summary>
    private static FieldDescriptor? IdField(MessageDescriptor type) => Find(type, "id") ?? Find(type, LastWord(Kind(type)) + "_id") ?? Find(type, LastWord(Kind(type)[..^LastWord(Kind(type)).Length]) + "_" + LastWord(Kind(type)) + "_id");

    private static object? IdOf(IMessage m) => IdField(m.Descriptor) is { IsRepeated: false } f && f.Accessor.GetValue(m) is { } v && IsSet(v) ? v : null;

    private static string LastWord(string name) => name[Math.Max(0, name.LastIndexOf(name.LastOrDefault(char.IsUpper)))..].ToLowerInvariant();

    private static bool IsEntityField(FieldDescriptor f) => IsStorable(f) && IdField(f.MessageType) is not null;

    private static void SetStatus(IMessage reply, string status, string info)
    {
        foreach (var meta in reply.Descriptor.Fields.InDeclarationOrder().Where(IsMeta))
        {
            var m = (IMessage)meta.Accessor.GetValue(reply) ?? (IMessage)Activator.CreateInstance(meta.MessageType.ClrType)!;
            var statusField = Find(m.Descriptor, "status")!;
            if (statusField.EnumType.FindValueByName(status) is { } value)
                statusField.Accessor.SetValue(m, Enum.ToObject(statusField.EnumType.ClrType, value.Number));
            Set(m, "info", info);
            meta.Accessor.SetValue(reply, m);
        }
    }

    /// <summary>A field's name in snake case: the descriptors name fields both ways (OtpId, otp_id).</summary>
    private static string N(FieldDescriptor f) => string.Concat(f.Name.Select((c, i) => i > 0 && char.IsUpper(c) && f.Name[i - 1] != '_' && !char.IsUpper(f.Name[i - 1]) ? "_" + char.ToLowerInvariant(c) : char.ToLowerInvariant(c).ToString()));

    private static FieldDescriptor? Find(MessageDescriptor d, string name) => d.Fields.InDeclarationOrder().FirstOrDefault(f => N(f) == name);

    private static FieldDescriptor? Field(IMessage m, string name) => Find(m.Descriptor, name) is { IsRepeated: false } f ? f : null;

    private static bool Has(IMessage m, string name) => Field(m, name) is not null;

    private static T? Get<T>(IMessage m, string name) where T : class =>
        Field(m, name) is { } f && f.Accessor.GetValue(m) is T v && IsSet(v) ? v : null;

    /// <summary>Sets a field when the message has one of that name and a fitting type.</summary>
    private static void Set(IMessage m, string name, object? value)
    {
        if (Field(m, name) is not { } f || value is null)
            return;
        var fits = f.FieldType switch
        {
            FieldType.Bool => value is bool,
            FieldType.String => value is string,
            FieldType.Message => f.MessageType.ClrType.IsInstanceOfType(value) || (value is string && f.MessageType.FullName == StringValue.Descriptor.FullName)
                || (value is int && f.MessageType.FullName == Google.Protobuf.WellKnownTypes.Int32Value.Descriptor.FullName),
            _ => false,
        };
        if (fits)
            f.Accessor.SetValue(m, value);
    }

    private static bool IsSet(object? value) => value switch
    {
        null => false,
        string s => s.Length > 0,
        ByteString b => b.Length > 0,
        bool b => b,
        Enum e => System.Convert.ToInt64(e) != 0,
        IDictionary d => d.Count > 0,
        IList l => l.Count > 0,
        IMessage => true,
        IConvertible c => c.ToDouble(null) != 0,
        _ => true,
    };

    private static bool IsIdentifying(object? value) => IsSet(value) && !(value is string s && Guid.TryParse(s, out var g) && g == Guid.Empty);

    private static string FirstWord(string name)
    {
        var end = 1;
        while (end < name.Length && !char.IsUpper(name[end]))
            end++;
        return name[..end];
    }

    private static bool Same(string a, string b) => string.Equals(a.Trim(), b.Trim(), StringComparison.OrdinalIgnoreCase);

    /// <summary>The office Drive back-end names its objects by 24 hex digits (the client takes no other id); the rest by GUIDs.</summary>
    private static string NewId(MessageDescriptor type) =>
        type.File == ValnoNor.Proto.OfficeDriveModelsReflection.Descriptor ? System.Convert.ToHexStringLower(RandomNumberGenerator.GetBytes(12)) : Guid.NewGuid().ToString();

    private static string NewToken() => System.Convert.ToHexString(RandomNumberGenerator.GetBytes(32));
}
