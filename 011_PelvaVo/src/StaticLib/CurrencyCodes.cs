namespace PelvaVo.StaticLib;

/// <summary>
/// Validates / normalises currency code strings persisted on <see cref="Models.BillTemplate.CurrencyFormat"/>.
/// </summary>
public static class CurrencyCodes {
    /// <summary>
    /// Returns a normalised ISO 4217 alphabetic code (upper-case), mapping legacy single-char symbols (€, $, £, ¥) to their codes,
    /// or null when <paramref name="raw"/> is empty or not recognised.
    /// </summary>
    public static string? Normalize(string? raw) {
        if (string.IsNullOrWhiteSpace(raw)) {
            return null;
        }

        // Upper-casing first means "eur" and " usd " are accepted as EUR and USD.
        var trimmed = raw.Trim().ToUpperInvariant();
        // Any three ASCII letters pass, whether or not they are a real ISO 4217 code. Three-letter
        // input never reaches the switch below.
        if (trimmed.Length == 3 && char.IsAsciiLetterUpper(trimmed[0]) && char.IsAsciiLetterUpper(trimmed[1])
            && char.IsAsciiLetterUpper(trimmed[2])) {
            return trimmed;
        }

        // The "CHF" arm is never reached, since the three-letter check above already returns it.
        return trimmed switch {
            "€" => "EUR",
            "$" => "USD",
            "£" => "GBP",
            "¥" => "JPY",
            "CHF" => "CHF",
            _ => null
        };
    }
}
