/*
 * Wraps one FFmpeg video encoder context and turns raw I420 or NV12 frames into encoded packets,
 * calling the native library through AvNative and reading or writing some struct fields by fixed
 * offset. Open sets up the codec context and, for hardware candidates, a device and frames
 * context, then passes the caller's options and fails if the encoder leaves any of them unused.
 * Each Send copies one frame into an AVFrame, uploads it to a hardware frame when the context has
 * a frames context, and hands it to EncoderPump.Run, which sends it and pulls packets through
 * PullPacket. Pulled packets pass through QueuePulled, where the admission gate and the pts ring
 * decide what reaches the ready queue and with which timestamp; Send returns at most one queued
 * packet per call. All mutable state is read and changed under the _lifetime lock, and Dispose
 * frees the native context and packet.
 */
using System.Runtime.InteropServices;
using System.Text;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>
/// Owns one codec context and one reusable AVPacket from Open until Dispose; callers go through
/// Encode or Send, RequestKeyframe, Stats and Dispose.
/// </summary>
internal sealed class FfmpegVideoSession : IEncoderSession, IDisposable
{
    /// <summary>
    /// Returned when the encoder took the frame but had no packet ready; the caller may get the
    /// packet on a later call.
    /// </summary>
    internal const int NoPacketYetDebugCode = 16217;
    /// <summary>
    /// Chosen by NativeFailureCode when a native call fails with one of the codes IsDeviceLost
    /// accepts.
    /// </summary>
    internal const int DeviceLostDebugCode = 16218;
    /// <summary>
    /// Paired with ProbeDropped when the pump reports the input frame as dropped and nothing else
    /// is left to report.
    /// </summary>
    internal const int FrameDroppedDebugCode = 16219;
    /// <summary>
    /// ClassifyUnused returns this only when every unused key was a tuning key the caller sent.
    /// </summary>
    internal const int TuningRejectedDebugCode = 16225;
    /// <summary>
    /// 262144 bytes is the largest payload CopyPacketPayload copies; a larger packet becomes a copy
    /// error and never reaches the ready queue.
    /// </summary>
    internal const int MaxEncodedPacketBytes = 262144;

    // Field offsets in the FFmpeg structures this session reads and writes directly (64-bit layout).
    private const int CodecContextFramerateNumOffset = 100;
    private const int CodecContextFramerateDenOffset = 104;
    private const int CodecContextHwFramesCtxOffset = 552;
    private const int CodecContextHwDeviceCtxOffset = 560;
    /// <summary>
    /// The linesize array holds one int32 per plane, so CopyPlane reads plane p at this offset plus
    /// p*4; the plane data pointers start at offset 0, 8 bytes apart.
    /// </summary>
    private const int FrameLinesizeOffset = 64;
    private const int FrameWidthOffset = 104;
    private const int FrameHeightOffset = 108;
    private const int FrameFormatOffset = 116;
    private const int FrameKeyFrameOffset = 120;
    private const int FramePtsOffset = 136;
    private const int FrameFlagsOffset = 276;
    /// <summary>
    /// OR'd into the frame flags by MarkKeyframe, which also sets the key_frame int to 1.
    /// </summary>
    private const int FrameFlagKey = 2;
    private const int PacketPtsOffset = 8;
    private const int PacketDataOffset = 24;
    private const int PacketSizeOffset = 32;
    private const int PacketFlagsOffset = 40;
    private const int PacketFlagKey = 1;
    /// <summary>
    /// Offset of the data pointer inside an AVBufferRef; CreateHardware uses it to reach the
    /// AVHWFramesContext the buffer wraps.
    /// </summary>
    private const int BufferRefDataOffset = 8;
    private const int HwFramesInitialPoolSizeOffset = 56;
    private const int HwFramesFormatOffset = 60;
    private const int HwFramesSwFormatOffset = 64;
    private const int HwFramesWidthOffset = 68;
    private const int HwFramesHeightOffset = 72;

    /// <summary>
    /// Guards every mutable field below; Stats, RequestKeyframe, Send and Dispose all take it.
    /// </summary>
    private readonly object _lifetime = new();
    /// <summary>
    /// Maps the internal pts counter given to each sent frame back to that frame's PtsMicros when
    /// its packet comes out.
    /// </summary>
    private readonly PacketPtsRing _ptsRing = new();
    /// <summary>
    /// Holds admitted packets not yet returned; because Send returns at most one per call, packets
    /// can queue across calls.
    /// </summary>
    private readonly EncodedPacketQueue _ready = new();
    private readonly FfmpegLogRateLimiter _logLimiter = new();
    /// <summary>
    /// Counts oversize and withheld packets and decides which packets are admitted after a size
    /// gap.
    /// </summary>
    private readonly PacketAdmissionGate _gate = new();
    private nint _context;
    private nint _packet;
    private readonly int _width;
    private readonly int _height;
    private readonly VideoPixelFormat _format;
    /// <summary>
    /// Frame counter written into each AVFrame's pts; it only advances when the pump reports the
    /// frame as sent, so with time_base 1/fps one tick is one frame.
    /// </summary>
    private long _pts;
    private bool _disposed;
    /// <summary>
    /// Sticky keyframe request set by RequestKeyframe or re-armed when a keyframe frame did not go
    /// through; only a sent frame clears it.
    /// </summary>
    private bool _forceKeyframe;
    /// <summary>
    /// A hard failure held back because this call had to return another result; a later Send
    /// reports it.
    /// </summary>
    private Result<EncodedVideoFrame, string>? _deferredHard;
    private readonly ICtLogger? _logger;

