using System;
using System.Collections.Generic;
using System.Linq;
using ValnoNor.Office.Xsdoc.Format;

namespace ValnoNor.Office.Xsdoc.Parsing;

/// <summary>
/// Finds where a raw LaTeX construct ends, and rejects anything inside it that could run the compiler.
///
/// Raw maths and raw blocks are TeX by design, so only the commands and environments the preamble allows are
/// accepted; anything else is rejected here, before pdflatex has a chance to execute it. Only plain {…} groups
/// are allowed where \begin, \end, \hspace and \vspace take an argument.
/// </summary>
internal sealed class XsdocRawScanner(string source, Func<string, string, int, int, bool> fail)
{
    private readonly string _src = source;   // fail returns false and records the problem

    /// <summary>Scans an environment starting at its \begin.</summary>
    public bool ScanEnvironment(int start, int limit, out int end) => Scan(start, start, limit, Mode.Environment, out end);
    /// <summary>Scans display maths starting at its opening backslash-bracket.</summary>
    public bool ScanDisplayMath(int start, int limit, out int end) => Scan(start, start + 2, limit, Mode.DisplayMath, out end);
    /// <summary>Scans inline maths starting at its opening dollar, or false to fail.</summary>
    public bool ScanInlineMath(int start, int limit, out int end) => Scan(start, start + 1, limit, Mode.InlineMath, out end);
    /// <summary>Scans a braced LaTeX argument starting at its opening brace, or false to fail.</summary>
    public bool ScanBraced(int open, int limit, out int end) => Scan(open, open + 1, limit, Mode.Braced, out end);

