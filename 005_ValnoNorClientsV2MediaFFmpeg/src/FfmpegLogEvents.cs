namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>
/// Outcome identifiers attached to log entries, so they can be filtered by name.
/// </summary>
internal static class FfmpegLogEvents
{
    public const string AvLogError = "media.ffmpeg.av_log.error";
    public const string AvLogWarning = "media.ffmpeg.av_log.warning";
    public const string AvLogDebug = "media.ffmpeg.av_log.debug";
    public const string AvLogSuppressed = "media.ffmpeg.av_log.suppressed";

    public const string Runtime = "media.ffmpeg.runtime";
    public const string RuntimeConfiguration = "media.ffmpeg.runtime.configuration";
    public const string EncoderInventory = "media.ffmpeg.encoder.inventory";
    public const string EncoderInventoryMissing = "media.ffmpeg.encoder.inventory.missing";
    /// <summary>The loaded DLL does not expose the API shapes this wrapper compiled against.</summary>
    public const string AbiMismatch = "media.ffmpeg.abi.mismatch";
    public const string EncoderAttempt = "media.ffmpeg.encoder.attempt";
    /// <summary>A per-device tuning option was rejected and disabled for that device from now on.</summary>
    public const string EncoderTuningDropped = "media.ffmpeg.encoder.tuning_dropped";
    /// <summary>Every rung and tuning variant failed; video is abandoned with its reason attached.</summary>
    public const string EncoderExhausted = "media.ffmpeg.encoder.exhausted";
    /// <summary>Video is genuinely unavailable; audio continues and the peer is told.</summary>
    public const string EncoderAudioOnly = "media.ffmpeg.encoder.audio_only";
    /// <summary>Every rung refused this source; the capture continues to the next fallback.</summary>
    public const string EncoderFallbackExhausted = "media.ffmpeg.encoder.fallback_exhausted";
    public const string EncoderRuntimeError = "media.ffmpeg.encoder.runtime_error";
    public const string EncodeFrameError = "media.ffmpeg.encode.frame_error";
    /// <summary>An exhausted frame box released one frame rather than stalling the source.</summary>
    public const string EncoderInputDropped = "media.ffmpeg.encoder.input_dropped";
    /// <summary>A produced packet could not be dated from its own codec time base.</summary>
    public const string EncoderPtsUnmapped = "media.ffmpeg.encoder.pts_unmapped";
    /// <summary>Timestamps jumped far beyond their own trend — the motion-loss signature.</summary>
    public const string EncoderPacketGap = "media.ffmpeg.encoder.packet_gap";
    /// <summary>Timestamps came back: the resync worked.</summary>
    public const string EncoderPacketGapClosed = "media.ffmpeg.encoder.packet_gap_closed";
    /// <summary>A resync is still running when the encoder is torn down.</summary>
    public const string EncoderPacketGapGaveUp = "media.ffmpeg.encoder.packet_gap_gave_up";

    /// <summary>Per-native-plane open/switch/latency counters, emitted by the host on an interval.</summary>
    public const string NativeVideoStats = "media.native.video.stats";
    public const string CaptureAttempt = "media.ffmpeg.capture.attempt";
    /// <summary>Open/switch latency broken into enumerate/demux/find-stream/resolution/scale stages.</summary>
    public const string OpenTiming = "media.ffmpeg.open.timing";
    public const string SwitchTiming = "media.ffmpeg.switch.timing";
    public const string CaptureEnumerated = "media.ffmpeg.capture.enumerated";
    public const string EncoderReopen = "media.ffmpeg.encoder.reopen";
    public const string EncoderOpened = "media.ffmpeg.encoder.opened";
    public const string EncoderAvailability = "media.ffmpeg.encoder.availability";
    public const string EncoderAvailabilitySummary = "media.ffmpeg.encoder.availability.summary";
    public const string EncoderResize = "media.ffmpeg.encoder.resize";
    public const string EncoderResizeFailed = "media.ffmpeg.encoder.resize_failed";
    public const string CaptureScale = "media.ffmpeg.capture.scale";
}
