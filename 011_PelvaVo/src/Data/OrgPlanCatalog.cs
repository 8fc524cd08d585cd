/*
 * Defines org plan pricing constants and the catalog linking each plan key and payment provider to
 * a seat limit, bill allotment, grant period and store product ids. Stripe and PayPal share the
 * key "stripe" with a 500-seat limit, and every in-app store entry allows one seat. IapPlanCatalog
 * scans these internal definitions in order and returns the key of the first entry whose provider
 * and store ids match.
 */
using PelvaVo.Models;

namespace PelvaVo.Data;

public static class OrgPlanCatalog
{
    public const int InitialBillCredits = 2;

    public const int IssuerCreditOverlapHours = 2;

    /// <summary>
    /// Step ladder price per bill (2 decimal places).
    /// </summary>
    public static decimal BillOverageUnitPrice(int monthToDateCountAfterThisOne)
    {
        // The argument already counts the bill being priced. Counts below 20 pay 0.40, so count 19
        // pays 0.40 and the 20th bill (count 20) pays 0.30. The bands start at 20, 50 and 100,
        // each boundary included in the band it opens.
        if (monthToDateCountAfterThisOne < 20)
            return BillOverageUnitPriceUnder20;
        if (monthToDateCountAfterThisOne < 50)
            return BillOverageUnitPriceUnder50;
        if (monthToDateCountAfterThisOne < 100)
            return BillOverageUnitPriceUnder100;
        return BillOverageUnitPriceAtOrAbove100;
    }

    public const decimal BillOverageUnitPriceUnder20 = 0.40m;

    public const decimal BillOverageUnitPriceUnder50 = 0.30m;

    public const decimal BillOverageUnitPriceUnder100 = 0.20m;

    public const decimal BillOverageUnitPriceAtOrAbove100 = 0.10m;

    /// <summary>
    /// Seat limit shared by the Stripe and PayPal entries.
    /// </summary>
    public const int StripeMaxSeats = 500;

    /// <summary>
    /// Seat limit for every Google and Apple entry.
    /// </summary>
    public const int IapMaxSeats = 1;

    /// <summary>
    /// Included bills per seat per month for the Stripe, PayPal and Pro entries.
    /// </summary>
    public const int ProBillsPerSeatPerMonth = 15;

    /// <summary>
    /// France prepayable Basic plans: same included issuance as Pro (15/seat/month) plus PA processing in France.
    /// </summary>
    public const int FranceBillsPerSeatPerMonth = 15;

    /// <summary>
    /// Yearly France Basic: prepayable annual allotment (15 × 12).
    /// </summary>
    public const int FranceBillsPerYear = 180;