    // Outcomes of Send: a packet, no packet yet, a hard failure, or a dropped input.
    internal const int ProbePacket = 0;
    internal const int ProbeTryAgain = 1;
    internal const int ProbeHard = 2;
    internal const int ProbeDropped = 3;

    /// <summary>
    /// Only Open constructs a session, which then owns the context and packet until Dispose frees
    /// them.
    /// </summary>
    private FfmpegVideoSession(nint context, nint packet, int width, int height, VideoPixelFormat format, ICtLogger? logger)
    {
        _context = context;
        _packet = packet;
        _width = width;
        _height = height;
        _format = format;
        _logger = logger;
    }

    public VideoEncoderStats Stats
    {
        // Builds a snapshot of the gate counters under the lock, so both values come from the same
        // moment.
        get { lock (_lifetime) return new VideoEncoderStats { OversizePackets = _gate.OversizePackets, WithheldPackets = _gate.WithheldPackets }; }
    }

    // requiredNames and sentTuningKeys classify the options the encoder left unused;
    // unusedReport, when given, receives the rejected tuning keys.
    public static Result<FfmpegVideoSession, string> Open(EncoderCandidate candidate, VideoEncoderOpenRequest request, IReadOnlyList<EncoderOption> options, ICtLogger? logger = null, UnusedOptionReport? unusedReport = null, IReadOnlySet<string>? requiredNames = null, IReadOnlySet<string>? sentTuningKeys = null)
    {
        var name = EncoderCatalog.LookupName(candidate);
        var codec = AvNative.avcodec_find_encoder_by_name(name);
        // OpenFail is given no context here because none has been allocated yet.
        if (codec == nint.Zero)
            return OpenFail(nint.Zero, "lookup", "avcodec_find_encoder_by_name", 0, name, $"Encoder was not in this FFmpeg build: {name}");

        // From here every failure passes the context to OpenFail, which frees it.
        var context = AvNative.avcodec_alloc_context3(codec);
        if (context == nint.Zero)
            return OpenFail(nint.Zero, "context_opts", "avcodec_alloc_context3", 0, name, $"avcodec_alloc_context3 failed for {name}");

        // Local references released in the finally block; frames is handed to the context by
        // CreateHardware and is not freed here.
        nint device = nint.Zero;
        nint frames = nint.Zero;
        nint dict = nint.Zero;
        try
        {
            // Hardware candidates name their own pixel format; software uses the declared one.
            var sw = candidate.SoftwarePixelFormat == NativePixelFormat.I420 ? "yuv420p" : "nv12";
            var format = candidate.HwPixelFormat ?? sw;
            // Each context option aborts the open when it does not apply.
            if (SetContextOption(context, "video_size", $"{request.Width}x{request.Height}") is { } sized)
                return sized;
            if (SetContextOption(context, "pixel_format", format) is { } set)
                return set;
            if (SetContextOption(context, "b", request.BitrateBps.ToString()) is { } bitrate)
                return bitrate;
            if (SetContextOption(context, "bf", "0") is { } bf)
                return bf;
            // A frame rate of 0 or below is clamped to 1, so 30 gives "1/30" and 0 gives "1/1".
            if (SetContextOption(context, "time_base", $"1/{Math.Max(1, request.FramesPerSecond)}") is { } tb)
                return tb;
            // The frame rate as fps/1 directly on the context.
            Marshal.WriteInt32(context, CodecContextFramerateNumOffset, Math.Max(1, request.FramesPerSecond));
            Marshal.WriteInt32(context, CodecContextFramerateDenOffset, 1);

            // The hardware frames and device contexts are attached before avcodec_open2, so the
            // codec sees them when it opens.
            if (candidate.HwDevice is not null)
            {
                // A non-null result means the open failed and the context has already been freed.
                var created = CreateHardware(context, candidate, request, ref device, ref frames);
                if (created is not null) return created;
            }

            foreach (var option in options)
            {
                // The literal value "=bitrate" is replaced by the request bitrate, so a request of
                // 2500000 bps sends "2500000".
                var value = option.Value == "=bitrate" ? request.BitrateBps.ToString() : option.Value;
                var added = AvNative.av_dict_set(ref dict, option.Name, value, 0);
                if (added < 0) return OpenFail(context, "dict", "av_dict_set", added, option.Name, AvNative.ErrorText(added));
            }

            // avcodec_open2 removes the options it used from dict, so whatever stays in it was not
            // used by the encoder.
            var open = AvNative.avcodec_open2(context, codec, ref dict);
            if (open < 0) return OpenFail(context, "open2", "avcodec_open2", open, null, AvNative.ErrorText(open));
            // Any leftover entry fails the open, so no session is returned while an option is
            // unused.
            if (dict != nint.Zero && AvNative.av_dict_count(dict) > 0)
            {
                var unusedKeys = UnusedDictKeys(dict);
                var unused = string.Join(",", unusedKeys);
                int unusedCode;
                // An unclassified caller treats every rejected key as required.
                if (requiredNames is not null && sentTuningKeys is not null)
                {
                    // Both sets given: the keys are split, and the report, when supplied, gets the
                    // rejected tuning keys and the required flag.
                    var (classified, rejectedTuning, required) = ClassifyUnused(unusedKeys, requiredNames, sentTuningKeys, vp8: candidate.Pass == EncoderPass.Vp8);
                    unusedCode = classified;
                    if (unusedReport is not null)
                    {
                        unusedReport.RejectedTuning.AddRange(rejectedTuning);
                        unusedReport.RequiredRejected = required;
                    }
                }
                else
                {
                    // Without both sets the pass-specific code is used: 16212 for the Vp8 pass,
                    // 16213 for any other.
                    unusedCode = candidate.Pass == EncoderPass.Vp8 ? 16212 : 16213;
                }
                // The unused key list is both the failure key and part of the message; OpenFail
                // frees the context.
                return OpenFail(context, "unused_options", "av_dict_get", 0, unused, $"{candidate.Name} rejected {unused}", unusedCode);
            }

            // This one packet is reused for every avcodec_receive_packet and unref'd after each
            // payload copy.
            var packet = AvNative.av_packet_alloc();
            if (packet == nint.Zero) return OpenFail(context, "packet_alloc", "av_packet_alloc", 0, null, "av_packet_alloc failed");
            // The session's expected input format follows the candidate's software format, also
            // for hardware candidates, and Send checks each frame against it.
            var inputFormat = candidate.SoftwarePixelFormat == NativePixelFormat.I420 ? VideoPixelFormat.I420 : VideoPixelFormat.Nv12;
            return new Result<FfmpegVideoSession, string>(new FfmpegVideoSession(context, packet, request.Width, request.Height, inputFormat, logger));
        }
        finally
        {
            // The context holds its own device reference from av_buffer_ref, so only the local one
            // is dropped here; on failure this frees the device. The dict is freed on every path.
            if (device != nint.Zero) AvNative.av_buffer_unref(ref device);
            AvNative.av_dict_free(ref dict);
        }
    }

