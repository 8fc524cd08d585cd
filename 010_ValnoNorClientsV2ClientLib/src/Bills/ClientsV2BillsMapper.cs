/*
 * Turns bill domain objects into anonymous objects that the SPA receives as JSON: filter options
 * for the bill explorer, a short home-list row, and the full bill-viewer payload. Status and
 * checkout-method choices get localized labels from the bootstrap's current language and icons
 * from ClientsV2BillComboIcons. The viewer payload takes its editing flags from
 * IsExternallyIssued, Status and the registration country, and it adds lifecycle events and
 * payment totals when a ledger is passed. Dates are shown in the selected namespace's timezone
 * through ToLocalDateString and LocalTodayIso, with a fallback when the zone is missing or
 * unknown.
 */
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using LorviZo.Models;
using PelvaVo.Data;
using PelvaVo.Extensions;
using PelvaVo.Models;
using PelvaVo.Services;
using PelvaVo.StaticLib;

namespace ValnoNor.ClientsV2.ClientLib.Bills;

/// <summary>Maps bill domain models into SPA JSON payloads.</summary>
public static class ClientsV2BillsMapper
{
    /// <summary>Status options offered for bills whose status can only be set manually.</summary>
    internal static readonly CustomerBillStatus[] ManualStatusOnlyOptions =
    [
        CustomerBillStatus.Unpaid,
        CustomerBillStatus.Paid
    ];

    /// <summary>
    /// Externally issued bills are exactly the ones whose status picker is narrowed to
    /// ManualStatusOnlyOptions.
    /// </summary>
    internal static bool IsManualStatusOnlyBill(CustomerBill bill) => bill.IsExternallyIssued;

    /// <summary>
    /// Lists every value of both enums, in enum order, each with its string name as the value, a
    /// localized label and an icon file, plus the localized "all bills" label under
    /// multipleOptions.
    /// </summary>
    public static object MapExplorerFilterOptions(ClientsV2ClientBootstrap bootstrap)
    {
        var language = bootstrap.Locales.CurrentLanguage;
        var locales = bootstrap.Locales.Repo;
        var statuses = Enum.GetValues<CustomerBillStatus>()
            .Select(s => new { value = s.ToString(), label = s.GetLocalName(language), icon = ClientsV2BillComboIcons.GetStatusIconFile(s) })
            .ToList();
        var checkoutMethods = Enum.GetValues<CustomerBillCheckoutMethod>()
            .Select(c => new { value = c.ToString(), label = c.GetLocalName(language), icon = ClientsV2BillComboIcons.GetCheckoutIconFile(c) })
            .ToList();
        return new
        {
            multipleOptions = locales.AllBillsSelector,
            statuses,
            checkoutMethods
        };
    }

    /// <summary>
    /// Any status not named here, including values added to the enum later, falls back to the same
    /// "void" tone as Void.
    /// </summary>
    public static string MapPriceTone(CustomerBillStatus status) => status switch
    {
        CustomerBillStatus.Draft => "draft",
        CustomerBillStatus.Unpaid => "warning",
        CustomerBillStatus.Paid => "success",
        CustomerBillStatus.Void => "void",
        _ => "void"
    };

    public static object MapHomeBillLite(CustomerBillLite bill, ClientsV2ClientBootstrap bootstrap)
    {
        var locales = bootstrap.Locales.Repo;
        // The null-conditional gives a null zone id when no namespace is selected, and the date
        // then stays unconverted.
        var namespaceTimeZone = bootstrap.Session.Data.SelectedNamespace?.TimeZoneId;
        var effectiveDateLocal = bill.EffectiveDate;
        if (!string.IsNullOrWhiteSpace(namespaceTimeZone))
        {
            try
            {
                var tzi = TimeZoneInfo.FindSystemTimeZoneById(namespaceTimeZone);
                // EffectiveDate is relabelled as UTC, whatever its Kind, before conversion, so the
                // stored value is taken to be a UTC instant.
                effectiveDateLocal = TimeZoneInfo.ConvertTimeFromUtc(
                    DateTime.SpecifyKind(bill.EffectiveDate, DateTimeKind.Utc),
                    tzi);
            }
            catch (TimeZoneNotFoundException)
            {
                // Keep the unconverted date when the namespace timezone is unknown.
            }
        }

