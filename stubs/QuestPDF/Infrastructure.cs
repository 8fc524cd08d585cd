// Stand-in for QuestPDF.Infrastructure: the document/container interfaces, units, colours, text styles and the
// image/metadata settings that parts 001 and 013 use.
using System.Globalization;

namespace QuestPDF.Infrastructure;

public enum LicenseType { Community }

public enum Unit { Point, Millimetre, Centimetre, Inch }

public enum ImageFormat { Png }

public enum ImageCompressionQuality { Low, Medium, High }

/// <summary>A place in the document tree that one element can fill.</summary>
public interface IContainer { }

public interface ILine { }

public interface IDocumentContainer { }

/// <summary>A document the renderer lays out: its pages come from <see cref="Compose"/>.</summary>
public interface IDocument
{
    DocumentMetadata GetMetadata();

    DocumentSettings GetSettings();

    void Compose(IDocumentContainer container);
}

public sealed class DocumentMetadata
{
    public string? Title { get; set; }

    public string? Subject { get; set; }

    public string? Creator { get; set; }
}

public sealed class DocumentSettings
{
    public static DocumentSettings Default => new();
}

public sealed class ImageGenerationSettings
{
    public ImageFormat ImageFormat { get; set; } = ImageFormat.Png;

    public ImageCompressionQuality ImageCompressionQuality { get; set; } = ImageCompressionQuality.High;
}

/// <summary>An sRGB colour with alpha; a hex string ("#RRGGBB", "#AARRGGBB") converts to it.</summary>
public readonly record struct Color(byte A, byte R, byte G, byte B)
{
    public static Color FromRGB(byte red, byte green, byte blue) => new(255, red, green, blue);

    public static Color FromHex(string hex)
    {
        var h = hex.TrimStart('#');
        if (h.Length == 3) h = string.Concat(h.Select(c => $"{c}{c}"));
        var v = uint.Parse(h, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
        return h.Length == 8
            ? new Color((byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v)
            : new Color(255, (byte)(v >> 16), (byte)(v >> 8), (byte)v);
    }

    public static implicit operator Color(string hex) => FromHex(hex);
}

/// <summary>Immutable text style; each call returns a changed copy. Unset values inherit.</summary>
public sealed record TextStyle
{
    internal static readonly TextStyle Default = new() { Size = 12, Color = new Color(255, 0, 0, 0) };

    internal TextStyle() { }

    internal string? Family { get; init; }
    internal float? Size { get; init; }
    internal Color? Color { get; init; }
    internal bool? IsBold { get; init; }
    internal bool? IsItalic { get; init; }

    public TextStyle FontColor(Color color) => this with { Color = color };

    public TextStyle FontFamily(params string[] families) => this with { Family = families.FirstOrDefault() };

    public TextStyle FontSize(float size) => this with { Size = size };

    public TextStyle SemiBold() => this with { IsBold = true };

    internal TextStyle Bold() => this with { IsBold = true };

    internal TextStyle Italic() => this with { IsItalic = true };

    /// <summary>This style's set values over <paramref name="parent"/>'s.</summary>
    internal TextStyle Over(TextStyle parent) => new()
    {
        Family = Family ?? parent.Family, Size = Size ?? parent.Size, Color = Color ?? parent.Color,
        IsBold = IsBold ?? parent.IsBold, IsItalic = IsItalic ?? parent.IsItalic
    };
}

internal static class Units
{
    internal static float ToPoints(this float value, Unit unit) => unit switch
    {
        Unit.Millimetre => value * 72f / 25.4f,
        Unit.Centimetre => value * 72f / 2.54f,
        Unit.Inch => value * 72f,
        _ => value
    };
}
