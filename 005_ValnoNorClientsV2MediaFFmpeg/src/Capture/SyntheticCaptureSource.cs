/*
 * Produces blank test frames, either as a fixed batch published at open time or from a background
 * thread at a steady rate. Each published frame goes to the slot behind Frames. A copy of it
 * replaces the latest-frame snapshot under a lock, so CopyLatest can hand out a further copy. The
 * emitter runs until the shutdown helper signals or it faults, and it completes the slot on exit.
 * Dispose hands the thread to the shutdown helper with a two-second timeout, completes the slot
 * and returns the snapshot.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.Media.FFmpeg.Capture;

public sealed class SyntheticCaptureSource : ICaptureSource
{
    readonly DropOldestFrameSlot _frames = new();
    readonly ICtLogger _logger;
    readonly object _latestGate = new();
    readonly CaptureShutdown _shutdown = new();
    readonly CapturePtsClock _clock = new();
    readonly Thread? _thread;
    readonly int _length;
    readonly int _framesPerSecond;
    /// <summary>
    /// Copy of the most recently published frame, owned by this source; it is read and swapped only
    /// under _latestGate and returned when replaced or on dispose.
    /// </summary>
    RentedCaptureFrame? _latest;
    int _disposed;

    SyntheticCaptureSource(CaptureSourceInfo info, int length, int framesPerSecond, ICtLogger logger)
    {
        Info = info;
        _length = length;
        _framesPerSecond = framesPerSecond;
        _logger = logger;
        // A non-positive rate makes a batch-only source: no thread starts, IsLive is false, and
        // Dispose skips the join and the stop logging.
        if (framesPerSecond <= 0)
            return;
        _thread = new Thread(() => EmitLoop(framesPerSecond))
        {
            IsBackground = true,
            Name = "synthetic-capture",
        };
        _thread.Start();
    }

    public CaptureSourceInfo Info { get; }
    public ChannelReader<RentedCaptureFrame> Frames => _frames;
    public string? StopReason { get; private set; }
    internal bool IsLive => _thread is not null;
    internal Task? TestPumpHold { get; set; }

    /// <summary>
    /// Publishes all frames synchronously before returning, with no thread and a null logger. Each
    /// frame is a plain array with a no-op release, first byte index &amp; 0xFF (index 300 gives
    /// 44) and timestamp equal to the index.
    /// </summary>
    public static Result<SyntheticCaptureSource, string> Open(CaptureOpenRequest request, int frames)
    {
        Result<int, string> length = FrameConverter.ByteCount(
            request.OutputFormat,
            request.OutputWidth,
            request.OutputHeight);
        if (length.IsError)
            return new Result<SyntheticCaptureSource, string>(length.Error, length.DebugCode);
        var byteCount = length.Value;

        SyntheticCaptureSource source = new(InfoFor(request), byteCount, 0, null);
        for (int index = 0; index < frames; index++)
        {
            byte[] rented = new byte[byteCount];
            rented[0] = (byte)(index & 0xFF);
            RentedCaptureFrame frame = new(
                rented,
                byteCount,
                request.OutputFormat,
                request.OutputWidth,
                request.OutputHeight,
                index,
                _ => { });
            source.Publish(frame);
        }

        return new Result<SyntheticCaptureSource, string>(source);
    }

    /// <summary>
    /// The constructor starts the emitter thread, so frames can begin flowing before this method
    /// returns.
    /// </summary>
    public static Result<SyntheticCaptureSource, string> OpenLive(CaptureOpenRequest request, ICtLogger logger)
    {
        if (request.FramesPerSecond < 1)
            return new Result<SyntheticCaptureSource, string>("Frame rate must be positive.", 16214);

        Result<int, string> length = FrameConverter.ByteCount(
            request.OutputFormat,
            request.OutputWidth,
            request.OutputHeight);
        if (length.IsError)
            return new Result<SyntheticCaptureSource, string>(length.Error, length.DebugCode);
        var byteCount = length.Value;

        int fps = request.FramesPerSecond;
        logger.LogDebugLazy(() => "Synthetic capture started",
            dataLazy: () => new Dictionary<string, object?>
            {
                ["fps"] = fps,
                ["width"] = request.OutputWidth,
                ["height"] = request.OutputHeight,
            },
            eventName: "media.ffmpeg.capture.synthetic_started");
        return new Result<SyntheticCaptureSource, string>(new SyntheticCaptureSource(InfoFor(request), byteCount, fps, logger));
    }

    static readonly TimeSpan WaitSlice = TimeSpan.FromMilliseconds(20);
    static readonly TimeSpan JoinTimeout = TimeSpan.FromSeconds(2);

    public void Dispose()
    {
        // Only the first call proceeds. The slot is completed even if the thread did not stop
        // within JoinTimeout, and the snapshot is taken under the lock but returned outside it.
        if (Interlocked.Exchange(ref _disposed, 1) != 0)
            return;

        bool stopped = _thread is null || _shutdown.Release(_thread, () => { }, JoinTimeout);
        _frames.Complete();
        RentedCaptureFrame? latest;
        lock (_latestGate)
        {
            latest = _latest;
            _latest = null;
        }

        latest?.Return();
        if (_thread is null)
            return;
        if (stopped)
        {
            _logger?.LogDebugLazy(() => "Synthetic capture stopped",
                dataLazy: Diagnostics,
                eventName: "media.ffmpeg.capture.synthetic_stopped");
        }
        else
        {
            _logger?.LogError(null, "Synthetic emitter did not stop in time.", Diagnostics(),
                "media.ffmpeg.capture.synthetic_abandoned");
        }
    }

    internal RentedCaptureFrame? CopyLatest()
    {
        lock (_latestGate)
            return _latest?.Copy();
    }

    Dictionary<string, object?> Diagnostics() => new()
    {
        ["fps"] = _framesPerSecond,
        ["width"] = Info.Width,
        ["height"] = Info.Height,
        ["format"] = Info.Format.ToString(),
    };

    static CaptureSourceInfo InfoFor(CaptureOpenRequest request) => new(
        request.OutputWidth,
        request.OutputHeight,
        request.OutputFormat,
        "synthetic");

    /// <summary>
    /// The copy is made before locking so the lock covers only the swap; the replaced snapshot is
    /// returned outside the lock and the original frame goes to the slot.
    /// </summary>
    void Publish(RentedCaptureFrame frame)
    {
        RentedCaptureFrame? copy = frame.Copy();
        RentedCaptureFrame? old;
        lock (_latestGate)
        {
            old = _latest;
            _latest = copy;
        }

        old?.Return();
        _frames.Publish(frame);
    }

    void EmitLoop(int framesPerSecond)
    {
        // The interval is in Stopwatch ticks and never below 1. With a frequency of 10,000,000 and
        // 30 fps it is 333,333 ticks.
        long interval = Math.Max(1, Stopwatch.Frequency / framesPerSecond);
        long due = Stopwatch.GetTimestamp();
        long sequence = 0;
        try
        {
            while (_shutdown.Callback(nint.Zero) == 0)
            {
                Publish(NextFrame(sequence++));
                long next = due + interval;
                long now = Stopwatch.GetTimestamp();
                // Falling behind resets the schedule to now instead of emitting a burst of late
                // frames.
                due = next < now ? now : next;
                if (!WaitUntil(due))
                    break;
            }
        }
        catch (Exception ex)
        {
            // A fault ends emission and records its message as StopReason; the finally block still
            // completes the slot so readers see the stream end.
            StopReason = ex.Message;
            _logger?.LogError(ex, "Synthetic emitter faulted.", Diagnostics(),
                "media.ffmpeg.capture.synthetic_faulted");
        }
        finally
        {
            _frames.Complete();
        }
    }

    /// <summary>
    /// Sleeps toward due in slices of at most 20 ms, rounded up to whole milliseconds and at least
    /// 1. Shutdown is rechecked between slices, and the method returns false once it is signalled.
    /// </summary>
    bool WaitUntil(long due)
    {
        while (_shutdown.Callback(nint.Zero) == 0)
        {
            // GetElapsedTime(now, due) is due minus now, so remaining turns non-positive once due
            // has passed.
            TimeSpan remaining = Stopwatch.GetElapsedTime(Stopwatch.GetTimestamp(), due);
            if (remaining <= TimeSpan.Zero)
                return true;

            TimeSpan slice = remaining < WaitSlice ? remaining : WaitSlice;
            Thread.Sleep(Math.Max(1, (int)Math.Ceiling(slice.TotalMilliseconds)));
        }

        return false;
    }

    RentedCaptureFrame NextFrame(long sequence)
    {
        // The pool may return a larger array, so only the first _length bytes are cleared and
        // recorded as the frame size; the release callback gives the array back to the pool.
        byte[] rented = ArrayPool<byte>.Shared.Rent(_length);
        rented.AsSpan(0, _length).Clear();
        rented[0] = (byte)(sequence & 0xFF);
        return new RentedCaptureFrame(
            rented,
            _length,
            Info.Format,
            Info.Width,
            Info.Height,
            _clock.Next(),
            bytes => ArrayPool<byte>.Shared.Return(bytes));
    }
}
