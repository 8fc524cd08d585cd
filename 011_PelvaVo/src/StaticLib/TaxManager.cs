/*
 * Converts between tax-inclusive and tax-exclusive prices for a percentage rate, rounding to two
 * decimals.
 */
namespace PelvaVo.StaticLib;

public static class TaxManager {
    // CALCULATIONS
    
    public static decimal GetTaxFromTotal(decimal total, decimal taxP) {
        // Tax is the total minus the rounded net price, so the two parts always add back to the
        // total: a total of 100 at a rate of 21 gives 82.64 net and 17.36 tax.
        decimal priceExclusive = GetPriceWithoutTax(total, taxP);
        return total - priceExclusive;
    }
    
    public static decimal GetPriceWithoutTax(decimal total, decimal taxP) {
        decimal divTax = taxP / 100;
        return Math.Round(total / (1 + divTax), 2);
    }

    public static decimal GetPriceWithTax(decimal totalExcl, decimal taxP) {
        decimal taxAdded = GetAddedTaxToPrice(totalExcl, taxP);
        return taxAdded + totalExcl;
    }
    public static decimal GetAddedTaxToPrice(decimal price, decimal taxP) {
        decimal divTax = taxP / 100;
        return Math.Round(price * divTax, 2);
    }
}
