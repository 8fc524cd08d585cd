using System.Collections.Frozen;
using System.Collections.Generic;

namespace ValnoNor.Office.Xsdoc.Format;

// One file of a font family: a css weight, a style and an asset file path.
public sealed record XsdocFontFace(int Weight, string Style, string File);

// A font family of the catalogue. Id matches the \setup font= value; CssFamily and
// Fallback give the css font stack; FontspecName and WordName may be null; Implicit
// marks the implicit entry; Faces lists the family's files.
public sealed record XsdocFontFamily(
    string Id,
    string DisplayName,
    string Category,
    string CssFamily,
    string Fallback,
    string? FontspecName,
    string? WordName,
    bool Implicit,
    IReadOnlyList<XsdocFontFace> Faces);
