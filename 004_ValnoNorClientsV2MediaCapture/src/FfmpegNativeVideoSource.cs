using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading.Channels;
using ValnoNor.ClientsV2.ClientLib.Media;
using ValnoNor.ClientsV2.Media.FFmpeg;
using ValnoNor.ClientsV2.Media.FFmpeg.Capture;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.Media.Capture;

public sealed partial class FfmpegNativeVideoSource : INativeVideoSource, IDisposable
{
    private readonly ICtLogger _logger;
    private readonly DesktopMediaEncoderFactory _encoders;
    private readonly FfmpegCaptureCatalog _catalog;

    public FfmpegNativeVideoSource(ICtLogger logger)
        : this(logger, new DesktopMediaEncoderFactory(logger), new FfmpegCaptureCatalog(logger))
    {
    }

    public FfmpegNativeVideoSource(ICtLogger logger, DesktopMediaEncoderFactory encoders,
        FfmpegCaptureCatalog catalog)
    {
        _logger = logger;
        _encoders = encoders;
        _catalog = catalog;
        // The catalog warms the encoders up once the sources are known.
        _catalog.BindEncoderWarmUp(_encoders.WarmUp);
    }

    public FfmpegCaptureCatalog Catalog => _catalog;

    // Open metrics go to the service log regardless of debug mode: they are the only way to
    // see where a start stalled when the device and display stream loggers are off.
    private void LogOpen(
        string kind,
        long prepareMs,
        long encoderMs,
        long captureMs,
        long totalMs,
        bool encoderCached,
        string encoder,
        string attempts)
    {
        _logger.LogInfo(
            "Native video open timing",
            data: new Dictionary<string, object>
            {
                ["kind"] = kind,
                ["prepareMs"] = prepareMs,
                ["encoderMs"] = encoderMs,
                ["captureMs"] = captureMs,
                ["totalMs"] = totalMs,
                ["encoderCached"] = encoderCached,
                ["encoder"] = encoder,
                ["attempts"] = attempts
            },
            eventName: "media.ffmpeg.open.timing");
    }

    private static long ElapsedMs(long started) =>
        (long)Stopwatch.GetElapsedTime(started).TotalMilliseconds;

    public void Dispose() => _catalog.Dispose();

    private static Result<INativeVideoStream, string> Fail(string error, int debugCode) =>
        Result<INativeVideoStream, string>.AsError(
            error is "BackendMissing" or "NoVideoEncoder" or "DeviceNotFound" or "SourceNotFound"
                or "InvalidRequest" or "CameraAccessDenied" or "ScreenAccessDenied"
                or "DisplayUnavailable" or "DeviceBusy" or "CameraFormatUnsupported"
                or "WindowUnavailable" or "CaptureResolutionModeUnsupported"
                or "EncoderDimensionRejected"
                ? error
                : error.Contains("I/O error", StringComparison.Ordinal) ||
                  error.Contains("Input/output error", StringComparison.OrdinalIgnoreCase)
                    ? "CameraFormatUnsupported"
                : error.Contains("not found", StringComparison.OrdinalIgnoreCase)
                    ? "SourceNotFound"
                    : "InvalidRequest",
            debugCode);

    private static string MapEncoder(string error, int debugCode)
    {
        // Code 16210 is split by its text, so a missing FFmpeg install is reported as
        // BackendMissing and not as NoVideoEncoder.
        if (debugCode == 16210 &&
            error.Contains("FFmpeg binaries not present", StringComparison.Ordinal))
        {
            return "BackendMissing";
        }
        if (debugCode == 16210)
        {
            return "NoVideoEncoder"; // Software fallback failure only; declined hardware is tiered.
        }
        // The encoder declined the frame size at open, when the source box is outside the
        // encoder's limits.
        if (debugCode == 16214 &&
            error.Contains("picture", StringComparison.OrdinalIgnoreCase))
        {
            return "EncoderDimensionRejected";
        }
        // Any other error text is returned unchanged for Fail to classify.
        return error;
    }

    // Libx264 and NVENC take an even geometry; the software BGRA0/BGR0 units emit odd sources
    // as-is. An odd live request is rounded down rather than rejected so a scaled display still
    // opens on hardware.
    private static int Even(int value) => value > 0 ? value - (value & 1) : value;

    // Operator ceiling: clamp a computed bitrate under the effective (most restrictive)
    // limit. No overhead factor is applied.
    private static int ApplyCeiling(int bitrateBps, int? ceiling)
    {
        // A null, zero or negative ceiling leaves the bitrate unchanged. Otherwise it is capped:
        // 3,000,000 under a 2,000,000 ceiling gives 2,000,000.
        if (ceiling is not > 0)
        {
            return bitrateBps;
        }
        return Math.Min(bitrateBps, ceiling.Value);
    }

    // Bitrate for an encode at the given geometry and rate: the requested rate under the
    // ceiling, or, on the ladder, no more than the ladder's target for that geometry.
    private static int EncodeBitrate(int requestedBps, int? ceiling, bool ladder,
        VideoSize size, int fps)
    {
        if (!ladder)
        {
            return ApplyCeiling(requestedBps, ceiling);
        }
        // The ceiling is applied twice on the ladder: once inside the ladder's target and once on
        // the result. The rate is never above the requested rate or the ceiling.
        return ApplyCeiling(
            Math.Min(requestedBps, VideoBitrateLadder.TargetBps(size.Width,
                size.Height, fps, ceiling)),
            ceiling);
    }

    // The rate a live reopen opens at: the current rate, else the open rate. A spinner's
    // rate is clamped between 1 and 60.
    private static int ModeFps(string videoMode, int openFps, int currentFps)
    {
        // floor is the open rate when it is set, else the encoder's current rate.
        var floor = openFps > 0 ? openFps : currentFps;
        if (VideoModeParser.Parse(videoMode) == VideoMode.Ultrafast)
        {
            // Spinner mode uses the open rate clamped to 1..60. An open rate of 0 with a current
            // rate of 90 gives 60.
            return Math.Min(60, Math.Max(1, floor));
        }
        // Other modes prefer the encoder's current rate. Only when that is zero do they fall back
        // to the open rate.
        return currentFps > 0 ? currentFps : floor;
    }

