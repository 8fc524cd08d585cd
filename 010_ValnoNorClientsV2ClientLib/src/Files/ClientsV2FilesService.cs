/*
 * Handles bridge calls that upload images and stray files and that fetch a stray file's URL, bytes
 * or metadata. Each call returns a BridgeInvokeResponse tagged with the caller's correlation id.
 * An upload reads either a "handleId" naming a native file handle, which wins and is routed to the
 * internal handle methods, or a "base64" string that ParseBase64Payload decodes into a read-only
 * in-memory stream. Every path checks the JSON payload first and calls
 * _bootstrap.EnsureInitialized before using _bootstrap.Server. Server errors go out through Fail,
 * and successes go through Ok, which serializes an anonymous object with the shared bridge JSON
 * options. Handle uploads release the handle in a finally block, whether or not the handle could
 * be opened.
 */
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Native;
using ValnoNor.ClientsV2.UiBridge;
using PelvaVo.Types;
using System.Buffers.Text;
using System.IO;
using System.Text.Json;

namespace ValnoNor.ClientsV2.ClientLib.Files;

public sealed class ClientsV2FilesService
{
    private readonly ClientsV2ClientBootstrap _bootstrap;
    private readonly ClientsV2NativeFileHandleRegistry _fileHandleRegistry;
    private readonly BridgePdfBytesDownloader _pdfBytes;

    /// <summary>
    /// Both optional dependencies have defaults: a new handle registry, and a PDF bytes downloader
    /// built over the shared HttpClient, BridgeBinaryArtifacts.Instance and the bootstrap logger.
    /// </summary>
    public ClientsV2FilesService(
        ClientsV2ClientBootstrap bootstrap,
        ClientsV2NativeFileHandleRegistry? fileHandleRegistry = null,
        BridgePdfBytesDownloader? pdfBytes = null)
    {
        _bootstrap = bootstrap;
        _fileHandleRegistry = fileHandleRegistry ?? new ClientsV2NativeFileHandleRegistry();
        _pdfBytes = pdfBytes ?? new BridgePdfBytesDownloader(
            () => BridgePdfBytesDownloader.SharedHttpClient,
            BridgeBinaryArtifacts.Instance,
            bootstrap.Logger);
    }

    /// <summary>
    /// A non-blank handleId takes precedence, so base64 is not parsed at all when both are sent. A
    /// null from ParseBase64Payload means the value is missing, blank or malformed, and it gets
    /// "base64 is required.".
    /// </summary>
    public async Task<BridgeInvokeResponse> UploadImageAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();

        string? handleId = ReadHandleId(payload);
        if (!string.IsNullOrWhiteSpace(handleId))
        {
            return await UploadImageFromHandleAsync(correlationId, handleId, cancellationToken).ConfigureAwait(false);
        }

        byte[]? bytes = ParseBase64Payload(payload);
        if (bytes is null)
        {
            return Fail(correlationId, "base64 is required.");
        }

        // A string that decodes to nothing gets its own message. For example,
        // "data:image/png;base64," has its prefix stripped to "" and decodes to an empty array.
        if (bytes.Length == 0)
        {
            return Fail(correlationId, "Image payload is empty.");
        }

