/*
 * Translates between e-invoicing domain records and the JSON shapes exchanged with the UI host
 * over the bridge. Outbound, compliance, legal, PDP and identity-verification records are
 * projected into anonymous objects, and Ok serializes them into a BridgeInvokeResponse using the
 * shared bridge JSON options. Failed Results become Fail responses that carry only the error text.
 * Inbound, the TryRead methods pull string properties from an invoke payload through ReadString,
 * and BuildLegalInformation merges the parsed LegalSaveFields into a new or existing
 * MetaOrgLegalInformation. The class keeps no state, so its methods can be called in any order.
 */
namespace ValnoNor.ClientsV2.ClientLib.Einvoicing;

using System;
using System.Collections.Generic;
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Settings;
using ValnoNor.ClientsV2.UiBridge;
using PelvaVo.Data;
using PelvaVo.Models;
using PelvaVo.Types;

/// <summary>
/// Mapping and parsing for ClientsV2 e-invoicing bridge payloads — no SignalR or auth (unit-testable).
/// </summary>
public static class ClientsV2EInvoicingComplianceMapper
{
    /// <summary>
    /// Serialize compliance for the UI host.
    /// </summary>
    public static object MapCompliancePayload(
        EInvoicingCompliance compliance,
        IReadOnlyList<string> allowedCountries,
        string? fallbackOrgName)
    {
        // fallbackOrgName may be null; it is only passed through to MapLegalPayload.
        ArgumentNullException.ThrowIfNull(compliance);
        ArgumentNullException.ThrowIfNull(allowedCountries);

        // A blank MetadataJson becomes the empty JSON object "{}", so the host always gets object
        // text. A blank MandateSystemStatus becomes null rather than empty, and missing LegalInfo
        // stays null.
        return new
        {
            Id = compliance.Id?.ToString(),
            CountryIsoCode = compliance.CountryIsoCode ?? string.Empty,
            compliance.IsSetupComplete,
            NextStep = compliance.NextStep ?? string.Empty,
            MetadataJson = string.IsNullOrWhiteSpace(compliance.MetadataJson)
                ? "{}"
                : compliance.MetadataJson,
            LegalInfo = compliance.LegalInfo is null ? null : MapLegalPayload(compliance.LegalInfo, allowedCountries, fallbackOrgName),
            MandateSystemStatus = string.IsNullOrWhiteSpace(compliance.MandateSystemStatus)
                ? null
                : compliance.MandateSystemStatus,
            compliance.HasDurableSubmission,
            compliance.RequiresSupportIntervention,
        };
    }

    /// <summary>
    /// Serialize real MetaOrg-backed legal information for billing identity.
    /// </summary>
    public static object MapLegalPayload(
        MetaOrgLegalInformation info,
        IReadOnlyList<string> allowedCountries,
        string? fallbackOrgName)
    {
        ArgumentNullException.ThrowIfNull(info);
        ArgumentNullException.ThrowIfNull(allowedCountries);

        // Normalizing to empty here means the parse helpers below always receive a non-null
        // string.
        var registrationNumber = info.RegistrationNumber ?? string.Empty;
        var siret = info.Siret ?? string.Empty;
        // With no explicit Siret, one is derived from the registration number by the legacy
        // parser.
        if (string.IsNullOrWhiteSpace(siret))
        {
            siret = ClientsV2LegalRegistrationNumber.ParseLegacySiretDigits(registrationNumber);
        }

        // Only the first address is surfaced. For an empty list FirstOrDefault gives null, and
        // each address field below then falls back to an empty string.
        var address = System.Linq.Enumerable.FirstOrDefault(info.Addresses);

        // OrgName falls back to fallbackOrgName, then to empty. Siren is always derived from the
        // registration number. OrgType is sent as its enum name, and IsSupported is always true on
        // this path.
        return new
        {
            OrgName = string.IsNullOrWhiteSpace(info.OrgName) ? fallbackOrgName ?? string.Empty : info.OrgName,
            RegistrationNumber = registrationNumber,
            RegistrationCountry = info.RegistrationCountry ?? string.Empty,
            VatNumber = info.VatNumber ?? string.Empty,
            Siren = ClientsV2LegalRegistrationNumber.ParseSirenDigits(registrationNumber),
            Siret = siret,
            OrgType = info.OrgType.ToString(),
            info.InformationVerified,
            AddressLine1 = address?.RoadName ?? string.Empty,
            AddressComplement = address?.Complement ?? string.Empty,
            City = address?.City ?? string.Empty,
            PostalCode = address?.ZipCode ?? string.Empty,
            AddressCountry = address?.Country ?? string.Empty,
            CountrySubentity = address?.CountrySubentity ?? string.Empty,
            AllowedCountries = allowedCountries,
            IsSupported = true,
        };
    }

