/*
 * Turns shop products, tags, bill templates and managed discounts into anonymous objects for the
 * UI. These cover product list rows, the product editor, the discount list and editor, and
 * localized day-name buttons. In MapEditorState, the tax rate first goes through
 * CoerceTaxPercentage and then into ComputeTaxTotal, so a locked franchise tax gives a zero rate
 * both in the shown field and in the tax total. Template options are shaped by
 * ClientsV2BillEditorMapper. The class holds no state between calls.
 */
using ValnoNor.Proto;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bills;
using PelvaVo.Extensions;
using PelvaVo.Models;
using PelvaVo.StaticLib;

namespace ValnoNor.ClientsV2.ClientLib.Products;

public static class ClientsV2ProductsMapper
{
    public const int DefaultPageSize = 10;

    public static object MapListItem(ShopProductLite product, BillTemplate? displayTemplate)
    {
        // The ellipsis is added only when the full name is longer than 32 characters. A
        // 40-character name gets a suffix of "..." and a 32-character name gets none.
        var title = product.Name.TakeMax(32);
        if (product.Name.Length > 32)
            title += "...";
        // Without a template, or when the template returns null, the amount is the raw
        // Price.ToString().
        var amount = displayTemplate?.GetDisplayAmount(product.Price) ?? product.Price.ToString();
        // With a rate of 20 the label is "20 %". With a template it reads "<TaxName>: 20 %".
        var tax = displayTemplate == null
            ? $"{product.TaxPercentage} %"
            : $"{displayTemplate.TaxName}: {product.TaxPercentage} %";
        // When there is no image id, imageId is null and imageUrl falls back to the fixed
        // placeholder address.
        return new
        {
            id = product.Id.ToString(),
            sku = product.Sku ?? string.Empty,
            name = product.Name,
            title,
            amount,
            tax,
            imageId = product.ImageId?.ToString(),
            imageUrl = product.ImageId.HasValue
                ? FileUriManager.GetImageFileUrl(product.ImageId.Value)
                : "https://cdn.example/placeholder1x1.png"
        };
    }

    public static object MapTagSuggestion(TagMetaClass tag) =>
        new { name = tag.TagName, itemCount = tag.ItemCount };

    public static object MapEditorTemplateOption(BillTemplate template) =>
        ClientsV2BillEditorMapper.MapTemplateOption(template);

    /// <summary>
    /// A null product is the new-product case. Strings are empty, the price is 100, and the
    /// caller's default tax scheme and rate are used. The product's own values replace these
    /// defaults one by one when a product is given.
    /// </summary>
    public static object MapEditorState(
        ShopProduct? product,
        IReadOnlyList<BillTemplate> templates,
        BillTemplate? selectedTemplate,
        TaxScheme defaultTaxScheme,
        decimal defaultTaxRate,
        bool isNew,
        string? imagePreviewUrl,
        bool franchiseTaxLocked = false)
    {
        var tags = product?.Tags ?? new List<string>();
        // Coercion happens before taxPercentage is both output and used in ComputeTaxTotal, so the
        // two values stay consistent.
        var taxPercentage = CoerceTaxPercentage(product?.TaxPercentage ?? defaultTaxRate, franchiseTaxLocked);
        var totalPrice = product?.TotalPrice ?? 100m;
        var taxScheme = product?.TaxScheme ?? defaultTaxScheme;
        // defaultTemplateId prefers the product's own template id, then the selected template's
        // id, and is null if neither exists.
        return new
        {
            isNew,
            id = product?.Id.ToString(),
            name = product?.DisplayName ?? string.Empty,
            description = product?.Description ?? string.Empty,
            category = product?.Category ?? string.Empty,
            sku = product?.SKU ?? string.Empty,
            totalPrice,
            taxPercentage,
            franchiseTaxLocked,
            isTaxIncluded = taxScheme == TaxScheme.TaxIncludedInProduct,
            hasInventory = product?.HasInventory ?? false,
            note = product?.Note ?? string.Empty,
            imageId = product?.ImageId?.ToString(),
            imagePreviewUrl,
            defaultTemplateId = product?.DefaultTemplateId?.ToString() ?? selectedTemplate?.Id.ToString(),
            tags = tags.ToList(),
            templates = templates.Select(MapEditorTemplateOption).ToList(),
            editorTaxTotal = ComputeTaxTotal(totalPrice, taxPercentage, taxScheme),
            selectedTemplateDesign = selectedTemplate == null
                ? null
                : MapEditorTemplateOption(selectedTemplate)
        };
    }