    internal sealed partial class EncodeStream : INativeVideoStream, IAsyncDisposable
        {
            private readonly ICtLogger _logger;
            private readonly FfmpegCaptureCatalog _catalog;
            private readonly DesktopMediaEncoderFactory _encoders;
            /// <summary>
            /// Bounded to 16 packets with one reader and one writer. Only the encode loop writes
            /// packets, through Offer.
            /// </summary>
            private readonly Channel<NativeEncodedPacket> _packets =
                Channel.CreateBounded<NativeEncodedPacket>(new BoundedChannelOptions(16)
                {
                    FullMode = BoundedChannelFullMode.Wait,
                    SingleReader = true,
                    SingleWriter = true
                });
            /// <summary>
            /// Unbounded with several writers: the loop, switches, reopens and encoder tier
            /// callbacks all post events here.
            /// </summary>
            private readonly Channel<NativeVideoEvent> _events =
                Channel.CreateUnbounded<NativeVideoEvent>(new UnboundedChannelOptions
                {
                    SingleReader = true,
                    SingleWriter = false
                });
            private readonly CancellationTokenSource _cts = new();
            private readonly object _gate = new();
            private readonly object _encodeGate = new();
            // Serializes live reopens inside this stream and records the newest remote intent.
            // Requests that arrive while a reopen runs are coalesced into one more pass.
            private readonly object _reopenSlot = new();
            private NativeVideoOpenRequest _request;
            private readonly CaptureFormatKind _kind;
            private readonly FramePacer _pacer = new();
            private int _switchGate;
            private int _reopenBusy;
            private int _reopenPending;
            private int _pendingBitrateBps;
            private int _pendingHasTarget;
            private int _pendingTargetWidth;
            private int _pendingTargetHeight;
            private int _pendingReason;
            private IDesktopVideoEncoder _encoder;
            private CaptureSessionLease _lease;
            private NativeEncoderInfo _info;
            private int _discontinuity;
            private long _lastResizeUs = -1;
            /// <summary>
            /// Volatile because the loop reads it without a lock while SwitchPrepared bumps it.
            /// </summary>
            private volatile int _generation;   // bumps on every live source swap
            private volatile int _reopenGeneration;
            private int _seenGeneration = -1;
            private int _disposed;
            private int _forceNextKeyframe;
            private int _pacedGeneration;
            private readonly VideoStatsWindow _stats = new();
            // Keyframe-late state: after a queue drop, delta packets are shed until the next
            // keyframe the encoder emits.
            private int _skipToKeyframe;
            private int _idlePolls;
            internal int IdlePolls => Volatile.Read(ref _idlePolls);
            private long _frameErrorTicks;
            private bool _hasAppliedTarget;
            private int _appliedWidth;
            private int _appliedHeight;
            private VideoPixelFormat _appliedFormat;
            // Negotiated geometry: the box every source aspect is fitted into. The hard max is
            // the capability maximum when a resolution was requested, else the request size.
            private VideoSize _box;
            // The consumer's encode size, pinned through the whole stream's life. A reopen
            // always restores it (portrait and edge cases normalize, never redefine it).
            private VideoSize _requestedTarget;
            // Resize debounce: geometry must hold for ResizeStableUs before the open, and the
            // open is then rate-limited and backed off after failure rather than
            // retried every frame into the same failing allocation.
            private VideoSize? _pendingSize;
            private long _pendingSinceUs;
            private long _resizeBackoffUntilUs;
            private const long ResizeStableUs = 300_000;
            private const long ResizeMinIntervalUs = 1_000_000;
            private const long ResizeBackoffUs = 5_000_000;
            // Last observed source size and its capture timestamp.
            private VideoSize? _lastFrameSize;
            private long _lastFramePts;
            private volatile int _requestedBitrateBps;
            private SwsBufferScale? _scaler;
            private long _scaleWindowStart;
            private long _scaleMsSum;
            private int _scaleSamples;
            // Monitor drop counter is cumulative; the diag line reports interval deltas.
            private long _captureDropsSeen;
            private Task? _loop;
            // Operator bitrate ceiling set live; null leaves only the open request's limit.
            private int? _bitrateCeilingBps;

            internal EncodeStream(ICtLogger logger, FfmpegCaptureCatalog catalog,
                DesktopMediaEncoderFactory encoders,
                IDesktopVideoEncoder encoder, CaptureSessionLease lease,
                NativeVideoOpenRequest request, CaptureFormatKind kind,
                VideoSize? requestedTarget = null)
            {
                _logger = logger;
                _catalog = catalog;
                _encoders = encoders;
                _encoder = encoder;
                _lease = lease;
                _request = request;
                _kind = kind;
                // The box is fixed at construction; only _requestedTarget moves with resizes.
                _box = BoxFor(request);
                _requestedTarget = requestedTarget ?? new VideoSize(Even(request.Width), Even(request.Height));
                // The reopen's configured rate. Distinct from the encoder's negotiated
                // TargetBitrateBps, which a clamp can lower and a resize rebuilds from the
                // recomputed bitrate — a retry must re-target the configured one, not drift down.
                _requestedBitrateBps = request.BitrateBps;
                _info = Describe(encoder, lease.Source.Info.CaptureFormat);
                // Tier switches inside the encoder (downsize-before-downgrade) reach the
                // consumer as an up-to-date Info/event rather than silently.
                encoder.TierChanged += OnTierChanged;
            }

            public NativeEncoderInfo Info
            {
                // _info is replaced from several threads, so readers take _gate to see a whole
                // snapshot.
                get { lock (_gate) { return _info; } }
            }

            public ChannelReader<NativeEncodedPacket> Packets => _packets.Reader;

            public ChannelReader<NativeVideoEvent> Events => _events.Reader;

            public void Start() => _loop = Task.Run(LoopAsync);

            public void RequestKeyframe()
            {
                lock (_encodeGate)
                {
                    if (_disposed != 0)
                    {
                        return;
                    }
                    _encoder.RequestKeyframe();
                }
            }

            // Test seam for encoder tier/failover coverage: substitute the encoder with a
            // scripted one. The discontinuity is flagged the same way a real swap signals it.
            internal void ReplaceEncoder(IDesktopVideoEncoder next) =>
                SwapEncoder(next, NativeEncoderChangeReason.Switch);

            // The most restrictive of the open request's ceiling and the operator ceiling.
            private int? EffectiveCeiling(int? openCeiling)
            {
                // The smaller of the two ceilings wins when both are set. For example, an open
                // limit of 4,000,000 with an operator limit of 2,500,000 gives 2,500,000. When
                // only one is set, it is used as is.
                return _bitrateCeilingBps != null
                    ? (openCeiling is int a ? Math.Min(a, _bitrateCeilingBps.Value)
                        : _bitrateCeilingBps.Value)
                    : openCeiling;
            }

