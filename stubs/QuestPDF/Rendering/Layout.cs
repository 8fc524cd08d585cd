// Part of the QuestPDF stand-in: the element tree that the fluent calls build, and its top-to-bottom layout.
// Drawing is deferred: each element adds operations to the page it lands on; Renderer replays them with PDFsharp.
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using QuestPDF.Infrastructure;

namespace QuestPDF.Rendering;

internal delegate void Op(XGraphics g, PdfPage page);

/// <summary>Pages laid out so far: operations under (page colour, background) and over them (content).</summary>
internal sealed class Pager
{
    internal readonly List<(List<Op> Under, List<Op> Main, float W, float H)> Pages = [];

    internal void Ensure(int page, float w, float h)
    {
        while (Pages.Count <= page) Pages.Add(([], [], w, h));
    }
}

/// <summary>Layout cursor. Measuring runs the same layout on an endless page and draws nothing.</summary>
internal sealed class Ctx
{
    internal Pager? Pager;
    internal bool Under;
    internal int Page;
    internal float Y, Top, Bottom = float.MaxValue, PageW, PageH;
    internal TextStyle Style = TextStyle.Default;
    /// <summary>Height given to the element to fill or align in (a row's height, a fixed height).</summary>
    internal float? Box;

    internal bool Measuring => Pager is null;

    internal bool Bounded => Bottom < float.MaxValue / 2;

    private List<Op>? Ops(int page) =>
        Pager is null ? null : Under ? Pager.Pages[page].Under : Pager.Pages[page].Main;

    internal int Mark => Ops(Page)?.Count ?? 0;

    internal void Add(Op op) => Ops(Page)?.Add(op);

    internal void Insert(int page, int mark, Op op) => Ops(page)?.Insert(mark, op);

    /// <summary>Moves to the next page when <paramref name="h"/> does not fit and could fit on a fresh page.</summary>
    internal void Need(float h)
    {
        // A single piece taller than the space between the top and bottom margins is drawn where
        // it stands and runs past the bottom margin, whereas QuestPDF stops with a layout
        // exception for content that can never fit.
        if (Measuring || !Bounded || Y + h <= Bottom + 0.01f || Y <= Top + 0.01f || h > Bottom - Top) return;
        Page++;
        Pager!.Ensure(Page, PageW, PageH);
        Y = Top;
    }

    internal float Measure(Element e, float w, float? box = null)
    {
        var m = new Ctx { Style = Style, Box = box, PageW = PageW, PageH = PageH, Page = Page };
        e.Draw(m, 0, w);
        return m.Y;
    }

    /// <summary>Runs <paramref name="draw"/> with a changed box and style, restoring them after.</summary>
    internal void With(float? box, TextStyle style, Action draw)
    {
        var (b, s) = (Box, Style);
        (Box, Style) = (box, style);
        draw();
        (Box, Style) = (b, s);
    }
}

internal abstract class Element
{
    internal abstract void Draw(Ctx c, float x, float w);

    /// <summary>Width the element takes when it need not fill <paramref name="w"/> (auto row items, alignment).</summary>
    internal virtual float Natural(Ctx c, float w) => w;
}

/// <summary>An IContainer: holds at most one element.</summary>
internal sealed class Slot : Element, IContainer
{
    internal Element? Child;
    internal Element? Owner;

    internal T Put<T>(T e) where T : Element => (T)(Child = e);

    internal override void Draw(Ctx c, float x, float w) => Child?.Draw(c, x, w);

    internal override float Natural(Ctx c, float w) => Child?.Natural(c, w) ?? 0;
}

internal abstract class Wrapper : Element
{
    internal readonly Slot Inner;

    protected Wrapper() => Inner = new Slot { Owner = this };

    internal override float Natural(Ctx c, float w) => Inner.Natural(c, w);
}

internal sealed class PaddingEl(float l, float t, float r, float b) : Wrapper
{
    internal override void Draw(Ctx c, float x, float w)
    {
        c.Y += t;
        c.With(c.Box - t - b, c.Style, () => Inner.Draw(c, x + l, Math.Max(0, w - l - r)));
        c.Y += b;
    }

    internal override float Natural(Ctx c, float w) => Inner.Natural(c, Math.Max(0, w - l - r)) + l + r;
}

/// <summary>Horizontal (0 left, .5 centre, 1 right) or vertical (0 top, .5 middle, 1 bottom) alignment.</summary>
internal sealed class AlignEl(float? h, float? v) : Wrapper
{
    internal override void Draw(Ctx c, float x, float w)
    {
        if (h is { } fh)
        {
            var nw = Math.Min(w, Inner.Natural(c, w));
            x += (w - nw) * fh;
            w = nw;
        }

        if (v is { } fv && c.Box is { } box)
        {
            var (start, page) = (c.Y, c.Page);
            c.Y += Math.Max(0, (box - c.Measure(Inner, w)) * fv);
            Inner.Draw(c, x, w);
            if (c.Page == page) c.Y = Math.Max(c.Y, start + box);
            return;
        }

        Inner.Draw(c, x, w);
    }
}

