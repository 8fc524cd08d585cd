// Stand-in's renderer of the documents the back-ends make: it writes the labelled lines it is given as one plain,
// real document of the requested kind. PDF with PDFsharp (a title, then the lines top to bottom, a new page when
// one is full), PNG as the first page of that PDF through PDFtoImage, XLSX (a row a line) and DOCX (a paragraph a
// line) with DocumentFormat.OpenXml, and a zip of such files. Fonts resolve to DejaVu Sans (Debian
// fonts-dejavu-core), as in the QuestPDF stand-in.
using System.Globalization;
using System.IO.Compression;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using S = DocumentFormat.OpenXml.Spreadsheet;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace StandInServer;

public enum DocumentKind { Pdf, Png, Xlsx, Docx }

/// <summary>One labelled line of a document.</summary>
public readonly record struct DocLine(string Label, string Value);

public static class Renderer
{
    private const string Family = "DejaVu Sans";
    private static readonly object Gate = new();

    public static string Extension(DocumentKind kind) => "." + kind.ToString().ToLowerInvariant();

    public static byte[] Render(DocumentKind kind, string title, IReadOnlyList<DocLine> lines) => kind switch
    {
        DocumentKind.Png => Png(Pdf(title, lines)),
        DocumentKind.Xlsx => Xlsx(title, lines),
        DocumentKind.Docx => Docx(title, lines),
        _ => Pdf(title, lines),
    };

    public static byte[] Pdf(string title, IReadOnlyList<DocLine> lines)
    {
        lock (Gate)
            GlobalFontSettings.FontResolver ??= new DejaVuFonts();
        using var pdf = new PdfDocument();
        pdf.Info.Title = title;
        var (font, heading) = (new XFont(Family, 10), new XFont(Family, 14, XFontStyleEx.Bold));
        XGraphics? g = null;
        double y = 0;
        void NewPage()
        {
            g?.Dispose();
            g = XGraphics.FromPdfPage(pdf.AddPage());
            y = 60;
        }
        NewPage();
        g!.DrawString(Clean(title), heading, XBrushes.Black, 50, y);
        y += 26;
        foreach (var text in Flat(lines).SelectMany(l => Wrap(g, l.Label.Length > 0 ? l.Label + ": " + l.Value : l.Value, font, 495)))
        {
            if (y > 800)
                NewPage();
            g.DrawString(text, font, XBrushes.Black, 50, y);
            y += 14;
        }
        g.Dispose();
        using var stream = new MemoryStream();
        pdf.Save(stream, false);
        return stream.ToArray();
    }

    /// <summary>The PDF's first page as a PNG.</summary>
    public static byte[] Png(byte[] pdf)
    {
        using var png = new MemoryStream();
        PDFtoImage.Conversion.SavePng(png, pdf, 0, options: new PDFtoImage.RenderOptions(Dpi: 96));
        return png.ToArray();
    }

    /// <summary>One sheet: the title, then a row a line (label, value; numbers as numbers).</summary>
    public static byte[] Xlsx(string title, IReadOnlyList<DocLine> lines)
    {
        static S.Cell Cell(string text) => decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out _)
            ? new S.Cell { DataType = S.CellValues.Number, CellValue = new S.CellValue(text) }
            : new S.Cell { DataType = S.CellValues.InlineString, InlineString = new S.InlineString(new S.Text(text)) };
        using var stream = new MemoryStream();
        using (var doc = SpreadsheetDocument.Create(stream, SpreadsheetDocumentType.Workbook))
        {
            var book = doc.AddWorkbookPart();
            book.Workbook = new S.Workbook();
            var sheet = book.AddNewPart<WorksheetPart>();
            var data = new S.SheetData(new S.Row(Cell(Clean(title))));
            foreach (var line in Flat(lines))
                data.Append(new S.Row(Cell(line.Label), Cell(line.Value)));
            sheet.Worksheet = new S.Worksheet(data);
            var name = new string(Clean(title).Where(c => !"[]:*?/\\".Contains(c)).Take(31).ToArray());
            book.Workbook.AppendChild(new S.Sheets(new S.Sheet { Id = book.GetIdOfPart(sheet), SheetId = 1, Name = name.Length > 0 ? name : "Sheet1" }));
        }
        return stream.ToArray();
    }

    /// <summary>The title in bold, then a paragraph a line.</summary>
    public static byte[] Docx(string title, IReadOnlyList<DocLine> lines)
    {
        static W.Paragraph Paragraph(string text, bool bold = false) => new(new W.Run(
            bold ? new W.RunProperties(new W.Bold()) : new W.RunProperties(), new W.Text(text) { Space = SpaceProcessingModeValues.Preserve }));
        using var stream = new MemoryStream();
        using (var doc = WordprocessingDocument.Create(stream, WordprocessingDocumentType.Document))
        {
            var body = new W.Body(Paragraph(Clean(title), true));
            foreach (var line in Flat(lines))
                body.Append(Paragraph(line.Label.Length > 0 ? line.Label + ": " + line.Value : line.Value));
            doc.AddMainDocumentPart().Document = new W.Document(body);
        }
        return stream.ToArray();
    }

    public static byte[] Zip(IEnumerable<(string Name, byte[] Bytes)> files)
    {
        using var stream = new MemoryStream();
        using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
            foreach (var (name, bytes) in files)
            {
                using var entry = zip.CreateEntry(name).Open();
                entry.Write(bytes);
            }
        return stream.ToArray();
    }

    /// <summary>A value of several lines goes on as unlabelled lines, each cut at 1000 characters; control characters are dropped.</summary>
    private static IEnumerable<DocLine> Flat(IEnumerable<DocLine> lines) =>
        lines.SelectMany(l => Clean(l.Value).Split('\n').Select((v, i) => new DocLine(i == 0 ? Clean(l.Label) : "", v.Length > 1000 ? v[..1000] + "…" : v)));

    private static string Clean(string text) =>
        new(text.Replace("\r\n", "\n").Replace('\t', ' ').Where(c => c == '\n' || !char.IsControl(c) && !char.IsSurrogate(c)).ToArray());

    /// <summary>Breaks text at spaces (a word too long for the width, anywhere) so each piece fits the width.</summary>
    private static IEnumerable<string> Wrap(XGraphics g, string text, XFont font, double width)
    {
        var line = "";
        foreach (var word in text.Split(' '))
        {
            var next = line.Length == 0 ? word : line + " " + word;
            if (g.MeasureString(next, font).Width <= width)
            {
                line = next;
                continue;
            }
            if (line.Length > 0)
                yield return line;
            line = word;
            while (line.Length > 1 && g.MeasureString(line, font).Width is var w && w > width)
            {
                var n = Math.Max(1, (int)(line.Length * width / w));
                while (n > 1 && g.MeasureString(line[..n], font).Width > width)
                    n--;
                yield return line[..n];
                line = line[n..];
            }
        }
        yield return line;
    }

    private sealed class DejaVuFonts : IFontResolver
    {
        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic) =>
            new(isBold ? "DejaVuSans-Bold" : "DejaVuSans", false, isItalic);

        public byte[] GetFont(string faceName) => File.ReadAllBytes($"/usr/share/fonts/truetype/dejavu/{faceName}.ttf");
    }
}
