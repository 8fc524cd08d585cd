/*
 * Probes once, at startup, which video encoders can open on this machine. Start runs Run on a
 * background thread, and the Interlocked guard lets only the first call do so. Run tries each
 * candidate in catalog order. Each open runs on its own worker thread, and the wait for it has a
 * time limit. Each outcome is logged as it arrives. The entries are then gathered into a
 * VideoEncoderAvailability. That result is stored in Snapshot and completes WhenReady. Snapshot
 * stays null until the probe finishes. Each session that opens is disposed straight away.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using PelvaVo;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>
/// The probe's published verdict: every probed encoder with its outcome, and the subset that
/// opened, in probe order.
/// </summary>
public sealed class VideoEncoderAvailability
{
    /// <summary>
    /// Entries is kept as the list passed in. Available is a new list built by filtering it, so
    /// probe order is preserved in both.
    /// </summary>
    public VideoEncoderAvailability(IReadOnlyList<VideoEncoderAvailabilityEntry> entries)
    {
        Entries = entries;
        var available = new List<VideoEncoderAvailabilityEntry>();
        foreach (var entry in entries)
        {
            if (entry.Available)
            {
                available.Add(entry);
            }
        }
        Available = available;
    }

    public IReadOnlyList<VideoEncoderAvailabilityEntry> Entries { get; }

    /// <summary>Opened encoders only. Empty means no encoder opened.</summary>
    public IReadOnlyList<VideoEncoderAvailabilityEntry> Available { get; }
}

/// <summary>
/// One probed encoder's outcome, built by the availability service's Entry method.
/// </summary>
public sealed class VideoEncoderAvailabilityEntry
{
    public VideoEncoderAvailabilityEntry(
        string name,
        EncoderTier codec,
        int wireCodec,
        VideoEncoderFamily family,
        bool available,
        VideoEncoderAvailabilityStatus status,
        string errorCode,
        long elapsedMs)
    {
        Name = name;
        Codec = codec;
        WireCodec = wireCodec;
        Family = family;
        Available = available;
        Status = status;
        ErrorCode = errorCode;
        ElapsedMs = elapsedMs;
    }

    /// <summary>FFmpeg encoder name (e.g. "av1_amf").</summary>
    public string Name { get; }

    /// <summary>The encoder's tier.</summary>
    public EncoderTier Codec { get; }

    /// <summary>The encoder's wire codec code.</summary>
    public int WireCodec { get; }

    /// <summary>Vendor runtime, or the libvpx software codec.</summary>
    public VideoEncoderFamily Family { get; }

    /// <summary>True only when the encoder opened.</summary>
    public bool Available { get; }

    /// <summary>
    /// Available, OpenFailed or TimedOut, as assigned by ProbeOne.
    /// </summary>
    public VideoEncoderAvailabilityStatus Status { get; }

    /// <summary>
    /// The failed open's DebugCode as text. The service passes null for timed-out and available
    /// entries.
    /// </summary>
    public string ErrorCode { get; }

    /// <summary>
    /// Whole milliseconds from the start of this encoder's probe to its verdict. For a timeout this
    /// is at least the per-encoder limit.
    /// </summary>
    public long ElapsedMs { get; }
}

/// <summary>
/// Startup probe: walks <see cref="EncoderCatalog.OrderFor"/> in order, opening a 640x360x30
/// instance of each encoder on its own thread with a hard ceiling, logging every result, and
/// publishing the verdict once at <see cref="WhenReady"/>. Opening proves only that the encoder
/// opened at the probe size, not that it can sustain a larger live stream.
/// </summary>
[SuppressMessage("Reliability", "CA2000:Dispose objects before losing scope", Justification = "Each opened probe session is disposed before the probe returns.")]
public sealed class VideoEncoderAvailabilityService
{
    public static readonly TimeSpan DefaultPerEncoderTimeout = TimeSpan.FromSeconds(5);

    private const int ProbeWidth = 640;
    private const int ProbeHeight = 360;
    private const int ProbeFps = 30;
    private const int ProbeBitrateBps = 2_000_000;
    private const int NativeErrorCode = 16212;

    private readonly ICtLogger _logger;
    private readonly IEncoderProbe _probe;
    private readonly string _rid;
    private readonly TimeSpan _perEncoderTimeout;
    /// <summary>
    /// Continuations run asynchronously, so code awaiting WhenReady does not run on the probe
    /// thread inside TrySetResult.
    /// </summary>
    private readonly TaskCompletionSource<ValueResult<VideoEncoderAvailability>> _ready =
        new(TaskCreationOptions.RunContinuationsAsynchronously);
    /// <summary>
    /// 0 until the first Start call; Interlocked.Exchange turns later or concurrent calls into
    /// no-ops.
    /// </summary>
    private int _started;

    public VideoEncoderAvailabilityService(ICtLogger logger)
        : this(logger, new FfmpegEncoderProbe(logger), EncoderCatalog.CurrentRuntimeIdentifier(), DefaultPerEncoderTimeout)
    {
    }

    internal VideoEncoderAvailabilityService(ICtLogger logger, IEncoderProbe probe, string rid, TimeSpan perEncoderTimeout)
    {
        _logger = logger;
        _probe = probe;
        _rid = rid;
        _perEncoderTimeout = perEncoderTimeout;
    }

    public Task<ValueResult<VideoEncoderAvailability>> WhenReady => _ready.Task;

    public IReadOnlyList<VideoEncoderAvailabilityEntry>? Snapshot { get; private set; }

    /// <summary>
    /// Returns at once. Callers learn the result through WhenReady or Snapshot.
    /// </summary>
    public void Start()
    {
        if (Interlocked.Exchange(ref _started, 1) != 0)
        {
            return;
        }
        var probeThread = new Thread(Run) { IsBackground = true, Name = "ffmpeg-encoder-availability" };
        probeThread.Start();
    }

    private void Run()
    {
        var started = Stopwatch.GetTimestamp();
        var entries = new List<VideoEncoderAvailabilityEntry>();
        // The probe request size, frame rate and bitrate are fixed and identical for every
        // candidate.
        var request = new VideoEncoderOpenRequest
        {
            Width = ProbeWidth,
            Height = ProbeHeight,
            FramesPerSecond = ProbeFps,
            BitrateBps = ProbeBitrateBps,
            Source = VideoSourceKind.Webcam,
            RuntimeIdentifier = _rid,
        };
        foreach (var candidate in Candidates())
        {
            var entry = ProbeOne(candidate, request);
            entries.Add(entry);
            LogCandidate(entry);
        }
        var availability = new VideoEncoderAvailability(entries);
        Snapshot = availability.Entries;
        LogSummary(availability, ElapsedMs(started));
        // TrySetResult is used and the task is never faulted, so WhenReady completes only with a
        // value, once Run reaches this line.
        _ready.TrySetResult(new ValueResult<VideoEncoderAvailability>(availability));
    }

    /// <summary>
    /// If the catalog has no order for this runtime identifier, the probe falls back to the single
    /// entry named libvpx_vp8 from the win-x64 order. The result is empty if that entry is absent.
    /// </summary>
    private IReadOnlyList<EncoderCandidate> Candidates()
    {
        var ordered = EncoderCatalog.OrderFor(_rid);
        if (ordered.Count > 0)
        {
            return ordered;
        }
        return EncoderCatalog.OrderFor("win-x64").Where(candidate => candidate.Name == "libvpx_vp8").ToArray();
    }

    private VideoEncoderAvailabilityEntry ProbeOne(EncoderCandidate candidate, VideoEncoderOpenRequest request)
    {
        var started = Stopwatch.GetTimestamp();
        using var done = new ManualResetEventSlim(false);
        Result<IEncoderSession, string>? opened = null;
        // The open runs on a separate background thread so that a hung open can be abandoned after
        // the timeout. A background thread does not keep the process alive.
        var worker = new Thread(() =>
        {
            try
            {
                opened = _probe.TryOpen(candidate, request);
            }
            catch (Exception exception)
            {
                // An exception is turned into a failed result with the native error code, so it is
                // logged as OpenFailed instead of ending the thread.
                opened = new Result<IEncoderSession, string>(exception.Message, NativeErrorCode);
            }
            finally
            {
                done.Set();
            }
        })
        { IsBackground = true, Name = "ffmpeg-encoder-probe-" + candidate.Name };
        worker.Start();
        // On timeout the worker is left running and the entry is TimedOut with no error code.
        if (!done.Wait(_perEncoderTimeout))
        {
            return Entry(candidate, false, VideoEncoderAvailabilityStatus.TimedOut, null, ElapsedMs(started));
        }
        // Covers the case where the worker signalled without setting a result.
        var answered = opened ?? new Result<IEncoderSession, string>("encoder probe returned nothing", NativeErrorCode);
        if (answered.IsError)
        {
            return Entry(candidate, false, VideoEncoderAvailabilityStatus.OpenFailed, answered.DebugCode.ToString(), ElapsedMs(started));
        }
        // The opened session is disposed when this method returns; it is kept only long enough to
        // record success.
        using var session = answered.Value;
        return Entry(candidate, true, VideoEncoderAvailabilityStatus.Available, null, ElapsedMs(started));
    }

    private static VideoEncoderAvailabilityEntry Entry(EncoderCandidate candidate, bool available, VideoEncoderAvailabilityStatus status, string? errorCode, long elapsedMs)
    {
        return new VideoEncoderAvailabilityEntry(
            candidate.Name,
            EncoderTierMap.TierOf(candidate),
            EncoderTierMap.WireCodec(candidate),
            FamilyOf(candidate.Name),
            available,
            status,
            errorCode,
            elapsedMs);
    }

    /// <summary>FFmpeg encoder name → vendor runtime, by the name's suffix; anything else is
    /// libvpx.</summary>
    internal static VideoEncoderFamily FamilyOf(string name)
    {
        // Matching uses ordinal comparison of the name's ending, and the first match wins. For
        // example, "h264_nvenc" gives Nvenc.
        if (name.EndsWith("_nvenc", StringComparison.Ordinal))
        {
            return VideoEncoderFamily.Nvenc;
        }
        if (name.EndsWith("_qsv", StringComparison.Ordinal))
        {
            return VideoEncoderFamily.Qsv;
        }
        if (name.EndsWith("_amf", StringComparison.Ordinal))
        {
            return VideoEncoderFamily.Amf;
        }
        if (name.EndsWith("_mf", StringComparison.Ordinal))
        {
            return VideoEncoderFamily.MediaFoundation;
        }
        if (name.EndsWith("_vaapi", StringComparison.Ordinal))
        {
            return VideoEncoderFamily.Vaapi;
        }
        if (name.EndsWith("_videotoolbox", StringComparison.Ordinal))
        {
            return VideoEncoderFamily.VideoToolbox;
        }
        // Any name with no listed suffix lands here, including unknown ones.
        return VideoEncoderFamily.Libvpx;
    }

    private void LogCandidate(VideoEncoderAvailabilityEntry entry)
    {
        var data = new Dictionary<string, object>
        {
            ["name"] = entry.Name,
            ["status"] = entry.Status.ToString(),
            ["code"] = entry.ErrorCode,
            ["elapsedMs"] = entry.ElapsedMs,
        };
        // For non-failed entries, the code is logged as null.
        _logger.LogInfo("Encoder availability {0} {1}", [entry.Name, entry.Status.ToString()], data, "media.ffmpeg.encoder.availability");
    }

    private void LogSummary(VideoEncoderAvailability availability, long totalMs)
    {
        // The names of the encoders that opened, joined by commas in probe order, or an empty
        // string if none opened.
        var data = new Dictionary<string, object>
        {
            ["available"] = string.Join(",", availability.Available.Select(entry => entry.Name)),
            ["totalMs"] = totalMs,
        };
        _logger.LogInfo("Encoder availability summary", null, data, "media.ffmpeg.encoder.availability.summary");
    }

    private static long ElapsedMs(long started)
    {
        // Truncated to whole milliseconds.
        return (long)Stopwatch.GetElapsedTime(started).TotalMilliseconds;
    }
}
