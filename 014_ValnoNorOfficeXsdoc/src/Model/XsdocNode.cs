using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace ValnoNor.Office.Xsdoc.Model;

/// <summary>
/// One element in a .xsdoc document: a type, attributes, and either child elements or a run of text.
///
/// <see cref="Text"/> is only ever set on a "text" node; every other node carries <see cref="Content"/>.
/// </summary>
public sealed class XsdocNode
{
    /// <summary>The element name — "text", "paragraph", "xssection", …</summary>
    [JsonPropertyName("type"), JsonPropertyOrder(0)]
    public string Type { get; set; } = "";

    /// <summary>The element's attributes (alignment, margin, font, …) — present for every node type that takes them.</summary>
    [JsonPropertyName("attrs"), JsonPropertyOrder(1), JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public Dictionary<string, string?>? Attrs { get; set; }

    /// <summary>Child elements for a non-"text" node.</summary>
    [JsonPropertyName("content"), JsonPropertyOrder(2), JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public List<XsdocNode>? Content { get; set; }

    /// <summary>Marks (bold/italic/font/…) applied to an inline node; omitted from the JSON when there are none.</summary>
    [JsonPropertyName("marks"), JsonPropertyOrder(3), JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public List<XsdocMark>? Marks { get; set; }

    /// <summary>The text of a "text" node; omitted from the JSON for every other node type.</summary>
    [JsonPropertyName("text"), JsonPropertyOrder(4), JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? Text { get; set; }

    /// <summary>Looks up a single attribute, or <see langword="null"/> when it is absent or not set.</summary>
    public string? Attr(string name) => Attrs != null && Attrs.TryGetValue(name, out var v) ? v : null;
}

/// <summary>A mark applied to an inline node: font, size or color carry a value, the rest are switches.</summary>
public sealed class XsdocMark
{
    /// <summary>
    /// One of the XsdocMarkTypes names; a type that is not in CanonicalOrder still serializes, and
    /// it sorts last when canonicalized.
    /// </summary>
    [JsonPropertyName("type"), JsonPropertyOrder(0)]
    public string Type { get; set; } = "";

    /// <summary>Carries "font"/"size"/"color" for those marks; omitted from the JSON for bold/italic/underline.</summary>
    [JsonPropertyName("attrs"), JsonPropertyOrder(1), JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public Dictionary<string, string?>? Attrs { get; set; }

    /// <summary>Looks up a single mark attribute, or <see langword="null"/> when it is absent or not set.</summary>
    public string? Attr(string name) => Attrs != null && Attrs.TryGetValue(name, out var v) ? v : null;
}

/// <summary>Builds nodes and marks in a fixed property layout, so a document always serializes with its keys in
/// the same order.</summary>
public static class XsdocNodeFactory
{
    /// <summary>Builds the root document node, its setup attributes and its section children.</summary>
    public static XsdocNode Doc(IReadOnlyDictionary<string, string?> setup, List<XsdocNode> sections) =>
        new()
        {
            Type = "doc",
            Attrs = Ordered(XsdocAttrNames.SetupKeys, setup),
            Content = sections.Count == 0 ? null : sections,
        };

    /// <summary>Builds a page-layout section with its colour/position options and its child blocks.</summary>
    public static XsdocNode Section(IReadOnlyDictionary<string, string?> options, List<XsdocNode> blocks) =>
        new()
        {
            Type = "xssection",
            Attrs = Ordered(XsdocAttrNames.SectionKeys, options),
            Content = blocks.Count == 0 ? null : blocks,
        };

    /// <summary>Builds a paragraph with its alignment and its inline children.</summary>
    public static XsdocNode Paragraph(string align, List<XsdocNode>? inline) =>
        new() { Type = "paragraph", Attrs = new() { ["align"] = align }, Content = inline == null || inline.Count == 0 ? null : inline };

    /// <summary>
    /// Every key is always written, even when width is null, so images keep one fixed JSON shape.
    /// </summary>
    public static XsdocNode Image(string fileId, string? width, string align) =>
        new() { Type = "image", Attrs = new() { ["fileId"] = fileId, ["width"] = width, ["align"] = align } };

    public static XsdocNode RawBlock(string latex) =>
        new() { Type = "rawBlock", Attrs = new() { ["latex"] = latex } };

    public static XsdocNode RawInline(string latex, List<XsdocMark>? marks) =>
        new() { Type = "rawInline", Attrs = new() { ["latex"] = latex }, Marks = marks == null || marks.Count == 0 ? null : marks };

    public static XsdocNode HardBreak(List<XsdocMark>? marks) =>
        new() { Type = "hardBreak", Marks = marks == null || marks.Count == 0 ? null : marks };

    public static XsdocNode Text(string text, List<XsdocMark>? marks) =>
        new() { Type = "text", Text = text, Marks = marks == null || marks.Count == 0 ? null : marks };

    /// <summary>
    /// Value-carrying marks store their value under a key with the same name as the mark type;
    /// every other type gets no attrs, which are then left out of the JSON.
    /// </summary>
    public static XsdocMark Mark(string type, string? value = null) => type switch
    {
        XsdocMarkTypes.Font => new() { Type = type, Attrs = new() { ["font"] = value } },
        XsdocMarkTypes.Size => new() { Type = type, Attrs = new() { ["size"] = value } },
        XsdocMarkTypes.Color => new() { Type = type, Attrs = new() { ["color"] = value } },
        _ => new() { Type = type },
    };

    /// <summary>The single value a font/size/color mark carries, or <see langword="null"/> for any other mark type.</summary>
    public static string? MarkValue(XsdocMark mark) => mark.Type switch
    {
        XsdocMarkTypes.Font => mark.Attr(XsdocAttrNames.Font),
        XsdocMarkTypes.Size => mark.Attr(XsdocAttrNames.Size),
        XsdocMarkTypes.Color => mark.Attr(XsdocAttrNames.Color),
        _ => null,
    };

    /// <summary>Whether two marks have the same type and the same value.</summary>
    public static bool MarkEquals(XsdocMark a, XsdocMark b) =>
        string.Equals(a.Type, b.Type, StringComparison.Ordinal) && string.Equals(MarkValue(a), MarkValue(b), StringComparison.Ordinal);

    /// <summary>Whether two mark lists hold the same marks in the same order, treating a null (absent) list as empty,
    /// so callers can ask this without first unwrapping the nullable property themselves.</summary>
    public static bool MarksEqual(IReadOnlyList<XsdocMark>? a, IReadOnlyList<XsdocMark>? b)
    {
        // A null list counts as empty, so null and [] compare equal; after the count check, a and
        // b are non-null whenever n > 0.
        var n = a?.Count ?? 0;
        if (n != (b?.Count ?? 0)) return false;
        for (var i = 0; i < n; i++)
            if (!MarkEquals(a![i], b![i])) return false;
        return true;
    }

    /// <summary>Keeps the last mark of each type and orders them in a single canonical sequence — font, size, colour,
    /// then bold, italic, underline — so logically-equal mark sets always serialize to byte-identical JSON, no matter
    /// what order they were added in.</summary>
    public static List<XsdocMark> Canonicalize(IEnumerable<XsdocMark>? marks) =>
        [.. (marks ?? Enumerable.Empty<XsdocMark>()).GroupBy(m => m.Type, StringComparer.Ordinal)
            .OrderBy(g => XsdocMarkTypes.Rank(g.Key))
            .ThenBy(g => g.Key, StringComparer.Ordinal)
            .Select(g => g.Last())];

    // Always emitted with every key, in the fixed order, null where unset.
    private static Dictionary<string, string?> Ordered(IReadOnlyList<string> keys, IReadOnlyDictionary<string, string?>? values)
    {
        // Dictionary enumeration follows insertion order while nothing is removed, which is what
        // keeps the keys in the list's order when serialized.
        var result = new Dictionary<string, string?>(keys.Count, StringComparer.Ordinal);
        foreach (var key in keys)
            result[key] = values != null && values.TryGetValue(key, out var v) ? v : null;
        return result;
    }
}

/// <summary>The mark type names and the canonical order marks are kept in; see <see cref="XsdocNodeFactory.Canonicalize"/>.</summary>
public static class XsdocMarkTypes
{
    public const string Font = "font";
    public const string Size = "size";
    public const string Color = "color";
    public const string Bold = "bold";
    public const string Italic = "italic";
    public const string Underline = "underline";

    public static readonly IReadOnlyList<string> CanonicalOrder = [Font, Size, Color, Bold, Italic, Underline];

    public static int Rank(string type)
    {
        for (var i = 0; i < CanonicalOrder.Count; i++)
            if (string.Equals(CanonicalOrder[i], type, StringComparison.Ordinal)) return i;
        // Because this returns int.MaxValue for unknown types, callers must not add anything to a
        // rank.
        return int.MaxValue; // unknown mark types sort last
    }
}

/// <summary>Attribute names, and the fixed key order of setup, section and image attributes.</summary>
public static class XsdocAttrNames
{
    public const string Margin = "margin";
    public const string Font = "font";
    public const string Size = "size";
    public const string Border = "border";
    public const string BorderStyle = "borderstyle";
    public const string BorderColor = "bordercolor";
    public const string Radius = "radius";
    public const string Background = "background";
    public const string Padding = "padding";
    public const string Align = "align";
    public const string FileId = "fileId";
    public const string Width = "width";
    public const string Latex = "latex";
    public const string Color = "color";
    public const string Id = "id";
    public const string Layer = "layer";
    public const string Page = "page";
    public const string X = "x";
    public const string Y = "y";
    public const string W = "w";
    public const string H = "h";

    /// <summary>
    /// These lists set both which keys are written and the order they appear in the JSON; changing
    /// one changes the saved file format.
    /// </summary>
    public static readonly IReadOnlyList<string> SetupKeys = [Margin, Font, Size];
    public static readonly IReadOnlyList<string> SectionKeys = [Border, BorderStyle, BorderColor, Radius, Background, Padding, Id, Layer, Page, X, Y, W, H];
    public static readonly IReadOnlyList<string> ImageKeys = [Width, Align];
}
