/*
 * Validates and normalizes French SIREN and SIRET numbers. After trimming, each must be all ASCII
 * digits of an exact length, and a SIRET paired with a SIREN must start with it. Failures come
 * back as Result error messages rather than exceptions. TryExtractSirenDigits reads a SIREN from
 * the combined registration field, which may hold a "SIREN:" prefix, a legacy "SIRET:" prefix or
 * bare digits.
 */
using PelvaVo.Types;

namespace PelvaVo.Data;

/// <summary>
/// French business identifier normalization for PA legal payloads.
/// SIREN is the 9-digit legal entity identifier; SIRET adds a 5-digit establishment suffix.
/// </summary>
public static class FrenchBusinessIdentifiers
{
	public const int SirenLength = 9;
	public const int SiretLength = 14;

	public const string SirenRegistrationPrefix = "SIREN:";

	/// <summary>Legacy accounts may still store SIRET in the combined registration field.</summary>
	public const string LegacySiretRegistrationPrefix = "SIRET:";

	/// <summary>
	/// Puts a space after the prefix, as in "SIREN: 123456789"; the digits are not validated here.
	/// TryExtractSirenDigits trims the space when reading the value back.
	/// </summary>
	public static string FormatSirenRegistrationNumber(string sirenDigits) =>
		$"{SirenRegistrationPrefix} {sirenDigits}";

	public static Result<string, string> CanonicalizeSiren(string? siren) =>
		CanonicalizeIdentifier(siren, "SIREN", SirenLength);

	public static Result<string, string> CanonicalizeSiret(string? siret) =>
		CanonicalizeIdentifier(siret, "SIRET", SiretLength);

	/// <summary>
	/// Validates SIRET format and that its first nine digits match the supplied SIREN.
	/// </summary>
	public static Result<string, string> CanonicalizeSiretForSiren(string? siret, string siren)
	{
		Result<string, string> siretResult = CanonicalizeSiret(siret);
		if (siretResult.IsError)
			return siretResult;

		if (!siretResult.Value.StartsWith(siren, StringComparison.Ordinal))
			return Result<string, string>.AsError("SIRET must start with the same 9 digits as SIREN.");

		return siretResult;
	}

	/// <summary>
	/// A blank input is skipped and comes back as null. When both values are present, the SIRET
	/// must match the SIREN; otherwise the SIRET is checked alone. The first error is returned with
	/// its debug code.
	/// </summary>
	public static Result<(string? Siren, string? Siret), string> CanonicalizeOptionalSirenSiret(
		string? siren,
		string? siret)
	{
		string? canonicalSiren = null;
		if (!string.IsNullOrWhiteSpace(siren))
		{
			Result<string, string> sirenResult = CanonicalizeSiren(siren);
			if (sirenResult.IsError)
				return Result<(string? Siren, string? Siret), string>.AsError(
					sirenResult.Error,
					sirenResult.DebugCode);

			canonicalSiren = sirenResult.Value;
		}

		string? canonicalSiret = null;
		if (!string.IsNullOrWhiteSpace(siret))
		{
			Result<string, string> siretResult = canonicalSiren is null
				? CanonicalizeSiret(siret)
				: CanonicalizeSiretForSiren(siret, canonicalSiren);

			if (siretResult.IsError)
				return Result<(string? Siren, string? Siret), string>.AsError(
					siretResult.Error,
					siretResult.DebugCode);

			canonicalSiret = siretResult.Value;
		}

		return Result<(string? Siren, string? Siret), string>.AsValue((canonicalSiren, canonicalSiret));
	}

	public static Result<string, string> TryExtractSirenDigits(string? registrationNumber)
	{
		if (string.IsNullOrWhiteSpace(registrationNumber))
			return Result<string, string>.AsError("SIREN is required.");

		string trimmed = registrationNumber.Trim();
		string payload = trimmed;

		// Prefix matching ignores case, so "siren:" is also accepted.
		if (trimmed.StartsWith(SirenRegistrationPrefix, StringComparison.OrdinalIgnoreCase))
		{
			payload = trimmed[SirenRegistrationPrefix.Length..];
			return CanonicalizeSiren(payload);
		}

		if (trimmed.StartsWith(LegacySiretRegistrationPrefix, StringComparison.OrdinalIgnoreCase))
		{
			payload = trimmed[LegacySiretRegistrationPrefix.Length..];
			// If the legacy payload is not a valid 14-digit SIRET, it is retried as a SIREN, so
			// "SIRET: 123456789" still yields 123456789.
			Result<string, string> legacySiret = CanonicalizeSiret(payload);
			if (legacySiret.IsError)
				return CanonicalizeSiren(payload.Trim());

			// A valid SIRET yields its first nine digits; for example, 12345678900012 gives
			// 123456789.
			return CanonicalizeSiren(legacySiret.Value[..SirenLength]);
		}

		string bareDigits = payload.Trim();
		// Unprefixed input of 14 characters is treated as a SIRET and reduced to its SIREN. Any
		// other length is validated as a SIREN, so it fails unless it is nine digits.
		if (bareDigits.Length == SiretLength)
		{
			Result<string, string> siretResult = CanonicalizeSiret(bareDigits);
			if (siretResult.IsError)
				return siretResult;

			return CanonicalizeSiren(siretResult.Value[..SirenLength]);
		}

		return CanonicalizeSiren(bareDigits);
	}

	static Result<string, string> CanonicalizeIdentifier(string? value, string label, int requiredLength)
	{
		if (string.IsNullOrWhiteSpace(value))
			return Result<string, string>.AsError($"{label} is required.");

		string trimmed = value.Trim();
		// The digit check runs before the length check, so "12a" reports non-digits rather than a
		// wrong length.
		if (!IsAllAsciiDigits(trimmed))
			return Result<string, string>.AsError($"{label} must contain only digits.");

		if (trimmed.Length != requiredLength)
			return Result<string, string>.AsError($"{label} must be exactly {requiredLength} digits.");

		return Result<string, string>.AsValue(trimmed);
	}

	static bool IsAllAsciiDigits(string value)
	{
		foreach (char c in value)
		{
			// char.IsAsciiDigit rejects non-ASCII Unicode digits, such as full-width ones.
			if (!char.IsAsciiDigit(c))
				return false;
		}

		return true;
	}
}
