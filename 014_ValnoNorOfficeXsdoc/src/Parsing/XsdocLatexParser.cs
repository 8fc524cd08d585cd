/*
 * Static entry that runs a fresh parser core on each source string.
 */
namespace ValnoNor.Office.Xsdoc.Parsing;

public static class XsdocLatexParser
{
    public static XsdocParseResult Parse(string source) =>
        new XsdocLatexParserCore(source).Run();
}
