using System.Runtime.CompilerServices;

namespace ValnoNor.Office.Xsdoc.Format;

/// <summary>A new document's canonical seed.</summary>
public static class XsdocTemplates
{
  /// <summary>
  /// An empty document: one section holding the empty-paragraph marker.
  /// </summary>
  public const string EmptyV1 =
    "% !xsdoc v1\n" +
    "\\begin{xssection}\n" +
    "\\xsempty\n" +
    "\\end{xssection}\n";
}
