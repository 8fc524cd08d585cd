/*
 * Wraps one VP8 encoder session and lowers its output when encoding is too slow. Each frame is
 * checked against the current target size, given any pending keyframe request once the spacing
 * allows, and timed around the session encode. Every timing goes into a window that is judged
 * against the frame budget. When the window is over budget, the next lower rung from Vp8Profile is
 * opened through the probe and swapped in only if the open succeeds. Stats merge this wrapper's
 * own counters with the inner session's packet counts.
 */
using System.Diagnostics;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>
/// <see cref="IDesktopVideoEncoder"/> for the VP8 software fallback. It steps down its own ladder
/// when measured encode time stays over the frame budget.
///
/// The VP8 session is recreated on a downgrade, because VP8 has no mid-stream geometry change.
/// </summary>
internal sealed class AdaptiveVp8Encoder : IDesktopVideoEncoder
{
    private readonly VideoEncoderOpenRequest _request;
    private readonly IEncoderProbe _probe;
    private readonly EncoderCandidate _candidate;
    private IEncoderSession _session;
    private Vp8Target _target;
    /// <summary>
    /// Pending keyframe request; only KeyframePolicy clears it, and only once the one-second
    /// spacing allows.
    /// </summary>
    private bool _force;
    private long _frames;
    private double _lastMs;
    private readonly EncodeTimeWindow _window = new();
    /// <summary>
    /// -1 means no keyframe has been forced yet, so the first request is honoured at once.
    /// </summary>
    private long _lastForcedPts = -1;

    public AdaptiveVp8Encoder(EncoderCandidate candidate, VideoEncoderOpenRequest request, Vp8Target target, IEncoderSession session, IEncoderProbe probe)
    {
        EncoderName = candidate.Name;
        _candidate = candidate;
        _request = request;
        _target = target;
        _session = session;
        _probe = probe;
    }

    public VideoEncoderClass EncoderClass => VideoEncoderClass.Software;
    public string EncoderName { get; }
    public EncoderTier Tier => EncoderTier.Vp8Software;
    public event EventHandler<EncoderTierChange>? TierChanged { add { } remove { } }
    public string Indicator => "Video: software encoding (higher CPU)";

    public VideoEncoderStats Stats
    {
        get
        {
            var inner = _session.Stats;
            return new VideoEncoderStats
            {
                FramesEncoded = _frames,
                LastEncodeMilliseconds = _lastMs,
                TargetWidth = _target.Width,
                TargetHeight = _target.Height,
                TargetFramesPerSecond = _target.FramesPerSecond,
                TargetBitrateBps = _target.BitrateBps,
                EncoderName = EncoderName,
                EncoderClass = EncoderClass,
                OversizePackets = inner.OversizePackets,
                WithheldPackets = inner.WithheldPackets,
            };
        }
    }

    public void RequestKeyframe() => _force = true;

    /// <summary>Encode one frame. Error when the frame geometry does not match the committed output.</summary>
    public Result<EncodedVideoFrame, string> Encode(VideoFrameBuffer frame)
    {
        // The target shrinks on a downgrade, so frames still at the old size are rejected from
        // then on.
        if (frame.Width != _target.Width || frame.Height != _target.Height)
        {
            return new Result<EncodedVideoFrame, string>(
                $"Video frame is {frame.Width}x{frame.Height} but VP8 target is {_target.Width}x{_target.Height}.",
                16214);
        }

        bool force = KeyframePolicy.Consume(ref _force, ref _lastForcedPts, frame.PtsMicros);
        var watch = Stopwatch.StartNew();
        var result = _session.Encode(frame, force);
        watch.Stop();

        // Failed encodes are timed and fed to the window too, but only successes count as encoded
        // frames.
        _lastMs = watch.Elapsed.TotalMilliseconds;
        if (result.IsSuccess)
        {
            _frames++;
        }

        ConsiderDowngrade(_lastMs, DateTimeOffset.UtcNow);
        return result;
    }

    /// <summary>Record one sample and reseat the session when the recent window is over budget.</summary>
    internal bool ConsiderDowngrade(double encodeMilliseconds, DateTimeOffset now)
    {
        // At 30 fps the budget is 1000/30 ≈ 33.3 ms per frame; a zero or negative rate gives a
        // budget of 0.
        double frameBudgetMilliseconds = _target.FramesPerSecond <= 0 ? 0 : 1000.0 / _target.FramesPerSecond;
        _window.Record(encodeMilliseconds, frameBudgetMilliseconds, now);
        if (!_window.OverBudget)
        {
            return false;
        }

        // Null means there is no lower rung, so encoding stays at the current target.
        var step = Vp8Profile.Downgrade(_target);
        if (step is not { } next)
        {
            return false;
        }

        if (!TryApplyDowngrade(next))
        {
            return false;
        }

        // Cleared so that samples from the old session cannot trigger a second step right after
        // the switch.
        _window.Clear();
        return true;
    }

    private bool TryApplyDowngrade(Vp8Target next)
    {
        // Built from the original open request each time, with only picture, rate, bitrate and
        // cpu-used replaced.
        var request = _request
            .WithPicture(next.Width, next.Height, next.FramesPerSecond, next.BitrateBps)
            .WithVp8CpuUsed(next.CpuUsed);
        var opened = _probe.TryOpen(_candidate, request);
        if (opened.IsError)
        {
            // Keep encoding at the current output; the next over-budget window retries the same rung.
            return false;
        }

        // The old session is disposed only after the new one opens, so a failed open leaves
        // encoding untouched.
        _session.Dispose();
        _session = opened.Value!;
        _target = next;
        return true;
    }

    public void Dispose() => _session.Dispose();
}
