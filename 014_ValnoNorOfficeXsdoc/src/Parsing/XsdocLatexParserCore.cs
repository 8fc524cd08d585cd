/*
 * Checks an xsdoc source, which is a restricted LaTeX subset, and turns it into a document node
 * tree plus a map from index paths to source spans. Run first runs PreCheck, which checks size,
 * the version header, the optional meta line and forbidden characters and comments, and builds the
 * line-start index that every line helper depends on. ParseDocument then walks the source line by
 * line: an optional setup line, then sections. Sections are split into blocks, and paragraphs go
 * through a recursive inline parser whose InlineAccumulator merges text. Every error goes through
 * Fail, which keeps only the first diagnostic; callers then unwind by returning false or null, and
 * Run returns that single diagnostic with no tree.
 */
using System.Globalization;
using System.Text;
using ValnoNor.Office.Xsdoc.Format;
using ValnoNor.Office.Xsdoc.Model;
using ValnoNor.Office.Xsdoc.Types;

namespace ValnoNor.Office.Xsdoc.Parsing;

/// <summary>
/// Holds the state of one parse of one source. Run fills _lineStarts, _spans, _sectionIds,
/// _imageCount and _error as it goes.
/// </summary>
internal sealed class XsdocLatexParserCore
{
    /// <summary>
    /// Begin markers are matched as line prefixes so that options or arguments can follow them; the
    /// two end markers are compared against the whole line.
    /// </summary>
    private const string SectionBegin = @"\begin{xssection}";
    private const string SectionEnd = @"\end{xssection}";
    private const string AlignBegin = @"\begin{xsalign}";
    private const string AlignEnd = @"\end{xsalign}";
    private const string SetupMacro = @"\xsdocsetup";
    private const string ImageMacro = @"\xsimage";
    private const string EmptyMacro = @"\xsempty";
    private const string VSpacePrefix = @"\vspace{";

    /// <summary>
    /// The full source text; every position in spans and diagnostics is a UTF-16 index into this
    /// string.
    /// </summary>
    private readonly string _src;
    /// <summary>
    /// Gets Fail as its error callback, so scanner errors land in the same first-error slot as the
    /// parser's own errors.
    /// </summary>
    private readonly XsdocRawScanner _raw;
    /// <summary>
    /// Only the first diagnostic is kept; later Fail calls leave it unchanged.
    /// </summary>
    private XsdocDiagnostic? _error;
    /// <summary>
    /// Incremented before the limit check, so after a too-many-images failure it includes the
    /// rejected image; it is reported on both the success and the failure path.
    /// </summary>
    private int _imageCount;
    /// <summary>
    /// Start index of every line, with index 0 first. Line n runs from its start to one before the
    /// next start. Filled at the end of PreCheck, so no line helper can be used before PreCheck
    /// succeeds.
    /// </summary>
    private readonly List<int> _lineStarts = new();
    /// <summary>
    /// Keys are "" for the whole source, "s" for section s, "s.b" for block b and "s.b.i" for
    /// inline node i, with numbers formatted by P.
    /// </summary>
    private readonly Dictionary<string, XsdocSpan> _spans = new(StringComparer.Ordinal);
    /// <summary>
    /// Section ids seen so far, across all sections, compared ordinally and so case-sensitively.
    /// </summary>
    private readonly HashSet<string> _sectionIds = new(StringComparer.Ordinal);
    /// <summary>
    /// Set to a block-less copy of the current section so RejectFloatPageBreak can read its
    /// attributes while its blocks are still being parsed.
    /// </summary>
    private XsdocNode? _sectionBeingParsed;
    /// <summary>
    /// Null when there is no meta line.
    /// </summary>
    private XsdocMeta? _declaredMeta;
    /// <summary>
    /// First index after the header line and, once read, after the meta line too.
    /// </summary>
    private int _bodyStart;

    public XsdocLatexParserCore(string source)
    {
        _src = source;
        // Parsing does not start here; only Run drives it.
        _raw = new XsdocRawScanner(source, Fail);
    }

    public XsdocParseResult Run()
    {
        // PreCheck must succeed first because ParseDocument relies on the line index that PreCheck
        // builds last.
        XsdocNode? document = PreCheck() ? ParseDocument() : null;
        // A recorded error counts as failure even if a tree came back, and a null tree counts as
        // failure even without a recorded error.
        if (document is null || _error is not null)
        {
            // Fallback used only if parsing produced no tree and recorded no diagnostic; it points
            // at the empty span 0..0.
            XsdocDiagnostic diagnostic = _error
                ?? new XsdocDiagnostic("XSDOC_INVALID", "invalid-structure",
                    "The document could not be parsed.", 0, 0);
            // On failure the spans gathered so far are dropped and no meta is returned, but the
            // image count is still passed back.
            return new XsdocParseResult(null, new Dictionary<string, XsdocSpan>(), [diagnostic], _imageCount, null);
        }

        // The root span under the empty key covers the whole source and is added only on success.
        _spans[string.Empty] = new XsdocSpan(0, _src.Length);
        return new XsdocParseResult(document, _spans, [], _imageCount, _declaredMeta);
    }

    // ===== Failure =====

    /// <summary>Records the first diagnostic and reports failure. Returns false so callers can `return Fail(...)`.</summary>
    private bool Fail(string rule, string message, int from, int to)
    {
        // Positions are forced into the source range, and `to` is never before `from`. Example
        // with length 10: (8, 3) gives 8..8 and (-3, 5) gives 0..5.
        int clampedFrom = Math.Clamp(from, 0, _src.Length);
        int clampedTo = Math.Clamp(Math.Max(to, from), clampedFrom, _src.Length);
        // `??=` keeps the earliest failure, so errors raised while unwinding cannot replace the
        // one that caused them.
        _error ??= new XsdocDiagnostic("XSDOC_INVALID", rule, message, clampedFrom, clampedTo);
        return false;
    }

    /// <summary>
    /// Invariant culture keeps span keys such as "2.0" the same whatever the current culture is.
    /// </summary>
    private static string P(int index) => index.ToString(CultureInfo.InvariantCulture);

    // ===== Pre-checks =====