            // `setCeiling` switches the operator ceiling to `bitrateCeilingBps` as given, null
            // clearing it to unbounded; false leaves it.
            public void Reconfigure(int bitrateBps, int? bitrateCeilingBps = null,
                bool setCeiling = false)
            {
                // With setCeiling false, the existing operator ceiling stays as it is, even when
                // bitrateCeilingBps is given.
                if (setCeiling)
                {
                    _bitrateCeilingBps = bitrateCeilingBps;
                }
                _requestedBitrateBps = bitrateBps;
                Reopen(bitrateBps, NativeEncoderChangeReason.Switch);
            }
            // Mid-stream preference change: a new encoder family, video mode or bitrate
            // ceiling while this stream stays open (bools distinguish an omitted field from a
            // null clear). Reopens the encoder at the PINNED target with the new values, reason
            // Preference. Threads and channel identity are preserved, so consumers see a
            // keyframed discontinuity but no transport teardown.
            public void ApplyPreference(bool hasPreferredEncoder, string? preferredEncoder,
                bool hasVideoMode, string? videoMode, bool hasBitrateCeiling, int? bitrateCeilingBps)
            {
                if (hasPreferredEncoder)
                {
                    _request = _request with { PreferredEncoder = preferredEncoder };
                }
                // A null video mode leaves the current mode, even when the field was sent. A null
                // preferred encoder, by contrast, does clear the preference.
                if (hasVideoMode && videoMode != null)
                {
                    _request = _request with { VideoMode = videoMode };
                }
                if (hasBitrateCeiling)
                {
                    _bitrateCeilingBps = bitrateCeilingBps;
                }
                // The preference reopen targets the configured _requestedBitrateBps, not the
                // encoder's current negotiated bitrate.
                Reopen(_requestedBitrateBps, NativeEncoderChangeReason.Preference);
            }

            private void Reopen(int bitrateBps, NativeEncoderChangeReason reason, VideoSize? target = null)
            {
                VideoSize? pendingSize;
                lock (_reopenSlot)
                {
                    // The newest bitrate always wins. Earlier requests that are still pending are
                    // overwritten rather than queued, so a burst of calls costs at most one extra
                    // open.
                    _pendingBitrateBps = bitrateBps;
                    if (target is { } pendingTarget)
                    {
                        _pendingTargetWidth = pendingTarget.Width;
                        _pendingTargetHeight = pendingTarget.Height;
                        _pendingHasTarget = 1;
                    }
                    // A pending preference reopen keeps its reason; a later non-preference
                    // request cannot relabel it.
                    if (_reopenPending == 0 ||
                        reason == NativeEncoderChangeReason.Preference ||
                        _pendingReason != (int)NativeEncoderChangeReason.Preference)
                    {
                        _pendingReason = (int)reason;
                    }
                    // A reopen is already running on another thread. Marking it pending makes that
                    // thread loop once more with the latest values, so this caller returns without
                    // opening anything.
                    if (_reopenBusy != 0)
                    {
                        _reopenPending = 1;
                        _logger.LogDebugLazy(
                            () => "Video encoder reopen coalesced",
                            dataLazy: () => new Dictionary<string, object>
                            {
                                ["reason"] = reason.ToString(),
                                ["bitrateBps"] = bitrateBps
                            },
                            eventName: "media.ffmpeg.encoder.reopen");
                        return;
                    }

                    // This thread now owns the reopen loop until the pending flag is found clear.
                    // It consumes the slot's values under the lock, so a request arriving during
                    // the open is seen by the next pass and not lost.
                    _reopenBusy = 1;
                    bitrateBps = _pendingBitrateBps;
                    pendingSize = _pendingHasTarget == 1
                        ? new VideoSize(_pendingTargetWidth, _pendingTargetHeight)
                        : (VideoSize?)null;
                    _pendingHasTarget = 0;
                    reason = (NativeEncoderChangeReason)_pendingReason;
                }

                try
                {
                    while (true)
                    {
                        OpenAndInstall(bitrateBps, reason, pendingSize);

                        // Check and clear busy under the same lock that Reopen uses to set
                        // pending. Otherwise a request could slip in between the last open and the
                        // reset and never be served.
                        lock (_reopenSlot)
                        {
                            if (_reopenPending == 0)
                            {
                                _reopenBusy = 0;
                                break;
                            }

                            _reopenPending = 0;
                            bitrateBps = _pendingBitrateBps;
                            pendingSize = _pendingHasTarget == 1
                                ? new VideoSize(_pendingTargetWidth, _pendingTargetHeight)
                                : (VideoSize?)null;
                            _pendingHasTarget = 0;
                            reason = (NativeEncoderChangeReason)_pendingReason;
                        }
                    }
                }
                catch
                {
                    // On failure the slot is fully reset, dropping any pending request. Without
                    // this, _reopenBusy would stay 1 and every later Reopen would only mark
                    // pending, never opening again.
                    lock (_reopenSlot)
                    {
                        _reopenBusy = 0;
                        _reopenPending = 0;
                        _pendingHasTarget = 0;
                    }
                    throw;
                }
            }
            private void OpenAndInstall(int bitrateBps, NativeEncoderChangeReason reason,
                VideoSize? target)
            {
                VideoEncoderOpenRequest openRequest;
                int generation;
                long lastPts;
                lock (_encodeGate)
                {
                    if (_disposed != 0)
                    {
                        return;
                    }
                    // Each open takes a new reopen generation. Only the newest one may install, so
                    // a slower, older open that finishes late is disposed rather than replacing a
                    // newer encoder.
                    generation = Interlocked.Increment(ref _reopenGeneration);
                    lastPts = _lastFramePts;
                    var stats = _encoder.Stats;
                    // Without an explicit target, a reopen always uses the pinned target, never
                    // the last fitted frame size.
                    var size = target ?? _requestedTarget;
                    var modeFps = ModeFps(_request.VideoMode,
                        _request.Fps, stats.TargetFramesPerSecond);
                    // A lower live bitrate re-targets the requested negotiation value, not
                    // the currently negotiated one; a resize still rebuilds from that base.
                    openRequest = new VideoEncoderOpenRequest
                    {
                        Width = size.Width,
                        Height = size.Height,
                        FramesPerSecond = modeFps,
                        BitrateBps = LiveBitrate(bitrateBps, size, modeFps),
                        Source = _kind == CaptureFormatKind.Camera
                            ? VideoSourceKind.Webcam
                            : VideoSourceKind.Screen,
                        KeyframeIntervalMaxSeconds = _request.KeyframeIntervalMaxS,
                        LogicalCores = Environment.ProcessorCount,
                        PreferredEncoder = _request.PreferredEncoder,
                        Mode = VideoModeParser.Parse(_request.VideoMode)
                    };
                }

                // Open outside the encode gate so the encode loop keeps running; a newer
                // reopen or disposal makes the install below refuse this encoder.
                var encoderResult = _encoders.OpenVideo(openRequest, _request.AllowedCodecs);
                // A failed reopen leaves the current encoder running unchanged. The caller gets no
                // error back.
                if (encoderResult.IsError)
                {
                    return;
                }

                if (!TryInstallEncoder(encoderResult.Value, generation, reason, target, lastPts))
                {
                    encoderResult.Value.Dispose();
                }
            }

