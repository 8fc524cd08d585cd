/*
 * Fetches a PDF over HTTP and keeps its bytes in a BridgeBinaryArtifactStore, returning an
 * artifact id for the UI bridge. DownloadAndStoreAsync streams the body in 64 KiB chunks and
 * enforces a 50 MiB cap twice: first against the declared Content-Length, then against the bytes
 * actually read. Failures come back as error results carrying one of the Kind strings, and
 * cancellation is rethrown. ToBridgePayload turns a stored artifact into the camelCase-shaped
 * object sent to the UI.
 */
using System.Net.Http;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Bridge;

/// <summary>
/// Downloads PDF bytes and stores them in the client bridge artifact store.
/// </summary>
public sealed class BridgePdfBytesDownloader
{
    /// <summary>
    /// 52,428,800 bytes. A body of exactly this size is accepted; one byte more is rejected.
    /// </summary>
    public const int MaxBytes = 50 * 1024 * 1024;
    public const string KindTooLarge = "tooLarge";
    public const string KindHttpFailed = "httpFailed";
    public const string KindEmptyUrl = "emptyUrl";

    /// <summary>
    /// The HttpClient comes from the factory on each call and is never disposed here, so the
    /// factory keeps ownership (for example, returning SharedHttpClient).
    /// </summary>
    private readonly Func<HttpClient> _httpClientFactory;
    private readonly BridgeBinaryArtifactStore _store;
    private readonly ICtLogger? _logger;

    /// <summary>
    /// Created on first access and reused for the whole process. Its 2-minute timeout bounds the
    /// whole request, including reading the body.
    /// </summary>
    private static readonly Lazy<HttpClient> s_shared = new(() => new HttpClient
    {
        Timeout = TimeSpan.FromMinutes(2)
    });

    public BridgePdfBytesDownloader(
        Func<HttpClient> httpClientFactory,
        BridgeBinaryArtifactStore store,
        ICtLogger? logger = null)
    {
        _httpClientFactory = httpClientFactory;
        _store = store;
        _logger = logger;
    }

    /// <summary>Process-wide client for direct inbox PDF fetch and bridge downloads.</summary>
    public static HttpClient SharedHttpClient => s_shared.Value;

    public async Task<Result<StoredPdfArtifact, string>> DownloadAndStoreAsync(
        string url,
        string? fileName,
        CancellationToken cancellationToken)
    {
        if (string.IsNullOrWhiteSpace(url))
        {
            Log(KindEmptyUrl, null);
            return Result<StoredPdfArtifact, string>.AsError(KindEmptyUrl);
        }

        var http = _httpClientFactory();
        using var request = new HttpRequestMessage(HttpMethod.Get, url);
        HttpResponseMessage response;
        try
        {
            // ResponseHeadersRead returns once headers arrive, so the size check can reject a
            // large body before any of it is read.
            response = await http.SendAsync(
                request,
                HttpCompletionOption.ResponseHeadersRead,
                cancellationToken).ConfigureAwait(false);
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (Exception)
        {
            Log(KindHttpFailed, null);
            return Result<StoredPdfArtifact, string>.AsError(KindHttpFailed);
        }

        using (response)
        {
            if (!response.IsSuccessStatusCode)
            {
                Log(KindHttpFailed, null);
                return Result<StoredPdfArtifact, string>.AsError(KindHttpFailed);
            }

            // A declared size over the cap fails early. A missing or false Content-Length is still
            // caught by the running total in the read loop.
            if (response.Content.Headers.ContentLength is { } declared and > MaxBytes)
            {
                Log(KindTooLarge, declared);
                return Result<StoredPdfArtifact, string>.AsError(KindTooLarge);
            }

            await using var stream = await response.Content.ReadAsStreamAsync(cancellationToken).ConfigureAwait(false);
            // The buffer is presized to the declared length when it is plausible; otherwise it
            // starts at 64 KiB and grows. Example: Content-Length 300,000 gives capacity 300,000.
            var capacity = response.Content.Headers.ContentLength is > 0 and <= MaxBytes
                ? (int)response.Content.Headers.ContentLength.Value
                : 64 * 1024;
            using var buffer = new MemoryStream(capacity);
            var chunk = new byte[64 * 1024];
            while (true)
            {
                var read = await stream.ReadAsync(chunk, cancellationToken).ConfigureAwait(false);
                if (read == 0)
                {
                    break;
                }

                // Checked before writing, so the buffer never holds more than MaxBytes. Exceptions
                // or cancellation during the read are not caught here and propagate to the caller.
                if (buffer.Length + read > MaxBytes)
                {
                    Log(KindTooLarge, buffer.Length + read);
                    return Result<StoredPdfArtifact, string>.AsError(KindTooLarge);
                }

                buffer.Write(chunk, 0, read);
            }

            var bytes = buffer.ToArray();
            // The store always records application/pdf, whatever Content-Type the server sent.
            var artifactId = _store.Store(bytes, "application/pdf");
            var name = string.IsNullOrWhiteSpace(fileName) ? "document.pdf" : fileName.Trim();
            Log("ok", bytes.Length);
            return Result<StoredPdfArtifact, string>.AsValue(new StoredPdfArtifact(artifactId, "application/pdf", name));
        }
    }

    public static object ToBridgePayload(StoredPdfArtifact artifact) =>
        new
        {
            artifactId = artifact.ArtifactId,
            mime = artifact.Mime,
            fileName = artifact.FileName
        };

    private void Log(string kind, long? byteLength)
    {
        // Logging is lazy and at debug level. byteLength is null for failures that have no size,
        // and for successes it is the stored length.
        _logger?.LogDebugLazy(
            () => "PDF byte bridge download",
            null,
            () => new Dictionary<string, object?>
            {
                ["kind"] = kind,
                ["byteLength"] = byteLength
            },
            "clientsv2.bridge.pdf.bytes");
    }
}

public sealed record StoredPdfArtifact(string ArtifactId, string Mime, string FileName);
