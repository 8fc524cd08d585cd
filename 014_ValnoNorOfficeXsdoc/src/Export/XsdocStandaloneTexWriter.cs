using System.Runtime.CompilerServices;
using ValnoNor.Office.Xsdoc.Format;
using ValnoNor.Office.Xsdoc.Types;
using ValnoNor.Office.Xsdoc.Validation;

namespace ValnoNor.Office.Xsdoc.Export;

/// <summary>
/// Produces the standalone .tex export from the canonicalized source and the fonts it uses.
/// </summary>
public static class XsdocStandaloneTexWriter
{
  /// <summary>
  /// Canonicalizes first so the export and its font definitions both come from the same normalized
  /// source and model.
  /// </summary>
  public static XsdocOutcome<string> Write(string source)
  {
    var canonical = XsdocValidator.Canonicalize(source);
    // A source that fails canonicalization produces no export and passes that error on unchanged.
    if (!canonical.IsSuccess) return XsdocOutcome<string>.Fail(canonical.Error);
    var definitions = XsdocFontUsage.Collect(canonical.Value.Parse.Model);
    return XsdocOutcome<string>.Ok(XsdocDocumentAssembler.Assemble(
      canonical.Value.Parse.Model, canonical.Value.Source, definitions));
  }
}
