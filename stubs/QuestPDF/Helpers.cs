// Stand-in for QuestPDF.Helpers: the named colours (Material palette values) and page sizes that part 001 uses.
using QuestPDF.Infrastructure;

namespace QuestPDF.Helpers;

public static class Colors
{
    public static readonly Color Black = Color.FromHex("#000000");
    public static readonly Color White = Color.FromHex("#FFFFFF");

    public static class Grey
    {
        public static readonly Color Lighten3 = Color.FromHex("#EEEEEE");
        public static readonly Color Lighten2 = Color.FromHex("#E0E0E0");
        public static readonly Color Darken2 = Color.FromHex("#616161");
        public static readonly Color Darken3 = Color.FromHex("#424242");
    }

    public static class BlueGrey
    {
        public static readonly Color Darken4 = Color.FromHex("#263238");
    }
}

/// <summary>
/// Only width and height in points; QuestPDF's PageSize also offers Landscape and Portrait.
/// </summary>
public sealed record PageSize(float Width, float Height);

public static class PageSizes
{
    public static readonly PageSize A4 = new(595.28f, 841.89f);
}