/// <summary>Width, MaxWidth, Height, MaxHeight, Extend, ExtendHorizontal.</summary>
internal sealed class SizeEl : Wrapper
{
    internal float? Width, MaxWidth, Height, MaxHeight;
    internal bool Extend, ExtendHorizontal;

    private float W(float w) => Math.Min(w, Math.Min(Width ?? w, MaxWidth ?? w));

    internal override float Natural(Ctx c, float w) =>
        Extend || ExtendHorizontal ? w : Width is { } fixedW ? W(w) : Math.Min(W(w), Inner.Natural(c, W(w)));

    internal override void Draw(Ctx c, float x, float w)
    {
        if (Height is { } fixedH) c.Need(fixedH);
        var (start, page) = (c.Y, c.Page);
        var box = Height ?? c.Box;
        if (Extend) box = c.Bounded ? c.Bottom - c.Y : box;
        if (MaxHeight is { } mh) box = Math.Min(box ?? mh, mh);
        c.With(box, c.Style, () => Inner.Draw(c, x, W(w)));
        if (c.Page == page && (Height is not null || Extend) && box is { } b) c.Y = Math.Max(c.Y, start + b);
    }
}

/// <summary>Background fill and borders, drawn over the area the content took (at least its box).</summary>
internal sealed class FrameEl : Wrapper
{
    internal Color? Fill;
    internal float L, T, R, B;
    internal Color Stroke = new(255, 0, 0, 0);

    internal override void Draw(Ctx c, float x, float w)
    {
        var (start, page, mark) = (c.Y, c.Page, c.Mark);
        Inner.Draw(c, x, w);
        // When the content crosses a page break, the fill and borders are drawn only on the
        // starting page, down to its bottom margin, whereas QuestPDF draws the background and
        // borders on each page the content covers.
        var end = c.Page == page ? c.Y : c.Bottom;
        var h = Math.Max(end - start, c.Box ?? 0);
        if (c.Bounded) h = Math.Min(h, c.Bottom - start);
        if (Fill is { } fill)
            c.Insert(page, mark, (g, _) => g.DrawRectangle(Renderer.Brush(fill), x, start, w, h));
        if (L + T + R + B <= 0) return;
        var stroke = Stroke;
        c.Insert(page, c.Page == page ? c.Mark : mark + (Fill is null ? 0 : 1), (g, _) =>
        {
            void Line(float width, float x1, float y1, float x2, float y2)
            {
                if (width > 0) g.DrawLine(new XPen(Renderer.XColorOf(stroke), width), x1, y1, x2, y2);
            }

            Line(T, x, start, x + w, start);
            Line(B, x, start + h, x + w, start + h);
            Line(L, x, start, x, start + h);
            Line(R, x + w, start, x + w, start + h);
        });
    }
}

internal sealed class StyleEl(Func<TextStyle, TextStyle> style) : Wrapper
{
    internal override void Draw(Ctx c, float x, float w) =>
        c.With(c.Box, style(new TextStyle()).Over(c.Style), () => Inner.Draw(c, x, w));
}

internal sealed class LinkEl(string url) : Wrapper
{
    internal override void Draw(Ctx c, float x, float w)
    {
        var (start, page) = (c.Y, c.Page);
        Inner.Draw(c, x, w);
        var h = c.Y - start;
        // A link is added only when its content stays on one page, whereas QuestPDF adds a link
        // area on every page the content covers.
        if (c.Page == page && h > 0)
            c.Add((_, p) => p.AddWebLink(new PdfRectangle(new XRect(x, p.Height.Point - start - h, w, h)), url));
    }
}

internal sealed class LineEl(float thickness) : Element, ILine
{
    internal Color Color = new(255, 0, 0, 0);

    internal override void Draw(Ctx c, float x, float w)
    {
        c.Need(thickness);
        var (y, color) = (c.Y + thickness / 2, Color);
        c.Add((g, _) => g.DrawLine(new XPen(Renderer.XColorOf(color), thickness), x, y, x + w, y));
        c.Y += thickness;
    }
}

internal sealed class ColumnEl : Element
{
    internal readonly List<Slot> Items = [];
    internal float Spacing;

    internal override float Natural(Ctx c, float w) => Items.Count == 0 ? 0 : Items.Max(i => i.Natural(c, w));