    private bool PreCheck()
    {
        // The size limit is in UTF-8 bytes, not in UTF-16 characters.
        if (XsdocFormat.Utf8ByteCount(_src) > XsdocFormat.MaxSourceBytes)
        {
            return Fail("source-too-large", $"The document is larger than {XsdocFormat.MaxSourceBytes} bytes.",
                0, _src.Length);
        }

        // Without any newline the whole source is the header line.
        int firstLineEnd = _src.IndexOf('\n');
        if (firstLineEnd < 0) { firstLineEnd = _src.Length; }

        // A null result means no recognisable header was found; any other value that differs from
        // the current version is rejected; a matching version falls through.
        switch (XsdocFormat.TryGetVersion(_src))
        {
            case null:
                return Fail("missing-header", "The first line must be \"% !xsdoc v1\".", 0, firstLineEnd);
            case var v and not XsdocFormat.CurrentVersion:
                return Fail("unsupported-version", $"xsdoc version {v} is not supported.", 0, firstLineEnd);
        }

        // When the source is only the header, the body starts at the end and is empty.
        _bodyStart = firstLineEnd < _src.Length ? firstLineEnd + 1 : _src.Length;

        // The meta line is read before the character scan and, when present, moves _bodyStart past
        // itself.
        if (!TryReadMetaLine())
        {
            return false;
        }

        // Scans the whole source, header included. It rejects C0 controls other than newline (tab
        // and carriage return too), DEL, the C1 range, U+FEFF, U+FFFE and U+FFFF.
        for (int i = 0; i < _src.Length; i++)
        {
            char c = _src[i];
            if (c < 0x20 && c != '\n' || c == 0x7f || c is >= (char)0x80 and <= (char)0x9F
                || c is '\uFEFF' or '\uFFFE' or (char)0xFFFF)
            {
                return Fail("control-character", $"Control character U+{(int)c:X4} is not allowed.", i, i + 1);
            }

            // A valid surrogate pair is skipped as a unit, so its low half is not reported as a
            // lone surrogate.
            if (char.IsHighSurrogate(c))
            {
                if (i + 1 < _src.Length && char.IsLowSurrogate(_src[i + 1])) { i++; }
                else { return Fail("lone-surrogate", "The text contains an unpaired surrogate.", i, i + 1); }
            }
            else if (char.IsLowSurrogate(c))
            {
                return Fail("lone-surrogate", "The text contains an unpaired surrogate.", i, i + 1);
            }
            else if (c == '^' && i + 1 < _src.Length && _src[i + 1] == '^')
            {
                return Fail("caret-escape", "\"^^\" is not allowed.", i, i + 2);
            }
        }

        // Any '%' outside the header is invalid.
        for (int i = _bodyStart; i < _src.Length; i++)
        {
            // The scan starts at _bodyStart, so the header and meta lines, which begin with '%',
            // are exempt.
            char c = _src[i];
            // Example: in `\%` the '%' is skipped and allowed. In `\\%` the first backslash skips
            // the second, so the '%' is then found and rejected.
            if (c == '\\') { i++; continue; } // the next character cannot start a comment
            if (c == '%')
            {
                return Fail("unescaped-special", "Comments are not allowed; write \\% for a percent sign.",
                    i, i + 1);
            }
        }

        // The line index is built only after all checks pass, and it covers header lines too, so
        // line numbers count from the true start of the source.
        _lineStarts.Add(0);
        for (int i = 0; i < _src.Length; i++)
        {
            if (_src[i] == '\n') { _lineStarts.Add(i + 1); }
        }

        return true;
    }

    private bool TryReadMetaLine()
    {
        // The prefix must match exactly, trailing space included; otherwise the line is treated as
        // absent rather than as an error.
        if (_bodyStart >= _src.Length
            || !_src.AsSpan(_bodyStart).StartsWith("% !xsdoc-meta ", StringComparison.Ordinal))
        {
            return true; // optional
        }

        // The meta line needs its newline, so it can never be the last line of the source.
        int lineEnd = _src.IndexOf('\n', _bodyStart);
        if (lineEnd < 0)
        {
            return Fail("invalid-meta", "Invalid xsdoc-meta line: it must end with a line break.",
                _bodyStart, _src.Length);
        }

        // The byte count includes the terminating newline, which is why the slice length is one
        // more than the line content.
        if (Encoding.UTF8.GetByteCount(_src.AsSpan(_bodyStart, lineEnd - _bodyStart + 1)) > XsdocFormat.MaxMetaLineBytes)
        {
            return Fail("invalid-meta", "Invalid xsdoc-meta line: it is too long.", _bodyStart, lineEnd);
        }

        // Only the text after the prefix is passed on, without the newline.
        XsdocMetaReader.XsdocOutcomeMeta outcome = XsdocMetaReader.TryRead(_src.AsSpan(_bodyStart + "% !xsdoc-meta ".Length,
            lineEnd - _bodyStart - "% !xsdoc-meta ".Length));
        if (outcome.Error is { } error)
        {
            return Fail("invalid-meta", MetaMessage(error), _bodyStart, lineEnd);
        }

        _declaredMeta = outcome.Meta;
        // The body now begins on the line after the meta line.
        _bodyStart = lineEnd + 1;
        return true;
    }

    /// <summary>
    /// Any error value not listed here, including any added later, falls to the malformed-JSON
    /// message.
    /// </summary>
    private static string MetaMessage(XsdocMetaError error) => error switch
    {
        XsdocMetaError.UnknownKey => "Invalid xsdoc-meta line: unknown key.",
        XsdocMetaError.DuplicateKey => "Invalid xsdoc-meta line: duplicate key.",
        XsdocMetaError.DuplicateId => "Invalid xsdoc-meta line: duplicate font.",
        XsdocMetaError.MissingKey => "Invalid xsdoc-meta line: missing value.",
        XsdocMetaError.InvalidValue => "Invalid xsdoc-meta line: invalid value.",
        XsdocMetaError.TooManyFonts => "Invalid xsdoc-meta line: too many fonts.",
        _ => "Invalid xsdoc-meta line: malformed JSON.",
    };

    // ===== Line helpers =====

    private int LineCount => _lineStarts.Count;
    /// <summary>
    /// Callers must pass a line below LineCount.
    /// </summary>
    private int LineStart(int line) => _lineStarts[line];

    /// <summary>End of the line's content, excluding its "\n". For the last line without one, this is _src.Length.</summary>
    private int LineEnd(int line)
    {
        // Example: for "ab\ncd" the starts are [0, 3], so LineEnd(0) is 2 (the newline) and
        // LineEnd(1) is 5. A source ending in "\n" gets an empty last line.
        if (line + 1 >= _lineStarts.Count) { return _src.Length; }
        return _lineStarts[line + 1] - 1;
    }

    private ReadOnlySpan<char> Line(int line) => _src.AsSpan(LineStart(line), LineEnd(line) - LineStart(line));

