/*
 * Fetches encrypted Drive content from an allow-listed proxy URL, caps it at 100 MiB and saves the
 * bytes in the shared artifact store. FetchAndStoreAsync first checks the URL with IsProxyUrl,
 * which needs both an encrypted proxy path and a matching origin. It then swaps a loopback Files
 * origin for the native HTTP base and sends a GET carrying the ct-bearer header. The body is
 * streamed into memory under the byte budget and checked against Content-Length. The MIME type and
 * file name are then resolved before the bytes are stored.
 */
using System.Net.Http.Headers;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using PelvaVo.Services;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Office;

/// <summary>
/// Shared fetch + byte budget + persistence for encrypted office Drive proxy
/// content.
/// </summary>
internal static class DriveEncryptedProxyContent
{
    public const string CdnDownloadPathPrefix = "/cdn/download/";

    /// <summary>
    /// Legacy service path segment inside versioned asset URLs
    /// (<c>/api/drive/files/{fileId}/assets/{assetId}/content</c>).
    /// </summary>
    public const string LegacyContentPathMarker = "/api/drive/files/";

    /// <summary>
    /// 100 MiB, that is 104,857,600 bytes. The declared Content-Length and the running total of
    /// streamed bytes are both checked against it.
    /// </summary>
    private const long MaxBinaryBytes = 100L * 1024 * 1024;

