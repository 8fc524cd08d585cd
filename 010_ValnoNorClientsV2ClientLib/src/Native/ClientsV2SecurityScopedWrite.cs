using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Native;

/// <summary>
/// Writes <c>blob.save</c> through the security-scoped grant naming a save-picker path.
/// </summary>
public static class ClientsV2SecurityScopedWrite
{
    /// <summary>
    /// Error code for a bookmark that no longer resolves or whose grant cannot be started.
    /// </summary>
    public const int StaleBookmark = 1;
    private const string StaleMessage =
        "The picked save location is no longer available. Pick it again.";

    /// <remarks>
    /// Resolver returns the path and the delegates that start and stop the grant.
    /// </remarks>
    public static Task<VoidResult<string>> WriteAsync(
        byte[]? bookmark,
        byte[] bytes,
        Func<byte[]?, (string Path, Func<bool> Start, Action Stop)?> resolve,
        Func<string, byte[], CancellationToken, Task> write,
        CancellationToken cancellationToken)
    {
        // Overload with no held grant, so a failed start is always reported as stale.
        return WriteAsync(
            bookmark,
            bytes,
            resolve,
            write,
            null,
            cancellationToken);
    }

    /// <summary>
    /// heldStop, when given, is always invoked once on exit, on success, error, cancellation or
    /// throw from resolve or write.
    /// </summary>
    public static async Task<VoidResult<string>> WriteAsync(
        byte[]? bookmark,
        byte[] bytes,
        Func<byte[]?, (string Path, Func<bool> Start, Action Stop)?> resolve,
        Func<string, byte[], CancellationToken, Task> write,
        Action? heldStop,
        CancellationToken cancellationToken)
    {
        try
        {
            // Cancellation before resolve still runs heldStop through the outer finally.
            cancellationToken.ThrowIfCancellationRequested();

            (string Path, Func<bool> Start, Action Stop)? scope = resolve(bookmark);
            if (scope is null)
            {
                return new VoidResult<string>(StaleMessage, StaleBookmark);
            }

            string path = scope.Value.Path;
            Func<bool> start = scope.Value.Start;
            Action stop = scope.Value.Stop;

            bool started = start();
            // With a held grant, a failed short-lived start is tolerated and the write goes ahead
            // on the held grant alone.
            if (!started && heldStop is null)
            {
                // Without the long-lived grant the write cannot reach outside the
                // container; refuse rather than fall back to a direct write that can
                // never succeed.
                return new VoidResult<string>(StaleMessage, StaleBookmark);
            }

            // The held grant already authorises the URL; the short-lived one is opened
            // for this write and then dropped so it does not pin the directory for good.
            try
            {
                await write(path, bytes, cancellationToken).ConfigureAwait(false);
                return VoidResult<string>.Success;
            }
            finally
            {
                // Only a grant this call started is stopped here; a failed start leaves nothing to
                // end.
                if (started)
                {
                    stop();
                }
            }
        }
        finally
        {
            heldStop?.Invoke();
        }
    }
}