            public Task SwitchAsync(string sourceId, CancellationToken cancellationToken)
            {
                cancellationToken.ThrowIfCancellationRequested();
                var totalStarted = Stopwatch.GetTimestamp();
                var prepareStarted = totalStarted;
                var prepared = _catalog.Prepare(sourceId);
                var prepareMs = ElapsedMs(prepareStarted);
                if (prepared.IsError)
                {
                    // NotFound: the device is simply not there. Anything else is a capture that
                    // failed to open (most often the in-use conflict). Both are non-fatal retries.
                    LogSwitch("", prepareMs, 0, 0, ElapsedMs(totalStarted), false);
                    // Any prepare failure ends the stream with SourceUnavailable, whether the
                    // source is missing or only busy.
                    End(NativeCaptureErrorCode.SourceNotFound);
                    return Task.CompletedTask;
                }
                // Set the gate here and clear it on every return path.
                if (Interlocked.CompareExchange(ref _switchGate, 1, 0) != 0)
                {
                    LogSwitch(prepared.Value.Kind.ToString(), prepareMs, 0, 0,
                        ElapsedMs(totalStarted), false);
                    return Task.CompletedTask;
                }
                try
                {
                    return SwitchPrepared(prepared.Value, prepareMs, totalStarted,
                        cancellationToken);
                }
                finally
                {
                    Interlocked.Exchange(ref _switchGate, 0);
                }
            }

            private Task SwitchPrepared(
                FfmpegPreparedCapture prepared,
                long prepareMs,
                long totalStarted,
                CancellationToken cancellationToken)
            {
                var kind = prepared.Kind.ToString();

                // A switch can still arrive after this stream was torn down; reopening then
                // would open capture nobody disposes.
                if (Volatile.Read(ref _disposed) != 0)
                {
                    LogSwitch(kind, prepareMs, 0, 0, ElapsedMs(totalStarted), false);
                    return Task.CompletedTask;
                }
                // Open the new source in the current encoder's input format at the pinned
                // target and the current rate.
                var tier = _encoder.Tier;
                // The new source is opened in the pixel format the current encoder consumes, so
                // the first frames need no conversion.
                var pixelFormat = tier == EncoderTier.Vp8Software
                    ? VideoPixelFormat.I420
                    : VideoPixelFormat.Nv12;
                // Hold the negotiated box; the first post-switch frame sets the real geometry.
                var targetW = _requestedTarget.Width;
                var targetH = _requestedTarget.Height;
                // The rate comes from the published Info, that is the encoder's current target
                // rate, not the open request's rate.
                var modeFps = Info.Fps;

                var captureStarted = Stopwatch.GetTimestamp();
                Result<CaptureSessionLease, string> openResult;
                try
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    openResult = _catalog.OpenForEncode(prepared,
                        pixelFormat, targetW, targetH,
                        modeFps);
                }
                catch (OperationCanceledException)
                {
                    LogSwitch(kind, prepareMs, ElapsedMs(captureStarted), 0,
                        ElapsedMs(totalStarted), false);
                    throw;
                }
                var captureMs = ElapsedMs(captureStarted);
                if (openResult.IsError)
                {
                    // Most commonly DeviceBusy: the old source still holds the capture.
                    LogSwitch(kind, prepareMs, captureMs, 0, ElapsedMs(totalStarted), false);
                    // A capture error name that parses as a NativeCaptureErrorCode is passed
                    // through. Any other error ends the stream as SourceLost.
                    End(Enum.TryParse<NativeCaptureErrorCode>(openResult.Error, out var code)
                        ? code
                        : NativeCaptureErrorCode.DeviceNotFound);
                    return Task.CompletedTask;
                }

                // The encoder is kept across the switch; only the source is swapped here.
                CaptureSessionLease oldLease;
                lock (_encodeGate)
                {
                    if (_disposed != 0)
                    {
                        // The new lease is disposed here because no one else owns it once the
                        // stream is disposed.
                        openResult.Value.Dispose();
                        LogSwitch(kind, prepareMs, captureMs, 0, ElapsedMs(totalStarted), false);
                        return Task.CompletedTask;
                    }

                    oldLease = _lease;
                    _lease = openResult.Value;
                    // The generation bump makes the loop move to the new lease's reader and makes
                    // the pacer and PublishCore treat the next frame as a new source.
                    Interlocked.Increment(ref _generation);
                    Interlocked.Exchange(ref _discontinuity, 1);
                    _encoder.RequestKeyframe();
                    lock (_gate)
                    {
                        _info = Describe(_encoder, _lease.Source.Info.CaptureFormat);
                        _events.Writer.TryWrite(new NativeVideoEncoderChangedEvent(
                            NativeEncoderChangeReason.Switch, _info));
                    }
                }

                // Do not block switching on the old capture's cleanup once the replacement
                // is live.
                var disposeStarted = Stopwatch.GetTimestamp();
                // The old lease is disposed in the background. disposeMs therefore measures only
                // the hand-off, not the cleanup.
                _ = Task.Run(oldLease.Dispose);
                var disposeMs = ElapsedMs(disposeStarted);
                LogSwitch(kind, prepareMs, captureMs, disposeMs, ElapsedMs(totalStarted),
                    true);
                return Task.CompletedTask;
            }

            private void LogSwitch(string kind, long prepareMs, long captureMs, long disposeMs,
                long totalMs, bool ok)
            {
                _logger.LogInfo(
                    "Native video switch timing",
                    data: new Dictionary<string, object>
                    {
                        ["kind"] = kind,
                        ["prepareMs"] = prepareMs,
                        ["captureMs"] = captureMs,
                        ["disposeMs"] = disposeMs,
                        ["totalMs"] = totalMs,
                        ["ok"] = ok
                    },
                    eventName: "media.ffmpeg.switch.timing");
            }

            public async ValueTask DisposeAsync()
            {
                // Only the first call runs teardown. Later or concurrent calls return at once.
                if (Interlocked.Exchange(ref _disposed, 1) == 1)
                {
                    return;
                }

                // Bump the reopen generation first, so any reopen or resize already in flight is
                // refused at install and disposes its own encoder.
                Interlocked.Increment(ref _reopenGeneration);
                await _cts.CancelAsync();
                var loop = _loop;
                if (loop != null)
                {
                    try
                    {
                        // Wait at most 5 s for the loop. After that, teardown proceeds under
                        // _encodeGate anyway, and the _disposed check in PublishCore stops further
                        // encoding.
                        await loop.WaitAsync(TimeSpan.FromSeconds(5));
                    }
                    catch (TimeoutException)
                    {
                        // Do not block disposal forever behind encoder/capture cleanup.
                    }
                }
                // The encoder, lease and scaler are freed under the same gate that encoding and
                // installs use, so none of them is freed mid-use.
                lock (_encodeGate)
                {
                    _encoder.TierChanged -= OnTierChanged;
                    _encoder.Dispose();
                    _lease.Dispose();
                    _scaler?.Dispose();
                    _scaler = null;
                }
                _packets.Writer.TryComplete();
                _events.Writer.TryComplete();
                // Packets still queued are disposed here, since no consumer will read them after
                // completion.
                while (_packets.Reader.TryRead(out var packet))
                {
                    packet.Dispose();
                }
                while (_events.Reader.TryRead(out var staleEvent))
                {
                    (staleEvent as IDisposable)?.Dispose();
                }
                _cts.Dispose();
            }