    /// <summary>
    /// True only for lines with no characters at all; a line holding only spaces is not empty.
    /// </summary>
    private bool IsEmptyLine(int line) => LineStart(line) == LineEnd(line);
    private bool LineIs(int line, string text) => Line(line).SequenceEqual(text);
    private bool LineStartsWith(int line, string text) => Line(line).StartsWith(text, StringComparison.Ordinal);

    private int LineOf(int position)
    {
        int result = _lineStarts.BinarySearch(position);
        return result >= 0 ? result : ~result - 1;
    }

    // ===== Document structure =====

    private XsdocNode? ParseDocument()
    {
        // Stays null when the document has no setup line.
        Dictionary<string, string>? docAttrs = null;
        List<XsdocNode> sections = [];
        bool firstContentSeen = false;

        // _bodyStart is always a line start or the source length, so this finds the first body
        // line.
        int line = LineOf(_bodyStart);
        while (line < LineCount)
        {
            // Blank lines are allowed between top-level items.
            if (IsEmptyLine(line)) { line++; continue; }

            // Allowed once and only before any section, because firstContentSeen is set after the
            // first setup line and so a second one also fails. Since this is a prefix match, a
            // line like `\xsdocsetupx` reaches ParseSetupLine and fails there.
            if (LineStartsWith(line, SetupMacro))
            {
                if (firstContentSeen)
                {
                    Fail("setup-not-first", @"\xsdocsetup must come right after the header, before any section.",
                        LineStart(line), LineEnd(line));
                    return null;
                }
                docAttrs = ParseSetupLine(line);
                if (docAttrs is null) { return null; }
                firstContentSeen = true;
                line++;
            }
            else if (LineIs(line, SectionBegin) || LineStartsWith(line, SectionBegin + "["))
            {
                // The current section count is this section's index in span keys.
                XsdocNode? section = ParseSection(line, sections.Count, out int next);
                if (section is null) { return null; }
                sections.Add(section);
                firstContentSeen = true;
                line = next;
            }
            else
            {
                Fail("text-outside-section",
                    @"Content must be inside \begin{xssection} … \end{xssection}.", LineStart(line), LineEnd(line));
                return null;
            }
        }

        // A body with only blank lines or only a setup line fails here.
        if (sections.Count == 0)
        {
            Fail("no-section", @"The document needs at least one \begin{xssection} … \end{xssection}.", 0,
                _src.Length);
            return null;
        }

        return XsdocNodeFactory.Doc(docAttrs, sections);
    }

    private Dictionary<string, string>? ParseSetupLine(int line)
    {
        int start = LineStart(line);
        int end = LineEnd(line);
        int argOpen = start + SetupMacro.Length;
        // Requires '{' right after the macro, '}' as the line's last character and something in
        // between, so `\xsdocsetup{}` is rejected.
        if (argOpen >= end || _src[argOpen] != '{' || _src[end - 1] != '}' || end - 1 == argOpen)
        {
            Fail("expected-group", @"Write \xsdocsetup{key=value, …} alone on its line.", start, end);
            return null;
        }

        // Only the text between the braces is parsed as pairs.
        return ParseKeyValues(argOpen + 1, end - 1, XsdocAttrRules.CheckSetup);
    }

    private Dictionary<string, string>? ParseKeyValues(
        int from, int to, Func<string, string, (string Rule, string Message)?> check)
    {
        Dictionary<string, string> result = new(StringComparer.Ordinal);
        // Input made only of spaces gives an empty map rather than an error.
        if (_src.AsSpan(from, to - from).Trim(' ').IsEmpty) { return result; }

        int pairStart = from;
        while (true)
        {
            // Pairs are split at every comma, with no quoting, so a value cannot contain a comma.
            int comma = _src.IndexOf(',', pairStart, to - pairStart);
            int pairEnd = comma < 0 ? to : comma;
            ReadOnlySpan<char> pair = _src.AsSpan(pairStart, pairEnd - pairStart);
            int equals = pair.IndexOf('=');
            // Split at the first '=', so "a=b=c" yields key "a" and value "b=c", which the check
            // callback then judges. Only spaces are trimmed.
            string key = equals < 0 ? string.Empty : pair[..equals].Trim(' ').ToString();
            string value = equals < 0 ? string.Empty : pair[(equals + 1)..].Trim(' ').ToString();

            // Catches pairs with no '=' and empty keys or values, including the empty pair left by
            // a doubled or trailing comma, as in "a=1,".
            if (key.Length == 0 || value.Length == 0)
            {
                Fail("invalid-value", "Expected key=value.", pairStart, pairEnd);
                return null;
            }
            // Duplicates are checked before the callback, so a repeated key reports duplicate-key
            // even when its value is also invalid.
            if (result.ContainsKey(key))
            {
                Fail("duplicate-key", $"The key \"{key}\" is given twice.", pairStart, pairEnd);
                return null;
            }
            if (check(key, value) is { } error)
            {
                Fail(error.Rule, error.Message, pairStart, pairEnd);
                return null;
            }

            result[key] = value;
            // The last pair is the one with no comma after it.
            if (comma < 0) { return result; }
            pairStart = comma + 1;
        }
    }

