using PelvaVo.Models;

namespace PelvaVo.StaticLib;

/// <summary>
/// Computes line unit and tax amounts for customer bills (multi-product supply).
/// </summary>
public static class BillLineTaxCalculator
{
    /// <summary>
    /// Returns (NoTaxUnitPrice, TaxUnitPrice) for the stored line fields.
    /// </summary>
    public static (decimal NoTaxUnitPrice, decimal TaxUnitPrice) Compute(
        decimal unitPrice,
        decimal taxPercentage,
        TaxScheme scheme,
        int saleCount)
    {
        // Zero or negative counts yield zeros rather than negative amounts.
        if (saleCount <= 0)
            return (0m, 0m);

        // Both returned values cover the whole line despite their Unit names; for example, 12.50 ×
        // 3 gives a 37.50 base.
        decimal multiplied = unitPrice * saleCount;

        // Any TaxScheme value other than the two handled throws.
        return scheme switch
        {
            TaxScheme.TaxIncludedInProduct => (
                TaxManager.GetPriceWithoutTax(multiplied, taxPercentage),
                TaxManager.GetTaxFromTotal(multiplied, taxPercentage)),

            TaxScheme.TaxExcludedFromProduct => (
                multiplied,
                TaxManager.GetAddedTaxToPrice(multiplied, taxPercentage)),

            _ => throw new ArgumentOutOfRangeException(nameof(scheme)),
        };
    }
}
