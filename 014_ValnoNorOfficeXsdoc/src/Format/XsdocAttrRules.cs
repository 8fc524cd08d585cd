/*
 * Checks xs-* option values one key at a time, returning null when a value passes or a (Key,
 * Message) pair whose Key is a short error code such as invalid-length and whose Message is text
 * for the writer. CheckSetup, CheckSection and CheckImage switch on the option name and hand the
 * value to XsdocValues range or set checks; any name they do not list yields invalid-key.
 * CheckSectionGeometry then looks at a section's whole option set, so it should run only after
 * every value has passed CheckSection.
 */
using System;
using System.Collections.Frozen;
using System.Collections.Generic;

namespace ValnoNor.Office.Xsdoc.Format;

// Value rules for the xs-* markup options. Everything here validates values that
// matter for layout (geometry, fonts, sizes, aligns).
internal static class XsdocAttrRules
{
    // Setup keys (notes/xsdoc-legacy-format-notes.md section 2.2).
    internal static (string Key, string Message)? CheckSetup(
        string key,
        string value)
    {
        // Document size here uses the DocSize bounds, which are separate from the SizeMin and
        // SizeMax bounds that CheckInlineSize uses for inline text.
        switch (key)
        {
            case "margin":
                return XsdocValues.IsLengthInRange(value, 0, XsdocValues.MarginMaxMm)
                    ? null
                    : ("invalid-length", "margin must be a length between 0mm and 80mm.");
            case "font":
                return CheckFont(value);
            case "size":
                return XsdocValues.IsPointSizeInRange(value, XsdocValues.DocSizeMinPt, XsdocValues.DocSizeMaxPt)
                    ? null
                    : ("invalid-size", "size must be between 8pt and 14pt.");
            default:
                return ("invalid-key", "Unknown setup key '" + key + "'.");
        }
    }

    // xs-fm options (notes/xsdoc-legacy-format-notes.md section 2.8).
    internal static (string Key, string Message)? CheckSection(string key, string value)
    {
        switch (key)
        {
            case "border":
                return XsdocValues.IsLengthInRange(value, 0, XsdocValues.BorderMaxMm)
                    ? null
                    : ("invalid-length", "border must be a length between 0mm and 5mm.");
            case "borderstyle":
                return XsdocValues.IsOneOf(value, XsdocValues.BorderStyles)
                    ? null
                    : ("invalid-value", "borderstyle must be solid, dashed, dotted or none.");
            case "bordercolor":
                return CheckColor(value, "bordercolor");
            case "radius":
                return XsdocValues.IsLengthInRange(value, 0, XsdocValues.RadiusMaxMm)
                    ? null
                    : ("invalid-length", "radius must be a length between 0mm and 20mm.");
            case "background":
                return CheckColor(value, "background");
            case "padding":
                return XsdocValues.IsLengthInRange(value, 0, XsdocValues.PaddingMaxMm)
                    ? null
                    : ("invalid-length", "padding must be a length between 0mm and 50mm.");
            case "id":
                return XsdocValues.IsSectionId(value)
                    ? null
                    : ("invalid-value", "id must be eight lower-case letters or digits.");
            // Every positioning option from layer through h reports invalid-float rather than
            // invalid-length, so all floating-section errors share one code.
            case "layer":
                return XsdocValues.TryParseBoundedInt(value, XsdocValues.LayerMin, XsdocValues.LayerMax)
                        .HasValue
                    ? null
                    : ("invalid-float", "layer must be an integer between 1 and 9.");
            case "page":
                return XsdocValues.TryParseBoundedInt(value, XsdocValues.FloatPageMin, XsdocValues.FloatPageMax)
                        .HasValue
                    ? null
                    : ("invalid-float", "page must be an integer between 1 and 500.");
            case "x":
                return XsdocValues.IsLengthInRange(value, XsdocValues.FloatXMinMm, XsdocValues.FloatXMaxMm)
                    ? null
                    : ("invalid-float", "x must be a length between 0mm and 210mm.");
            case "y":
                return XsdocValues.IsLengthInRange(value, XsdocValues.FloatYMinMm, XsdocValues.FloatYMaxMm)
                    ? null
                    : ("invalid-float", "y must be a length between 0mm and 297mm.");
            case "w":
                return XsdocValues.IsLengthInRange(value, XsdocValues.FloatWMinMm, XsdocValues.FloatWMaxMm)
                    ? null
                    : ("invalid-float", "w must be a length between 5mm and 210mm.");
            case "h":
                return XsdocValues.IsLengthInRange(value, XsdocValues.FloatHMinMm, XsdocValues.FloatHMaxMm)
                    ? null
                    : ("invalid-float", "h must be a length between 5mm and 297mm.");
            default:
                return ("invalid-key", "Unknown section option '" + key + "'.");
        }
    }

    /// <summary>
    /// The list is read in order by IsPageBreakMacro, and a later entry is still tried when an
    /// earlier one matches only as a prefix.
    /// </summary>
    internal static readonly string[] FloatPageBreakMacros = ["\\newpage", "\\clearpage", "\\pagebreak"];

    // A LaTeX command opens with the boundary of its own name: another letter
    // continues the name, while a space, brace or bracket closes it.
    internal static bool IsPageBreakMacro(ReadOnlySpan<char> latex)
    {
        // Surrounding whitespace is dropped, so "  \newpage  " is tested as "\newpage".
        var trimmed = latex.Trim();
        foreach (var macro in FloatPageBreakMacros)
        {
            // Only the start is compared; text after the macro name is allowed and is judged by
            // the boundary test below.
            if (!trimmed.StartsWith(macro.AsSpan()))
            {
                continue;
            }

            // StartsWith has already guaranteed at least macro.Length characters, so the index is
            // read only when more text follows. "\newpage{}" and "\newpage2" return true because a
            // brace and a digit are not ASCII letters, while "\newpagex" fails since the x would
            // continue the name.
            if (trimmed.Length == macro.Length || !char.IsAsciiLetter(trimmed[macro.Length]))
            {
                return true;
            }
        }

        return false;
    }

