/*
 * Turns a doc node tree into plain text. Extract checks the root and each section, WriteSection
 * renders each section's blocks, and paragraphs, images and raw LaTeX blocks each have their own
 * renderer. Sections are joined by two blank lines and blocks inside a section by one, and any
 * non-empty result ends with a newline. Raw LaTeX is reduced by a small scanner that drops macro
 * names and braces, after itemize/enumerate blocks are split into items and tabular blocks into
 * rows and cells. A structural problem stops the walk and comes back as a failed outcome.
 */
using System.Runtime.CompilerServices;
using System.Text;
using ValnoNor.Office.Xsdoc.Model;
using ValnoNor.Office.Xsdoc.Types;

namespace ValnoNor.Office.Xsdoc.Export;

/// <summary>
/// Converts a structured .xsdoc document to plain text.
/// </summary>
public static class XsdocPlainTextExtractor
{
  public static XsdocOutcome<string> Extract(XsdocNode doc)
  {
    if (doc.Type != XsdocNodeTypes.Doc)
      return FailDoc("The root node must be a doc.");
    var sb = new StringBuilder();
    var first = true;
    // A null Content counts as no sections, so an empty doc yields an empty string with no
    // trailing newline.
    foreach (var section in doc.Content ?? [])
    {
      if (section.Type != XsdocNodeTypes.Section)
        return FailDoc($"\"{section.Type}\" is not a section.");
      if (!first) sb.Append("\n\n\n");
      first = false;
      var written = WriteSection(sb, section);
      // The first failing block aborts the whole extraction, and the text gathered so far is
      // discarded.
      if (!written.IsSuccess)
        return XsdocOutcome<string>.Fail(written.Error);
    }
    if (sb.Length > 0) sb.Append('\n');
    return XsdocOutcome<string>.Ok(sb.ToString());
  }

  private static XsdocOutcome<bool> WriteSection(StringBuilder sb, XsdocNode section)
  {
    var firstBlock = true;
    foreach (var node in section.Content ?? [])
    {
      string? text;
      switch (node.Type)
      {
        case XsdocNodeTypes.Paragraph:
          text = InlineText(node);
          break;
        case XsdocNodeTypes.Image:
          // A missing fileId interpolates as an empty string, giving "[Image: ]", so an image
          // never produces empty text and is never dropped.
          text = $"[Image: {node.Attr("fileId")}]";
          break;
        case XsdocNodeTypes.RawBlock:
          // A missing latex attribute becomes an empty body, which comes back as empty text, so
          // the block is skipped.
          var body = RawBlockText(node.Attr("latex") ?? "");
          if (!body.IsSuccess) return XsdocOutcome<bool>.Fail(body.Error);
          text = body.Value;
          break;
        default:
          // This uses Fail rather than FailDoc because this method returns a bool outcome.
          return Fail($"\"{node.Type}\" is not a block node.");
      }
      // Blocks with no plain representation are dropped, never invented.
      if (text.Length == 0) continue;
      if (!firstBlock) sb.Append("\n\n");
      firstBlock = false;
      sb.Append(text);
    }
    return XsdocOutcome<bool>.Ok(true);
  }

  private static string InlineText(XsdocNode paragraph)
  {
    var sb = new StringBuilder();
    foreach (var node in paragraph.Content ?? [])
      switch (node.Type)
      {
        // Inline nodes of any other type are skipped silently, whereas an unknown block type fails
        // the section.
        case XsdocNodeTypes.Text: sb.Append(node.Text); break;
        case XsdocNodeTypes.HardBreak: sb.Append('\n'); break;
        case XsdocNodeTypes.RawInline: sb.Append(DetexInline(node.Attr("latex") ?? "")); break;
      }
    // TrimEnd drops trailing spaces and hard breaks, so a whitespace-only paragraph becomes empty
    // and WriteSection skips it.
    return sb.ToString().TrimEnd();
  }

  /// <summary>Strips macro names and braces, keeping their words; \item becomes a dash.</summary>
  private static string DetexInline(string latex)
  {
    var sb = new StringBuilder();
    for (var i = 0; i < latex.Length; i++)
    {
      var c = latex[i];
      // Only a backslash followed by a letter starts a macro, so an escape such as \% keeps both
      // characters. For example, "\textbf{Hi} there" gives "Hi there".
      if (c == '\\' && i + 1 < latex.Length && char.IsLetter(latex[i + 1]))
      {
        var start = ++i;
        while (i < latex.Length && char.IsLetter(latex[i])) i++;
        // i-- steps back from the first non-letter so that the loop's increment lands on it.
        var name = latex[start..i]; i--;
        if (name == "item") sb.Append("- ");
        continue;
      }
      if (c == '{' || c == '}') continue;
      sb.Append(c);
    }
    return sb.ToString();
  }

