/*
 * Wraps an FFmpeg libopus encoder for 48 kHz mono float audio at a fixed 32 kbps. Open finds and
 * configures the codec, opens it with voip and constant-bitrate options, and allocates one packet
 * and one frame that every later call reuses; the session owns all three native handles. Each
 * Encode call takes exactly one 960-sample block, sends it and receives one packet, then copies
 * its bytes into managed memory. Dispose frees the handles once, and Encode returns an error after
 * that.
 */
using System.Runtime.InteropServices;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.Media.FFmpeg;

internal sealed class FfmpegOpusSession : IDesktopOpusEncoder, IDisposable
{
    public const int SampleRate = 48000;
    public const int FrameSamples = 960;
    public const int BitrateBps = 32000;
    /// <summary>
    /// _pts counts samples, not microseconds. It starts at zero and advances by FrameSamples only
    /// after a packet has been received.
    /// </summary>
    private nint _context; private nint _packet; private nint _frame; private readonly int _sampleFmt; private long _pts; private bool _disposed;
    private FfmpegOpusSession(nint context, nint packet, nint frame, int sampleFmt) { _context = context; _packet = packet; _frame = frame; _sampleFmt = sampleFmt; }
    public static Result<IDesktopOpusEncoder, string> Open()
    {
        // A missing encoder returns before anything is allocated, so there is nothing to free on
        // this path.
        nint codec = AvNative.avcodec_find_encoder_by_name("libopus"); if (codec == nint.Zero) return new("libopus is not in this FFmpeg build.", 16215);
        nint context = AvNative.avcodec_alloc_context3(codec); if (context == nint.Zero) return new("avcodec_alloc_context3 failed for libopus.", 16215);
        nint options = nint.Zero;
        try
        {
            int sample = AvNative.av_get_sample_fmt("flt");
            // The checks short-circuit, so the first failing option stops the chain. The context
            // is freed before returning, and the finally block still frees the options dictionary.
            if (sample < 0 || AvNative.av_opt_set(context, "ar", SampleRate.ToString(), 0) < 0 || AvNative.av_opt_set(context, "b", BitrateBps.ToString(), 0) < 0 || AvNative.av_opt_set(context, "ch_layout", "mono", 0) < 0 || AvNative.av_opt_set(context, "time_base", "1/" + SampleRate, 0) < 0) { AvNative.avcodec_free_context(ref context); return new("Could not set opus context options.", 16215); }
            // Stores the looked-up float sample format code in the context at a fixed byte offset,
            // not through av_opt_set.
            Marshal.WriteInt32(context, 348, sample);
            AvNative.av_dict_set(ref options, "application", "voip", 0);
            AvNative.av_dict_set(ref options, "vbr", "0", 0);
            // avcodec_open2 removes each option it accepts from the dictionary, so any entry still
            // left afterwards was not recognised.
            int open = AvNative.avcodec_open2(context, codec, ref options);
            // A leftover entry counts as a refusal of the voip or constant-bitrate settings, and
            // it fails the open just as a negative return does.
            if (open < 0 || options != nint.Zero && AvNative.av_dict_count(options) > 0) { AvNative.avcodec_free_context(ref context); return new(open < 0 ? AvNative.ErrorText(open) : "libopus rejected CBR options.", 16215); }
            nint packet = AvNative.av_packet_alloc(); nint frame = AvNative.av_frame_alloc();
            // Either allocation may have succeeded on its own, so ReleasePartial frees only the
            // non-zero handle.
            if (packet == nint.Zero || frame == nint.Zero) { ReleasePartial(ref packet, ref frame); AvNative.avcodec_free_context(ref context); return new("Could not allocate opus frame.", 16215); }
            return new((IDesktopOpusEncoder)new FfmpegOpusSession(context, packet, frame, sample));
        }
        finally { AvNative.av_dict_free(ref options); }
    }
    // Which partially allocated handles need freeing. Extracted so tests can drive every combination without a native context.
    internal static (bool FreePacket, bool FreeFrame) PartialCleanup(nint packet, nint frame) => (packet != nint.Zero, frame != nint.Zero);
    // A released instance, for tests that need a Dispose receiver without a native context.
    internal static FfmpegOpusSession CreateDisposed() => new(nint.Zero, nint.Zero, nint.Zero, 0) { _disposed = true };
    private static void ReleasePartial(ref nint packet, ref nint frame)
    {
        (bool freePacket, bool freeFrame) = PartialCleanup(packet, frame);
        if (freePacket) AvNative.av_packet_free(ref packet);
        if (freeFrame) AvNative.av_frame_free(ref frame);
    }
    public Result<EncodedAudioFrame, string> Encode(ReadOnlyMemory<float> mono48k, long ptsMicros)
    {
        if (_disposed) return new("Opus encoder is disposed.", 16215);
        if (mono48k.Length != FrameSamples) return new("Opus wants 960 mono samples.", 16215);
        AvNative.av_frame_unref(_frame);
        // The format, sample count and sample-based timestamp are written at fixed offsets. The
        // channel layout is then copied from the context, so av_frame_get_buffer can size a buffer
        // for 960 mono floats.
        Marshal.WriteInt32(_frame, 116, _sampleFmt);
        Marshal.WriteInt32(_frame, 112, FrameSamples);
        Marshal.WriteInt64(_frame, 136, _pts);
        AvNative.av_channel_layout_copy(_frame + 384, _context + 352);
        if (AvNative.av_frame_get_buffer(_frame, 0) < 0) return new("av_frame_get_buffer failed.", 16215);
        // Copies the samples into a temporary managed array first, then into the frame's first
        // data plane.
        nint plane = Marshal.ReadIntPtr(_frame, 0); Marshal.Copy(mono48k.ToArray(), 0, plane, FrameSamples);
        int send = AvNative.avcodec_send_frame(_context, _frame); if (send < 0) return new(AvNative.ErrorText(send), 16215);
        // Only one packet is received per frame. If none is ready, the error text is returned and
        // _pts does not advance.
        int receive = AvNative.avcodec_receive_packet(_context, _packet); if (receive < 0) return new(AvNative.ErrorText(receive), 16215);
        int size = Marshal.ReadInt32(_packet, 32);
        byte[] bytes = new byte[Math.Max(0, size)]; if (size > 0) Marshal.Copy(Marshal.ReadIntPtr(_packet, 24), bytes, 0, size);
        AvNative.av_packet_unref(_packet); _pts += FrameSamples;
        // The caller's microsecond timestamp passes through unchanged. The sample counter is used
        // only for the native frame.
        return new(new EncodedAudioFrame(bytes, ptsMicros));
    }
    public void Dispose()
    {
        if (_disposed) return; _disposed = true;
        if (_frame != nint.Zero) AvNative.av_frame_free(ref _frame);
        if (_packet != nint.Zero) AvNative.av_packet_free(ref _packet);
        if (_context != nint.Zero) AvNative.avcodec_free_context(ref _context);
    }
}
