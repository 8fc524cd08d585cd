/*
 * EF Core entity holding an organisation's legal identity: organisation type, name, registration
 * number and country, VAT and Siret numbers, a verification flag, and addresses stored as one
 * jsonb list. IsValidForPayments and ToProto both depend on AllowedCountryConfiguration, for the
 * country check and to canonicalise the country code before it is sent. ToProto omits blank
 * strings. FromProto copies values as given and falls back to Guid.Empty for an unparsable id.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using PelvaVo.Data;

namespace PelvaVo.Models;

public class MetaOrgLegalInformation
{
    /// <summary>
    /// The primary key is the organisation's id, so there is at most one row per organisation.
    /// </summary>
    [Key] public required Guid MetaOrgId { get; set; }
    public MetaOrg? MetaOrg { get; set; }
    [DefaultValue(false)] public bool InformationVerified { get; set; }
    public required OrgType OrgType { get; set; }
    public string? OrgName { get; set; }
    public string? RegistrationNumber { get; set; }
    [MaxLength(2)] public string? RegistrationCountry { get; set; }
    public string? VatNumber { get; set; }
    public string? Siret { get; set; }
    /// <summary>
    /// This value is computed on every read from RegistrationCountry and is never stored.
    /// </summary>
    public bool IsValidForPayments => AllowedCountryConfiguration.IsEnabledCountry(RegistrationCountry);

    public ValnoNor.Proto.MetaOrgLegalInformationClass ToProto()
    {
        var registrationCountry = RegistrationCountry;
        // When canonicalisation fails, the stored value is sent unchanged. Either way, the
        // RegistrationCountry property itself is not modified.
        if (AllowedCountryConfiguration.TryCanonicalizeRegistrationCountry(registrationCountry,
                out var canonicalCountry))
            registrationCountry = canonicalCountry;

        var proto = new ValnoNor.Proto.MetaOrgLegalInformationClass
        {
            MetaOrgId = MetaOrgId.ToString(), Verified = InformationVerified,
            OrgType = (int)OrgType
        };
        // Blank strings are skipped, so the matching proto fields keep their defaults.
        if (!string.IsNullOrWhiteSpace(OrgName)) proto.OrgName = OrgName;
        if (!string.IsNullOrWhiteSpace(RegistrationNumber)) proto.RegistrationNumber = RegistrationNumber;
        if (!string.IsNullOrWhiteSpace(registrationCountry)) proto.RegistrationCountry = registrationCountry;
        if (!string.IsNullOrWhiteSpace(VatNumber)) proto.VatNumber = VatNumber;
        if (!string.IsNullOrWhiteSpace(Siret)) proto.Siret = Siret;
        // A null address list is sent as an empty repeated field.
        proto.Addresses.AddRange((Addresses ?? new List<CustomerAddress>()).Select(x => x.ToProto()));
        return proto;
    }

    public static MetaOrgLegalInformation FromProto(ValnoNor.Proto.MetaOrgLegalInformationClass proto)
    {
        return new MetaOrgLegalInformation
        {
            MetaOrgId = Guid.TryParse(proto.MetaOrgId, out var id) ? id : Guid.Empty,
            InformationVerified = proto.Verified,
            OrgType = (OrgType)proto.OrgType,
            OrgName = proto.OrgName,
            RegistrationNumber = proto.RegistrationNumber,
            RegistrationCountry = proto.RegistrationCountry,
            VatNumber = proto.VatNumber,
            Siret = proto.Siret,
            Addresses = proto.Addresses.Select(CustomerAddress.FromProto).ToList()
        };
    }

    /// <summary>
    /// The whole address list is serialised into a single PostgreSQL jsonb column rather than a
    /// separate table.
    /// </summary>
    [Column(TypeName = "jsonb")] public List<CustomerAddress> Addresses { get; set; } = new();
}
