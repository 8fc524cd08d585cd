using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Office;

/// <summary>
/// Platform transport for <c>browserFiles.put</c> — opens a read stream, sets Bearer
/// + Content-Length, forwards upload progress, and resolves an opaque
/// <c>browserFile:&lt;id&gt;</c> on success. The worker calls the Office API (not Drive object storage).
/// Desktop wires the native HttpClient implementation; iOS/Android bridges override this seam.
/// </summary>
public interface IClientsV2BrowserFilePutTransport
{
    /// <summary>
    /// onBytesSent may be null; the token should stop the upload.
    /// </summary>
    Task<Result<ClientsV2BrowserFilePutResponse, string>> PutAsync(
        string sourceId,
        Uri url,
        string bearerToken,
        Action<long>? onBytesSent,
        CancellationToken cancellationToken);
}
