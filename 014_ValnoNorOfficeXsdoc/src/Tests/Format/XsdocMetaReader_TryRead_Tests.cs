/*
 * Unit tests that feed TryRead hand-written JSON strings and check the outcome. The one valid meta
 * yields its single font, and every other case pins the XsdocMetaError that one specific defect
 * produces. Several cases depend on which check runs first, such as the size limit before key
 * checks, or the font count before duplicate ids.
 */
using ValnoNor.Office.Xsdoc.Format;
using FluentAssertions;

namespace ValnoNor.Office.Xsdoc.Tests.Format;

public sealed class XsdocMetaReader_TryRead_Tests
{
    /// <summary>
    /// A minimal accepted meta; its success relies on XsdocFontCatalog knowing "lato".
    /// </summary>
    private const string Valid =
        "{\"v\":1,\"fonts\":[{\"id\":\"lato\",\"w\":[400,700],\"s\":[\"normal\"]}]}";

    [Fact]
    public void TryRead_Valid_ReturnsMeta()
    {
        var r = XsdocMetaReader.TryRead(Valid);
        r.Error.Should().BeNull();
        r.Meta.Fonts.Should().ContainSingle()
            .Which.Id.Should().Be("lato");
    }

    [Fact]
    public void TryRead_Bom_Malformed()
    {
        // A leading U+FEFF encodes to three UTF-8 bytes ahead of the object and is expected to
        // fail as Malformed rather than be skipped.
        var r = XsdocMetaReader.TryRead("\uFEFF" + Valid);
        r.Error.Should().Be(XsdocMetaError.Malformed);
    }

    [Fact]
    public void TryRead_Comment_Malformed()
    {
        // The reader options disallow comments, so the reader throws and TryRead maps that to
        // Malformed.
        var r = XsdocMetaReader.TryRead("{\"v\":1/*x*/,\"fonts\":[]}");
        r.Error.Should().Be(XsdocMetaError.Malformed);
    }

    [Fact]
    public void TryRead_TrailingComma_Malformed()
    {
        var r = XsdocMetaReader.TryRead("{\"v\":1,\"fonts\":[],}");
        r.Error.Should().Be(XsdocMetaError.Malformed);
    }

    [Fact]
    public void TryRead_Depth_Malformed()
    {
        // Five nested arrays; the root is not an object, so ReadRoot returns Malformed on the very
        // first token.
        var r = XsdocMetaReader.TryRead("[[[[[]]]]]");
        r.Error.Should().Be(XsdocMetaError.Malformed);
    }

    [Fact]
    public void TryRead_Size_Malformed()
    {
        // The 4097 padding characters alone push the UTF-8 size past 4096, so the size check
        // returns Malformed before the unknown "pad" key could give UnknownKey.
        var huge = "{\"v\":1,\"fonts\":[],\"pad\":\"" + new string('x', 4097) + "\"}";
        var r = XsdocMetaReader.TryRead(huge);
        r.Error.Should().Be(XsdocMetaError.Malformed);
    }

    [Fact]
    public void TryRead_WrongV_InvalidValue()
    {
        // The input is well formed, so a version other than MetaVersion gives InvalidValue, not
        // Malformed.
        var r = XsdocMetaReader.TryRead("{\"v\":2,\"fonts\":[]}");
        r.Error.Should().Be(XsdocMetaError.InvalidValue);
    }

    [Fact]
    public void TryRead_StringV_InvalidValue()
    {
        var r = XsdocMetaReader.TryRead("{\"v\":\"1\",\"fonts\":[]}");
        r.Error.Should().Be(XsdocMetaError.InvalidValue);
    }

    [Fact]
    public void TryRead_DuplicateV_DuplicateKey()
    {
        // The second "v" is caught in the switch before its value is read.
        var r = XsdocMetaReader.TryRead("{\"v\":1,\"v\":1,\"fonts\":[]}");
        r.Error.Should().Be(XsdocMetaError.DuplicateKey);
    }

    [Fact]
    public void TryRead_MissingFonts_MissingKey()
    {
        var r = XsdocMetaReader.TryRead("{\"v\":1}");
        r.Error.Should().Be(XsdocMetaError.MissingKey);
    }

    [Fact]
    public void TryRead_UnknownTopKey_UnknownKey()
    {
        // The unknown key comes after both valid keys, which shows that keys are checked as they
        // are met and not only at the end.
        var r = XsdocMetaReader.TryRead("{\"v\":1,\"fonts\":[],\"x\":1}");
        r.Error.Should().Be(XsdocMetaError.UnknownKey);
    }

    [Fact]
    public void TryRead_Who_UnknownKey()
    {
        var r = XsdocMetaReader.TryRead(
            "{\"v\":1,\"fonts\":[{\"id\":\"lato\",\"w\":[400],\"s\":[\"normal\"],\"who\":\"a\"}]}");
        r.Error.Should().Be(XsdocMetaError.UnknownKey);
    }

    [Fact]
    public void TryRead_TooManyFonts_TooManyFonts()
    {
        var row = "{\"id\":\"lato\",\"w\":[400],\"s\":[\"normal\"]}";
        // All 33 rows share the id "lato", yet TooManyFonts is expected: the count fires inside
        // the loop, while duplicate ids are reported only after it.
        var arr = string.Join(',', System.Linq.Enumerable.Repeat(row, 33));
        var r = XsdocMetaReader.TryRead($"{{\"v\":1,\"fonts\":[{arr}]}}");
        r.Error.Should().Be(XsdocMetaError.TooManyFonts);
    }

    [Fact]
    public void TryRead_BadW_InvalidValue()
    {
        var r = XsdocMetaReader.TryRead(
            "{\"v\":1,\"fonts\":[{\"id\":\"lato\",\"w\":[500],\"s\":[\"normal\"]}]}");
        r.Error.Should().Be(XsdocMetaError.InvalidValue);
    }

    [Fact]
    public void TryRead_FloatW_InvalidValue()
    {
        // 400.0 is numerically 400, but TryGetInt32 rejects a fractional literal.
        var r = XsdocMetaReader.TryRead(
            "{\"v\":1,\"fonts\":[{\"id\":\"lato\",\"w\":[400.0],\"s\":[\"normal\"]}]}");
        r.Error.Should().Be(XsdocMetaError.InvalidValue);
    }

    [Fact]
    public void TryRead_DupId_DuplicateId()
    {
        var r = XsdocMetaReader.TryRead(
            "{\"v\":1,\"fonts\":[{\"id\":\"lato\",\"w\":[400],\"s\":[\"normal\"]},{\"id\":\"lato\",\"w\":[700],\"s\":[\"normal\"]}]}");
        r.Error.Should().Be(XsdocMetaError.DuplicateId);
    }

    [Fact]
    public void TryRead_UnknownFont_InvalidValue()
    {
        // The hyphen fails IsValidId, so the result is InvalidValue without any catalog lookup.
        var r = XsdocMetaReader.TryRead(
            "{\"v\":1,\"fonts\":[{\"id\":\"comic-sans\",\"w\":[400],\"s\":[\"normal\"]}]}");
        r.Error.Should().Be(XsdocMetaError.InvalidValue);
    }
}