    // Position options need a layer; a floating section needs page, x, y and w,
    // while h is optional.
    internal static (string Key, string Message)? CheckSectionGeometry(IReadOnlyDictionary<string, string> options)
    {
        // Without a layer the section is not floating, so any position option is an error; the
        // first one found in the order page, x, y, w, h is named, for example x for options {x,
        // w}.
        if (!options.ContainsKey("layer"))
        {
            foreach (var key in new[] { "page", "x", "y", "w", "h" })
            {
                if (options.ContainsKey(key))
                {
                    return ("invalid-float", "The section option \"" + key + "\" needs a layer.");
                }
            }

            return null;
        }

        // With a layer, the first missing option in the order page, x, y, w is reported, and h is
        // never demanded.
        foreach (var key in new[] { "page", "x", "y", "w" })
        {
            if (!options.ContainsKey(key))
            {
                return ("invalid-float", "A floating section needs " + key + ".");
            }
        }

        // The .Value reads assume x, w and y parse as lengths, which holds once CheckSection has
        // accepted each value; an unparsable value would make Value throw here.
        var x = XsdocValues.TryParseLengthMm(options["x"], false)!.Value;
        var w = XsdocValues.TryParseLengthMm(options["w"], false)!.Value;
        // The small excess over 210 lets a sum that lands a hair above the page width through
        // floating-point rounding still pass: x 150mm with w 60mm gives 210 and passes, while w
        // 61mm gives 211 and fails.
        if (x + w > 210.000001)
        {
            return ("invalid-float", "x plus w must fit a 210mm page.");
        }

        var y = XsdocValues.TryParseLengthMm(options["y"], false)!.Value;
        // The bottom edge is checked only when h is present and not null; y 200mm with h 97mm
        // reaches 297 and passes, and h 98mm fails.
        if (options.TryGetValue("h", out var heightText) &&
            heightText is not null &&
            y + XsdocValues.TryParseLengthMm(heightText, false)!.Value >
            297.000001)
        {
            return ("invalid-float", "y plus h must fit a 297mm page.");
        }

        return null;
    }

    // xs-img options (notes/xsdoc-legacy-format-notes.md section 2.9).
    internal static (string Key, string Message)? CheckImage(string key, string value)
    {
        // Options outside width and align are rejected here, whatever they might mean for other
        // markup.
        switch (key)
        {
            case "width":
                return XsdocValues.IsLengthInRange(value, XsdocValues.ImageWidthMinMm, XsdocValues.ImageWidthMaxMm)
                    ? null
                    : ("invalid-length", "width must be a length between 1mm and 200mm.");
            case "align":
                return XsdocValues.IsOneOf(value, XsdocValues.ImageAligns)
                    ? null
                    : ("invalid-align", "Image align must be left, center or right.");
            default:
                return ("invalid-key", "Unknown image option '" + key + "'.");
        }
    }

    // xsalign accepts justify on top of the image aligns
    // (notes/xsdoc-legacy-format-notes.md section 10.2.3).
    internal static (string Key, string Message)? CheckParagraphAlign(string value)
    {
        return XsdocValues.IsOneOf(value, XsdocValues.ParagraphAligns)
            ? null
            : ("invalid-align", "xsalign must be left, center, right or justify.");
    }

    // Font families the validator accepts (notes/xsdoc-legacy-format-notes.md
    // section 11.2).
    internal static (string Key, string Message)? CheckFont(string value)
    {
        return XsdocValues.IsOneOf(value, XsdocValues.Fonts)
            ? null
            : ("invalid-font", "Font must be one of the supported xsdoc fonts.");
    }

    // Inline sizes are bounded between 6pt and 72pt.
    internal static (string Key, string Message)? CheckInlineSize(string value)
    {
        return XsdocValues.IsPointSizeInRange(value, XsdocValues.SizeMinPt, XsdocValues.SizeMaxPt)
            ? null
            : ("invalid-size", "Size must be between 6pt and 72pt.");
    }

    /// <summary>
    /// CheckSection passes the option name as what, so a bad border colour reads "bordercolor must
    /// be ..." while other callers get the default "Colour".
    /// </summary>
    internal static (string Key, string Message)? CheckColor(string value, string what = "Colour")
    {
        return XsdocValues.IsCanonicalHexColor(value)
            ? null
            : ("invalid-color", what + " must be six upper-case hex digits (for example C2410C).");
    }

    // Custom spaces reach -100mm to 200mm horizontally and -100mm to 300mm
    // vertically.
    internal static (string Key, string Message)? CheckSpace(string macro, string value)
    {
        // Only the exact name "hspace" selects the horizontal bounds; every other macro name,
        // "vspace" included, is checked against the vertical bounds.
        var (minimum, maximum) = macro == "hspace" ? (XsdocValues.HSpaceMinMm, XsdocValues.HSpaceMaxMm) : (XsdocValues.VSpaceMinMm, XsdocValues.VSpaceMaxMm);
        // The message puts a backslash before the macro name and fills in the same bounds used for
        // the check, so text and rule stay in step, giving for example "\hspace needs a length
        // between ...".
        return XsdocValues.IsLengthInRange(value, minimum, maximum)
            ? null
            : ("invalid-length",
                $"\\{macro} needs a length between {minimum}mm and {maximum}mm.");
    }
}