    /// <summary>The one scanner behind all four.</summary>
    private bool Scan(int start, int from, int limit, Mode mode, out int end)
    {
        end = limit;
        var environments = new List<string>();   // open environments, so a blank line inside one can be allowed through
        var depth = 0;                           // unclosed { inside the construct
        // Every branch below moves p forward by at least one character, so the loop always ends at
        // limit at the latest; end stays at limit unless a closing token sets it.
        var p = from;
        while (p < limit)
        {
            var c = _src[p];
            if (c == '\\')
            {
                if (p + 1 >= limit)
                    return fail("unknown-macro", "A backslash must start a command or an escape.", p, p + 1);
                var next = _src[p + 1];
                if (char.IsAsciiLetter(next))
                {
                    // a command: letters are followed by whitespace, another letter, or a brace
                    var nameStart = p + 1;
                    var e = nameStart;
                    while (e < limit && char.IsAsciiLetter(_src[e])) e++;
                    var name = _src.Substring(nameStart, e - nameStart);
                    switch (name)
                    {
                        case "begin" or "end":
                            if (!ReadPlainArgument(e, limit, p, out var envName, out var after))
                                return false;
                            if (name == "begin")
                            {
                                // Only the outermost environment of a raw block is checked against
                                // the block list; anything opened inside it, or any environment in
                                // maths or a braced argument, must come from the nested list.
                                var top = environments.Count == 0 && mode == Mode.Environment;
                                if (!(top ? XsdocPreamble.RawBlockEnvironments : XsdocPreamble.RawNestedEnvironments).Contains(envName))
                                    return fail("unknown-environment", $"The environment \"{envName}\" is not supported here.", p, after);
                                // Open environments and open braces share one limit of 32, so
                                // mixing the two cannot get past it: with 30 environments and 2
                                // braces open, one more \begin fails.
                                if (environments.Count + depth + 1 > XsdocFormat.MaxNestingDepth)
                                    return fail("nesting-too-deep", $"Content is nested more than {XsdocFormat.MaxNestingDepth} levels deep.", p, after);
                                environments.Add(envName);
                                p = after;
                                // The column spec is read straight after \begin{tabular} or
                                // \begin{array}, before ordinary scanning resumes, so its p{…}
                                // braces never count towards depth.
                                if (envName is "tabular" or "array" && !CheckColumnSpec(ref p, limit))
                                    return false;
                            }
                            else
                            {
                                // Environments must close in the reverse order they opened, and
                                // every brace opened inside one must be closed before its \end.
                                if (environments.Count == 0 || environments[^1] != envName)
                                    return fail("mismatched-environment", $"\\end{{{envName}}} does not match the open environment.", p, after);
                                if (depth != 0)
                                    return fail("unbalanced-brace", "A { opened inside this environment is never closed.", p, after);
                                environments.RemoveAt(environments.Count - 1);
                                p = after;
                                // Only a top-level environment scan ends at its own \end; in maths
                                // or braced mode an \end just pops the stack and scanning goes on.
                                if (mode == Mode.Environment && environments.Count == 0)
                                {
                                    end = p;
                                    return true;
                                }
                            }
                            break;
                        case "hspace" or "vspace":
                            if (!ReadPlainArgument(e, limit, p, out var measure, out after))
                                return false;
                            var spaceError = XsdocAttrRules.CheckSpace(name, measure);
                            if (spaceError != null)
                                return fail(spaceError.Value.Item1, spaceError.Value.Item2, p, after);
                            p = after;
                            break;
                        default:
                            if (XsdocPreamble.RawMacros.Contains(name))
                            {
                                // Skipping only the name leaves any {…} argument to the ordinary
                                // brace counting below, so allowed macros get no stricter check on
                                // their arguments.
                                p = e;   // the argument (if any) is an ordinary LaTeX argument, which the braces below cover
                                continue;
                            }
                            // Forbidden and unknown names both stop the scan; they differ only in
                            // the diagnostic code the user sees.
                            if (XsdocPreamble.ForbiddenMacros.Contains(name))
                                return fail("forbidden-macro", $"\\{name} is not allowed.", p, e);
                            return fail("unknown-macro", $"\\{name} is not supported.", p, e);
                    }
                    continue;
                }
                // a symbol escape: \\ \% \$ \& \# \_ \{ \} \, \; \: \! \| and a backslash-space
                if (mode == Mode.DisplayMath && next == ']' && depth == 0 && environments.Count == 0)
                {
                    end = p + 2;   // \] closes \[
                    return true;
                }
                // Any other backslash followed by a non-letter is rejected, including \[ and \(
                // inside maths.
                if ("\\,;:! {}#$%&_|".Contains(next))
                    p += 2;
                else
                    return fail("unknown-macro", "This backslash escape is not supported.", p, p + 2);
                continue;
            }
            if (c == '{') { depth++; if (environments.Count + depth > XsdocFormat.MaxNestingDepth) return fail("nesting-too-deep", $"Content is nested more than {XsdocFormat.MaxNestingDepth} levels deep.", p, p + 1); p++; continue; }
            if (c == '}')
            {
                // At depth zero a } can only be the end of a braced argument; in any other mode,
                // or with an environment still open, it is unbalanced.
                if (depth == 0)
                {
                    if (mode == Mode.Braced && environments.Count == 0)
                    {
                        end = p + 1;
                        return true;
                    }
                    return fail("unbalanced-brace", "This } has no matching {.", p, p + 1);
                }
                depth--;
                p++;
                continue;
            }
            if (c is '#' or '%')
                return fail("unescaped-special", $"\"{c}\" must be escaped as \\{c}.", p, p + 1);   // stops pdflatex reading # as a parameter and % as a comment start
            if (c == '$')
            {
                if (mode == Mode.InlineMath)
                {
                    // An inline $ closes the maths, so every brace and environment opened since
                    // must already be closed; the reported range starts at the opening $.
                    if (depth != 0 || environments.Count != 0)
                        return fail("unbalanced-brace", "Close every { and environment before the closing $.", start, p + 1);
                    end = p + 1;
                    return true;
                }
                // Outside inline mode a lone $ passes through as an ordinary character; only $$ is
                // rejected.
                if (p + 1 < limit && _src[p + 1] == '$')
                    return fail("double-dollar", "$$ is not allowed; use \\[ … \\] for display maths.", p, p + 2);
                p++;
                continue;
            }
            if (c == '\n')
            {
                // Two newlines in a row make a paragraph break in TeX, which is allowed only where
                // BlankLineAllowed agrees. A single newline is plain whitespace.
                if (p + 1 < limit && _src[p + 1] == '\n' && !BlankLineAllowed(mode, environments, depth))
                    return fail("paragraph-break-in-group", "A blank line is not allowed here.", p, p + 2);
                p++;
                continue;
            }
            p++;
        }
        return mode switch
        {
            Mode.Environment => fail("unterminated-environment", "This environment is never closed.", start, limit),
            Mode.Braced => fail("unbalanced-brace", "This { is never closed.", start, limit),
            _ => fail("unterminated-math", "This maths is never closed.", start, limit),
        };
    }

