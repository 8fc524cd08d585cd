/*
 * Turns a UI request listing picked files into a server batch bill scan job, and pushes progress
 * events back through the UI event hub. StartFromFilesAsync checks the payload and has
 * CollectUploadFilesAsync open one stream per entry, from a native file handle, a browser source
 * or decoded base64. It then checks for a bill-scan credit and uploads by one of two server paths,
 * chosen by stream type. Every opened stream and handle id is recorded in lists, so the finally
 * block disposes and releases them on every return path, including early failures.
 */
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Credits;
using ValnoNor.ClientsV2.ClientLib.Native;
using ValnoNor.ClientsV2.UiBridge;
using LorviZo.Services;
using PelvaVo.Models;

namespace ValnoNor.ClientsV2.ClientLib.BusinessCosts;

/// <summary>Runs batch bill scan from ClientsV2 UI file picks (native file handles, browser sources or base64 data).</summary>
public sealed class ClientsV2BusinessCostsBatchScanService
{
    private readonly ClientsV2ClientBootstrap _bootstrap;
    private readonly ClientsV2UiEventHub _hub;
    private readonly IClientsV2ImportFileSourceFactory? _fileSourceFactory;
    private readonly ClientsV2NativeFileHandleRegistry _fileHandleRegistry;

    public ClientsV2BusinessCostsBatchScanService(
        ClientsV2ClientBootstrap bootstrap,
        ClientsV2UiEventHub hub,
        IClientsV2ImportFileSourceFactory? fileSourceFactory = null,
        ClientsV2NativeFileHandleRegistry? fileHandleRegistry = null)
    {
        _bootstrap = bootstrap;
        _hub = hub;
        _fileSourceFactory = fileSourceFactory;
        // Without an injected registry, a new one is created here, and handle ids are opened and
        // released only against that instance.
        _fileHandleRegistry = fileHandleRegistry ?? new ClientsV2NativeFileHandleRegistry();
    }

    public async Task<BridgeInvokeResponse> StartFromFilesAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        // The payload must be a JSON object with a "files" array. For example, {"files": []}
        // passes this check but later ends with "No files selected.".
        if (payload is not { ValueKind: JsonValueKind.Object } obj
            || !obj.TryGetProperty("files", out var filesEl)
            || filesEl.ValueKind != JsonValueKind.Array)
        {
            return Fail(correlationId, "files array is required.");
        }

        // These lists are filled by CollectUploadFilesAsync as each entry is opened, so whatever
        // was opened before a failure still reaches the finally block.
        var uploadFiles = new List<BatchBillScanUploadFile>();
        var streamsToDispose = new List<Stream>();
        var handleIdsToRelease = new List<string>();

