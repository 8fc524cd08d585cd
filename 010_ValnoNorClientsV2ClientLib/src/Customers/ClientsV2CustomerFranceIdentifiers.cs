/*
 * Forwards optional SIREN/SIRET canonicalization to the shared library, and turns customer,
 * address, log and drive-file models into anonymous objects for callers. The mappers are static
 * and share no state. MapCustomerDetail runs MapAddress over every address, and MapAddress and
 * MapCustomerLite each build a newline-joined display string through a private helper. Most
 * optional strings become empty strings rather than null.
 */
using PelvaVo.Data;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Customers;

/// <summary>
/// France-only SIREN/SIRET inputs on clients v2 customers; canonicalization lives in the shared lib.
/// </summary>
public static class ClientsV2CustomerFranceIdentifiers
{
    public const string ValidationFailedEvent = "clientsv2.customers.france_identifiers.validation_failed";

    /// <summary>
    /// Passes both raw values straight to FrenchBusinessIdentifiers with no trimming or null
    /// handling, so callers get exactly what that call accepts or rejects.
    /// </summary>
    public static Result<(string, string), string> CanonicalizeOptionalPair(string siren, string siret)
        => FrenchBusinessIdentifiers.CanonicalizeOptionalSirenSiret(siren, siret);
}

public static class ClientsV2CustomersMapper
{
    /// <summary>
    /// When CompanyName is non-null, detailName shows the company and detailCompany shows the
    /// display name. For example, company "Acme" with display name "Jo" gives detailName "Acme" and
    /// detailCompany "Jo". With no company, detailName is "Jo" and detailCompany is empty. An empty
    /// but non-null company name counts as present here, whereas BuildListingDisplayInfo skips
    /// blank values.
    /// </summary>
    public static object MapCustomerLite(PelvaVo.Models.BusinessCustomerLite customer)
    {
        return new
        {
            id = customer.Id.ToString(),
            displayName = customer.DisplayName,
            email = customer.Email ?? string.Empty,
            phoneNumber = customer.Phone ?? string.Empty,
            companyName = customer.CompanyName ?? string.Empty,
            detailName = customer.CompanyName ?? customer.DisplayName,
            detailCompany = customer.CompanyName is null ? string.Empty : customer.DisplayName,
            displayInfo = BuildListingDisplayInfo(customer),
        };
    }

    /// <summary>
    /// displayName is built from first and last name with Trim. FirstName "Ann" with a null
    /// LastName interpolates to "Ann " and ends as "Ann", and two nulls give "". Neither the
    /// company name nor HideNameWhenCompanyPresent affects it; those are passed through for the
    /// caller to apply.
    /// </summary>
    public static object MapCustomerDetail(PelvaVo.Models.BusinessCustomer customer, ValnoNor.ClientsV2.ClientLib.Bootstrap.ClientsV2ClientBootstrap bootstrap)
    {
        // GenerateInfo needs the locale repository, so this mapper takes the bootstrap and not
        // just the model.
        var locales = bootstrap.Locales.Repo;
        return new
        {
            id = customer.Id.ToString(),
            firstName = customer.FirstName ?? string.Empty,
            lastName = customer.LastName ?? string.Empty,
            email = customer.Email ?? string.Empty,
            phoneNumber = customer.PhoneNumber ?? string.Empty,
            companyName = customer.CompanyName ?? string.Empty,
            hideNameWhenCompanyPresent = customer.HideNameWhenCompanyPresent,
            additionalInformation = customer.AdditionalInformation ?? string.Empty,
            notes = customer.Notes ?? string.Empty,
            sirenFrance = customer.SirenFrance ?? string.Empty,
            siretFrance = customer.SiretFrance ?? string.Empty,
            vatNumber = customer.VatNumber ?? string.Empty,
            isGuestCustomer = customer.IsGuestCustomer,
            displayName = $"{customer.FirstName} {customer.LastName}".Trim(),
            displayInfo = customer.GenerateInfo(locales),
            addresses = customer.Addresses.Select(MapAddress).ToList(),
        };
    }

