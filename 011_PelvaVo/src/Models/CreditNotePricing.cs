/*
 * Totals a credit note. Each line's Amount × Quantity, its tax percentage, its scheme and a flag
 * (1 if Quantity > 0, else 0) go through BillLineTaxCalculator, and both returned parts are
 * summed. No lines give (0, 0).
 */
using PelvaVo.Models;
using PelvaVo.StaticLib;

namespace PelvaVo.Models;

public static class CreditNotePricing
{
    public static (decimal Excluding, decimal Vat) Compute(CreditNoteLinesInformation lines)
    {
        var perLine = lines.LineItems
            .Select(x => BillLineTaxCalculator.Compute(x.Amount * x.Quantity, x.TaxPercentage, x.TaxScheme, x.Quantity > 0 ? 1 : 0))
            .ToArray();
        return (perLine.Sum(x => x.Item1), perLine.Sum(x => x.Item2));
    }
}
