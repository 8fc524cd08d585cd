/*
 * Tracks live download jobs by ordinal id, storing each job's CancellationTokenSource so it can be
 * cancelled and later disposed. The number of jobs is capped at MaxLiveJobs. A job is meant to be
 * registered, optionally cancelled, then unregistered.
 */
using PelvaVo.Types;
using System.Collections.Concurrent;

namespace ValnoNor.ClientsV2.ClientLib.DataExport;

public sealed class ClientsV2DownloadJobRegistry
{
    public const int MaxLiveJobs = 64;

    private readonly ConcurrentDictionary<string, CancellationTokenSource> _jobs = new(StringComparer.Ordinal);
    private readonly object _gate = new();

    public int Count => _jobs.Count;

    public VoidResult<string> TryRegister(string downloadId, CancellationTokenSource cts)
    {
        // The lock makes the capacity check and the add one step between registrations. Unregister
        // does not take it, so the count can only fall while the lock is held.
        lock (_gate)
        {
            if (_jobs.Count >= MaxLiveJobs)
            {
                return new VoidResult<string>("Too many in-flight downloads.", 0);
            }

            return _jobs.TryAdd(downloadId, cts)
                ? VoidResult<string>.Success
                : new VoidResult<string>("downloadId is already in use.", 0);
        }
    }

    /// <summary>
    /// Returns false for an unknown id, or when the source was already disposed.
    /// </summary>
    public bool TryCancel(string downloadId)
    {
        if (!_jobs.TryGetValue(downloadId, out var cts))
        {
            return false;
        }

        try
        {
            cts.Cancel();
            return true;
        }
        catch (ObjectDisposedException)
        {
            return false;
        }
    }

    /// <summary>
    /// Removes the entry and disposes its source, so callers must not use that source afterwards.
    /// Unknown ids are ignored.
    /// </summary>
    public void Unregister(string downloadId)
    {
        if (!_jobs.TryRemove(downloadId, out var cts))
        {
            return;
        }

        try
        {
            cts.Dispose();
        }
        catch (ObjectDisposedException)
        {
            // ignored
        }
    }
}