    /// <summary>
    /// The request is consumed by the next frame the pump reports as sent.
    /// </summary>
    public void RequestKeyframe()
    {
        lock (_lifetime) _forceKeyframe = true;
    }

    // Hardware sessions send the uploaded frame; software sessions send the source frame.
    internal static nint FrameToSend(nint software, nint hardware) => hardware != nint.Zero ? hardware : software;

    /// <summary>
    /// Does nothing unless a keyframe is forced; it never clears a key flag that is already set.
    /// </summary>
    internal static void MarkKeyframe(nint frame, bool forceKeyframe)
    {
        if (!forceKeyframe || frame == nint.Zero) return;
        Marshal.WriteInt32(frame, FrameKeyFrameOffset, 1);
        var flags = Marshal.ReadInt32(frame, FrameFlagsOffset);
        Marshal.WriteInt32(frame, FrameFlagsOffset, flags | FrameFlagKey);
    }

    /// <summary>
    /// Send's result is already an error for the try-again, dropped and hard outcomes, so only a
    /// packet outcome yields a value.
    /// </summary>
    public Result<EncodedVideoFrame, string> Encode(VideoFrameBuffer frame, bool forceKeyframe)
    {
        return Send(frame, forceKeyframe, out var result) == ProbeTryAgain
            ? new Result<EncodedVideoFrame, string>("Encoder produced no packet.", NoPacketYetDebugCode)
            : result;
    }

    // AVERROR(ENODEV), AVERROR(ENXIO) and AVERROR(EIO): the hardware device is gone.
    internal static bool IsDeviceLost(int code) =>
        code == -19 || code == -6 || code == -5;

    /// <summary>
    /// Native failures that do not look like a lost device all map to 16216.
    /// </summary>
    internal static int NativeFailureCode(int code) => IsDeviceLost(code) ? DeviceLostDebugCode : 16216;

