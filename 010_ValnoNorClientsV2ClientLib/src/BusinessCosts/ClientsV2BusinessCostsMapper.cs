/*
 * Shapes a BusinessCost into anonymous objects for the UI. When the cost has line items,
 * MapCostItem sums per-line net and tax values from BillLineTaxCalculator and rounds only the
 * totals. Otherwise it derives tax and total from the cost's own amount, percentage and tax
 * scheme. Money strings use the normalized currency code when there is one, then the template's
 * display format, then a plain format. MapPendingCost wraps the same mapping with the cost id as
 * its label.
 */
using ValnoNor.ClientsV2.ClientLib.Bills;
using PelvaVo.Models;
using PelvaVo.StaticLib;
using PelvaVo.Types;
using System.Linq;

namespace ValnoNor.ClientsV2.ClientLib.BusinessCosts;

public static class ClientsV2BusinessCostsMapper
{
    /// <summary>Maps a canonical business cost. Detail adds <c>lines</c> when <c>LineItems</c> have rows; otherwise tax is a scheme estimate.</summary>
    public static object MapCostItem(BusinessCost cost, BillTemplate? template)
    {
        // The normalized code is computed once, captured by FormatMoney, and also returned as
        // currencyCode.
        var currencyCode = CurrencyCodes.Normalize(cost.CurrencyCode);

        // A known currency code takes precedence over the template, so the template formats
        // amounts only when the cost has no usable code.
        string FormatMoney(decimal amount)
        {
            if (currencyCode != null)
                return $"{CurrencyManager.ToDisplayFormatString(amount)} {currencyCode}";

            return template?.GetDisplayAmount(amount) ?? CurrencyManager.ToDisplayFormatString(amount);
        }

        var productLines = cost.LineItems?.LineItems;
        // A null LineItems and an empty list both fall through to the scheme estimate, and both
        // report hasLineItems as false.
        var useProductLines = productLines is { Count: > 0 };

        decimal vatTotal;
        decimal total;
        IReadOnlyList<object> lines;

        if (useProductLines)
        {
            var noTaxSum = 0m;
            var taxSum = 0m;
            var mappedLines = new List<object>(productLines!.Count);
            foreach (var line in productLines)
            {
                mappedLines.Add(MapCostLine(line, FormatMoney, out var noTax, out var tax));
                noTaxSum += noTax;
                taxSum += tax;
            }

            // Rounding, away from zero, is applied once to the unrounded sums. For example, two
            // lines with tax 0.125 each give 0.25, where rounding each line first would give 0.26.
            vatTotal = Math.Round(taxSum, 2, MidpointRounding.AwayFromZero);
            total = Math.Round(noTaxSum + taxSum, 2, MidpointRounding.AwayFromZero);
            lines = mappedLines;
        }
        else
        {
            // Any scheme other than TaxIncludedInProduct or TaxExcludedFromProduct shows zero tax.
            vatTotal = cost.TaxScheme switch
            {
                TaxScheme.TaxIncludedInProduct => TaxManager.GetTaxFromTotal(cost.CostAmount, cost.CostTaxPercentage),
                TaxScheme.TaxExcludedFromProduct => TaxManager.GetAddedTaxToPrice(cost.CostAmount, cost.CostTaxPercentage),
                _ => decimal.Zero
            };

            // Only the excluded scheme adds tax on top. Under every other scheme the stored amount
            // already is the total, while amount always stays CostAmount.
            total = cost.TaxScheme == TaxScheme.TaxExcludedFromProduct
                ? TaxManager.GetPriceWithTax(cost.CostAmount, cost.CostTaxPercentage)
                : cost.CostAmount;

            lines = Array.Empty<object>();
        }

        // When the cost has no file of its own, the batch scan work item's primary file is used.
        // hasFile reflects either source.
        var fileId = cost.FileId ?? cost.BatchScanWorkItem?.PrimaryFileId;