        // Customer display: legal entity (ICompanyName.Company) wins over personal FirstName/LastName (IName).
        var company = TrimToNull(bill.Company);
        // Both names are trimmed and blank ones become null. For example, company "  A  " with
        // full name "B" gives subject "A" and sub "B". No company gives subject "B" and an empty
        // sub, and two blank names give "Guest/Unknown" with an empty sub.
        var personal = TrimToNull(bill.FullName);
        var subject = company ?? personal ?? "Guest/Unknown";
        string? sub = company is null ? string.Empty : (personal ?? string.Empty);

        return new
        {
            id = bill.Id.ToString(),
            customerId = bill.CustomerId.ToString(),
            subject,
            sub,
            easyId = $"ID: {bill.EasyId}",
            total = $"{bill.Total} {bill.CurrencyDenomination}",
            issuedLabel = effectiveDateLocal.ToString("D"),
            phone = bill.Phone ?? string.Empty,
            email = bill.Email ?? string.Empty,
            status = bill.Status.GetLocalName(locales.Language),
            priceTone = MapPriceTone(bill.Status)
        };
    }

    /// <summary>
    /// Whitespace-only input becomes null, so the ?? chains above skip it.
    /// </summary>
    private static string? TrimToNull(string? value)
        => string.IsNullOrWhiteSpace(value) ? null : value.Trim();

