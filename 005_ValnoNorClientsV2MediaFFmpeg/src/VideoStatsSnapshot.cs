namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>
/// Per-window counters emitted by <see cref="VideoStatsWindow"/>.
/// </summary>
/// <param name="Captured">Capture callback frames.</param>
/// <param name="Kept">Frames submitted to encoding or written raw.</param>
/// <param name="Encoded">Frames delivered by the backend.</param>
/// <param name="DroppedPacer">Capture frames dropped by FPS mapping.</param>
/// <param name="DroppedQueue">Frames dropped by the encoder queue.</param>
/// <param name="DroppedEncode">Frames dropped when Smooth exceeds its frame budget.</param>
/// <param name="Keyframes">Encoded keyframes.</param>
/// <param name="Bytes">Encoded or raw output bytes.</param>
/// <param name="ElapsedUs">Window duration in microseconds.</param>
internal readonly record struct VideoStatsSnapshot(
    int Captured,
    int Kept,
    int Encoded,
    int DroppedPacer,
    int DroppedQueue,
    int DroppedEncode,
    int Keyframes,
    long Bytes,
    long ElapsedUs)
{
    /// <summary>
    /// Output rate in kilobits per second.
    /// </summary>
    public long Kbps => ElapsedUs <= 0
        ? 0
        : Bytes * 8 * 1000 / ElapsedUs;
}

/// <summary>
/// Two-second stats aggregator for the video media core.
/// </summary>
internal sealed class VideoStatsWindow
{
    /// <summary>
    /// Metrics emission interval in microseconds.
    /// </summary>
    public const long WindowUs = 2_000_000L;
    private long _startUs;
    private bool _started;

    /// <summary>
    /// Capture callback frames.
    /// </summary>
    public int Captured { get; set; }

    /// <summary>
    /// Frames submitted to encoding or written raw.
    /// </summary>
    public int Kept { get; set; }

    /// <summary>
    /// Frames delivered by the backend.
    /// </summary>
    public int Encoded { get; set; }

    /// <summary>
    /// Capture frames dropped by FPS mapping.
    /// </summary>
    public int DroppedPacer { get; set; }

    /// <summary>
    /// Frames dropped by the encoder queue.
    /// </summary>
    public int DroppedQueue { get; set; }

    /// <summary>
    /// Frames dropped by the Smooth frame budget.
    /// </summary>
    public int DroppedEncode { get; set; }

    /// <summary>
    /// Encoded keyframes.
    /// </summary>
    public int Keyframes { get; set; }

    /// <summary>
    /// Encoded or raw output bytes.
    /// </summary>
    public long Bytes { get; set; }

    /// <summary>
    /// Emits one snapshot and resets counters after <see cref="WindowUs"/>.
    /// </summary>
    /// <param name="nowUs">Current monotonic microsecond timestamp.</param>
    /// <param name="snapshot">Produced snapshot when the window completed.</param>
    /// <returns><c>true</c> when <paramref name="snapshot"/> is valid.</returns>
    public bool TryRoll(long nowUs, out VideoStatsSnapshot snapshot)
    {
        snapshot = default;
        // The first call, or a clock that moved backwards, only starts a new window and never
        // emits. Counters kept since the last roll carry into the next window.
        if (!_started || nowUs < _startUs)
        {
            _started = true;
            _startUs = nowUs;
            return false;
        }

        // The snapshot uses the real elapsed time rather than WindowUs, so a late roll still gives
        // a correct Kbps.
        var elapsed = nowUs - _startUs;
        if (elapsed < WindowUs)
        {
            return false;
        }

        snapshot = new VideoStatsSnapshot(
            Captured,
            Kept,
            Encoded,
            DroppedPacer,
            DroppedQueue,
            DroppedEncode,
            Keyframes,
            Bytes,
            elapsed);
        // Counters reset only when a snapshot is emitted, so each frame counts in exactly one
        // window.
        Captured = Kept = Encoded = DroppedPacer = DroppedQueue = DroppedEncode = Keyframes = 0;
        Bytes = 0;
        // The next window starts at this call rather than at the old start plus WindowUs, so late
        // rolls do not pile up into back-to-back windows.
        _startUs = nowUs;
        return true;
    }
}
