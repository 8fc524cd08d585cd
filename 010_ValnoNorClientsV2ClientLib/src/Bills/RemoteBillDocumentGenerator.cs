using LorviZo.Services;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Bills;

public sealed record BillDocumentPayload(byte[] Bytes, string MimeType);

/// <summary>
/// Generates the read-only bill preview and the single-copy bill PDF through the connected ValnoNor server, so the
/// client itself does not render bill documents.
/// </summary>
public sealed class RemoteBillDocumentGenerator : IClientsV2BillDocumentGenerator
{
    private readonly ServerService _server;

    public RemoteBillDocumentGenerator(ServerService server)
    {
        _server = server;
    }

    public async Task<Result<BillDocumentPayload, string>> GeneratePreviewImageAsync(
        Guid billId,
        CancellationToken cancellationToken = default)
    {
        // The token is checked once before the call; the server request itself takes no token and
        // cannot be cancelled midway.
        cancellationToken.ThrowIfCancellationRequested();

        // The preview and the PDF come from the same server call; only asPdf
        // differs, false for the preview and true for the single-copy PDF.
        var result = await _server.GenerateBillPdfAsync(billId, asPdf: false)
            .ConfigureAwait(false);

        if (result.IsError)
        {
            // The server error and its debug code are passed through unchanged.
            return new Result<BillDocumentPayload, string>(result.Error, result.DebugCode);
        }

        // The returned bytes are labelled image/png although they come from the PDF call; the
        // label decides how the caller renders them.
        return ToPayload(result.Value, "image/png");
    }

    public async Task<Result<BillDocumentPayload, string>> GeneratePdfBytesAsync(
        Guid billId,
        CancellationToken cancellationToken = default)
    {
        cancellationToken.ThrowIfCancellationRequested();

        var result = await _server.GenerateBillPdfAsync(billId, asPdf: true)
            .ConfigureAwait(false);

        if (result.IsError)
        {
            return new Result<BillDocumentPayload, string>(result.Error, result.DebugCode);
        }

        return ToPayload(result.Value, "application/pdf");
    }

    private static Result<BillDocumentPayload, string> ToPayload(MemoryStream stream, string mime) =>
        new(new BillDocumentPayload(stream.ToArray(), mime));
}