    /// <summary>
    /// Map <see cref="Result{TValue,TError}"/> to bridge invoke response.
    /// </summary>
    public static BridgeInvokeResponse MapResult(
        string correlationId,
        Result<EInvoicingCompliance, string> result,
        IReadOnlyList<string> allowedCountries,
        string? fallbackOrgName)
    {
        ArgumentNullException.ThrowIfNull(result);

        // On error no payload is built, so allowedCountries and fallbackOrgName are not used.
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        return Ok(correlationId, MapCompliancePayload(result.Value, allowedCountries, fallbackOrgName));
    }

    /// <summary>
    /// Parse required <c>stepId</c> from <c>completeSetupStep</c> invoke payload.
    /// </summary>
    public static Result<string, string> TryReadCompleteStepId(JsonElement? payload)
    {
        // Rejects both a null payload and any non-object JSON value, such as an array or a string.
        if (payload is not { ValueKind: JsonValueKind.Object } el)
        {
            return Result<string, string>.AsError("Payload required.");
        }

        // ReadString yields null for a missing or non-string property, so {"stepId": 5} fails with
        // "stepId is required.", as does a whitespace-only value. An accepted value is returned
        // untrimmed.
        var stepId = ReadString(el, "stepId");
        if (string.IsNullOrWhiteSpace(stepId))
        {
            return Result<string, string>.AsError("stepId is required.");
        }

        return Result<string, string>.AsValue(stepId);
    }

    /// <summary>
    /// Parsed legal form fields from <c>saveLegalInfo</c> invoke payload (PDP fields are on a separate bridge action).
    /// </summary>
    public sealed class LegalSaveFields
    {
        /// <summary>
        /// Although required by the initializer, TryReadLegalSaveFields sets this and
        /// RegistrationCountry to an empty string when they are absent, so consumers cannot assume
        /// they are non-empty.
        /// </summary>
        public required string OrgName { get; init; }

        public required string RegistrationCountry { get; init; }

        public string? RegistrationNumber { get; init; }

        public string? Siren { get; init; }

        public string? VatNumber { get; init; }

        public string? Siret { get; init; }

        /// <summary>
        /// Kept as raw text; BuildLegalInformation applies it only when it parses as an OrgType.
        /// </summary>
        public string? OrgTypeRaw { get; init; }

        public string? AddressLine1 { get; init; }

        public string? AddressComplement { get; init; }

        public string? City { get; init; }

        public string? PostalCode { get; init; }

        public string? AddressCountry { get; init; }

        public string? CountrySubentity { get; init; }

        /// <summary>
        /// Optional PDP/DGFIP user attestation.
        /// </summary>
        public string? VatStatus { get; init; }
    }

    /// <summary>
    /// Parse <c>saveLegalInfo</c> payload: organisation identity and address.
    /// </summary>
    public static Result<LegalSaveFields, string> TryReadLegalSaveFields(JsonElement? payload)
    {
        if (payload is not { ValueKind: JsonValueKind.Object } el)
        {
            return Result<LegalSaveFields, string>.AsError("Payload required.");
        }

        // No validation or trimming happens here. Absent or non-string properties become null,
        // which matters downstream: in BuildLegalInformation a null address field keeps the stored
        // value, while an empty string overwrites it.
        var fields = new LegalSaveFields
        {
            OrgName = ReadString(el, "orgName") ?? string.Empty,
            RegistrationCountry = ReadString(el, "registrationCountry") ?? string.Empty,
            RegistrationNumber = ReadString(el, "registrationNumber"),
            Siren = ReadString(el, "siren"),
            VatNumber = ReadString(el, "vatNumber"),
            Siret = ReadString(el, "siret"),
            OrgTypeRaw = ReadString(el, "orgType"),
            AddressLine1 = ReadString(el, "addressLine1"),
            AddressComplement = ReadString(el, "addressComplement"),
            City = ReadString(el, "city"),
            PostalCode = ReadString(el, "postalCode"),
            AddressCountry = ReadString(el, "addressCountry"),
            CountrySubentity = ReadString(el, "countrySubentity"),
            VatStatus = ReadString(el, "vatStatus"),
        };

        return Result<LegalSaveFields, string>.AsValue(fields);
    }

