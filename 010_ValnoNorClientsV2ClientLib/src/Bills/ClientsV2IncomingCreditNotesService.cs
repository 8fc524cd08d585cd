using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.UiBridge;

namespace ValnoNor.ClientsV2.ClientLib.Bills;

/// <summary>
/// Invoices V2 incoming credit notes bridge. Returns the download URL and file metadata for an inbound credit
/// note's archived source document.
/// </summary>
public sealed class ClientsV2IncomingCreditNotesService
{
    private readonly ClientsV2ClientBootstrap _bootstrap;

    public ClientsV2IncomingCreditNotesService(ClientsV2ClientBootstrap bootstrap)
    {
        _bootstrap = bootstrap;
    }

    public async Task<BridgeInvokeResponse> GetFileAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        // Cancellation is honoured only up to here; the server calls below take no token, so once
        // started they run to completion.
        cancellationToken.ThrowIfCancellationRequested();

        // A missing payload, a non-object, a non-string or unparseable fileId, and the all-zero
        // Guid all give the same error, so callers see one message for every bad input.
        if (payload is not JsonElement element
            || element.ValueKind != JsonValueKind.Object
            || !element.TryGetProperty("fileId", out var fileIdProp)
            || fileIdProp.ValueKind != JsonValueKind.String
            || !Guid.TryParse(fileIdProp.GetString(), out var fileId)
            || fileId == Guid.Empty)
        {
            return Fail(correlationId, "fileId is required.");
        }

        _bootstrap.EnsureInitialized();

        // Both requests start before either is awaited so the two round trips overlap; a faulted
        // task makes WhenAll throw rather than return a failed response.
        var metaTask = _bootstrap.Server.GetStrayFileMetaAsync(fileId);
        var urlTask = _bootstrap.Server.GetStrayFileUrlAsync(fileId);

        await Task.WhenAll(metaTask, urlTask).ConfigureAwait(false);

        // Only the URL result decides failure; a meta error is tolerated below.
        if (urlTask.Result.IsError)
        {
            return Fail(correlationId, urlTask.Result.Error);
        }

        // The URL is the load-bearing fact: without it the preview/open affordances have nothing to point at. Meta is
        // a best-effort sidecar (filename for the title), so an archived source document without a user-facing name
        // simply renders unnamed instead of failing the whole bridge call.
        string? fileName = null;
        string? extension = null;

        // On a meta error the name and extension stay null and are serialized as nulls, not
        // omitted.
        if (!metaTask.Result.IsError)
        {
            fileName = metaTask.Result.Value.FileName;
            extension = metaTask.Result.Value.Extension;
        }

        return Ok(correlationId, new
        {
            download_url = urlTask.Result.Value,
            file_name = fileName,
            extension,
            source_file_id = fileId.ToString(),
        });
    }

    private static BridgeInvokeResponse Ok(string? correlationId, object payload) =>
        new(
            CorrelationId: correlationId,
            Ok: true,
            Payload: JsonSerializer.SerializeToElement(payload, ClientsV2BridgeJson.Options),
            Error: null,
            ErrorCode: null);

    private static BridgeInvokeResponse Fail(string? correlationId, string error) =>
        new(
            CorrelationId: correlationId,
            Ok: false,
            Payload: null,
            Error: error,
            ErrorCode: null);
}