    /// <summary>
    /// Returns one of the Probe constants and sets result; the lock serializes concurrent calls
    /// with Dispose.
    /// </summary>
    internal int Send(VideoFrameBuffer frame, bool forceKeyframe, out Result<EncodedVideoFrame, string> result)
    {
        lock (_lifetime) return SendLocked(frame, forceKeyframe, out result);
    }

    /// <summary>
    /// Casting to uint makes a negative size huge, so it fails the cap too: -1 becomes 4294967295,
    /// above 262144.
    /// </summary>
    internal static Result<byte[], string> CopyPacketPayload(int size, nint data)
    {
        if ((uint)size > MaxEncodedPacketBytes)
            return new Result<byte[], string>($"Encoded packet exceeds the publish cap: {(uint)size} bytes, cap {MaxEncodedPacketBytes}.", 16216);
        var payload = new byte[size];
        // A zero size gives an empty array without reading data.
        if (size > 0) Marshal.Copy(data, payload, 0, size);
        return new Result<byte[], string>(payload);
    }

    private int SendLocked(VideoFrameBuffer frame, bool forceKeyframe, out Result<EncodedVideoFrame, string> result)
    {
        // After Dispose every call fails hard without touching native state.
        if (_disposed)
        {
            result = EncodeFail("send_frame", 0, "Encoder is disposed.", 16216);
            return ProbeHard;
        }
        // The frame must match the width, height and format fixed at open; a mismatch returns its
        // own debug code.
        var input = VideoFrameLayout.ValidateInput(frame, _width, _height, _format);
        if (input.IsError)
        {
            result = EncodeFail("input_mismatch", 0, input.Error, input.DebugCode);
            return ProbeHard;
        }

        // avFrame and any hardware frame are freed in the finally block on every return path.
        var avFrame = AvNative.av_frame_alloc();
        nint hw = nint.Zero;
        if (avFrame == nint.Zero) { result = new Result<EncodedVideoFrame, string>("av_frame_alloc failed.", 16216); return ProbeHard; }
        try
        {
            var pix = AvNative.av_get_pix_fmt(frame.Format == VideoPixelFormat.I420 ? "yuv420p" : "nv12");
            Marshal.WriteInt32(avFrame, FrameWidthOffset, frame.Width);
            Marshal.WriteInt32(avFrame, FrameHeightOffset, frame.Height);
            Marshal.WriteInt32(avFrame, FrameFormatOffset, pix);
            // The pts is the internal counter, not PtsMicros; the ring maps it back when the
            // packet comes out.
            Marshal.WriteInt64(avFrame, FramePtsOffset, _pts);
            // 32-byte aligned plane buffers.
            if (AvNative.av_frame_get_buffer(avFrame, 32) < 0) { result = EncodeFail("input_mismatch", 0, "av_frame_get_buffer failed.", 16216); return ProbeHard; }
            // CopyFrame fails when a plane is wider than its linesize or the source buffer is too
            // short.
            if (!CopyFrame(frame, avFrame)) { result = EncodeFail("input_mismatch", 0, "Video frame plane does not fit the encoder linesize.", 16214); return ProbeHard; }

            // hw_frames_ctx lives on the context, not on avFrame, so the upload lands
            // in a second av_frame_alloc'd AVFrame.
            if (Marshal.ReadIntPtr(_context, CodecContextHwFramesCtxOffset) != nint.Zero)
            {
                hw = AvNative.av_frame_alloc();
                if (hw == nint.Zero) { result = EncodeFail("hwframe_get_buffer", 0, "av_frame_alloc failed.", 16216); return ProbeHard; }
                // The hardware frame comes from the pool of the frames context attached in
                // CreateHardware.
                var allocateHw = AvNative.av_hwframe_get_buffer(Marshal.ReadIntPtr(_context, CodecContextHwFramesCtxOffset), hw, 0);
                if (allocateHw < 0) { result = EncodeFail("hwframe_get_buffer", allocateHw, AvNative.ErrorText(allocateHw), 16216); return ProbeHard; }
                Marshal.WriteInt64(hw, FramePtsOffset, _pts);
                // Copies the software planes into the device frame; a failure here may be reported
                // as a lost device.
                var transfer = AvNative.av_hwframe_transfer_data(hw, avFrame, 0);
                if (transfer < 0) { result = EncodeFail("hwframe_transfer", transfer, AvNative.ErrorText(transfer), NativeFailureCode(transfer)); return ProbeHard; }
            }

            var send = FrameToSend(avFrame, hw);
            // Either the caller or the sticky flag can ask for a keyframe.
            var keyframe = forceKeyframe || _forceKeyframe;
            // GaveUp is read around the call to log a gap that was just abandoned.
            var priorGiveUps = _gate.GaveUp;
            // The gate may add a keyframe request based on the frame time; either source marks the
            // frame sent.
            var withKeyframe = _gate.ShouldForceKeyframe(frame.PtsMicros, keyframe) || keyframe;
            if (_gate.GaveUp != priorGiveUps) LogGapGaveUp();
            MarkKeyframe(send, withKeyframe);
            // The hardware frame gets the same pts as the software frame.
            if (hw != nint.Zero) Marshal.WriteInt64(send, FramePtsOffset, _pts);

            // The pump sends the chosen frame and drains packets with PullPacket; the outcome
            // carries its kind, the pulled packets, and the failing call and code.
            var outcome = EncoderPump.Run(() => AvNative.avcodec_send_frame(_context, send), PullPacket);
            Result<EncodedVideoFrame, string>? hard = null;
            if (outcome.Kind == EncoderPump.Kind.Hard)
            {
                // A failed send keeps the keyframe request armed for the next frame.
                if (withKeyframe) _forceKeyframe = true;
                hard = EncodeFail(outcome.Call ?? "send_frame", outcome.Code, AvNative.ErrorText(outcome.Code), NativeFailureCode(outcome.Code));
            }
            else if (outcome.Kind == EncoderPump.Kind.Sent) { _ptsRing.Remember(_pts, frame.PtsMicros); _pts++; _forceKeyframe = false; }
            else if (withKeyframe) _forceKeyframe = true;

            // Packets pulled during this call are queued even when the send itself failed.
            var queued = QueuePulled(outcome.Packets, frame);
            if (queued is not null)
            {
                // A hard failure behind a copy failure is reported on a later call.
                if (hard is not null) _deferredHard ??= hard;
                result = queued;
                return ProbeHard;
            }
            // Logging happens here; the dropped result is chosen only after every other result has
            // been ruled out.
            if (outcome.Kind == EncoderPump.Kind.Dropped) LogInputDropped();
            // The ready queue can ask for a keyframe, which arms the sticky flag for the next
            // frame.
            if (_ready.ConsumeKeyframeForce()) _forceKeyframe = true;
            // Order of results: a queued packet first, then this call's hard failure, then a
            // deferred one, then a drop, then try again.
            if (_ready.TryDequeue(out var packet))
            {
                if (hard is not null) _deferredHard ??= hard;
                result = new Result<EncodedVideoFrame, string>(packet);
                return ProbePacket;
            }
            if (hard is not null)
            {
                // Reporting this call's failure discards any older deferred one.
                _deferredHard = null;
                result = hard;
                return ProbeHard;
            }
            if (_deferredHard is not null)
            {
                result = _deferredHard;
                _deferredHard = null;
                return ProbeHard;
            }
            if (outcome.Kind == EncoderPump.Kind.Dropped)
            {
                result = new Result<EncodedVideoFrame, string>("Encoder dropped an input frame.", FrameDroppedDebugCode);
                return ProbeDropped;
            }
            result = new Result<EncodedVideoFrame, string>("Encoder produced no packet.", NoPacketYetDebugCode);
            return ProbeTryAgain;
        }
        finally
        {
            AvNative.av_frame_free(ref avFrame);
            if (hw != nint.Zero) AvNative.av_frame_free(ref hw);
        }
    }

