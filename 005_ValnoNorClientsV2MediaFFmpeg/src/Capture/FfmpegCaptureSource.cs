/*
 * Opens an FFmpeg input device, picks its best video stream and opens a decoder for it, then gives
 * the native format and codec contexts to an instance whose background thread reads packets,
 * decodes them, converts each frame with a timestamp from a shared clock and publishes it into a
 * drop-oldest slot that consumers read as a channel. Open hands the native handles to the instance
 * only after every step succeeds, and its finally block frees whatever it still holds. Stopping
 * goes through one shared shutdown object, which both the read loop and a callback written into
 * the format context poll.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Threading.Channels;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.Media.FFmpeg.Capture;

public sealed class FfmpegCaptureSource : ICaptureSource, IDisposable
{
    /// <summary>
    /// Publishing side of the frame channel; it is completed both when the read loop exits and from
    /// Dispose.
    /// </summary>
    private readonly DropOldestFrameSlot _frames;
    private readonly ICtLogger _logger;
    private readonly FrameConverter _converter;
    private readonly Thread _thread;
    /// <summary>
    /// Held in a field so that the delegate whose function pointer is written into native memory
    /// stays reachable for as long as native code may call it; a collected delegate would leave
    /// that pointer dangling.
    /// </summary>
    private readonly AvInterrupt _interrupt;
    private readonly CaptureShutdown _shutdown = new();
    private readonly CapturePtsClock _clock = new();
    private readonly CaptureReadRetryPolicy _readRetry = new(TimeProvider.System);
    /// <summary>
    /// 0 until Dispose runs, then 1; the atomic swap lets only the first Dispose call do the
    /// shutdown.
    /// </summary>
    private int _disposed;
    private nint _format, _codec;
    private FfmpegCaptureSource(CaptureSourceInfo info, DropOldestFrameSlot frames, FrameConverter converter, ICtLogger logger, nint format, nint codec)
    {
        Info = info;
        _frames = frames;
        _converter = converter;
        _logger = logger;
        _format = format;
        _codec = codec;
        // The delegate is stored and its pointer installed before the read thread starts, so the
        // callback is in place for the first native read.
        _interrupt = Interrupt;
        InstallInterrupt(format);
        // A background thread does not keep the process alive if Dispose is never called.
        _thread = new Thread(ReadLoop) { IsBackground = true, Name = "ffmpeg-capture" };
        _thread.Start();
    }
    public CaptureSourceInfo Info { get; }
    public ChannelReader<RentedCaptureFrame> Frames => _frames;
    /// <summary>
    /// Set from the read thread to the latest read, decode or convert error text; a read failure
    /// that is then retried successfully leaves it set, because success never clears it.
    /// </summary>
    public string? StopReason { get; private set; }
    public static Result<FfmpegCaptureSource, string> Open(CaptureOpenRequest request, IReadOnlyCollection<CaptureDeviceEntry> snapshot, ICtLogger logger)
    {
        if (!FfmpegNativeLibrary.CaptureAvailable) return new("FFmpeg binaries not present", 16210);
        var target = CaptureUrlBuilder.Build(request, snapshot);
        if (target.IsError) return new(target.Error!, target.DebugCode);
        var options = CaptureOptionBuilder.Build(request, target.Value!);
        if (options.IsError) return new(options.Error!, options.DebugCode);
        // Zero means nothing to free; the finally block checks each of these before freeing.
        nint format = 0, context = 0, dictionary = 0;
        try
        {
            FfmpegNativeLibrary.Register();
            AvDeviceNative.avdevice_register_all();
            nint input = AvDeviceNative.av_find_input_format(target.Value!.FormatName);
            if (input == 0) return new("Input format is not in this FFmpeg build.", 16212);
            foreach (var item in options.Value!)
            {
                if (AvNative.av_dict_set(ref dictionary, item.Key, item.Value, 0) < 0) return new("av_dict_set failed.", 16212);
            }

            var openStart = Stopwatch.GetTimestamp();
            int open = AvDeviceNative.avformat_open_input(ref format, target.Value.Url, input, ref dictionary);
            var openInputMs = (long)Stopwatch.GetElapsedTime(openStart).TotalMilliseconds;
            // A failed open is first classified by the permission probe, whose message wins when
            // it is non-null; otherwise FFmpeg's error text is returned.
            if (open < 0) return new(CapturePermissionProbe.ClassifyVideoNode(target.Value.Url, open) ?? AvNative.ErrorText(open), 16212);

            var infoStart = Stopwatch.GetTimestamp();
            if (AvDeviceNative.avformat_find_stream_info(format, 0) < 0) return new("avformat_find_stream_info failed.", 16212);
            int stream = AvDeviceNative.av_find_best_stream(format, AvDeviceNative.MediaTypeVideo, -1, -1, 0, 0);
            if (stream < 0) return new("No video stream.", 16212);
            nint parameters = CodecParameters(format, stream);
            if (parameters == 0) return new("Stream has no codec parameters.", 16212);
            // The value at a fixed offset of the codec parameters is taken as the codec id used to
            // find a decoder.
            int codecId = Marshal.ReadInt32(parameters, 4);
            nint decoder = AvDeviceNative.avcodec_find_decoder(codecId);
            if (decoder == 0) return new("No decoder for the capture codec.", 16212);
            context = AvNative.avcodec_alloc_context3(decoder);
            if (context == 0 || AvDeviceNative.avcodec_parameters_to_context(context, parameters) < 0) return new("Could not copy codec parameters.", 16212);
            nint openedCodec = 0;
            if (AvNative.avcodec_open2(context, decoder, ref openedCodec) < 0) return new("Decoder open failed.", 16212);
            logger.LogDebugLazy(
                () => "Opened capture format " + target.Value.FormatName,
                null,
                () => new Dictionary<string, object?>
                {
                    ["format"] = target.Value.FormatName,
                    ["codec"] = codecId,
                    ["openInputMs"] = openInputMs,
                    ["streamInfoMs"] = (long)Stopwatch.GetElapsedTime(infoStart).TotalMilliseconds,
                },
                "media.ffmpeg.capture.opened");
            var frames = new DropOldestFrameSlot();
            // Width or height of zero or below means native output: the converter gets Nv12 at 0×0
            // and Info reports 0×0 Nv12, so 1280×0 takes this path even though a width was given.
            bool nativeOutput = request.OutputWidth <= 0 || request.OutputHeight <= 0;
            var converter = nativeOutput
                ? new FrameConverter(VideoPixelFormat.Nv12, 0, 0)
                : new FrameConverter(request.OutputFormat, request.OutputWidth, request.OutputHeight);
            // Ownership moves to locals and the originals are zeroed so that the finally block no
            // longer frees handles the new instance now owns.
            nint ownedFormat = format, ownedContext = context;
            format = 0;
            context = 0;
            var source = new CaptureSourceInfo(
                nativeOutput ? 0 : request.OutputWidth,
                nativeOutput ? 0 : request.OutputHeight,
                nativeOutput ? VideoPixelFormat.Nv12 : request.OutputFormat,
                target.Value.FormatName);
            var value = new FfmpegCaptureSource(source, frames, converter, logger, ownedFormat, ownedContext);
            return new(value);
        }
        catch (Exception error) when (error is DllNotFoundException or BadImageFormatException or EntryPointNotFoundException)
        { return new(error.Message, 16210); }
        finally
        {
            // The dictionary is never handed to the instance, so it is freed here on success as
            // well as on failure.
            AvNative.av_dict_free(ref dictionary);
            if (context != 0) AvNative.avcodec_free_context(ref context);
            if (format != 0) AvDeviceNative.avformat_close_input(ref format);
        }
    }

    public void Dispose()
    {
        if (Interlocked.Exchange(ref _disposed, 1) == 1) return;
        // Passes the thread, FreeNative and a two-second limit; a false result means the thread
        // was still running, and the error logged below records that native state stayed
        // allocated.
        bool stopped = _shutdown.Release(_thread, FreeNative, TimeSpan.FromSeconds(2));
        _frames.Complete();
        if (!stopped) _logger.LogError(null, "Capture thread did not stop; native state was left allocated.", new Dictionary<string, object?> { ["format"] = Info.CaptureFormat }, "media.ffmpeg.capture.abandoned");
    }
    /// <summary>
    /// Release callback: disposes the converter, then frees the codec and format contexts, skipping
    /// any handle that is already zero.
    /// </summary>
    private void FreeNative()
    {
        _converter.Dispose();
        if (_codec != 0) AvNative.avcodec_free_context(ref _codec);
        if (_format != 0) AvDeviceNative.avformat_close_input(ref _format);
    }
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate int AvInterrupt(nint opaque);
    /// <summary>
    /// Native code calls this with its opaque value, and the read loop calls the same Callback with
    /// 0; a non-zero result from either means stop.
    /// </summary>
    private int Interrupt(nint opaque) => _shutdown.Callback(opaque);
    private void InstallInterrupt(nint format)
    {
        if (format == 0) return;
        // Writes the function pointer and a zero opaque value at fixed byte offsets of the native
        // format context, which ties this code to one struct layout.
        Marshal.WriteIntPtr(format, 216, Marshal.GetFunctionPointerForDelegate(_interrupt));
        Marshal.WriteIntPtr(format, 224, 0);
    }

    /// <summary>
    /// Thread body: each pass reads one packet, sends it to the decoder and tries to receive one
    /// frame, and a try-again result moves on to the next packet. Send, receive and convert errors
    /// set StopReason and end the loop, while read errors go through the retry policy. The outer
    /// finally frees the packet and frame and completes the slot, so readers see the end on every
    /// exit path.
    /// </summary>
    private void ReadLoop()
    {
        nint packet = AvNative.av_packet_alloc();
        nint frame = AvNative.av_frame_alloc();
        try
        {
            if (packet == 0 || frame == 0)
            {
                StopReason = "av_frame_alloc failed.";
                return;
            }

            while (_shutdown.Callback(0) == 0)
            {
                int read = AvDeviceNative.av_read_frame(_format, packet);
                if (read < 0)
                {
                    // The packet is unreferenced before any retry so that a failed read leaves
                    // nothing attached to it.
                    AvNative.av_packet_unref(packet);
                    if (!ContinueAfterReadFailure(AvNative.ErrorText(read))) return;
                    continue;
                }
                // Any successful read resets the policy's run of consecutive failures.
                _readRetry.OnSuccess();
                try
                {
                    int sent = AvDeviceNative.avcodec_send_packet(_codec, packet);
                    if (sent < 0) { StopReason = AvNative.ErrorText(sent); return; }
                    int received = AvDeviceNative.avcodec_receive_frame(_codec, frame);
                    // This continue still runs the inner finally, so the packet is unreferenced
                    // before the next read.
                    if (AvNative.IsTryAgain(received)) continue;
                    if (received < 0) { StopReason = AvNative.ErrorText(received); return; }
                    // The clock advances only for frames that were actually received and
                    // converted.
                    var converted = _converter.Convert(frame, _clock.Next());
                    // The frame is unreferenced before the result is checked, so it is empty for
                    // the next receive whether or not conversion failed.
                    AvNative.av_frame_unref(frame);
                    if (converted.IsError) { StopReason = converted.Error; return; }
                    Publish(converted.Value!);
                }
                finally { AvNative.av_packet_unref(packet); }
            }
        }
        finally
        {
            if (packet != 0) AvNative.av_packet_free(ref packet);
            if (frame != 0) AvNative.av_frame_free(ref frame);
            _frames.Complete();
        }
    }

    /// <summary>
    /// Returns true to keep reading. Formats the policy does not retry stop at once and log 0
    /// retries. Otherwise the policy decides, and a stop logs Consecutive minus one because the
    /// current failure is not itself a retry, so Consecutive 4 logs 3.
    /// </summary>
    private bool ContinueAfterReadFailure(string reason)
    {
        StopReason = reason;
        if (!CaptureReadRetryPolicy.RetriesFormat(Info.CaptureFormat))
        {
            LogReadStopped(reason, 0);
            return false;
        }
        var decision = _readRetry.OnFailure();
        if (!decision.Retry)
        {
            LogReadStopped(reason, decision.Consecutive - 1);
            return false;
        }
        LogReadRetry(decision);
        return WaitForRetry(decision.Delay);
    }

    /// <summary>
    /// Sleeps in 20 ms slices and checks shutdown between them, so Dispose never waits out a whole
    /// delay; 50 ms sleeps 20, 20 and then 10. Returns false if shutdown is requested before or
    /// after the wait.
    /// </summary>
    private bool WaitForRetry(TimeSpan delay)
    {
        var slice = TimeSpan.FromMilliseconds(20);
        for (var remaining = delay; remaining > TimeSpan.Zero;)
        {
            if (_shutdown.Callback(0) != 0) return false;
            var step = remaining < slice ? remaining : slice;
            Thread.Sleep(step);
            remaining -= step;
        }
        return _shutdown.Callback(0) == 0;
    }

    private void LogReadRetry(CaptureReadRetryPolicy.Decision decision)
    {
        // Only decisions marked for logging are emitted; the values are copied into locals before
        // the lazy lambdas capture them.
        if (!decision.EmitLog) return;
        int retries = decision.Consecutive;
        int delayMs = (int)decision.Delay.TotalMilliseconds;
        string format = Info.CaptureFormat;
        _logger.LogDebugLazy(
            () => "Retrying capture read.",
            null,
            () => new Dictionary<string, object?> { ["retries"] = retries, ["delayMs"] = delayMs, ["format"] = format },
            "media.ffmpeg.capture.read_retry");
    }

    private void LogReadStopped(string reason, int retries) =>
        _logger.LogError(null, "Capture read stopped.", new Dictionary<string, object?> { ["reason"] = reason, ["retries"] = retries, ["format"] = Info.CaptureFormat }, "media.ffmpeg.capture.stopped");

    private void Publish(RentedCaptureFrame frame) => _frames.Publish(frame);
    /// <summary>
    /// Reads the stream count and stream array from fixed offsets of the format context and returns
    /// the pointer at a fixed offset of the chosen stream. An out-of-range index or a null pointer
    /// yields 0, which Open reports as missing codec parameters.
    /// </summary>
    private static nint CodecParameters(nint format, int stream)
    {
        int count = Marshal.ReadInt32(format, 44);
        if (stream < 0 || stream >= count) return 0;
        nint streams = Marshal.ReadIntPtr(format, 48);
        if (streams == 0) return 0;
        nint value = Marshal.ReadIntPtr(streams, stream * IntPtr.Size);
        return value == 0 ? 0 : Marshal.ReadIntPtr(value, 16);
    }
}
