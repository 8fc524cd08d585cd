/*
 * Serves the product, barcode, tag and managed discount bridge calls. Each public method first
 * makes sure the bootstrap is initialized, then reads its fields from an optional JSON payload
 * through the private Read helpers. It calls one or more server operations and wraps the outcome
 * with Ok or Fail under the caller's correlation id. Several operations need a selected namespace
 * in the session and fail early without one. The Read helpers never throw on missing or mistyped
 * fields; they yield null or an empty list, so each call site does its own validation. Item shapes
 * come from ClientsV2ProductsMapper.
 */
using System.Globalization;
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.UiBridge;
using ValnoNor.Proto;
using PelvaVo.Models;
using PelvaVo.StaticLib;

namespace ValnoNor.ClientsV2.ClientLib.Products;

/// <summary>
/// <c>products.*</c>, <c>discounts.*</c> and <c>dev.shopProducts.seed</c>: the shop product list and
/// editor, product barcodes and tags, and managed discounts of the selected namespace.
/// </summary>
public sealed class ClientsV2ProductsService
{
    /// <summary>
    /// Supplies the session's selected namespace, the locale-backed day map and the Server client
    /// used for every backend call. EnsureInitialized is called on it before any of these is read.
    /// </summary>
    private readonly ClientsV2ClientBootstrap _bootstrap;

    public ClientsV2ProductsService(ClientsV2ClientBootstrap bootstrap)
    {
        _bootstrap = bootstrap;
    }

    /// <summary>
    /// Pages through the namespace products matching <c>search</c> and <c>tag</c>; <c>page</c> is
    /// zero-based with <see cref="ClientsV2ProductsMapper.DefaultPageSize"/> items a page.
    /// </summary>
    public async Task<BridgeInvokeResponse> ListAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        // Read on every call rather than cached, so a namespace switched in the session applies to
        // the next request.
        var ns = _bootstrap.Session.Data.SelectedNamespace;
        if (ns is null)
            return Fail(correlationId, "No selected namespace.");

        var search = ReadString(payload, "search");
        var tag = ReadString(payload, "tag");
        // Bad page values fall back to zero. A page of -3 becomes 0, and a missing page, a string,
        // or 2.5 reads as null and also gives 0.
        var page = Math.Max(0, ReadInt(payload, "page") ?? 0);
        // A blank search or tag means no filter on that field; a given tag becomes a one-item tag
        // list.
        var filter = new ShopProductFilter
        {
            NamespaceId = ns.Id,
            Search = string.IsNullOrWhiteSpace(search) ? null : search,
            Tags = string.IsNullOrWhiteSpace(tag) ? null : [tag],
        };

        // The server hands products over one at a time through a callback, so every match is
        // collected in memory and paging is applied afterwards.
        var products = new List<ShopProductLite>();
        var streamed = await _bootstrap.Server.GetShopProductsDeferredAsync(p =>
        {
            products.Add(p);
            return Task.CompletedTask;
        }, filter).ConfigureAwait(false);
        if (streamed.IsError)
            return Fail(correlationId, streamed.Error);

