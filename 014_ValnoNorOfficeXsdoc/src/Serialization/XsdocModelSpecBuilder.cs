/*
 * Builds the parser model spec record in one expression: fixed header and empty-document template
 * strings, hand-listed node and mark types with their attribute keys, and value lists, limits and
 * vocabulary read from format, value, preamble and font catalogue sources. A private helper copies
 * the font catalogue entry by entry into spec font records.
 */
using ValnoNor.Office.Xsdoc.Format;
using ValnoNor.Office.Xsdoc.Model;

namespace ValnoNor.Office.Xsdoc.Serialization;

/// <summary>
/// Assembles the parser model as a plain value tree.
/// </summary>
public static class XsdocModelSpecBuilder
{
    /// <summary>
    /// Each call creates a new spec. Each node entry pairs a type name with a group (null for the
    /// root doc and for every mark) and the attribute keys it may carry. The template starts with
    /// the same header line and holds one section containing a single empty marker.
    /// </summary>
    public static XsdocModelSpec Build() => new(
        FormatVersion: XsdocFormat.CurrentVersion,
        Header: "% !xsdoc v1",
        EmptyTemplate: "% !xsdoc v1\n\\begin{xssection}\n\\xsempty\n\\end{xssection}\n",
        Nodes:
        [
            new XsdocSpecType("doc", null, XsdocAttrNames.SetupKeys),
            new XsdocSpecType("xssection", "section", XsdocAttrNames.SectionKeys),
            new XsdocSpecType("paragraph", "block", ["align"]),
            new XsdocSpecType("image", "block", ["fileId", "width", "align"]),
            new XsdocSpecType("rawBlock", "block", ["latex"]),
            new XsdocSpecType("text", "inline", []),
            new XsdocSpecType("hardBreak", "inline", []),
            new XsdocSpecType("rawInline", "inline", ["latex"]),
        ],
        Marks:
        [
            new XsdocSpecType("font", null, ["font"]),
            new XsdocSpecType("size", null, ["size"]),
            new XsdocSpecType("color", null, ["color"]),
            new XsdocSpecType("bold", null, []),
            new XsdocSpecType("italic", null, []),
            new XsdocSpecType("underline", null, []),
        ],
        MarkOrder: XsdocMarkTypes.CanonicalOrder,
        Fonts: XsdocValues.Fonts,
        FontCatalog: BuildFontCatalog(),
        ParagraphAligns: XsdocValues.ParagraphAligns,
        ImageAligns: XsdocValues.ImageAligns,
        BorderStyles: XsdocValues.BorderStyles,
        LengthUnits: XsdocValues.LengthUnits,
        Limits: new XsdocSpecLimits(
            XsdocFormat.MaxSourceBytes, XsdocFormat.MaxImages, XsdocFormat.MaxNestingDepth, XsdocFormat.MaxOpBatchInsertBytes,
            XsdocValues.SizeMinPt, XsdocValues.SizeMaxPt,
            XsdocValues.DocSizeMinPt, XsdocValues.DocSizeMaxPt,
            XsdocValues.ImageWidthMinMm, XsdocValues.ImageWidthMaxMm,
            XsdocValues.LayerMin, XsdocValues.LayerMax, XsdocValues.FloatPageMin, XsdocValues.FloatPageMax,
            XsdocValues.FloatXMinMm, XsdocValues.FloatXMaxMm, XsdocValues.FloatYMinMm, XsdocValues.FloatYMaxMm,
            XsdocValues.FloatWMinMm, XsdocValues.FloatWMaxMm, XsdocValues.FloatHMinMm, XsdocValues.FloatHMaxMm),
        Vocabulary: XsdocPreamble.Vocabulary);

    /// <summary>Projects the font catalogue families into spec entries.</summary>
    private static XsdocSpecFont[] BuildFontCatalog()
    {
        var families = XsdocFontCatalog.Families;
        // The array is sized to the family count, so index i maps one-to-one to a family; an empty
        // catalogue yields an empty array.
        var fonts = new XsdocSpecFont[families.Count];
        for (var i = 0; i < families.Count; i++)
        {
            var family = families[i];
            // Copies six family fields in the order the spec font constructor takes them.
            fonts[i] = new XsdocSpecFont(
                family.Id, family.DisplayName, family.Category,
                family.CssFamily, family.Fallback, family.Implicit);
        }
        return fonts;
    }
}
