/*
 * Holds in-app purchase product ids for the App Store and Google Play. IsOrgSeats recognizes an
 * org seat subscription by exact, case-sensitive match. On Play, one seat product carries every
 * seat plan and the plans differ by base plan id; on the App Store, each France plan has its own
 * product id.
 */
namespace PelvaVo.Data;

public static class IapCodes
{
    /// <summary>
    /// Org seat subscription SKUs (Basic IAP + France PA checkout plans).
    /// </summary>
    public static bool IsOrgSeats(string productId)
    {
        // Play base plan ids are not checked here, so any base plan under the Play seat product
        // counts as seats.
        return string.Equals(productId, PlayStore.OrgSeats, StringComparison.Ordinal) ||
               string.Equals(productId, AppStore.OrgSeats, StringComparison.Ordinal) ||
               string.Equals(productId, AppStore.FranceBasicMonthly, StringComparison.Ordinal) ||
               string.Equals(productId, AppStore.FranceBasicQuarterly, StringComparison.Ordinal) ||
               string.Equals(productId, AppStore.FranceBasicYearly, StringComparison.Ordinal);
    }

    public static class AppStore
    {
        public const string Bills100 = "bills_100";
        public const string Emails200 = "emails_200";
        public const string Exports20 = "exports_20";
        public const string Scans100 = "scan_100";
        public const string OrgSeats = "valnonor_pro_1_seat";
        public const string FranceBasicMonthly = "valnonor_basic_france_pdp";
        public const string FranceBasicQuarterly = "valnonor_basic_france_pdp_3mo";
        public const string FranceBasicYearly = "valnonor_basic_france_pdp_1y";
    }

    public static class PlayStore
    {
        public const string Bills100 = "bills_100";
        public const string Emails200 = "emails_200";
        public const string Exports20 = "exports_20";
        public const string Scans100 = "scan_100";
        public const string OrgSeats = "sub_basic_u1";
        /// <summary>
        /// These base plan ids pair with OrgSeats in OrgPlanCatalog to tell Pro and the three
        /// France plans apart.
        /// </summary>
        public const string OrgSeatsBasePlan = "basic-u1";
        public const string FranceBasicMonthlyBasePlan = "france-pdp-basic";
        public const string FranceBasicQuarterlyBasePlan = "france-pdp-basic-3mo";
        public const string FranceBasicYearlyBasePlan = "france-pdp-basic-1y";
    }
}