            private async Task LoopAsync()
            {
                try
                {
                    while (!_cts.IsCancellationRequested)
                    {
                        // Snapshot the generation with the lease's reader: a reader that
                        // completes after a switch retries against the new lease.
                        var generation = _generation;
                        var reader = _lease.Frames;

                        // Take an already buffered frame before waiting.
                        if (!reader.TryRead(out var frame))
                        {
                            if (!await reader.WaitToReadAsync(_cts.Token))
                            {
                                if (_generation != generation)
                                {
                                    continue;
                                }
                                End(NativeCaptureErrorCode.DeviceNotFound);
                                return;
                            }
                            // WaitToReadAsync can report data that another path has already taken.
                            // Counting an idle poll and retrying is harmless.
                            if (!reader.TryRead(out frame))
                            {
                                Interlocked.Increment(ref _idlePolls);
                                continue;
                            }
                        }

                        var ptsMicros = frame.PtsMicros;
                        _stats.Captured++;
                        try
                        {
                            if (!KeepForEncode(frame))
                            {
                                _stats.DroppedPacer++;
                            }
                            else
                            {
                                _stats.Kept++;
                                await PublishAsync(frame);
                            }
                        }
                        finally
                        {
                            // One return per lease invariant, whichever branch consumed it.
                            frame.Return();
                        }
                        NoteStats(ptsMicros);
                    }
                }
                catch (OperationCanceledException)
                {
                }
                catch (Exception error)
                {
                    _logger.LogError(
                        error,
                        "Native video encode loop failed.",
                        eventName: "media.ffmpeg.capture.ended");
                    End(NativeCaptureErrorCode.InvalidRequest);
                }
                finally
                {
                    // Whatever way the loop exits, the packet channel is completed so the
                    // consumer's reader finishes.
                    _packets.Writer.TryComplete();
                }
            }

            // Pace kept frames to the encoder's target rate; a source swap restarts the pacer.
            private bool KeepForEncode(RentedCaptureFrame frame)
            {
                // The pacer restarts on each source swap, so timestamps from the new source are
                // not paced against the old source's timeline.
                var generation = _generation;
                if (generation != _pacedGeneration)
                {
                    _pacedGeneration = generation;
                    _pacer.Reset();
                }
                return _pacer.Keep(frame.PtsMicros,
                    _encoder.Stats.TargetFramesPerSecond);
            }

            private Task PublishAsync(RentedCaptureFrame frame)
            {
                return PublishCore(frame, allowResize: true);
            }

            // Box for an open request: the capability maximum when a resolution is requested
            // and known, the request dimensions otherwise.
            private static VideoSize BoxFor(NativeVideoOpenRequest request)
            {
                if (request.Resolution is not null && request.CapMaxWidth > 0 &&
                    request.CapMaxHeight > 0)
                {
                    return new VideoSize(Even(request.CapMaxWidth), Even(request.CapMaxHeight));
                }
                return new VideoSize(Even(request.Width), Even(request.Height));
            }

            private Result<VideoSize, string> FitTarget(VideoSize frame)
            {
                // Screens ignore the box. They follow either the native frame size or the
                // request's resolution mode.
                if (_kind == CaptureFormatKind.Screen)
                {
                    return _request.ResolutionMode == ScreenCaptureResolutionMode.Native
                        ? VideoDimensionPolicy.Native(frame)
                        : ResolveScreenSize(_request,
                            new CaptureGeometry(0, 0, frame.Width, frame.Height));
                }

                // A portrait source asking a landscape-primary request meets the transposed
                // box, never an inscribed landscape one: 9:16 phone frames of a landscape
                // target must not open the encoder at 506x891.
                var box = _request.Resolution != null
                    && frame.Height > frame.Width && _box.Width > _box.Height
                        ? new VideoSize(_box.Height, _box.Width)
                        : _box;
                // The fitted size is bounded by the box with an alignment of 64.
                return VideoDimensionPolicy.Fit(frame, box, 64);
            }

            private Task PublishCore(RentedCaptureFrame frame, bool allowResize)
            {
                Result<EncodedVideoFrame, string>? encoded = null;
                var shouldEncode = false;
                VideoSize? resizeTarget = null;
                lock (_encodeGate)
                {
                    if (_disposed != 0)
                    {
                        return Task.CompletedTask;
                    }

                    _lastFrameSize = new VideoSize(frame.Width, frame.Height);
                    _lastFramePts = frame.PtsMicros;
                    var fitted = FitTarget(new VideoSize(frame.Width, frame.Height));
                    if (fitted.IsError)
                    {
                        _logger.LogError(null, fitted.Error, new Dictionary<string, object>
                        {
                            ["width"] = frame.Width,
                            ["height"] = frame.Height,
                            ["code"] = fitted.DebugCode
                        }, eventName: "media.ffmpeg.encoder.resize_failed",
                            debugCode: fitted.DebugCode);
                        _stats.DroppedEncode++;
                        return Task.CompletedTask;
                    }

                    var sourceChanged = _seenGeneration != _generation;
                    _seenGeneration = _generation;
                    var backoffPassed = frame.PtsMicros >= _resizeBackoffUntilUs;
                    // Resizing only starts when the fitted size differs from the pinned target. A
                    // size that returns to the target cancels any pending resize in the else
                    // branch.
                    if (fitted.Value != _requestedTarget)
                    {
                        // During backoff after a failed open, a differing size is neither tracked
                        // nor acted on. Frames keep encoding at the current target for the whole 5
                        // s.
                        if (backoffPassed)
                        {
                            // The stability clock restarts only when the candidate size changes. A
                            // size that flickers between two values never holds for ResizeStableUs
                            // and never triggers an open.
                            if (_pendingSize != fitted.Value)
                            {
                                _pendingSize = fitted.Value;
                                _pendingSinceUs = frame.PtsMicros;
                            }
                            // A source swap skips the 300 ms hold, because the new source's
                            // geometry is genuine and not a drag in progress.
                            var stableNow = sourceChanged ||
                                frame.PtsMicros - _pendingSinceUs >= ResizeStableUs;
                            // At least 1 s between successful resizes. For example, after a resize
                            // at 10.0 s, the next cannot happen before the frame at 11.0 s.
                            var idlePassed = _lastResizeUs < 0 ||
                                frame.PtsMicros - _lastResizeUs >= ResizeMinIntervalUs;
                            if (stableNow && idlePassed && allowResize)
                            {
                                resizeTarget = fitted.Value;
                            }
                        }
                    }
                    else
                    {
                        _pendingSize = null;
                    }

                    if (resizeTarget == null)
                    {
                        // Encoding happens under _encodeGate, so neither a swap nor disposal can
                        // replace or free the encoder mid-call.
                        shouldEncode = TryEncode(frame, out encoded);
                    }
                }

                // Resize off the encode gate: ResizeEncoder takes the gate itself and tears
                // the handle down inside, so the per-frame callers never run them nested.
                if (resizeTarget is VideoSize next)
                {
                    ResizeEncoder(next, frame.PtsMicros);
                    // Re-run this frame against the new encoder. With allowResize false, a fit
                    // that still differs cannot start another open in the same frame, so the
                    // recursion stops after one level.
                    return PublishCore(frame, allowResize: false);
                }

                if (!shouldEncode)
                {
                    return Task.CompletedTask;
                }
                if (encoded!.IsError)
                {
                    // Software fallback failed is the only per-open failure that ends the
                    // stream; other per-frame failures are counted and logged.
                    if (encoded.DebugCode == 16210)
                    {
                        End(NativeCaptureErrorCode.NoVideoEncoder);
                    }
                    else if (encoded.DebugCode != FfmpegVideoSession.NoPacketYetDebugCode)
                    {
                        _stats.DroppedEncode++;
                        LogFrameError(encoded);
                    }
                    return Task.CompletedTask;
                }

                _stats.Encoded++;
                _stats.Bytes += encoded.Value.Payload.Length;
                if (encoded.Value.IsKeyframe)
                {
                    _stats.Keyframes++;
                    _forceNextKeyframe = 0;
                }
                // The pending discontinuity flag is consumed by the first encoded packet after a
                // swap, switch or tier change, so it is reported exactly once.
                var discontinuity = encoded.Value.Discontinuity ||
                    Interlocked.Exchange(ref _discontinuity, 0) == 1;
                Offer(NativeEncodedPacket.Rent(encoded.Value.Payload,
                    encoded.Value.PtsMicros, encoded.Value.IsKeyframe, discontinuity));
                return Task.CompletedTask;
            }

