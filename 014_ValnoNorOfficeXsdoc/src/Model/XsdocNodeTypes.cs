using System.Runtime.CompilerServices;

namespace ValnoNor.Office.Xsdoc.Model;

/// <summary>The node vocabulary of the document model.</summary>
public static class XsdocNodeTypes
{
  public const string Doc = "doc";
  /// <summary>
  /// This value matches the xssection environment name used in source text.
  /// </summary>
  public const string Section = "xssection";
  public const string Paragraph = "paragraph";
  public const string Image = "image";
  /// <summary>A block-level construct (itemize, tabular), its LaTeX kept verbatim.</summary>
  public const string RawBlock = "rawBlock";
  /// <summary>An inline construct, its LaTeX kept verbatim.</summary>
  public const string RawInline = "rawInline";
  /// <summary>
  /// Plain text renders this as a single newline within its paragraph.
  /// </summary>
  public const string HardBreak = "hardBreak";
  public const string Text = "text";
}
