/*
 * Serves the bill editor's bridge calls. Each public method reads an optional JSON payload, calls
 * the server through the bootstrap, and answers with a BridgeInvokeResponse built by Ok or Fail
 * that carries the caller's correlation id. LoadAsync opens a new or stored bill, caches the bill
 * templates and records the franchise-tax lock flag. RecomputeStateAsync then looks templates up
 * in that cache, and the discount, estimate and publish paths treat the recorded lock as sticky.
 * Search, customer and temporary-product calls feed the cart, and RecomputeStateAsync rebuilds
 * totals from the cart the client sends back. PublishAsync parses the final payload, checks bill
 * credits for new bills, and has PackBillAsync rebuild a CustomerBill from server products and the
 * namespace time zone before creating or updating it.
 */
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Credits;
using ValnoNor.ClientsV2.ClientLib.Einvoicing;
using ValnoNor.ClientsV2.ClientLib.Products;
using ValnoNor.ClientsV2.UiBridge;
using PelvaVo.Extensions;
using PelvaVo.Models;
using PelvaVo.StaticLib;
using PelvaVo.Types;
using System.Text.Json;

namespace ValnoNor.ClientsV2.ClientLib.Bills;

/// <summary>
/// The two mutable fields carry state from LoadAsync and PackBillAsync into later calls. What
/// RecomputeStateAsync and the tax coercion return therefore depends on which calls this same
/// instance has already handled.
/// </summary>
public sealed class ClientsV2BillEditorService
{
    /// <summary>
    /// Caps on how many streamed results are kept. The server stream is not stopped when a cap is
    /// reached; later items are simply not added to the list.
    /// </summary>
    private const int MaxProductSearchResults = 120;
    private const int MaxCustomerSearchResults = 80;
    private readonly ClientsV2ClientBootstrap _bootstrap;
    private readonly ClientsV2BillEditorStateMachine _stateMachine;
    /// <summary>
    /// Templates cached by LoadAsync and refreshed by PackBillAsync. RecomputeStateAsync resolves
    /// template ids only against this list and fails while it is still null.
    /// </summary>
    private List<BillTemplate>? _templatesForEditor;
    /// <summary>
    /// Lock flag seen by the last LoadAsync, null until then. ResolveStickyFranchiseTaxLocked lets
    /// a true here override a later lookup that returns false.
    /// </summary>
    private bool? _knownFranchiseTaxLocked;

    public ClientsV2BillEditorService(ClientsV2ClientBootstrap bootstrap)
    {
        _bootstrap = bootstrap;
        _stateMachine = new ClientsV2BillEditorStateMachine();
    }

    public async Task<BridgeInvokeResponse> LoadAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        Guid? billId = null;
        // A missing or unparsable billId string leaves billId null, so the editor opens a new bill
        // instead of failing. A non-string, non-null JSON value makes GetString throw.
        if (payload is { ValueKind: JsonValueKind.Object } dto
            && dto.TryGetProperty("billId", out var billIdEl)
            && Guid.TryParse(billIdEl.GetString(), out var parsedId))
        {
            billId = parsedId;
        }

        var templatesResult = await _bootstrap.Server.GetBillTemplatesAsync().ConfigureAwait(false);
        if (templatesResult.IsError)
        {
            return Fail(correlationId, templatesResult.Error);
        }
        // With no templates, the response carries only needsCreateTemplate. Nothing else is
        // loaded, and the template cache keeps whatever it held before.
        if (templatesResult.Value.Count == 0)
        {
            return Ok(correlationId, new { needsCreateTemplate = true });
        }

        var templates = templatesResult.Value;
        // Cached for RecomputeStateAsync, which sees this list until the next LoadAsync or publish
        // replaces it.
        _templatesForEditor = templates;
        // Defaults for a new bill. The first template is preselected, and every field below is
        // overwritten when a stored bill is loaded.
        BillTemplate selectedTemplate = templates[0];
        BusinessCustomer? customer = null;
        var cartLines = new List<ClientsV2BillEditorStateMachine.LineInput>();
        var easyId = string.Empty;
        var comments = string.Empty;
        var status = CustomerBillStatus.Draft;
        var paymentMethod = string.Empty;
        decimal? discountAmount = 0;
        // New bills take today's date from the machine clock (DateTime.Now). Stored bills go
        // through ToLocalDateString, which uses the namespace time zone instead.
        var effectiveDateLocal = DateTime.Now.Date.ToString("yyyy-MM-dd");
        var dueDateLocal = DateTime.Now.Date.ToString("yyyy-MM-dd");
        var isNew = true;

        if (billId is not null)
        {
            var billResult = await _bootstrap.Server.GetBillAsync(billId.Value).ConfigureAwait(false);
            if (billResult.IsError)
            {
                return Fail(correlationId, billResult.Error);
            }

            var bill = billResult.Value;
            isNew = false;
            // A bill whose DefaultTemplateId is no longer in the template list falls back to the
            // first template instead of failing the load.
            selectedTemplate = templates.FirstOrDefault(t => t.Id == bill.DefaultTemplateId)
                ?? templates[0];
            easyId = bill.EasyId ?? string.Empty;
            comments = bill.Comments ?? string.Empty;
            status = bill.Status;
            paymentMethod = bill.PaymentMethod ?? string.Empty;
            discountAmount = bill.DiscountTotal;
            effectiveDateLocal = ToLocalDateString(bill.EffectiveDate);
            // A stored bill without a due date yields null here, whereas a new bill starts with
            // today as its due date.
            dueDateLocal = bill.DueDate is { } dueUtc ? ToLocalDateString(dueUtc) : null;

            // The customer embedded in the bill is preferred. Otherwise it is fetched by id, and a
            // failed fetch leaves customer null without failing the load.
            if (bill.Customer is not null)
            {
                customer = bill.Customer;
            }
            else if (bill.CustomerId != Guid.Empty)
            {
                var customerResult = await _bootstrap.Server.GetCustomerAsync(bill.CustomerId)
                    .ConfigureAwait(false);
                if (!customerResult.IsError)
                {
                    customer = customerResult.Value;
                }
            }

            // Negative-balance lines are left out of the lookup because they are rebuilt below
            // from the line's own data. Distinct sends each product id once even when several
            // lines share it.
            var productIds = bill.SoldProductsInformation.LineItems
                .Where(x => !x.Product.IsNegativeBalance)
                .Select(x => x.Product.ProductId)
                .Distinct()
                .ToList();
            // An empty id list skips the server call with an empty successful result, so a bill
            // holding only negative-balance lines still loads its cart.
            var productsResult = productIds.Count == 0
                ? Result<ShopProductLite[], string>.AsValue([])
                : await _bootstrap.Server.GetDesignatedProductsLiteAsync(productIds)
                    .ConfigureAwait(false);

            // If the product lookup fails, the cart stays empty, negative-balance lines included,
            // and the load still succeeds.
            if (!productsResult.IsError)
            {
                foreach (var line in bill.SoldProductsInformation.LineItems)
                {
                    // A negative-balance line becomes a lite product with a positive price:
                    // Math.Abs of TotalPrice, so -12.50 gives 12.50. The sign travels in the
                    // LineInput flag instead. Other lines use the fetched product, which is null
                    // when the server did not return it.
                    var product = line.Product.IsNegativeBalance
                        ? new ShopProductLite
                        {
                            Id = line.Product.ProductId,
                            Name = line.Product.Name,
                            Price = Math.Abs(line.Product.TotalPrice),
                            Sku = line.Product.Sku,
                            ImageId = line.Product.ImageId,
                            TaxPercentage = line.Product.TaxPercentage,
                            TaxScheme = line.Product.TaxScheme,
                            OriginalPrice = null
                        }
                        : productsResult.Value.FirstOrDefault(p => p.Id == line.Product.ProductId);
                    // Lines whose product was not returned are dropped from the cart without an
                    // error.
                    if (product is not null)
                    {
                        cartLines.Add(new ClientsV2BillEditorStateMachine.LineInput(
                            product,
                            line.SaleCount,
                            line.Product.IsNegativeBalance));
                    }
                }
            }
        }

