using System.Runtime.CompilerServices;
using ValnoNor.Office.Xsdoc.Types;

namespace ValnoNor.Office.Xsdoc.Format;

/// <summary>
/// A closed vocabulary for .xsmeta decode failures.
/// </summary>
public enum XsdocMetaError
{
  /// <summary>
  /// Members are compared by name, so adding one is safe but renaming or removing one is not.
  /// </summary>
  Malformed,
  UnknownKey,
  DuplicateKey,
  MissingKey,
  InvalidValue,
  DuplicateId,
  TooManyFonts,
}