    /// <summary>True when URL uses an encrypted proxy path (legacy API or CDN) on a host we will fetch through.</summary>
    public static bool IsProxyUrl(string url, string allowedFilesPublicBaseUrl = null, string allowedNativeHttpBaseUrl = null)
    {
        // Blank or relative URLs are rejected before any origin comparison.
        if (string.IsNullOrWhiteSpace(url) || !Uri.TryCreate(url.Trim(), UriKind.Absolute, out var uri))
        {
            return false;
        }
        // The path is checked before the host, so a proxy-shaped path on a host that is not
        // allowed still fails below.
        if (!IsEncryptedProxyPath(uri.AbsolutePath))
        {
            return false;
        }
        // Match against both the Files CDN origin and the native HTTP base
        // (e.g. http://127.0.0.1:8887).
        foreach (var allowedBase in EnumerateAllowedBases(allowedFilesPublicBaseUrl, allowedNativeHttpBaseUrl))
        {
            // Bases that do not parse as absolute URIs are skipped rather than failing the whole
            // check.
            if (Uri.TryCreate(allowedBase, UriKind.Absolute, out var allowed) && IsSameOrigin(uri, allowed))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// When the URL is on a loopback Files base, rewrite scheme/host/port to
    /// <c>nativeHttpBaseUrl</c> (also loopback) while keeping path/query.
    /// No-op when URL is already on the target base or bases do not match.
    /// </summary>
    public static string RewriteProxyUrlToNativeHttpBase(
        string url,
        string filesPublicBaseUrl = null,
        string nativeHttpBaseUrl = null)
    {
        // With no native base there is nothing to rewrite to, so the URL is returned unchanged.
        if (string.IsNullOrWhiteSpace(nativeHttpBaseUrl))
        {
            return url;
        }
        var files = string.IsNullOrWhiteSpace(filesPublicBaseUrl)
            ? AppUrlResolver.DriveFilesPublicBaseUrl
            : filesPublicBaseUrl.Trim().TrimEnd('/');
        var native = nativeHttpBaseUrl.Trim().TrimEnd('/');
        // Identical bases, compared after trimming and dropping a trailing slash, mean the URL
        // already points at the target.
        if (string.Equals(files, native, StringComparison.OrdinalIgnoreCase))
        {
            return url;
        }
        if (!Uri.TryCreate(url.Trim(), UriKind.Absolute, out var requested)
            || !Uri.TryCreate(files, UriKind.Absolute, out var filesBase)
            || !Uri.TryCreate(native, UriKind.Absolute, out var nativeBase))
        {
            return url;
        }
        // The rewrite only happens between loopback origins, and only for URLs on the Files
        // origin. Every other URL passes through as given.
        if (!IsSameOrigin(requested, filesBase) || !IsLoopbackHost(filesBase) || !IsLoopbackHost(nativeBase))
        {
            return url;
        }
        var builder = new UriBuilder(requested)
        {
            Scheme = nativeBase.Scheme,
            Host = nativeBase.Host,
            Port = nativeBase.Port,
        };
        return builder.Uri.AbsoluteUri;
    }

    /// <summary>
    /// Fetches encrypted bytes with the caller's ct-bearer, enforces the
    /// 100 MiB cap, and stores them in the shared artifact store.
    /// </summary>
    public static async Task<Result<FetchedArtifact, string>> FetchAndStoreAsync(
        System.Net.Http.HttpClient http,
        string url,
        string ctBearerJson,
        BridgeBinaryArtifactStore store,
        string preferredFileName,
        string preferredMime,
        CancellationToken cancellationToken,
        string allowedFilesPublicBaseUrl = null,
        IProgress<(long BytesRead, long? TotalBytes)> progress = null,
        string nativeHttpBaseUrl = null,
        bool preferPreferredMime = false)
    {
        ArgumentNullException.ThrowIfNull(http);
        ArgumentException.ThrowIfNullOrWhiteSpace(url);
        ArgumentException.ThrowIfNullOrWhiteSpace(ctBearerJson);
        ArgumentNullException.ThrowIfNull(store);

        // The allow-list check runs on the URL as given, before any rewrite, so only a URL that
        // was already allowed can be redirected to the native base.
        if (!IsProxyUrl(url, allowedFilesPublicBaseUrl, nativeHttpBaseUrl))
        {
            return new Result<FetchedArtifact, string>(
                "Encrypted Drive content URL is not on the allowed files host.");
        }

        var fetchUrl = RewriteProxyUrlToNativeHttpBase(url, allowedFilesPublicBaseUrl, nativeHttpBaseUrl);

        using var request = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, fetchUrl);
        // The bearer value is raw JSON, so it is added without header validation.
        request.Headers.TryAddWithoutValidation("ct-bearer", ctBearerJson);

        // ResponseHeadersRead returns as soon as headers arrive. This lets Content-Length be
        // checked before the body is read. Exceptions from SendAsync, including cancellation, are
        // not caught and propagate to the caller.
        using var response = await http
            .SendAsync(request, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken)
            .ConfigureAwait(false);

        if (!response.IsSuccessStatusCode)
        {
            // The error body is read and discarded; only the numeric status code goes into the
            // failure text.
            _ = await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);
            return new Result<FetchedArtifact, string>(
                $"Encrypted Drive content fetch failed ({(int)response.StatusCode}).");
        }

        // A missing or negative Content-Length becomes null. Null turns off the up-front size
        // check and the later length comparison.
        var totalBytes = response.Content.Headers.ContentLength is { } len && len >= 0 ? len : (long?)null;
        if (totalBytes is { } declared && declared > MaxBinaryBytes)
        {
            return new Result<FetchedArtifact, string>(
                $"Encrypted Drive content exceeds maximum size of {MaxBinaryBytes} bytes.");
        }

        await using var stream = await response.Content.ReadAsStreamAsync(cancellationToken).ConfigureAwait(false);
        // Presizes the buffer to the declared length, for example 5,000,000 bytes, or to 64 KiB
        // when the length is unknown or zero.
        var capacity = totalBytes is > 0 and <= int.MaxValue ? (int)totalBytes!.Value : 64 * 1024;
        using var buffer = new MemoryStream(capacity);
        progress?.Report((0, totalBytes));
        var chunk = new byte[64 * 1024];
        while (true)
        {
            var read = await stream.ReadAsync(chunk.AsMemory(), cancellationToken).ConfigureAwait(false);
            if (read == 0)
            {
                break;
            }
            // The cap is checked before each write, so the buffer never grows past it. For
            // example, 104,857,000 buffered plus a 65,536-byte chunk is rejected.
            if (buffer.Length + read > MaxBinaryBytes)
            {
                return new Result<FetchedArtifact, string>(
                    $"Encrypted Drive content exceeds maximum size of {MaxBinaryBytes} bytes.");
            }
            await buffer.WriteAsync(chunk.AsMemory(0, read), cancellationToken).ConfigureAwait(false);
            progress?.Report((buffer.Length, totalBytes));
        }

        var bytes = buffer.ToArray();
        // A body shorter or longer than the declared Content-Length is refused instead of being
        // stored.
        if (totalBytes is { } expected && bytes.Length != expected)
        {
            return new Result<FetchedArtifact, string>(
                $"Encrypted Drive content length mismatch (expected {expected}, got {bytes.Length}).");
        }

        // By default the served Content-Type wins. When preferPreferredMime is set, the caller's
        // MIME wins. In both cases, application/octet-stream is the last fallback.
        var mime = preferPreferredMime
            ? ResolveCallerMime(preferredMime, response.Content.Headers.ContentType)
            : ResolveMime(response.Content.Headers.ContentType, preferredMime);
        var fileName = ResolveFileName(response.Content.Headers.ContentDisposition, preferredFileName);

        try
        {
            // Only ArgumentException from the store becomes a failure result; any other exception
            // propagates.
            var artifactId = store.Store(bytes, mime);
            // The final report uses the stored length as the total when none was declared, so
            // listeners always see a complete ratio at the end.
            progress?.Report((bytes.Length, totalBytes ?? bytes.Length));
            return new Result<FetchedArtifact, string>(
                new FetchedArtifact(artifactId, mime, bytes.Length, fileName));
        }
        catch (ArgumentException ex)
        {
            return new Result<FetchedArtifact, string>(ex.Message);
        }
    }

    /// <summary>
    /// No-redirect transport so redirect hops fail closed before the ct-bearer is resent.
    /// </summary>
    public static System.Net.Http.HttpClient CreateNoRedirectHttpClient(TimeSpan? timeout = null) =>
        new(new System.Net.Http.HttpClientHandler { AllowAutoRedirect = false })
        {
            // Without redirects, a 3xx reaches FetchAndStoreAsync as a non-success status and
            // fails there. The default timeout is ten minutes.
            Timeout = timeout ?? TimeSpan.FromMinutes(10),
        };

