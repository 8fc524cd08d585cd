/*
 * Downloads web content as a stream or as a byte array, answering repeat requests for the same URL
 * from one shared cache instance and filling that cache after each successful fetch. Both loaders
 * return null for a blank URL or a failed download, and they log through the optional logger,
 * reporting only host and path. The stream loader catches only HTTP request errors and lets other
 * exceptions, including cancellation, propagate. The byte loader catches every exception.
 */
using PelvaVo.Data;
using PelvaVo.Services;
using PelvaVo.Types;

namespace PelvaVo.StaticLib;

public static class WebStreamManager
{
    /// <summary>
    /// One client is shared by all calls, so connections are pooled instead of a new client being
    /// opened per request.
    /// </summary>
    private static HttpClient HttpClient = new ();
    private static readonly WebCacheService WebCache = new();

    public static async Task<MemoryStream?> LoadStreamFromWeb(
        string url, CancellationToken cancellationToken, ICtLogger? logger = null)
    {
        if (string.IsNullOrWhiteSpace(url)) return null;
        
        try
        {
            if (WebCache.TryGet(url, out var cachedBytes))
                return new MemoryStream(cachedBytes);
            
            // GetStreamAsync throws HttpRequestException on a non-success status, which the catch
            // below turns into a null result.
            Stream stream = await HttpClient.GetStreamAsync(url, cancellationToken);
            MemoryStream memoryStream = new();
            await stream.CopyToAsync(memoryStream, cancellationToken);
            // The cache receives a separate byte array from ToArray, not the stream that is
            // returned to the caller.
            WebCache.Set(url, memoryStream.ToArray());

            // Copying left the position at the end, so without this rewind callers would read
            // nothing.
            memoryStream.Position = 0;
            return memoryStream;
        }
        catch (HttpRequestException ex)
        {
            var (host, path) = SafeHostAndPath(url);
            logger?.LogError(ex, $"An error occurred while downloading image '{host}{path}' : {ex.Message}");
        }

        return null;
    }

    public static async Task<byte[]?> LoadBytesFromWeb(string url, ICtLogger? logger = null)
    {
        if (string.IsNullOrWhiteSpace(url)) return null;
        
        try
        {
            if (WebCache.TryGet(url, out var cachedBytes))
                return cachedBytes;

            HttpResponseMessage response = await HttpClient.GetAsync(url);
            // A non-success status becomes an HttpRequestException, and its StatusCode is then
            // logged.
            response.EnsureSuccessStatusCode();
            byte[] bytes = await response.Content.ReadAsByteArrayAsync();
            WebCache.Set(url, bytes);
            
            return bytes;
        }
        catch (HttpRequestException ex)
        {
            LogAssetLoadFailed(logger, url, ex, ex.StatusCode.HasValue ? (int)ex.StatusCode.Value : null);
        }
        catch (OperationCanceledException ex)
        {
            LogAssetLoadFailed(logger, url, ex, null);
        }
        catch (Exception ex)
        {
            LogAssetLoadFailed(logger, url, ex, null);
        }

        return null;
    }

    /// <summary>
    /// Logs an HTTPS source-image fetch failure with a stable, queryable code. Host + path only — never
    /// the full URL, since signed / CDN URLs can carry transient tokens in the query string.
    /// </summary>
    private static void LogAssetLoadFailed(ICtLogger? logger, string url, Exception ex, int? statusCode)
    {
        if (logger is null) return;

        var (host, path) = SafeHostAndPath(url);
        logger.LogError(
            null,
            "Asset download failed",
            new Dictionary<string, object?>
            {
                ["host"] = host,
                ["path"] = path,
                ["statusCode"] = statusCode,
                ["exceptionType"] = ex.GetType().Name,
                ["innerExceptionType"] = ex.InnerException?.GetType().Name
            },
            "bills.pdf.server.asset_load_failed",
            DebugCodes.BillPdfAssetLoadFailed);
    }

    /// <summary>
    /// Relative or malformed URLs yield nulls, so logging still proceeds, just without location
    /// details.
    /// </summary>
    private static (string? Host, string? Path) SafeHostAndPath(string url)
    {
        return Uri.TryCreate(url, UriKind.Absolute, out Uri? uri)
            ? (uri.Host, uri.AbsolutePath)
            : (null, null);
    }
}