    private XsdocNode? ParseSection(int beginLine, int index, out int nextLine)
    {
        // Set on every path, but callers use it only when a node is returned.
        nextLine = beginLine + 1;
        int lineStart = LineStart(beginLine);
        int lineEnd = LineEnd(beginLine);

        Dictionary<string, string>? attrs = null;
        int optionsStart = lineStart + SectionBegin.Length;
        // Extra text after the marker here always starts with '[', as ParseDocument made sure; it
        // must also end the line with ']'.
        if (optionsStart < lineEnd)
        {
            if (_src[lineEnd - 1] != ']')
            {
                Fail("expected-group", @"Section options must be written as [key=value, …] at the end of the line.",
                    lineStart, lineEnd);
                return null;
            }

            attrs = ParseKeyValues(optionsStart + 1, lineEnd - 1, XsdocAttrRules.CheckSection);
            if (attrs is null) { return null; }

            // Runs after every pair has passed its own check and looks at the options together.
            if (XsdocAttrRules.CheckSectionGeometry(attrs) is { } geometryError)
            {
                Fail(geometryError.Key, geometryError.Message, lineStart, lineEnd);
                return null;
            }

            // An id is recorded as soon as it is seen, before the section body is checked.
            if (attrs.TryGetValue("id", out string? id) && id is not null && !_sectionIds.Add(id))
            {
                Fail("duplicate-id", "The section id is used twice.", lineStart, lineEnd);
                return null;
            }
        }

        // The block-less node lets block parsing see this section's attributes, such as "layer".
        _sectionBeingParsed = XsdocNodeFactory.Section(attrs, []);

        // Find the matching \end{xssection}; sections cannot nest.
        int endLine = -1;
        // Scans raw lines for the first exact end marker. Any line that begins with the section
        // marker before it counts as nesting.
        for (int end = beginLine + 1; end < LineCount; end++)
        {
            if (LineIs(end, SectionEnd)) { endLine = end; break; }
            if (LineStartsWith(end, SectionBegin))
            {
                Fail("nested-section", @"Sections cannot be nested; close the previous section first.",
                    LineStart(end), LineEnd(end));
                return null;
            }
        }

        if (endLine < 0)
        {
            Fail("unterminated-environment", $"{SectionBegin} has no matching {SectionEnd}.",
                lineStart, lineEnd);
            return null;
        }

        List<XsdocNode> blocks = [];
        // Blocks come from the lines strictly between the begin and end lines.
        if (!ParseBlocks(beginLine + 1, endLine, index, blocks)) { return null; }
        // A section whose body is blank is rejected.
        if (blocks.Count == 0)
        {
            Fail("invalid-structure", "A section needs at least one paragraph, image or block.",
                lineStart, LineEnd(endLine));
            return null;
        }

        // The section span runs from its begin line through the end of its end line.
        _spans[P(index)] = new XsdocSpan(lineStart, LineEnd(endLine));
        _sectionBeingParsed = null;
        // Parsing resumes on the line after the end marker.
        nextLine = endLine + 1;
        return XsdocNodeFactory.Section(attrs, blocks);
    }

    private bool ParseBlocks(int firstLine, int endLine, int sectionIndex, List<XsdocNode> blocks)
    {
        // The newline before the end line, which equals the end of the last content line, so raw
        // scanners cannot run into the end marker.
        int contentEnd = LineStart(endLine) - 1; // to the end of the previous line
        int line = firstLine;

        while (line < endLine)
        {
            if (IsEmptyLine(line)) { line++; continue; }

            int start = LineStart(line);
            int end = LineEnd(line);

            if (LineStartsWith(line, AlignBegin))
            {
                // ParseAlign adds its paragraphs straight into `blocks` and moves `line` past the
                // closing marker.
                if (!ParseAlign(line, endLine, sectionIndex, blocks, out line)) { return false; }
                continue;
            }
            // A prefix match, so any line beginning with the align end marker outside an align
            // block is rejected.
            if (LineStartsWith(line, AlignEnd))
            {
                return Fail("invalid-structure", @"\end{xsalign} has no matching \begin{xsalign}.", start, end);
            }

            // Known raw environments are tested before the generic `\begin{` rejection below;
            // reordering would reject them.
            if (StartsRawEnvironment(line))
            {
                // The scanner reports an exclusive end, and AddRawBlock then requires that end to
                // close its line.
                if (!_raw.ScanEnvironment(start, contentEnd, out int rawEnd)
                    || !AddRawBlock(start, rawEnd, sectionIndex, blocks, out line))
                {
                    return false;
                }
                continue;
            }
            if (LineStartsWith(line, @"\begin{"))
            {
                int nameEnd = _src.IndexOf('}', start, end - start);
                // Seven is the length of `\begin{`, so the name is what lies between it and the
                // first '}' on the line.
                string name = nameEnd < 0 ? string.Empty : _src[(start + 7)..nameEnd];
                return Fail("unknown-environment", $"The environment \"{name}\" is not supported.",
                    start, nameEnd < 0 ? end : nameEnd + 1);
            }
            // Display maths starting with `\[` is scanned up to its close and kept as raw text.
            if (LineStartsWith(line, @"\["))
            {
                if (!_raw.ScanDisplayMath(start, contentEnd, out int rawEnd)
                    || !AddRawBlock(start, rawEnd, sectionIndex, blocks, out line))
                {
                    return false;
                }
                continue;
            }

            // A page-break line, or a line that is exactly `\hrule`, becomes a one-line raw block.
            if (IsPageBreakLine(line) || LineIs(line, @"\hrule"))
            {
                if (!AddRawBlock(start, end, sectionIndex, blocks, out line)) { return false; }
                continue;
            }

            if (IsVSpaceLine(line))
            {
                // The value lies between the prefix and the final '}'; for `\vspace{2em}` it is
                // "2em".
                string value = _src[(start + VSpacePrefix.Length)..(end - 1)];
                if (XsdocAttrRules.CheckSpace("vspace", value) is { } error)
                {
                    return Fail(error.Key, error.Message, start, end);
                }
                if (!AddRawBlock(start, end, sectionIndex, blocks, out line)) { return false; }
                continue;
            }

            // \xsimage has to be recognised BEFORE the generic content run is collected, so a following
            // blank-line-less paragraph is not glued onto it.
            if (LineStartsWith(line, ImageMacro) && end > start + ImageMacro.Length
                && _src[start + ImageMacro.Length] is '[' or '{')
            {
                // The block index is taken before the image is added, so it is the new image's
                // position.
                int blockIndex = blocks.Count;
                XsdocNode? image = ParseImageLine(line);
                if (image is null) { return false; }
                _spans[P(sectionIndex) + "." + P(blockIndex)] = new XsdocSpan(start, end);
                blocks.Add(image);
                line++;
                continue;
            }

            // A paragraph: run until a blank line or the section end.
            int chunkEnd = line;
            // A paragraph takes every non-blank line up to a blank line or the section end, even
            // lines that look like block commands; those are rejected later by ParseControl.
            while (chunkEnd < endLine && !IsEmptyLine(chunkEnd)) { chunkEnd++; }

            // The last argument tells whether the chunk ended at a blank line, which selects the
            // error message for an unclosed brace.
            XsdocNode? paragraph = ParseParagraphChunk(line, chunkEnd, null, sectionIndex, blocks.Count,
                chunkEnd < endLine);
            if (paragraph is null) { return false; }
            blocks.Add(paragraph);
            line = chunkEnd;
        }

        return true;
    }

    private bool StartsRawEnvironment(int line)
    {
        foreach (string environment in XsdocPreamble.RawBlockEnvironments)
        {
            // The closing brace is part of the match, so only exact environment names count.
            if (LineStartsWith(line, @"\begin{" + environment + "}")) { return true; }
        }

        return false;
    }

