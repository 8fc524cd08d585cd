/*
 * Pushes frames through one already opened encoder session at a fixed target size. Each Encode
 * rejects frames of any other size, asks KeyframePolicy whether to force a keyframe, times the
 * session call, and counts successes. Stats merges these counters with the session's packet
 * counters. The instance owns the session, and Dispose disposes it.
 */
using System.Diagnostics;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>
/// Direct video encoder: pushes one frame through the opened session and returns its result.
/// </summary>
internal sealed class DirectVideoEncoder : IDesktopVideoEncoder, IDisposable
{
    private readonly IEncoderSession _session;
    private readonly VideoEncoderOpenRequest _request;
    /// <summary>
    /// Set by RequestKeyframe and passed by reference, together with _lastForcedPts, to
    /// KeyframePolicy.Consume, which may update both.
    /// </summary>
    private bool _force;
    private long _frames;
    private double _lastMs;
    private long _lastForcedPts = -1;

    public DirectVideoEncoder(EncoderCandidate candidate, VideoEncoderOpenRequest request,
        IEncoderSession session)
    {
        EncoderClass = candidate.EncoderClass;
        EncoderName = candidate.Name;
        Tier = EncoderTierMap.TierOf(candidate);
        // Only software encoders carry a user-facing indicator; all others leave it null.
        Indicator = candidate.EncoderClass == VideoEncoderClass.Software
            ? "Video: software encoding (higher CPU)" : null;
        _request = request;
        _session = session;
    }

    public VideoEncoderClass EncoderClass { get; }

    public string EncoderName { get; }

    public EncoderTier Tier { get; }

    // The tier is pinned at open, so there is no downshift to announce.
    public event EventHandler<EncoderTierChange>? TierChanged
    {
        add { }
        remove { }
    }

    public string? Indicator { get; }

    public VideoEncoderStats Stats
    {
        get
        {
            // The session's counters are read on each access and combined with this wrapper's own
            // frame and timing counters.
            var raw = _session.Stats;
            return new VideoEncoderStats
            {
                FramesEncoded = _frames,
                LastEncodeMilliseconds = _lastMs,
                TargetWidth = _request.Width,
                TargetHeight = _request.Height,
                TargetFramesPerSecond = _request.FramesPerSecond,
                TargetBitrateBps = _request.BitrateBps,
                EncoderName = EncoderName,
                EncoderClass = EncoderClass,
                OversizePackets = raw.OversizePackets,
                WithheldPackets = raw.WithheldPackets,
            };
        }
    }

    public void RequestKeyframe()
    {
        _force = true;
    }

    public Result<EncodedVideoFrame, string> Encode(VideoFrameBuffer frame)
    {
        // Frames must match the open-time size exactly: a 1920x1080 frame on a 1280x720 encoder
        // returns error 16214 without touching the session or the counters.
        if (frame.Width != _request.Width || frame.Height != _request.Height)
        {
            return new Result<EncodedVideoFrame, string>(
                "Video frame is " + frame.Width + "x" + frame.Height
                + " but encoder target is " + _request.Width + "x" + _request.Height + ".", 16214);
        }

        var forceKey = KeyframePolicy.Consume(ref _force, ref _lastForcedPts, frame.PtsMicros);

        var started = Stopwatch.StartNew();
        var encoded = _session.Encode(frame, forceKey);
        started.Stop();
        // Timing is recorded even for failed encodes, while _frames counts only successes.
        _lastMs = started.Elapsed.TotalMilliseconds;
        if (encoded.IsSuccess) _frames++;
        return encoded;
    }

    public void Dispose()
    {
        _session.Dispose();
    }
}
