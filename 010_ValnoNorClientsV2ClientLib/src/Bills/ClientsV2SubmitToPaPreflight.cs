/*
 * Checks a customer bill and its buyer before PA submission and returns the problem codes found,
 * in a fixed order. Evaluate runs the bill-level checks, then AddBuyerProblems and AddLineProblems
 * append to the same list, and the document-ID check runs last. A null bill stops at once with
 * only linesRequired. Line checks report each code at most once, however many lines fail.
 */
using System.Text.RegularExpressions;
using PelvaVo.Models;

namespace ValnoNor.ClientsV2.ClientLib.Bills;

/// <summary>
/// Pure PA-submit preflight — no I/O, no side effects. Checks the bill and its buyer and returns stable problem
/// codes (a null customer reads as missing).
/// </summary>
public static class ClientsV2SubmitToPaPreflight
{
    /// <summary>
    /// IsEur matches this case-insensitively, so "eur" also passes, as does the bare "€" symbol.
    /// </summary>
    private const string Eur = "EUR";

    /// <summary>The French VAT rates a taxable invoice line may carry.</summary>
    private static readonly decimal[] AllowedFrenchVatRates =
    [
        0m,
        0.9m,
        1.05m,
        1.75m,
        2.1m,
        5.5m,
        7m,
        8.5m,
        9.2m,
        9.6m,
        10m,
        13m,
        19.6m,
        20m,
        20.6m,
    ];

    /// <summary>PPF document-ID shape: up to 35 characters from the PA identifier grammar.</summary>
    private static readonly Regex DocumentIdPattern = new(@"^[A-Za-z0-9+\-_/]{1,35}$", RegexOptions.CultureInvariant);

    public static IReadOnlyList<string> Evaluate(CustomerBill bill, BusinessCustomer? customer)
    {
        var problems = new List<string>();

        // With a null bill, the customer is never examined, so customer problems are not reported
        // in this case.
        if (bill is null)
        {
            problems.Add(Problems.LinesRequired);
            return problems;
        }

        // Only the exact Paid status passes.
        if (bill.Status != CustomerBillStatus.Paid)
        {
            problems.Add(Problems.BillNotPaid);
        }

        if (!IsEur(bill.CurrencyDenomination))
        {
            problems.Add(Problems.CurrencyNotEur);
        }

        AddBuyerProblems(customer, problems);

        if (bill.DiscountTotal != 0m)
        {
            problems.Add(Problems.DiscountUnsupported);
        }

        AddLineProblems(bill, problems);

        // The fallback Guid in "N" format is 32 hex digits with no hyphens, which always fits the
        // pattern. Only a supplied EasyId can fail, for example one containing a space or a dot,
        // or one longer than 35 characters after trimming.
        var documentId = string.IsNullOrWhiteSpace(bill.EasyId) ? bill.Id.ToString("N") : bill.EasyId.Trim();
        if (!DocumentIdPattern.IsMatch(documentId))
        {
            problems.Add(Problems.DocumentIdInvalid);
        }

        return problems;
    }

    private static void AddBuyerProblems(BusinessCustomer? customer, List<string> problems)
    {
        if (customer is null)
        {
            problems.Add(Problems.CustomerMissing);
            return;
        }

        if (string.IsNullOrWhiteSpace(customer.CompanyName))
        {
            problems.Add(Problems.CustomerCompanyRequired);
        }

        // The SIRET is checked against the canonical SIREN. When the SIREN cannot be
        // canonicalized, the SIRET cannot be checked, so both codes are added.
        var sirenResult = PelvaVo.Data.FrenchBusinessIdentifiers.CanonicalizeSiren(customer.SirenFrance);
        if (sirenResult.IsError)
        {
            problems.Add(Problems.CustomerSirenInvalid);
            problems.Add(Problems.CustomerSiretInvalid);
        }
        else if (PelvaVo.Data.FrenchBusinessIdentifiers.CanonicalizeSiretForSiren(customer.SiretFrance, sirenResult.Value).IsError)
        {
            problems.Add(Problems.CustomerSiretInvalid);
        }

        // Only the first address is examined. A null list and an empty list both count as missing,
        // and the early return skips the street, postal code, city and country checks.
        var address = customer.Addresses?.FirstOrDefault();
        if (address is null)
        {
            problems.Add(Problems.CustomerAddressMissing);
            return;
        }

        if (string.IsNullOrWhiteSpace(address.RoadName))
        {
            problems.Add(Problems.CustomerAddressStreetRequired);
        }

        if (string.IsNullOrWhiteSpace(address.ZipCode))
        {
            problems.Add(Problems.CustomerAddressPostalCodeRequired);
        }

        if (string.IsNullOrWhiteSpace(address.City))
        {
            problems.Add(Problems.CustomerAddressCityRequired);
        }

        if (!IsFrenchCountry(address.Country))
        {
            problems.Add(Problems.CustomerAddressCountryNotFrance);
        }
    }

