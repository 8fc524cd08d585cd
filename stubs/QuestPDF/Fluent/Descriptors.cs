// Stand-in for QuestPDF's fluent descriptors (pages, columns, rows, tables, text, images, decoration): each
// call adds to the element tree in Rendering/Layout.cs.
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;
using QuestPDF.Rendering;

namespace QuestPDF.Fluent;

internal sealed class DocumentContainer : IDocumentContainer
{
    internal readonly List<PageDescriptor> Pages = [];
}

public static class DocumentContainerExtensions
{
    public static void Page(this IDocumentContainer container, Action<PageDescriptor> handler)
    {
        var page = new PageDescriptor();
        handler(page);
        ((DocumentContainer)container).Pages.Add(page);
    }
}

public sealed class PageDescriptor
{
    internal PageSize PageSize = PageSizes.A4;
    internal float Left, Top, Right, Bottom;
    internal Color? Color;
    internal TextStyle Style = new();
    internal readonly Slot HeaderSlot = new(), ContentSlot = new(), FooterSlot = new(), BackgroundSlot = new();

    internal PageDescriptor() { }

    public void Size(PageSize size) => PageSize = size;

    public void Margin(float value, Unit unit = Unit.Point) => Left = Top = Right = Bottom = value.ToPoints(unit);

    public void MarginRight(float value, Unit unit = Unit.Point) => Right = value.ToPoints(unit);

    public void MarginVertical(float value, Unit unit = Unit.Point) => Top = Bottom = value.ToPoints(unit);

    public void PageColor(Color color) => Color = color;

    public void DefaultTextStyle(Func<TextStyle, TextStyle> handler) => Style = handler(new TextStyle()).Over(Style);

    public IContainer Header() => HeaderSlot;

    public IContainer Content() => ContentSlot;

    public IContainer Footer() => FooterSlot;

    public IContainer Background() => BackgroundSlot;
}

public sealed class ColumnDescriptor
{
    internal readonly ColumnEl Column = new();

    internal ColumnDescriptor() { }

    public void Spacing(float value, Unit unit = Unit.Point) => Column.Spacing = value.ToPoints(unit);

    public IContainer Item()
    {
        var slot = new Slot();
        Column.Items.Add(slot);
        return slot;
    }
}

public sealed class RowDescriptor
{
    internal readonly RowEl Row = new();

    internal RowDescriptor() { }

    private IContainer Add(float? constant, float relative)
    {
        var slot = new Slot();
        Row.Items.Add((slot, constant, relative));
        return slot;
    }

    public IContainer RelativeItem(float size = 1) => Add(null, size);

    public IContainer ConstantItem(float size, Unit unit = Unit.Point) => Add(size.ToPoints(unit), 0);

    public IContainer AutoItem() => Add(null, 0);
}

public sealed class TableColumnsDefinitionDescriptor
{
    internal readonly RowEl Columns;

    internal TableColumnsDefinitionDescriptor(RowEl columns) => Columns = columns;

    public void ConstantColumn(float width, Unit unit = Unit.Point) => Columns.Items.Add((new Slot(), width.ToPoints(unit), 0));

    public void RelativeColumn(float width = 1) => Columns.Items.Add((new Slot(), null, width));
}

public class TableCellDescriptor
{
    internal readonly List<Slot> Cells;

    internal TableCellDescriptor(List<Slot> cells) => Cells = cells;

    public IContainer Cell()
    {
        var slot = new Slot();
        Cells.Add(slot);
        return slot;
    }
}

public sealed class TableDescriptor : TableCellDescriptor
{
    internal readonly TableEl Table;

    internal TableDescriptor(TableEl table) : base(table.Cells) => Table = table;

    public void ColumnsDefinition(Action<TableColumnsDefinitionDescriptor> handler) => handler(new(Table.Columns));

    public void Header(Action<TableCellDescriptor> handler) => handler(new(Table.Header));
}

public sealed class DecorationDescriptor
{
    internal readonly ColumnEl Layers = new();

    internal DecorationDescriptor() { }

    public IContainer Before()
    {
        var slot = new Slot();
        Layers.Items.Insert(0, slot);
        return slot;
    }
}

public sealed class ImageDescriptor
{
    internal readonly ImageEl Image;

    internal ImageDescriptor(ImageEl image) => Image = image;

    public ImageDescriptor FitArea()
    {
        Image.Area = true;
        return this;
    }

    public ImageDescriptor FitUnproportionally()
    {
        Image.Unproportional = true;
        return this;
    }

    /// <summary>Images are embedded as given; the quality is accepted and not applied.</summary>
    public ImageDescriptor WithCompressionQuality(ImageCompressionQuality quality) => this;
}

public class TextSpanDescriptor
{
    internal readonly Span Span;

    internal TextSpanDescriptor(Span span) => Span = span;
}

public sealed class TextBlockDescriptor : TextSpanDescriptor
{
    internal readonly TextEl Text;

    internal TextBlockDescriptor(TextEl text, Span span) : base(span) => Text = text;

    public TextBlockDescriptor AlignLeft() => Aligned(0);

    public TextBlockDescriptor AlignCenter() => Aligned(0.5f);

    public TextBlockDescriptor AlignRight() => Aligned(1);

    private TextBlockDescriptor Aligned(float align)
    {
        Text.Align = align;
        return this;
    }
}

/// <summary>Span styles; on a block from Text(string) they style its one span.</summary>
public static class TextSpanExtensions
{
    private static T Style<T>(T d, Func<TextStyle, TextStyle> change) where T : TextSpanDescriptor
    {
        d.Span.Style = change(d.Span.Style);
        return d;
    }

    public static T Bold<T>(this T d) where T : TextSpanDescriptor => Style(d, s => s.Bold());

    public static T SemiBold<T>(this T d) where T : TextSpanDescriptor => Style(d, s => s.SemiBold());

    public static T Italic<T>(this T d) where T : TextSpanDescriptor => Style(d, s => s.Italic());

    public static T FontSize<T>(this T d, float size) where T : TextSpanDescriptor => Style(d, s => s.FontSize(size));

    public static T FontColor<T>(this T d, Color color) where T : TextSpanDescriptor => Style(d, s => s.FontColor(color));
}

public sealed class TextDescriptor
{
    internal readonly TextEl Text;

    internal TextDescriptor(TextEl text) => Text = text;

    private TextSpanDescriptor Add(Span span)
    {
        Text.Spans.Add(span);
        return new TextSpanDescriptor(span);
    }

    public TextSpanDescriptor Span(string? text) => Add(new Span(text ?? ""));

    public TextSpanDescriptor CurrentPageNumber() => Add(new Span("", SpanKind.PageNumber));

    public TextSpanDescriptor TotalPages() => Add(new Span("", SpanKind.TotalPages));

    public void DefaultTextStyle(Func<TextStyle, TextStyle> handler) => Text.Style = handler(new TextStyle()).Over(Text.Style);
}
