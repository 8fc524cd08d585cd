using System.Collections.Generic;
using ValnoNor.Office.Xsdoc.Format;
using ValnoNor.Office.Xsdoc.Model;
using ValnoNor.Office.Xsdoc.Types;

namespace ValnoNor.Office.Xsdoc.Parsing;

/// <summary>
/// Everything the desktop’s source view, validation panel and click-to-source need from one <c>.xsdoc</c> file,
/// and exactly what Export consumes.
/// </summary>
/// <param name="Model">The parsed document, or <see langword="null"/> when the markup is structurally unusable.</param>
/// <param name="Spans">Where every id’d element sits (<c>"node-3"</c> → its range), so the renderer can highlight
/// a clicked element without re-scanning the whole file.</param>
/// <param name="Diagnostics">Every problem found, in source order; an empty list means the file is valid.</param>
/// <param name="ImageCount">The number of <c>\xsimage{…}</c> references in the body — compared with the number of
/// <c>images/…</c> entries inside the archive.</param>
/// <param name="DeclaredMeta">The markup's own <c>meta.json</c> contract, when there is no archive to read that
/// contract from.</param>
public sealed record XsdocParseResult(
    XsdocNode? Model,
    IReadOnlyDictionary<string, XsdocSpan> Spans,
    IReadOnlyList<XsdocDiagnostic> Diagnostics,
    int ImageCount,
    XsdocMeta? DeclaredMeta = null)
{
    /// <summary>Whether the document passed validation and is safe to export.</summary>
    public bool IsValid => Model != null && Diagnostics.Count == 0;
}