    /// <summary>
    /// The whole line must be a page-break macro.
    /// </summary>
    private bool IsPageBreakLine(int line) => XsdocAttrRules.IsPageBreakMacro(Line(line));

    /// <summary>`\vspace{…}` alone on its line.</summary>
    private bool IsVSpaceLine(int line)
    {
        if (!LineStartsWith(line, VSpacePrefix))
        {
            return false;
        }

        int valueStart = LineStart(line) + VSpacePrefix.Length;
        int lineEnd = LineEnd(line);
        // The first '}' after the prefix must be the line's last character, so `\vspace{1em}x` is
        // not a vspace line. `\vspace{}` passes and leaves the empty value to CheckSpace.
        return lineEnd > valueStart && _src.IndexOf('}', valueStart, lineEnd - valueStart) == lineEnd - 1;
    }

    /// <summary>A page break is not allowed inside a floating section (one with a layer).</summary>
    private bool RejectFloatPageBreak(int sectionIndex, int from, int to)
    {
        // A section counts as floating when its attributes contain a "layer" key. Returns true
        // when the page break is allowed.
        if (sectionIndex >= 0 && _sectionBeingParsed is { Attrs: { } attrs }
            && attrs.GetValueOrDefault("layer") is not null)
        {
            return Fail("invalid-float", "A floating section cannot contain a page break.", from, to);
        }

        return true;
    }

    /// <summary>Adds a raw block spanning [start, rawEnd); other content after it on its last line is rejected.</summary>
    private bool AddRawBlock(int start, int rawEnd, int sectionIndex, List<XsdocNode> blocks, out int nextLine)
    {
        // The check applies only when the whole block text is a page-break macro.
        if (XsdocAttrRules.IsPageBreakMacro(_src.AsSpan(start, rawEnd - start))
            && !RejectFloatPageBreak(sectionIndex, start, rawEnd))
        {
            nextLine = start;
            return false;
        }

        // The last character of the block decides which line it ends on.
        int lastLine = LineOf(rawEnd - 1);
        nextLine = lastLine + 1;
        // The block must end exactly at the end of its line; for example, text after an
        // environment's closing line is rejected from the block end to the line end.
        if (LineEnd(lastLine) != rawEnd)
        {
            return Fail("invalid-structure", "Nothing may follow a block on the same line.", rawEnd, LineEnd(lastLine));
        }

        // Block span keys are "section.block", and the raw text is stored without changes.
        _spans[P(sectionIndex) + "." + P(blocks.Count)] = new XsdocSpan(start, rawEnd);
        blocks.Add(XsdocNodeFactory.RawBlock(_src[start..rawEnd]));
        return true;
    }

    private bool ParseAlign(int beginLine, int endLine, int sectionIndex, List<XsdocNode> blocks, out int nextLine)
    {
        nextLine = beginLine + 1;
        int start = LineStart(beginLine);
        int end = LineEnd(beginLine);
        int argOpen = start + AlignBegin.Length;
        // Same shape as the setup line: '{' right after the marker, '}' last, and non-empty in
        // between.
        if (argOpen >= end || _src[argOpen] != '{' || _src[end - 1] != '}' || end - 1 == argOpen)
        {
            return Fail("expected-group", @"Write \begin{xsalign}{alignment} alone on its line.", start, end);
        }

        string align = _src[(argOpen + 1)..(end - 1)];
        if (XsdocAttrRules.CheckParagraphAlign(align) is { } alignError)
        {
            // The error span runs from the opening brace to the end of the line.
            return Fail(alignError.Key, alignError.Message, argOpen, end);
        }

        int endAlignLine = -1;
        // The search stops before the section's end line, so an align block cannot reach beyond
        // its section.
        for (int line = beginLine + 1; line < endLine; line++)
        {
            if (LineIs(line, AlignEnd)) { endAlignLine = line; break; }
            if (LineStartsWith(line, AlignBegin))
            {
                return Fail("invalid-structure", "xsalign blocks cannot be nested.", LineStart(line), LineEnd(line));
            }
        }

        if (endAlignLine < 0)
        {
            return Fail("unterminated-environment", $"{AlignBegin} has no matching {AlignEnd}.", start, end);
        }

        // Counts the paragraphs added; the align value is stored on each paragraph, and no
        // separate align block node is made.
        int count = 0;
        int alignLine = beginLine + 1;
        while (alignLine < endAlignLine)
        {
            if (IsEmptyLine(alignLine)) { alignLine++; continue; }
            // Images are refused here; other block commands inside align become paragraph text and
            // fail in the inline parser.
            if (LineStartsWith(alignLine, ImageMacro))
            {
                return Fail("image-in-align", "Images cannot be inside xsalign; use the image's align option.",
                    LineStart(alignLine), LineEnd(alignLine));
            }

            int chunkEnd = alignLine;
            while (chunkEnd < endAlignLine && !IsEmptyLine(chunkEnd)) { chunkEnd++; }

            // Each paragraph uses the current count of `blocks` as its block index, so align
            // paragraphs share one numbering with the section's other blocks.
            XsdocNode? paragraph = ParseParagraphChunk(alignLine, chunkEnd, align, sectionIndex, blocks.Count,
                chunkEnd < endAlignLine);
            if (paragraph is null) { return false; }
            blocks.Add(paragraph);
            count++;
            alignLine = chunkEnd;
        }

        if (count == 0)
        {
            return Fail("invalid-structure", "xsalign needs at least one paragraph.", start, LineEnd(endAlignLine));
        }

        // On success parsing resumes after the align end marker.
        nextLine = endAlignLine + 1;
        return true;
    }