    internal static bool IsSameOrigin(Uri candidate, Uri allowedBase) =>
        string.Equals(candidate.Scheme, allowedBase.Scheme, StringComparison.OrdinalIgnoreCase)
        && string.Equals(candidate.IdnHost, allowedBase.IdnHost, StringComparison.OrdinalIgnoreCase)
        && candidate.Port == allowedBase.Port;

    internal static bool IsLoopbackHost(Uri uri) =>
        string.Equals(uri.IdnHost, "127.0.0.1", StringComparison.OrdinalIgnoreCase)
        || string.Equals(uri.IdnHost, "localhost", StringComparison.OrdinalIgnoreCase);

    internal static bool IsEncryptedProxyPath(string absolutePath)
    {
        // A CDN path needs at least one character after the prefix, so /cdn/download/ by itself is
        // rejected.
        if (absolutePath.StartsWith(CdnDownloadPathPrefix, StringComparison.OrdinalIgnoreCase)
            && absolutePath.Length > CdnDownloadPathPrefix.Length)
        {
            return true;
        }
        if (!absolutePath.StartsWith(LegacyContentPathMarker, StringComparison.OrdinalIgnoreCase))
        {
            return false;
        }
        // Empty entries are dropped, so /api/drive/files/abc/content yields five segments and
        // /api/drive/files/abc/assets/x/content yields seven.
        var segments = absolutePath.Split('/', StringSplitOptions.RemoveEmptyEntries);
        // Exactly api/drive/files/{fileId}/content or
        // api/drive/files/{fileId}/assets/{assetId}/content is accepted. Any other segment
        // count is rejected.
        var isAssetForm = segments.Length == 7
            && segments[4].Equals("assets", StringComparison.OrdinalIgnoreCase)
            && segments[5].Length > 0;
        return (segments.Length == 5 || isAssetForm)
            && segments[0].Equals("api", StringComparison.OrdinalIgnoreCase)
            && segments[1].Equals("drive", StringComparison.OrdinalIgnoreCase)
            && segments[2].Equals("files", StringComparison.OrdinalIgnoreCase)
            && segments[segments.Length - 1].Equals("content", StringComparison.OrdinalIgnoreCase)
            && segments[3].Length > 0;
    }

    /// <summary>
    /// Lazy sequence of bases to check: always the Files base, then the native base unless it
    /// equals the Files base. Blank arguments fall back to the AppUrlResolver values.
    /// </summary>
    private static IEnumerable<string> EnumerateAllowedBases(string allowedFilesPublicBaseUrl, string allowedNativeHttpBaseUrl)
    {
        var files = string.IsNullOrWhiteSpace(allowedFilesPublicBaseUrl)
            ? AppUrlResolver.DriveFilesPublicBaseUrl
            : allowedFilesPublicBaseUrl.Trim().TrimEnd('/');
        yield return files;
        // When a Files base is passed and the native base is null, only the Files base is allowed
        // and the default native base is not added.
        if (allowedNativeHttpBaseUrl is null && allowedFilesPublicBaseUrl is not null)
        {
            yield break;
        }
        var native = string.IsNullOrWhiteSpace(allowedNativeHttpBaseUrl)
            ? AppUrlResolver.OfficeApiNativeHttpBaseUrl
            : allowedNativeHttpBaseUrl.Trim().TrimEnd('/');
        if (!string.Equals(files, native, StringComparison.OrdinalIgnoreCase))
        {
            yield return native;
        }
    }

    /// <summary>
    /// A caller-supplied MIME wins over the served content type; falls back to
    /// <see cref="ResolveMime"/> when none is supplied.
    /// </summary>
    private static string ResolveCallerMime(string preferredMime, MediaTypeHeaderValue contentType)
    {
        if (!string.IsNullOrWhiteSpace(preferredMime))
        {
            return preferredMime.Trim();
        }
        return ResolveMime(contentType, null);
    }

    private static string ResolveMime(MediaTypeHeaderValue contentType, string preferredMime)
    {
        // Prefer the served MIME first, then the caller's, then a generic binary type.
        var served = contentType?.MediaType?.Trim();
        if (!string.IsNullOrWhiteSpace(served))
        {
            return served;
        }
        if (!string.IsNullOrWhiteSpace(preferredMime))
        {
            return preferredMime.Trim();
        }
        return "application/octet-stream";
    }

    private static string ResolveFileName(ContentDispositionHeaderValue disposition, string preferred)
    {
        // The RFC 5987 filename* form is preferred over plain filename, and surrounding quotes are
        // stripped. The result is null when neither the header nor the caller gives a name.
        var filename = disposition?.FileNameStar ?? disposition?.FileName;
        if (!string.IsNullOrWhiteSpace(filename))
        {
            return filename.Trim().Trim('"');
        }
        if (!string.IsNullOrWhiteSpace(preferred))
        {
            return preferred.Trim();
        }
        return null;
    }

    /// <summary>
    /// ByteLength fits in an int because the 100 MiB cap is enforced before this record is built.
    /// </summary>
    public sealed record FetchedArtifact(string ArtifactId, string Mime, int ByteLength, string FileName);
}
