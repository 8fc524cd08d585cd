using System.Diagnostics;

namespace ValnoNor.ClientsV2.Media.FFmpeg.Capture;

/// <summary>
/// Monotonic microsecond timestamps for captured frames: never repeats and never goes backwards.
/// </summary>
internal sealed class CapturePtsClock
{
    private readonly Stopwatch _clock = Stopwatch.StartNew();
    private long _last;

    public long Next()
    {
        var ticks = _clock.ElapsedTicks;
        var frequency = Stopwatch.Frequency;
        // Splitting into whole seconds and a remainder keeps ticks * 1,000,000 from overflowing;
        // at 10 MHz, 25,000,000 ticks gives 2,000,000 + 500,000 = 2,500,000 µs.
        var micros = ticks / frequency * 1_000_000L + ticks % frequency * 1_000_000L / frequency;
        // Two calls within the same microsecond still get distinct, increasing stamps, such as 500
        // and then 501.
        if (micros <= _last) micros = _last + 1;
        _last = micros;
        return micros;
    }
}
