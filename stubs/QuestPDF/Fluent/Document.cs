// Stand-in for QuestPDF's Document and its generate calls: a document built from a compose handler, written
// to PDF through PDFsharp (see Rendering/), to PNG pages through PDFtoImage; XPS gives no bytes.
using QuestPDF.Infrastructure;
using QuestPDF.Rendering;

namespace QuestPDF.Fluent;

public sealed class Document : IDocument
{
    private readonly Action<IDocumentContainer> _handler;

    private Document(Action<IDocumentContainer> handler) => _handler = handler;

    /// <summary>Only stores the handler; it runs when the document is generated.</summary>
    public static Document Create(Action<IDocumentContainer> handler) => new(handler);

    public DocumentMetadata GetMetadata() => new();

    public DocumentSettings GetSettings() => DocumentSettings.Default;

    public void Compose(IDocumentContainer container) => _handler(container);

    // Instance forms, so callers without `using QuestPDF.Fluent` bind too.
    public byte[] GeneratePdf() => Renderer.Pdf(this);

    public void GeneratePdf(Stream stream) => stream.Write(Renderer.Pdf(this));

    public byte[] GenerateXps() => [];

    public IEnumerable<byte[]> GenerateImages() => Renderer.Images(this);

    public IEnumerable<byte[]> GenerateImages(ImageGenerationSettings settings) => Renderer.Images(this);
}

public static class GenerateExtensions
{
    public static byte[] GeneratePdf(this IDocument document) => Renderer.Pdf(document);

    public static void GeneratePdf(this IDocument document, Stream stream) => stream.Write(Renderer.Pdf(document));

    public static byte[] GenerateXps(this IDocument document) => [];

    public static IEnumerable<byte[]> GenerateImages(this IDocument document) => Renderer.Images(document);

    public static IEnumerable<byte[]> GenerateImages(this IDocument document, ImageGenerationSettings settings) =>
        Renderer.Images(document);
}