    /// <summary>
    /// Entries that share a key differ by provider. All Play entries use the same product id and
    /// differ only by base plan id, while each Apple entry has its own product id. The yearly
    /// France entries grant 180 bills per year instead of 15 per month. AppleBundleId is null in
    /// every entry.
    /// </summary>
    internal static readonly IReadOnlyList<OrgPlanDefinition> Definitions =
    [
        new(
            Key: "stripe",
            Provider: PaymentProvider.StripeGateway,
            MaxSeats: StripeMaxSeats,
            BillsPerSeatPerPeriod: ProBillsPerSeatPerMonth,
            CreditGrantPeriod: CreditGrantPeriod.Month,
            PlayProductId: null,
            PlayBasePlanId: null,
            AppleProductId: null,
            AppleBundleId: null),

        // PayPal seat checkout uses the Stripe catalog key "stripe" — same matrix as Stripe.
        new(
            Key: "stripe",
            Provider: PaymentProvider.PayPal,
            MaxSeats: StripeMaxSeats,
            BillsPerSeatPerPeriod: ProBillsPerSeatPerMonth,
            CreditGrantPeriod: CreditGrantPeriod.Month,
            PlayProductId: null,
            PlayBasePlanId: null,
            AppleProductId: null,
            AppleBundleId: null),

        new(
            Key: "Pro",
            Provider: PaymentProvider.GoogleIap,
            MaxSeats: IapMaxSeats,
            BillsPerSeatPerPeriod: ProBillsPerSeatPerMonth,
            CreditGrantPeriod: CreditGrantPeriod.Month,
            PlayProductId: IapCodes.PlayStore.OrgSeats,
            PlayBasePlanId: IapCodes.PlayStore.OrgSeatsBasePlan,
            AppleProductId: null,
            AppleBundleId: null),

        new(
            Key: "Pro",
            Provider: PaymentProvider.AppleIap,
            MaxSeats: IapMaxSeats,
            BillsPerSeatPerPeriod: ProBillsPerSeatPerMonth,
            CreditGrantPeriod: CreditGrantPeriod.Month,
            PlayProductId: null,
            PlayBasePlanId: null,
            AppleProductId: IapCodes.AppStore.OrgSeats,
            AppleBundleId: null),

        new(
            Key: nameof(OrgPlanKey.FranceBasicMonthly),
            Provider: PaymentProvider.GoogleIap,
            MaxSeats: IapMaxSeats,
            BillsPerSeatPerPeriod: FranceBillsPerSeatPerMonth,
            CreditGrantPeriod: CreditGrantPeriod.Month,
            PlayProductId: IapCodes.PlayStore.OrgSeats,
            PlayBasePlanId: IapCodes.PlayStore.FranceBasicMonthlyBasePlan,
            AppleProductId: null,
            AppleBundleId: null),

        new(
            Key: nameof(OrgPlanKey.FranceBasicMonthly),
            Provider: PaymentProvider.AppleIap,
            MaxSeats: IapMaxSeats,
            BillsPerSeatPerPeriod: FranceBillsPerSeatPerMonth,
            CreditGrantPeriod: CreditGrantPeriod.Month,
            PlayProductId: null,
            PlayBasePlanId: null,
            AppleProductId: IapCodes.AppStore.FranceBasicMonthly,
            AppleBundleId: null),

        new(
            Key: nameof(OrgPlanKey.FranceBasicQuarterly),
            Provider: PaymentProvider.GoogleIap,
            MaxSeats: IapMaxSeats,
            BillsPerSeatPerPeriod: FranceBillsPerSeatPerMonth,
            CreditGrantPeriod: CreditGrantPeriod.Month,
            PlayProductId: IapCodes.PlayStore.OrgSeats,
            PlayBasePlanId: IapCodes.PlayStore.FranceBasicQuarterlyBasePlan,
            AppleProductId: null,
            AppleBundleId: null),

        new(
            Key: nameof(OrgPlanKey.FranceBasicQuarterly),
            Provider: PaymentProvider.AppleIap,
            MaxSeats: IapMaxSeats,
            BillsPerSeatPerPeriod: FranceBillsPerSeatPerMonth,
            CreditGrantPeriod: CreditGrantPeriod.Month,
            PlayProductId: null,
            PlayBasePlanId: null,
            AppleProductId: IapCodes.AppStore.FranceBasicQuarterly,
            AppleBundleId: null),

        new(
            Key: nameof(OrgPlanKey.FranceBasicYearly),
            Provider: PaymentProvider.GoogleIap,
            MaxSeats: IapMaxSeats,
            BillsPerSeatPerPeriod: FranceBillsPerYear,
            CreditGrantPeriod: CreditGrantPeriod.Year,
            PlayProductId: IapCodes.PlayStore.OrgSeats,
            PlayBasePlanId: IapCodes.PlayStore.FranceBasicYearlyBasePlan,
            AppleProductId: null,
            AppleBundleId: null),

        new(
            Key: nameof(OrgPlanKey.FranceBasicYearly),
            Provider: PaymentProvider.AppleIap,
            MaxSeats: IapMaxSeats,
            BillsPerSeatPerPeriod: FranceBillsPerYear,
            CreditGrantPeriod: CreditGrantPeriod.Year,
            PlayProductId: null,
            PlayBasePlanId: null,
            AppleProductId: IapCodes.AppStore.FranceBasicYearly,
            AppleBundleId: null),
    ];
}