    private XsdocNode? ParseImageLine(int line)
    {
        int start = LineStart(line);
        int end = LineEnd(line);
        int pos = start + ImageMacro.Length;
        Dictionary<string, string>? options = null;

        // ParseBlocks checked that the line has a character after the macro and that it is '[' or
        // '{'.
        if (_src[pos] == '[')
        {
            // Options run to the first ']' on the line and are parsed as key=value pairs.
            int close = _src.IndexOf(']', pos, end - pos);
            if (close < 0)
            {
                Fail("expected-group", @"Image options must be closed with ].", start, end);
                return null;
            }

            options = ParseKeyValues(pos + 1, close, XsdocAttrRules.CheckImage);
            if (options is null) { return null; }
            pos = close + 1;
        }

        // The file id must follow directly, as '{' up to the first '}' on the line.
        int argClose = pos < end && _src[pos] == '{' ? _src.IndexOf('}', pos, end - pos) : -1;
        if (argClose < 0)
        {
            Fail("expected-group", @"Expected {fileId} after \xsimage.", start, end);
            return null;
        }
        // A character after the closing brace means the image is not alone on its line.
        if (argClose != end - 1)
        {
            Fail("image-not-alone", @"\xsimage must be alone on its line.", start, end);
            return null;
        }

        string fileId = _src[(pos + 1)..argClose];
        if (!XsdocValues.IsValidFileId(fileId))
        {
            Fail("invalid-file-id", "The image file id is not valid.", pos + 1, argClose);
            return null;
        }

        // Incremented before the comparison, so the image that reaches MaxImages is accepted and
        // the next one fails.
        if (++_imageCount > XsdocFormat.MaxImages)
        {
            Fail("too-many-images", $"A document can contain at most {XsdocFormat.MaxImages} images.",
                start, end);
            return null;
        }

        // Only the "width" and "align" options reach the image node; absent ones become null.
        return XsdocNodeFactory.Image(fileId, Get(options, "width"), Get(options, "align"));
    }

    /// <summary>
    /// Returns null when there are no options at all or when the key is absent.
    /// </summary>
    private static string? Get(Dictionary<string, string>? values, string key)
        => values is not null && values.TryGetValue(key, out string? value) ? value : null;

    // ===== Inline content =====

    /// <summary>Parses paragraph source lines [firstLine, endLine).</summary>
    private XsdocNode? ParseParagraphChunk(int firstLine, int endLine, string? align, int sectionIndex, int blockIndex,
        bool endsAtBlank)
    {
        int contentStart = LineStart(firstLine);
        // The span covers the first line's start through the last line's end, without the final
        // newline.
        int contentEnd = LineEnd(endLine - 1);
        string key = P(sectionIndex) + "." + P(blockIndex);
        // Registered before the content is parsed; on failure Run drops all spans anyway.
        _spans[key] = new XsdocSpan(contentStart, contentEnd);

        // \xsempty alone is the empty paragraph.
        if (endLine - firstLine == 1 && LineIs(firstLine, EmptyMacro))
        {
            return XsdocNodeFactory.Paragraph(align, null);
        }

        InlineAccumulator acc = new();
        // Top-level call: no marks, depth 0 and groupOpen -1, so a stray '}' is an error here.
        if (!ParseInline(contentStart, contentEnd, null, 0, -1, endsAtBlank, acc, out _)) { return null; }
        // The last pending text run is only written out by this explicit Flush.
        acc.Flush();
        // Inline span keys add the node's index to the block key, as in "0.2.1".
        for (int inlineIndex = 0; inlineIndex < acc.Spans.Count; inlineIndex++) { _spans[key + "." + P(inlineIndex)] = acc.Spans[inlineIndex]; }

        // A paragraph with no inline nodes gets null content rather than an empty list.
        return XsdocNodeFactory.Paragraph(align, acc.Nodes.Count == 0 ? null : acc.Nodes);
    }

    /// <summary>Characters that always end a literal text run of the inline sublanguage.</summary>
    private static bool IsInlineSpecial(char c) => c is '\n' or '\\' or '{' or '}' or '$' or '&' or '#' or '%' or '_'
        or '^' or '~';

    /// <summary>
    /// A new list per node keeps nodes from sharing the caller's mark list; empty lists become
    /// null.
    /// </summary>
    private static List<XsdocMark>? CopyMarks(List<XsdocMark>? marks)
        => marks is null || marks.Count == 0 ? null : [.. marks];

    /// <param name="groupOpen">Position of the group's opening brace, or -1 at the top level.</param>
    /// <param name="end">On success, the group's closing brace + 1, or the source limit at the top level.</param>
    private bool ParseInline(int pos, int limit, List<XsdocMark>? marks, int depth, int groupOpen, bool endsAtBlank,
        InlineAccumulator acc, out int end)
    {
        // Set early so the out value is defined on every return path.
        end = limit;
        int p = pos;
        while (p < limit)
        {
            char c = _src[p];
            switch (c)
            {
                case '}':
                    // Inside a group this '}' closes it, and `end` points just past it.
                    if (groupOpen >= 0) { end = p + 1; return true; }
                    return Fail("unbalanced-brace", "This } has no matching {.", p, p + 1);
                case '{':
                    return Fail("unescaped-special", @"Write \{ for a literal brace.", p, p + 1);
                // These characters are only accepted in their backslash escaped forms.
                case '#' or '%' or '&' or '^' or '_' or '~':
                    return Fail("unescaped-special", $"\"{c}\" must be escaped.", p, p + 1);
                case '$':
                    if (!ParseInlineMath(ref p, limit, marks, acc)) { return false; }
                    break;
                case '\n':
                    // A source newline inside a paragraph becomes one space, with the newline as
                    // its span.
                    acc.AddLiteral(" ", p, p + 1, marks); // source line wrapping
                    p++;
                    break;
                case '\\':
                    if (!ParseControl(ref p, limit, marks, depth, endsAtBlank, acc)) { return false; }
                    break;
                default:
                    int runEnd = p + 1;
                    // Collects the longest run of ordinary characters in one step.
                    while (runEnd < limit && !IsInlineSpecial(_src[runEnd])) { runEnd++; }
                    acc.AddRun(_src, p, runEnd, marks);
                    p = runEnd;
                    break;
            }
        }

        if (groupOpen >= 0)
        {
            // When the chunk ended at a blank line, an unclosed group is reported as a blank line
            // inside braces; otherwise as an unmatched '{'. Both spans run from the brace to the
            // limit.
            return endsAtBlank
                ? Fail("paragraph-break-in-group", "A blank line cannot appear inside {…}.", groupOpen, limit)
                : Fail("unbalanced-brace", "This { is never closed.", groupOpen, limit);
        }

        // At the top level the whole range has been used, so `end` equals `limit`.
        end = p;
        return true;
    }

    private bool ParseInlineMath(ref int p, int limit, List<XsdocMark>? marks, InlineAccumulator acc)
    {
        int start = p;
        // "$$" is refused before the scanner runs.
        if (start + 1 < limit && _src[start + 1] == '$')
        {
            return Fail("double-dollar", @"$$ is not allowed; use \[ … \] as its own block for display maths.",
                start, start + 2);
        }

        if (!_raw.ScanInlineMath(start, limit, out int end)) { return false; }

        // The maths text, delimiters included, is kept raw and carries the current marks.
        acc.AddNode(XsdocNodeFactory.RawInline(_src[start..end], CopyMarks(marks)), start, end);
        p = end;
        return true;
    }

