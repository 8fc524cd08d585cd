using System.Collections.Generic;
using System.Linq;

namespace ValnoNor.ClientsV2.ClientLib.Settings;

/// <summary>
/// Helpers for country-based registration number metadata stored on <see cref="PelvaVo.Models.BillingInfos"/>.
/// </summary>
public static class ClientsV2LegalRegistrationNumber
{
    /// <summary>
    /// Stored values use the form "SIREN: 123456789", prefix, one space, digits.
    /// </summary>
    public const string SirenPrefix = "SIREN:";
    public const string LegacySiretPrefix = "SIRET:";

    /// <summary>Country codes and their active registration-number prefix.</summary>
    public static readonly IReadOnlyDictionary<string, string> DefaultCountryNumberSchemes =
        new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase)
        {
            ["FR"] = SirenPrefix,
        };

    public static bool IsFrance(string? countryCode) =>
        string.Equals(countryCode?.Trim(), "FR", StringComparison.OrdinalIgnoreCase);

    /// <summary>All ASCII digits in <paramref name="value"/>, in order.</summary>
    public static string ExtractDigits(string? value)
    {
        if (string.IsNullOrEmpty(value))
            return string.Empty;

        return new string(value.Where(char.IsAsciiDigit).ToArray());
    }

    /// <summary>
    /// Builds the full local string: SIREN prefix plus digits extracted from the input.
    /// Non-numeric characters are stripped automatically.
    /// </summary>
    public static string GenerateLocalRegistrationNumber(string? countryCode, string? registrationNumber)
    {
        if (IsFrance(countryCode))
        {
            var digits = ExtractDigits(registrationNumber);
            // With no digits the result is the bare prefix plus a trailing space, which
            // IsBarePrefix still treats as empty.
            return digits.Length == 0 ? $"{SirenPrefix} " : $"{SirenPrefix} {digits}";
        }

        // Outside France the input is kept as typed, with no digit extraction.
        return registrationNumber ?? string.Empty;
    }

    /// <summary>New country: keep real numbers; only insert a blank prefix when empty or bare prefix.</summary>
    public static string ApplyCountryChange(string? countryCode, string? currentRegistrationNumber)
    {
        if (string.IsNullOrWhiteSpace(countryCode))
            return currentRegistrationNumber ?? string.Empty;

        // Only empty or prefix-only values are replaced, so switching country never discards
        // digits the user entered.
        if (IsBarePrefix(currentRegistrationNumber))
            return GenerateLocalRegistrationNumber(countryCode, string.Empty);

        return currentRegistrationNumber ?? string.Empty;
    }

    /// <summary>True when stored value is empty or only the SIREN/legacy prefix with no active digits.</summary>
    public static bool IsBarePrefix(string? registrationNumber)
    {
        var value = registrationNumber?.Trim() ?? string.Empty;
        if (value.Length == 0)
            return true;

        // Unprefixed text is treated as a real number even if it contains no digits.
        if (!(HasPrefix(value, SirenPrefix) || HasPrefix(value, LegacySiretPrefix)))
            return false;

        return ExtractDigits(value).Length == 0;
    }

    /// <summary>First nine active digits (SIREN), ignoring SIRET/NIC digits when present.</summary>
    public static string ParseSirenDigits(string? registrationNumber)
    {
        var active = ExtractDigits(registrationNumber);
        // Example: "SIRET: 12345678900012" yields "123456789"; fewer than nine digits are returned
        // as is.
        return active.Length < 9 ? active : active[..9];
    }

    public static string ParseLegacySiretDigits(string? registrationNumber)
    {
        var value = registrationNumber?.Trim() ?? string.Empty;
        if (!HasPrefix(value, LegacySiretPrefix))
            return string.Empty;

        var digits = ExtractDigits(value);
        // Accepts only values that begin with the SIRET prefix; longer digit runs are cut to 14.
        return digits.Length <= 14 ? digits : digits[..14];
    }

    /// <summary>Resolved client persistence: always marked with the active scheme prefix (no digit dump).</summary>
    public static string ResolveRegistrationNumber(string? countryCode, string? registrationNumber, string? siren)
    {
        if (!IsFrance(countryCode))
            return registrationNumber ?? string.Empty;

        // An explicit SIREN wins over the stored number; whitespace-only counts as absent.
        var source = !string.IsNullOrWhiteSpace(siren) ? siren : registrationNumber;
        return GenerateLocalRegistrationNumber(countryCode, source);
    }

    public static string? ResolvePrimarySiret(string? countryCode, string? siret)
    {
        if (!IsFrance(countryCode))
            return null;

        var digits = ExtractDigits(siret);
        // Null instead of an empty string when no digits remain or the country is not France.
        return digits.Length > 0 ? digits : null;
    }

    public static string? ResolveVatNumber(string? vatNumber)
    {
        var trimmed = vatNumber?.Trim();
        return string.IsNullOrEmpty(trimmed) ? null : trimmed;
    }

    private static bool HasPrefix(string value, string prefix) =>
        value.StartsWith(prefix, StringComparison.OrdinalIgnoreCase);
}
