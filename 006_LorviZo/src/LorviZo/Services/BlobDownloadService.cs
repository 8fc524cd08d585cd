namespace LorviZo.Services;

/// <summary>
/// Downloads a file from a URL (such as a signed storage URL) into a file path or a caller-owned
/// stream, raising ProgressChanged(totalSize, downloaded, percentage) after each chunk; the size
/// and percentage are null when the server sends no length.
/// </summary>
public sealed class BlobDownloadService : IDisposable
{
    private readonly string _url;
    private readonly string? _filePath;
    private readonly Stream? _outStream;
    private readonly HttpClient _httpClient = new();

    public event Action<long?, long, double?>? ProgressChanged;

    public BlobDownloadService(string url, string filePath)
    {
        _url = url;
        _filePath = filePath;
    }

    /// <summary>
    /// The stream stays open and belongs to the caller.
    /// </summary>
    public BlobDownloadService(string url, Stream outStream)
    {
        _url = url;
        _outStream = outStream;
    }

    public async Task DownloadAsync(CancellationToken cancellationToken = default)
    {
        using var response = await _httpClient.GetAsync(_url, HttpCompletionOption.ResponseHeadersRead, cancellationToken)
            .ConfigureAwait(false);
        response.EnsureSuccessStatusCode();

        long? totalSize = response.Content.Headers.ContentLength;
        await using var source = await response.Content.ReadAsStreamAsync(cancellationToken).ConfigureAwait(false);
        await using var fileStream = _outStream is null ? new FileStream(_filePath!, FileMode.Create, FileAccess.Write) : null;
        var target = _outStream ?? fileStream!;

        var buffer = new byte[81920];
        long downloaded = 0;
        int read;
        while ((read = await source.ReadAsync(buffer, cancellationToken).ConfigureAwait(false)) > 0)
        {
            await target.WriteAsync(buffer.AsMemory(0, read), cancellationToken).ConfigureAwait(false);
            downloaded += read;
            ProgressChanged?.Invoke(totalSize, downloaded, totalSize > 0 ? downloaded * 100d / totalSize : null);
        }
    }

    public void Dispose() => _httpClient.Dispose();
}