    /// <summary>
    /// Safe to call twice; after the first call Send fails hard and the native packet and context
    /// are freed.
    /// </summary>
    public void Dispose()
    {
        lock (_lifetime)
        {
            if (_disposed) return;
            _disposed = true;
            if (_packet != nint.Zero) AvNative.av_packet_free(ref _packet);
            if (_context != nint.Zero) AvNative.avcodec_free_context(ref _context);
        }
    }

    /// <summary>
    /// Returns null on success, with the frames and device contexts attached to the codec context;
    /// otherwise returns a failure and the context has been freed.
    /// </summary>
    private static Result<FfmpegVideoSession, string>? CreateHardware(nint context, EncoderCandidate candidate, VideoEncoderOpenRequest request, ref nint device, ref nint frames)
    {
        var type = AvNative.av_hwdevice_find_type_by_name(candidate.HwDevice!);
        if (type < 0) return OpenFail(context, "hwdevice", "av_hwdevice_find_type_by_name", type, candidate.HwDevice, $"Unknown hardware device {candidate.HwDevice}");
        // Creates the device with default device selection; Open's finally releases the local
        // device reference.
        var err = AvNative.av_hwdevice_ctx_create(ref device, type, nint.Zero, nint.Zero, 0);
        if (err < 0) return OpenFail(context, "hwdevice", "av_hwdevice_ctx_create", err, candidate.HwDevice, AvNative.ErrorText(err));
        // On failures after this point the frames buffer is unref'd here before returning.
        frames = AvNative.av_hwframe_ctx_alloc(device);
        if (frames == nint.Zero) return OpenFail(context, "hwframes_alloc", "av_hwframe_ctx_alloc", 0, candidate.HwDevice, "av_hwframe_ctx_alloc failed");
        var data = Marshal.ReadIntPtr(frames, BufferRefDataOffset);
        if (data == nint.Zero) { AvNative.av_buffer_unref(ref frames); return OpenFail(context, "hwframes_alloc", "av_hwframe_ctx_alloc", 0, null, "AVHWFramesContext was missing"); }
        // Without HwPixelFormat the hardware format name defaults to "vaapi".
        var hwFormat = AvNative.av_get_pix_fmt(candidate.HwPixelFormat ?? "vaapi");
        // The software format of the frames pool is always nv12 here, whatever the candidate's
        // software format.
        var sw = AvNative.av_get_pix_fmt("nv12");
        if (hwFormat < 0 || sw < 0) { AvNative.av_buffer_unref(ref frames); return OpenFail(context, "hwframes_opt", "av_get_pix_fmt", hwFormat < 0 ? hwFormat : sw, hwFormat < 0 ? "format" : "sw_format", "Unknown hardware pixel format"); }
        // Fills the AVHWFramesContext before init: a pool of 8 surfaces at the requested size.
        Marshal.WriteInt32(data, HwFramesInitialPoolSizeOffset, 8);
        Marshal.WriteInt32(data, HwFramesFormatOffset, hwFormat);
        Marshal.WriteInt32(data, HwFramesSwFormatOffset, sw);
        Marshal.WriteInt32(data, HwFramesWidthOffset, request.Width);
        Marshal.WriteInt32(data, HwFramesHeightOffset, request.Height);
        var start = AvNative.av_hwframe_ctx_init(frames);
        if (start < 0) { AvNative.av_buffer_unref(ref frames); return OpenFail(context, "hwframes_init", "av_hwframe_ctx_init", start, null, AvNative.ErrorText(start)); }
        // A new reference for the context, so dropping the local device reference in Open leaves
        // the context's reference alive.
        var deviceRef = AvNative.av_buffer_ref(device);
        Marshal.WriteIntPtr(context, CodecContextHwFramesCtxOffset, frames);
        Marshal.WriteIntPtr(context, CodecContextHwDeviceCtxOffset, deviceRef);
        // The frames reference now belongs to the context; clearing the local keeps the caller
        // from holding a second owner.
        frames = nint.Zero;
        return null;
    }