    /// <summary>
    /// Only the bill, templates and bootstrap are required. When the other arguments are null, the
    /// payload has no France-specific menu, no preflight codes, no credit notes, no lifecycle
    /// events and null paid/remaining labels. The current UTC time is used for today's date.
    /// </summary>
    public static object MapBillViewerLoad(
        CustomerBill bill,
        IReadOnlyList<BillTemplate> templates,
        ClientsV2ClientBootstrap bootstrap,
        string? registrationCountry = null,
        DateTime? utcNow = null,
        BusinessCustomer? customer = null,
        IReadOnlyList<IncomingCreditNote>? creditNotes = null,
        BillLifecycleLedgerResult? ledger = null)
    {
        var language = bootstrap.Locales.CurrentLanguage;
        var tz = bootstrap.Session.Data.SelectedNamespace?.TimeZoneId;

        // Externally issued bills can only move between Unpaid and Paid, so the status picker is
        // narrowed to those two options.
        var statuses = (IsManualStatusOnlyBill(bill)
                ? ManualStatusOnlyOptions
                : Enum.GetValues<CustomerBillStatus>())
            .Select(s => new { value = s.ToString(), label = s.GetLocalName(language), icon = ClientsV2BillComboIcons.GetStatusIconFile(s) })
            .ToList();
        var checkoutMethods = Enum.GetValues<CustomerBillCheckoutMethod>()
            .Select(c => new { value = c.ToString(), label = c.GetLocalName(language), icon = ClientsV2BillComboIcons.GetCheckoutIconFile(c) })
            .ToList();
        var templateOptions = templates
            .Select(t => new { value = t.Id.ToString(), label = t.Name })
            .ToList();

        // Whether the org is French drives the PDP menu visibility and, through the flag below,
        // submission and preflight.
        var isFrance = IsFranceOrg(registrationCountry);
        var isFreeneticsCustomer = isFrance;
        // Submission to the platform is offered only for French orgs, and only once the bill is
        // Paid.
        var canSubmitToPa = isFreeneticsCustomer && bill.Status == CustomerBillStatus.Paid;
        // Since IsManualStatusOnlyBill is exactly IsExternallyIssued, the first clause is always
        // true; in practice only a Void status turns editing off.
        var allowBillMetadataEdit = (!bill.IsExternallyIssued || IsManualStatusOnlyBill(bill))
            && bill.Status != CustomerBillStatus.Void;

        // An explicitly passed customer takes precedence over the one attached to the bill. Either
        // may be null, and then customerEmail is empty.
        var customerForPlatform = customer ?? bill.Customer;
        var pdpPreflightCodes = isFreeneticsCustomer
            ? ClientsV2SubmitToPaPreflight.Evaluate(bill, customerForPlatform)
            : Array.Empty<string>();
        // Credit notes can be linked at bill level only on bills issued here and already Unpaid or
        // Paid.
        var allowBillLevelCreditNoteLink = !bill.IsExternallyIssued
            && bill.Status is CustomerBillStatus.Unpaid or CustomerBillStatus.Paid;

        // The ledger's currency wins. Otherwise the normalized bill denomination is used, and the
        // raw denomination when normalization yields null.
        var currency = ledger?.CurrencyCode
            ?? CurrencyCodes.Normalize(bill.CurrencyDenomination)
            ?? bill.CurrencyDenomination;
        // Paid and remaining labels exist only when a ledger is supplied. They are null otherwise,
        // not zero.
        var totalPaidDisplay = ledger is null
            ? null
            : $"{CurrencyManager.ToDisplayFormatString(ledger.TotalPaid)} {currency}";
        var remainingDueDisplay = ledger is null
            ? null
            : $"{CurrencyManager.ToDisplayFormatString(ledger.RemainingDue)} {currency}";
        var settlementKindDisplay = (ledger?.SettlementKind ?? bill.SettlementKind).ToString();

        // Taking utcNow from the caller keeps currentDate reproducible.
        var utc = utcNow ?? DateTime.UtcNow;
        return new
        {
            document = new
            {
                id = bill.Id.ToString(),
                easyId = bill.EasyId,
                customerId = bill.CustomerId.ToString(),
                customerInfo = bill.CustomerInfo,
                customerEmail = customerForPlatform?.Email ?? string.Empty,
                status = bill.Status.ToString(),
                checkoutMethod = bill.CheckoutMethod.ToString(),
                defaultTemplateId = bill.DefaultTemplateId.ToString(),
                dueDateIso = bill.DueDate is { } due ? ToLocalDateString(due, tz) : null,
                totalLabel = $"{bill.TotalNoTax + bill.TaxAmount} {bill.CurrencyDenomination}",
                columnCount = bill.SoldProductsInformation.LineItems.Count,
            },
            templateOptions,
            statusOptions = statuses,
            checkoutMethodOptions = checkoutMethods,
            isExternallyIssued = bill.IsExternallyIssued,
            allowBillMetadataEdit,
            allowEditVatOrQuote = !bill.IsExternallyIssued,
            showSoftDeleteControls = !bill.IsExternallyIssued,
            showLineAddChrome = !bill.IsExternallyIssued,
            showLineRemoveControls = !bill.IsExternallyIssued,
            pdpMenuVisible = isFrance,
            isFreeneticsCustomer,
            canSubmitToPa,
            pdpPreflightCodes,
            currentDate = LocalTodayIso(tz, utc),
            creditNotes = (creditNotes ?? Array.Empty<IncomingCreditNote>())
                .Select(note => (object)ClientsV2IncomingCreditNotesMapper.MapRow(note, bootstrap))
                .ToList(),
            lifecycleEvents = (ledger?.Events ?? Array.Empty<BillLifecycleEventItem>())
                .Select(evt => MapLifecycleEvent(evt, currency, tz))
                .ToList(),
            totalPaidLabel = totalPaidDisplay,
            remainingDueLabel = remainingDueDisplay,
            settlementKind = settlementKindDisplay,
            allowBillLevelCreditNoteLink,
        };
    }

    /// <summary>
    /// The event's own currency is used when present, and the bill-level currency is passed in as
    /// the fallback.
    /// </summary>
    private static object MapLifecycleEvent(
        BillLifecycleEventItem evt,
        string fallbackCurrency,
        string? timeZoneId)
    {
        var metadata = ParseMetadata(evt.MetadataJson);
        string? providerStatusCode = null;
        // A provider status code is filled only when provider JSON is present and parses to France
        // PDP provider information. Other provider types leave it null.
        if (!string.IsNullOrWhiteSpace(evt.ManagedProviderInformationJson))
        {
            using var doc = System.Text.Json.JsonDocument.Parse(evt.ManagedProviderInformationJson);
            if (BillLifecycleProviderInformation.Parse(evt.SourceKind, doc)
                is FrancePdpLifecycleProviderInformation pdpInfo)
            {
                providerStatusCode = pdpInfo.StatusCode;
            }
        }
        // Events without an amount get a null amount label, not "0".
        var currencyCode = evt.CurrencyCode ?? fallbackCurrency;
        return new
        {
            id = evt.Id.ToString(),
            kind = evt.Kind.ToString(),
            sourceKind = evt.SourceKind.ToString(),
            amountLabel = evt.Amount is { } amount ? $"{CurrencyManager.ToDisplayFormatString(amount)} {currencyCode}" : null,
            dateLabel = ToLocalDateString(evt.OccurredAt, timeZoneId),
            localeKey = metadata.LocaleKey,
            providerStatusCode,
            note = metadata.Note,
            isDeletable = evt.IsDeletable,
        };
    }

