using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Native;
using ValnoNor.ClientsV2.UiBridge;
using PelvaVo.Services;

namespace ValnoNor.ClientsV2.ClientLib.Tools.CvGenerator;

/// <summary>
/// <c>cvGenerator.*</c>: CV preview pages and PDF export through the host's
/// <see cref="ICvDocumentGenerator"/>, picked per call by the via tag.
/// </summary>
public sealed class ClientsV2CvGeneratorService
{
    private readonly ClientsV2ClientBootstrap _bootstrap;
    private readonly Func<string, ICvDocumentGenerator> _generatorFactory;
    private readonly ClientsV2NativeFileHandleRegistry _fileHandleRegistry;

    /// <summary>Without a factory every call goes to <see cref="UnsupportedCvDocumentGenerator"/>.</summary>
    public ClientsV2CvGeneratorService(
        ClientsV2ClientBootstrap bootstrap,
        Func<string, ICvDocumentGenerator>? generatorFactory = null,
        ClientsV2NativeFileHandleRegistry? fileHandleRegistry = null)
    {
        _bootstrap = bootstrap;
        _generatorFactory = generatorFactory ?? (_ => new UnsupportedCvDocumentGenerator());
        _fileHandleRegistry = fileHandleRegistry ?? new ClientsV2NativeFileHandleRegistry();
    }

    /// <summary>What the editor offers: the templates, the languages and the current language.</summary>
    public BridgeInvokeResponse Init(string correlationId)
    {
        _bootstrap.EnsureInitialized();
        return Ok(correlationId, new
        {
            templates = new[] { "prisma" },
            languages = Enum.GetNames<ClientLanguage>(),
            language = _bootstrap.Locales.CurrentLanguage.ToString(),
        });
    }

    public async Task<BridgeInvokeResponse> PreviewAsync(
        string correlationId,
        JsonElement? payload,
        string viaTag,
        CancellationToken cancellationToken)
    {
        if (payload is not { ValueKind: JsonValueKind.Object } model)
            return Fail(correlationId, "CV payload is required.");

        var preview = await _generatorFactory(viaTag).GeneratePreviewAsync(model, cancellationToken).ConfigureAwait(false);
        return preview.IsError
            ? Fail(correlationId, preview.Error)
            : Ok(correlationId, new { previewImagesBase64 = preview.Value.PreviewImagesBase64 });
    }

    /// <summary>
    /// Renders the PDF and registers it as a native file handle, so the UI can save, share or
    /// upload it by handle; the bytes also travel inline as base64.
    /// </summary>
    public async Task<BridgeInvokeResponse> ExportPdfAsync(
        string correlationId,
        JsonElement? payload,
        string viaTag,
        CancellationToken cancellationToken)
    {
        if (payload is not { ValueKind: JsonValueKind.Object } model)
            return Fail(correlationId, "CV payload is required.");

        var pdf = await _generatorFactory(viaTag).GeneratePdfAsync(model, cancellationToken).ConfigureAwait(false);
        if (pdf.IsError)
            return Fail(correlationId, pdf.Error);

        var doc = pdf.Value;
        var bytes = doc.Bytes;
        var handle = _fileHandleRegistry.Register(
        [
            new ClientsV2NativeFileEntry(doc.FileName, doc.MimeType, bytes.Length,
                _ => Task.FromResult<Stream>(new MemoryStream(bytes, false))),
        ])[0];
        return Ok(correlationId, new
        {
            handleId = handle.HandleId,
            fileName = doc.FileName,
            mimeType = doc.MimeType,
            byteLength = bytes.Length,
            base64 = Convert.ToBase64String(bytes),
        });
    }

    private static BridgeInvokeResponse Ok(string correlationId, object payload) =>
        new(correlationId, true, JsonSerializer.SerializeToElement(payload, ClientsV2BridgeJson.Options));

    private static BridgeInvokeResponse Fail(string correlationId, string error) =>
        new(correlationId, false, null, error);
}
