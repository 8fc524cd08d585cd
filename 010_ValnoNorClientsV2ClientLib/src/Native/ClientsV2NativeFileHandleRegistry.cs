using PelvaVo.Types;
using ValnoNor.ClientsV2.UiBridge;

namespace ValnoNor.ClientsV2.ClientLib.Native;

/// <summary>
/// Opaque handles for files picked natively. The web UI only ever sees the handle id; services
/// open the file by id later and release the handle when done. Not to be confused with
/// <see cref="ClientsV2NativePathHandleRegistry"/>, which names OS paths.
/// </summary>
public sealed class ClientsV2NativeFileHandleRegistry
{
    /// <summary>Debug code of an open for a handle that was never issued or is already released.</summary>
    public const int UnknownHandleDebugCode = 2001;

    /// <summary>Debug code of an open whose entry could not be opened for reading.</summary>
    public const int OpenFailedDebugCode = 2002;

    private readonly object _gate = new();
    private readonly Dictionary<string, ClientsV2NativeFileEntry> _entries = new(StringComparer.Ordinal);

    /// <summary>Registers each entry under a fresh random handle id, in the order given.</summary>
    public IReadOnlyList<Registered> Register(IReadOnlyList<ClientsV2NativeFileEntry> entries)
    {
        var handles = new List<Registered>(entries.Count);
        lock (_gate)
        {
            foreach (var entry in entries)
            {
                var handleId = Guid.NewGuid().ToString("N");
                _entries[handleId] = entry;
                handles.Add(new Registered(handleId, entry.Name, entry.Mime, entry.Size));
            }
        }

        return handles;
    }

    /// <summary>
    /// Opens the file behind a handle. The handle stays registered; the caller disposes the stream
    /// and releases the handle. Cancellation propagates; any other open failure is an error result.
    /// </summary>
    public async Task<Result<Stream, string>> TryOpenAsync(string handleId, CancellationToken cancellationToken)
    {
        ClientsV2NativeFileEntry? entry = null;
        lock (_gate)
        {
            if (!string.IsNullOrWhiteSpace(handleId))
                _entries.TryGetValue(handleId, out entry);
        }

        if (entry is null)
            return Result<Stream, string>.AsError("Unknown or expired file handle.", UnknownHandleDebugCode);

        try
        {
            var stream = await entry.OpenAsync(cancellationToken).ConfigureAwait(false);
            return Result<Stream, string>.AsValue(stream);
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (Exception)
        {
            return Result<Stream, string>.AsError("The file could not be opened.", OpenFailedDebugCode);
        }
    }

    /// <summary>Drops a handle; unknown or blank ids are ignored. Returns whether it was registered.</summary>
    public bool Release(string handleId)
    {
        ClientsV2NativeFileEntry? entry;
        lock (_gate)
        {
            if (string.IsNullOrWhiteSpace(handleId) || !_entries.Remove(handleId, out entry))
                return false;
        }

        entry.OnRelease?.Invoke();
        return true;
    }

    /// <summary>Releases every id given and returns how many were registered.</summary>
    public int ReleaseAll(IEnumerable<string> handleIds) => handleIds.Count(Release);

    /// <summary>Bridge error code for a failed open: unknown handle or open failure; null on success.</summary>
    public static string? BridgeErrorCodeForOpen(Result<Stream, string> opened)
    {
        if (opened.IsSuccess)
            return null;

        return opened.DebugCode == UnknownHandleDebugCode
            ? ClientsV2BridgeErrorCodes.FileHandleUnknown
            : ClientsV2BridgeErrorCodes.NativeFileOpenFailed;
    }

    public readonly record struct Registered(string HandleId, string Name, string Mime, long? Size);
}
