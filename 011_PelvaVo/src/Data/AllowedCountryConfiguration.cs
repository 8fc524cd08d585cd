using PelvaVo.Types;

namespace PelvaVo.Data;

/// <summary>
/// Gated registration / PA country ISO codes (lowercase as stored).
/// </summary>
public static class AllowedCountryConfiguration
{
	/// <summary>
	/// Codes are lowercase ISO alpha-2 and compared ordinally, so they must stay lowercase to match
	/// stored values.
	/// </summary>
	public const string IrelandCode = "ie";
	public const string IrelandTaxName = "VAT";
	public const string UnitedKingdomCode = "gb";
	public const string UnitedKingdomTaxName = "UK";
	public const string SpainCode = "es";
	public const string SpainTaxName = "ES";
	public const string FranceCode = "fr";
	public const string FranceTaxName = "TVA";

	/// <summary>Canonical ISO 3166-1 alpha-2 lowercase codes enabled for registration.</summary>
	public static IReadOnlyList<string> EnabledCountriesList { get; } = new[]
	{
		FranceCode,
		IrelandCode,
		SpainCode,
		UnitedKingdomCode,
	}.Order(StringComparer.Ordinal).ToArray();

	/// <summary>
	/// Ordinal, case-sensitive set; callers lowercase their input before looking it up.
	/// </summary>
	static readonly HashSet<string> EnabledCountriesSet = new(EnabledCountriesList, StringComparer.Ordinal);

	/// <summary>
	/// Legacy callers stored uppercase codes before ISO alpha-2 lowercase onboarding.
	/// Only known historical tokens are mapped; unknowns fail validation.
	/// </summary>
	public static IReadOnlyDictionary<string, string> LegacyCountryAliases { get; } =
		new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
		{
			["FR"] = FranceCode,
			["IE"] = IrelandCode,
			["ES"] = SpainCode,
			["UK"] = UnitedKingdomCode,
			["GB"] = UnitedKingdomCode,
		};

	/// <summary>
	/// Accepts the same inputs as canonicalization, legacy aliases included.
	/// </summary>
	public static bool IsEnabledCountry(string country)
	{
		return TryCanonicalizeRegistrationCountry(country, out _);
	}

	public static Result<string, string> CanonicalizeRegistrationCountry(string? country)
	{
		if (string.IsNullOrWhiteSpace(country))
			return Result<string, string>.AsError("Registration country is required.");

		// A blank value and an unknown value produce different error messages.
		if (!TryCanonicalizeRegistrationCountry(country, out string canonical))
			return Result<string, string>.AsError("Unknown registration country.");

		return Result<string, string>.AsValue(canonical);
	}

	public static bool TryCanonicalizeRegistrationCountry(string? country, out string canonical)
	{
		// Set up front so the out value is empty on every false return.
		canonical = string.Empty;
		if (string.IsNullOrWhiteSpace(country))
			return false;

		string trimmed = country.Trim();
		// Aliases are checked before the lowercase lookup so "UK", which is not an ISO code, still
		// maps to "gb".
		if (LegacyCountryAliases.TryGetValue(trimmed, out string? legacyMapped))
		{
			canonical = legacyMapped;
			return true;
		}

		// Invariant lowercasing keeps results independent of the current culture.
		string lower = trimmed.ToLowerInvariant();
		if (!EnabledCountriesSet.Contains(lower))
			return false;

		canonical = lower;
		return true;
	}

	/// <summary>
	/// Uppercase ISO alpha-2 code of a known registration country (e.g. <c>FR</c> for <c>fr</c>);
	/// unknown input is returned unchanged.
	/// </summary>
	public static string ToIsoAlpha2Upper(string country)
	{
		// Legacy "UK" comes out as "GB", since the canonical "gb" is uppercased.
		if (TryCanonicalizeRegistrationCountry(country, out string canonical))
			return canonical.ToUpperInvariant();

		return country;
	}
}
