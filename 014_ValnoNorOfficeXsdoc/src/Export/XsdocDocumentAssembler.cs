/*
 * Builds a complete LaTeX source string from a decoded document and its canonical text. Assemble
 * calls AssembleBody first, then joins a fixed preamble, the font block from
 * XsdocPreamble.FontBlock and the body inside a document environment. AssembleBody cuts the
 * canonical text at each literal \begin{xssection} marker and pairs the i-th cut with the i-th
 * top-level content node. It then reorders the cuts so that nodes carrying a layer attribute come
 * before the others. The preamble supplies every command and environment that the spliced body
 * text can call.
 */
using ValnoNor.Office.Xsdoc.Format;
using ValnoNor.Office.Xsdoc.Model;

namespace ValnoNor.Office.Xsdoc.Export;

/// <summary>Generates a compilable LaTeX file from a decoded document.</summary>
/// <remarks>
/// The preamble is fixed because every construct the profile supports has exactly one way of being
/// built. The body is spliced rather than regenerated: the canonical text already holds the user's
/// prose and the grammar-owned structural lines.
/// </remarks>
public static class XsdocDocumentAssembler
{
    /// <summary>
    /// The fonts list affects only the block inserted between the fixed preamble and
    /// \begin{document}. The document node and canonical text are used only to build the body.
    /// </summary>
    public static string Assemble(XsdocNode doc, string canonicalSource, IReadOnlyList<XsdocFontUse> fonts)
    {
        var body = AssembleBody(doc, canonicalSource);
        // A section with no layer becomes a breakable tcolorbox in the normal flow. A section with
        // a layer is built into its own global save box and queued on one of nine per-layer lists.
        // The lists are then replayed at every shipout, layer 1 first, so higher layers are drawn
        // later and land on top. Those floats are placed at x and −y from the foreground picture
        // origin. \xsdoc@applysize sets the leading to 12/10 of the size, so 10pt text gets 12pt
        // leading. \xsimage shrinks any width larger than \linewidth down to \linewidth.
        const string Preamble = """
\documentclass[a4paper,11pt]{article}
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
% \edef, not a token register: only \edef turns a stored "colback=xsdoc@bg" into a real key=value
% pair. A height like 10mm holds a "1", which \edef reads as a parameter, so the height is appended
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
% Floats are numbered in source order but drawn layer by layer, so "placed" cannot be a high-water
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
\makeatother
""";
        // A newline is added only when the body lacks one, so \end{document} always starts its own
        // line without leaving an extra blank line. For example, a body "x" becomes
        // "x\n\end{document}\n", and a body "x\n" gets nothing extra.
        return Preamble + XsdocPreamble.FontBlock(fonts) + "\n\\begin{document}\n" + body
            + (body.EndsWith('\n') ? "" : "\n") + "\\end{document}\n";
    }

    /// <summary>
    /// The body, with floats hoisted ahead of the flow sections regardless of where they sit in the source.
    /// </summary>
    /// <remarks>
    /// A float emits nothing where it was declared, so moving it leaves the flow unchanged. Placing every
    /// float at the front of the body registers each one before any page ships, so a float aimed at an
    /// early page cannot miss it. Floats run in their original source order, and layering still sorts
    /// them at draw time.
    /// </remarks>
    public static string AssembleBody(XsdocNode doc, string canonicalSource)
    {
        // A null content list is treated as empty. The loop then never runs and only the head is
        // returned, so any section text in the source does not appear in the result.
        var content = doc.Content ?? [];
        // An ordinal search matches the marker byte for byte. The marker is literal LaTeX, so
        // culture-sensitive comparison has no role here.
        var first = canonicalSource.IndexOf(@"\begin{xssection}", StringComparison.Ordinal);
        // When the source has no section marker at all, the whole text is the head. Otherwise
        // everything before the first marker keeps its place ahead of every section, floats
        // included.
        var head = first < 0 ? canonicalSource : canonicalSource[..first];

        // These two buffers collect the slices by kind. Each keeps source order within itself:
        // flow slices go into flow, layered slices go into floats.
        var flow = new System.Text.StringBuilder();
        var floats = new System.Text.StringBuilder();
        // The cursor always sits on the start of the current node's marker, or at the end of the
        // text when there is no marker. With no marker every slice is empty.
        var cursor = first < 0 ? canonicalSource.Length : first;
        // Node i is assumed to own the text from the i-th marker up to the next one. The pairing
        // is purely positional and never checks the marker against the node.
        for (var i = 0; i < content.Count; i++)
        {
            // The search starts one marker length past the cursor so it cannot find the current
            // marker again. The last node skips the search, so its slice runs to the end of the
            // text and carries any trailing text with it.
            var next = i + 1 < content.Count
                ? canonicalSource.IndexOf(@"\begin{xssection}", cursor + @"\begin{xssection}".Length, StringComparison.Ordinal)
                : -1;
            // If no later marker is found, the slice ends at the end of the text. The line below
            // routes the slice by whether the node has a layer attribute, not by what the text
            // says. For example, with source "H⟨m⟩A⟨m⟩B" and only node 1 layered, floats gets
            // "⟨m⟩B" and flow gets "⟨m⟩A".
            var end = next < 0 ? canonicalSource.Length : next;
            (content[i].Attr("layer") is null ? flow : floats).Append(canonicalSource[cursor..end]);
            // Moving the cursor to the end of this slice makes the slices touch without gaps or
            // overlap, so every character after the head is used exactly once.
            cursor = end;
        }
        // Continuing the example above, the result is "H⟨m⟩B⟨m⟩A": the head first, then every
        // float slice, then the flow slices.
        return head + floats + flow;
    }
}