        try
        {
            // A non-null result is the failure response for the first entry that could not be
            // opened, and it is returned unchanged.
            var collectError = await CollectUploadFilesAsync(filesEl, correlationId, uploadFiles, streamsToDispose, handleIdsToRelease, cancellationToken)
                .ConfigureAwait(false);
            if (collectError != null)
                return collectError;

            // Exactly one BillScan credit is required, whatever the file count. A non-null result
            // is the refusal response. It runs after streams are opened, so a refusal still goes
            // through cleanup.
            var creditGate = await ClientsV2NeedsCredits.RequireAsync(
                _bootstrap,
                correlationId,
                CreditType.BillScan,
                1).ConfigureAwait(false);
            if (creditGate != null)
                return creditGate;

            // This is reached when every entry was skipped, such as blank or invalid base64, as
            // well as when the array was empty.
            if (uploadFiles.Count == 0)
                return Fail(correlationId, "No files selected.");

            // Any stream that is not a MemoryStream, from a handle or a browser source, sends the
            // whole batch down the HTTP temp-source path. For example, two base64 files plus one
            // handleId take this branch. Only an all-base64 batch uses the in-memory upload
            // further down.
            if (uploadFiles.Any(x => x.Stream is not MemoryStream))
            {
                // Each callback publishes one progress push and completes synchronously. This path
                // has no "processed" event.
                var tempSourcesResult = await _bootstrap.Server.UploadBatchBillScanFilesViaHttpAsync(
                        uploadFiles,
                        number =>
                        {
                            PublishProgress(correlationId, new { type = "uploadStarted", number });
                            return Task.CompletedTask;
                        },
                        progress =>
                        {
                            PublishProgress(correlationId, new { type = "uploading", Index = progress.FileNumber, Progress = progress.Percent });
                            return Task.CompletedTask;
                        },
                        number =>
                        {
                            PublishProgress(correlationId, new { type = "uploaded", number });
                            return Task.CompletedTask;
                        },
                        cancellationToken).ConfigureAwait(false);

                if (tempSourcesResult.IsError)
                    return Fail(correlationId, tempSourcesResult.Error);

                var job = await _bootstrap.Server.PerformBatchBillScanFromTempSourcesAsync(tempSourcesResult.Value)
                    .ConfigureAwait(false);
                if (job.IsError)
                    return Fail(correlationId, job.Error);

                // The "queued" push is published before the Ok response returns. Its fileCount is
                // the number of temp sources the server returned, not uploadFiles.Count.
                PublishProgress(correlationId, new
                {
                    type = "queued",
                    batchJobId = job.Value.Id.ToString(),
                    fileCount = tempSourcesResult.Value.Count,
                });

                return Ok(correlationId, new { accepted = true, batchJobId = job.Value.Id.ToString(), fileCount = tempSourcesResult.Value.Count });
            }

            var uploadResult = await _bootstrap.Server.UploadBatchBillScanFiles(
                    uploadFiles,
                    number =>
                    {
                        PublishProgress(correlationId, new { type = "uploadStarted", number });
                        return Task.CompletedTask;
                    },
                    progress =>
                    {
                        PublishProgress(correlationId, new { type = "uploading", Index = progress.FileNumber, Progress = progress.Percent });
                        return Task.CompletedTask;
                    },
                    number =>
                    {
                        PublishProgress(correlationId, new { type = "uploaded", number });
                        return Task.CompletedTask;
                    },
                    ids =>
                    {
                        // Only the in-memory path reports "processed", taking the count from the
                        // callback's FileNumber.
                        PublishProgress(correlationId, new { type = "processed", processedCount = ids.FileNumber });
                        return Task.CompletedTask;
                    },
                    cancellationToken)
                .ConfigureAwait(false);

            if (uploadResult.IsError)
                return Fail(correlationId, uploadResult.Error);

            // The upload can succeed yet accept nothing, and that is treated as a failure.
            if (uploadResult.Value.Count == 0)
                return Fail(correlationId, "No files were accepted for scanning.");

            var runResult = await _bootstrap.Server.PerformBatchBillScanAsync(uploadResult.Value).ConfigureAwait(false);
            if (runResult.IsError)
                return Fail(correlationId, runResult.Error);

            PublishProgress(correlationId, new
            {
                type = "queued",
                batchJobId = runResult.Value.Id.ToString(),
                fileCount = uploadResult.Value.Count,
            });

            return Ok(correlationId, new
            {
                accepted = true,
                batchJobId = runResult.Value.Id.ToString(),
                fileCount = uploadResult.Value.Count,
            });
        }
        finally
        {
            // This runs for every return inside the try, so streams are disposed even when the
            // credit gate or the server call fails.
            foreach (var stream in streamsToDispose)
                await stream.DisposeAsync().ConfigureAwait(false);

            // This includes a handle id whose open failed, because ids are recorded before
            // opening.
            _fileHandleRegistry.ReleaseAll(handleIdsToRelease);
        }
    }

    /// <summary>Opens a stream per UI file source. Returns null on success, or a bridge failure response.</summary>
    internal async Task<BridgeInvokeResponse?> CollectUploadFilesAsync(
        JsonElement filesEl,
        string correlationId,
        List<BatchBillScanUploadFile> uploadFiles,
        List<Stream> streamsToDispose,
        List<string> handleIdsToRelease,
        CancellationToken cancellationToken)
    {
        // Numbering starts at 1 and advances only for entries that produced a stream. For example,
        // with entries [blank base64, handle, invalid base64, browser source], the handle gets 1
        // and the browser source gets 2.
        var fileNumber = 1;
        foreach (var file in filesEl.EnumerateArray())
        {
            var handleId = ReadString(file, "handleId");
            var sourceId = ReadString(file, "sourceId");
            var name = ReadString(file, "name");
            var mime = ReadString(file, "mime") ?? string.Empty;
            // Any mime containing "pdf" in any letter case selects Pdf. Everything else, including
            // a missing mime, is treated as Jpg.
            var inputType = mime.Contains("pdf", StringComparison.OrdinalIgnoreCase)
                ? BillScanInputType.Pdf
                : BillScanInputType.Jpg;

            // For each entry, handleId takes priority over sourceId, which takes priority over
            // base64. Lower-priority fields on the same entry are ignored.
            if (!string.IsNullOrWhiteSpace(handleId))
            {
                // The id is recorded before opening so that the finally block in
                // StartFromFilesAsync releases it even when the open fails.
                handleIdsToRelease.Add(handleId);
                var openResult = await _fileHandleRegistry.TryOpenAsync(handleId, cancellationToken).ConfigureAwait(false);
                if (openResult.IsError)
                {
                    // The first handle that fails to open aborts the whole collection, with an
                    // error code derived by the registry from the open result.
                    return Fail(
                        correlationId,
                        openResult.Error,
                        ClientsV2NativeFileHandleRegistry.BridgeErrorCodeForOpen(openResult));
                }

                streamsToDispose.Add(openResult.Value);
                uploadFiles.Add(new BatchBillScanUploadFile(
                    openResult.Value,
                    inputType,
                    fileNumber,
                    openResult.Value.CanSeek ? (ulong?)openResult.Value.Length : null,
                    name));

                fileNumber++;
                continue;
            }

            if (!string.IsNullOrWhiteSpace(sourceId))
            {
                // A browser-source entry on a host without a factory fails the whole request, not
                // just that entry.
                if (_fileSourceFactory == null)
                    return Fail(correlationId, "Browser file source is not available on this host.");

                var stream = _fileSourceFactory.OpenBrowserSource(sourceId, correlationId);
                streamsToDispose.Add(stream);
                uploadFiles.Add(new BatchBillScanUploadFile(
                    stream,
                    inputType,
                    fileNumber,
                    stream.CanSeek ? (ulong?)stream.Length : null,
                    name));

                fileNumber++;
                continue;
            }

            var base64 = ReadString(file, "base64");
            // An entry with no handle, no source and no base64 text is skipped silently.
            if (string.IsNullOrWhiteSpace(base64))
                continue;

            byte[] bytes;
            try
            {
                bytes = Convert.FromBase64String(StripDataUrlPrefix(base64));
            }
            catch (FormatException)
            {
                // Malformed base64 is also skipped silently rather than failing the request.
                continue;
            }

            var memory = new MemoryStream(bytes);
            streamsToDispose.Add(memory);
            uploadFiles.Add(new BatchBillScanUploadFile(
                memory,
                inputType,
                fileNumber,
                (ulong)bytes.Length,
                name));

            fileNumber++;
        }

        return null;
    }

    /// <summary>
    /// All progress events share one message name and are told apart by their "type" field, with
    /// the correlation id letting the UI match them to its request.
    /// </summary>
    private void PublishProgress(string? correlationId, object payload)
    {
        _hub.Publish(new BridgePushMessage(
            "businessCosts.batchScan.progress",
            JsonSerializer.SerializeToElement(payload, ClientsV2BridgeJson.Options),
            correlationId));
    }

    /// <summary>
    /// Returns null for a non-object element, a missing property or a non-string value, so {"name":
    /// 5} yields null.
    /// </summary>
    private static string? ReadString(JsonElement el, string name)
    {
        if (el.ValueKind != JsonValueKind.Object || !el.TryGetProperty(name, out var value))
            return null;

        return value.ValueKind == JsonValueKind.String ? value.GetString() : null;
    }

    /// <summary>
    /// Only input starting with "data:" and containing a comma is cut after the first comma, so
    /// "data:image/jpeg;base64,XXXX" becomes "XXXX". Plain base64 is returned unchanged.
    /// </summary>
    private static string StripDataUrlPrefix(string base64)
    {
        var comma = base64.IndexOf(',');
        return base64.StartsWith("data:", StringComparison.OrdinalIgnoreCase) && comma >= 0
            ? base64[(comma + 1)..]
            : base64;
    }

    private static BridgeInvokeResponse Ok(string correlationId, object payload) => new(
        correlationId,
        true,
        JsonSerializer.SerializeToElement(payload, ClientsV2BridgeJson.Options),
        null,
        null);

    /// <summary>
    /// A failure carries no payload, only the message and an optional error code.
    /// </summary>
    private static BridgeInvokeResponse Fail(string correlationId, string error, string? errorCode = null) =>
        new(correlationId, false, null, error, errorCode);
}