    // Returns a failed Result when the option did not apply.
    private static Result<FfmpegVideoSession, string>? SetContextOption(nint context, string key, string value)
    {
        // av_opt_set parses the string value for the named option; a negative code fails the open
        // and frees the context.
        var err = AvNative.av_opt_set(context, key, value, 0);
        return err < 0 ? OpenFail(context, "context_opts", "av_opt_set", err, key, AvNative.ErrorText(err)) : null;
    }

    // Splits the keys the encoder left unused into rejected tuning keys and required
    // ones; a required or unknown key, or no tuning key at all, keeps the
    // pass-specific required code.
    internal static (int Code, IReadOnlyList<string> RejectedTuning, bool RequiredRejected) ClassifyUnused(IReadOnlyList<string> unused, IReadOnlySet<string> requiredNames, IReadOnlySet<string> sentTuningKeys, bool vp8)
    {
        var required = new List<string>();
        var tuning = new List<string>();
        var unrecognized = false;
        foreach (var key in unused)
        {
            // Tuning is checked first, so a key in both sets counts as tuning.
            if (sentTuningKeys.Contains(key)) tuning.Add(key);
            else if (requiredNames.Contains(key)) required.Add(key);
            else unrecognized = true;
        }
        // Example: ["deadline"] with "deadline" sent as tuning gives (16225, ["deadline"], false);
        // adding one unknown key gives the required code, an empty list and true. An empty list
        // also gives the required code.
        if (required.Count > 0 || unrecognized || tuning.Count == 0)
        {
            return (vp8 ? 16212 : 16213, Array.Empty<string>(), true);
        }
        return (TuningRejectedDebugCode, tuning, false);
    }

    /// <summary>
    /// Walks every entry, passing the previous entry back to av_dict_get as the cursor until it
    /// returns null; the key pointer is the entry's first field.
    /// </summary>
    private static List<string> UnusedDictKeys(nint dict)
    {
        var keys = new List<string>();
        nint entry = nint.Zero;
        while (true)
        {
            // AV_DICT_IGNORE_SUFFIX (2): "" matches every key regardless.
            entry = AvNative.av_dict_get(dict, "", entry, 2);
            if (entry == nint.Zero) break;
            var keyPtr = Marshal.ReadIntPtr(entry);
            var key = keyPtr == nint.Zero ? null : Marshal.PtrToStringUTF8(keyPtr);
            // Null or empty keys are skipped and never reported.
            if (!string.IsNullOrEmpty(key)) keys.Add(key);
        }
        return keys;
    }