            // Pixel-format or size change: scale into the encoder's input frame; a frame that
            // already matches passes through.
            private Result<VideoFrameBuffer, string> TryScale(VideoFrameBuffer input,
                VideoPixelFormat format, int width, int height, int flags)
            {
                // A matching frame is passed through as is, with no copy and no scaler created.
                if (input.Format == format && input.Width == width && input.Height == height)
                {
                    return new Result<VideoFrameBuffer, string>(input);
                }
                try
                {
                    // The native scaler is created lazily and kept for later frames. It is
                    // disposed only on a load failure or on stream disposal.
                    _scaler ??= new SwsBufferScale();
                    return _scaler.Scale(input, format, width, height, flags);
                }
                catch (Exception error)
                    when (error is DllNotFoundException or EntryPointNotFoundException)
                {
                    // Without the native scaler, fall back to the managed converter.
                    try
                    {
                        _scaler?.Dispose();
                    }
                    catch (Exception swsClose)
                        when (swsClose is DllNotFoundException or EntryPointNotFoundException)
                    {
                        // The failed native pipeline may also fail its cleanup path.
                    }
                    _scaler = null;
                    return FrameConverter.ScaleBuffer(input, format, width, height);
                }
            }

            // The encoder consumes its preferred format (NV12 on hardware, I420 in software)
            // at the target it reports; a frame that differs is scaled first.
            private bool TryEncode(RentedCaptureFrame frame,
                out Result<EncodedVideoFrame, string> encoded)
            {
                var stats = _encoder.Stats;
                var encoderFormat = _encoder.Tier == EncoderTier.Vp8Software
                    ? VideoPixelFormat.I420
                    : VideoPixelFormat.Nv12;
                var input = new VideoFrameBuffer(frame.Format, frame.Width,
                    frame.Height, frame.Data, frame.PtsMicros);
                if (input.Format != encoderFormat
                    || input.Width != stats.TargetWidth || input.Height != stats.TargetHeight)
                {
                    var sourceKind = _kind == CaptureFormatKind.Camera
                        ? VideoSourceKind.Webcam
                        : VideoSourceKind.Screen;
                    var scaleStarted = Stopwatch.GetTimestamp();
                    var mode = VideoModeParser.Parse(_request.VideoMode);
                    var flags = FrameConverter.FlagsFor(
                        sourceKind,
                        mode,
                        input.Width,
                        input.Height,
                        stats.TargetWidth,
                        stats.TargetHeight);
                    var scaled = TryScale(input, encoderFormat,
                        stats.TargetWidth, stats.TargetHeight, flags);
                    if (scaled.IsError)
                    {
                        // Dimension-driven, so repeatable.
                        _logger.LogError(null, scaled.Error, new Dictionary<string, object>
                        {
                            ["width"] = stats.TargetWidth,
                            ["height"] = stats.TargetHeight
                        }, eventName: "media.ffmpeg.capture.retarget", debugCode: scaled.DebugCode);
                        encoded = null;
                        return false;
                    }
                    NoteScale(scaleStarted, input.Width, input.Height,
                        stats.TargetWidth, stats.TargetHeight,
                        FrameConverter.FilterName(
                            sourceKind,
                            mode,
                            input.Width,
                            input.Height,
                            stats.TargetWidth,
                            stats.TargetHeight));
                    input = scaled.Value;
                }

                // A NativeVideoTargetEvent is raised only when the encoder's format or size
                // differs from the last one applied, so steady frames produce no events.
                if (!_hasAppliedTarget || _appliedFormat != encoderFormat ||
                    _appliedWidth != stats.TargetWidth ||
                    _appliedHeight != stats.TargetHeight)
                {
                    _hasAppliedTarget = true;
                    _appliedFormat = encoderFormat;
                    _appliedWidth = stats.TargetWidth;
                    _appliedHeight = stats.TargetHeight;
                    _events.Writer.TryWrite(new NativeVideoTargetEvent(
                        stats.TargetWidth,
                        stats.TargetHeight,
                        stats.TargetFramesPerSecond,
                        stats.TargetBitrateBps));

                    // Geometry changes can invalidate the currently referenced frame. Publish
                    // the explicit target, then start the new epoch at a self-contained
                    // boundary even when the underlying encoder or source kind is identical.
                    _forceNextKeyframe = 1;
                }

                // The flag stays set, and a keyframe is requested on every frame, until a keyframe
                // actually comes out. PublishCore clears it then.
                if (_forceNextKeyframe != 0)
                {
                    _encoder.RequestKeyframe();
                }

                encoded = _encoder.Encode(input);
                return true;
            }