        // The flag is stored so that later discount, estimate and publish calls keep a true lock
        // even if their own lookup returns false.
        var franchiseTaxLocked = await TryLoadFranchiseTaxLockedAsync(cancellationToken).ConfigureAwait(false);
        _knownFranchiseTaxLocked = franchiseTaxLocked;
        // Mutates each cart product's TaxPercentage in place before the state machine sees the
        // cart, so the totals below are computed on coerced rates.
        CoerceCartLineTaxes(cartLines, franchiseTaxLocked);

        // Seeds the state machine with the chosen template and cart. The snapshot supplies the
        // ordered cart lines and the display totals sent back.
        var snapshot = _stateMachine.Load(selectedTemplate, cartLines);
        var ns = _bootstrap.Session.Data.SelectedNamespace;
        // Every CustomerBillStatus value is offered, labelled in the session's current language.
        // The value is the enum name that TryParsePublishPayload accepts back.
        var statusOptions = Enum.GetValues<CustomerBillStatus>()
            .Select(s => new
            {
                value = s.ToString(),
                label = s.GetLocalName(_bootstrap.Locales.CurrentLanguage)
            })
            .ToList();

        // The field names here are what the client reads. RecomputeStateAsync returns its cart
        // under "cart", while this response uses "cartLines". defaultTaxPercent falls back to 20
        // when no namespace or rate is set, and is coerced with the same lock flag as the cart.
        var payloadOut = new
        {
            isNew,
            billId = billId?.ToString(),
            templates = templates.Select(ClientsV2BillEditorMapper.MapTemplateOption).ToList(),
            selectedTemplateId = selectedTemplate.Id.ToString(),
            customer = customer is null ? null : ClientsV2BillEditorMapper.MapCustomer(customer, _bootstrap),
            cartLines = snapshot.CartLines
                .Select(x => ClientsV2BillEditorMapper.MapCartLine(x.Product, x.Count, selectedTemplate, x.IsNegativeBalance))
                .ToList(),
            totals = new
            {
                excl = snapshot.TotalsDisplay.Excl,
                tax = snapshot.TotalsDisplay.Tax,
                incl = snapshot.TotalsDisplay.Incl
            },
            easyId,
            comments,
            status = status.ToString(),
            paymentMethod,
            discountAmount,
            effectiveDateLocal,
            dueDateLocal,
            statusOptions,
            defaultTaxPercent = ClientsV2ProductsMapper.CoerceTaxPercentage(
                ns?.DefaultTaxRate ?? 20m,
                franchiseTaxLocked),
            franchiseTaxLocked,
            defaultTaxScheme = (ns?.DefaultTaxScheme ?? TaxScheme.TaxIncludedInProduct).ToString()
        };
        return Ok(correlationId, payloadOut);
    }

    public async Task<BridgeInvokeResponse> SearchProductsAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        var ns = _bootstrap.Session.Data.SelectedNamespace;
        // Products are filtered by namespace id, so a session without a selected namespace is
        // rejected before any server call.
        if (ns is null)
        {
            return Fail(correlationId, "No selected namespace.");
        }

        var search = string.Empty;
        // A missing search property searches with an empty string. What that matches is decided by
        // the server filter.
        if (payload is { ValueKind: JsonValueKind.Object } dto && dto.TryGetProperty("search", out var searchEl))
        {
            search = searchEl.GetString() ?? string.Empty;
        }

        var filter = new ShopProductFilter
        {
            NamespaceId = ns.Id,
            Search = search
        };

        var lite = new List<ShopProductLite>();
        // The callback runs once per streamed product. Only the first MaxProductSearchResults are
        // kept, in arrival order, and it always returns a completed task.
        var streamResult = await _bootstrap.Server.GetShopProductsDeferredAsync(
            product =>
            {
                if (lite.Count < MaxProductSearchResults)
                {
                    lite.Add(product);
                }

                return Task.CompletedTask;
            },
            filter).ConfigureAwait(false);
        if (streamResult.IsError)
        {
            return Fail(correlationId, streamResult.Error);
        }

        return Ok(correlationId, new
        {
            products = lite.Select(ClientsV2BillEditorMapper.MapProductLite).ToList()
        });
    }

    public async Task<BridgeInvokeResponse> GetProductByBarcodeAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        // Cancellation is checked once here, before any parsing or server work. It is not checked
        // again after that.
        cancellationToken.ThrowIfCancellationRequested();
        var barcode = string.Empty;
        if (payload is { ValueKind: JsonValueKind.Object } dto && dto.TryGetProperty("barcode", out var barEl))
        {
            barcode = barEl.GetString() ?? string.Empty;
        }

        // Blank or whitespace-only barcodes are rejected before initialization or any server
        // access.
        if (string.IsNullOrWhiteSpace(barcode))
        {
            return Fail(correlationId, "barcode is required.");
        }

        _bootstrap.EnsureInitialized();
        if (_bootstrap.Session.Data.SelectedNamespace is null)
        {
            return Fail(correlationId, "No selected namespace.");
        }

        var result = await _bootstrap.Server.GetShopProductByBarcodeAsync(barcode)
            .ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        // The full product is reduced to the lite shape, so barcode hits go through the same
        // MapProductLite output as search results.
        var lite = ClientsV2BillEditorMapper.MapShopProductToLite(result.Value);
        return Ok(correlationId, new
        {
            product = ClientsV2BillEditorMapper.MapProductLite(lite)
        });
    }

    public async Task<BridgeInvokeResponse> SearchCustomersAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        var search = string.Empty;
        // A missing search property becomes an empty string, which is passed straight to the
        // customer stream.
        if (payload is { ValueKind: JsonValueKind.Object } dto && dto.TryGetProperty("search", out var searchEl))
        {
            search = searchEl.GetString() ?? string.Empty;
        }

        var lite = new List<BusinessCustomerLite>();
        // Unlike product search, this path does not require a selected namespace. At most
        // MaxCustomerSearchResults customers are kept, in arrival order.
        var streamResult = await _bootstrap.Server.GetCustomersDeferredAsync(
            customer =>
            {
                if (lite.Count < MaxCustomerSearchResults)
                {
                    lite.Add(customer);
                }

                return Task.CompletedTask;
            },
            search).ConfigureAwait(false);
        if (streamResult.IsError)
        {
            return Fail(correlationId, streamResult.Error);
        }

        return Ok(correlationId, new
        {
            customers = lite.Select(ClientsV2BillEditorMapper.MapCustomerLite).ToList()
        });
    }

    public async Task<BridgeInvokeResponse> GetGuestCustomerAsync(
        string correlationId,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        // The guest customer is mapped like any other customer, so the client can attach it to a
        // bill the same way.
        var result = await _bootstrap.Server.GetGuestCustomerAsync().ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        return Ok(correlationId, new
        {
            customer = ClientsV2BillEditorMapper.MapCustomer(result.Value, _bootstrap)
        });
    }

    public async Task<BridgeInvokeResponse> CustomerWarningsAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        // A missing payload and an invalid id both report "customerId is required." before the
        // server is called.
        if (!TryParseCustomerId(payload, out var customerId, out var parseError))
        {
            return Fail(correlationId, parseError ?? "customerId is required.");
        }

        var result = await _bootstrap.Server.GetCustomerWarningsAsync(customerId).ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        return Ok(correlationId, new
        {
            warnings = result.Value.Select(ClientsV2BillEditorMapper.MapWarning).ToList()
        });
    }

    public async Task<BridgeInvokeResponse> SaveCustomerAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        if (payload is not { ValueKind: JsonValueKind.Object } dto)
        {
            return Fail(correlationId, "customer payload is required.");
        }

        if (!TryParseCustomerDraft(dto, out var draft, out var parseError))
        {
            return Fail(correlationId, parseError ?? "Invalid customer.");
        }

        var ns = _bootstrap.Session.Data.SelectedNamespace;
        // The org id comes from the loaded org, else the bearer's org. A missing org and a missing
        // namespace both produce the same namespace error.
        var orgId = _bootstrap.Session.Data.Org?.Id ?? _bootstrap.Session.Data.Bearer?.OrgId ?? Guid.Empty;
        if (ns is null || orgId == Guid.Empty)
        {
            return Fail(correlationId, "No selected namespace.");
        }

        // Id is Guid.Empty for a new customer, and saved customers are always marked as non-guest.
        // Names are empty strings when the payload omitted them.
        var model = new BusinessCustomer
        {
            Id = draft.Id ?? Guid.Empty,
            OrgId = orgId,
            NamespaceId = ns.Id,
            FirstName = draft.FirstName,
            LastName = draft.LastName,
            Email = draft.Email,
            PhoneNumber = draft.PhoneNumber,
            CompanyName = draft.CompanyName,
            HideNameWhenCompanyPresent = draft.HideNameWhenCompanyPresent,
            AdditionalInformation = draft.AdditionalInformation,
            Notes = draft.Notes,
            IsGuestCustomer = false
        };

        Result<BusinessCustomer, string> saveResult;
        // A null or empty draft id creates a customer; any other id updates that customer with the
        // full model built above.
        if (draft.Id is null || draft.Id == Guid.Empty)
        {
            saveResult = await _bootstrap.Server.CreateCustomerAsync(model).ConfigureAwait(false);
        }
        else
        {
            saveResult = await _bootstrap.Server.UpdateCustomerAsync(draft.Id.Value, model).ConfigureAwait(false);
        }

        if (saveResult.IsError)
        {
            return Fail(correlationId, saveResult.Error);
        }

        return Ok(correlationId, new
        {
            customer = ClientsV2BillEditorMapper.MapCustomer(saveResult.Value, _bootstrap)
        });
    }

    public async Task<BridgeInvokeResponse> CreateTemporaryProductAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        if (!TryParseTemporaryProductPayload(payload, out var draft, out var parseError))
        {
            return Fail(correlationId, parseError ?? "Invalid product payload.");
        }

        var ns = _bootstrap.Session.Data.SelectedNamespace;
        // The scheme falls back to the namespace default, then TaxIncludedInProduct. An unrecognised scheme
        // string is ignored rather than rejected.
        var taxScheme = ns?.DefaultTaxScheme ?? TaxScheme.TaxIncludedInProduct;
        if (!string.IsNullOrWhiteSpace(draft.TaxScheme)
            && Enum.TryParse<TaxScheme>(draft.TaxScheme, true, out var parsedScheme))
        {
            taxScheme = parsedScheme;
        }

        // Uses the fresh lookup only, not the sticky flag kept from LoadAsync. The draft rate,
        // which is 20 when the payload omitted it, is coerced with that flag.
        var franchiseTaxLocked = await TryLoadFranchiseTaxLockedAsync(cancellationToken).ConfigureAwait(false);
        var taxPercentage = ClientsV2ProductsMapper.CoerceTaxPercentage(
            draft.TaxPercentage,
            franchiseTaxLocked);
        // The coerced rate and the resolved scheme are what the server stores. The returned lite
        // product is what the editor adds to its cart.
        var result = await _bootstrap.Server.CreateTemporaryProductAsync(
            draft.Name,
            draft.Price,
            taxPercentage,
            taxScheme,
            draft.Sku).ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        return Ok(correlationId, new { product = ClientsV2BillEditorMapper.MapProductLite(result.Value.lite) });
    }

    public async Task<BridgeInvokeResponse> UpdateTemporaryProductAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        if (payload is not { ValueKind: JsonValueKind.Object } dto)
        {
            return Fail(correlationId, "productId and name are required.");
        }

        // productId must be a GUID string. A numeric JSON value makes GetString throw rather than
        // fail this check.
        if (!dto.TryGetProperty("productId", out var productIdEl)
            || !Guid.TryParse(productIdEl.GetString(), out var productId))
        {
            return Fail(correlationId, "productId is required.");
        }

        if (!dto.TryGetProperty("name", out var nameEl) || string.IsNullOrWhiteSpace(nameEl.GetString()))
        {
            return Fail(correlationId, "name is required.");
        }

        // Price is optional. Without a numeric price, the current price is read back from the
        // server so the update always sends one, and a product the server does not return fails
        // the request.
        decimal newPrice;
        if (dto.TryGetProperty("price", out var priceEl) && priceEl.TryGetDecimal(out var parsedPrice))
        {
            newPrice = parsedPrice;
        }
        else
        {
            var existing = await _bootstrap.Server.GetDesignatedProductsLiteAsync([productId])
                .ConfigureAwait(false);
            if (existing.IsError || existing.Value.Length == 0)
            {
                return Fail(correlationId, "Product not found.");
            }

            newPrice = existing.Value[0].Price;
        }

        // The lock is looked up before the update, so a cancelled token throws before the product
        // is changed.
        var franchiseTaxLocked = await TryLoadFranchiseTaxLockedAsync(cancellationToken).ConfigureAwait(false);
        var result = await _bootstrap.Server.UpdateTemporaryProductAsync(productId, nameEl.GetString()!, newPrice).ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        var lite = result.Value.lite;
        var taxPercentage = lite.TaxPercentage;
        // A payload taxPercentage only adjusts the returned lite copy. It is not sent to the
        // server update, which takes id, name and price; the copy's rate is then coerced with the
        // fresh lock flag.
        if (dto.TryGetProperty("taxPercentage", out var taxEl) && taxEl.TryGetDecimal(out var parsedTax))
        {
            taxPercentage = parsedTax;
        }

        lite.TaxPercentage = ClientsV2ProductsMapper.CoerceTaxPercentage(taxPercentage, franchiseTaxLocked);
        return Ok(correlationId, new { product = ClientsV2BillEditorMapper.MapProductLite(lite) });
    }

    public async Task<BridgeInvokeResponse> ApplyProductDiscountAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        if (payload is not { ValueKind: JsonValueKind.Object } dto)
        {
            return Fail(correlationId, "productId and price are required.");
        }

        if (!dto.TryGetProperty("productId", out var productIdEl)
            || !Guid.TryParse(productIdEl.GetString(), out var productId))
        {
            return Fail(correlationId, "productId is required.");
        }

        // Zero, negative, missing or non-numeric prices all fail with the same message.
        if (!dto.TryGetProperty("price", out var priceEl) || !priceEl.TryGetDecimal(out var price) || price <= 0)
        {
            return Fail(correlationId, "price must be greater than zero.");
        }

        // The new price is applied through CloneProductWithPriceAsync, and the lite product from
        // its response is what the editor receives.
        var result = await _bootstrap.Server.CloneProductWithPriceAsync(productId, price).ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        var lite = result.Value.lite;
        var freshTaxLocked = await TryLoadFranchiseTaxLockedAsync(cancellationToken).ConfigureAwait(false);
        // The sticky rule applies: a true recorded by LoadAsync keeps the rate coerced even if
        // this lookup returns false.
        var franchiseTaxLocked = ResolveStickyFranchiseTaxLocked(_knownFranchiseTaxLocked, freshTaxLocked);
        lite.TaxPercentage = ClientsV2ProductsMapper.CoerceTaxPercentage(lite.TaxPercentage, franchiseTaxLocked);
        return Ok(correlationId, new { product = ClientsV2BillEditorMapper.MapProductLite(lite) });
    }

    public async Task<BridgeInvokeResponse> RecomputeStateAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        // The payload is validated before initialization. An empty cart is accepted here, unlike
        // the estimate path.
        if (!TryParseStateRecomputePayload(payload, out var recompute, out var parseError))
        {
            return Fail(correlationId, parseError ?? "Invalid state payload.");
        }

        _bootstrap.EnsureInitialized();
        // Templates come only from the cache filled by LoadAsync or PackBillAsync, so an instance
        // that has done neither cannot recompute.
        if (_templatesForEditor is null)
        {
            return Fail(correlationId, "Templates not loaded. Reload the bill editor.");
        }

        var template = _templatesForEditor.FirstOrDefault(t => t.Id == recompute.TemplateId);
        if (template is null)
        {
            return Fail(correlationId, "Template not found.");
        }

        // Each line becomes a new lite product built from client-sent values with no server
        // lookup. Totals reflect the payload's prices and rates, which are not coerced here.
        var cartLines = recompute.CartLines
            .Select(x => new ClientsV2BillEditorStateMachine.LineInput(
                ToShopProductLite(x),
                x.Count,
                x.IsNegativeBalance))
            .ToList();
        // The state machine recomputes from this cart and template alone; the cart from the
        // earlier Load call is not merged in.
        var snapshot = _stateMachine.RecomputeFromCart(template, cartLines);
        return Ok(correlationId, BuildStateSnapshotPayload(snapshot, template));
    }

    public async Task<BridgeInvokeResponse> GenerateEstimateFromCartAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        // The cart must be non-empty and the customer id valid before any server call is made.
        if (!TryParseEstimateFromCartPayload(payload, out var draft, out var parseError))
        {
            return Fail(correlationId, parseError ?? "Invalid estimate payload.");
        }

        _bootstrap.EnsureInitialized();
        var ns = _bootstrap.Session.Data.SelectedNamespace;
        if (ns is null)
        {
            return Fail(correlationId, "No selected namespace.");
        }

        // The customer is fetched by id, so the estimate carries the server's customer record
        // rather than client data.
        var customerResult = await _bootstrap.Server.GetCustomerAsync(draft.CustomerId).ConfigureAwait(false);
        if (customerResult.IsError)
        {
            return Fail(correlationId, customerResult.Error);
        }

        var templatesResult = await _bootstrap.Server.GetEstimateTemplatesAsync().ConfigureAwait(false);
        if (templatesResult.IsError)
        {
            return Fail(correlationId, templatesResult.Error);
        }

        // Without estimate templates the request fails with a localized message. Otherwise the
        // first template is always used.
        if (templatesResult.Value.Count == 0)
        {
            return Fail(correlationId, _bootstrap.Locales.Repo.NeedToCreateEstimateTemplate);
        }

        // Sticky lock, so a cart loaded as locked keeps coerced rates here even if this lookup
        // returns false.
        var freshTaxLocked = await TryLoadFranchiseTaxLockedAsync(cancellationToken).ConfigureAwait(false);
        var franchiseTaxLocked = ResolveStickyFranchiseTaxLocked(_knownFranchiseTaxLocked, freshTaxLocked);

        // Names, prices and counts come from the client cart. Negative-balance lines get a
        // negative unit price whatever sign was sent, so 15 and -15 both become -15. Each rate is
        // coerced with the sticky lock.
        var estimate = new CustomerEstimate
        {
            TemplateId = templatesResult.Value[0].Id,
            NamespaceId = ns.Id,
            CustomerId = customerResult.Value.Id,
            Customer = customerResult.Value,
            DateCreated = DateTime.UtcNow,
            LineItems = draft.CartLines.Select(x => new CustomerEstimateLineItem
            {
                EstimateId = Guid.Empty,
                ProductName = x.Name,
                ProductUnitPrice = x.IsNegativeBalance ? -Math.Abs(x.Price) : x.Price,
                Count = x.Count,
                TaxScheme = x.TaxScheme,
                TaxRate = ClientsV2ProductsMapper.CoerceTaxPercentage(
                    x.TaxPercentage,
                    franchiseTaxLocked)
            }).ToList()
        };

        var createResult = await _bootstrap.Server.CreateEstimateAsync(estimate).ConfigureAwait(false);
        if (createResult.IsError)
        {
            return Fail(correlationId, createResult.Error);
        }

        return Ok(correlationId, new
        {
            estimateId = createResult.Value.Id.ToString()
        });
    }

    public async Task<BridgeInvokeResponse> PublishAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        if (!TryParsePublishPayload(payload, out var publish, out var parseError))
        {
            return Fail(correlationId, parseError ?? "Invalid publish payload.");
        }

        // A missing or empty bill id means create. Credits are checked only then, one bill credit
        // per create, and a non-null credits response is returned unchanged.
        var isNewBill = publish.BillId is null || publish.BillId == Guid.Empty;
        if (isNewBill)
        {
            var creditsResponse = await ClientsV2NeedsCredits.RequireAsync(_bootstrap, correlationId, CreditType.Bills, 1)
                .ConfigureAwait(false);
            if (creditsResponse is not null)
            {
                return creditsResponse;
            }
        }

        // Packing runs after the credit check, so a request without credits fails before
        // templates, products or the stored bill are loaded.
        var packResult = await PackBillAsync(publish, cancellationToken).ConfigureAwait(false);
        if (packResult.IsError)
        {
            return Fail(correlationId, packResult.Error);
        }

        if (isNewBill)
        {
            var createResult = await _bootstrap.Server.CreateBillAsync(packResult.Value).ConfigureAwait(false);
            if (createResult.IsError)
            {
                return Fail(correlationId, createResult.Error);
            }

            // The create call nests a second result. An outer error is a plain failure; an inner
            // error is reported as a need to buy one bill credit.
            if (createResult.Value.IsError)
            {
                return ClientsV2NeedsCredits.Response(
                    correlationId,
                    _bootstrap.Locales.Repo.NeedToPurchaseCreditsForOperation,
                    CreditType.Bills,
                    1);
            }

            return Ok(correlationId, new
            {
                billId = createResult.Value.Value.Id.ToString(),
                isNew = true
            });
        }

        // Updates need no credit check. The id in the response comes from the bill the server
        // returns.
        var updateResult = await _bootstrap.Server.UpdateBillAsync(packResult.Value).ConfigureAwait(false);
        if (updateResult.IsError)
        {
            return Fail(correlationId, updateResult.Error);
        }

        return Ok(correlationId, new
        {
            billId = updateResult.Value.Id.ToString(),
            isNew = false
        });
    }

    /// <summary>
    /// One publish line. Product is read only for negative-balance lines; other lines are rebuilt
    /// from the server product found by ProductId.
    /// </summary>
    internal readonly record struct EditorLineItem(
        Guid ProductId,
        int Count,
        bool IsNegativeBalance = false,
        EditorLineProductPayload? Product = null);

    /// <summary>
    /// Client snapshot of a product, used to build negative-balance bill lines. Its Price is taken
    /// by absolute value when packed.
    /// </summary>
    internal readonly record struct EditorLineProductPayload(
        string Name,
        decimal Price,
        decimal TaxPercentage,
        TaxScheme TaxScheme,
        string? Sku,
        Guid? ImageId);

    /// <summary>
    /// Parsed publish request. The dates stay as local date text until PackBillAsync parses and
    /// converts them with the namespace time zone.
    /// </summary>
    internal readonly record struct EditorPublishPayload(
        Guid? BillId,
        Guid CustomerId,
        Guid TemplateId,
        string EffectiveDateLocal,
        string? DueDateLocal,
        string EasyId,
        string Comments,
        CustomerBillStatus Status,
        string PaymentMethod,
        decimal DiscountAmount,
        IReadOnlyList<EditorLineItem> LineItems);

    /// <summary>
    /// Customer form fields. The names are never null after parsing; the other text fields may be.
    /// </summary>
    private readonly record struct EditorCustomerDraft(
        Guid? Id,
        string FirstName,
        string LastName,
        string? Email,
        string? PhoneNumber,
        string? CompanyName,
        bool HideNameWhenCompanyPresent,
        string? AdditionalInformation,
        string? Notes);

    /// <summary>
    /// TaxScheme stays raw text here. The caller parses it, and an unknown value falls back to the
    /// namespace default.
    /// </summary>
    private readonly record struct EditorTemporaryProductDraft(
        string Name,
        decimal Price,
        decimal TaxPercentage,
        string? TaxScheme,
        string? Sku);

    /// <summary>
    /// Full product snapshot per cart line, sent by the client for recompute and estimates. Unlike
    /// publish lines, every product field except OriginalPrice, Sku and ImageId is required.
    /// </summary>
    internal readonly record struct EditorStateLinePayload(
        Guid ProductId,
        int Count,
        string Name,
        decimal Price,
        decimal? OriginalPrice,
        decimal TaxPercentage,
        TaxScheme TaxScheme,
        string? Sku,
        Guid? ImageId,
        bool IsNegativeBalance = false);

    internal readonly record struct EditorStateRecomputePayload(
        Guid TemplateId,
        IReadOnlyList<EditorStateLinePayload> CartLines);

    /// <summary>
    /// Estimate input. The parser enforces a non-empty cart.
    /// </summary>
    internal readonly record struct EditorEstimateFromCartPayload(
        Guid CustomerId,
        IReadOnlyList<EditorStateLinePayload> CartLines);

    /// <summary>
    /// Validates fields in a fixed order and stops at the first failure with a single message.
    /// publish holds data only when this returns true.
    /// </summary>
    internal static bool TryParsePublishPayload(
        JsonElement? payload,
        out EditorPublishPayload publish,
        out string? error)
    {
        publish = default;
        error = null;
        if (payload is null || payload.Value.ValueKind != JsonValueKind.Object)
        {
            error = "Publish payload is required.";
            return false;
        }

        var dto = payload.Value;
        Guid? billId = null;
        // billId is optional. An unparsable value is treated as absent, so the request becomes a
        // create.
        if (dto.TryGetProperty("billId", out var billIdEl) && Guid.TryParse(billIdEl.GetString(), out var parsedBillId))
        {
            billId = parsedBillId;
        }

        if (!dto.TryGetProperty("customerId", out var customerEl) || !Guid.TryParse(customerEl.GetString(), out var customerId))
        {
            error = "customerId is required.";
            return false;
        }

        if (!dto.TryGetProperty("templateId", out var templateEl) || !Guid.TryParse(templateEl.GetString(), out var templateId))
        {
            error = "templateId is required.";
            return false;
        }

        // An empty array is rejected, so a packed bill always has at least one line.
        if (!dto.TryGetProperty("lineItems", out var linesEl) || linesEl.ValueKind != JsonValueKind.Array || linesEl.GetArrayLength() == 0)
        {
            error = "At least one line item is required.";
            return false;
        }

        var lines = new List<EditorLineItem>();
        foreach (var line in linesEl.EnumerateArray())
        {
            if (!line.TryGetProperty("productId", out var pidEl) || !Guid.TryParse(pidEl.GetString(), out var productId))
            {
                error = "Each line item requires productId.";
                return false;
            }

            // count defaults to 1 when missing or not an Int32, for example 2.5 or a string. After
            // that, zero or negative counts fail.
            var count = 1;
            if (line.TryGetProperty("count", out var countEl) && countEl.TryGetInt32(out var parsedCount))
            {
                count = parsedCount;
            }

            if (count <= 0)
            {
                error = "Line item count must be positive.";
                return false;
            }

            // Only the JSON literal true sets the flag; the string "true" does not.
            var isNegativeBalance = line.TryGetProperty("isNegativeBalance", out var negEl)
                && negEl.ValueKind == JsonValueKind.True;

            EditorLineProductPayload? productPayload = null;
            // A product object without a numeric price yields no payload. Otherwise name defaults
            // to empty, tax to 0 and scheme to TaxIncludedInProduct, and a non-string or
            // unparsable imageId is dropped.
            if (line.TryGetProperty("product", out var productEl) && productEl.ValueKind == JsonValueKind.Object)
            {
                var productName = GetOptionalString(productEl, "name");
                if (productEl.TryGetProperty("price", out var priceEl) && priceEl.TryGetDecimal(out var price))
                {
                    var taxPercentage = productEl.TryGetProperty("taxPercentage", out var taxEl) && taxEl.TryGetDecimal(out var parsedTax)
                        ? parsedTax
                        : 0m;
                    var taxScheme = productEl.TryGetProperty("taxScheme", out var schemeEl)
                        && Enum.TryParse<TaxScheme>(schemeEl.GetString(), true, out var parsedScheme)
                        ? parsedScheme
                        : TaxScheme.TaxIncludedInProduct;
                    Guid? imageId = null;
                    if (productEl.TryGetProperty("imageId", out var imageEl)
                        && imageEl.ValueKind == JsonValueKind.String
                        && Guid.TryParse(imageEl.GetString(), out var parsedImageId))
                    {
                        imageId = parsedImageId;
                    }

                    productPayload = new EditorLineProductPayload(
                        productName ?? string.Empty,
                        price,
                        taxPercentage,
                        taxScheme,
                        GetOptionalString(productEl, "sku"),
                        imageId);
                }
            }

            // Negative-balance lines have no server product to fall back on, so they need the
            // payload. Other lines may omit it.
            if (isNegativeBalance && productPayload is null)
            {
                error = "Negative balance line item requires product payload.";
                return false;
            }

            lines.Add(new EditorLineItem(productId, count, isNegativeBalance, productPayload));
        }

        // effectiveDateLocal must be non-blank text. Its format is checked only later, when
        // PackBillAsync parses it.
        var effectiveLocal = dto.TryGetProperty("effectiveDateLocal", out var effectiveEl)
            ? effectiveEl.GetString()
            : null;
        if (string.IsNullOrWhiteSpace(effectiveLocal))
        {
            error = "effectiveDateLocal is required.";
            return false;
        }

        string? dueLocal = null;
        // A null, missing or blank due date means no due date. Other text is trimmed here and
        // parsed later.
        if (dto.TryGetProperty("dueDateLocal", out var dueEl) && dueEl.ValueKind is not JsonValueKind.Null and not JsonValueKind.Undefined)
        {
            var dueText = dueEl.GetString();
            dueLocal = string.IsNullOrWhiteSpace(dueText) ? null : dueText.Trim();
        }

        // A missing status means Draft. A present value that Enum.TryParse rejects fails the
        // request, though Enum.TryParse also accepts numeric strings.
        var status = CustomerBillStatus.Draft;
        if (dto.TryGetProperty("status", out var statusEl)
            && !Enum.TryParse<CustomerBillStatus>(statusEl.GetString(), true, out status))
        {
            error = "Invalid bill status.";
            return false;
        }

        var paymentMethod = dto.TryGetProperty("paymentMethod", out var payEl)
            ? (payEl.GetString() ?? string.Empty)
            : string.Empty;
        var easyId = dto.TryGetProperty("easyId", out var easyEl)
            ? (easyEl.GetString() ?? string.Empty)
            : string.Empty;
        var comments = dto.TryGetProperty("comments", out var commentsEl)
            ? (commentsEl.GetString() ?? string.Empty)
            : string.Empty;

        // discountAmount defaults to 0. A non-numeric value is ignored rather than rejected.
        var discountAmount = 0m;
        if (dto.TryGetProperty("discountAmount", out var discountEl) && discountEl.TryGetDecimal(out var parsedDiscount))
        {
            discountAmount = parsedDiscount;
        }

        publish = new EditorPublishPayload(
            billId,
            customerId,
            templateId,
            effectiveLocal,
            dueLocal,
            easyId,
            comments,
            status,
            paymentMethod,
            discountAmount,
            lines);
        return true;
    }

    /// <summary>
    /// Builds the bill from server data where it can. Prices of normal lines come from freshly
    /// loaded products, not from the publish payload.
    /// </summary>
    private async Task<Result<CustomerBill, string>> PackBillAsync(
        EditorPublishPayload publish,
        CancellationToken cancellationToken)
    {
        var ns = _bootstrap.Session.Data.SelectedNamespace;
        if (ns is null)
        {
            return new Result<CustomerBill, string>("No selected namespace.");
        }

        // The lock is resolved once, before the lines are built, so every line's rate is coerced
        // with the same flag.
        var franchiseTaxLocked = await TryLoadFranchiseTaxLockedAsync(cancellationToken).ConfigureAwait(false);
        franchiseTaxLocked = ResolveStickyFranchiseTaxLocked(_knownFranchiseTaxLocked, franchiseTaxLocked);

        var templatesResult = await _bootstrap.Server.GetBillTemplatesAsync().ConfigureAwait(false);
        if (templatesResult.IsError)
        {
            return new Result<CustomerBill, string>(templatesResult.Error);
        }

        // Reloading refreshes the cache used by RecomputeStateAsync. A template removed since the
        // editor loaded gives "Template not found".
        _templatesForEditor = templatesResult.Value;
        var template = templatesResult.Value.FirstOrDefault(t => t.Id == publish.TemplateId);
        if (template is null)
        {
            return new Result<CustomerBill, string>("Template not found.");
        }

        // DateTime.TryParse uses the current culture. ConvertLocalDateToUtc keeps only the date
        // part.
        if (!DateTime.TryParse(publish.EffectiveDateLocal, out var effectiveLocalDate))
        {
            return new Result<CustomerBill, string>("Invalid effective date.");
        }

        var effectiveUtc = ConvertLocalDateToUtc(effectiveLocalDate, ns.TimeZoneId);
        DateTime? dueUtc = null;
        if (publish.DueDateLocal is not null)
        {
            if (!DateTime.TryParse(publish.DueDateLocal, out var dueLocalDate))
            {
                return new Result<CustomerBill, string>("Invalid due date.");
            }

            dueUtc = ConvertLocalDateToUtc(dueLocalDate, ns.TimeZoneId);
        }

        // Negative-balance ids are skipped because those lines are built from their payload. With
        // no other lines, no product request is made.
        var productIds = publish.LineItems
            .Where(x => !x.IsNegativeBalance)
            .Select(x => x.ProductId)
            .Distinct()
            .ToList();
        var products = Array.Empty<ShopProduct>();
        if (productIds.Count > 0)
        {
            var productsResult = await _bootstrap.Server.GetDesignatedProductsAsync(productIds).ConfigureAwait(false);
            if (productsResult.IsError)
            {
                return new Result<CustomerBill, string>(productsResult.Error);
            }

            products = productsResult.Value;
        }

        var bill = new CustomerBill
        {
            Id = publish.BillId ?? Guid.Empty,
            NamespaceId = ns.Id,
            CreatedDate = UtcDateManager.Default,
            EffectiveDate = effectiveUtc,
            DueDate = dueUtc,
            CustomerId = publish.CustomerId,
            CustomerInfo = string.Empty,
            TotalNoTax = 0,
            TaxAmount = 0,
            SoldProductsInformation = new BillSoldProductsInformation
            {
                LineItems = publish.LineItems.Select(line =>
                {
                    BillLineShopProduct billLineProduct;
                    if (!line.IsNegativeBalance)
                    {
                        // First throws if the server did not return a requested id, so every
                        // normal line's product must come back from the lookup above.
                        var product = products.First(g => g.Id == line.ProductId);
                        billLineProduct = product.ToBillLineShopProduct();
                    }
                    else
                    {
                        // A negative-balance line gets a one-time product with a negative total,
                        // so a payload price of 12 or -12 gives -12. An empty ProductId is
                        // replaced with a new version 7 GUID.
                        billLineProduct = new BillLineShopProduct
                        {
                            ProductId = line.ProductId == Guid.Empty ? Guid.CreateVersion7() : line.ProductId,
                            Name = line.Product?.Name ?? "Negative balance",
                            TotalPrice = -Math.Abs(line.Product?.Price ?? 0m),
                            TaxPercentage = line.Product?.TaxPercentage ?? 0m,
                            TaxScheme = line.Product?.TaxScheme ?? TaxScheme.TaxIncludedInProduct,
                            IsNegativeBalance = true,
                            Lifetime = ItemLifetime.OneTime,
                            DiscountPercentage = 0m,
                            Sku = line.Product?.Sku,
                            ImageId = line.Product?.ImageId
                        };
                    }

                    if (line.IsNegativeBalance && !billLineProduct.IsNegativeBalance)
                    {
                        billLineProduct.TotalPrice = -Math.Abs(billLineProduct.TotalPrice);
                        billLineProduct.IsNegativeBalance = true;
                    }

                    // Every line's rate is coerced, including rates copied from server products.
                    billLineProduct.TaxPercentage = ClientsV2ProductsMapper.CoerceTaxPercentage(
                        billLineProduct.TaxPercentage,
                        franchiseTaxLocked);

                    return new BillLineItem
                    {
                        Product = billLineProduct,
                        SaleCount = line.Count
                    };
                }).ToList()
            },
            Status = publish.Status,
            PaymentMethod = publish.PaymentMethod,
            Comments = publish.Comments,
            LastConfirmationEmailSentDate = null,
            EasyId = SanitizeEasyId(publish.EasyId),
            DiscountTotal = publish.DiscountAmount,
            DefaultTemplateId = template.Id,
            CurrencyDenomination = template.CurrencyFormat,
            CheckoutMethod = CustomerBillCheckoutMethod.Cash
        };

        // For updates, checkout data and the last confirmation email date are copied from the
        // stored bill, replacing the Cash default and null date set above.
        if (publish.BillId is { } existingId && existingId != Guid.Empty)
        {
            var existingResult = await _bootstrap.Server.GetBillAsync(existingId).ConfigureAwait(false);
            if (existingResult.IsError)
            {
                return new Result<CustomerBill, string>(existingResult.Error);
            }

            PreserveCheckoutFieldsFromExisting(bill, existingResult.Value);
        }

        // Called last, after the lines, discount and preserved checkout fields are set. TotalNoTax
        // and TaxAmount start at 0 above.
        bill.RebuildPricing();
        return new Result<CustomerBill, string>(bill);
    }

    /// <summary>
    /// Copies fields the editor does not edit, so packing an update keeps the stored values.
    /// </summary>
    internal static void PreserveCheckoutFieldsFromExisting(CustomerBill packed, CustomerBill existing)
    {
        packed.CheckoutMethod = existing.CheckoutMethod;
        packed.TerminalCheckoutData = existing.TerminalCheckoutData;
        packed.InvoiceCheckoutData = existing.InvoiceCheckoutData;
        packed.CashCheckoutData = existing.CashCheckoutData;
        packed.LastConfirmationEmailSentDate = existing.LastConfirmationEmailSentDate;
    }

    /// <summary>
    /// Reads the calendar date as midnight in the given zone and returns that instant in UTC. In a
    /// zone one hour ahead of UTC, local midnight becomes 23:00 UTC on the previous day. With no
    /// zone id, or a zone that is not found, the date is simply labelled UTC.
    /// </summary>
    private DateTime ConvertLocalDateToUtc(DateTime localDate, string? timeZoneId)
    {
        var unspecified = DateTime.SpecifyKind(localDate.Date, DateTimeKind.Unspecified);
        if (string.IsNullOrWhiteSpace(timeZoneId))
        {
            return DateTime.SpecifyKind(unspecified, DateTimeKind.Utc);
        }

        try
        {
            var tz = TimeZoneInfo.FindSystemTimeZoneById(timeZoneId);
            return TimeZoneInfo.ConvertTimeToUtc(unspecified, tz);
        }
        catch (TimeZoneNotFoundException)
        {
            return DateTime.SpecifyKind(unspecified, DateTimeKind.Utc);
        }
    }

    /// <summary>
    /// Reverse of ConvertLocalDateToUtc, using the session's namespace zone. The stored value is
    /// taken as UTC and formatted as a local date, so the 23:00 UTC instant above reads back as the
    /// original day.
    /// </summary>
    private string ToLocalDateString(DateTime effectiveUtc)
    {
        var effectiveUtcKind = DateTime.SpecifyKind(effectiveUtc, DateTimeKind.Utc);
        var timeZoneId = _bootstrap.Session.Data.SelectedNamespace?.TimeZoneId;
        if (string.IsNullOrWhiteSpace(timeZoneId))
        {
            return effectiveUtcKind.ToString("yyyy-MM-dd");
        }

        try
        {
            var tz = TimeZoneInfo.FindSystemTimeZoneById(timeZoneId);
            var local = TimeZoneInfo.ConvertTimeFromUtc(effectiveUtcKind, tz);
            return local.ToString("yyyy-MM-dd");
        }
        catch (TimeZoneNotFoundException)
        {
            return effectiveUtcKind.ToString("yyyy-MM-dd");
        }
    }

    /// <summary>
    /// Mutates the product objects the lines point to. Any other holder of the same ShopProductLite
    /// sees the coerced rate.
    /// </summary>
    internal static void CoerceCartLineTaxes(
        IReadOnlyList<ClientsV2BillEditorStateMachine.LineInput> cartLines,
        bool franchiseTaxLocked)
    {
        foreach (var line in cartLines)
        {
            line.Product.TaxPercentage = ClientsV2ProductsMapper.CoerceTaxPercentage(
                line.Product.TaxPercentage,
                franchiseTaxLocked);
        }
    }

    /// <summary>
    /// Once a load has seen true, the lock stays on. Known true with fresh false gives true, null
    /// or false with fresh true gives true, and only a non-true known value with fresh false gives
    /// false.
    /// </summary>
    internal static bool ResolveStickyFranchiseTaxLocked(bool? knownLocked, bool freshLookup) =>
        knownLocked == true || freshLookup;

    /// <summary>
    /// Returns false when the org legal information fails to load, when IsFranceOrg rejects the
    /// registration country, or when PDP info fails, which is logged at debug. Otherwise the
    /// compliance mapper decides. Cancellation is checked only before the first call.
    /// </summary>
    private async Task<bool> TryLoadFranchiseTaxLockedAsync(CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();

        var metaResult = await _bootstrap.Server.GetMetaOrgLegalInformationAsync().ConfigureAwait(false);
        if (metaResult.IsError)
        {
            return false;
        }

        var registrationCountry = metaResult.Value.RegistrationCountry;
        if (!ClientsV2BillsMapper.IsFranceOrg(registrationCountry))
        {
            return false;
        }

        var pdpResult = await _bootstrap.Server.GetOrgPdpInfoAsync().ConfigureAwait(false);
        if (pdpResult.IsError)
        {
            _bootstrap.Logger.LogDebugLazy(
                () => "Bill editor PDP info load failed; continuing unlocked",
                eventName: "clientsv2.bills.editor.pdp_info.failed",
                dataLazy: () => new Dictionary<string, object?>
                {
                    ["ok"] = false,
                    ["error"] = pdpResult.Error
                });
            return false;
        }

        return ClientsV2EInvoicingComplianceMapper.IsFranchiseTaxLocked(pdpResult.Value);
    }

    /// <summary>
    /// Replaces every character outside ASCII letters, digits, dot and hyphen with a space and
    /// keeps the length. "AB#12/x" becomes "AB 12 x", and nothing is trimmed.
    /// </summary>
    private static string SanitizeEasyId(string easyId)
    {
        var chars = easyId.ToCharArray();
        var allowed = "1234567890abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ.-";
        for (var i = 0; i < chars.Length; i++)
        {
            if (!allowed.Contains(chars[i]))
            {
                chars[i] = ' ';
            }
        }

        return new string(chars);
    }

    private static bool TryParseCustomerId(JsonElement? payload, out Guid customerId, out string? error)
    {
        customerId = default;
        error = null;
        // A missing payload and an unparsable id give the same error, so callers cannot tell the
        // two apart.
        if (payload is not { ValueKind: JsonValueKind.Object } dto)
        {
            error = "customerId is required.";
            return false;
        }

        if (!dto.TryGetProperty("customerId", out var customerIdEl)
            || !Guid.TryParse(customerIdEl.GetString(), out customerId))
        {
            error = "customerId is required.";
            return false;
        }

        return true;
    }

    /// <summary>
    /// Never fails. Missing names become empty strings and missing optional fields null, and an
    /// unparsable id is treated as a new customer.
    /// </summary>
    private static bool TryParseCustomerDraft(
        JsonElement payload,
        out EditorCustomerDraft draft,
        out string? error)
    {
        draft = default;
        error = null;

        Guid? id = null;
        if (payload.TryGetProperty("id", out var idEl) && Guid.TryParse(idEl.GetString(), out var parsedId))
        {
            id = parsedId;
        }

        draft = new EditorCustomerDraft(
            id,
            GetString(payload, "firstName"),
            GetString(payload, "lastName"),
            GetOptionalString(payload, "email"),
            GetOptionalString(payload, "phoneNumber"),
            GetOptionalString(payload, "companyName"),
            GetBool(payload, "hideNameWhenCompanyPresent"),
            GetOptionalString(payload, "additionalInformation"),
            GetOptionalString(payload, "notes"));

        return true;
    }

    /// <summary>
    /// name and price are required. taxPercentage defaults to 20, and the scheme is passed through
    /// as raw text.
    /// </summary>
    private static bool TryParseTemporaryProductPayload(
        JsonElement? payload,
        out EditorTemporaryProductDraft draft,
        out string? error)
    {
        draft = default;
        error = null;
        if (payload is null || payload.Value.ValueKind != JsonValueKind.Object)
        {
            error = "Product payload is required.";
            return false;
        }

        var dto = payload.Value;
        if (!dto.TryGetProperty("name", out var nameEl) || string.IsNullOrWhiteSpace(nameEl.GetString()))
        {
            error = "name is required.";
            return false;
        }

        if (!dto.TryGetProperty("price", out var priceEl) || !priceEl.TryGetDecimal(out var price))
        {
            error = "price is required.";
            return false;
        }

        decimal taxPercentage = 20m;
        if (dto.TryGetProperty("taxPercentage", out var taxEl) && taxEl.TryGetDecimal(out var parsedTax))
        {
            taxPercentage = parsedTax;
        }

        string? taxScheme = dto.TryGetProperty("taxScheme", out var schemeEl)
            ? schemeEl.GetString()
            : null;
        string? sku = dto.TryGetProperty("sku", out var skuEl) ? skuEl.GetString() : null;

        draft = new EditorTemporaryProductDraft(
            nameEl.GetString()!,
            price,
            taxPercentage,
            taxScheme,
            sku);
        return true;
    }

    /// <summary>
    /// templateId is required, while the cart may be empty.
    /// </summary>
    internal static bool TryParseStateRecomputePayload(
        JsonElement? payload,
        out EditorStateRecomputePayload recompute,
        out string? error)
    {
        recompute = default!;
        error = null;
        if (payload is null || payload.Value.ValueKind != JsonValueKind.Object)
        {
            error = "templateId and cart are required.";
            return false;
        }

        var dto = payload.Value;
        if (!dto.TryGetProperty("templateId", out var templateEl) || !Guid.TryParse(templateEl.GetString(), out var templateId))
        {
            error = "templateId is required.";
            return false;
        }

        if (!TryParseStateCartLines(dto, false, out var cartLines, out error))
        {
            return false;
        }

        recompute = new EditorStateRecomputePayload(templateId, cartLines);
        return true;
    }

    internal static bool TryParseEstimateFromCartPayload(
        JsonElement? payload,
        out EditorEstimateFromCartPayload draft,
        out string? error)
    {
        draft = default!;
        error = null;
        if (payload is null || payload.Value.ValueKind != JsonValueKind.Object)
        {
            error = "customerId and cart are required.";
            return false;
        }

        var dto = payload.Value;
        if (!dto.TryGetProperty("customerId", out var customerEl) || !Guid.TryParse(customerEl.GetString(), out var customerId))
        {
            error = "customerId is required.";
            return false;
        }

        if (!TryParseStateCartLines(dto, true, out var cartLines, out error))
        {
            return false;
        }

        draft = new EditorEstimateFromCartPayload(customerId, cartLines);
        return true;
    }

    /// <summary>
    /// Reads "cart", or "lineItems" when cart is missing or not an array. It stops at the first bad
    /// line and leaves lines empty, and every product needs a name, price, taxPercentage and a
    /// valid taxScheme.
    /// </summary>
    private static bool TryParseStateCartLines(
        JsonElement dto,
        bool requireNonEmpty,
        out IReadOnlyList<EditorStateLinePayload> lines,
        out string? error)
    {
        lines = [];
        error = null;

        if (!dto.TryGetProperty("cart", out var cartEl) || cartEl.ValueKind != JsonValueKind.Array)
        {
            if (!dto.TryGetProperty("lineItems", out cartEl) || cartEl.ValueKind != JsonValueKind.Array)
            {
                error = "cart is required.";
                return false;
            }
        }

        var parsed = new List<EditorStateLinePayload>();
        foreach (var lineEl in cartEl.EnumerateArray())
        {
            if (lineEl.ValueKind != JsonValueKind.Object)
            {
                error = "Each cart line must be an object.";
                return false;
            }

            if (!lineEl.TryGetProperty("productId", out var pidEl) || !Guid.TryParse(pidEl.GetString(), out var productId))
            {
                error = "Each cart line requires productId.";
                return false;
            }

            var count = 1;
            if (lineEl.TryGetProperty("count", out var countEl) && countEl.TryGetInt32(out var parsedCount))
            {
                count = parsedCount;
            }

            if (count <= 0)
            {
                error = "Line item count must be positive.";
                return false;
            }

            if (!lineEl.TryGetProperty("product", out var productEl) || productEl.ValueKind != JsonValueKind.Object)
            {
                error = "Each cart line requires product payload.";
                return false;
            }

            var name = GetString(productEl, "name");
            if (string.IsNullOrWhiteSpace(name))
            {
                error = "Each cart line product requires name.";
                return false;
            }

            if (!productEl.TryGetProperty("price", out var priceEl) || !priceEl.TryGetDecimal(out var price))
            {
                error = "Each cart line product requires price.";
                return false;
            }

            if (!productEl.TryGetProperty("taxPercentage", out var taxEl) || !taxEl.TryGetDecimal(out var taxPercentage))
            {
                error = "Each cart line product requires taxPercentage.";
                return false;
            }

            if (!productEl.TryGetProperty("taxScheme", out var schemeEl)
                || !Enum.TryParse<TaxScheme>(schemeEl.GetString(), true, out var taxScheme))
            {
                error = "Each cart line product requires taxScheme.";
                return false;
            }

            decimal? originalPrice = null;
            // originalPrice may be absent or JSON null, but any other non-numeric value fails.
            if (productEl.TryGetProperty("originalPrice", out var originalEl) && originalEl.ValueKind != JsonValueKind.Null)
            {
                if (!originalEl.TryGetDecimal(out var parsedOriginal))
                {
                    error = "originalPrice must be numeric.";
                    return false;
                }

                originalPrice = parsedOriginal;
            }

            Guid? imageId = null;
            // A blank or non-string imageId is ignored. A non-blank string must parse as a GUID.
            if (productEl.TryGetProperty("imageId", out var imageEl)
                && imageEl.ValueKind == JsonValueKind.String
                && !string.IsNullOrWhiteSpace(imageEl.GetString()))
            {
                if (!Guid.TryParse(imageEl.GetString(), out var parsedImageId))
                {
                    error = "imageId must be a guid.";
                    return false;
                }

                imageId = parsedImageId;
            }

            var isNegativeBalance = lineEl.TryGetProperty("isNegativeBalance", out var negEl)
                && negEl.ValueKind == JsonValueKind.True;

            parsed.Add(new EditorStateLinePayload(
                productId,
                count,
                name,
                price,
                originalPrice,
                taxPercentage,
                taxScheme,
                GetOptionalString(productEl, "sku"),
                imageId,
                isNegativeBalance));
        }

        // The emptiness check runs after the loop, so an empty array passes for recompute and
        // fails only for estimates.
        if (requireNonEmpty && parsed.Count == 0)
        {
            error = "At least one cart line is required.";
            return false;
        }

        lines = parsed;
        return true;
    }

    /// <summary>
    /// Response shape for recompute. It names the cart "cart" and maps each line against the given
    /// template.
    /// </summary>
    private static object BuildStateSnapshotPayload(
        ClientsV2BillEditorStateMachine.Snapshot snapshot,
        BillTemplate template) => new
    {
        selectedTemplateId = snapshot.SelectedTemplateId.ToString(),
        cart = snapshot.CartLines
            .Select(x => ClientsV2BillEditorMapper.MapCartLine(x.Product, x.Count, template, x.IsNegativeBalance))
            .ToList(),
        totals = new
        {
            excl = snapshot.TotalsDisplay.Excl,
            tax = snapshot.TotalsDisplay.Tax,
            incl = snapshot.TotalsDisplay.Incl
        }
    };

    /// <summary>
    /// Builds a new lite product from client values only, copying each field one to one.
    /// </summary>
    private static ShopProductLite ToShopProductLite(EditorStateLinePayload line) =>
        new()
        {
            Id = line.ProductId,
            Name = line.Name,
            Price = line.Price,
            OriginalPrice = line.OriginalPrice,
            TaxPercentage = line.TaxPercentage,
            TaxScheme = line.TaxScheme,
            Sku = line.Sku,
            ImageId = line.ImageId
        };

    /// <summary>
    /// True only for a JSON true literal. Missing, false, strings and numbers all give false.
    /// </summary>
    private static bool GetBool(JsonElement el, string property)
    {
        return el.TryGetProperty(property, out var v) && v.ValueKind == JsonValueKind.True;
    }

    /// <summary>
    /// A missing or null value gives an empty string. GetString throws for non-string, non-null
    /// kinds.
    /// </summary>
    private static string GetString(JsonElement el, string property)
        => el.TryGetProperty(property, out var v) ? (v.GetString() ?? string.Empty) : string.Empty;

    /// <summary>
    /// Same as GetString, except that a missing or null value stays null.
    /// </summary>
    private static string? GetOptionalString(JsonElement el, string property)
        => el.TryGetProperty(property, out var v) ? v.GetString() : null;

    /// <summary>
    /// Serializes the anonymous payload with ClientsV2BridgeJson.Options into a JsonElement, with
    /// the success flag true and no error.
    /// </summary>
    private static BridgeInvokeResponse Ok(string correlationId, object payload) =>
        new(
            correlationId,
            true,
            System.Text.Json.JsonSerializer.SerializeToElement(payload, ClientsV2BridgeJson.Options),
            null);

    /// <summary>
    /// Failure response with no payload. The error text is returned unchanged.
    /// </summary>
    private static BridgeInvokeResponse Fail(string correlationId, string error) =>
        new(correlationId, false, null, error);
}