    internal override void Draw(Ctx c, float x, float w)
    {
        for (var i = 0; i < Items.Count; i++)
        {
            if (i > 0) c.Y += Spacing;
            c.With(null, c.Style, () =>
            {
                // An item that would fit on a fresh page but not in the space left moves whole to
                // the next page, whereas QuestPDF starts splittable content such as text here and
                // continues it on the next page.
                if (!c.Measuring) c.Need(c.Measure(Items[i], w));
                Items[i].Draw(c, x, w);
            });
        }
    }
}

/// <summary>Items side by side: constant widths, auto (natural) widths, and the rest shared by relative weight.</summary>
internal sealed class RowEl : Element
{
    internal readonly List<(Slot Slot, float? Constant, float Relative)> Items = [];

    internal float[] Widths(Ctx c, float w)
    {
        var widths = Items.Select(i => i.Constant ?? 0).ToArray();
        for (var i = 0; i < Items.Count; i++)
            if (Items[i].Constant is null && Items[i].Relative == 0)
                widths[i] = Items[i].Slot.Natural(c, Math.Max(0, w - widths.Sum()));
        var rest = Math.Max(0, w - widths.Sum());
        var weights = Items.Sum(i => i.Constant is null ? i.Relative : 0);
        for (var i = 0; i < Items.Count; i++)
            if (Items[i].Constant is null && Items[i].Relative > 0) widths[i] = rest * Items[i].Relative / weights;
        return widths;
    }

    internal override float Natural(Ctx c, float w) =>
        Items.Any(i => i.Constant is null && i.Relative > 0) ? w : Widths(c, w).Sum();

    internal override void Draw(Ctx c, float x, float w) =>
        DrawCells(c, x, Widths(c, w), Items.Select(i => (Element)i.Slot).ToList());

    /// <summary>Draws cells from one start point, each with the row's height as its box; ends below the lowest.</summary>
    internal static void DrawCells(Ctx c, float x, float[] widths, IReadOnlyList<Element> cells)
    {
        var height = 0f;
        for (var i = 0; i < cells.Count; i++) height = Math.Max(height, c.Measure(cells[i], widths[i]));
        c.Need(height);
        var (start, page) = (c.Y, c.Page);
        var (endY, endPage) = (start + height, page);
        for (var i = 0; i < cells.Count; i++)
        {
            (c.Y, c.Page) = (start, page);
            c.With(height, c.Style, () => cells[i].Draw(c, x, widths[i]));
            if (c.Page > endPage || (c.Page == endPage && c.Y > endY)) (endY, endPage) = (c.Y, c.Page);
            x += widths[i];
        }

        (c.Y, c.Page) = (endY, endPage);
    }
}

/// <summary>Cells fill rows left to right; the header row is repeated after a page break.</summary>
internal sealed class TableEl : Element
{
    internal readonly RowEl Columns = new();
    internal readonly List<Slot> Header = [];
    internal readonly List<Slot> Cells = [];

    internal override void Draw(Ctx c, float x, float w)
    {
        var widths = Columns.Widths(c, w);
        var n = Math.Max(1, widths.Length);
        List<Element> Row(List<Slot> cells, int i) => cells.Skip(i).Take(n).Cast<Element>().ToList();
        if (Header.Count > 0) RowEl.DrawCells(c, x, widths, Row(Header, 0));
        for (var i = 0; i < Cells.Count; i += n)
        {
            var page = c.Page;
            var row = Row(Cells, i);
            c.Need(Enumerable.Range(0, row.Count).Max(k => c.Measure(row[k], widths[k])));
            if (c.Page != page && Header.Count > 0) RowEl.DrawCells(c, x, widths, Row(Header, 0));
            RowEl.DrawCells(c, x, widths, row);
        }
    }
}

internal sealed class ImageEl(byte[] bytes) : Element
{
    private readonly XImage _image = XImage.FromStream(new MemoryStream(bytes));
    internal bool Area, Unproportional;

    private (float W, float H) Size(Ctx c, float w)
    {
        var ratio = (float)(_image.PixelHeight / (double)Math.Max(1, _image.PixelWidth));
        if (Unproportional) return (w, c.Box ?? w * ratio);
        if (Area && c.Box is { } box && box < w * ratio) return (box / ratio, box);
        return (w, w * ratio);
    }

    internal override float Natural(Ctx c, float w) => Size(c, w).W;

    internal override void Draw(Ctx c, float x, float w)
    {
        var (dw, dh) = Size(c, w);
        c.Need(dh);
        var y = c.Y;
        c.Add((g, _) => g.DrawImage(_image, x, y, dw, dh));
        c.Y += dh;
    }
}