        return new
        {
            id = cost.Id.ToString(),

            date = cost.EffectiveDate.ToString("O"),
            amount = cost.CostAmount,
            total,
            taxPercentage = cost.CostTaxPercentage,
            taxScheme = cost.TaxScheme.ToString(),
            hasFile = fileId.HasValue,
            fileId = fileId?.ToString(),
            amountDisplay = FormatMoney(cost.CostAmount),
            totalDisplay = FormatMoney(total),
            vatDisplay = FormatMoney(vatTotal),
            status = cost.Status.ToString(),
            statusTone = MapStatusTone(cost.Status),
            kind = cost.Kind.ToString(),
            notes = string.IsNullOrWhiteSpace(cost.SourceDocumentId) ? null : cost.SourceDocumentId,
            previousReferenceDocumentIds = cost.PreviousReferenceDocumentIds ?? [],
            documentNumber = string.IsNullOrWhiteSpace(cost.DocumentNumber) ? null : cost.DocumentNumber,
            customerId = cost.CustomerId?.ToString(),
            supplier = ResolveSupplierName(cost),
            lines,
            currencyCode = currencyCode,
            isCreditNote = cost.IsCreditNote,
            documentTypeCode = string.IsNullOrWhiteSpace(cost.DocumentTypeCode) ? null : cost.DocumentTypeCode,
            previousBusinessCostId = cost.PreviousBusinessCostId?.ToString(),
            hasLineItems = useProductLines
        };
    }

    /// <summary>
    /// Void and any unlisted status both map to "void".
    /// </summary>
    public static string MapStatusTone(BusinessCostStatus status) => status switch
    {
        BusinessCostStatus.Unpaid => "warning",
        BusinessCostStatus.Paid => "success",
        BusinessCostStatus.Void => "void",
        _ => "void"
    };

    public static object MapPendingCost(BusinessCost cost, BillTemplate? template)
    {
        return new
        {
            cost = MapCostItem(cost, template),
            sourceLabel = cost.Id.ToString()
        };
    }

    /// <summary>
    /// The out values let MapCostItem build its totals from the same numbers shown per line.
    /// lineAmount is their unrounded sum.
    /// </summary>
    private static object MapCostLine(
        BillLineItem line,
        Func<decimal, string> formatMoney,
        out decimal noTax,
        out decimal tax)
    {
        var product = line.Product;

        (noTax, tax) = BillLineTaxCalculator.Compute(
            product.TotalPrice,
            product.TaxPercentage,
            product.TaxScheme,
            line.SaleCount);

        var vatAmount = tax;
        var lineAmount = noTax + tax;

        var productLite = ToProductLite(product);
        // A null template means the nested product is mapped without the cost's template
        // formatting.
        var mappedProduct = ClientsV2BillEditorMapper.MapProductLite(productLite, template: null);

        return new
        {
            productId = product.ProductId.ToString(),
            saleCount = line.SaleCount,
            isNegativeBalance = product.IsNegativeBalance,
            product = mappedProduct,
            name = product.Name,
            quantity = line.SaleCount,
            amount = product.TotalPrice,
            amountDisplay = formatMoney(product.TotalPrice),
            taxPercentage = product.TaxPercentage,
            vatAmount,
            vatDisplay = formatMoney(vatAmount),
            lineAmount,
            lineAmountDisplay = formatMoney(lineAmount)
        };
    }

    private static ShopProductLite ToProductLite(BillLineShopProduct product)
    {
        return new ShopProductLite
        {
            Id = product.ProductId,
            Name = product.Name,
            Price = product.TotalPrice,
            OriginalPrice = null,
            Sku = product.Sku,
            ImageId = product.ImageId,
            TaxPercentage = product.TaxPercentage,
            TaxScheme = product.TaxScheme
        };
    }

    /// <summary>
    /// The supplier is taken first from a non-blank company name, then from first and last name
    /// joined, then from FriendlyName. A customer with a blank company and empty names yields ""
    /// after trimming, so it falls through to FriendlyName.
    /// </summary>
    private static string? ResolveSupplierName(BusinessCost cost)
    {
        var customer = cost.Customer;
        if (customer != null)
        {
            if (!string.IsNullOrWhiteSpace(customer.CompanyName))
                return customer.CompanyName.Trim();

            var name = $"{customer.FirstName} {customer.LastName}".Trim();
            if (name.Length > 0)
                return name;
        }

        return string.IsNullOrWhiteSpace(cost.FriendlyName) ? null : cost.FriendlyName.Trim();
    }
}