    /// <summary>
    /// Frees the context when one is given; the default debug code is 16212.
    /// </summary>
    private static Result<FfmpegVideoSession, string> OpenFail(nint context, string stage, string call, int nativeCode, string? key, string text, int debugCode = 16212)
    {
        if (context != nint.Zero) AvNative.avcodec_free_context(ref context);
        var failure = new EncoderOpenFailure(stage, call, nativeCode, text, key);
        return new Result<FfmpegVideoSession, string>(failure.Format(), debugCode);
    }

    /// <summary>
    /// Runtime failures use the same formatter as open failures, with stage "runtime" and no key.
    /// </summary>
    private static Result<EncodedVideoFrame, string> EncodeFail(string call, int nativeCode, string text, int debugCode)
    {
        var failure = new EncoderOpenFailure("runtime", call, nativeCode, text, null);
        return new Result<EncodedVideoFrame, string>(failure.Format(), debugCode);
    }

    /// <summary>
    /// Filled by Open only when both requiredNames and sentTuningKeys are supplied.
    /// </summary>
    internal sealed class UnusedOptionReport
    {
        public bool RequiredRejected { get; set; }

        public List<string> RejectedTuning { get; } = new();
    }

    /// <summary>
    /// When CopyError is set the payload is empty and SizeBytes still holds the native size for
    /// logging.
    /// </summary>
    private readonly record struct PulledPacket(byte[] Payload, bool IsKeyframe, long Pts, string? CopyError, int CopyDebugCode, int SizeBytes);

    // Over-cap packets never reach the ready queue; the gate then withholds deltas
    // until the next keyframe. Returns the first payload-copy failure, which the
    // caller latches into the result.
    private Result<EncodedVideoFrame, string>? QueuePulled(IReadOnlyList<PulledPacket> packets, VideoFrameBuffer frame)
    {
        Result<EncodedVideoFrame, string>? copyError = null;
        foreach (var packet in packets)
        {
            if (packet.CopyError is not null)
            {
                // The gap log is rate limited.
                var wasOpen = _gate.NoteOversize();
                LogPacketGap(packet, wasOpen);
                // Only the first copy failure becomes the result; later ones are still counted by
                // the gate and logged.
                copyError ??= EncodeFail("receive_packet", 0, packet.CopyError, packet.CopyDebugCode);
                continue;
            }
            // The gate skips withheld packets; fresh is true when this keyframe closed an open
            // gap.
            if (!_gate.Admit(packet.IsKeyframe, out var fresh)) continue;
            if (fresh) LogGapClosed();
            // When the encoder pts is not in the ring, the value returned for it is used and
            // logged as the fallback.
            var recovered = _ptsRing.Resolve(packet.Pts, frame.PtsMicros, out var matched);
            if (!matched) LogUnmappedPts(packet.Pts, recovered);
            _ready.Enqueue(new EncodedVideoFrame(packet.Payload, packet.IsKeyframe, recovered));
        }
        return copyError;
    }

    /// <summary>
    /// A negative receive code is passed to the pump unchanged; on success the packet fields are
    /// read, the payload is copied and the packet is unref'd for reuse.
    /// </summary>
    private EncoderPump.Receive<PulledPacket> PullPacket()
    {
        var received = AvNative.avcodec_receive_packet(_context, _packet);
        if (received < 0) return new EncoderPump.Receive<PulledPacket>(received, default);
        var size = Marshal.ReadInt32(_packet, PacketSizeOffset);
        var data = Marshal.ReadIntPtr(_packet, PacketDataOffset);
        var pts = Marshal.ReadInt64(_packet, PacketPtsOffset);
        var keyframe = (Marshal.ReadInt32(_packet, PacketFlagsOffset) & PacketFlagKey) != 0;
        var copied = CopyPacketPayload(size, data);
        AvNative.av_packet_unref(_packet);
        // A copy failure still reports a successful receive, so the pump keeps draining and
        // QueuePulled sees the error.
        if (copied.IsError)
            return new EncoderPump.Receive<PulledPacket>(0, new PulledPacket(Array.Empty<byte>(), keyframe, pts, copied.Error, copied.DebugCode, size));
        return new EncoderPump.Receive<PulledPacket>(0, new PulledPacket(copied.Value, keyframe, pts, null, 0, size));
    }

    private void LogPacketGap(PulledPacket packet, bool opened)
    {
        // Each log helper returns early without a logger and goes through the shared rate limiter,
        // counting suppressed events.
        if (_logger is null) return;
        var decision = _logLimiter.Observe("encoder", 48, "packet_gap", DateTimeOffset.UtcNow);
        if (!decision.Emit) return;
        // Counters are captured now so the lazy data shows the state at this call, not at
        // formatting time.
        var oversize = _gate.OversizePackets;
        var withheld = _gate.WithheldPackets;
        _logger.LogDebugLazy(() => "Encoded packet dropped for size; withholding deltas until a keyframe",
            dataLazy: () => new Dictionary<string, object>
            {
                ["bytes"] = packet.SizeBytes, ["cap"] = MaxEncodedPacketBytes, ["keyframe"] = packet.IsKeyframe,
                ["gapOpened"] = opened, ["oversizePackets"] = oversize, ["withheldPackets"] = withheld,
                ["suppressed"] = decision.SuppressedCount,
            },
            eventName: "media.ffmpeg.encoder.packet_gap");
    }

