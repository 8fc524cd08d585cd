/*
 * Defines the e-invoicing setup step ids and the pure rules that choose an organization's next
 * step. Only France ("fr") gets a multi-step path: explanation, subscription, identity
 * verification, then PA mandate, with a reserved Peppol participant diverting to
 * pa-already-enrolled. Every other country completes on legal save. ResolveNextStep computes a
 * step from flags, ApplyPeppolParticipantReserved and ApplyMandateSubmitted adjust a stored step
 * from mandate data, and the TryAllow methods gate requests. Country codes are compared ordinally,
 * so callers must pass the lowercase canonical form.
 */
using PelvaVo.Models;
using PelvaVo.Types;

namespace PelvaVo.Data;

/// <summary>
/// Organization e-invoicing setup step identifiers (stored in <c>MetaOrg.EInvoicingNextStep</c>).
/// </summary>
public static class EInvoicingSetupSteps
{
	public const string Complete = "complete";

	/// <summary>France legal-complete; PA compliance guidance before subscribe.</summary>
	public const string PaExplanation = "pa-explanation";

	public const string FrSubscribe = "fr-subscribe";
	public const string IdentityVerification = "id-verification";
	public const string PaMandate = "pa-mandate";

	/// <summary>Org whose French Peppol participant is already reserved elsewhere.</summary>
	public const string PaAlreadyEnrolled = "pa-already-enrolled";

	public const string PeppolParticipantReservedErrorCode = "mandate.peppol_participant_reserved";

	/// <summary>
	/// IsMandateSubmittedOrBeyond trims the status but compares it ordinally, so "submitted" in
	/// lowercase does not count.
	/// </summary>
	public static readonly string[] MandateSubmittedStatuses =
	[
		"WaitingForApproval",
		"Submitted",
		"Reviewed",
		"Validated",
		"ResubmissionRequired",
	];

	public const string MandateActionRequiredErrorCode = "mandate.action_required";
	public const string MandateSupportInterventionRequiredErrorCode = "mandate.support_intervention_required";

	public const string UnknownSetupStepError = "Unknown e-invoicing setup step.";
	public const string FrancePaMandateMustBeSignedError = "France e-invoicing setup must be completed by signing the PA mandate.";
	public const string FranceSubscriptionRequiredError = "An active organization subscription is required before generating the PA mandate.";
	public const string FranceMandatePeppolParticipantReservedError = "French Peppol participant is already reserved.";
	public const string FranceMandateSupportInterventionRequiredError = "French mandate resubmission failed; technical support must intervene.";

	/// <summary>
	/// True for every code except "fr"; the comparison is case-sensitive, so "FR" also returns
	/// true.
	/// </summary>
	public static bool CompletesOnLegalSave(string countryIsoCode) =>
		countryIsoCode != AllowedCountryConfiguration.FranceCode;

	/// <summary>
	/// Conditions are checked in a fixed order and the first unmet one wins. For example, France,
	/// not complete, explanation acknowledged, subscription active and identity unverified gives
	/// id-verification.
	/// </summary>
	public static string ResolveNextStep(
		string countryIsoCode,
		bool isSetupComplete,
		bool subscriptionActive,
		bool explanationAcknowledged,
		bool peppolParticipantReserved = false,
		bool identityVerified = false)
	{
		if (isSetupComplete)
			return Complete;

		if (countryIsoCode != AllowedCountryConfiguration.FranceCode)
			return Complete;

		// Orgs with a reserved Peppol participant skip the remaining wizard steps.
		if (peppolParticipantReserved)
			return PaAlreadyEnrolled;

		if (!explanationAcknowledged)
			return PaExplanation;

		if (!subscriptionActive)
			return FrSubscribe;

		if (!identityVerified)
			return IdentityVerification;

		return PaMandate;
	}

	/// <summary>
	/// Either the do-not-process flag or the exact reserved error code marks the participant as
	/// reserved; a flag of false with a null code gives false.
	/// </summary>
	public static bool IsPeppolParticipantReserved(bool doNotProcess, string? lastErrorCode)
	{
		return doNotProcess || string.Equals(
			lastErrorCode,
			PeppolParticipantReservedErrorCode,
			StringComparison.Ordinal);
	}

