/*
 * Tests that Write emits a fixed compact JSON shape that keeps the given order, writes an empty
 * fonts list as [], and produces text TryRead accepts.
 */
using ValnoNor.Office.Xsdoc.Format;
using FluentAssertions;

namespace ValnoNor.Office.Xsdoc.Tests.Format;

public sealed class XsdocMetaReader_Write_Tests
{
    [Fact]
    public void Write_ExactForm()
    {
        var fonts = new[]
        {
            new XsdocFontUse("lato", [700, 400], ["italic", "normal"]),
        };

        // [700,400] and ["italic","normal"] are written exactly as given, whereas TryRead sorts
        // them when reading.
        XsdocMetaReader.Write(fonts).Should().Be(
            "{\"v\":1,\"fonts\":[{\"id\":\"lato\",\"w\":[700,400],\"s\":[\"italic\",\"normal\"]}]}");
    }

    [Fact]
    public void Write_EmptyFonts()
    {
        XsdocMetaReader.Write([]).Should().Be("{\"v\":1,\"fonts\":[]}");
    }

    [Fact]
    public void Write_ThenTryRead_RoundTrips()
    {
        var fonts = new[] { new XsdocFontUse("lato", [400, 700], ["normal"]) };

        var r = XsdocMetaReader.TryRead(XsdocMetaReader.Write(fonts));
        r.Error.Should().BeNull();
        r.Meta.Fonts.Should().ContainSingle().Which.Id.Should().Be("lato");
    }
}
