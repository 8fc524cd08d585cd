using PelvaVo.Types;
using ValnoNor.ClientsV2.ClientLib.Logging;

namespace ValnoNor.ClientsV2.ClientLib.Native;

/// <summary>
/// Scoped grants opened by the save picker stay alive until a write or an abandonment.
/// </summary>
public sealed class ClientsV2SecurityScopedGrantRegistry
{
    /// <summary>
    /// Upper bound on grants held at once; the oldest is ended when a ninth is added.
    /// </summary>
    internal const int MaxHeld = 8;
    private readonly object _gate = new();
    private readonly List<HeldGrant> _held = new();
    private readonly ICtLogger _logger;

    public static ClientsV2SecurityScopedGrantRegistry Default { get; } =
        new(new ClientsV2NativeCtLogger());

    internal ClientsV2SecurityScopedGrantRegistry(ICtLogger logger)
    {
        _logger = logger;
    }

    /// <summary>
    /// Holds the grant the save picker opened and hands back the bookmark naming it.
    /// </summary>
    /// <remarks>
    /// When a grant starts but no bookmark can be created, the grant is ended here.
    /// </remarks>
    public string? HoldPicked(
        Func<bool> start,
        Func<byte[]?> createBookmark,
        Action stop)
    {
        string bookmark;
        HeldGrant? replaced = null;
        HeldGrant? evicted = null;

        // start, createBookmark and stop run inside the lock, so a slow callback blocks every
        // other grant operation.
        lock (_gate)
        {
            bool started = start();
            bool retained = false;
            try
            {
                byte[]? data = createBookmark();
                if (data is not { Length: > 0 })
                {
                    // The finally block still runs here and ends a grant that started but has no
                    // bookmark to name it.
                    return null;
                }

                bookmark = ClientsV2IosSaveBookmark.Encode(data);
                // A bookmark is still returned when start failed; only the grant tracking is
                // skipped.
                if (!started)
                {
                    // Nothing was started, so there is no grant to hold.
                    return bookmark;
                }

                // A second pick yielding the same bookmark replaces the earlier entry, whose grant
                // is ended below outside the lock.
                replaced = RemoveHeld(bookmark);
                _held.Add(new HeldGrant(bookmark, stop));
                // Set before the eviction check so the finally block never ends the grant just
                // stored.
                retained = true;
                if (_held.Count > MaxHeld)
                {
                    // _held is in insertion order, so index 0 is the oldest grant.
                    evicted = _held[0];
                    _held.RemoveAt(0);
                }
            }
            finally
            {
                if (started && !retained)
                {
                    stop();
                }
            }
        }

        // Replaced and evicted grants are stopped after the lock is released so their stop
        // callbacks never run under _gate.
        replaced?.Stop();
        if (replaced is not null)
        {
            LogReleased("replaced");
        }

        evicted?.Stop();
        if (evicted is not null)
        {
            LogReleased("evicted");
        }

        _logger.LogDebugLazy(
            static () => "save pick grant held",
            eventName: "clientsv2.native.files.savepick.grant.held",
            dataLazy: static () => new Dictionary<string, object?>
            {
                ["command"] = "native.files.savePick",
            });

        return bookmark;
    }

    /// <summary>
    /// Removes the held grant behind the bookmark and hands back its stop action, if one is held.
    /// </summary>
    public Action? Take(string savePath)
    {
        lock (_gate)
        {
            HeldGrant? grant = RemoveHeld(savePath);
            // Ownership of the stop action passes to the caller, who must invoke it; the registry
            // no longer tracks the grant.
            return grant is null ? null : grant.Stop;
        }
    }

    /// <summary>
    /// Ends the grant when the save picker opened it but no write followed.
    /// </summary>
    public void Release(string savePath)
    {
        Action? stop = Take(savePath);
        if (stop is null)
        {
            return;
        }

        stop();
        LogReleased("abandoned");
    }

    private HeldGrant? RemoveHeld(string savePath)
    {
        // Bookmarks match exactly and case-sensitively.
        int index = _held.FindIndex(grant => string.Equals(grant.SavePath, savePath, StringComparison.Ordinal));
        if (index < 0)
        {
            return null;
        }

        HeldGrant grant = _held[index];
        _held.RemoveAt(index);
        return grant;
    }

    private void LogReleased(string reason)
    {
        _logger.LogDebugLazy(
            static () => "save pick grant released",
            eventName: "clientsv2.native.files.savepick.grant.released",
            dataLazy: () => new Dictionary<string, object?>
            {
                ["command"] = "native.files.savePick",
                ["reason"] = reason,
            });
    }

    private sealed class HeldGrant
    {
        private readonly Action _stop;
        private int _stopped;

        public HeldGrant(string savePath, Action stop)
        {
            _stop = stop;
            SavePath = savePath;
        }

        public string SavePath { get; }

        public void Stop()
        {
            // Guards against running the stop action twice when Stop is called more than once,
            // including from different threads.
            if (Interlocked.Exchange(ref _stopped, 1) == 0)
            {
                _stop();
            }
        }
    }
}
