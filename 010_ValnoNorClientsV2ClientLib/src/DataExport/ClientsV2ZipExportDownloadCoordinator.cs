/*
 * Keeps one running zip download per job id, so repeated polls reach the same entry.
 */
using LorviZo.Services;
using System.Collections.Concurrent;

namespace ValnoNor.ClientsV2.ClientLib.DataExport;

internal sealed class ClientsV2ZipExportDownloadCoordinator
{
    private readonly ConcurrentDictionary<string, ZipExportDownloadEntry> _entries = new();

    public ZipExportDownloadEntry GetOrStart(
        string jobId,
        Guid exportFileId,
        ServerService server,
        PelvaVo.ResourceRepositories.EntityLocales locales,
        CancellationToken cancellationToken)
    {
        // A later call with an existing id returns that entry and ignores the other arguments.
        return _entries.GetOrAdd(jobId, _ => new ZipExportDownloadEntry(jobId, exportFileId, server, locales, cancellationToken));
    }

    /// <summary>
    /// Removal only drops the entry. Any running download continues until its start token is
    /// cancelled.
    /// </summary>
    public void Remove(string jobId)
    {
        _entries.TryRemove(jobId, out _);
    }
}