    // When franchise tax is locked, the rate is forced to zero; the tax scheme is left as it is.
    internal static decimal CoerceTaxPercentage(decimal taxPercentage, bool franchiseTaxLocked) =>
        franchiseTaxLocked ? 0m : taxPercentage;

    /// <summary>
    /// TaxIncludedInProduct takes the tax out of the total, TaxExcludedFromProduct adds it on top; any other scheme gives 0.
    /// </summary>
    public static decimal ComputeTaxTotal(decimal totalPrice, decimal taxPercentage, TaxScheme scheme) =>
        scheme switch
        {
            TaxScheme.TaxIncludedInProduct => TaxManager.GetTaxFromTotal(totalPrice, taxPercentage),
            TaxScheme.TaxExcludedFromProduct => TaxManager.GetAddedTaxToPrice(totalPrice, taxPercentage),
            _ => 0m
        };

    public static object MapDiscountListItem(ShopProductManagedDiscount discount) =>
        new
        {
            id = discount.Id.ToString(),
            name = discount.FriendlyName,
            percentage = discount.DiscountPercentage
        };

    /// <summary>
    /// When discount is null, the new-discount shape is returned whatever isNew says. It has no
    /// percentage field and defaults to the local date range today to seven days later, with times
    /// from 08:00 to 18:00.
    /// </summary>
    public static object MapDiscountEditorState(
        ShopProductManagedDiscount? discount,
        IReadOnlyList<object> availableDays,
        IReadOnlyList<object> selectedDays,
        IReadOnlyList<object> selectedProducts,
        bool isNew)
    {
        if (discount == null)
        {
            var today = DateTime.Today;
            return new
            {
                isNew = true,
                id = string.Empty,
                name = string.Empty,
                dateFrom = today.ToString("yyyy-MM-dd"),
                dateTo = today.AddDays(7).ToString("yyyy-MM-dd"),
                timeFrom = "08:00",
                timeTo = "18:00",
                availableDays,
                selectedDays,
                selectedProducts
            };
        }
        // Only elements 0 and 1 of DateRange and TimeRange are read, as from and to. The
        // percentage is turned into a string here, while MapDiscountListItem returns it as a
        // number.
        return new
        {
            isNew = false,
            id = discount.Id.ToString(),
            name = discount.FriendlyName,
            percentage = discount.DiscountPercentage.ToString(),
            dateFrom = discount.DateRange[0].ToString("yyyy-MM-dd"),
            dateTo = discount.DateRange[1].ToString("yyyy-MM-dd"),
            timeFrom = discount.TimeRange[0].ToString(@"hh\:mm"),
            timeTo = discount.TimeRange[1].ToString(@"hh\:mm"),
            availableDays,
            selectedDays,
            selectedProducts
        };
    }

    public static object MapDayButton(string localizedDay) => new { name = localizedDay };

    /// <summary>
    /// Keys are the day names for the bootstrap's repository language, matching the localized
    /// strings passed to MapDayButton.
    /// </summary>
    public static Dictionary<string, DayOfWeek> BuildDayMap(ClientsV2ClientBootstrap bootstrap) =>
        EnumExtensions.GenerateLocalMap_DayOfWeek(bootstrap.Locales.Repo.Language);
}
