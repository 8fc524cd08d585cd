namespace ValnoNor.ClientsV2.ClientLib.Native;

/// <summary>
/// Turns a picked file stream that cannot seek or report its length into a seekable copy.
/// </summary>
public static class ClientsV2NativeFileStreamMaterializer
{
    /// <summary>
    /// Copies the source to a temp file that is deleted when the returned stream is disposed, and
    /// returns that stream rewound to 0. The source is left open for the caller to dispose.
    /// </summary>
    public static async Task<Stream> CopyToSeekableTempAsync(Stream source, CancellationToken cancellationToken)
    {
        var path = Path.Combine(Path.GetTempPath(), $"clientsv2-native-file-{Guid.NewGuid():N}.tmp");
        var temp = new FileStream(path, FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None, 81920,
            FileOptions.Asynchronous | FileOptions.DeleteOnClose);
        try
        {
            await source.CopyToAsync(temp, cancellationToken).ConfigureAwait(false);
            temp.Position = 0;
            return temp;
        }
        catch
        {
            await temp.DisposeAsync().ConfigureAwait(false);
            throw;
        }
    }
}