            // Live resize: open a new encoder at the stable source geometry. The current
            // target stays negotiated on failure.
            private void ResizeEncoder(VideoSize target, long ptsMicros)
            {
                VideoEncoderOpenRequest request;
                int generation;
                string from;
                lock (_encodeGate)
                {
                    if (_disposed != 0)
                    {
                        return;
                    }

                    generation = Interlocked.Increment(ref _reopenGeneration);
                    var current = _encoder.Stats;
                    from = $"{_requestedTarget.Width}x{_requestedTarget.Height}";
                    var modeFps = ModeFps(_request.VideoMode,
                        _request.Fps, current.TargetFramesPerSecond);
                    request = new VideoEncoderOpenRequest
                    {
                        Width = target.Width,
                        Height = target.Height,
                        FramesPerSecond = modeFps,
                        BitrateBps = LiveBitrate(
                            current.TargetBitrateBps > 0
                                ? current.TargetBitrateBps
                                : _request.BitrateBps,
                            target,
                            modeFps),
                        Source = _kind == CaptureFormatKind.Camera
                            ? VideoSourceKind.Webcam
                            : VideoSourceKind.Screen,
                        KeyframeIntervalMaxSeconds = _request.KeyframeIntervalMaxS,
                        LogicalCores = Environment.ProcessorCount,
                        PreferredEncoder = _request.PreferredEncoder,
                        Mode = VideoModeParser.Parse(_request.VideoMode)
                    };
                }
                var to = $"{target.Width}x{target.Height}";
                var openStarted = Stopwatch.GetTimestamp();
                var opened = _encoders.OpenVideo(request, _request.AllowedCodecs);
                var elapsedMs = ElapsedMs(openStarted);
                if (opened.IsError)
                {
                    // Back off before retrying; the encoder keeps running at the
                    // current target with its pipeline intact.
                    _resizeBackoffUntilUs = ptsMicros + ResizeBackoffUs;
                    _logger.LogError(null, opened.Error, new Dictionary<string, object>
                    {
                        ["from"] = from,
                        ["to"] = to,
                        ["encoder"] = _encoder.EncoderName,
                        ["code"] = opened.DebugCode
                    }, eventName: "media.ffmpeg.encoder.resize_failed",
                        debugCode: opened.DebugCode);
                    return;
                }
                var encoderName = opened.Value.EncoderName;
                // Commit the target together with the swap; a newer reopen or disposal wins.
                if (!TryInstallEncoder(opened.Value, generation,
                    NativeEncoderChangeReason.Resize, target, ptsMicros))
                {
                    opened.Value.Dispose();
                    return;
                }
                _logger.LogInfo("Video encoder resized", data: new Dictionary<string, object>
                {
                    ["from"] = from,
                    ["to"] = to,
                    ["encoder"] = encoderName,
                    ["elapsedMs"] = elapsedMs
                }, eventName: "media.ffmpeg.encoder.resize");
            }

            // A full packet queue means the consumer fell behind: shed the packet, ask the
            // encoder for a keyframe and drop delta packets until one arrives, so the peer
            // stays decodable and roughly real-time rather than replaying a backlog.
            private void Offer(NativeEncodedPacket packet)
            {
                // While shedding after a queue overflow, only a keyframe may pass. A delta packet
                // would reference frames the consumer never received.
                if (_skipToKeyframe != 0 && !packet.IsKeyframe)
                {
                    _stats.DroppedQueue++;
                    packet.Dispose();
                    return;
                }
                // The bounded queue holds 16 packets, and TryWrite never waits even though
                // FullMode is Wait. The encode loop is never blocked by a slow consumer.
                if (_packets.Writer.TryWrite(packet))
                {
                    if (packet.IsKeyframe)
                    {
                        // Shedding ends only once a keyframe has actually been queued. A keyframe
                        // that also meets a full queue keeps shedding on and asks for another.
                        _skipToKeyframe = 0;
                    }
                    return;
                }
                _stats.DroppedQueue++;
                packet.Dispose();
                _skipToKeyframe = 1;
                // Once shedding starts, the keyframe request is made a single time, from this
                // failed write.
                RequestKeyframe();
            }

            // Roll the per-frame decision counts into one stats window and log it with the
            // target the stream is sending right now.
            private void NoteStats(long ptsMicros)
            {
                VideoStatsSnapshot window = default;
                if (!_stats.TryRoll(ptsMicros, out window))
                {
                    return;
                }

                // Cumulative monitor drops become this window's delta.
                var totalDrops = _lease.Source.Frames is DropOldestFrameSlot slot
                    ? slot.Dropped
                    : 0;
                // The slot's drop count is cumulative over the lease's life. Subtracting the last
                // seen total gives this window's drops: 120 seen before and 135 now reports 15.
                var droppedCapture = totalDrops - _captureDropsSeen;
                if (droppedCapture < 0)
                {
                    // A negative delta means the lease was replaced by a switch and its slot
                    // counts from zero again, so the whole new total belongs to this window. For
                    // example, a total of 40 seen before and 7 now reports 7.
                    droppedCapture = totalDrops; // lease replaced (switch); its slot is fresh
                }
                _captureDropsSeen = totalDrops;

                var stats = _encoder.Stats;
                var targetW = stats.TargetWidth;
                var targetH = stats.TargetHeight;
                var targetFps = stats.TargetFramesPerSecond;
                _logger.LogDebugLazy(() => "Native video stats",
                    dataLazy: () => new Dictionary<string, object>
                    {
                        ["captured"] = window.Captured,
                        ["kept"] = window.Kept,
                        ["encoded"] = window.Encoded,
                        ["droppedPacer"] = window.DroppedPacer,
                        ["droppedQueue"] = window.DroppedQueue,
                        ["droppedEncode"] = window.DroppedEncode,
                        ["droppedCapture"] = droppedCapture,
                        ["kbps"] = window.Kbps,
                        ["keyframes"] = window.Keyframes,
                        ["targetW"] = targetW,
                        ["targetH"] = targetH,
                        ["targetFps"] = targetFps
                    },
                    eventName: "media.native.video.stats");
            }

            // Aggregates scale cost over a ten-second window instead of logging every scaled
            // frame.
            private void NoteScale(long started, int srcW, int srcH, int dstW, int dstH,
                string filter)
            {
                var elapsed = (long)Stopwatch.GetElapsedTime(started).TotalMilliseconds;
                if (elapsed < 0)
                {
                    elapsed = 0;
                }
                // A window starts at the first sample after a reset. At least two samples are
                // always needed before a log line.
                if (_scaleSamples == 0)
                {
                    _scaleWindowStart = started;
                }
                _scaleMsSum += elapsed;
                _scaleSamples++;
                if (_scaleSamples <= 1 ||
                    Stopwatch.GetElapsedTime(_scaleWindowStart).TotalMilliseconds < 10_000)
                {
                    return;
                }

                // The average uses integer division, truncating: a 25 ms total over 4 samples logs
                // 6.
                var avgMs = _scaleMsSum / _scaleSamples;
                // Copies are taken for the lazy closure so it logs this frame's values even though
                // the fields are reset below.
                var logSrcW = srcW;
                var logSrcH = srcH;
                var logDstW = dstW;
                var logDstH = dstH;
                var logFilter = filter;
                _scaleMsSum = 0;
                _scaleSamples = 0;
                _logger.LogDebugLazy(() => "Encode path scaled a frame",
                    dataLazy: () => new Dictionary<string, object>
                    {
                        ["srcW"] = logSrcW,
                        ["srcH"] = logSrcH,
                        ["dstW"] = logDstW,
                        ["dstH"] = logDstH,
                        ["filter"] = logFilter,
                        ["avgMs"] = avgMs
                    },
                    eventName: "media.ffmpeg.capture.scale");
            }