    /// <summary>A blank line is allowed only inside environments that allow it, and at zero brace depth.</summary>
    private static bool BlankLineAllowed(Mode mode, List<string> environments, int depth)
    {
        if (mode != Mode.Environment || depth != 0 || environments.Count == 0)
            return false;
        // Every open environment, not just the innermost, must allow blank lines.
        foreach (var name in environments)
            if (!XsdocPreamble.RawEnvironmentsAllowingBlankLines.Contains(name))
                return false;
        return true;
    }

    /// <summary>Reads a {plain} argument: a brace group with no newline, backslash or nested brace.
    /// Anything fancier is rejected so it cannot reach pdflatex.</summary>
    private bool ReadPlainArgument(int open, int limit, int commandStart, out string value, out int after)
    {
        value = string.Empty;
        after = open;
        // The braces are reported from the command's backslash so the diagnostic covers the
        // command as well as the missing group.
        if (open >= limit || _src[open] != '{')
            return fail("expected-group", "Expected {…} after the command.", commandStart, Math.Min(open + 1, limit));
        var p = open + 1;
        while (p < limit && _src[p] != '}')
        {
            var c = _src[p];
            // Banning \, { and newline inside the argument means the value is passed on exactly as
            // typed, with no macro expansion and no nesting.
            if (c is '\n' or '\\' or '{')
                return fail("expected-group", "This argument must be a plain value.", open, p + 1);
            p++;
        }
        if (p >= limit)
            return fail("expected-group", "This argument is never closed.", open, limit);
        value = _src.Substring(open + 1, p - open - 1);
        after = p + 1;
        return true;
    }

    /// <summary>Checks an array/tabular column specification: l, c, r, |, spaces and p{length} only.</summary>
    private bool CheckColumnSpec(ref int p, int limit)
    {
        if (p >= limit || _src[p] != '{')
            return fail("invalid-column-spec", "Expected a column spec such as {lcr}.", p, Math.Min(p + 1, limit));
        var start = p;
        var q = p + 1;
        var columns = 0;
        while (q < limit && _src[q] != '}')
        {
            var c = _src[q];
            if (c is 'l' or 'c' or 'r')
            {
                columns++;
                q++;
                continue;
            }
            if (c is ' ' or '|')
            {
                q++;
                continue;
            }
            if (c == 'p' && q + 1 < limit && _src[q + 1] == '{')
            {
                // The search for the closing brace of p{…} stays within limit; when no brace is
                // found the loop stops and the check below reports the spec as never closed.
                var close = _src.IndexOf('}', q + 2, limit - q - 2);
                if (close < 0)
                    break;
                // The width must parse as a length greater than zero, so p{0mm} and text that is
                // not a length are both rejected.
                if (XsdocValues.TryParseLengthMm(_src.Substring(q + 2, close - q - 2), false) is not > 0d)
                    return fail("invalid-column-spec", "p{…} needs a positive length such as p{30mm}.", q, close + 1);
                columns++;
                q = close + 1;
                continue;
            }
            return fail("invalid-column-spec", "Column specs may only use l, c, r, | and p{width}.", q, q + 1);
        }
        // A spec needs at least one column: {||} or { } fails even when closed.
        if (q >= limit || columns == 0)
            return fail("invalid-column-spec", "The column spec is empty or never closed.", start, Math.Min(q + 1, limit));
        p = q + 1;
        return true;
    }

    private enum Mode
    {
        Environment,    // a top-level \begin{…}…\end{…}
        DisplayMath,    // \[ … \]
        InlineMath,     // $ … $
        Braced,         // a { … } argument of a macro
    }
}