    private void LogGapClosed()
    {
        if (_logger is null) return;
        var decision = _logLimiter.Observe("encoder", 48, "packet_gap_closed", DateTimeOffset.UtcNow);
        if (!decision.Emit) return;
        var withheld = _gate.WithheldPackets;
        var gaps = _gate.Gaps;
        _logger.LogDebugLazy(() => "Keyframe packet closed a packet gap",
            dataLazy: () => new Dictionary<string, object>
            {
                ["withheldPackets"] = withheld, ["gaps"] = gaps,
            },
            eventName: "media.ffmpeg.encoder.packet_gap_closed");
    }

    private void LogGapGaveUp()
    {
        if (_logger is null) return;
        var decision = _logLimiter.Observe("encoder", 48, "packet_gap_gave_up", DateTimeOffset.UtcNow);
        if (!decision.Emit) return;
        var gaveUp = _gate.GaveUp;
        // The maxRearms value is a fixed number written to the log.
        _logger.LogDebugLazy(() => "Packet gap abandoned after repeated forced keyframes produced no keyframe packet",
            dataLazy: () => new Dictionary<string, object>
            {
                ["maxRearms"] = 5, ["gaveUp"] = gaveUp,
            },
            eventName: "media.ffmpeg.encoder.packet_gap_gave_up");
    }

    private void LogInputDropped()
    {
        if (_logger is null) return;
        var decision = _logLimiter.Observe("encoder", 48, "input_dropped", DateTimeOffset.UtcNow);
        if (!decision.Emit) return;
        _logger.LogDebugLazy(() => "Encoder dropped an input frame after EAGAIN",
            dataLazy: () => new Dictionary<string, object> { ["call"] = "send_frame" },
            eventName: "media.ffmpeg.encoder.input_dropped");
    }

    private void LogUnmappedPts(long packetPts, long fallbackMicros)
    {
        if (_logger is null) return;
        var decision = _logLimiter.Observe("encoder", 48, "pts_unmapped", DateTimeOffset.UtcNow);
        if (!decision.Emit) return;
        _logger.LogDebugLazy(() => "Encoded packet pts was not in the ring",
            dataLazy: () => new Dictionary<string, object> { ["packetPts"] = packetPts, ["ptsMicros"] = fallbackMicros },
            eventName: "media.ffmpeg.encoder.pts_unmapped");
    }

    // AVFrame.linesize is the allocation's chosen stride, not the width, so each
    // plane is copied row by row into that stride.
    private static bool CopyFrame(VideoFrameBuffer frame, nint avFrame)
    {
        // The luma plane is width*height bytes at the start of the buffer.
        var luma = frame.Width * frame.Height;
        // Example for 640x480 NV12: luma is 640x480 at 0, then the interleaved UV plane is 640x240
        // at 307200.
        if (frame.Format == VideoPixelFormat.Nv12)
            return CopyPlane(frame.Data.Span, 0, frame.Width, frame.Height, avFrame, 0)
                && CopyPlane(frame.Data.Span, luma, frame.Width, frame.Height / 2, avFrame, 1);
        // Example for 640x480 I420: U is 320x240 at 307200 and V is 320x240 at 384000; odd sizes
        // are rounded down.
        var uv = frame.Width / 2;
        var uvHeight = frame.Height / 2;
        return CopyPlane(frame.Data.Span, 0, frame.Width, frame.Height, avFrame, 0)
            && CopyPlane(frame.Data.Span, luma, uv, uvHeight, avFrame, 1)
            && CopyPlane(frame.Data.Span, luma + uv * uvHeight, uv, uvHeight, avFrame, 2);
    }

    private static unsafe bool CopyPlane(ReadOnlySpan<byte> src, int srcOffset, int width, int height, nint avFrame, int plane)
    {
        // The stride FFmpeg chose for this plane when av_frame_get_buffer allocated it.
        var linesize = Marshal.ReadInt32(avFrame, FrameLinesizeOffset + plane * 4);
        var end = srcOffset + (long)width * height;
        // Rejects empty planes, rows wider than the stride, and a source too short for
        // width*height bytes from the offset.
        if (width <= 0 || height <= 0 || width > linesize || end > src.Length) return false;
        var data = Marshal.ReadIntPtr(avFrame, plane * 8);
        if (data == nint.Zero) return false;
        fixed (byte* sp = &src.GetPinnableReference())
        {
            var source = sp + srcOffset;
            var destination = (byte*)data;
            for (var row = 0; row < height; row++)
                Buffer.MemoryCopy(source + row * width, destination + row * linesize, linesize, width);
        }
        return true;
    }
}
