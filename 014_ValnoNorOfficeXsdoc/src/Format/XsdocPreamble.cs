/*
 * Assembles the LaTeX source that gets compiled: a fixed preamble string, an optional block of
 * font declarations built for each document, and the validated body between \begin{document} and
 * \end{document}. The preamble looks up fonts by building \xsdoc@font@<name> and
 * \xsdoc@family@<name> through \csname. FontBlock adds those same control sequences for each
 * catalog font a document uses, next to a \newfontfamily that registers its faces. That is how
 * \xsfont and the font= key of \xsdocsetup reach fonts beyond the three built-in Latin Modern
 * ones. The class also holds the name lists that say which raw environments and macros a statement
 * may use or must avoid, and the completion entries offered to the editor.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ValnoNor.Office.Xsdoc.Format;

/// <summary>
/// The fixed document preamble. Internal macros carry @ in their names (for example
/// \xsdoc@s@border), which makes them unreachable outside \makeatletter; that is the reserved
/// namespace.
/// </summary>
public static class XsdocPreamble
{
    /// <summary>
    /// The preamble compiled before every document body.
    /// </summary>
    public const string V1 =
        @"\documentclass[a4paper,11pt]{article}
\usepackage{fontspec}
\usepackage[a4paper,margin=20mm]{geometry}
\usepackage{xcolor}
\usepackage{graphicx}
\usepackage[normalem]{ulem}
\usepackage{amsmath}
\usepackage{amssymb}
\usepackage{tcolorbox}
\tcbuselibrary{skins,breakable}
\setlength{\parindent}{0pt}
\setlength{\parskip}{0.5\baselineskip plus 2pt}
\makeatletter
% A line break at the start of a paragraph is not an error in the editor; emulate that.
\def\@nolnerr{\leavevmode\mbox{}\\}
\newcommand\xsdoc@font@lmroman{\rmfamily}
\newcommand\xsdoc@font@lmsans{\sffamily}
\newcommand\xsdoc@font@lmmono{\ttfamily}
\newcommand\xsdoc@setfont[1]{\csname xsdoc@font@#1\endcsname}
\newcommand\xsdoc@applysize[1]{\begingroup\dimen@=#1\relax\edef\x{\endgroup\noexpand\fontsize{\the\dimen@}{\the\dimexpr 12\dimen@/10\relax}}\x\selectfont}
\pgfkeys{/xsdoc/setup/.cd,
  margin/.code={\newgeometry{margin=#1}},
  font/.code={\renewcommand\familydefault{\csname xsdoc@family@#1\endcsname}\normalfont},
  size/.code={\xsdoc@applysize{#1}}}
\newcommand\xsdoc@family@lmroman{\rmdefault}
\newcommand\xsdoc@family@lmsans{\sfdefault}
\newcommand\xsdoc@family@lmmono{\ttdefault}
\newcommand\xsdocsetup[1]{\pgfkeys{/xsdoc/setup/.cd,#1}}
\newcommand\xsfont[2]{{\xsdoc@setfont{#1}#2}}
\newcommand\xssize[2]{{\xsdoc@applysize{#1}#2}}
\newcommand\xsunderline[1]{\uline{#1}}
\newcommand\xsempty{\mbox{}}
\newcommand\xsdoc@align@left{\raggedright}
\newcommand\xsdoc@align@center{\centering}
\newcommand\xsdoc@align@right{\raggedleft}
\newcommand\xsdoc@align@justify{\relax}
\newenvironment{xsalign}[1]{\par\csname xsdoc@align@#1\endcsname}{\par}
\pgfkeys{/xsdoc/image/.cd,
  width/.store in=\xsdoc@i@width,
  align/.store in=\xsdoc@i@align}
\newcommand\xsimage[2][]{%
  \def\xsdoc@i@width{\linewidth}\def\xsdoc@i@align{left}%
  \pgfkeys{/xsdoc/image/.cd,#1}%
  \par{\csname xsdoc@align@\xsdoc@i@align\endcsname
  \setlength\dimen@{\xsdoc@i@width}\ifdim\dimen@>\linewidth\dimen@=\linewidth\fi
  \includegraphics[width=\dimen@,height=\textheight,keepaspectratio]{assets/#2}\par}}
\pgfkeys{/xsdoc/section/.cd,
  border/.store in=\xsdoc@s@border,
  borderstyle/.store in=\xsdoc@s@style,
  bordercolor/.store in=\xsdoc@s@bcolor,
  radius/.store in=\xsdoc@s@radius,
  background/.store in=\xsdoc@s@bg,
  padding/.store in=\xsdoc@s@pad,
  id/.code={},
  layer/.store in=\xsdoc@s@layer,
  page/.store in=\xsdoc@s@page,
  x/.store in=\xsdoc@s@x,
  y/.store in=\xsdoc@s@y,
  w/.store in=\xsdoc@s@w,
  h/.store in=\xsdoc@s@h}
\def\xsdoc@frame@solid{boxrule=\xsdoc@s@border,colframe=xsdoc@bc}
\def\xsdoc@frame@dashed{frame hidden,borderline={\xsdoc@s@border}{0pt}{xsdoc@bc,dashed}}
\def\xsdoc@frame@dotted{frame hidden,borderline={\xsdoc@s@border}{0pt}{xsdoc@bc,dotted}}
\def\xsdoc@frame@none{frame hidden,boxrule=0pt}
\def\xsdoc@s@reset{%
  \def\xsdoc@s@border{0pt}\def\xsdoc@s@style{solid}\def\xsdoc@s@bcolor{000000}%
  \def\xsdoc@s@radius{0mm}\def\xsdoc@s@bg{}\def\xsdoc@s@pad{0mm}%
  \def\xsdoc@s@layer{}\def\xsdoc@s@page{}\def\xsdoc@s@x{}\def\xsdoc@s@y{}\def\xsdoc@s@w{}\def\xsdoc@s@h{}}
\newcommand\xsdoc@s@stylekeys{%
  \definecolor{xsdoc@bc}{HTML}{\xsdoc@s@bcolor}%
  \ifx\xsdoc@s@bg\@empty\def\xsdoc@s@back{opacityback=0}\else
    \definecolor{xsdoc@bg}{HTML}{\xsdoc@s@bg}\def\xsdoc@s@back{colback=xsdoc@bg}\fi
  \ifdim\xsdoc@s@border=0pt\def\xsdoc@s@style{none}\fi}
% \edef, not a token register: only \edef turns a stored ""colback=xsdoc@bg"" into a real key=value
% pair. A height like 10mm holds a ""1"", which \edef reads as a parameter, so the height is appended
% afterwards through a token register. fontupper is empty so the box keeps the document size: the
% warmed bundle has only the 10pt Latin Modern face, and tcolorbox's own default asks for 8pt.
\newtoks\xsdoc@s@optstoks
\newcommand\xsdoc@s@boxopts{%
  \edef\xsdoc@s@opts{\xsdoc@s@back,enhanced,nobeforeafter,width=\xsdoc@s@w,arc=\xsdoc@s@radius,
    boxsep=0pt,left=\xsdoc@s@pad,right=\xsdoc@s@pad,top=\xsdoc@s@pad,bottom=\xsdoc@s@pad,
    fontupper=,\csname xsdoc@frame@\xsdoc@s@style\endcsname}%
  \ifx\xsdoc@s@h\@empty\else
    \xsdoc@s@optstoks\expandafter{\xsdoc@s@opts}%
    \xsdoc@s@optstoks\expandafter{\the\xsdoc@s@optstoks,height=\xsdoc@s@h}%
    \edef\xsdoc@s@opts{\the\xsdoc@s@optstoks}\fi}
\newcount\xsdoc@floatcount
% The layer key is a digit, so the per-layer lists must be named with that digit: a name built
% from a word (\xsdoc@floats@one) would be a different macro from \xsdoc@floats@1.
\expandafter\def\csname xsdoc@floats@1\endcsname{}\expandafter\def\csname xsdoc@floats@2\endcsname{}\expandafter\def\csname xsdoc@floats@3\endcsname{}\expandafter\def\csname xsdoc@floats@4\endcsname{}
\expandafter\def\csname xsdoc@floats@5\endcsname{}\expandafter\def\csname xsdoc@floats@6\endcsname{}\expandafter\def\csname xsdoc@floats@7\endcsname{}\expandafter\def\csname xsdoc@floats@8\endcsname{}
\expandafter\def\csname xsdoc@floats@9\endcsname{}
% A float past the last flow page clamps onto the last page, and the true last page is only known
% once every page has shipped. enddocument/afterlastpage records \ReadonlyShipoutCounter into the
% aux file; tectonic reruns when the aux changes, and the next run reads \xsdoc@lastpage back.
% On a single pass, or when the aux file is dropped, that clamp never fires. \AtEndDocument then
% ships the last page and every float that no earlier page claimed goes onto it. A document that
% is only floats has no flow shipout at all, so that same hook is the only thing that places them.
% lrbox assigns its box locally and the section environment is a group, so the built box is copied
% out with a global assignment; the per-float registers hold that global copy.
\newcount\xsdoc@finalpage
\newcount\xsdoc@placed
% Floats are numbered in source order but drawn layer by layer, so ""placed"" cannot be a high-water
% mark: a layer 2 float numbered below an already drawn layer 1 float would be skipped. Each float
% is marked done by its own control sequence, and placed counts how many have been drawn.
\newcommand\xsdoc@mark[1]{\expandafter\gdef\csname xsdoc@done@#1\endcsname{}\global\advance\xsdoc@placed\@ne}
\newcommand\xsdoc@one[4]{%
  \ifcsname xsdoc@done@#4\endcsname\else \ifnum#1=\ReadonlyShipoutCounter
    \xsdoc@mark{#4}%
    \put(#2,-#3){\makebox(0,0)[lt]{\usebox{\csname xsdoc@fbox@#4\endcsname}}}%
  \else\ifnum\xsdoc@finalpage>0 \ifnum#1>\xsdoc@finalpage\ifnum\ReadonlyShipoutCounter=\xsdoc@finalpage
    \xsdoc@mark{#4}%
    \put(#2,-#3){\makebox(0,0)[lt]{\usebox{\csname xsdoc@fbox@#4\endcsname}}}%
  \fi\fi\fi\fi\fi}
\newcommand\xsdoc@shipfloats{%
  \ifdefined\xsdoc@lastpage\global\xsdoc@finalpage=\xsdoc@lastpage\relax\fi
  \@nameuse{xsdoc@floats@1}\@nameuse{xsdoc@floats@2}\@nameuse{xsdoc@floats@3}\@nameuse{xsdoc@floats@4}
  \@nameuse{xsdoc@floats@5}\@nameuse{xsdoc@floats@6}\@nameuse{xsdoc@floats@7}\@nameuse{xsdoc@floats@8}\@nameuse{xsdoc@floats@9}}
% End of the document: anything not yet shipped goes on the last page. TeX ships a page lazily, so
% when this hook runs the last page is still being built and \ReadonlyShipoutCounter is one short of
% it; finalpage is that last page's number. \newpage ships the page, and the shipout hook then draws
% every leftover float onto it through the clamp branch of \xsdoc@one. \null is added only when the
% current page is empty (\pagegoal is \maxdimen): a document that is only floats has shipped nothing,
% so the counter is 0, the target is page 1, and \null supplies the page. On a page with content, and
% above all on a nearly full one, \null would be one more line and spill onto a blank extra page.
% The done marks make a second pass of the lists a no-op for floats an earlier page claimed.
% This hook runs in vertical mode, and \put uses \raise, which is illegal there, so the floats are
% not placed here: they are drawn by the shipout hook, in horizontal-safe context.
\newcommand\xsdoc@shiprest{%
  \ifnum\xsdoc@placed<\xsdoc@floatcount
    \global\xsdoc@finalpage=\numexpr\ReadonlyShipoutCounter+1\relax
    \ifdim\pagegoal=\maxdimen\null\fi
    \newpage
  \fi}
\AddToHook{shipout/foreground}{\xsdoc@shipfloats}
\AtEndDocument{\xsdoc@shiprest}
\AddToHook{enddocument/afterlastpage}{\immediate\write\@auxout{\gdef\string\xsdoc@lastpage{\the\ReadonlyShipoutCounter}}}
\newenvironment{xssection}[1][]{%
  \xsdoc@s@reset
  \pgfkeys{/xsdoc/section/.cd,#1}%
  \xsdoc@s@stylekeys
  \ifx\xsdoc@s@layer\@empty
    \edef\xsdoc@s@opts{enhanced,breakable,\xsdoc@s@back,arc=\xsdoc@s@radius,
      boxsep=0pt,left=\xsdoc@s@pad,right=\xsdoc@s@pad,top=\xsdoc@s@pad,bottom=\xsdoc@s@pad,
      before skip=0pt,after skip=\the\baselineskip,
      \csname xsdoc@frame@\xsdoc@s@style\endcsname}%
    \expandafter\tcolorbox\expandafter[\xsdoc@s@opts]
  \else
    \global\advance\xsdoc@floatcount by 1
    \expandafter\newsavebox\csname xsdoc@fbox@\the\xsdoc@floatcount\endcsname
    \edef\xsdoc@s@open{\noexpand\begin{lrbox}{\csname xsdoc@fbox@\the\xsdoc@floatcount\endcsname}}%
    \xsdoc@s@open
      \xsdoc@s@boxopts\expandafter\tcolorbox\expandafter[\xsdoc@s@opts]
  \fi}{%
  \ifx\xsdoc@s@layer\@empty
    \endtcolorbox
  \else
    \endtcolorbox\edef\xsdoc@s@close{\noexpand\end{lrbox}}\xsdoc@s@close
    \global\setbox\csname xsdoc@fbox@\the\xsdoc@floatcount\endcsname=\box\csname xsdoc@fbox@\the\xsdoc@floatcount\endcsname
    \xdef\xsdoc@s@entry{\noexpand\xsdoc@one{\xsdoc@s@page}{\xsdoc@s@x}{\xsdoc@s@y}{\the\xsdoc@floatcount}}%
    \expandafter\g@addto@macro\csname xsdoc@floats@\xsdoc@s@layer\expandafter\endcsname\expandafter{\xsdoc@s@entry}%
  \fi}
\makeatother";

    /// <summary>
    /// The characters that, after a backslash, form a control symbol.
    /// </summary>
    public const string RawControlSymbols = @"\,;:! {}#$%&_|";

    /// <summary>
    /// Raw environments allowed as a top-level block statement.
    /// </summary>
    public static readonly IReadOnlyList<string> RawBlockEnvironments =
        ["equation*", "align*", "itemize", "enumerate", "tabular"];

    /// <summary>
    /// Raw environments allowed as a nested statement inside xssection: the list and table
    /// bodies plus the math bodies that occur only there.
    /// </summary>
    public static readonly IReadOnlyList<string> RawNestedEnvironments =
    [
        "itemize", "enumerate", "tabular", "array", "matrix", "pmatrix", "bmatrix", "vmatrix", "Vmatrix", "cases",
        "aligned", "gathered", "split",
    ];

    /// <summary>
    /// The raw environments whose body may contain blank lines.
    /// </summary>
    public static readonly IReadOnlyList<string> RawEnvironmentsAllowingBlankLines = ["itemize", "enumerate"];

    /// <summary>
    /// Controlled inline macros (tier A).
    /// </summary>
    public static readonly IReadOnlyList<string> TierAInlineMacros =
        [
            "textbf", "textit", "xsunderline", "textcolor", "xsfont", "xssize", "textasciitilde", "textasciicircum",
            "textbackslash",
        ];

    /// <summary>
    /// Raw LaTeX macros allowed in statements (tier B), plus the tier A inline set.
    /// </summary>
    public static readonly IReadOnlySet<string> RawMacros = new HashSet<string>(StringComparer.Ordinal)
    {
        // Tier A inline set.
        "textbf", "textit", "xsunderline", "textcolor", "xsfont", "xssize", "textasciitilde", "textasciicircum",
        "textbackslash",

        // Body macros.
        "emph", "item", "footnote", "hspace", "vspace", "quad", "qquad", "text", "hline", "cline", "multicolumn",
        "ldots", "dots", "cdots", "vdots", "ddots", "begin", "end",

        // Math commands used inside the raw math bodies.
        "frac", "dfrac", "tfrac", "sqrt", "binom", "left", "right", "big", "Big", "bigg", "Bigg", "middle", "overline",
        "underline", "hat", "widehat", "tilde", "widetilde", "bar", "vec", "dot", "ddot", "overbrace", "underbrace",
        "operatorname", "mathbb", "mathcal", "mathrm", "mathbf", "mathit", "mathsf", "mathtt", "mathfrak", "displaystyle",
        "textstyle", "limits", "nolimits", "tag", "nonumber", "notag",

        // Math operators and symbols.
        "sum", "prod", "coprod", "int", "iint", "iiint", "oint", "lim", "limsup", "liminf", "sup", "inf", "max", "min",
        "log", "ln", "lg", "exp", "sin", "cos", "tan", "cot", "sec", "csc", "arcsin", "arccos", "arctan", "sinh",
        "cosh", "tanh", "det", "dim", "gcd", "deg", "arg", "ker", "hom", "Pr", "mod", "bmod", "pmod",
        "infty", "partial", "nabla", "cdot", "times", "div", "pm", "mp", "leq", "le", "geq", "ge", "neq", "ne",
        "approx", "equiv", "sim", "simeq", "cong", "propto", "in", "notin", "ni", "subset", "subseteq", "supset",
        "supseteq", "cup", "cap", "setminus", "emptyset", "varnothing", "forall", "exists", "nexists", "neg", "land",
        "lor", "wedge", "vee", "to", "rightarrow", "leftarrow", "Rightarrow", "Leftarrow", "leftrightarrow",
        "Leftrightarrow", "longrightarrow", "longleftarrow", "mapsto", "implies", "iff", "uparrow", "downarrow",
        "langle", "rangle", "lfloor", "rfloor", "lceil", "rceil", "lvert", "rvert", "lVert", "rVert", "prime",
        "circ", "bullet", "star", "ast", "oplus", "otimes", "perp", "parallel", "angle", "triangle", "square",
        "therefore", "because", "ell", "hbar", "Re", "Im", "aleph", "mid", "nmid", "ll", "gg", "leqslant",
        "geqslant", "colon", "degree",

        // Greek letters.
        "alpha", "beta", "gamma", "delta", "epsilon", "varepsilon", "zeta", "eta", "theta", "vartheta", "iota",
        "kappa", "lambda", "mu", "nu", "xi", "pi", "varpi", "rho", "varrho", "sigma", "varsigma", "tau", "upsilon",
        "phi", "varphi", "chi", "psi", "omega", "Gamma", "Delta", "Theta", "Lambda", "Xi", "Pi", "Sigma", "Upsilon",
        "Phi", "Psi", "Omega",
    };

    /// <summary>
    /// Builds one \newfontfamily per catalog font the document names, together with the matching
    /// font and family selectors.
    /// </summary>
    /// <param name="fonts">The fonts the document uses.</param>
    /// <returns>Preamble text to splice before the document, or empty when there are no user fonts.</returns>
    public static string FontBlock(IReadOnlyList<XsdocFontUse> fonts)
    {
        // With no fonts there is no block at all, so BuildDocument's output becomes the preamble,
        // which ends with \makeatother, followed directly by a newline and \begin{document}.
        if (fonts.Count == 0)
        {
            return string.Empty;
        }

        // One builder collects every font's block. Each block is self-contained, opening with
        // \makeatletter and closing with \makeatother, so blocks can be appended back to back and
        // the catcode of @ is always restored between them.
        var sb = new StringBuilder();
        // Fonts are written in the order the list gives them. Each list entry that survives the
        // checks below produces its own complete block.
        foreach (var use in fonts)
        {
            // The catalog entry, not the use, supplies the id written into every control sequence,
            // font path and NFSS family name below. The use only contributes the id to look up.
            var entry = XsdocFontCatalog.Find(use.Id);
            // Three cases produce no output for a font: an id the catalog does not know (Find
            // returns null), an entry flagged Implicit, and an entry without a FontspecName. The
            // loop silently moves on to the next font rather than failing the whole block.
            if (entry is null || entry.Implicit || entry.FontspecName is null)
            {
                continue;
            }

            // A font without a file stem is left out.
            var stem = XsdocFontCatalog.FileStem(entry);
            // The stem becomes the first argument of \newfontfamily. Through the * in the face
            // options below, it also becomes the prefix of every face file name. For example, stem
            // S gives the files S-Regular.ttf, S-Bold.ttf and so on under fonts/<id>/.
            if (stem is null)
            {
                continue;
            }

            // The names defined in this block (xsdocff@…, xsdoc@font@…, xsdoc@family@…) contain @,
            // so they are only readable as single control words while @ is a letter. The leading
            // newline is needed because the preamble and every earlier block end with \makeatother
            // and no newline.
            sb.Append("\n\\makeatletter\n");

            // The files are looked up under fonts/<id>/ with a .ttf extension. Names holding characters
            // other than a to z are built through \csname.
            sb.Append(ControlSequence("\\newfontfamily", "xsdocff@", entry.Id)).Append('{')
              .Append(stem).Append("}[NFSSFamily=xsdoc").Append(entry.Id).Append(", Path=./fonts/").Append(entry.Id).Append("/, Extension=.ttf,\n");

            // The faces follow the stem's -Regular, -Bold, -Italic and -BoldItalic naming.
            sb.Append("  UprightFont=*-Regular, BoldFont=*-Bold, ItalicFont=*-Italic, BoldItalicFont=*-BoldItalic]\n");

            // This defines the selector that the preamble's \xsdoc@setfont reaches through \csname
            // when a body writes \xsfont{<id>}{…}. It switches to the NFSS family registered by
            // the NFSSFamily option above. Example: id "abc" emits
            // \newcommand\xsdoc@font@abc{\fontfamily{xsdocabc}\selectfont}.
            sb.Append(ControlSequence("\\newcommand", "xsdoc@font@", entry.Id))
              .Append("{\\fontfamily{xsdoc").Append(entry.Id).Append("}\\selectfont}\n");
            // This defines the name that the preamble's font/.code key reads through \csname and
            // installs as \familydefault, so \xsdocsetup{font=<id>} makes this family the document
            // default. It expands to the bare family name xsdoc<id> rather than a switch, matching
            // the built-in \xsdoc@family@ macros, which expand to \rmdefault and similar names.
            sb.Append(ControlSequence("\\newcommand", "xsdoc@family@", entry.Id))
              .Append("{xsdoc").Append(entry.Id).Append("}\n");

            // This restores @ to its usual category at the end of every block. Whatever follows,
            // including the \begin{document} that BuildDocument appends, is then read with normal
            // catcodes.
            sb.Append("\\makeatother");
        }

        // A non-empty list whose fonts are all skipped also yields an empty string, the same
        // result as the early return for an empty list.
        return sb.ToString();
    }

    /// <summary>
    /// Returns the tokens that apply command to a control sequence named prefix plus id. Only an id
    /// made entirely of a to z is written directly as \prefixid. Any other character, uppercase
    /// letters and digits included, sends the id down the \csname route, which accepts any
    /// characters in the name. The prefix itself is not scanned; the prefixes passed in use letters
    /// and @, which is a letter between the \makeatletter and \makeatother of each block.
    /// </summary>
    private static string ControlSequence(string command, string prefix, string id)
    {
        foreach (var c in id)
        {
            // The pattern is true for any char outside lowercase ASCII, including non-ASCII
            // letters and surrogate halves. One such char is enough to choose the \csname route,
            // so the scan stops at the first one it finds.
            if (c is < 'a' or > 'z')
            {
                // Example: command \newcommand, prefix "xsdoc@font@" and id "serif2" give
                // \expandafter\newcommand\csname xsdoc@font@serif2\endcsname. \expandafter expands
                // \csname once before \newcommand runs, so \newcommand receives the finished
                // control sequence as its argument instead of the \csname token.
                return "\\expandafter" + command + "\\csname " + prefix + id + "\\endcsname";
            }
        }
        // Example: command \newfontfamily, prefix "xsdocff@" and id "lmx" give
        // \newfontfamily\xsdocff@lmx. An empty id also takes this route, because the loop body
        // never runs, and the result names the bare prefix.
        return command + "\\" + prefix + id;
    }

    /// <summary>
    /// Builds the detail text shown for the xsfont completion entry from the catalog's id list, in
    /// the catalog's order, so the text follows whatever XsdocFontCatalog.Ids holds. In the shown
    /// code it is called only while the static Vocabulary field is initialized.
    /// </summary>
    private static string FontVocabularyDetail()
    {
        // Example: ids "lmroman" and "lmsans" give "Font family: lmroman, lmsans". With no ids,
        // the label alone is returned, ending in a space.
        var list = new StringBuilder("Font family: ");
        for (var i = 0; i < XsdocFontCatalog.Ids.Count; i++)
        {
            // The separator goes before every id except the first, so the text never starts or
            // ends with a comma.
            if (i > 0)
            {
                list.Append(", ");
            }

            list.Append(XsdocFontCatalog.Ids[i]);
        }

        // No escaping is applied, so ids appear in the detail text exactly as the catalog stores
        // them.
        return list.ToString();
    }

    /// <summary>
    /// Wraps a validated body in the preamble, without user fonts.
    /// </summary>
    public static string BuildDocument(string validatedSource) =>
        BuildDocument(validatedSource, []);

    /// <summary>
    /// Wraps a body in the preamble with the user fonts the document names. The font block is spliced
    /// between the preamble and \begin{document}: a \newfontfamily is a preamble command.
    /// </summary>
    public static string BuildDocument(string validatedSource, IReadOnlyList<XsdocFontUse> fonts) =>
        V1 + FontBlock(fonts) + "\n\\begin{document}\n" + validatedSource +
        (validatedSource.EndsWith('\n') ? string.Empty : "\n") + "\\end{document}\n";

    /// <summary>
    /// The completion vocabulary.
    /// </summary>
    public static readonly IReadOnlyList<XsdocVocabularyEntry> Vocabulary =
    [
        new(
            "xssection",
            "environment",
            "A",
            "\\begin{xssection}[${1:border=0.5pt}]\n${2}\n\\end{xssection}",
            "Section box (border, borderstyle, bordercolor, radius, background, padding; floating: id, layer, page, x, y, w, h)"),
        new(
            "xsalign",
            "environment",
            "A",
            "\\begin{xsalign}{${1:center}}\n${2}\n\\end{xsalign}",
            "Paragraph alignment: left, center, right, justify"),
        new(
            "xsdocsetup",
            "macro",
            "A",
            "\\xsdocsetup{margin=${1:20mm}, font=${2:lmroman}, size=${3:11pt}}",
            "Document setup (first line after the header)"),
        new("textbf", "macro", "A", "\\textbf{${1}}", "Bold"),
        new("textit", "macro", "A", "\\textit{${1}}", "Italic"),
        new("xsunderline", "macro", "A", "\\xsunderline{${1}}", "Underline"),
        new("textcolor", "macro", "A", @"\textcolor[HTML]{${1:C2410C}}{${2}}", "Text colour (six hex digits)"),
        new("xsfont", "macro", "A", "\\xsfont{${1:lmsans}}{${2}}", FontVocabularyDetail()),
        new("xssize", "macro", "A", "\\xssize{${1:14pt}}{${2}}", "Font size 6pt to 72pt"),
        new(
            "xsimage",
            "macro",
            "A",
            "\\xsimage[width=${1:60mm}, align=${2:center}]{${3:fileId}}",
            "Image block from Drive"),
        new("xsempty", "macro", "A", "\\xsempty", "Empty paragraph"),
        new("textasciitilde", "macro", "A", @"\textasciitilde{}", "Literal ~"),
        new("textasciicircum", "macro", "A", @"\textasciicircum{}", "Literal ^"),
        new("textbackslash", "macro", "A", @"\textbackslash{}", "Literal \\"),

        // Tier B (raw LaTeX, validated).
        new("equation*", "environment", "B", "\\begin{equation*}\n${1}\n\\end{equation*}", "Display equation (kept raw)"),
        new("align*", "environment", "B", "\\begin{align*}\n${1}\n\\end{align*}", "Aligned equations (kept raw)"),
        new("itemize", "environment", "B", "\\begin{itemize}\n\\item ${1}\n\\end{itemize}", "Bulleted list (kept raw)"),
        new("enumerate", "environment", "B", "\\begin{enumerate}\n\\item ${1}\n\\end{enumerate}", "Numbered list (kept raw)"),
        new("tabular", "environment", "B", "\\begin{tabular}{${1:lll}}\n${2}\n\\end{tabular}", "Table (kept raw)"),
        new("item", "macro", "B", "\\item ${1}", "List item"),
        new("newpage", "macro", "B", "\\newpage", "Page break"),
        new("vspace", "macro", "B", "\\vspace{${1:5mm}}", "Vertical space"),
        new("hspace", "macro", "B", "\\hspace{${1:5mm}}", "Horizontal space"),
        new("footnote", "macro", "B", "\\footnote{${1}}", "Footnote"),
        new("hrule", "macro", "B", "\\hrule", "Horizontal rule"),
    ];

    /// <summary>
    /// Macros forbidden even inside raw bodies.
    /// </summary>
    public static readonly IReadOnlySet<string> ForbiddenMacros = new HashSet<string>(StringComparer.Ordinal)
    {
        // File access.
        "input", "include", "includeonly", "write", "write18", "immediate",
        "openin", "openout", "read", "readline", "special",

        // Category-code manipulation and \def family.
        "def", "edef", "gdef", "xdef", "let", "futurelet", "catcode", "lccode", "uccode",
        "csname", "endcsname", "makeatletter", "makeatother",

        // Macro and package machinery. The \new/\renew/\provide commands are forbidden so that raw
        // statements cannot redefine the preamble's macros.
        "newcommand", "renewcommand", "providecommand", "DeclareRobustCommand",
        "newenvironment", "renewenvironment", "usepackage", "RequirePackage", "documentclass",
        "includegraphics", "directlua", "latelua", "luaexec", "ShellEscape", "scantokens",
        "endinput", "expandafter", "uppercase", "lowercase", "everypar", "everyjob",
        "output", "jobname", "string", "detokenize", "unexpanded", "noexpand",
        "IfFileExists", "InputIfFileExists", "verbatiminput", "lstinputlisting",
        "XeTeXpicfile", "XeTeXpdffile", "pdfximage", "loop", "globaldefs",

        // Unsupported document features.
        "verb", "label", "ref", "pageref", "cite", "bibliography", "tableofcontents", "openany",
    };
}