            // Per-frame failures can repeat at frame rate; one debug line per 10 s is plenty.
            private void LogFrameError(Result<EncodedVideoFrame, string> encoded)
            {
                var now = DateTime.UtcNow.Ticks;
                var last = _frameErrorTicks;
                // The check-then-compare-exchange lets only one caller per 10 s window win the
                // log. Any racing caller sees the timestamp changed and returns.
                if (now - last < 10 * TimeSpan.TicksPerSecond)
                {
                    return;
                }
                if (Interlocked.CompareExchange(ref _frameErrorTicks, now, last) != last)
                {
                    return;
                }
                var stats = _encoder.Stats;
                _logger.LogDebugLazy(() => "Video frame encode failed",
                    dataLazy: () => new Dictionary<string, object>
                    {
                        ["code"] = encoded.DebugCode,
                        ["error"] = encoded.Error,
                        ["oversizePackets"] = stats.OversizePackets,
                        ["withheldPackets"] = stats.WithheldPackets
                    },
                    eventName: "media.ffmpeg.encode.frame_error");
            }

            // Inside the encoder: the stream is told via Info/event, never a silent consumer
            // break. The discontinuity flag rides out on whatever keyframe the new tier emits.
            private void OnTierChanged(object? sender, EncoderTierChange change)
            {
                lock (_gate)
                {
                    // A tier change inside the encoder keeps the previous size, rate and bitrate,
                    // and changes only the tier, name, class, codec and indicator.
                    _info = new NativeEncoderInfo(
                        MapTier(change.Tier),
                        change.EncoderName,
                        change.EncoderClass == VideoEncoderClass.Hardware
                            ? NativeEncoderClass.Hardware
                            : NativeEncoderClass.Software,
                        MapCodec(change.Tier),
                        _info.Width,
                        _info.Height,
                        _info.Fps,
                        _info.BitrateBps,
                        _encoder.Indicator ?? "",
                        _info.CaptureFormat);
                    _events.Writer.TryWrite(new NativeVideoEncoderChangedEvent(
                        change.Reason == "fallback"
                            ? NativeEncoderChangeReason.Fallback
                            : NativeEncoderChangeReason.Switch,
                        _info));
                }
                Interlocked.Exchange(ref _discontinuity, 1);
                _forceNextKeyframe = 1;
            }

            // Install under encodeGate: refuse a stale generation or a disposed stream, commit
            // the target if one is given, then swap. Called by ResizeEncoder and OpenAndInstall.
            private bool TryInstallEncoder(IDesktopVideoEncoder next, int generation,
                NativeEncoderChangeReason reason, VideoSize? commitTarget, long ptsMicros)
            {
                lock (_encodeGate)
                {
                    // Disposal also bumps _reopenGeneration, so an open that started before
                    // DisposeAsync fails this check even if it returns afterwards.
                    if (_disposed != 0 || generation != _reopenGeneration)
                    {
                        return false;
                    }
                    if (commitTarget is { } target)
                    {
                        // The new target is committed only together with a successful swap. If the
                        // open failed or was superseded, _requestedTarget still matches the
                        // encoder that is really running.
                        _requestedTarget = target;
                        _pendingSize = null;
                        // The interval limit counts from the time of the swap, not from when the
                        // open began.
                        _lastResizeUs = ptsMicros;
                    }
                    SwapEncoder(next, reason);
                    return true;
                }
            }

            /// <summary>
            /// The lock is re-entrant here, because TryInstallEncoder already holds _encodeGate. It
            /// is still taken so that the test seam ReplaceEncoder swaps under the same gate as the
            /// encode loop.
            /// </summary>
            private void SwapEncoder(IDesktopVideoEncoder next, NativeEncoderChangeReason reason)
            {
                lock (_encodeGate)
                {
                    var old = _encoder;
                    // Unsubscribe before disposing, so a tier change raised while the old encoder
                    // tears down cannot overwrite the new encoder's Info.
                    old.TierChanged -= OnTierChanged;
                    _encoder = next;
                    next.TierChanged += OnTierChanged;
                    lock (_gate)
                    {
                        _info = Describe(next, _info.CaptureFormat);
                        _events.Writer.TryWrite(new NativeVideoEncoderChangedEvent(reason, _info));
                    }
                    Interlocked.Exchange(ref _discontinuity, 1);
                    _forceNextKeyframe = 1;
                    // Dispose the old encoder last, inside the gate: no frame can be mid-encode on
                    // it while it is freed.
                    old.Dispose();
                }
            }

            private void End(NativeCaptureErrorCode code)
            {
                // End does not dispose anything. It publishes the end event, completes the packet
                // channel and cancels the loop, and DisposeAsync still owns the cleanup.
                _events.Writer.TryWrite(new NativeVideoEndedEvent(code));
                _packets.Writer.TryComplete();
                _cts.Cancel();
            }

            private NativeEncoderInfo Describe(IDesktopVideoEncoder encoder, string captureFormat)
            {
                var stats = encoder.Stats;
                return new NativeEncoderInfo(
                    MapTier(encoder.Tier),
                    encoder.EncoderName,
                    encoder.EncoderClass == VideoEncoderClass.Hardware
                        ? NativeEncoderClass.Hardware
                        : NativeEncoderClass.Software,
                    MapCodec(encoder.Tier),
                    stats.TargetWidth,
                    stats.TargetHeight,
                    stats.TargetFramesPerSecond,
                    stats.TargetBitrateBps,
                    encoder.Indicator ?? "",
                    captureFormat);
            }

            private static NativeVideoTier MapTier(EncoderTier tier) => tier switch
            {
                EncoderTier.Av1Hardware => NativeVideoTier.Av1Hardware,
                EncoderTier.HevcHardware => NativeVideoTier.HevcHardware,
                EncoderTier.H264Hardware => NativeVideoTier.H264Hardware,
                _ => NativeVideoTier.Vp8Software
            };

            private static NativeVideoCodec MapCodec(EncoderTier tier) => tier switch
            {
                EncoderTier.Av1Hardware => NativeVideoCodec.Av1,
                EncoderTier.HevcHardware => NativeVideoCodec.Hevc,
                EncoderTier.H264Hardware => NativeVideoCodec.H264,
                _ => NativeVideoCodec.Vp8
            };
        }

}
