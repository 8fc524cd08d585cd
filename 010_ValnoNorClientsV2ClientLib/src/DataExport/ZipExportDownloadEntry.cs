/*
 * Downloads an export file on a background task that starts at construction, and exposes progress
 * and the final result to pollers. The state moves from "downloading" to either "completed" or
 * "failed". A progress event updates the byte counts as the download runs. Completion stores a
 * localized file name and the zip bytes as base64. Cancellation and any other exception both end
 * as "failed", each with its own localized message. Every write happens under _gate, and Snapshot
 * reads under it too, so pollers see a consistent set of fields.
 */
using LorviZo.Services;

namespace ValnoNor.ClientsV2.ClientLib.DataExport;

internal sealed class ZipExportDownloadEntry
{
    private readonly PelvaVo.ResourceRepositories.EntityLocales _locales;
    private readonly Task _downloadTask;
    private readonly object _gate = new();

    public string State { get; private set; } = "downloading";

    public ZipExportDownloadEntry(
        string jobId,
        Guid exportFileId,
        ServerService server,
        PelvaVo.ResourceRepositories.EntityLocales locales,
        CancellationToken cancellationToken)
    {
        JobId = jobId;
        _locales = locales;
        // The download begins as soon as the entry is constructed; nothing awaits the stored task.
        _downloadTask = Task.Run(() => RunDownloadAsync(server, exportFileId, cancellationToken));
    }
    public string JobId { get; }
    public long Downloaded { get; private set; }
    public long DownloadTotal { get; private set; }
    public string? Error { get; private set; }
    public string? FileName { get; private set; }
    public string? MimeType { get; private set; }
    public string? Base64 { get; private set; }

    /// <summary>
    /// IsTerminal reads State without the lock; Snapshot provides the locked view.
    /// </summary>
    public bool IsTerminal => State is "completed" or "failed";

    public void Snapshot(out string state, out long downloaded, out long downloadTotal, out string? error, out string? fileName, out string? mimeType, out string? base64)
    {
        lock (_gate)
        {
            state = State;
            downloaded = Downloaded;
            downloadTotal = DownloadTotal;
            error = Error;
            fileName = FileName;
            mimeType = MimeType;
            base64 = Base64;
        }
    }

    private async Task RunDownloadAsync(ServerService server, Guid exportFileId, CancellationToken cancellationToken)
    {
        try
        {
            await using var memory = new MemoryStream();
            var urlResult = await server.GetStrayFileUrlAsync(exportFileId).ConfigureAwait(false);
            if (urlResult.IsError)
            {
                SetFailed(urlResult.Error);
                return;
            }

            using var downloader = new BlobDownloadService(urlResult.Value, memory);
            // When the event reports a null size, DownloadTotal is 0 while Downloaded still
            // advances.
            downloader.ProgressChanged += (size, downloaded, _) =>
            {
                lock (_gate)
                {
                    Downloaded = downloaded;
                    DownloadTotal = size ?? 0;
                }
            };

            await downloader.DownloadAsync(cancellationToken).ConfigureAwait(false);
            // This check turns a download that returned normally after cancellation into a failure
            // instead of a completion.
            cancellationToken.ThrowIfCancellationRequested();

            memory.Position = 0;
            // ToArray copies the whole buffer regardless of Position, so the whole file is held
            // twice while it is converted to base64.
            var bytes = memory.ToArray();
            lock (_gate)
            {
                State = "completed";
                // The file name is formatted from the locales and the local time at completion.
                FileName = ClientsV2DataExportMapper.FormatZipExportFileName(_locales, DateTime.Now);
                MimeType = "application/zip";
                Base64 = Convert.ToBase64String(bytes);
            }
        }
        catch (OperationCanceledException)
        {
            SetFailed(_locales.OperationCancelled);
        }
        catch (Exception)
        {
            SetFailed(_locales.CouldNotDownloadFile);
        }
    }

    private void SetFailed(string error)
    {
        lock (_gate)
        {
            State = "failed";
            Error = error;
        }
    }
}
