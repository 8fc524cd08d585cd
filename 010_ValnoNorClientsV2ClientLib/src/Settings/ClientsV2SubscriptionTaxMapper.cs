using PelvaVo.StaticLib;

namespace ValnoNor.ClientsV2.ClientLib.Settings;

internal static class ClientsV2SubscriptionTaxMapper
{
    /// <summary>
    /// Fixed seat tax rate; SplitInclusive treats every gross amount as including 20% tax, e.g.
    /// gross 120 gives net 100 and VAT 20.
    /// </summary>
    internal const decimal SeatTaxPercent = 20m;

    // Splits a tax-inclusive gross amount into net and VAT.
    internal static (decimal net, decimal vat) SplitInclusive(decimal grossAmount) =>
        (TaxManager.GetPriceWithoutTax(grossAmount, SeatTaxPercent),
            TaxManager.GetTaxFromTotal(grossAmount, SeatTaxPercent));
}
