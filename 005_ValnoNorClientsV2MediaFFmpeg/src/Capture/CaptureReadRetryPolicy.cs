namespace ValnoNor.ClientsV2.Media.FFmpeg.Capture;

/// <summary>
/// Decides whether a capture read that returned <c>EAGAIN</c> may retry, and how the incident is logged.
/// </summary>
/// <remarks>
/// <para>
/// <c>EAGAIN</c> on a capture read is the API's own "no data yet" signal, so retrying is the documented behavior.
/// The policy bounds it: a limited number of consecutive failures, a limited stall time, a short backoff, and
/// rate-limited logging.
/// </para>
/// <para>
/// Only <c>gdigrab</c> retries; on every other backend one failed read still ends the source.
/// </para>
/// </remarks>
public sealed class CaptureReadRetryPolicy(TimeProvider clock)
{
    /// <summary>Consecutive failures tolerated before the source is declared ended.</summary>
    public const int MaxConsecutiveFailures = 10;

    /// <summary>A stall lasting longer than this ends the source, however few failures it counted.</summary>
    public static readonly TimeSpan FailureWindow = TimeSpan.FromSeconds(2);

    /// <summary>At most one diagnostic per interval while failures are in progress.</summary>
    public static readonly TimeSpan LogInterval = TimeSpan.FromSeconds(1);

    private int _consecutive;
    private DateTimeOffset _windowStart;
    private DateTimeOffset _lastLog;

    /// <summary>True only for <c>gdigrab</c>, whose <c>EAGAIN</c> is a transient grab-not-ready signal.</summary>
    public static bool RetriesFormat(string captureFormat) => string.Equals(captureFormat, "gdigrab", StringComparison.Ordinal);

    /// <summary>
    /// Records a failed read and decides what to do. On retry the caller waits <see cref="Decision.Delay" /> before
    /// polling again; otherwise the source fails.
    /// </summary>
    public Decision OnFailure()
    {
        var now = clock.GetUtcNow();
        // The stall window opens on the first failure after a success, not on each failure.
        if (_consecutive is 0) _windowStart = now;
        _consecutive++;

        // The tenth consecutive failure or a stall longer than 2s ends the source, whichever comes
        // first.
        if (_consecutive >= MaxConsecutiveFailures || now - _windowStart > FailureWindow) return new(Retry: false, Delay: TimeSpan.Zero, _consecutive, EmitLog: false);

        // A default value means nothing was logged in this stall, so its first failure always
        // logs.
        var log = _lastLog == default || now - _lastLog >= LogInterval;
        if (log) _lastLog = now;
        return new Decision(Retry: true, Delay: DelayFor(_consecutive), _consecutive, log);
    }

    /// <summary>
    /// A successful read ends the stall. Clears the counter <em>and</em> the log clock together: otherwise a later
    /// stall inside <see cref="LogInterval" /> of an earlier one logs nothing.
    /// </summary>
    public void OnSuccess()
    {
        _consecutive = 0;
        _lastLog = default;
    }

    /// <summary>100, 200, then 400ms.</summary>
    private static TimeSpan DelayFor(int consecutive)
    {
        var shift = consecutive - 1;
        if (shift > 2) shift = 2;
        // Failures 1, 2 and 3 or more give a shift of 0, 1 and 2, that is 100, 200 and 400ms.
        return TimeSpan.FromMilliseconds(100 << shift);
    }

    public readonly record struct Decision(bool Retry, TimeSpan Delay, int Consecutive, bool EmitLog);
}