        // The streaming call takes no token, so cancellation is only checked once it has finished.
        cancellationToken.ThrowIfCancellationRequested();
        // When the templates fail to load, this is null and the list is still returned, mapped
        // without a template.
        var template = await DisplayTemplateAsync().ConfigureAwait(false);
        var size = ClientsV2ProductsMapper.DefaultPageSize;
        // Paging is done here. With a page size of N, page 2 returns items 2N to 3N-1. A page past
        // the end gives an empty list, while totalCount still reports all matches.
        return Ok(correlationId, new
        {
            products = products.Skip(page * size).Take(size).Select(p => ClientsV2ProductsMapper.MapListItem(p, template)).ToList(),
            page,
            pageSize = size,
            totalCount = products.Count,
        });
    }

    /// <summary>
    /// Deletes one product by id. A missing, malformed or all-zero id fails before any server call.
    /// </summary>
    public async Task<BridgeInvokeResponse> DeleteAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        if (ReadGuid(payload, "productId") is not { } productId)
            return Fail(correlationId, "productId is required.");

        cancellationToken.ThrowIfCancellationRequested();
        var deleted = await _bootstrap.Server.DeleteShopProductAsync(productId).ConfigureAwait(false);
        return deleted.IsError ? Fail(correlationId, deleted.Error) : Ok(correlationId, new { deleted = true });
    }

    /// <summary>Editor state for <c>productId</c>, or for a new product when none is given.</summary>
    public async Task<BridgeInvokeResponse> EditorLoadAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        var ns = _bootstrap.Session.Data.SelectedNamespace;
        if (ns is null)
            return Fail(correlationId, "No selected namespace.");

        // Stays null when no productId is sent. The editor then opens for a new product, which the
        // product-is-null argument passed to the mapper below signals.
        ShopProduct? product = null;
        if (ReadGuid(payload, "productId") is { } productId)
        {
            var loaded = await _bootstrap.Server.GetShopProductAsync(productId).ConfigureAwait(false);
            if (loaded.IsError)
                return Fail(correlationId, loaded.Error);
            product = loaded.Value;
        }

        cancellationToken.ThrowIfCancellationRequested();
        // Templates are needed for the editor's choices, so unlike ListAsync a template error
        // fails the whole load.
        var templatesResult = await _bootstrap.Server.GetBillTemplatesAsync().ConfigureAwait(false);
        if (templatesResult.IsError)
            return Fail(correlationId, templatesResult.Error);

        var templates = templatesResult.Value.ToList();
        // Prefers the product's default template. For a new product, or when that id is not among
        // the templates, the first template is used; with no templates at all it is null.
        var selected = templates.FirstOrDefault(t => t.Id == product?.DefaultTemplateId) ?? templates.FirstOrDefault();
        // The namespace tax scheme and rate go to the mapper. The image URL is built only when the
        // loaded product has an image id.
        return Ok(correlationId, new
        {
            editor = ClientsV2ProductsMapper.MapEditorState(
                product,
                templates,
                selected,
                ns.DefaultTaxScheme,
                ns.DefaultTaxRate,
                product is null,
                product?.ImageId is { } imageId ? FileUriManager.GetImageFileUrl(imageId) : null),
        });
    }

    /// <summary>Creates the product when the payload has no <c>id</c>, else updates it.</summary>
    public async Task<BridgeInvokeResponse> EditorSaveAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        var ns = _bootstrap.Session.Data.SelectedNamespace;
        if (ns is null)
            return Fail(correlationId, "No selected namespace.");
        // Saving needs a JSON object, so a missing or non-object payload fails here instead of
        // reaching the Read helpers as null.
        if (payload is not { ValueKind: JsonValueKind.Object } el)
            return Fail(correlationId, "product payload is required.");

        // The name is trimmed before the blank check. A name of only spaces fails, and stored
        // names carry no surrounding whitespace.
        var name = ReadString(el, "name")?.Trim();
        if (string.IsNullOrWhiteSpace(name))
            return Fail(correlationId, "name is required.");
        // Zero is allowed and negatives fail. The price may be a JSON number or a numeric string
        // such as "12.50".
        if (ReadDecimal(el, "totalPrice") is not { } totalPrice || totalPrice < 0)
            return Fail(correlationId, "totalPrice is required.");

        // A missing id means create. ReadGuid also turns an all-zero id into null, so sending one
        // creates a new product.
        var id = ReadGuid(el, "id");
        // Tax rate and scheme fall back to the namespace defaults when absent. isTaxIncluded true
        // maps to tax included and false to tax excluded. hasInventory defaults to false, and tags
        // to an empty list.
        var product = new ShopProduct
        {
            Id = id ?? Guid.Empty,
            NamespaceId = ns.Id,
            DisplayName = name,
            Description = ReadString(el, "description"),
            Category = ReadString(el, "category"),
            SKU = ReadString(el, "sku"),
            TotalPrice = totalPrice,
            TaxPercentage = ReadDecimal(el, "taxPercentage") ?? ns.DefaultTaxRate,
            TaxScheme = ReadBool(el, "isTaxIncluded") is { } included
                ? included ? TaxScheme.TaxIncludedInProduct : TaxScheme.TaxExcludedFromProduct
                : ns.DefaultTaxScheme,
            HasInventory = ReadBool(el, "hasInventory") ?? false,
            Note = ReadString(el, "note"),
            ImageId = ReadGuid(el, "imageId"),
            DefaultTemplateId = ReadGuid(el, "defaultTemplateId"),
            Tags = ReadStrings(el, "tags"),
        };

        cancellationToken.ThrowIfCancellationRequested();
        // The id read above picks create or update. The response carries the id of the product the
        // server returned.
        var saved = id is null
            ? await _bootstrap.Server.CreateShopProductAsync(product).ConfigureAwait(false)
            : await _bootstrap.Server.UpdateProductAsync(product).ConfigureAwait(false);
        return saved.IsError
            ? Fail(correlationId, saved.Error)
            : Ok(correlationId, new { id = saved.Value.Id.ToString() });
    }

    /// <summary>
    /// Tag suggestions for the product editor; a blank search is sent as null.
    /// </summary>
    public async Task<BridgeInvokeResponse> TagsSearchAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        var search = ReadString(payload, "search");
        var tags = await _bootstrap.Server.GetShopProductTagsAsync(string.IsNullOrWhiteSpace(search) ? null : search).ConfigureAwait(false);
        return tags.IsError
            ? Fail(correlationId, tags.Error)
            : Ok(correlationId, new { tags = tags.Value.Select(ClientsV2ProductsMapper.MapTagSuggestion).ToList() });
    }

    /// <summary>
    /// Returns each barcode of the product as an id and barcode text pair.
    /// </summary>
    public async Task<BridgeInvokeResponse> BarcodesLoadAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        if (ReadGuid(payload, "productId") is not { } productId)
            return Fail(correlationId, "productId is required.");

        var barcodes = await _bootstrap.Server.GetShopProductBarCodesAsync(productId).ConfigureAwait(false);
        return barcodes.IsError
            ? Fail(correlationId, barcodes.Error)
            : Ok(correlationId, new { barcodes = barcodes.Value.Select(b => new { id = b.Id.ToString(), barcode = b.Barcode }).ToList() });
    }

    /// <summary>Binds a barcode to a product after checking it is not used in the namespace yet.</summary>
    public async Task<BridgeInvokeResponse> BarcodesBindAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        if (ReadGuid(payload, "productId") is not { } productId)
            return Fail(correlationId, "productId is required.");
        // Trimmed, so surrounding whitespace from a scanner or paste is not stored or checked.
        var barcode = ReadString(payload, "barcode")?.Trim();
        if (string.IsNullOrWhiteSpace(barcode))
            return Fail(correlationId, "barcode is required.");

        // An error from the availability call stops the bind before anything is written.
        var available = await _bootstrap.Server.CheckBarcodeAvailabilityAsync(barcode).ConfigureAwait(false);
        if (available.IsError)
            return Fail(correlationId, available.Error);

        cancellationToken.ThrowIfCancellationRequested();
        var bound = await _bootstrap.Server.BindShopProductToBarcodeAsync(productId, barcode).ConfigureAwait(false);
        return bound.IsError
            ? Fail(correlationId, bound.Error)
            : Ok(correlationId, new { barcode = new { id = bound.Value.Id.ToString(), barcode = bound.Value.Barcode } });
    }

    public async Task<BridgeInvokeResponse> BarcodesDeleteAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        // Deletes by barcode text rather than by product; unlike binding, the value is not trimmed
        // here.
        var barcode = ReadString(payload, "barcode");
        if (string.IsNullOrWhiteSpace(barcode))
            return Fail(correlationId, "barcode is required.");

        var deleted = await _bootstrap.Server.DeleteShopProductBarcodeAsync(barcode).ConfigureAwait(false);
        return deleted.IsError ? Fail(correlationId, deleted.Error) : Ok(correlationId, new { deleted = true });
    }

    /// <summary>Opens the QR/barcode reader on every paired mobile device of the user.</summary>
    public async Task<BridgeInvokeResponse> BarcodesWakeDevicesAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        var devices = await _bootstrap.Server.GetPairedMobileDevicesAsync().ConfigureAwait(false);
        if (devices.IsError)
            return Fail(correlationId, devices.Error);
        // Having no paired devices is not an error: nothing is sent and woken is 0.
        if (devices.Value.Length == 0)
            return Ok(correlationId, new { woken = 0 });

        // A valid productId is forwarded in the command arguments; otherwise the arguments are
        // empty.
        var arguments = new Dictionary<string, string>();
        if (ReadGuid(payload, "productId") is { } productId)
            arguments["productId"] = productId.ToString();

        var woken = await _bootstrap.Server.WakeUpPairedMobileDevicesAsync(
            WakeUpDeviceCommand.OpenQrReader, arguments, devices.Value.Select(d => d.Id)).ConfigureAwait(false);
        // woken is the number of devices the command was sent to, not a count the devices
        // confirmed.
        return woken.IsError ? Fail(correlationId, woken.Error) : Ok(correlationId, new { woken = devices.Value.Length });
    }

    public async Task<BridgeInvokeResponse> DiscountsListAsync(string correlationId, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        var discounts = await _bootstrap.Server.GetManagedDiscountsAsync().ConfigureAwait(false);
        return discounts.IsError
            ? Fail(correlationId, discounts.Error)
            : Ok(correlationId, new { discounts = discounts.Value.Select(ClientsV2ProductsMapper.MapDiscountListItem).ToList() });
    }

    public async Task<BridgeInvokeResponse> DiscountsDeleteAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        // A missing, malformed or all-zero id fails before any server call.
        if (ReadGuid(payload, "discountId") is not { } discountId)
            return Fail(correlationId, "discountId is required.");

        var deleted = await _bootstrap.Server.DeleteManagedDiscountAsync(discountId).ConfigureAwait(false);
        return deleted.IsError ? Fail(correlationId, deleted.Error) : Ok(correlationId, new { deleted = true });
    }

    /// <summary>Editor state for <c>discountId</c>, or for a new discount when none is given.</summary>
    public async Task<BridgeInvokeResponse> DiscountsEditorLoadAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        ShopProductManagedDiscount? discount = null;
        if (ReadGuid(payload, "discountId") is { } discountId)
        {
            // The discount is found by scanning the full managed discount list. An unknown id
            // fails instead of opening a new-discount editor.
            var all = await _bootstrap.Server.GetManagedDiscountsAsync().ConfigureAwait(false);
            if (all.IsError)
                return Fail(correlationId, all.Error);
            discount = all.Value.FirstOrDefault(d => d.Id == discountId);
            if (discount is null)
                return Fail(correlationId, "Discount not found.");
        }

        // Maps localized day names (keys) to stored day values. The keys give the buttons, and the
        // values are matched against the discount's days.
        var dayMap = ClientsV2ProductsMapper.BuildDayMap(_bootstrap);
        var selectedProducts = new List<object>();
        // Product details are fetched only when the discount names some products. A new discount,
        // or one without products, gets an empty list.
        if (discount is { ProductIds.Count: > 0 })
        {
            var products = await _bootstrap.Server.GetDesignatedProductsLiteAsync(discount.ProductIds).ConfigureAwait(false);
            if (products.IsError)
                return Fail(correlationId, products.Error);
            selectedProducts.AddRange(products.Value.Select(p => ClientsV2ProductsMapper.MapListItem(p, null)));
        }

        // For a new discount the null-conditional check gives null rather than true, so no day is
        // selected.
        var selectedDays = dayMap
            .Where(d => discount?.DiscountDays.Contains(d.Value) == true)
            .Select(d => ClientsV2ProductsMapper.MapDayButton(d.Key))
            .ToList();
        // Every day in the map is offered as a button, and the selected ones are sent separately.
        return Ok(correlationId, new
        {
            editor = ClientsV2ProductsMapper.MapDiscountEditorState(
                discount,
                dayMap.Keys.Select(ClientsV2ProductsMapper.MapDayButton).ToList(),
                selectedDays,
                selectedProducts,
                discount is null),
        });
    }

    /// <summary>
    /// Saves a discount: name, percentage (0..100), dateFrom/dateTo (yyyy-MM-dd), timeFrom/timeTo
    /// (HH:mm), the localized day names in <c>selectedDays</c> and the <c>productIds</c>.
    /// </summary>
    public async Task<BridgeInvokeResponse> DiscountsEditorSaveAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        var ns = _bootstrap.Session.Data.SelectedNamespace;
        if (ns is null)
            return Fail(correlationId, "No selected namespace.");
        // Saving needs a JSON object, so a missing or non-object payload fails before any field is
        // read.
        if (payload is not { ValueKind: JsonValueKind.Object } el)
            return Fail(correlationId, "discount payload is required.");

        var name = ReadString(el, "name")?.Trim();
        if (string.IsNullOrWhiteSpace(name))
            return Fail(correlationId, "name is required.");
        // The percentage must be above 0 and at most 100, so 0 and 100.5 fail and 100 passes. A
        // numeric string such as "15" is accepted as well.
        if (ReadDecimal(el, "percentage") is not { } percentage || percentage <= 0 || percentage > 100)
            return Fail(correlationId, "percentage must be between 0 and 100.");
        // Dates must be exact yyyy-MM-dd and are taken as UTC midnight. dateTo may equal dateFrom
        // but not come before it.
        if (!DateTime.TryParseExact(ReadString(el, "dateFrom"), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out var dateFrom)
            || !DateTime.TryParseExact(ReadString(el, "dateTo"), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out var dateTo)
            || dateTo < dateFrom)
            return Fail(correlationId, "dateFrom and dateTo are required.");
        // Both times must match hh:mm with invariant culture. Their order is not checked, so 22:00
        // to 06:00 passes.
        if (!TimeSpan.TryParseExact(ReadString(el, "timeFrom"), @"hh\:mm", CultureInfo.InvariantCulture, out var timeFrom)
            || !TimeSpan.TryParseExact(ReadString(el, "timeTo"), @"hh\:mm", CultureInfo.InvariantCulture, out var timeTo))
            return Fail(correlationId, "timeFrom and timeTo are required.");

        var dayMap = ClientsV2ProductsMapper.BuildDayMap(_bootstrap);
        // The same add call is used for new and edited discounts; the id falls back to Guid.Empty
        // when absent. Day names missing from the day map are dropped and duplicates removed.
        // productIds that are not valid non-empty GUIDs are dropped, so an all-invalid list saves
        // a discount with no products.
        var discount = new ShopProductManagedDiscount
        {
            Id = ReadGuid(el, "id") ?? Guid.Empty,
            NamespaceId = ns.Id,
            FriendlyName = name,
            DiscountPercentage = percentage,
            DateRange = [dateFrom, dateTo],
            TimeRange = [timeFrom, timeTo],
            DiscountDays = ReadStrings(el, "selectedDays").Where(dayMap.ContainsKey).Select(d => dayMap[d]).Distinct().ToList(),
            ProductIds = ReadStrings(el, "productIds").Select(s => Guid.TryParse(s, out var g) ? g : Guid.Empty)
                .Where(g => g != Guid.Empty).Distinct().ToList(),
        };

        cancellationToken.ThrowIfCancellationRequested();
        var saved = await _bootstrap.Server.AddManagedDiscountAsync(discount).ConfigureAwait(false);
        return saved.IsError
            ? Fail(correlationId, saved.Error)
            : Ok(correlationId, new { discount = ClientsV2ProductsMapper.MapDiscountListItem(saved.Value) });
    }

    /// <summary>Products a discount can be given to, matching <c>search</c> and leaving out <c>excludeIds</c>.</summary>
    public async Task<BridgeInvokeResponse> DiscountsEditorProductsSearchAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        var ns = _bootstrap.Session.Data.SelectedNamespace;
        if (ns is null)
            return Fail(correlationId, "No selected namespace.");

        var search = ReadString(payload, "search");
        // Invalid or all-zero excludeIds are dropped, so only real ids reach the filter.
        var filter = new ShopProductFilter
        {
            NamespaceId = ns.Id,
            Search = string.IsNullOrWhiteSpace(search) ? null : search,
            ExcludeIds = ReadStrings(payload, "excludeIds").Select(s => Guid.TryParse(s, out var g) ? g : Guid.Empty)
                .Where(g => g != Guid.Empty).ToList(),
        };
        // The whole stream is still consumed, but only the first DefaultPageSize matches are
        // mapped and returned. There is no paging or total count here.
        var products = new List<object>();
        var streamed = await _bootstrap.Server.GetShopProductsDeferredAsync(p =>
        {
            if (products.Count < ClientsV2ProductsMapper.DefaultPageSize)
                products.Add(ClientsV2ProductsMapper.MapListItem(p, null));
            return Task.CompletedTask;
        }, filter).ConfigureAwait(false);
        return streamed.IsError ? Fail(correlationId, streamed.Error) : Ok(correlationId, new { products });
    }

    /// <summary>
    /// Discounts share the product tag search, with the same blank-search handling.
    /// </summary>
    public async Task<BridgeInvokeResponse> DiscountsTagsSearchAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken) =>
        await TagsSearchAsync(correlationId, payload, cancellationToken).ConfigureAwait(false);

    /// <summary>All products carrying <c>tag</c>, so a discount can take them at once.</summary>
    public async Task<BridgeInvokeResponse> DiscountsTagsProductsAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        var tag = ReadString(payload, "tag");
        if (string.IsNullOrWhiteSpace(tag))
            return Fail(correlationId, "tag is required.");

        // No namespace id is passed and no paging is applied; every returned product is mapped
        // without a template.
        var products = await _bootstrap.Server.GetShopProductsByTagAsync(tag).ConfigureAwait(false);
        return products.IsError
            ? Fail(correlationId, products.Error)
            : Ok(correlationId, new { products = products.Value.Select(p => ClientsV2ProductsMapper.MapListItem(p, null)).ToList() });
    }

    /// <summary>Dev only: fills the selected namespace with sample products.</summary>
    public async Task<BridgeInvokeResponse> DevSeedAsync(string correlationId, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        // count is the number of products the seed call returned.
        var seeded = await _bootstrap.Server.SeedNamespaceShopProductsAsync().ConfigureAwait(false);
        return seeded.IsError
            ? Fail(correlationId, seeded.Error)
            : Ok(correlationId, new { count = seeded.Value.Count });
    }

    /// <summary>
    /// Any error is turned into null, so ListAsync still answers without a display template.
    /// </summary>
    private async Task<BillTemplate?> DisplayTemplateAsync()
    {
        var templates = await _bootstrap.Server.GetBillTemplatesAsync().ConfigureAwait(false);
        return templates.IsError ? null : templates.Value.FirstOrDefault();
    }

    /// <summary>
    /// A non-object payload, a missing property or a non-string value all give null.
    /// </summary>
    private static string? ReadString(JsonElement? payload, string name) =>
        payload is { ValueKind: JsonValueKind.Object } el && el.TryGetProperty(name, out var v) && v.ValueKind == JsonValueKind.String
            ? v.GetString()
            : null;

    /// <summary>
    /// An all-zero GUID counts as missing, so callers that branch on null (create or update, new or
    /// existing editor) treat it as no id.
    /// </summary>
    private static Guid? ReadGuid(JsonElement? payload, string name) =>
        Guid.TryParse(ReadString(payload, name), out var id) && id != Guid.Empty ? id : null;

    /// <summary>
    /// Only JSON numbers that fit an Int32 are read; a string such as "2" gives null.
    /// </summary>
    private static int? ReadInt(JsonElement? payload, string name) =>
        payload is { ValueKind: JsonValueKind.Object } el && el.TryGetProperty(name, out var v) && v.ValueKind == JsonValueKind.Number && v.TryGetInt32(out var i)
            ? i
            : null;

    /// <summary>
    /// Accepts a JSON number or a numeric string parsed with invariant culture and
    /// NumberStyles.Number, so "1,234.50" reads as 1234.50.
    /// </summary>
    private static decimal? ReadDecimal(JsonElement? payload, string name)
    {
        if (payload is not { ValueKind: JsonValueKind.Object } el || !el.TryGetProperty(name, out var v))
            return null;
        if (v.ValueKind == JsonValueKind.Number && v.TryGetDecimal(out var d))
            return d;
        return v.ValueKind == JsonValueKind.String
               && decimal.TryParse(v.GetString(), NumberStyles.Number, CultureInfo.InvariantCulture, out var s)
            ? s
            : null;
    }

    /// <summary>
    /// Only the JSON literals true and false count; the string "true" gives null.
    /// </summary>
    private static bool? ReadBool(JsonElement? payload, string name) =>
        payload is { ValueKind: JsonValueKind.Object } el && el.TryGetProperty(name, out var v) && v.ValueKind is JsonValueKind.True or JsonValueKind.False
            ? v.GetBoolean()
            : null;

    /// <summary>
    /// Skips non-string array items. A missing or non-array property gives an empty list, never
    /// null, so callers can chain LINQ directly.
    /// </summary>
    private static List<string> ReadStrings(JsonElement? payload, string name) =>
        payload is { ValueKind: JsonValueKind.Object } el && el.TryGetProperty(name, out var v) && v.ValueKind == JsonValueKind.Array
            ? v.EnumerateArray().Where(i => i.ValueKind == JsonValueKind.String).Select(i => i.GetString()!).ToList()
            : [];

    /// <summary>
    /// Uses the shared bridge JSON options, so every success payload is serialized with the same
    /// settings.
    /// </summary>
    private static BridgeInvokeResponse Ok(string correlationId, object payload) =>
        new(correlationId, true, JsonSerializer.SerializeToElement(payload, ClientsV2BridgeJson.Options));

    /// <summary>
    /// Failures carry only the error text and no payload.
    /// </summary>
    private static BridgeInvokeResponse Fail(string correlationId, string error) =>
        new(correlationId, false, null, error);
}