  /// <summary>
  /// A raw block's readable text. Itemize, enumerate and tabular environments are decoded into
  /// the list or table they describe; any other raw block is its trimmed LaTeX.
  /// </summary>
  private static XsdocOutcome<string> RawBlockText(string latex)
  {
    var body = latex.Trim();
    if (body.StartsWith("\\begin{itemize}", StringComparison.Ordinal)
        || body.StartsWith("\\begin{enumerate}", StringComparison.Ordinal))
      return XsdocOutcome<string>.Ok(ListText(body));
    if (body.StartsWith("\\begin{tabular}", StringComparison.Ordinal))
      return XsdocOutcome<string>.Ok(TableText(body));
    return XsdocOutcome<string>.Ok(body);
  }

  private static string ListText(string latex)
  {
    var ordered = latex.StartsWith("\\begin{enumerate}", StringComparison.Ordinal);
    var sb = new StringBuilder();
    var counter = 1;
    foreach (var item in SplitItems(latex))
    {
      var text = item.Trim();
      // Whitespace-only items are skipped before the counter moves, so items " a", " ", " b"
      // number as "1. a" and "2. b".
      if (text.Length == 0) continue;
      if (sb.Length > 0) sb.Append('\n');
      sb.Append(ordered ? $"{counter}. " : "- ");
      counter++;
      sb.Append(DetexInline(text).Trim());
    }
    return sb.ToString();
  }

  private static IEnumerable<string> SplitItems(string latex)
  {
    var position = latex.IndexOf("\\item", StringComparison.Ordinal);
    while (position >= 0)
    {
      var next = NextTopLevelItem(latex, position + "\\item".Length);
      // The last item runs to the final "\end{" in the block, which cuts off the outer
      // environment's close; with no "\end{" it runs to the string's end.
      var end = next < 0 ? latex.LastIndexOf("\\end{", StringComparison.Ordinal) : next;
      if (end < 0) end = latex.Length;
      yield return latex[(position + "\\item".Length)..end];
      position = next;
    }
  }

  private static int NextTopLevelItem(string latex, int from)
  {
    var depth = 0;
    for (var i = from; i < latex.Length; i++)
    {
      var rest = latex.AsSpan(i);
      // Depth counting keeps \item markers inside nested environments with their parent item, and
      // an "\end{" that takes depth below zero closes the outer environment and ends the search.
      // For example, after "\item a", the text "\begin{itemize}\item b\end{itemize}\item c"
      // returns the index of "\item c".
      if (rest.StartsWith("\\begin{", StringComparison.Ordinal)) depth++;
      else if (rest.StartsWith("\\end{", StringComparison.Ordinal)) { if (--depth < 0) return -1; }
      else if (depth == 0 && rest.StartsWith("\\item", StringComparison.Ordinal)) return i;
    }
    return -1;
  }

  private static string TableText(string latex)
  {
    // Drop the \begin{tabular}{spec} opening and the closing \end{tabular}.
    var bodyStart = latex.IndexOf('}') + 1;
    var bodyEnd = latex.LastIndexOf("\\end{tabular}", StringComparison.Ordinal);
    // bodyStart sits just past the first '}', the end of "\begin{tabular}". A following '{' opens
    // the column spec, which is skipped by brace depth, so a spec like {p{2cm}l} is passed over
    // whole.
    if (bodyStart > 0 && bodyStart < latex.Length && latex[bodyStart] == '{')
    {
      var depth = 0;
      var pos = bodyStart;
      for (; pos < latex.Length; pos++)
        if (latex[pos] == '{') depth++;
        else if (latex[pos] == '}' && --depth == 0) break;
      // The spec is skipped only when its closing brace comes before \end{tabular}.
      if (pos < latex.Length && (bodyEnd < 0 || pos < bodyEnd)) bodyStart = pos + 1;
    }
    var body = latex[Math.Max(bodyStart, 0)..(bodyEnd < 0 ? latex.Length : bodyEnd)];
    var sb = new StringBuilder();
    // Rows split on LaTeX's \\ row end. For example, "a & b \\ \hline c & d" gives "a\tb\nc\td",
    // and rows left empty after removing \hline are skipped.
    foreach (var row in body.Split("\\\\", StringSplitOptions.RemoveEmptyEntries))
    {
      var line = row.Replace("\\hline", "", StringComparison.Ordinal).Trim();
      if (line.Length == 0) continue;
      if (sb.Length > 0) sb.Append('\n');
      var cells = line.Split('&');
      for (var i = 0; i < cells.Length; i++)
      {
        if (i > 0) sb.Append('\t');
        sb.Append(DetexInline(cells[i]).Trim());
      }
    }
    return sb.ToString();
  }

  /// <summary>
  /// Fail and FailDoc build the same Invalid and InvalidStructure error and differ only in outcome
  /// type, to match the bool and string results of their callers.
  /// </summary>
  private static XsdocOutcome<bool> Fail(string message) =>
    XsdocOutcome<bool>.Fail(XsdocErrorCodes.Invalid, XsdocRules.InvalidStructure, message);

  private static XsdocOutcome<string> FailDoc(string message) =>
    XsdocOutcome<string>.Fail(XsdocErrorCodes.Invalid, XsdocRules.InvalidStructure, message);
}
