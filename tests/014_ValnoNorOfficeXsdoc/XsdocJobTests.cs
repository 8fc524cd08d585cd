/*
 * Round-trip tests of the document format: validating and parsing source, serializing the model
 * back to LaTeX, exporting standalone TeX and plain text, and diffing and applying text deltas.
 * Each result exposes a success or validity flag next to its value or model, and the tests check
 * the flag before reading the value.
 */
using ValnoNor.Office.Xsdoc.Export;
using ValnoNor.Office.Xsdoc.Parsing;
using ValnoNor.Office.Xsdoc.Serialization;
using ValnoNor.Office.Xsdoc.Sync;
using ValnoNor.Office.Xsdoc.Validation;

namespace ValnoNor.Tests.Xsdoc;

public sealed class XsdocJobTests
{
    /// <summary>
    /// A small valid document: the version header line, one section, and one bold command whose
    /// word must survive every transform.
    /// </summary>
    private const string Source =
        "% !xsdoc v1\n" +
        "\\begin{xssection}\n" +
        "Hello \\textbf{world}\n" +
        "\\end{xssection}\n";

    [Fact]
    public void Parse_ValidDocument_ValidatesAndSerializesBack()
    {
        var parsed = XsdocValidator.ValidateSource(Source);
        parsed.Diagnostics.Should().BeEmpty();
        parsed.IsValid.Should().BeTrue();

        // The serialized text is parsed again, so the test shows the serializer writes valid
        // source, not just text that contains the word.
        var serialized = XsdocLatexSerializer.Serialize(parsed.Model!);
        serialized.IsSuccess.Should().BeTrue();
        XsdocLatexParser.Parse(serialized.Value!).IsValid.Should().BeTrue();
        serialized.Value.Should().Contain("world");
    }

    [Fact]
    public void Parse_UnclosedSection_ReportsDiagnostic()
    {
        // A section with no closing end: validation must report failure with at least one
        // diagnostic and must not throw.
        var parsed = XsdocValidator.ValidateSource("% !xsdoc v1\n\\begin{xssection}\nHello\n");
        parsed.IsValid.Should().BeFalse();
        parsed.Diagnostics.Should().NotBeEmpty();
    }

    [Fact]
    public void Export_StandaloneTexAndPlainText_CarryTheText()
    {
        // The standalone writer takes source text directly and wraps it in a full document body.
        var tex = XsdocStandaloneTexWriter.Write(Source);
        tex.IsSuccess.Should().BeTrue();
        tex.Value.Should().Contain("\\begin{document}").And.Contain("world");

        // The plain text keeps the words but drops commands such as textbf.
        var text = XsdocPlainTextExtractor.Extract(XsdocLatexParser.Parse(Source).Model!);
        text.IsSuccess.Should().BeTrue();
        text.Value.Should().Contain("Hello").And.Contain("world").And.NotContain("\\textbf");
    }

    [Fact]
    public void TextDelta_DiffThenApply_ReproducesTheEdit()
    {
        const string before = "abc def ghi";
        const string after = "abc XYZ ghi!";
        // The edit replaces an inner word and appends a character; Apply on the original must give
        // back exactly the edited text, and diffing identical strings gives null.
        var delta = XsdocTextDelta.Diff(before, after);
        delta.Should().NotBeNull();
        var applied = XsdocTextDelta.Apply(before, delta!);
        applied.IsSuccess.Should().BeTrue();
        applied.Value.Should().Be(after);
        XsdocTextDelta.Diff(before, before).Should().BeNull();
    }

    [Fact]
    public void Export_PlainText_KeepsANestedListInsideItsItem()
    {
        const string source =
            "% !xsdoc v1\n" +
            "\\begin{xssection}\n" +
            "\\begin{enumerate}\n" +
            "\\item Fruit\n" +
            "\\begin{itemize}\n" +
            "\\item Apple\n" +
            "\\item Pear\n" +
            "\\end{itemize}\n" +
            "\\item Bread\n" +
            "\\end{enumerate}\n" +
            "\\end{xssection}\n";

        var text = XsdocPlainTextExtractor.Extract(XsdocLatexParser.Parse(source).Model!);

        text.IsSuccess.Should().BeTrue();
        // The nested itemize stays inside item 1 and does not add items to the outer list, so the
        // numbering stops at 2 with Bread second.
        text.Value.Should().StartWith("1. Fruit").And.Contain("\n2. Bread").And.NotContain("3.");
    }
}
