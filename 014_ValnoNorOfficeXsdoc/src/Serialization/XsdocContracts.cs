/*
 * Converts an XsdocNode document tree into the LaTeX-based xsdoc text format. It checks the
 * structure while it writes, and the first rule that fails returns a failed XsdocOutcome carrying
 * a rule name and message. Serialize writes the signature line, an optional metadata line and an
 * optional setup line, then each section. WriteSection writes each block and groups consecutive
 * paragraphs that share an align value. WriteParagraph writes inline runs, opening and closing
 * mark braces. A source-generated JSON context and a font record with fixed property names sit
 * beside the serializer.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Serialization;
using ValnoNor.Office.Xsdoc.Format;
using ValnoNor.Office.Xsdoc.Model;
using ValnoNor.Office.Xsdoc.Types;

namespace ValnoNor.Office.Xsdoc.Serialization
{
    // Indented, stable model JSON for files.
    [JsonSourceGenerationOptions(
        WriteIndented = true,
        IndentSize = 2,
        NewLine = "\n")]
    [JsonSerializable(typeof(XsdocNode))]
    [JsonSerializable(typeof(XsdocModelSpec))]
    [JsonSerializable(typeof(XsdocSpecFont))]
    public sealed partial class XsdocIndentedJsonContext : JsonSerializerContext
    {
    }

    public static class XsdocLatexSerializer
    {
        /// <summary>
        /// Returns either the complete text or a failure; text built before a failure is discarded,
        /// because only a fully written builder is turned into a string.
        /// </summary>
        public static XsdocOutcome<string> Serialize(XsdocNode doc)
        {
            // The root type is checked before the content, so a non-doc root reports
            // invalid-structure even when it also has no children.
            if (doc.Type != "doc")
                return XsdocOutcome<string>.Fail(
                    "XSDOC_INVALID", "invalid-structure", "The root node must be a doc.");
            if (doc.Content == null || doc.Content.Count == 0)
                return XsdocOutcome<string>.Fail(
                    "XSDOC_INVALID", "no-section", "The document needs at least one section.");

            var sb = new StringBuilder();
            // The signature is always the first line of successful output.
            sb.Append("% !xsdoc v1").Append('\n');

            // Font-usage metadata directly after the signature, scanned from the
            // same tree being serialized so it always agrees with this source.
            IReadOnlyList<XsdocFontUse> fontUse = XsdocFontUsage.Collect(doc);
            // The metadata line is written only when at least one font use was found; otherwise
            // the output has no meta line at all.
            if (fontUse.Count > 0)
                sb.Append("% !xsdoc-meta ")
                  .Append(XsdocMetaReader.Write(fontUse)).Append('\n');

            string? setupKeys = KeyValues(
                doc.Attrs, XsdocAttrNames.SetupKeys);
            if (setupKeys != null)
                sb.Append("\\xsdocsetup{").Append(setupKeys).Append("}\n");

            for (int i = 0; i < doc.Content.Count; i++)
            {
                // Each section already ends with a newline, so this extra newline leaves one blank
                // line between sections.
                if (i > 0) sb.Append('\n');
                // Sections write straight into sb, so a later failing section leaves partial text
                // that is then thrown away.
                XsdocOutcome<bool> section = WriteSection(sb, doc.Content[i]);
                if (!section.IsSuccess)
                    return XsdocOutcome<string>.Fail(section.Error!);
            }
            return XsdocOutcome<string>.Ok(sb.ToString());
        }

        // "key=value, key=value" over the known attribute order.
        private static string? KeyValues(
            Dictionary<string, string>? attrs, IReadOnlyList<string> keys)
        {
            // Keys are emitted in the order of the keys list, not dictionary order, and attributes
            // missing from that list are ignored. For example, {a:1, b:null} with keys [b, a]
            // gives "a=1".
            if (attrs == null) return null;
            var parts = new List<string>();
            foreach (string key in keys)
            {
                if (attrs.TryGetValue(key, out string? value) && value != null)
                    parts.Add(key + "=" + value);
            }
            // Null rather than an empty string lets callers omit the bracket or setup line
            // entirely when nothing is set.
            return parts.Count == 0 ? null : string.Join(", ", parts);
        }

        /// <summary>
        /// All structural failures from sections and paragraphs share the XSDOC_INVALID code and
        /// differ only by rule and message; Serialize forwards that error unchanged.
        /// </summary>
        private static XsdocOutcome<bool> Bad(string rule, string message) =>
            XsdocOutcome<bool>.Fail("XSDOC_INVALID", rule, message);

        // A maximal run of paragraphs sharing an explicit align becomes one aligned
        // region (blank-line separated so every paragraph stays \par-separated).
        private static XsdocOutcome<bool> WriteSection(
            StringBuilder sb, XsdocNode section)
        {
            if (section.Type != "xssection")
                return Bad("invalid-structure",
                    "A doc may only contain sections, not \"" + section.Type + "\".");
            if (section.Content == null || section.Content.Count == 0)
                return Bad("invalid-structure",
                    "A section needs at least one block.");
            // Optional section keys go into square brackets directly after the environment name.
            sb.Append("\\begin{xssection}");
            string? keys = KeyValues(section.Attrs, XsdocAttrNames.SectionKeys);
            if (keys != null)
                sb.Append('[').Append(keys).Append(']');
            sb.Append('\n');

            // Each case advances i itself; the align case may consume several blocks, so the loop
            // cannot use a simple for increment.
            IReadOnlyList<XsdocNode> blocks = section.Content!;
            int i = 0;
            bool first = true;
            while (i < blocks.Count)
            {
                // Blocks are separated by a blank line, since every block output already ends in a
                // newline.
                if (!first) sb.Append('\n');
                first = false;
                XsdocNode block = blocks[i];
                switch (block.Type)
                {
                    // Only a paragraph with a non-null align value starts an aligned region; a
                    // paragraph without one falls through to the plain case below.
                    case "paragraph" when block.Attr("align") != null:
                        string? align = block.Attr("align");
                        sb.Append("\\begin{xsalign}{").Append(align).Append("}\n");
                        bool firstInAlign = true;
                        // The loop starts at the current block, so it always runs at least once.
                        // It stops at the first non-paragraph or the first paragraph whose align
                        // differs by ordinal string comparison. For example, with aligns center,
                        // center, none, the first two share one region and the third is written as
                        // a plain paragraph.
                        while (i < blocks.Count
                            && blocks[i].Type == "paragraph"
                            && blocks[i].Attr("align") == align)
                        {
                            if (!firstInAlign) sb.Append('\n');
                            firstInAlign = false;
                            XsdocOutcome<bool> inner = WriteParagraph(sb, blocks[i]);
                            if (!inner.IsSuccess) return inner;
                            i++;
                        }
                        sb.Append("\\end{xsalign}\n");
                        break;

                    case "paragraph":
                        XsdocOutcome<bool> p = WriteParagraph(sb, block);
                        if (!p.IsSuccess) return p;
                        i++;
                        break;

                    case "image":
                        string? fileId = block.Attr("fileId");
                        // An empty fileId is rejected like a missing one.
                        if (string.IsNullOrEmpty(fileId))
                            return Bad("invalid-file-id", "An image needs a fileId.");
                        sb.Append("\\xsimage");
                        string? imageKeys = KeyValues(block.Attrs, XsdocAttrNames.ImageKeys);
                        if (imageKeys != null)
                            sb.Append('[').Append(imageKeys).Append(']');
                        sb.Append('{').Append(fileId).Append("}\n");
                        i++;
                        break;

                    case "rawBlock":
                        // Raw LaTeX carried through verbatim.
                        string? rawBlock = block.Attr("latex");
                        if (string.IsNullOrEmpty(rawBlock))
                            return Bad("invalid-structure",
                                "A raw block needs LaTeX content.");
                        sb.Append(rawBlock).Append('\n');
                        i++;
                        break;

                    default:
                        return Bad("unknown-node",
                            "\"" + block.Type + "\" is not a block node.");
                }
            }
            sb.Append("\\end{xssection}\n");
            return XsdocOutcome<bool>.Ok(true);
        }

        // One paragraph = the minimal open/close re-diff of its inline runs:
        // runs are emitted in order with each changed mark closed and reopened,
        // so the open-mark stack always equals the (sorted) mark set of the
        // current run. Adjacent equal runs need no separator text.
        private static XsdocOutcome<bool> WriteParagraph(
            StringBuilder sb, XsdocNode paragraph)
        {
            // An empty paragraph still produces a marker line, so it survives as its own block.
            if (paragraph.Content == null || paragraph.Content.Count == 0)
            {
                sb.Append("\\xsempty\n");
                return XsdocOutcome<bool>.Ok(true);
            }

            // Runs are built in a separate builder and added to sb only after the whole paragraph
            // succeeds.
            var body = new StringBuilder();
            var open = new List<XsdocMark>();

            foreach (XsdocNode node in paragraph.Content!)
            {
                // Marks are compared by position, so equal mark sets only match when Canonicalize
                // returns them in a consistent order; otherwise runs would close and reopen
                // needlessly.
                List<XsdocMark> wanted = XsdocNodeFactory.Canonicalize(node.Marks);
                // common is the length of the shared prefix between the open marks and this run's
                // marks. For example, with open [A, B] and wanted [A, C], common is 1: one brace
                // closes B and C is opened.
                int common = 0;
                while (common < open.Count && common < wanted.Count
                    && XsdocNodeFactory.MarkEquals(open[common], wanted[common]))
                {
                    common++;
                }
                // Every mark opener ends in '{', so each mark beyond the shared prefix is closed
                // with exactly one '}', innermost first.
                for (int c = open.Count; c > common; c--) body.Append('}');
                open.RemoveRange(common, open.Count - common);
                for (int j = common; j < wanted.Count; j++)
                {
                    if (!AppendMarkOpen(body, wanted[j]))
                        return Bad("unknown-node", "\"" + wanted[j].Type
                            + "\" is not a known mark or is missing its value.");
                    open.Add(wanted[j]);
                }

                switch (node.Type)
                {
                    case "text":
                        if (string.IsNullOrEmpty(node.Text))
                            return Bad("invalid-structure", "Text nodes cannot be empty.");
                        // A raw newline here could form a blank line in the output, which LaTeX
                        // treats as a paragraph break.
                        if (node.Text!.Contains('\n'))
                            return Bad("invalid-structure",
                                "Text nodes cannot contain line breaks; use a hardBreak node.");
                        AppendEscaped(body, node.Text!);
                        break;
                    case "hardBreak":
                        // This writes LaTeX's \\ line break followed by a real newline.
                        body.Append("\\\\\n");
                        break;
                    case "rawInline":
                        // Raw LaTeX carried through verbatim.
                        string? rawInline = node.Attr("latex");
                        if (string.IsNullOrEmpty(rawInline))
                            return Bad("invalid-structure",
                                "A raw inline node needs LaTeX content.");
                        // Raw inline LaTeX is still wrapped by whichever marks are open for this
                        // run.
                        body.Append(rawInline);
                        break;
                    default:
                        return Bad("unknown-node",
                            "\"" + node.Type + "\" is not an inline node.");
                }
            }

            // Closing every still-open mark keeps the paragraph's braces balanced.
            body.Append('}', open.Count);
            // When no marks remain open and the last run ended with a newline (a hardBreak, for
            // example), trimming it avoids a blank line after the paragraph, which LaTeX would
            // read as an extra paragraph break.
            if (body.Length > 0 && body[body.Length - 1] == '\n')
                body.Length--;
            sb.Append(body).Append('\n');
            return XsdocOutcome<bool>.Ok(true);
        }

        private static bool AppendMarkOpen(StringBuilder sb, XsdocMark mark)
        {
            // font, size and color need a value; bold, italic and underline ignore it.
            string? value = XsdocNodeFactory.MarkValue(mark);
            switch (mark.Type)
            {
                case "font" when value != null:
                    sb.Append("\\xsfont{").Append(value).Append("}{"); return true;
                case "size" when value != null:
                    sb.Append("\\xssize{").Append(value).Append("}{"); return true;
                case "color" when value != null:
                    // The value is inserted unchanged as the HTML colour code for \textcolor.
                    sb.Append("\\textcolor[HTML]{").Append(value).Append("}{"); return true;
                case "bold":
                    sb.Append("\\textbf{"); return true;
                case "italic":
                    sb.Append("\\textit{"); return true;
                case "underline":
                    sb.Append("\\xsunderline{"); return true;
            }
            // An unknown mark type, or a valued mark without a value, returns false, and the
            // caller reports unknown-node.
            return false;
        }

        /// <summary>
        /// Escapes LaTeX special characters in plain text. Characters that need a command use a
        /// trailing {} so that following letters do not merge into the command name; for example
        /// "~x" becomes "\textasciitilde{}x".
        /// </summary>
        public static void AppendEscaped(StringBuilder sb, string text)
        {
            // copied marks where the pending run of unchanged characters begins, so plain
            // stretches are appended in one call instead of one character at a time.
            int copied = 0;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                string? replacement = c switch
                {
                    '#' or '$' or '%' or '&' or '_' or '{' or '}' => "\\" + c,
                    '~' => "\\textasciitilde{}",
                    '^' => "\\textasciicircum{}",
                    '\\' => "\\textbackslash{}",
                    _ => null,
                };
                if (replacement is null) continue;

                // For "a_b": at i=1 this appends "a", then "\_", and sets copied to 2; the tail
                // step then appends "b", giving "a\_b".
                if (i > copied) sb.Append(text, copied, i - copied);
                sb.Append(replacement);
                copied = i + 1;
            }
            // Appends any unchanged characters after the last replacement, or the whole text when
            // nothing needed escaping.
            if (copied < text.Length) sb.Append(text, copied, text.Length - copied);
        }
    }

    /// <summary>
    /// The JSON property names are fixed by attributes, so renaming a C# property does not change
    /// the serialized field names.
    /// </summary>
    public sealed record XsdocSpecFont(
        [property: JsonPropertyName("id")] string Id,
        [property: JsonPropertyName("displayName")] string DisplayName,
        [property: JsonPropertyName("category")] string Category,
        [property: JsonPropertyName("cssFamily")] string CssFamily,
        [property: JsonPropertyName("fallback")] string Fallback,
        [property: JsonPropertyName("implicit")] bool Implicit);
}
