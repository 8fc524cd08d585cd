// Stand-in for QuestPDF's IContainer extension methods: each wraps or fills the container with an element
// of the tree in Rendering/Layout.cs and returns the container inside it.
using QuestPDF.Infrastructure;
using QuestPDF.Rendering;

namespace QuestPDF.Fluent;

public static class ContainerExtensions
{
    /// <summary>
    /// Each method casts the container to this stub's Slot, so an IContainer not handed out by
    /// these stub descriptors throws InvalidCastException, whereas QuestPDF's extensions accept any
    /// IContainer.
    /// </summary>
    private static IContainer Wrap(IContainer container, Wrapper wrapper) => ((Slot)container).Put(wrapper).Inner;

    private static IContainer Padding(IContainer c, float l, float t, float r, float b, Unit unit) =>
        Wrap(c, new PaddingEl(l.ToPoints(unit), t.ToPoints(unit), r.ToPoints(unit), b.ToPoints(unit)));

    public static IContainer Padding(this IContainer c, float value, Unit unit = Unit.Point) => Padding(c, value, value, value, value, unit);
    public static IContainer PaddingHorizontal(this IContainer c, float value, Unit unit = Unit.Point) => Padding(c, value, 0, value, 0, unit);
    public static IContainer PaddingVertical(this IContainer c, float value, Unit unit = Unit.Point) => Padding(c, 0, value, 0, value, unit);
    public static IContainer PaddingLeft(this IContainer c, float value, Unit unit = Unit.Point) => Padding(c, value, 0, 0, 0, unit);
    public static IContainer PaddingRight(this IContainer c, float value, Unit unit = Unit.Point) => Padding(c, 0, 0, value, 0, unit);
    public static IContainer PaddingTop(this IContainer c, float value, Unit unit = Unit.Point) => Padding(c, 0, value, 0, 0, unit);
    public static IContainer PaddingBottom(this IContainer c, float value, Unit unit = Unit.Point) => Padding(c, 0, 0, 0, value, unit);

    public static IContainer AlignLeft(this IContainer c) => Wrap(c, new AlignEl(0, null));
    public static IContainer AlignCenter(this IContainer c) => Wrap(c, new AlignEl(0.5f, null));
    public static IContainer AlignRight(this IContainer c) => Wrap(c, new AlignEl(1, null));
    public static IContainer AlignMiddle(this IContainer c) => Wrap(c, new AlignEl(null, 0.5f));
    public static IContainer AlignBottom(this IContainer c) => Wrap(c, new AlignEl(null, 1));

    public static IContainer Width(this IContainer c, float value, Unit unit = Unit.Point) => Wrap(c, new SizeEl { Width = value.ToPoints(unit) });
    public static IContainer MaxWidth(this IContainer c, float value, Unit unit = Unit.Point) => Wrap(c, new SizeEl { MaxWidth = value.ToPoints(unit) });
    public static IContainer Height(this IContainer c, float value, Unit unit = Unit.Point) => Wrap(c, new SizeEl { Height = value.ToPoints(unit) });
    public static IContainer MaxHeight(this IContainer c, float value, Unit unit = Unit.Point) => Wrap(c, new SizeEl { MaxHeight = value.ToPoints(unit) });
    public static IContainer Extend(this IContainer c) => Wrap(c, new SizeEl { Extend = true });
    public static IContainer ExtendHorizontal(this IContainer c) => Wrap(c, new SizeEl { ExtendHorizontal = true });

    public static IContainer Background(this IContainer c, Color color) => Wrap(c, new FrameEl { Fill = color });

    /// <summary>Border calls chained on one container set one frame (Border(..).BorderColor(..)).</summary>
    private static IContainer Frame(IContainer c, Action<FrameEl> set)
    {
        if (((Slot)c).Owner is FrameEl { Fill: null } frame)
        {
            set(frame);
            return c;
        }

        var added = new FrameEl();
        set(added);
        return Wrap(c, added);
    }

    public static IContainer Border(this IContainer c, float value, Unit unit = Unit.Point) =>
        Frame(c, f => f.L = f.T = f.R = f.B = value.ToPoints(unit));

    public static IContainer BorderBottom(this IContainer c, float value, Unit unit = Unit.Point) =>
        Frame(c, f => f.B = value.ToPoints(unit));

    public static IContainer BorderColor(this IContainer c, Color color) => Frame(c, f => f.Stroke = color);

    public static IContainer DefaultTextStyle(this IContainer c, Func<TextStyle, TextStyle> handler) => Wrap(c, new StyleEl(handler));

    public static IContainer Hyperlink(this IContainer c, string url) => Wrap(c, new LinkEl(url));

    public static void Element(this IContainer c, Action<IContainer> handler) => handler(c);

    public static IContainer Element(this IContainer c, Func<IContainer, IContainer> handler) => handler(c);

    public static void Column(this IContainer c, Action<ColumnDescriptor> handler)
    {
        var d = new ColumnDescriptor();
        handler(d);
        ((Slot)c).Put(d.Column);
    }

    public static void Row(this IContainer c, Action<RowDescriptor> handler)
    {
        var d = new RowDescriptor();
        handler(d);
        ((Slot)c).Put(d.Row);
    }

    public static void Table(this IContainer c, Action<TableDescriptor> handler)
    {
        var d = new TableDescriptor(new TableEl());
        handler(d);
        ((Slot)c).Put(d.Table);
    }

    public static void Decoration(this IContainer c, Action<DecorationDescriptor> handler)
    {
        var d = new DecorationDescriptor();
        handler(d);
        ((Slot)c).Put(d.Layers);
    }

    public static void Text(this IContainer c, Action<TextDescriptor> handler)
    {
        var d = new TextDescriptor(((Slot)c).Put(new TextEl()));
        handler(d);
    }

    public static TextBlockDescriptor Text(this IContainer c, string? text)
    {
        var element = ((Slot)c).Put(new TextEl());
        var span = new Span(text ?? "");
        element.Spans.Add(span);
        return new TextBlockDescriptor(element, span);
    }

    public static ImageDescriptor Image(this IContainer c, byte[] bytes) => new(((Slot)c).Put(new ImageEl(bytes)));

    public static ImageDescriptor Image(this IContainer c, Stream stream)
    {
        using var copy = new MemoryStream();
        stream.CopyTo(copy);
        return c.Image(copy.ToArray());
    }

    public static ImageDescriptor Image(this IContainer c, string filePath) => c.Image(File.ReadAllBytes(filePath));

    public static ILine LineHorizontal(this IContainer c, float thickness, Unit unit = Unit.Point) =>
        ((Slot)c).Put(new LineEl(thickness.ToPoints(unit)));

    public static ILine LineColor(this ILine line, Color color)
    {
        ((LineEl)line).Color = color;
        return line;
    }
}
