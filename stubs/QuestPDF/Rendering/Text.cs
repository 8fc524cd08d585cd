// Part of the QuestPDF stand-in: a text block of styled spans, wrapped into lines at word breaks.
using PdfSharp.Drawing;
using QuestPDF.Infrastructure;

namespace QuestPDF.Rendering;

internal enum SpanKind { Text, PageNumber, TotalPages }

internal sealed class Span(string text, SpanKind kind = SpanKind.Text)
{
    internal readonly string Text = text;
    internal readonly SpanKind Kind = kind;
    internal TextStyle Style = new();
}

internal sealed class TextEl : Element
{
    internal readonly List<Span> Spans = [];
    internal TextStyle Style = new();
    internal float Align;

    private sealed record Piece(float X, string Text, SpanKind Kind, XFont Font, Color Color);

    private List<(List<Piece> Pieces, float Width, float Height)> Lines(Ctx c, float w)
    {
        var lines = new List<(List<Piece>, float, float)>();
        var (pieces, x, size) = (new List<Piece>(), 0f, 0f);
        var blockStyle = Style.Over(c.Style);

        void Break()
        {
            lines.Add((pieces, x, (size > 0 ? size : blockStyle.Size ?? 12) * 1.2f));
            (pieces, x, size) = ([], 0f, 0f);
        }

        foreach (var span in Spans)
        {
            var style = span.Style.Over(blockStyle);
            var font = Renderer.Font(style);
            var color = style.Color ?? new Color(255, 0, 0, 0);
            // Total pages is measured as "00" and the real count is drawn later, so wrapping and
            // alignment use that width; QuestPDF lays out the true count.
            var text = span.Kind switch
            {
                SpanKind.PageNumber => (c.Page + 1).ToString(),
                SpanKind.TotalPages => "00",
                _ => span.Text.Replace("\r", "")
            };
            var words = System.Text.RegularExpressions.Regex.Split(text, @"(\n| +)");
            foreach (var word in words.Where(t => t.Length > 0))
            {
                if (word == "\n") { Break(); continue; }
                var width = (float)Renderer.Measure.MeasureString(word, font).Width;
                if (x + width > w + 0.01f && pieces.Count > 0)
                {
                    Break();
                    if (word.Trim().Length == 0) continue;
                }

                pieces.Add(new Piece(x, word, span.Kind, font, color));
                x += width;
                size = Math.Max(size, style.Size ?? 12);
            }
        }

        if (pieces.Count > 0 || lines.Count == 0) Break();
        return lines;
    }

    internal override float Natural(Ctx c, float w) => Lines(c, w).Max(l => l.Width);

    internal override void Draw(Ctx c, float x, float w)
    {
        foreach (var (pieces, width, height) in Lines(c, w))
        {
            c.Need(height);
            var (left, baseline, pager) = (x + (w - width) * Align, c.Y + height / 1.2f, c.Pager);
            c.Add((g, _) =>
            {
                foreach (var p in pieces)
                {
                    var text = p.Kind == SpanKind.TotalPages ? pager!.Pages.Count.ToString() : p.Text;
                    g.DrawString(text, p.Font, Renderer.Brush(p.Color), left + p.X, baseline);
                }
            });
            c.Y += height;
        }
    }
}
