/*
 * Opens encoder sessions for a candidate either as a probe, which first runs a small smoke session
 * on blank frames and then opens the real one, or as a direct open. All memos are kept per
 * candidate key under a single lock: the tuning option names dropped so far, whether tuning is
 * still on, and which tuning names were last sent. TryOnce makes one attempt and reports it as an
 * EncoderOpenAttempt, whose rejected-tuning list and required flag feed the retreat rule in
 * EncoderTuning.OpenWithFallback. Remember records the outcome afterward, and DisableTuning forces
 * the required-only state.
 */
using System;
using System.Collections.Generic;

namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>The real probe: one short-lived session per candidate.</summary>
internal sealed partial class FfmpegEncoderProbe : IEncoderProbe
{
    /// <summary>
    /// Guards all three dictionaries; every member here that reads or writes them takes this lock.
    /// </summary>
    private readonly object _memoGate = new();
    /// <summary>
    /// Dropped names only accumulate per key; the entry "*" means every tuning option is dropped,
    /// matching Merge and HasPendingTuning in EncoderTuning.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.HashSet<string>> _droppedTuning = new(StringComparer.Ordinal);
    /// <summary>
    /// A missing key reads as off; Remember sets it true only after a successful open that kept at
    /// least one tuning option.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<string, bool> _tuningOn = new(StringComparer.Ordinal);
    /// <summary>
    /// Comma-joined tuning names that were sent for the key; empty once everything is dropped.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<string, string> _appliedTuning = new(StringComparer.Ordinal);

    public FfmpegEncoderProbe(PelvaVo.Types.ICtLogger logger)
    {
        _logger = logger;
    }

    private readonly PelvaVo.Types.ICtLogger _logger;

    public PelvaVo.Types.Result<IEncoderSession, string> TryOpen(
        EncoderCandidate candidate, VideoEncoderOpenRequest request)
        => Open(candidate, request, probe: true);

    public PelvaVo.Types.Result<IEncoderSession, string> OpenSession(
        EncoderCandidate candidate, VideoEncoderOpenRequest request)
        => Open(candidate, request, probe: false);

    public bool TuningEnabled(string candidateKey)
    {
        lock (_memoGate)
            return _tuningOn.TryGetValue(candidateKey, out var enabled) && enabled;
    }

    public void DisableTuning(string candidateKey)
    {
        lock (_memoGate)
        {
            if (!_droppedTuning.TryGetValue(candidateKey, out var dropped))
            {
                dropped = new HashSet<string>(StringComparer.Ordinal);
                _droppedTuning[candidateKey] = dropped;
            }
            // With "*" stored, later merges send required options only, and the two flags below
            // match what Remember would record for that state.
            dropped.Add("*");
            _tuningOn[candidateKey] = false;
            _appliedTuning[candidateKey] = string.Empty;
        }
    }

    public string AppliedTuningKeys(string candidateKey)
    {
        lock (_memoGate)
            return _appliedTuning.TryGetValue(candidateKey, out var keys) ? keys : string.Empty;
    }

    // One actual attempt: a probe first opens a 320x240 session and pushes up to four
    // black frames through it, releasing it again before the real open.
    private EncoderOpenAttempt TryOnce(
        EncoderCandidate candidate,
        VideoEncoderOpenRequest request,
        bool probe,
        IReadOnlyList<EncoderOption> options,
        EncoderOptionSet set,
        out FfmpegVideoSession? openedSession)
    {
        openedSession = null;
        // Both name sets go to the session open along with the report, whose RejectedTuning and
        // RequiredRejected FailedOpen copies into the attempt.
        var requiredNames = NameSet(set.Required);
        var kept = EncoderTuning.SentTuningKeys(set, options);
        if (probe)
        {
            var report = new FfmpegVideoSession.UnusedOptionReport();
            // The smoke request keeps the real bitrate but shrinks the picture to 320x240 and
            // clamps a zero or negative frame rate to 1.
            var smoke = request.WithPicture(320, 240,
                Math.Max(1, request.FramesPerSecond), request.BitrateBps);
            var open = FfmpegVideoSession.Open(candidate, smoke, options, _logger, report, requiredNames, kept);
            if (open.IsError)
                return FailedOpen(open, report);
            // Disposing at the end of this block releases the probe session before the real open
            // below.
            using (var session = open.Value)
            {
                const int maxFrames = 4;
                var pictureFormat = candidate.SoftwarePixelFormat;
                List<(int Outcome, int Debug)> outcomes = new(maxFrames);
                var failure = "Encoder probe failed.";
                // Outcome 0 stops at once and 2 stops with its error; 3 keeps its error and
                // continues, and any other value just continues; OpenFailureCode then judges the
                // whole list.
                for (var frame = 0; frame < maxFrames; frame++)
                {
                    var sent = session.Send(
                        Black(smoke, pictureFormat), frame == 0, out var received);
                    outcomes.Add((sent, received.IsError ? received.DebugCode : 0));
                    if (sent == 0) break;                                         // accepted
                    if (sent == 2) { failure = received.Error ?? failure; break; } // fatal
                    if (sent == 3) failure = received.Error ?? failure;            // transient
                }
                // Null means the probe passed; a code ends the attempt with no rejected tuning and
                // no required rejection, so OpenWithFallback does not drop anything on it.
                if (OpenFailureCode(outcomes) is { } failureCode)
                    return new EncoderOpenAttempt(false, failureCode,
                        failure, Array.Empty<string>(), false);
            }
        }
        var realReport = new FfmpegVideoSession.UnusedOptionReport();
        // The real open uses the full request and a fresh report, so rejections from the smoke
        // session never leak into this result.
        var result = FfmpegVideoSession.Open(candidate, request, options, _logger, realReport, requiredNames, kept);
        if (result.IsError)
            return FailedOpen(result, realReport);
        openedSession = result.Value;
        return new EncoderOpenAttempt(true, 0, string.Empty, Array.Empty<string>(), false);
    }