    private static void AddLineProblems(CustomerBill bill, List<string> problems)
    {
        // A null SoldProductsInformation, a null LineItems list and an empty list all report
        // linesRequired.
        var lines = bill.SoldProductsInformation?.LineItems;
        if (lines is null || lines.Count == 0)
        {
            problems.Add(Problems.LinesRequired);
            return;
        }

        var invalidLine = false;
        var badVatRate = false;

        foreach (var line in lines)
        {
            var product = line.Product;
            // A line that fails these basic checks skips the VAT-rate test, so that line can set
            // only the invalid flag.
            if (product is null
                || line.SaleCount <= 0
                || string.IsNullOrWhiteSpace(product.Name)
                || product.TaxPercentage < 0m
                || product.TaxScheme is not (TaxScheme.TaxIncludedInProduct or TaxScheme.TaxExcludedFromProduct))
            {
                invalidLine = true;
                continue;
            }

            // Decimal equality ignores scale, so 20.00m and 5.50m match the table. The rate is a
            // percentage, so a fraction such as 0.2m for 20% is rejected.
            if (!IsAllowedFrenchVatRate(product.TaxPercentage))
            {
                badVatRate = true;
            }
        }

        // The two flags accumulate across all lines, so a bill with three bad lines still gets a
        // single lineInvalid.
        if (invalidLine)
        {
            problems.Add(Problems.LineInvalid);
        }

        if (badVatRate)
        {
            problems.Add(Problems.VatRateNotAllowed);
        }
    }

    internal static bool IsEur(string? currency)
    {
        if (string.IsNullOrWhiteSpace(currency))
        {
            return false;
        }

        var trimmed = currency.Trim();
        // After trimming, "€" must match exactly, while the code "EUR" is compared ignoring case.
        return trimmed is "€" || string.Equals(trimmed, Eur, StringComparison.OrdinalIgnoreCase);
    }

    internal static bool IsFrenchCountry(string? country)
    {
        if (string.IsNullOrWhiteSpace(country))
        {
            return false;
        }

        var trimmed = country.Trim();
        // Only "FR" and "France" are accepted, ignoring case; other spellings such as "FRA" are
        // rejected.
        return string.Equals(trimmed, "FR", StringComparison.OrdinalIgnoreCase)
            || string.Equals(trimmed, "France", StringComparison.OrdinalIgnoreCase);
    }

    private static bool IsAllowedFrenchVatRate(decimal taxPercentage)
    {
        foreach (var rate in AllowedFrenchVatRates)
        {
            if (rate == taxPercentage)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>Stable problem codes.</summary>
    public static class Problems
    {
        /// <summary>
        /// These strings are the exact values Evaluate returns, so renaming one changes what every
        /// caller receives.
        /// </summary>
        public const string BillNotPaid = "billNotPaid";
        public const string CurrencyNotEur = "currencyNotEur";
        public const string LinesRequired = "linesRequired";
        public const string LineInvalid = "lineInvalid";
        public const string VatRateNotAllowed = "vatRateNotAllowed";
        public const string DiscountUnsupported = "discountUnsupported";
        public const string DocumentIdInvalid = "documentIdInvalid";
        public const string CustomerMissing = "customerMissing";
        public const string CustomerCompanyRequired = "customerCompanyRequired";
        public const string CustomerSirenInvalid = "customerSirenInvalid";
        public const string CustomerSiretInvalid = "customerSiretInvalid";
        public const string CustomerAddressMissing = "customerAddressMissing";
        public const string CustomerAddressStreetRequired = "customerAddressStreetRequired";
        public const string CustomerAddressPostalCodeRequired = "customerAddressPostalCodeRequired";
        public const string CustomerAddressCityRequired = "customerAddressCityRequired";
        public const string CustomerAddressCountryNotFrance = "customerAddressCountryNotFrance";
    }
}