	/// <summary>
	/// Moves a French org whose Peppol participant is reserved to <see cref="PaAlreadyEnrolled"/>
	/// in <see cref="MetaOrg.EInvoicingNextStep"/> without marking setup complete.
	/// </summary>
	public static string ApplyPeppolParticipantReserved(
		string currentNextStep,
		string countryIsoCode,
		bool isSetupComplete,
		bool doNotProcess,
		string? lastErrorCode)
	{
		// Leaves the step unchanged unless the participant is reserved, setup is incomplete and
		// the org is French.
		if (!IsPeppolParticipantReserved(doNotProcess, lastErrorCode) || isSetupComplete)
			return currentNextStep;

		if (countryIsoCode != AllowedCountryConfiguration.FranceCode)
			return currentNextStep;

		return PaAlreadyEnrolled;
	}

	public static bool IsMandateSubmittedOrBeyond(string? mandateSystemStatus)
	{
		// A null, empty or whitespace status never counts as submitted.
		return !string.IsNullOrWhiteSpace(mandateSystemStatus)
			&& MandateSubmittedStatuses.Contains(mandateSystemStatus.Trim(), StringComparer.Ordinal);
	}

	/// <summary>
	/// Moves onboarding from identity verification to PA mandate signing once the mandate
	/// status is submitted or beyond.
	/// </summary>
	public static string ApplyMandateSubmitted(
		string currentNextStep,
		string countryIsoCode,
		bool isSetupComplete,
		string? mandateSystemStatus)
	{
		if (isSetupComplete || countryIsoCode != AllowedCountryConfiguration.FranceCode)
			return currentNextStep;

		// Advances only from id-verification; any other current step is returned untouched.
		if (!string.Equals(currentNextStep, IdentityVerification, StringComparison.Ordinal))
			return currentNextStep;

		if (!IsMandateSubmittedOrBeyond(mandateSystemStatus))
			return currentNextStep;

		return PaMandate;
	}

	public static bool IsCompletionStep(string countryIsoCode, string stepId)
	{
		return countryIsoCode == AllowedCountryConfiguration.FranceCode
			&& string.Equals(stepId, PaMandate, StringComparison.Ordinal);
	}

	/// <summary>
	/// France onboarding is mandate-only; compliance explanation acknowledgement is allowed, completion step is not.
	/// </summary>
	public static VoidResult<string> TryAllowCompleteStep(
		string countryIsoCode,
		string stepId,
		bool isSetupComplete)
	{
		// A French organization may always acknowledge the PA explanation, even before setup
		// completes.
		if (countryIsoCode == AllowedCountryConfiguration.FranceCode
			&& string.Equals(stepId, PaExplanation, StringComparison.Ordinal))
			return VoidResult<string>.Success;

		// Every other step for France except pa-mandate, and every step for any other country, is
		// reported as unknown.
		if (!IsCompletionStep(countryIsoCode, stepId))
			return new VoidResult<string>(UnknownSetupStepError);

		// Completing pa-mandate is accepted only if setup is already complete, so this path never
		// marks setup complete itself.
		if (isSetupComplete)
			return VoidResult<string>.Success;

		return new VoidResult<string>(FrancePaMandateMustBeSignedError);
	}

	public static VoidResult<string> TryAllowMandatePdf(bool subscriptionActive)
	{
		if (subscriptionActive)
			return VoidResult<string>.Success;

		// Besides the message, the error carries the numeric code 15014.
		return new VoidResult<string>(FranceSubscriptionRequiredError, 15014);
	}

	/// <summary>
	/// A legal save never revokes existing completion; otherwise only non-French orgs become
	/// complete.
	/// </summary>
	public static bool ResolveIsSetupCompleteOnLegalSave(string countryIsoCode, bool existingIsComplete)
	{
		if (existingIsComplete)
			return true;

		return CompletesOnLegalSave(countryIsoCode);
	}
}
