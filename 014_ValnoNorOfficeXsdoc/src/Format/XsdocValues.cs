/*
 * Holds the allowed keyword lists and numeric bounds for document values, plus strict text checks
 * for integers, lengths, point sizes, hex colours and file ids. Every parser first checks the
 * exact character shape and returns null or false on a mismatch. Because of that check, the
 * framework parse calls only ever see well-formed ASCII digits. Sizes are given in points and
 * lengths are converted to millimetres before any range test.
 */
using System.Globalization;

namespace ValnoNor.Office.Xsdoc.Format;

/// <summary>Bounded value classes and numeric parsing rules shared by validation and serialization.</summary>
/// <remarks>
/// The contract puts most value classes inside the grammar, so this class only carries what a regex
/// cannot: numbers that must be range-checked.
/// </remarks>
public static class XsdocValues
{
    /// <summary>
    /// The font list is taken from XsdocFontCatalog.Ids, so validation accepts exactly the ids the
    /// catalog lists.
    /// </summary>
    public static readonly IReadOnlyList<string> Fonts = XsdocFontCatalog.Ids;
    public static readonly IReadOnlyList<string> ParagraphAligns = ["left", "center", "right", "justify"];
    public static readonly IReadOnlyList<string> ImageAligns = ["left", "center", "right"];
    public static readonly IReadOnlyList<string> BorderStyles = ["solid", "dashed", "dotted", "none"];
    public static readonly IReadOnlyList<string> LengthUnits = ["mm", "cm", "pt", "in"];

    /// <summary>
    /// The Size* and DocSize* bounds are in points. The other double bounds are in millimetres, and
    /// the int bounds count layers and pages.
    /// </summary>
    public const double SizeMinPt = 6, SizeMaxPt = 72, DocSizeMinPt = 8, DocSizeMaxPt = 14;
    public const double MarginMaxMm = 80, BorderMaxMm = 5, RadiusMaxMm = 20, PaddingMaxMm = 50;
    public const double ImageWidthMinMm = 1, ImageWidthMaxMm = 200;
    public const double HSpaceMinMm = -100, HSpaceMaxMm = 200, VSpaceMinMm = -100, VSpaceMaxMm = 300;
    public const int LayerMin = 1, LayerMax = 9;
    public const int FloatPageMin = 1, FloatPageMax = 500;
    public const double FloatXMinMm = 0, FloatXMaxMm = 210, FloatYMinMm = 0, FloatYMaxMm = 297;
    public const double FloatWMinMm = 5, FloatWMaxMm = 210, FloatHMinMm = 5, FloatHMaxMm = 297;
    public const double FloatPageWidthMm = 210, FloatPageHeightMm = 297;

    /// <summary>
    /// A section id must be exactly eight characters, each a lowercase ASCII letter or an ASCII
    /// digit.
    /// </summary>
    public static bool IsSectionId(string id) => id.Length == 8 &&
        id.All(c => char.IsAsciiLetterLower(c) || char.IsAsciiDigit(c));

    public static int? TryParseBoundedInt(string text, int min, int max)
    {
        // The 1–4 digit check excludes signs, spaces and overflow before int.Parse runs. Leading
        // zeros pass, so "0042" yields 42.
        if (text.Length is < 1 or > 4 || !text.All(char.IsAsciiDigit)) return null;
        var value = int.Parse(text, CultureInfo.InvariantCulture);
        return value < min || value > max ? null : value;
    }

    public static double? TryParseLengthMm(string text, bool allowNegative = false)
    {
        // The shortest accepted form is one digit plus a two-letter unit, such as "5mm".
        if (text.Length < 3 || text.Length > 12) return null;
        var unit = text[^2..];
        // The pt factor uses 72.27 points per inch, so "72.27pt" converts to 25.4 mm. Any other
        // suffix yields factor 0 and is rejected.
        var factor = unit switch { "mm" => 1d, "cm" => 10d, "pt" => 25.4 / 72.27, "in" => 25.4, _ => 0d };
        if (factor == 0) return null;
        var number = TryParseDecimal(text[..^2], allowNegative);
        return number is null ? null : number.Value * factor;
    }

    public static bool IsLengthInRange(string text, double minMm, double maxMm)
    {
        // A minus sign is accepted only when the range reaches below zero. The 1e-9 slack absorbs
        // floating-point error from unit conversion at the bounds.
        var mm = TryParseLengthMm(text, minMm < 0);
        return mm is not null && mm >= minMm - 1e-9 && mm <= maxMm + 1e-9;
    }

    public static bool IsPointSizeInRange(string text, double minPt, double maxPt)
    {
        // Only a "pt" suffix is accepted here, with no conversion and no negative values. For
        // example, "12.5pt" checks 12.5 against the bounds.
        if (!text.EndsWith("pt", StringComparison.Ordinal)) return false;
        var value = TryParseDecimal(text[..^2], false);
        return value is not null && value >= minPt && value <= maxPt;
    }

    /// <summary>
    /// The canonical form requires uppercase, so "1a2b3c" fails here. TryNormalizeHexColor turns it
    /// into "1A2B3C".
    /// </summary>
    public static bool IsCanonicalHexColor(string text) =>
        text.Length == 6 && text.All(c => char.IsAsciiDigit(c) || c is >= 'A' and <= 'F');

    public static string? TryNormalizeHexColor(string text) =>
        text.Length == 6 && text.All(char.IsAsciiHexDigit) ? text.ToUpperInvariant() : null;

    /// <summary>
    /// The length limit comes from XsdocFormat.MaxFileIdLength. Besides ASCII letters and digits,
    /// only '-' and '_' are allowed.
    /// </summary>
    public static bool IsValidFileId(string fileId) =>
        fileId.Length is > 0 and <= XsdocFormat.MaxFileIdLength && fileId.All(c => char.IsAsciiLetterOrDigit(c) || c is '-' or '_');

    /// <summary>
    /// The comparison is ordinal and case-sensitive, so "Left" does not match "left".
    /// </summary>
    public static bool IsOneOf(string value, IReadOnlyList<string> allowed) => allowed.Contains(value, StringComparer.Ordinal);

    private static double? TryParseDecimal(string number, bool allowNegative)
    {
        // The accepted shape is an optional '-', then 1–4 digits, then optionally '.' and 1–3
        // digits. So "5.", ".5" and "1.2345" are all rejected.
        var rest = number;
        if (rest.StartsWith('-'))
        {
            if (!allowNegative) return null;
            rest = rest[1..];
        }
        var point = rest.IndexOf('.');
        var whole = point < 0 ? rest : rest[..point];
        var fraction = point < 0 ? "" : rest[(point + 1)..];
        if (whole.Length is < 1 or > 4 || !whole.All(char.IsAsciiDigit)) return null;
        if (point >= 0 && (fraction.Length is < 1 or > 3 || !fraction.All(char.IsAsciiDigit))) return null;
        // The original text, sign included, is parsed. The shape checks above guarantee this call
        // cannot throw.
        return double.Parse(number, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
    }
}