        _bootstrap.EnsureInitialized();
        await using var stream = new MemoryStream(bytes, writable: false);
        Result<Guid, string> result = await _bootstrap.Server.UploadImageAsync(stream).ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        // The server's Guid goes back as a string under imageId.
        return Ok(correlationId, new { imageId = result.Value.ToString() });
    }

    /// <summary>
    /// Unlike the image upload, fileName and format are checked before the handle branch, so
    /// handle-based requests must send them too. Both are trimmed before they reach the server.
    /// </summary>
    public async Task<BridgeInvokeResponse> UploadStrayAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();

        if (payload is not { ValueKind: JsonValueKind.Object } docEl)
        {
            return Fail(correlationId, "Request body is required.");
        }

        string? fileName = ReadString(docEl, "fileName");
        string? format = ReadString(docEl, "format");
        if (string.IsNullOrWhiteSpace(fileName) || string.IsNullOrWhiteSpace(format))
        {
            return Fail(correlationId, "fileName and format are required.");
        }

        string? handleId = ReadHandleId(payload);
        if (!string.IsNullOrWhiteSpace(handleId))
        {
            return await UploadStrayFromHandleAsync(correlationId, handleId, fileName.Trim(), format.Trim(), cancellationToken)
                .ConfigureAwait(false);
        }

        byte[]? bytes = ParseBase64Payload(payload);
        // Here a missing value and an empty decode both give the same "base64 is required."
        // message.
        if (bytes is null || bytes.Length == 0)
        {
            return Fail(correlationId, "base64 is required.");
        }

        _bootstrap.EnsureInitialized();
        await using var stream = new MemoryStream(bytes, writable: false);
        Result<PelvaVo.Models.StrayFile, string> result = await _bootstrap.Server.UploadStrayFileAsync(
            fileName.Trim(),
            format.Trim(),
            stream).ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        PelvaVo.Models.StrayFile file = result.Value;
        // The response shape (strayFileId, fileName, extension) matches the one from
        // GetStrayMetaAsync and the handle upload.
        return Ok(correlationId, new
        {
            strayFileId = file.Id.ToString(),
            fileName = file.FileName,
            extension = file.Extension
        });
    }

    /// <summary>
    /// strayFileId must be a JSON string that parses as a Guid, so a numeric value is rejected.
    /// Guid.Empty passes this check, unlike in GetStrayBytesAsync.
    /// </summary>
    public async Task<BridgeInvokeResponse> GetStrayDownloadUrlAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();

        if (payload is not { ValueKind: JsonValueKind.Object } urlEl
            || !urlEl.TryGetProperty("strayFileId", out JsonElement idEl)
            || idEl.ValueKind != JsonValueKind.String
            || !Guid.TryParse(idEl.GetString(), out Guid strayFileId))
        {
            return Fail(correlationId, "strayFileId is required.");
        }

        _bootstrap.EnsureInitialized();
        Result<string, string> result = await _bootstrap.Server.GetStrayFileUrlAsync(strayFileId).ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        return Ok(correlationId, new { url = result.Value });
    }

    /// <summary>
    /// This works in two steps. It first asks the server for the stray file's URL, then hands that
    /// URL to the PDF bytes downloader, which downloads and stores an artifact that ToBridgePayload
    /// turns into the response.
    /// </summary>
    public async Task<BridgeInvokeResponse> GetStrayBytesAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();

        if (payload is not { ValueKind: JsonValueKind.Object } bytesEl
            || !bytesEl.TryGetProperty("strayFileId", out JsonElement bytesIdEl)
            || bytesIdEl.ValueKind != JsonValueKind.String
            || !Guid.TryParse(bytesIdEl.GetString(), out Guid strayFileId)
            || strayFileId == Guid.Empty)
        {
            // Error codes tell the stages apart: "emptyUrl" for a bad or empty id, and
            // "httpFailed" when getting the URL fails.
            return Fail(correlationId, "strayFileId is required.", "emptyUrl");
        }

        _bootstrap.EnsureInitialized();
        Result<string, string> presign = await _bootstrap.Server.GetStrayFileUrlAsync(strayFileId).ConfigureAwait(false);
        if (presign.IsError)
        {
            return Fail(correlationId, presign.Error, "httpFailed");
        }

        Result<StoredPdfArtifact, string> downloaded = await _pdfBytes.DownloadAndStoreAsync(
            presign.Value,
            fileName: null,
            cancellationToken).ConfigureAwait(false);
        if (downloaded.IsError)
        {
            // The downloader's error string is used as both the message and the error code.
            return Fail(correlationId, downloaded.Error, downloaded.Error);
        }

        return Ok(correlationId, BridgePdfBytesDownloader.ToBridgePayload(downloaded.Value));
    }

    /// <summary>
    /// This uses the same id checks as GetStrayDownloadUrlAsync, so Guid.Empty is passed on to the
    /// server rather than rejected here.
    /// </summary>
    public async Task<BridgeInvokeResponse> GetStrayMetaAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();

        if (payload is not { ValueKind: JsonValueKind.Object } metaEl
            || !metaEl.TryGetProperty("strayFileId", out JsonElement metaIdEl)
            || metaIdEl.ValueKind != JsonValueKind.String
            || !Guid.TryParse(metaIdEl.GetString(), out Guid strayFileId))
        {
            return Fail(correlationId, "strayFileId is required.");
        }

        _bootstrap.EnsureInitialized();
        Result<PelvaVo.Models.StrayFile, string> result = await _bootstrap.Server.GetStrayFileMetaAsync(strayFileId)
            .ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        PelvaVo.Models.StrayFile file = result.Value;
        return Ok(correlationId, new
        {
            strayFileId = file.Id.ToString(),
            fileName = file.FileName,
            extension = file.Extension
        });
    }

    /// <summary>
    /// Opens the registered handle, uploads its stream as an image, and writes debug log events for
    /// open failure, start, upload failure and success. These events carry only an ok flag, the
    /// error text or the new id. Open failures get an error code from BridgeErrorCodeForOpen, and
    /// upload failures get none.
    /// </summary>
    internal async Task<BridgeInvokeResponse> UploadImageFromHandleAsync(
        string correlationId,
        string handleId,
        CancellationToken cancellationToken)
    {
        Result<Stream, string> opened = await _fileHandleRegistry.TryOpenAsync(handleId, cancellationToken).ConfigureAwait(false);
        // The try starts straight after the open, so the finally runs on every return, including
        // the early one for a failed open.
        try
        {
            if (opened.IsError)
            {
                _bootstrap.Logger.LogDebugLazy(
                    static () => "Native image handle open failed",
                    eventName: "clientsv2.files.image.upload.handle.failed",
                    dataLazy: () => new Dictionary<string, object?>
                    {
                        ["ok"] = false
                    });
                return Fail(
                    correlationId,
                    opened.Error,
                    ClientsV2NativeFileHandleRegistry.BridgeErrorCodeForOpen(opened));
            }

            _bootstrap.Logger.LogDebugLazy(
                static () => "Uploading image from native file handle",
                eventName: "clientsv2.files.image.upload.handle.start",
                dataLazy: () => new Dictionary<string, object?>
                {
                    ["ok"] = true
                });

            // Initialization happens only after the handle has opened, so a bad handle fails
            // without touching the server.
            _bootstrap.EnsureInitialized();
            Result<Guid, string> result = await _bootstrap.Server.UploadImageAsync(opened.Value).ConfigureAwait(false);
            if (result.IsError)
            {
                _bootstrap.Logger.LogDebugLazy(
                    static () => "Native image handle upload failed",
                    eventName: "clientsv2.files.image.upload.handle.failed",
                    dataLazy: () => new Dictionary<string, object?>
                    {
                        ["error"] = result.Error
                    });
                return Fail(correlationId, result.Error);
            }

            _bootstrap.Logger.LogDebugLazy(
                static () => "Native image handle upload completed",
                eventName: "clientsv2.files.image.upload.handle.ok",
                dataLazy: () => new Dictionary<string, object?>
                {
                    ["imageId"] = result.Value.ToString()
                });
            return Ok(correlationId, new { imageId = result.Value.ToString() });
        }
        finally
        {
            // The stream is disposed only when the open succeeded, because a failed result has no
            // stream. It is disposed before the handle is released.
            if (opened.IsSuccess)
            {
                await opened.Value!.DisposeAsync().ConfigureAwait(false);
            }

            _fileHandleRegistry.Release(handleId);
        }
    }

    /// <summary>
    /// This mirrors UploadImageFromHandleAsync for stray files. It receives fileName and format
    /// already trimmed by UploadStrayAsync.
    /// </summary>
    internal async Task<BridgeInvokeResponse> UploadStrayFromHandleAsync(
        string correlationId,
        string handleId,
        string fileName,
        string format,
        CancellationToken cancellationToken)
    {
        // As with the image path, the try below covers the open failure too, so the handle is
        // released in every case.
        Result<Stream, string> opened = await _fileHandleRegistry.TryOpenAsync(handleId, cancellationToken).ConfigureAwait(false);
        try
        {
            if (opened.IsError)
            {
                _bootstrap.Logger.LogDebugLazy(
                    static () => "Native stray-file handle open failed",
                    eventName: "clientsv2.files.stray.upload.handle.failed",
                    dataLazy: () => new Dictionary<string, object?>
                    {
                        ["ok"] = false
                    });
                return Fail(
                    correlationId,
                    opened.Error,
                    ClientsV2NativeFileHandleRegistry.BridgeErrorCodeForOpen(opened));
            }

            _bootstrap.Logger.LogDebugLazy(
                static () => "Uploading stray file from native file handle",
                eventName: "clientsv2.files.stray.upload.handle.start",
                dataLazy: () => new Dictionary<string, object?>
                {
                    ["ok"] = true
                });

            _bootstrap.EnsureInitialized();
            Result<PelvaVo.Models.StrayFile, string> result = await _bootstrap.Server.UploadStrayFileAsync(
                fileName,
                format,
                opened.Value).ConfigureAwait(false);
            if (result.IsError)
            {
                _bootstrap.Logger.LogDebugLazy(
                    static () => "Native stray-file handle upload failed",
                    eventName: "clientsv2.files.stray.upload.handle.failed",
                    dataLazy: () => new Dictionary<string, object?>
                    {
                        ["error"] = result.Error
                    });
                return Fail(correlationId, result.Error);
            }

            PelvaVo.Models.StrayFile file = result.Value;
            _bootstrap.Logger.LogDebugLazy(
                static () => "Native stray-file handle upload completed",
                eventName: "clientsv2.files.stray.upload.handle.ok",
                dataLazy: () => new Dictionary<string, object?>
                {
                    ["strayFileId"] = file.Id.ToString()
                });
            return Ok(correlationId, new
            {
                strayFileId = file.Id.ToString(),
                fileName = file.FileName,
                extension = file.Extension
            });
        }
        finally
        {
            if (opened.IsSuccess)
            {
                await opened.Value!.DisposeAsync().ConfigureAwait(false);
            }

            _fileHandleRegistry.Release(handleId);
        }
    }

    /// <summary>
    /// Returns null for a non-object payload or a missing or non-string handleId. Callers also
    /// treat a blank string as absent.
    /// </summary>
    private static string? ReadHandleId(JsonElement? payload)
    {
        if (payload is not { ValueKind: JsonValueKind.Object } obj)
        {
            return null;
        }

        return ReadString(obj, "handleId");
    }

    /// <summary>
    /// A missing property, a JSON null or any non-string value all give null.
    /// </summary>
    private static string? ReadString(JsonElement el, string property)
    {
        if (!el.TryGetProperty(property, out JsonElement valueEl) || valueEl.ValueKind != JsonValueKind.String)
        {
            return null;
        }

        return valueEl.GetString();
    }

    /// <summary>
    /// Returns null when the payload is not an object, when "base64" is missing, not a string or
    /// blank, or when decoding fails. It accepts raw base64 or a data-URL style string.
    /// </summary>
    internal static byte[]? ParseBase64Payload(JsonElement? payload)
    {
        if (payload is not { ValueKind: JsonValueKind.Object } obj)
        {
            return null;
        }

        if (!obj.TryGetProperty("base64", out JsonElement b64Element) || b64Element.ValueKind != JsonValueKind.String)
        {
            return null;
        }

        string? raw = b64Element.GetString();
        if (string.IsNullOrWhiteSpace(raw))
        {
            return null;
        }

        string trimmed = raw.Trim();
        // Only the first comma counts. The text before it is stripped only if it contains "base64"
        // in any case. For "data:image/png;base64,AAAA" that leaves "AAAA", which decodes to three
        // bytes.
        int commaIndex = trimmed.IndexOf(',');
        // A prefix without "base64" (for example "data:text/plain,...") is left in place, so
        // decoding fails and the method returns null.
        if (commaIndex >= 0 && trimmed[..commaIndex].Contains("base64", StringComparison.OrdinalIgnoreCase))
        {
            trimmed = trimmed[(commaIndex + 1)..];
        }

        try
        {
            return Convert.FromBase64String(trimmed);
        }
        catch (FormatException)
        {
            return null;
        }
    }

    /// <summary>
    /// The anonymous payload is serialized with the shared bridge options, so its property names
    /// follow those settings.
    /// </summary>
    private static BridgeInvokeResponse Ok(string correlationId, object payload) =>
        new(correlationId, true, JsonSerializer.SerializeToElement(payload, ValnoNor.ClientsV2.ClientLib.Bridge.ClientsV2BridgeJson.Options), null);

    /// <summary>
    /// errorCode defaults to null. On failure the payload is a default JsonElement.
    /// </summary>
    private static BridgeInvokeResponse Fail(string correlationId, string error, string? errorCode = null) =>
        new(correlationId, false, default, error, errorCode);
}