    private bool ParseControl(ref int p, int limit, List<XsdocMark>? marks, int depth, bool endsAtBlank,
        InlineAccumulator acc)
    {
        int start = p;
        // A backslash as the last character before the limit starts nothing.
        if (start + 1 >= limit)
        {
            return Fail("unknown-macro", "A backslash must start a command or an escape.", start, start + 1);
        }

        char next = _src[start + 1];

        if (next == '\\')
        {
            int afterBreak = start + 2;
            // An optional-argument form right after the break is rejected before any node is
            // added.
            if (afterBreak < limit && _src[afterBreak] == '[')
            {
                return Fail("line-break-option", @"\\[…] is not supported; use \vspace as its own block.",
                    start, afterBreak + 1);
            }
            // The break node's span covers only the two backslashes.
            acc.AddNode(XsdocNodeFactory.HardBreak(CopyMarks(marks)), start, afterBreak);
            // A newline right after the break is consumed so it does not also become a space:
            // "a\\\nb" gives text "a", a break, then text "b".
            if (afterBreak < limit && _src[afterBreak] == '\n') { afterBreak++; }
            p = afterBreak;
            return true;
        }

        // Escaped specials become their literal character with a two-character span, such as `\%`
        // giving "%".
        if ("#$%&_{}".Contains(next))
        {
            acc.AddLiteral(next.ToString(), start, start + 2, marks);
            p = start + 2;
            return true;
        }

        if (next is '[' or ']')
        {
            return Fail("block-in-paragraph", "Display maths must be its own block, separated by blank lines.",
                start, start + 2);
        }

        // Rejects escapes such as `\,` or a backslash followed by a space.
        if (!char.IsAsciiLetter(next))
        {
            return Fail("unknown-macro", "This backslash escape is not supported here.", start, start + 2);
        }

        int nameEnd = start + 1;
        // The name is the longest run of ASCII letters, so in `\textbf{x}` the name is "textbf"
        // and nameEnd points at '{'.
        while (nameEnd < limit && char.IsAsciiLetter(_src[nameEnd])) { nameEnd++; }
        string name = _src[(start + 1)..nameEnd];

        switch (name)
        {
            // These produce a literal character and require an empty `{}` right after the name.
            case "textasciitilde": return ParseCharMacro(ref p, name, nameEnd, limit, "~", marks, acc);
            case "textasciicircum": return ParseCharMacro(ref p, name, nameEnd, limit, "^", marks, acc);
            case "textbackslash": return ParseCharMacro(ref p, name, nameEnd, limit, "\\", marks, acc);

            case "textbf":
                return ParseMarkGroup(ref p, nameEnd, limit, XsdocNodeFactory.Mark("bold", null), marks, depth, endsAtBlank, acc);
            case "textit":
                return ParseMarkGroup(ref p, nameEnd, limit, XsdocNodeFactory.Mark("italic", null), marks, depth, endsAtBlank, acc);
            case "xsunderline":
                return ParseMarkGroup(ref p, nameEnd, limit, XsdocNodeFactory.Mark("underline", null), marks, depth, endsAtBlank, acc);

            case "textcolor":
                // The literal "[HTML]" must follow the name directly; then come the colour value
                // and the content group.
                if (nameEnd + "[HTML]".Length > limit || string.CompareOrdinal(_src, nameEnd, "[HTML]", 0, "[HTML]".Length) != 0)
                {
                    return Fail("invalid-value", @"Write \textcolor[HTML]{RRGGBB}{…}.", start, nameEnd);
                }
                return ParseValueMarkGroup(ref p, nameEnd + "[HTML]".Length, limit, "color",
                    v => XsdocAttrRules.CheckColor(v, "Colour"), marks, depth, endsAtBlank, acc);

            case "xsfont":
                return ParseValueMarkGroup(ref p, nameEnd, limit, "font",
                    v => XsdocAttrRules.CheckFont(v), marks, depth, endsAtBlank, acc);

            case "xssize":
                return ParseValueMarkGroup(ref p, nameEnd, limit, "size",
                    v => XsdocAttrRules.CheckInlineSize(v), marks, depth, endsAtBlank, acc);

            case "footnote":
                // The footnote is not parsed inline; its whole text up to the matching brace is
                // kept raw with the current marks.
                if (nameEnd >= limit || _src[nameEnd] != '{') { return Fail("expected-group", @"Expected { after \footnote.", start, nameEnd); }
                if (!_raw.ScanBraced(nameEnd, limit, out int footnoteEnd)) { return false; }
                acc.AddNode(XsdocNodeFactory.RawInline(_src[start..footnoteEnd], CopyMarks(marks)), start, footnoteEnd);
                p = footnoteEnd;
                return true;

            case "hspace":
                // The length must be a plain value; it is checked, and the command is stored as
                // raw text.
                if (!ReadSimpleArgument(nameEnd, limit, start, out string length, out int lengthEnd)) { return false; }
                if (XsdocAttrRules.CheckSpace("hspace", length) is { } spaceError)
                {
                    return Fail(spaceError.Key, spaceError.Message, start, lengthEnd);
                }
                acc.AddNode(XsdocNodeFactory.RawInline(_src[start..lengthEnd], CopyMarks(marks)), start, lengthEnd);
                p = lengthEnd;
                return true;

            case "xsimage":
                return Fail("image-not-alone", @"\xsimage must be alone on its own line, separated by blank lines.",
                    start, nameEnd);
            case "xsempty":
                return Fail("empty-paragraph-marker", @"\xsempty must be alone in its paragraph.", start, nameEnd);
            // Block-level commands get their own message inside a paragraph.
            case "vspace" or "newpage" or "begin" or "hrule" or "end" or "par" or "xsdocsetup":
                return Fail("block-in-paragraph", $@"\{name} must start its own block, separated by blank lines.",
                    start, nameEnd);
        }

        // Any other name fails: names on the forbidden list get one message, all remaining names
        // another.
        return XsdocPreamble.ForbiddenMacros.Contains(name)
            ? Fail("forbidden-macro", $@"\{name} is not allowed.", start, nameEnd)
            : Fail("unknown-macro", $@"\{name} is not supported in a paragraph.", start, nameEnd);
    }