    public static object MapAddress(PelvaVo.Models.CustomerAddress address)
    {
        return new
        {
            id = address.Id.ToString(),
            roadName = address.RoadName ?? string.Empty,
            complement = address.Complement ?? string.Empty,
            zipCode = address.ZipCode ?? string.Empty,
            city = address.City ?? string.Empty,
            country = address.Country ?? string.Empty,
            countrySubentity = address.CountrySubentity ?? string.Empty,
            displayInfo = FormatAddressDisplay(address),
        };
    }

    /// <summary>
    /// dateUtcIso converts to UTC and uses the round-trip "O" format. A value of Unspecified kind
    /// is treated as local time by ToUniversalTime. dateDisplay keeps the stored kind unconverted
    /// and uses the current culture's short date and time.
    /// </summary>
    public static object MapCustomerLog(PelvaVo.Models.CustomerLog log)
    {
        return new
        {
            id = log.Id.ToString(),
            message = log.Message,
            dateUtcIso = log.Date.ToUniversalTime().ToString("O"),
            dateDisplay = log.Date.ToString("g"),
        };
    }

    /// <summary>
    /// The kind is sent both as its numeric value and as its enum name. strayFile may be null, in
    /// which case fileName and extension are empty.
    /// </summary>
    public static object MapDriveFile(PelvaVo.Models.CustomerDriveFile driveFile, PelvaVo.Models.StrayFile? strayFile)
    {
        return new
        {
            id = driveFile.Id.ToString(),
            kind = (int)driveFile.Kind,
            kindLabel = driveFile.Kind.ToString(),
            strayFileId = driveFile.StrayFileId?.ToString() ?? string.Empty,
            officeDriveFileId = driveFile.OfficeDriveFileId ?? string.Empty,
            fileRequestFormId = driveFile.FileRequestFormId ?? string.Empty,
            fileName = strayFile?.FileName ?? string.Empty,
            extension = strayFile?.Extension ?? string.Empty,
        };
    }

    /// <summary>
    /// The display name is always the first line, even when blank. Email and company are added only
    /// when they are not null or whitespace. For example, "Jo" with a null email and company "Acme"
    /// gives "Jo\nAcme".
    /// </summary>
    private static string BuildListingDisplayInfo(PelvaVo.Models.BusinessCustomerLite customerLite)
    {
        var parts = new List<string> { customerLite.DisplayName };
        if (!string.IsNullOrWhiteSpace(customerLite.Email))
        {
            parts.Add(customerLite.Email);
        }

        if (!string.IsNullOrWhiteSpace(customerLite.CompanyName))
        {
            parts.Add(customerLite.CompanyName);
        }

        return string.Join('\n', parts);
    }

    /// <summary>
    /// Non-blank parts are joined by newlines in a fixed order: road, complement, zip, city,
    /// subentity, country. A road plus city "Lyon" with everything else blank yields two lines, and
    /// an all-blank address yields "".
    /// </summary>
    private static string FormatAddressDisplay(PelvaVo.Models.CustomerAddress address)
    {
        var parts = new List<string>();
        if (!string.IsNullOrWhiteSpace(address.RoadName))
        {
            parts.Add(address.RoadName);
        }

        if (!string.IsNullOrWhiteSpace(address.Complement))
        {
            parts.Add(address.Complement);
        }

        if (!string.IsNullOrWhiteSpace(address.ZipCode))
        {
            parts.Add(address.ZipCode);
        }

        if (!string.IsNullOrWhiteSpace(address.City))
        {
            parts.Add(address.City);
        }

        if (!string.IsNullOrWhiteSpace(address.CountrySubentity))
        {
            parts.Add(address.CountrySubentity);
        }

        if (!string.IsNullOrWhiteSpace(address.Country))
        {
            parts.Add(address.Country);
        }

        return string.Join('\n', parts);
    }
}
