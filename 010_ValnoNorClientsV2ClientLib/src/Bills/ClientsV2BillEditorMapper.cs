/*
 * Turns bill-editor objects into anonymous objects with camelCase members for the UI: products,
 * customers, warnings, templates and cart lines. It also computes cart totals. Entity ids are
 * written as strings, and most nullable text fields become empty strings. Money formatting is
 * optional: overloads without a template leave the formatted fields null, and FormatMoney puts the
 * template's currency text before or after a CurrencyManager-formatted amount.
 */
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Customers;
using PelvaVo.Models;
using PelvaVo.ResourceRepositories;
using PelvaVo.StaticLib;

namespace ValnoNor.ClientsV2.ClientLib.Bills;

public static class ClientsV2BillEditorMapper
{
    /// <summary>
    /// Price is the post-discount default price. OriginalPrice holds TotalPrice only when the
    /// discount is above zero and is otherwise null. InventoryCount is always null here.
    /// </summary>
    public static ShopProductLite MapShopProductToLite(ShopProduct product)
        => new()
        {
            Id = product.Id,
            Name = product.DisplayName,
            Price = product.PostDiscountDefaultPrice,
            OriginalPrice = product.DiscountPercentage > 0 ? product.TotalPrice : null,
            InventoryCount = null,
            Sku = product.SKU,
            ImageId = product.ImageId,
            TaxPercentage = product.TaxPercentage,
            TaxScheme = product.TaxScheme,
        };

    public static object MapProductLite(ShopProductLite product) => MapProductLite(product, template: null);

    /// <summary>
    /// formattedOriginalPrice needs both a template and an OriginalPrice, and imageUrl is built
    /// only when ImageId is present.
    /// </summary>
    public static object MapProductLite(ShopProductLite product, BillTemplate? template)
        => new
        {
            id = product.Id.ToString(),
            name = product.Name,
            price = product.Price,
            originalPrice = product.OriginalPrice,
            formattedPrice = template is null ? null : FormatMoney(product.Price, template),
            formattedOriginalPrice = template is { } t && product.OriginalPrice is { } op ? FormatMoney(op, t) : null,
            taxPercentage = product.TaxPercentage,
            taxScheme = product.TaxScheme.ToString(),
            sku = product.Sku,
            imageId = product.ImageId?.ToString(),
            imageUrl = product.ImageId is { } imgId ? FileUriManager.GetImageFileUrl(imgId) : null,
        };

    /// <summary>
    /// displayName is resolved with the bootstrap's locales, and each address goes through the
    /// customers mapper.
    /// </summary>
    public static object MapCustomer(BusinessCustomer customer, ClientsV2ClientBootstrap bootstrap)
    {
        var locales = bootstrap.Locales.Repo;
        return new
        {
            id = customer.Id.ToString(),
            displayName = customer.GetDisplayName(locales),
            firstName = customer.FirstName ?? string.Empty,
            lastName = customer.LastName ?? string.Empty,
            email = customer.Email ?? string.Empty,
            phone = customer.PhoneNumber ?? string.Empty,
            companyName = customer.CompanyName ?? string.Empty,
            hideNameWhenCompanyPresent = customer.HideNameWhenCompanyPresent,
            additionalInformation = customer.AdditionalInformation ?? string.Empty,
            notes = customer.Notes ?? string.Empty,
            isGuest = customer.IsGuestCustomer,
            addresses = customer.Addresses.Select(ClientsV2CustomersMapper.MapAddress).ToList(),
        };
    }

    /// <summary>
    /// isGuest is fixed to false for lite customers, whereas MapCustomer reads IsGuestCustomer.
    /// </summary>
    public static object MapCustomerLite(BusinessCustomerLite customer)
        => new
        {
            id = customer.Id.ToString(),
            displayName = customer.DisplayName,
            email = customer.Email ?? string.Empty,
            phone = customer.Phone ?? string.Empty,
            isGuest = false,
            companyName = customer.CompanyName ?? string.Empty,
        };

    /// <summary>
    /// messageDate is converted to UTC and written with the round-trip "O" format specifier.
    /// </summary>
    public static object MapWarning(CustomerWarning warning)
        => new
        {
            id = warning.Id.ToString(),
            message = warning.Message,
            severity = warning.Severity.ToString(),
            messageDate = warning.MessageDate.ToUniversalTime().ToString("O"),
        };

    public static object MapTemplateOption(BillTemplate template)
        => new
        {
            id = template.Id.ToString(),
            name = template.Name,
            currencyFormat = template.CurrencyFormat,
            currencySymbolAlignment = template.CurrencySymbolAlignment.ToString(),
            taxName = template.TaxName,
        };

    public static object MapCartLine(ShopProductLite product, int count)
        => MapCartLine(product, count, template: null, isNegativeBalance: false);

    /// <summary>
    /// The product is mapped with the same template, so the line's formatted prices use the same
    /// currency layout; isNegativeBalance is passed through unchanged.
    /// </summary>
    public static object MapCartLine(ShopProductLite product, int count, BillTemplate? template, bool isNegativeBalance = false)
        => new
        {
            productId = product.Id.ToString(),
            count,
            isNegativeBalance,
            product = MapProductLite(product, template),
        };

    /// <summary>
    /// For example, Post with "kr" gives the CurrencyManager string followed by " kr". An unlisted
    /// alignment gives the bare formatted number.
    /// </summary>
    public static string FormatMoney(decimal amount, BillTemplate template)
        => template.CurrencySymbolAlignment switch
        {
            CurrencySymbolAlignment.Pre => template.CurrencyFormat + " " + CurrencyManager.ToDisplayFormatString(amount),
            CurrencySymbolAlignment.Post => CurrencyManager.ToDisplayFormatString(amount) + " " + template.CurrencyFormat,
            _ => CurrencyManager.ToDisplayFormatString(amount),
        };

    /// <summary>
    /// Each line's net and tax come from BillLineTaxCalculator, using the product's price, tax
    /// percentage, scheme and count. The sums stay unrounded until the end, and an empty sequence
    /// gives (0, 0, 0).
    /// </summary>
    public static (decimal Net, decimal Tax, decimal Total) ComputeCartTotals(IEnumerable<(ShopProductLite Product, int Count)> lines)
    {
        decimal net = 0;
        decimal tax = 0;
        foreach (var (product, count) in lines)
        {
            var (lineNet, lineTax) = BillLineTaxCalculator.Compute(product.Price, product.TaxPercentage, product.TaxScheme, count);
            net += lineNet;
            tax += lineTax;
        }

        // Math.Round here uses banker's rounding, and Total is rounded from the raw sum, not from
        // the rounded parts. For example, net 10.005 and tax 2.0025 give 10.00 and 2.00, but the
        // total 12.0075 rounds to 12.01.
        return (Math.Round(net, 2), Math.Round(tax, 2), Math.Round(net + tax, 2));
    }
}