    private bool ParseCharMacro(ref int p, string name, int nameEnd, int limit, string literal, List<XsdocMark>? marks,
        InlineAccumulator acc)
    {
        // Needs "{}" directly after the name; `\textbackslash x` and `\textbackslash{a}` both
        // fail.
        if (nameEnd + 2 > limit || _src[nameEnd] != '{' || _src[nameEnd + 1] != '}')
        {
            return Fail("expected-group", $@"Write \{name}{{}}.", p, nameEnd);
        }

        // The literal's span covers the whole command, for example all of `\textasciitilde{}` for
        // one "~".
        acc.AddLiteral(literal, p, nameEnd + 2, marks);
        p = nameEnd + 2;
        return true;
    }

    /// <param name="argOpen">Position of `{` for the mark's argument.</param>
    private bool ParseValueMarkGroup(ref int p, int argOpen, int limit, string markType,
        Func<string, (string Rule, string Message)?> check, List<XsdocMark>? marks, int depth, bool endsAtBlank,
        InlineAccumulator acc)
    {
        // The value argument comes first and is checked before the content group is parsed; for
        // `\xssize{v}{text}` the value is "v".
        if (!ReadSimpleArgument(argOpen, limit, p, out string value, out int afterBrace)) { return false; }

        if (check(value) is { } error)
        {
            return Fail(error.Rule, error.Message, argOpen, afterBrace);
        }

        // The content group must start right after the value's closing brace.
        return ParseMarkGroup(ref p, afterBrace, limit, XsdocNodeFactory.Mark(markType, value), marks, depth, endsAtBlank, acc);
    }

    private bool ParseMarkGroup(ref int p, int open, int limit, XsdocMark mark, List<XsdocMark>? marks, int depth,
        bool endsAtBlank, InlineAccumulator acc)
    {
        // The error span runs from the command start to just past where '{' was expected, capped
        // at the limit.
        if (open >= limit || _src[open] != '{')
        {
            return Fail("expected-group", "Expected { after the command.", p, Math.Min(open + 1, limit));
        }

        // Depth 0 is the paragraph's top level and each mark group adds one, so at most
        // MaxNestingDepth groups can be nested.
        if (depth + 1 > XsdocFormat.MaxNestingDepth)
        {
            return Fail("nesting-too-deep", $"Formatting is nested more than {XsdocFormat.MaxNestingDepth} levels deep.",
                p, open + 1);
        }

        // Builds a new list from the outer marks plus this one, so the caller's list is not
        // changed. If canonicalising yields nothing, null is passed on.
        List<XsdocMark> combined = XsdocNodeFactory.Canonicalize(marks is null ? [mark] : marks.Append(mark));
        // Passing `open` as groupOpen makes the matching '}' end the recursion, and `end` returns
        // just past it.
        if (!ParseInline(open + 1, limit, combined.Count == 0 ? null : combined, depth + 1, open, endsAtBlank, acc,
            out int end))
        {
            return false;
        }

        p = end;
        return true;
    }

    /// <summary>Reads a `{value}` argument without nested commands. `value` is empty on error.</summary>
    private bool ReadSimpleArgument(int open, int limit, int commandStart, out string value, out int after)
    {
        // Defaults stay in place on every failure path.
        value = string.Empty;
        after = open;
        if (open >= limit || _src[open] != '{')
        {
            return Fail("expected-group", "Expected {value} after the command.", commandStart,
                Math.Min(open + 1, limit));
        }

        int p = open + 1;
        while (p < limit && _src[p] != '}')
        {
            // The value must not contain a newline, backslash or '{'; the first '}' ends it.
            if (_src[p] is '\n' or '\\' or '{')
            {
                return Fail("expected-group", "This argument must be a plain value.", open, p + 1);
            }
            p++;
        }

        if (p >= limit) { return Fail("expected-group", "This argument is never closed.", open, limit); }

        // An empty `{}` gives an empty value and leaves judging it to the caller's check. `{2em}`
        // gives "2em", and `after` points just past its '}'.
        value = _src[(open + 1)..p];
        after = p + 1;
        return true;
    }

    // ===== Inline text accumulator =====

    /// <summary>
    /// Merges adjacent text with equal marks into one text node; other inline nodes (maths, footnotes, hard breaks,
    /// spaces) are kept as their own nodes.
    /// </summary>
    private sealed class InlineAccumulator
    {
        /// <summary>
        /// Buffers pending text until marks change or a separate node is added.
        /// </summary>
        private readonly StringBuilder _text = new();
        /// <summary>
        /// -1 means no text is pending.
        /// </summary>
        private int _textFrom = -1;
        /// <summary>
        /// Stored by reference until Flush copies it into the text node.
        /// </summary>
        private List<XsdocMark>? _textMarks;
        /// <summary>
        /// Exclusive source end of the last piece appended.
        /// </summary>
        private int _textTo;

        public List<XsdocNode> Nodes { get; } = [];
        public List<XsdocSpan> Spans { get; } = [];

        /// <summary>
        /// Appends a source slice. Example: "a\%b" adds run "a" [0,1), literal "%" [1,3) and run
        /// "b" [3,4), which merge into one text "a%b" with span [0,4).
        /// </summary>
        public void AddRun(string source, int from, int to, List<XsdocMark>? marks)
        {
            Begin(from, marks);
            _text.Append(source, from, to - from);
            _textTo = to;
        }

        /// <summary>
        /// The literal text can differ from its source; an escape like `\%` adds one character but
        /// spans two.
        /// </summary>
        public void AddLiteral(string literal, int from, int to, List<XsdocMark>? marks)
        {
            Begin(from, marks);
            _text.Append(literal);
            _textTo = to;
        }

        public void AddNode(XsdocNode node, int from, int to)
        {
            // Pending text is flushed first so nodes stay in source order.
            Flush();
            Nodes.Add(node);
            Spans.Add(new XsdocSpan(from, to));
        }

        public void Flush()
        {
            // Does nothing when no text is pending, so calling it twice is harmless.
            if (_textFrom < 0) { return; }
            Nodes.Add(XsdocNodeFactory.Text(_text.ToString(), CopyMarks(_textMarks)));
            Spans.Add(new XsdocSpan(_textFrom, _textTo));
            _text.Clear();
            _textFrom = -1;
            _textMarks = null;
        }

        private void Begin(int from, List<XsdocMark>? marks)
        {
            // Different marks end the pending text; equal marks extend it, and so does source text
            // between pieces, since the span runs from first start to last end.
            if (_textFrom >= 0 && !XsdocNodeFactory.MarksEqual(_textMarks, marks)) { Flush(); }
            if (_textFrom < 0) { _textFrom = from; _textMarks = marks; }
        }
    }
}
