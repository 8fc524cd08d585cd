using System.Diagnostics;
using ValnoNor.ClientsV2.ClientLib.Media;
using ValnoNor.ClientsV2.Media.FFmpeg;
using ValnoNor.ClientsV2.Media.FFmpeg.Capture;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.Media.Capture;

public sealed partial class FfmpegNativeVideoSource
{
    /// <summary>
    /// Resolves the source, opens the encoder at the target size, then the capture in the pixel format that encoder
    /// consumes, and starts the encode loop.
    /// </summary>
    public Task<Result<INativeVideoStream, string>> OpenAsync(NativeVideoOpenRequest request,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        var totalStarted = Stopwatch.GetTimestamp();
        var prepared = _catalog.Prepare(request.SourceId);
        var prepareMs = ElapsedMs(totalStarted);
        if (prepared.IsError)
            return Task.FromResult(Fail(prepared.Error, prepared.DebugCode));
        // Without the FFmpeg libraries no encoder opens: answered as the capture source answers it.
        if (!FfmpegNativeLibrary.CaptureAvailable)
            return Task.FromResult(Fail(MapEncoder(FfmpegNativeLibrary.AbsenceReason, 16210), 16210));
        var kind = prepared.Value.Kind;
        var target = new VideoSize(Even(request.Width), Even(request.Height));
        // A screen with a known monitor rectangle starts at its resolved size; otherwise the first
        // frame's size retargets the encoder.
        if (kind == CaptureFormatKind.Screen && prepared.Value.Geometry.Width > 0)
        {
            var screen = ResolveScreenSize(request, prepared.Value.Geometry);
            if (screen.IsError)
                return Task.FromResult(Fail(screen.Error, screen.DebugCode));
            target = screen.Value;
        }

        var encoderStarted = Stopwatch.GetTimestamp();
        var encoder = _encoders.OpenVideo(new VideoEncoderOpenRequest
        {
            Width = target.Width,
            Height = target.Height,
            FramesPerSecond = request.Fps,
            BitrateBps = EncodeBitrate(request.BitrateBps, request.BitrateCeilingBps,
                request.Resolution is not null, target, request.Fps),
            Source = kind == CaptureFormatKind.Camera ? VideoSourceKind.Webcam : VideoSourceKind.Screen,
            KeyframeIntervalMaxSeconds = request.KeyframeIntervalMaxS,
            LogicalCores = Environment.ProcessorCount,
            PreferredEncoder = request.PreferredEncoder,
            Mode = VideoModeParser.Parse(request.VideoMode)
        }, request.AllowedCodecs, out var trace);
        var encoderMs = ElapsedMs(encoderStarted);
        if (encoder.IsError)
            return Task.FromResult(Fail(MapEncoder(encoder.Error, encoder.DebugCode), encoder.DebugCode));

        var captureStarted = Stopwatch.GetTimestamp();
        var lease = _catalog.OpenForEncode(prepared.Value,
            encoder.Value.Tier == EncoderTier.Vp8Software ? VideoPixelFormat.I420 : VideoPixelFormat.Nv12,
            target.Width, target.Height, request.Fps);
        var captureMs = ElapsedMs(captureStarted);
        if (lease.IsError)
        {
            encoder.Value.Dispose();
            return Task.FromResult(Fail(lease.Error, lease.DebugCode));
        }

        var stream = new EncodeStream(_logger, _catalog, _encoders, encoder.Value, lease.Value, request, kind, target);
        stream.Start();
        LogOpen(kind.ToString(), prepareMs, encoderMs, captureMs, ElapsedMs(totalStarted), trace.Cached,
            trace.Encoder, trace.Attempts);
        return Task.FromResult(Result<INativeVideoStream, string>.AsValue(stream));
    }

    /// <summary>
    /// The screen size for the request's resolution mode: the monitor rectangle in native mode, fitted inside the
    /// request's capability box when capped.
    /// </summary>
    private static Result<VideoSize, string> ResolveScreenSize(NativeVideoOpenRequest request, CaptureGeometry physical)
    {
        if (!Enum.IsDefined(request.ResolutionMode))
            return Result<VideoSize, string>.AsError("CaptureResolutionModeUnsupported", 16218);
        var resolved = ScreenCaptureResolution.Resolve(request.ResolutionMode, physical,
            new ScreenCaptureResolutionCap(request.CapMaxWidth, request.CapMaxHeight));
        return resolved.IsError
            ? Result<VideoSize, string>.AsError(resolved.Error, resolved.DebugCode)
            : Result<VideoSize, string>.AsValue(new VideoSize(resolved.Value.Width, resolved.Value.Height));
    }

    internal sealed partial class EncodeStream
    {
        /// <summary>
        /// The rate a live reopen opens at: the requested rate under the effective ceiling, held to the ladder's
        /// target for the geometry when a resolution tier was requested.
        /// </summary>
        private int LiveBitrate(int bitrateBps, VideoSize size, int fps) =>
            EncodeBitrate(bitrateBps, EffectiveCeiling(_request.BitrateCeilingBps), _request.Resolution is not null,
                size, fps);
    }
}
