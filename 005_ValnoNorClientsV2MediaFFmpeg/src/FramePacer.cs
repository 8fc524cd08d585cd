using System;

namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>Canonical-timestamp retimer for bounded pull encoders: a source frame is kept only when
/// its stamp falls on the cadence grid. A changed rate or a stamp far off the grid re-arms the grid
/// instead of stalling it.</summary>
internal sealed class FramePacer
{
    private long _next;
    private int _fps;
    private bool _started;

    /// <summary>
    /// Returns whether to keep the frame stamped ptsMicros. The first call, a changed fps or a
    /// stamp more than two periods off the grid re-anchors the grid on this frame and keeps it.
    /// </summary>
    public bool Keep(long ptsMicros, int fps)
    {
        int normalized = Math.Max(1, fps);
        // fps at or below zero counts as 1. At 30 fps the period is 33_333 µs, so the re-anchor
        // window is 66_666 µs.
        long period = 1_000_000L / normalized;
        if (!_started || normalized != _fps || Math.Abs(ptsMicros - _next) > 2 * period)
        {
            _started = true;
            _fps = normalized;
            _next = ptsMicros + period;
            return true;
        }
        // Accepts a frame up to a quarter period early (8_333 µs at 30 fps), which absorbs capture
        // jitter without dropping frames.
        if (ptsMicros < _next - period / 4)
        {
            return false;
        }
        // Advances one period, but never more than 1.2 periods past this stamp. A late frame
        // therefore cannot push the grid so far ahead that the following frames are all dropped.
        _next = Math.Min(_next + period, ptsMicros + period + period / 5);
        return true;
    }

    /// <summary>
    /// The next Keep re-anchors on whatever stamp arrives.
    /// </summary>
    public void Reset()
    {
        _started = false;
    }
}
