/*
 * Turns byte-progress reports into office.drive.fetchContent.progress push events on the UI event
 * hub for one fetch id. Its Report signature matches the progress argument of FetchAndStoreAsync.
 * Report throttles "downloading" events. PublishTerminalCompleted and PublishTerminalFailed each
 * emit one final event, and after that every later call is ignored. All state is guarded by _gate,
 * so reports and terminal calls may arrive from different threads.
 */
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.UiBridge;

namespace ValnoNor.ClientsV2.ClientLib.Office;

/// <summary>
/// Publishes <c>office.drive.fetchContent.progress</c> push events for one fetch id.
/// </summary>
internal sealed class DriveFetchContentProgressPublisher : IProgress<(long BytesRead, long? TotalBytes)>
{
    private static readonly TimeSpan MinInterval = TimeSpan.FromMilliseconds(200);
    private const double MinPercentDelta = 2.0;

    private readonly ClientsV2UiEventHub _hub;
    private readonly string _fetchId;
    private readonly string _fileId;
    private readonly string _fileName;
    private readonly object _gate = new();
    private bool _terminalPublished;
    /// <summary>
    /// -1 means nothing has been published yet, which forces the first report through and lets the
    /// failure event fall back to zero bytes.
    /// </summary>
    private long _lastPublishedBytes = -1;
    private DateTime _lastPublishedUtc = DateTime.MinValue;

    public DriveFetchContentProgressPublisher(ClientsV2UiEventHub hub, string fetchId, string fileId, string fileName)
    {
        _hub = hub;
        _fetchId = fetchId;
        _fileId = fileId;
        _fileName = fileName;
    }

    public void Report((long BytesRead, long? TotalBytes) value)
    {
        lock (_gate)
        {
            // Once a terminal event is out, late progress reports are dropped, so listeners never
            // see "downloading" after "completed" or "failed".
            if (_terminalPublished)
            {
                return;
            }
            if (!ShouldPublish(value.BytesRead, value.TotalBytes))
            {
                return;
            }
            PublishUnlocked("downloading", value.BytesRead, value.TotalBytes, null);
        }
    }

    public void PublishTerminalCompleted(long bytesReceived)
    {
        lock (_gate)
        {
            if (_terminalPublished)
            {
                return;
            }
            _terminalPublished = true;
            // The completed event reports the received byte count as the total as well, giving
            // listeners a full 100%.
            PublishUnlocked("completed", bytesReceived, bytesReceived, null);
        }
    }

    public void PublishTerminalFailed(string error)
    {
        lock (_gate)
        {
            if (_terminalPublished)
            {
                return;
            }
            _terminalPublished = true;
            // A failure reports the last published byte count, not the true amount read, clamped
            // from -1 to 0 when nothing was published.
            var bytes = Math.Max(0L, _lastPublishedBytes);
            PublishUnlocked("failed", bytes, null, error);
        }
    }

    /// <summary>
    /// Publishes the first report, any report at least 200 ms after the previous one, or one that
    /// moved at least two percentage points. For example, with a total of 1,000,000 bytes and
    /// 100,000 last published, 115,000 inside 200 ms is skipped but 120,000 is sent.
    /// </summary>
    private bool ShouldPublish(long bytesRead, long? totalBytes)
    {
        if (_lastPublishedBytes < 0)
        {
            return true;
        }
        if (DateTime.UtcNow - _lastPublishedUtc >= MinInterval)
        {
            return true;
        }
        if (totalBytes is > 0)
        {
            var percent = 100.0 * _lastPublishedBytes / totalBytes.Value;
            var nextPercent = 100.0 * bytesRead / totalBytes.Value;
            return nextPercent - percent >= MinPercentDelta;
        }
        // With an unknown or zero total, only the time rule can let a report through.
        return false;
    }

    private void PublishUnlocked(string status, long bytesReceived, long? totalBytes, string error)
    {
        // Must be called while holding _gate, since it updates the throttle state read by
        // ShouldPublish.
        _lastPublishedBytes = bytesReceived;
        _lastPublishedUtc = DateTime.UtcNow;
        _hub.Publish(new BridgePushMessage(
            "office.drive.fetchContent.progress",
            System.Text.Json.JsonSerializer.SerializeToElement(
                new
                {
                    fetchId = _fetchId,
                    fileId = _fileId,
                    fileName = _fileName,
                    bytesReceived,
                    totalBytes,
                    status,
                    error,
                },
                ClientsV2BridgeJson.Options),
            null));
    }
}