    /// <summary>
    /// True when PDP/DGFIP block applies (France registration).
    /// </summary>
    public static bool ShouldLoadOrgPdpInfo(string registrationCountry)
    {
        // True only when canonicalization succeeds and yields exactly "fr"; a failed
        // canonicalization returns false.
        return AllowedCountryConfiguration.TryCanonicalizeRegistrationCountry(registrationCountry, out var canonical) &&
               canonical == "fr";
    }

    /// <summary>
    /// Canonical VAT status string from payload or null.
    /// </summary>
    public static string? NormalizeVatStatus(string? vatStatus)
    {
        // For example, "  X " becomes "X" and a blank or null value becomes null. The value is not
        // checked against any set of known statuses.
        return string.IsNullOrWhiteSpace(vatStatus) ? null : vatStatus.Trim();
    }

    /// <summary>
    /// Build the dedicated legal editor PDP block (from existing org PDP when France).
    /// </summary>
    public static object? MapEditorPdpInfo(
        bool isFrance,
        Result<OrgPdpInfo, string>? pdpResult)
    {
        // Returns null outside France or when the PDP lookup is missing or failed, so the editor
        // gets no block at all.
        if (!isFrance || pdpResult is null || pdpResult.IsError)
        {
            return null;
        }

        var pdp = pdpResult.Value;
        // RequiresVatStatus is true when the stored PDP record has no VatStatus yet; a blank
        // footer is sent as null.
        return new
        {
            IsFrance = true,
            RequiresVatStatus = string.IsNullOrWhiteSpace(pdp.VatStatus),
            TemplateFooter = string.IsNullOrWhiteSpace(pdp.TemplateFooter) ? null : pdp.TemplateFooter,
        };
    }

    /// <summary>
    /// Exact, case-sensitive match; a null info or a null VatStatus gives false.
    /// </summary>
    public static bool IsFranchiseTaxLocked(OrgPdpInfo? info)
    {
        return info?.VatStatus == "FranchiseEnBase";
    }

    public static object? MapOrgPdpInfoLoadPayload(
        bool isFrance,
        Result<OrgPdpInfo, string>? pdpResult)
    {
        // Unlike MapEditorPdpInfo, this always returns an object. With isFrance true but a failed
        // lookup it reports IsFrance true and RequiresVatStatus false.
        if (!isFrance || pdpResult is null || pdpResult.IsError)
        {
            return new
            {
                IsFrance = isFrance,
                RequiresVatStatus = false,
                TemplateFooter = (string?)null,
            };
        }

        var pdp = pdpResult.Value;
        return new
        {
            IsFrance = true,
            RequiresVatStatus = string.IsNullOrWhiteSpace(pdp.VatStatus),
            TemplateFooter = string.IsNullOrWhiteSpace(pdp.TemplateFooter) ? null : pdp.TemplateFooter,
        };
    }