    private static BillLifecycleEventMetadata ParseMetadata(string? json)
    {
        // Missing or blank metadata yields an empty locale key rather than an exception.
        if (string.IsNullOrWhiteSpace(json)) return new BillLifecycleEventMetadata { LocaleKey = string.Empty };
        using var doc = System.Text.Json.JsonDocument.Parse(json);
        return BillLifecycleEventMetadata.Parse(doc);
    }

    /// <summary>
    /// The country must canonicalize successfully and equal "fr", so null or unrecognized input
    /// returns false.
    /// </summary>
    internal static bool IsFranceOrg(string? registrationCountry) =>
        AllowedCountryConfiguration.TryCanonicalizeRegistrationCountry(registrationCountry, out var canonical) &&
        canonical == "fr";

    /// <summary>Formats a UTC DateTime as a date string (yyyy-MM-dd) in the given IANA timezone.</summary>
    internal static string ToLocalDateString(DateTime utcInstant, string? timeZoneId)
    {
        // The input is relabelled as UTC without shifting it. A blank zone id, or one the system
        // cannot find, gives the UTC calendar date. For example, 23:30 UTC shown in a zone at
        // UTC+2 gives the next day's date, while the fallback keeps the same day.
        var utc = DateTime.SpecifyKind(utcInstant, DateTimeKind.Utc);
        if (string.IsNullOrWhiteSpace(timeZoneId))
            return utc.ToString("yyyy-MM-dd");

        try
        {
            var tzi = TimeZoneInfo.FindSystemTimeZoneById(timeZoneId);
            var localDt = TimeZoneInfo.ConvertTimeFromUtc(utc, tzi);
            return localDt.ToString("yyyy-MM-dd");
        }
        catch (TimeZoneNotFoundException)
        {
            return utc.ToString("yyyy-MM-dd");
        }
    }

    /// <summary>
    /// Today in the org's IANA timezone as <c>yyyy-MM-dd</c> for the V2 date fields default.
    /// Uses <see cref="DateOnly.FromDateTime"/> so fields receive a date-only value
    /// (not invalid <c>yyyy-MM-dd HH:mm:ss</c> for <c>input type=date</c>).
    /// </summary>
    internal static string LocalTodayIso(string? timeZoneId, DateTime utcNow)
    {
        // A blank zone id, or one that cannot be found or is invalid, falls back to Europe/Paris,
        // so this always returns a date.
        var tzId = string.IsNullOrWhiteSpace(timeZoneId) ? "Europe/Paris" : timeZoneId!;
        TimeZoneInfo tzi;
        try
        {
            tzi = TimeZoneInfo.FindSystemTimeZoneById(tzId);
        }
        catch (TimeZoneNotFoundException)
        {
            tzi = TimeZoneInfo.FindSystemTimeZoneById("Europe/Paris");
        }
        catch (InvalidTimeZoneException)
        {
            tzi = TimeZoneInfo.FindSystemTimeZoneById("Europe/Paris");
        }

        // A UTC input is used as is, and any other Kind goes through ToUniversalTime, which treats
        // Local and Unspecified values as local machine time.
        var local = TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(utcNow.Kind == DateTimeKind.Utc ? utcNow : utcNow.ToUniversalTime(), DateTimeKind.Utc), tzi);
        // The invariant culture keeps ASCII digits and hyphens regardless of the server culture,
        // which an input of type date requires.
        return DateOnly.FromDateTime(local).ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
    }
}
