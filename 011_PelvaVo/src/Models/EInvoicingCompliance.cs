/*
 * Holds the e-invoicing setup state for one country code and maps it to and from its protobuf
 * message. Optional fields are written only when they have a value, and FromProto turns empty or
 * whitespace strings back into null. Two small types carry the status of starting and of checking
 * an identity verification.
 */
using ValnoNor.Proto;

namespace PelvaVo.Models;

public sealed class EInvoicingCompliance
{
	public Guid? Id { get; init; }

	public required string CountryIsoCode { get; init; }

	public required bool IsSetupComplete { get; init; }

	public required string NextStep { get; init; }

	public required string MetadataJson { get; init; }

	public MetaOrgLegalInformation? LegalInfo { get; init; }

	public string? MandateSystemStatus { get; init; }

	public bool? HasDurableSubmission { get; init; }

	public string? IdentityVerificationStatus { get; init; }

	public bool RequiresSupportIntervention { get; init; }

	public EInvoicingComplianceClass ToProto()
	{
		EInvoicingComplianceClass proto = new()
		{
			CountryIsoCode = CountryIsoCode,
			IsSetupComplete = IsSetupComplete,
			NextStep = NextStep,
			MetadataJson = MetadataJson
		};

		// Id is sent as its string form; FromProto parses it back and throws on a non-empty value
		// that is not a GUID.
		if (Id is not null)
			proto.Id = Id.Value.ToString();
		if (LegalInfo is not null)
			proto.LegalInfo = LegalInfo.ToProto();
		// Whitespace-only strings are left unset, so after a round trip they come back as null.
		if (!string.IsNullOrWhiteSpace(MandateSystemStatus))
			proto.MandateSystemStatus = MandateSystemStatus;
		// Set only when known, so the message can tell unset apart from false.
		if (HasDurableSubmission is { } hasDurableSubmission)
			proto.HasDurableSubmission = hasDurableSubmission;
		if (!string.IsNullOrWhiteSpace(IdentityVerificationStatus))
			proto.IdentityVerificationStatus = IdentityVerificationStatus;
		proto.RequiresSupportIntervention = RequiresSupportIntervention;

		return proto;
	}

	public static EInvoicingCompliance FromProto(EInvoicingComplianceClass proto)
	{
		// MetadataJson falls back to "{}" when the message holds null, keeping the required
		// property non-null.
		return new EInvoicingCompliance
		{
			Id = string.IsNullOrWhiteSpace(proto.Id) ? null : Guid.Parse(proto.Id),
			CountryIsoCode = proto.CountryIsoCode,
			IsSetupComplete = proto.IsSetupComplete,
			NextStep = proto.NextStep,
			MetadataJson = proto.MetadataJson ?? "{}",
			LegalInfo = proto.LegalInfo is null
				? null
				: MetaOrgLegalInformation.FromProto(proto.LegalInfo),
			MandateSystemStatus = string.IsNullOrWhiteSpace(proto.MandateSystemStatus)
				? null
				: proto.MandateSystemStatus,
			HasDurableSubmission = proto.HasDurableSubmission switch { true => true, false => false, _ => null },
			IdentityVerificationStatus = string.IsNullOrWhiteSpace(proto.IdentityVerificationStatus)
				? null
				: proto.IdentityVerificationStatus,
			RequiresSupportIntervention = proto.RequiresSupportIntervention
		};
	}
}

public sealed class EInvoicingIdentityVerificationStart
{
	public required string Status { get; init; }

	public string? VerificationUrl { get; init; }
}

public sealed class EInvoicingIdentityVerificationStatus
{
	public required string Status { get; init; }

	public string? ErrorCode { get; init; }

	public string? ErrorReason { get; init; }
}
