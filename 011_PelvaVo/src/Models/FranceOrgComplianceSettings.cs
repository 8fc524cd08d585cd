/*
 * Top-level compliance settings for an organisation: country code, completion flag, next step and
 * the mandate snapshot. These map to and from protobuf, and the mandate is delegated to
 * FranceOrgComplianceMandateSnapshot.
 */
using ValnoNor.Proto;

namespace PelvaVo.Models;

public sealed class FranceOrgComplianceSettings
{
    public required string CountryIsoCode { get; init; }
    public required bool IsSetupComplete { get; init; }
    public required string NextStep { get; init; }
    public required FranceOrgComplianceMandateSnapshot Mandate { get; init; }

    public FranceOrgComplianceSettingsClass ToProto()
    {
        // The `?? string.Empty` guards cover strings that were set to null despite being required,
        // since a protobuf string field cannot hold null.
        return new FranceOrgComplianceSettingsClass
        {
            CountryIsoCode = CountryIsoCode ?? string.Empty,
            IsSetupComplete = IsSetupComplete,
            NextStep = NextStep ?? string.Empty,
            Mandate = Mandate.ToProto()
        };
    }

    public static FranceOrgComplianceSettings FromProto(FranceOrgComplianceSettingsClass proto)
    {
        ArgumentNullException.ThrowIfNull(proto);
        return new FranceOrgComplianceSettings
        {
            CountryIsoCode = proto.CountryIsoCode ?? string.Empty,
            IsSetupComplete = proto.IsSetupComplete,
            NextStep = proto.NextStep ?? string.Empty,
            Mandate = proto.Mandate is null
                ? FranceOrgComplianceMandateSnapshot.Empty
                : FranceOrgComplianceMandateSnapshot.FromProto(proto.Mandate)
        };
    }
}
