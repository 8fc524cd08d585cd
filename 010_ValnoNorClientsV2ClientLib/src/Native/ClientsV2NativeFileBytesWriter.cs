namespace ValnoNor.ClientsV2.ClientLib.Native;

/// <summary>
/// Writes a produced file to a path picked on the native host.
/// </summary>
public static class ClientsV2NativeFileBytesWriter
{
    /// <summary>
    /// Writes to a temp file beside the target first and moves it over the target, so a failed
    /// write never leaves a truncated file at the picked path. Failures throw to the caller.
    /// </summary>
    public static async Task WriteAllBytesAsync(string path, byte[] bytes, CancellationToken cancellationToken)
    {
        var full = Path.GetFullPath(path);
        var part = full + ".part";
        try
        {
            await File.WriteAllBytesAsync(part, bytes, cancellationToken).ConfigureAwait(false);
            File.Move(part, full, true);
        }
        catch
        {
            try { File.Delete(part); } catch { /* best effort */ }
            throw;
        }
    }
}
