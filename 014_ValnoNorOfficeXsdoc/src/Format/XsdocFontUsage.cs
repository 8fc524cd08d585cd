using ValnoNor.Office.Xsdoc.Model;

namespace ValnoNor.Office.Xsdoc.Format;

/// <summary>
/// One downloadable font a document needs: its catalogue id plus the
/// weight/style combinations actually present in its text (font origin #2:
/// inferred per `font.md` — never a declared list).
/// </summary>
public sealed record XsdocFontUse(
    string Id,
    IReadOnlyList<int> Weights,
    IReadOnlyList<string> Styles);

/// <summary>
/// The font origins in code: the ordered effective-font walk (document default,
/// then `font` marks as they stack) and <see cref="Collect"/> — inferred-only
/// derivation (origin #2).
/// </summary>
/// <remarks>
/// Unknown font ids pass through as values — an id the <see cref="XsdocFontCatalog"/>
/// does not know simply contributes nothing here.
/// </remarks>
public static class XsdocFontUsage
{
    private const string DefaultFont = "lmroman";
    private const string Normal = "normal";
    private const string Italic = "italic";

    /// <summary>
    /// The downloadable fonts the document's text uses, in catalogue order, each
    /// with the weight/style pairs that occur (built-ins are skipped).
    /// </summary>
    public static IReadOnlyList<XsdocFontUse> Collect(XsdocNode doc)
    {
        // A document with no font attribute falls back to the implicit default, which Collect
        // never reports.
        string root = doc.Attr("font") ?? DefaultFont;

        var seen = new Dictionary<string, (bool W400, bool W700, bool Normal, bool Italic)>(StringComparer.Ordinal);
        // The root font is recorded as 400/normal even when the document has no text. A
        // downloadable root font is therefore always reported.
        Note(seen, root, bold: false, italic: false);

        if (doc.Content is not null)
            foreach (var child in doc.Content)
                Walk(child, root, bold: false, italic: false, seen);

        var uses = new List<XsdocFontUse>();
        foreach (var family in XsdocFontCatalog.Families)
        {
            // Ids that are not in the catalogue sit in seen but are never visited here, so they
            // drop out silently.
            if (family.Implicit || !seen.TryGetValue(family.Id, out var flags)) continue;

            // Weights and styles are kept as two independent sets, not as combinations. Bold text
            // plus plain italic text reports 400 and 700 with normal and italic, although no
            // bold-italic text exists.
            var weights = new List<int>();
            if (flags.W400) weights.Add(400);
            if (flags.W700) weights.Add(700);

            var styles = new List<string>();
            if (flags.Normal) styles.Add(Normal);
            if (flags.Italic) styles.Add(Italic);

            uses.Add(new XsdocFontUse(family.Id, weights, styles));
        }

        return uses;
    }

    private static void Walk(
        XsdocNode node, string font, bool bold, bool italic,
        Dictionary<string, (bool W400, bool W700, bool Normal, bool Italic)> seen)
    {
        if (node.Marks is not null)
        {
            foreach (var mark in node.Marks)
            {
                // Marks only add state. A later font mark on the same node overrides an earlier
                // one, and nothing turns bold or italic back off for descendants.
                switch (mark.Type)
                {
                    case "font":
                        font = mark.Attr("font") ?? font;
                        break;
                    case "bold":
                        bold = true;
                        break;
                    case Italic:
                        italic = true;
                        break;
                }
            }
        }

        // Only text nodes count; a font set on a container with no text below it contributes
        // nothing.
        if (node.Type == "text") Note(seen, font, bold, italic);
        if (node.Content is not null)
            foreach (var child in node.Content) Walk(child, font, bold, italic, seen);
    }

    private static void Note(
        Dictionary<string, (bool W400, bool W700, bool Normal, bool Italic)> seen,
        string font, bool bold, bool italic)
    {
        // A missing key yields the default tuple, with all flags false, so the first note starts
        // clean.
        seen.TryGetValue(font, out var f);
        seen[font] = (
            W400: f.W400 || !bold,
            W700: f.W700 || bold,
            Normal: f.Normal || !italic,
            Italic: f.Italic || italic);
    }
}
