// Part of the QuestPDF stand-in: lays out a document's pages (see Layout.cs) and writes them with PDFsharp 6;
// PNG pages come from PDFtoImage (PDFium) rasterising that PDF.
using System.Collections.Concurrent;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using QuestPDF.Fluent;
using QuestPDF.Infrastructure;

namespace QuestPDF.Rendering;

internal static class Renderer
{
    private static readonly ConcurrentDictionary<(string, float, bool, bool), XFont> Fonts = new();
    [ThreadStatic] private static XGraphics? _measure;

    static Renderer()
    {
        if (GlobalFontSettings.FontResolver is null) GlobalFontSettings.FontResolver = new DebianFontResolver();
    }

    internal static XGraphics Measure =>
        _measure ??= XGraphics.CreateMeasureContext(new XSize(2000, 2000), XGraphicsUnit.Point, XPageDirection.Downwards);

    internal static XFont Font(TextStyle s) => Fonts.GetOrAdd(
        (s.Family ?? DebianFontResolver.Family, s.Size ?? 12, s.IsBold == true, s.IsItalic == true),
        k => new XFont(k.Item1, k.Item2, (k.Item3 ? XFontStyleEx.Bold : 0) | (k.Item4 ? XFontStyleEx.Italic : 0)));

    internal static XColor XColorOf(Color c) => XColor.FromArgb(c.A, c.R, c.G, c.B);

    internal static XBrush Brush(Color c) => new XSolidBrush(XColorOf(c));

    internal static byte[] Pdf(IDocument document)
    {
        var container = new DocumentContainer();
        document.Compose(container);
        var pager = new Pager();
        foreach (var page in container.Pages) Layout(pager, page);

        using var pdf = new PdfDocument();
        var meta = document.GetMetadata();
        pdf.Info.Title = meta.Title ?? "";
        pdf.Info.Subject = meta.Subject ?? "";
        pdf.Info.Creator = meta.Creator ?? "";
        foreach (var (under, main, w, h) in pager.Pages)
        {
            var page = pdf.AddPage();
            page.Width = XUnit.FromPoint(w);
            page.Height = XUnit.FromPoint(h);
            using var g = XGraphics.FromPdfPage(page);
            foreach (var op in under.Concat(main)) op(g, page);
        }

        using var stream = new MemoryStream();
        pdf.Save(stream, false);
        return stream.ToArray();
    }

    internal static IEnumerable<byte[]> Images(IDocument document)
    {
        var pdf = Pdf(document);
        var images = new List<byte[]>();
        // Pages are rasterised from the finished PDF at a fixed 144 DPI, and no image settings
        // reach this method, whereas QuestPDF renders at the raster DPI its
        // ImageGenerationSettings give.
        for (var i = 0; i < PDFtoImage.Conversion.GetPageCount(pdf); i++)
        {
            using var png = new MemoryStream();
            PDFtoImage.Conversion.SavePng(png, pdf, i, options: new PDFtoImage.RenderOptions(Dpi: 144));
            images.Add(png.ToArray());
        }

        return images;
    }

    /// <summary>Content flows from the top margin below the header; header, footer and background go on every page it took.</summary>
    private static void Layout(Pager pager, PageDescriptor d)
    {
        var (w, h) = (d.PageSize.Width, d.PageSize.Height);
        var first = pager.Pages.Count;
        pager.Ensure(first, w, h);
        var cw = w - d.Left - d.Right;
        var style = d.Style.Over(TextStyle.Default);
        var probe = new Ctx { Style = style, PageW = w, PageH = h };
        var (headerH, footerH) = (probe.Measure(d.HeaderSlot, cw), probe.Measure(d.FooterSlot, cw));
        var top = d.Top + headerH;
        var content = new Ctx { Pager = pager, Page = first, Top = top, Y = top, Bottom = h - d.Bottom - footerH, Style = style, PageW = w, PageH = h };
        d.ContentSlot.Draw(content, d.Left, cw);

        for (var p = first; p < pager.Pages.Count; p++)
        {
            d.HeaderSlot.Draw(new Ctx { Pager = pager, Page = p, Y = d.Top, Style = style }, d.Left, cw);
            d.FooterSlot.Draw(new Ctx { Pager = pager, Page = p, Y = h - d.Bottom - footerH, Style = style }, d.Left, cw);
            d.BackgroundSlot.Draw(new Ctx { Pager = pager, Under = true, Page = p, Style = style, Box = h }, 0, w);
            if (d.Color is { } color) pager.Pages[p].Under.Insert(0, (g, _) => g.DrawRectangle(Brush(color), 0, 0, w, h));
        }
    }
}

/// <summary>
/// Every family resolves to DejaVu Sans from Debian's fonts-dejavu-core (bold and semibold to its bold face;
/// italic is simulated), so a family the code names, such as "Lato", falls back to it.
/// </summary>
internal sealed class DebianFontResolver : IFontResolver
{
    internal const string Family = "DejaVu Sans";
    private const string Dir = "/usr/share/fonts/truetype/dejavu/";

    public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic) =>
        new(isBold ? "DejaVuSans-Bold" : "DejaVuSans", false, isItalic);

    public byte[] GetFont(string faceName)
    {
        var path = Path.Combine(Dir, faceName + ".ttf");
        return File.Exists(path)
            ? File.ReadAllBytes(path)
            : throw new FileNotFoundException($"Font {path} is missing; install the Debian package fonts-dejavu-core.", path);
    }
}
