namespace ValnoNor.Office.Xsdoc.Format;

/// <summary>
/// The parsed metadata line (format.md §3.3): schema <see cref="Version"/> and
/// the downloadable <see cref="Fonts"/> the file uses.
/// </summary>
public sealed record XsdocMeta(int Version, IReadOnlyList<XsdocFontUse> Fonts);