    public static MetaOrgLegalInformation BuildLegalInformation(
        LegalSaveFields fields,
        Guid metaOrgId,
        MetaOrgLegalInformation? existing)
    {
        ArgumentNullException.ThrowIfNull(fields);

        // Resolved once, before choosing the record, so the create and update branches store the
        // same values.
        var registrationNumber = ClientsV2LegalRegistrationNumber.ResolveRegistrationNumber(
            fields.RegistrationCountry,
            fields.RegistrationNumber,
            fields.Siren);
        var vat = ClientsV2LegalRegistrationNumber.ResolveVatNumber(fields.VatNumber);
        var siret = ClientsV2LegalRegistrationNumber.ResolvePrimarySiret(fields.RegistrationCountry, fields.Siret);

        // A new record defaults to OrgType.Company with an empty address list. An existing record
        // is mutated in place, and that same instance is returned.
        var record = existing ?? new MetaOrgLegalInformation
        {
            MetaOrgId = metaOrgId,
            OrgType = OrgType.Company,
            OrgName = fields.OrgName,
            RegistrationNumber = registrationNumber,
            RegistrationCountry = fields.RegistrationCountry,
            VatNumber = vat,
            Siret = siret,
            Addresses = [],
        };

        // Identity fields are overwritten unconditionally, so an empty orgName from the payload
        // replaces the stored name with an empty string.
        if (existing is not null)
        {
            record.OrgName = fields.OrgName;
            record.RegistrationNumber = registrationNumber;
            record.RegistrationCountry = fields.RegistrationCountry;
            record.VatNumber = vat;
            record.Siret = siret;
        }

        // Enum.TryParse here is case-sensitive and also accepts numeric text. Unparseable input
        // leaves the existing type, or Company for a new record.
        if (!string.IsNullOrWhiteSpace(fields.OrgTypeRaw) &&
            Enum.TryParse<OrgType>(fields.OrgTypeRaw, out var orgType))
        {
            record.OrgType = orgType;
        }

        // The address is touched only if at least one field is non-blank; an all-blank payload
        // leaves Addresses as they were.
        if (!string.IsNullOrWhiteSpace(fields.AddressLine1) ||
            !string.IsNullOrWhiteSpace(fields.City) ||
            !string.IsNullOrWhiteSpace(fields.AddressComplement) ||
            !string.IsNullOrWhiteSpace(fields.PostalCode) ||
            !string.IsNullOrWhiteSpace(fields.AddressCountry) ||
            !string.IsNullOrWhiteSpace(fields.CountrySubentity))
        {
            // Edits the first stored address in place, or creates one with a fresh Id.
            var address = System.Linq.Enumerable.FirstOrDefault(record.Addresses) ?? new CustomerAddress
            {
                Id = Guid.NewGuid(),
            };

            // The ?? keeps the stored value only for null. An empty string overwrites it, so city
            // "" with addressLine1 "x" sets City to "".
            address.RoadName = fields.AddressLine1 ?? address.RoadName;
            address.Complement = fields.AddressComplement ?? address.Complement;
            address.City = fields.City ?? address.City;
            address.ZipCode = fields.PostalCode ?? address.ZipCode;
            address.Country = fields.AddressCountry ?? address.Country;
            address.CountrySubentity = fields.CountrySubentity ?? address.CountrySubentity;

            // Stops the existing first address from being added again; only a newly created
            // address is appended.
            if (!record.Addresses.Contains(address))
            {
                record.Addresses.Add(address);
            }
        }

        return record;
    }

    public static object MapIdentityStartPayload(
        EInvoicingIdentityVerificationStart start,
        object? launch)
    {
        ArgumentNullException.ThrowIfNull(start);

        // VerificationUrl is emitted twice, under its own name and as redirectUrl. launch is
        // passed through unchanged and may be null.
        return new
        {
            Status = start.Status,
            start.VerificationUrl,
            redirectUrl = start.VerificationUrl,
            launch,
        };
    }

    public static object MapIdentityStatusPayload(
        EInvoicingIdentityVerificationStatus status)
    {
        ArgumentNullException.ThrowIfNull(status);

        return new
        {
            Status = status.Status,
            status.ErrorCode,
            status.ErrorReason,
        };
    }

    /// <summary>
    /// launch is optional and is forwarded into the start payload as is.
    /// </summary>
    public static BridgeInvokeResponse MapIdentityStartResult(
        string correlationId,
        Result<EInvoicingIdentityVerificationStart, string> result,
        object? launch = null)
    {
        ArgumentNullException.ThrowIfNull(result);

        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        return Ok(correlationId, MapIdentityStartPayload(result.Value, launch));
    }

    public static BridgeInvokeResponse MapIdentityStatusResult(
        string correlationId,
        Result<EInvoicingIdentityVerificationStatus, string> result)
    {
        ArgumentNullException.ThrowIfNull(result);

        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        return Ok(correlationId, MapIdentityStatusPayload(result.Value));
    }

    /// <summary>
    /// Returns null for a missing property and for any non-string kind, including a JSON null, a
    /// number or an object. Property lookup is case-sensitive.
    /// </summary>
    internal static string? ReadString(JsonElement el, string property)
    {
        return el.TryGetProperty(property, out var p) && p.ValueKind == JsonValueKind.String
            ? p.GetString()
            : null;
    }

    /// <summary>
    /// The payload is serialized right away into a JsonElement with the shared bridge options.
    /// ErrorCode is always null on success.
    /// </summary>
    internal static BridgeInvokeResponse Ok(string correlationId, object payload)
    {
        return new BridgeInvokeResponse(
            correlationId,
            Ok: true,
            Payload: JsonSerializer.SerializeToElement(payload, ClientsV2BridgeJson.Options),
            Error: null,
            ErrorCode: null);
    }

    /// <summary>
    /// Failure responses carry only the error text, with no payload and no ErrorCode.
    /// </summary>
    internal static BridgeInvokeResponse Fail(string correlationId, string error)
    {
        return new BridgeInvokeResponse(
            correlationId,
            Ok: false,
            Payload: null,
            Error: error,
            ErrorCode: null);
    }
}
