/*
 * Routes FFmpeg's native av_log output into the application logger and, on request, into a
 * caller-supplied list of lines. The native callback OnLog formats each line, adds it to any
 * active capture, and posts a record to a bounded channel. DrainLoop is the channel's single
 * reader: it passes each record to Write, which filters by _level, redacts, rate-limits and maps
 * FFmpeg levels to logger calls. Records drained while no logger is attached are discarded, so
 * Attach must run before output matters. Capture temporarily raises FFmpeg's level to Info so that
 * a probe's output is collected.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Channels;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.Media.FFmpeg;

internal static partial class FfmpegLogBridge
{
    private static int _installed;
    private static int _attachOnce;
    /// <summary>
    /// FFmpeg level ceiling for forwarding: a record is written only when its numeric level is at
    /// or below this, since lower numbers are more severe. Capture also compares against it.
    /// </summary>
    private static int _level = FfmpegLogLevel.Warning;
    private static string? _unknownEnv;
    private static ICtLogger? _logger;
    /// <summary>
    /// Bounded to 256 records. When the channel is full, DropWrite makes TryWrite in OnLog discard
    /// the new record instead of blocking the native thread. Writers come from whichever threads
    /// FFmpeg logs on; the only reader is DrainLoop.
    /// </summary>
    private static readonly Channel<AvLogRecord> Channel = System.Threading.Channels.Channel.CreateBounded<AvLogRecord>(
        new BoundedChannelOptions(256)
        {
            FullMode = BoundedChannelFullMode.DropWrite, SingleReader = true, SingleWriter = false
        });

    /// <summary>
    /// Only the first call takes effect. Later loggers are ignored and only receive a debug note.
    /// </summary>
    public static void Attach(ICtLogger logger)
    {
        if (Interlocked.CompareExchange(ref _attachOnce, 1, 0) != 0)
        {
            logger.LogDebugLazy(() => "FFmpeg log bridge already attached", null, null, "media.ffmpeg.av_log.debug");
            return;
        }

        _logger = logger;
        // An unrecognized level value falls back to warning and is reported once, through the
        // first attached logger.
        if (_unknownEnv is not null)
        {
            logger.LogInfo("Unknown CLIENTS_V2_FFMPEG_LOG_LEVEL {0}; using warning", [_unknownEnv],
                null,
                "media.ffmpeg.av_log.warning");
        }
    }

    /// <summary>
    /// CaptureGate serializes whole Capture calls so one probe owns the level change at a time.
    /// CaptureLinesGate is held only briefly, to keep _capture and _captureMax consistent with the
    /// native callback.
    /// </summary>
    private static readonly object CaptureGate = new();
    private static readonly object CaptureLinesGate = new();
    private static volatile List<string>? _capture;
    private static int _captureMax;
    private static readonly FfmpegLogRateLimiter Limiter = new();

    /// <summary>
    /// Registers the native library first, then runs probe and returns up to maxLines formatted
    /// FFmpeg lines. A negative maxLines throws from the List constructor; zero collects nothing.
    /// </summary>
    public static List<string> Capture(Action probe, int maxLines)
    {
        FfmpegNativeLibrary.Register();
        var lines = new List<string>(maxLines);
        lock (CaptureGate)
        {
            var priorLevel = _level;
            // FFmpeg drops messages above its set level, so a level below Info (for example
            // Warning, 24) is raised to Info (32) for the probe. The finally block restores it
            // even if probe throws.
            if (priorLevel < FfmpegLogLevel.Info)
            {
                AvNative.av_log_set_level(FfmpegLogLevel.Info);
            }

            try
            {
                return Collect(probe, lines, maxLines);
            }
            finally
            {
                if (priorLevel < FfmpegLogLevel.Info)
                {
                    AvNative.av_log_set_level(priorLevel);
                }
            }
        }
    }

    /// <summary>
    /// Collects without registering the library or changing FFmpeg's level, so lines appear only if
    /// the callback is installed and the current level lets them through.
    /// </summary>
    internal static List<string> Collect(Action probe, int maxLines)
    {
        var lines = new List<string>(maxLines);
        return Collect(probe, lines, maxLines);
    }

    private static List<string> Collect(Action probe, List<string> lines, int maxLines)
    {
        lock (CaptureLinesGate)
        {
            _captureMax = maxLines;
            _capture = lines;
        }

        try
        {
            probe();
            return lines;
        }
        finally
        {
            // Cleared under the lock so a concurrent callback cannot add to the list after it has
            // been returned.
            lock (CaptureLinesGate)
            {
                _capture = null;
            }
        }
    }

    /// <summary>
    /// Lines beyond _captureMax are dropped silently, and text arriving with no active capture is
    /// ignored.
    /// </summary>
    internal static void AppendCapture(string text)
    {
        lock (CaptureLinesGate)
        {
            var capture = _capture;
            if (capture is not null && capture.Count < _captureMax)
            {
                capture.Add(text);
            }
        }
    }

    /// <summary>
    /// Native av_log callback using cdecl; the blanket catch keeps managed exceptions from reaching
    /// native code. Every formatted line is captured and queued regardless of _level; level
    /// filtering happens later in Write.
    /// </summary>
    [UnmanagedCallersOnly(CallConvs = [typeof(CallConvCdecl)])]
    private static void OnLog(nint avcl, int level, nint fmt, nint vl)
    {
        try
        {
            // FFmpeg writes a zero-terminated line into the 512-byte buffer. printPrefix is its
            // in/out prefix flag.
            var buffer = new byte[512];
            var printPrefix = 1;
            AvNative.av_log_format_line(avcl, level, fmt, vl, buffer, buffer.Length, ref printPrefix);
            // The terminator's position gives the length. A result of -1 (no terminator) or 0
            // (empty line) records nothing.
            var length = Array.IndexOf(buffer, (byte)0);
            if (length <= 0)
            {
                return;
            }

            var text = Encoding.UTF8.GetString(buffer, 0, Math.Min(length, buffer.Length));
            var component = ReadComponent(avcl);
            AppendCapture(text);
            // TryWrite never blocks: when the channel is full it returns false and the record is
            // lost.
            Channel.Writer.TryWrite(new AvLogRecord(level, component, text));
        }
        catch
        {
            // Native log callbacks must not throw across FFmpeg.
        }
    }

    /// <summary>
    /// Relies on FFmpeg's convention that a logging context starts with a pointer to its AVClass,
    /// whose first field points to the class name. A null context, class or name yields an empty
    /// component.
    /// </summary>
    private static string ReadComponent(nint avcl)
    {
        if (avcl == nint.Zero)
        {
            return "";
        }

        var classPointer = Marshal.ReadIntPtr(avcl);
        if (classPointer == nint.Zero)
        {
            return "";
        }

        var namePointer = Marshal.ReadIntPtr(classPointer);
        if (namePointer == nint.Zero)
        {
            return "";
        }

        return Marshal.PtrToStringUTF8(namePointer) ?? "";
    }

    /// <summary>
    /// Empties the channel synchronously, then awaits more records. WaitToReadAsync returns false
    /// only once the writer is completed, which ends the loop. Any exception, including one from
    /// Write, silently stops draining.
    /// </summary>
    private static async Task DrainLoop()
    {
        try
        {
            while (true)
            {
                while (Channel.Reader.TryRead(out var record))
                {
                    Write(record);
                }

                if (!await Channel.Reader.WaitToReadAsync().ConfigureAwait(false))
                {
                    return;
                }
            }
        }
        catch
        {
            // Log draining is opportunistic.
        }
    }

    private readonly record struct AvLogRecord(int Level, string Component, string Text);

    /// <summary>
    /// Applies the level filter, then redaction, rate limiting and dispatch, in that order.
    /// Example: with _level at Warning (24), a level-32 info record returns at the first check,
    /// while a level-16 error continues.
    /// </summary>
    private static void Write(AvLogRecord record)
    {
        var logger = _logger;
        if (logger is null || record.Level > _level)
        {
            return;
        }

        // Redaction comes before rate limiting so that duplicate detection compares the text that
        // will actually be logged.
        var text = FfmpegLogRedactor.Redact(record.Text);
        var decision = Limiter.Observe(record.Component, record.Level, text, DateTimeOffset.UtcNow);
        // The summary for an earlier window is logged before the current line's own outcome, even
        // when that line is itself suppressed.
        if (decision.SuppressedCount > 0)
        {
            logger.LogInfo("Suppressed {0} FFmpeg log lines", [decision.SuppressedCount],
                new Dictionary<string, object?>
                    { ["count"] = decision.SuppressedCount, ["component"] = record.Component },
                "media.ffmpeg.av_log.suppressed");
        }

        if (!decision.Emit)
        {
            return;
        }

        var data = new Dictionary<string, object?>
            { ["component"] = record.Component, ["avLevel"] = record.Level, ["text"] = text };
        // Map splits at 16 and 32: panic, fatal and error go to LogError; warning and info go to
        // LogInfo; verbose and debug go to the lazy debug call.
        switch (FfmpegLogLevel.Map(record.Level))
        {
            case FfmpegAvLogKind.Error:
                logger.LogError(null, text, data, "media.ffmpeg.av_log.error");
                break;
            case FfmpegAvLogKind.Info:
                logger.LogInfo(text, null, data, "media.ffmpeg.av_log.warning");
                break;
            default:
                logger.LogDebugLazy(() => text, null, () => data, "media.ffmpeg.av_log.debug");
                break;
        }
    }
}