    /// <summary>
    /// A null error message becomes an empty string.
    /// </summary>
    private static EncoderOpenAttempt FailedOpen(
        PelvaVo.Types.Result<FfmpegVideoSession, string> result,
        FfmpegVideoSession.UnusedOptionReport report)
        => new(false, result.DebugCode, result.Error ?? "",
            report.RejectedTuning.ToArray(), report.RequiredRejected);

    private static HashSet<string> NameSet(IReadOnlyList<EncoderOption> options)
    {
        var names = new HashSet<string>(StringComparer.Ordinal);
        foreach (var option in options) names.Add(option.Name);
        return names;
    }

    /// <summary>
    /// Returns a copy so the caller can add keys outside the lock; an unknown key yields an empty
    /// set.
    /// </summary>
    private IReadOnlySet<string> DroppedKeys(string key)
    {
        lock (_memoGate)
        {
            if (!_droppedTuning.TryGetValue(key, out var dropped))
                return new HashSet<string>(StringComparer.Ordinal);
            return new HashSet<string>(dropped, StringComparer.Ordinal);
        }
    }

    private void Remember(string key, EncoderOptionSet set, IReadOnlyList<EncoderOption> sent,
        IReadOnlySet<string> dropped, bool success)
    {
        lock (_memoGate)
        {
            if (!_droppedTuning.TryGetValue(key, out var stored))
            {
                stored = new HashSet<string>(StringComparer.Ordinal);
                _droppedTuning[key] = stored;
            }
            // Union only: a key dropped once stays dropped for this candidate.
            foreach (var dropKey in dropped) stored.Add(dropKey);
            var kept = new List<string>();
            // Kept names follow tuning order and need an exact name-and-value match; with tuning
            // preset=p4,tune=ll and only preset=p4 sent, the applied string is "preset".
            if (!stored.Contains("*"))
                foreach (var tuning in set.Tuning)
                    foreach (var option in sent)
                        if (option.Name == tuning.Name && option.Value == tuning.Value)
                        {
                            kept.Add(tuning.Name);
                            break;
                        }
            _appliedTuning[key] = string.Join(",", kept);
            _tuningOn[key] = success && kept.Count > 0;
        }
    }

    private static List<string> NewlyDropped(IReadOnlySet<string> before, IReadOnlySet<string> after)
    {
        var dropped = new List<string>();
        // "*" is skipped; before {a} and after {a,b,*} gives [b].
        foreach (var key in after)
            if (key != "*" && !before.Contains(key))
                dropped.Add(key);
        return dropped;
    }

    /// <summary>
    /// An accepted frame clears the probe; a frame the encoder is still holding proves
    /// nothing either way; a transient failure stays eligible for another backend; any
    /// other outcome is fatal. When no frame was accepted, the FIRST transient code is
    /// the one that explains the exhausted probe.
    /// </summary>
    internal static int? OpenFailureCode(IReadOnlyList<(int Outcome, int Debug)> attempts)
    {
        // Example: outcomes (1,0),(3,7),(3,9) return 7; adding (0,0) at the end returns null,
        // because only outcomes seen before an accepted frame count.
        int? firstRetryable = null;
        foreach (var (outcome, debug) in attempts)
        {
            switch (outcome)
            {
                case 0:
                    return null;
                case 1:
                    continue;
                case 3:
                    firstRetryable ??= debug;
                    continue;
                default:
                    return debug;
            }
        }
        return firstRetryable;
    }

    public PelvaVo.Types.Result<IDesktopOpusEncoder, string> OpenOpus()
    {
        try
        {
            // Registration comes first so any native load failure is thrown here and turned into
            // an error result instead of escaping.
            FfmpegNativeLibrary.Register();
            return FfmpegOpusSession.Open();
        }
        catch (Exception ex) when (ex is DllNotFoundException
            or BadImageFormatException or EntryPointNotFoundException)
        {
            return new PelvaVo.Types.Result<IDesktopOpusEncoder, string>(
                ex.Message, 16215);
        }
    }

    private static VideoFrameBuffer Black(VideoEncoderOpenRequest request, NativePixelFormat format)
    {
        // Size of a 4:2:0 frame, so 320x240 gives 115200 zeroed bytes; the format is I420 when the
        // candidate's software format is I420, otherwise NV12.
        var bytes = request.Width * request.Height * 3 / 2;
        return new VideoFrameBuffer(
            format == NativePixelFormat.I420 ? VideoPixelFormat.I420 : VideoPixelFormat.Nv12,
            request.Width, request.Height, new byte[bytes], 0);
    }
}
