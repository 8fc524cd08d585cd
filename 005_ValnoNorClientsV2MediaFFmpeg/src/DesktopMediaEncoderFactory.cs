/*
 * Picks and opens a desktop video encoder, first trying to reopen a cached candidate against the
 * current request and otherwise running a full ladder selection through the wrapped probe. The
 * cached candidate, the set of runtime-failed keys and the pending warm-up task are shared across
 * threads and guarded by one lock. OpenVideo waits for any running warm-up before it reads the
 * cache. Warm-up runs in the background and seeds the cache from the availability inventory, or
 * from a ladder probe when that yields nothing. Each opened session is wrapped in
 * TierFallbackVideoEncoder, which gets MarkRuntimeFailed and NoteOpened as callbacks so it can
 * write failures and new picks back into this cache.
 */
using System.Diagnostics;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>
/// Desktop factory over the candidate ladder: opens the best working encoder through a probe,
/// reverifies a cached pick, and remembers encoders that failed so the next session skips them.
/// </summary>
public sealed class DesktopMediaEncoderFactory
{
    private readonly ICtLogger _logger;
    private readonly IEncoderProbe _probe;
    /// <summary>
    /// Non-null only when the injected probe is an FfmpegEncoderProbe; OpenOpus depends on it and
    /// reports an error otherwise.
    /// </summary>
    private readonly FfmpegEncoderProbe? _ffmpeg;
    private readonly string _runtimeIdentifier;

    /// <summary>
    /// The one lock for _cached, _runtimeFailed and _warmUp; every read and write of those fields
    /// in this class goes through it.
    /// </summary>
    private readonly object _cacheGate = new();
    /// <summary>
    /// Keys of candidates that failed during a live session, compared ordinally; this class only
    /// adds to the set and never removes from it.
    /// </summary>
    private readonly HashSet<string> _runtimeFailed = new(StringComparer.Ordinal);
    /// <summary>
    /// The last candidate known to open; cleared when its reopen fails or its key is marked failed.
    /// </summary>
    private EncoderCandidate? _cached;
    /// <summary>
    /// Non-null while a warm-up task runs; WarmUpCore's finally resets it.
    /// </summary>
    private Task? _warmUp;
    private VideoEncoderAvailabilityService? _availability;

    public DesktopMediaEncoderFactory(ICtLogger logger)
        : this(logger, new FfmpegEncoderProbe(logger), EncoderCatalog.CurrentRuntimeIdentifier())
    {
    }

    internal DesktopMediaEncoderFactory(
        ICtLogger logger, IEncoderProbe probe, string runtimeIdentifier)
    {
        _logger = logger;
        // The type test runs on the probe as passed in, before it is wrapped.
        _ffmpeg = probe as FfmpegEncoderProbe;
        // Reopen, ladder selection and the fallback wrapper all use this wrapped probe, never the
        // raw one.
        _probe = new Vp8CappingProbe(probe);
        _runtimeIdentifier = runtimeIdentifier;
        FfmpegLogBridge.Attach(logger);
    }

    /// <summary>
    /// Wires the startup inventory in, so warm-up can seed the cache from it instead of probing.
    /// </summary>
    public void UseAvailability(VideoEncoderAvailabilityService availability)
    {
        _availability = availability;
    }

    public Result<IDesktopVideoEncoder, string> OpenVideo(VideoEncoderOpenRequest request,
        IReadOnlyCollection<int>? allowedCodecs = null)
        => OpenVideo(request, allowedCodecs, out _);

    /// <summary>
    /// Opens one encoder, reporting how it was chosen.
    /// </summary>
    internal Result<IDesktopVideoEncoder, string> OpenVideo(
        VideoEncoderOpenRequest request, IReadOnlyCollection<int>? allowedCodecs,
        out EncoderOpenTrace trace)
    {
        // A still-running probe session would race this one on the same codec context.
        WaitForWarmUp();

        // A runtime identifier on the request overrides the one fixed at construction, for both
        // the ladder and the wrapper.
        var rid = request.RuntimeIdentifier ?? _runtimeIdentifier;

        // Null when nothing is cached, when the cached key has failed at runtime, when its codec
        // is not allowed, or when a specific preferred encoder names a different one.
        var candidate = TakeCached(allowedCodecs, request.PreferredEncoder);
        if (candidate is not null)
        {
            // Reverify: does the cached encoder still open on the current request?
            var reopenStarted = Stopwatch.GetTimestamp();
            var reopened = _probe.OpenSession(candidate, request);
            var reopenMs = ElapsedMs(reopenStarted);
            if (reopened.IsSuccess)
            {
                _logger.LogInfo("Reopened cached video encoder {0}",
                    [candidate.Name], new Dictionary<string, object>
                    {
                        ["encoder"] = candidate.Name, ["pass"] = candidate.Pass.ToString(),
                        ["elapsedMs"] = reopenMs,
                    }, "media.ffmpeg.encoder.reopen");
                trace = new EncoderOpenTrace(true, candidate.Name, "");
                return Wrap(candidate, request, reopened.Value, rid, allowedCodecs);
            }

            // Drop the cache only if it still holds this candidate, since another thread may have
            // replaced it since TakeCached.
            lock (_cacheGate)
            {
                if (_cached?.Key == candidate.Key) _cached = null;
            }
        }

        var openStarted = Stopwatch.GetTimestamp();
        // Fall back to the whole ladder, skipping runtime-failed keys; attempts records each try
        // for the log and the trace.
        var selection = EncoderLadder.SelectLogged(rid, request, _probe, allowedCodecs,
            SnapshotFailed(), null, _logger, "open", out var attempts);
        var openMs = ElapsedMs(openStarted);
        if (selection.IsError)
        {
            // With no encoder, the failure is logged under the audio_only event along with the
            // failed keys, and the debug code is passed through to the caller.
            _logger.LogError(null, selection.Error, new Dictionary<string, object>
            {
                ["rid"] = rid, ["attempts"] = attempts.Text,
                ["runtimeFailed"] = string.Join(",", SnapshotFailed()), ["trigger"] = "open",
            }, "media.ffmpeg.encoder.audio_only", selection.DebugCode);
            trace = new EncoderOpenTrace(false, "", attempts.Text);
            return new Result<IDesktopVideoEncoder, string>(selection.Error, selection.DebugCode);
        }

        // Caching the winner lets the next OpenVideo reopen it without walking the ladder.
        lock (_cacheGate)
            _cached = selection.Value.Candidate;

        _logger.LogInfo("Opened video encoder {0} class {1}",
            [selection.Value.Candidate.Name, selection.Value.Candidate.EncoderClass.ToString()],
            new Dictionary<string, object>
            {
                ["encoder"] = selection.Value.Candidate.Name,
                ["class"] = selection.Value.Candidate.EncoderClass.ToString(),
                ["rid"] = rid, ["elapsedMs"] = openMs,
            }, "media.ffmpeg.encoder.opened");
        // Cached is false because this open came from the ladder, even though the pick is now
        // cached.
        trace = new EncoderOpenTrace(false, selection.Value.Candidate.Name, attempts.Text);
        return Wrap(selection.Value.Candidate, request, selection.Value.Session,
            rid, allowedCodecs);
    }

    /// <summary>
    /// Probes the ladder once in the background so the first real session can open from cache.
    /// Idempotent; a no-op once a candidate is cached.
    /// </summary>
    public void WarmUp()
    {
        lock (_cacheGate)
        {
            // The check and the start happen under one lock, so concurrent calls start at most one
            // task, and none once a candidate is cached.
            if (_cached is not null || _warmUp is not null) return;
            _warmUp = Task.Run(WarmUpCore);
        }
    }

    internal void MarkRuntimeFailed(string candidateKey)
    {
        lock (_cacheGate)
        {
            _runtimeFailed.Add(candidateKey);
            // A failed candidate stops being the cached pick at once, so the next open walks the
            // ladder instead.
            if (_cached?.Key == candidateKey) _cached = null;
        }
    }

    internal void NoteOpened(EncoderCandidate candidate)
    {
        lock (_cacheGate)
            _cached = candidate;
    }

    private void WarmUpCore()
    {
        try
        {
            // Seed from the availability inventory first and only probe the whole ladder when
            // that yields nothing.
            if (TrySeedFromAvailability())
                return;
            // Warm-up probes with a fixed 1280x720, 15 fps request, not the size of any real
            // session.
            var request = new VideoEncoderOpenRequest
                { Width = 1280, Height = 720, FramesPerSecond = 15 };
            var selection = EncoderLadder.SelectLogged(_runtimeIdentifier, request, _probe, null,
                SnapshotFailed(), null, _logger, "warmup",
                out _);
            // On failure it just returns; the finally still clears _warmUp so a later WarmUp may
            // retry.
            if (!selection.IsSuccess) return;
            lock (_cacheGate)
            {
                // A candidate cached meanwhile by an open or NoteOpened is kept, not overwritten.
                if (_cached is null) _cached = selection.Value.Candidate;
            }
            // The probe session only proves the encoder opens; it is disposed, and real sessions
            // reopen it through the cache.
            selection.Value.Session.Dispose();
        }
        catch (Exception ex)
        {
            // Exceptions are logged and swallowed, so the task always completes normally and
            // WaitForWarmUp does not throw because of it.
            _logger.LogError(ex, "Encoder warm-up failed.", null, "media.ffmpeg.encoder.warmup");
        }
        finally
        {
            lock (_cacheGate) _warmUp = null;
        }
    }

    /// <summary>
    /// Seeds the in-process cache from the availability inventory instead of opening probe
    /// sessions. The candidate is the top-ranked catalog encoder that the inventory marks
    /// available. A false reading still self-heals: the cached reopen is verified every session.
    /// </summary>
    private bool TrySeedFromAvailability()
    {
        // No inventory wired in, or no snapshot yet, means warm-up falls back to probing.
        var snapshot = _availability?.Snapshot;
        if (snapshot is null) return false;
        string? availableName = null;
        // Takes the first catalog candidate, in runtime order, whose name the snapshot marks
        // available; for order A, B, C with B and C available, B is picked.
        foreach (var candidate in EncoderCatalog.OrderFor(_runtimeIdentifier))
        {
            foreach (var entry in snapshot)
            {
                if (entry.Available && entry.Name == candidate.Name)
                {
                    availableName = candidate.Name;
                    break;
                }
            }
            if (availableName is not null) break;
        }
        if (availableName is null) return false;
        // Looks the chosen name up again in the catalog order and caches that candidate if nothing
        // is cached; it returns true even when the cache was already set.
        foreach (var candidate in EncoderCatalog.OrderFor(_runtimeIdentifier))
        {
            if (candidate.Name != availableName) continue;
            lock (_cacheGate)
            {
                if (_cached is null) _cached = candidate;
            }
            return true;
        }
        return false;
    }

    private void WaitForWarmUp()
    {
        Task? pending;
        // The task is read under the lock but awaited outside it, because WarmUpCore takes the
        // same lock in its finally and would deadlock.
        lock (_cacheGate) pending = _warmUp;
        pending?.GetAwaiter().GetResult();
    }

    private EncoderCandidate? TakeCached(IReadOnlyCollection<int>? allowedCodecs, string? preferredEncoder)
    {
        lock (_cacheGate)
        {
            var candidate = _cached;
            if (candidate is null) return null;
            // A runtime-failed candidate is evicted from the cache here, not just skipped.
            if (_runtimeFailed.Contains(candidate.Key))
            {
                _cached = null;
                return null;
            }
            // A codec or preference mismatch only skips the cache for this call; the cached value
            // stays for later requests.
            if (!CodecAllowed(candidate, allowedCodecs)) return null;
            // A null, empty or "auto" preference accepts any cached encoder; any other value must
            // equal the candidate name exactly.
            if (!string.IsNullOrEmpty(preferredEncoder)
                && !string.Equals(preferredEncoder, "auto", StringComparison.Ordinal)
                && candidate.Name != preferredEncoder) return null;
            return candidate;
        }
    }

    private static bool CodecAllowed(EncoderCandidate candidate, IReadOnlyCollection<int>? allowedCodecs)
    {
        // A null or empty list means no restriction; otherwise the candidate's wire codec number
        // must be in it.
        if (allowedCodecs is null || allowedCodecs.Count == 0) return true;
        return allowedCodecs.Contains(EncoderTierMap.WireCodec(candidate));
    }

    private IReadOnlySet<string> SnapshotFailed()
    {
        lock (_cacheGate)
            return new HashSet<string>(_runtimeFailed, StringComparer.Ordinal);
    }

    private static long ElapsedMs(long started) =>
        (long)Stopwatch.GetElapsedTime(started).TotalMilliseconds;

    /// <summary>Opens an Opus audio encoder.</summary>
    public Result<IDesktopOpusEncoder, string> OpenOpus()
    {
        if (_ffmpeg is not null) return _ffmpeg.OpenOpus();
        return new Result<IDesktopOpusEncoder, string>(
            "Opus encode is only available on the FFmpeg probe.", 16215);
    }

    private Result<IDesktopVideoEncoder, string> Wrap(EncoderCandidate candidate,
        VideoEncoderOpenRequest request, IEncoderSession session, string runtimeIdentifier,
        IReadOnlyCollection<int>? allowedCodecs)
    {
        var inner = CreateInner(candidate, request, session);
        // SnapshotFailed is handed over as a delegate, so the wrapper reads the failed set at the
        // time it calls it. MarkRuntimeFailed and NoteOpened let it update this factory's cache.
        var adaptive = new TierFallbackVideoEncoder(candidate, request, inner, _probe,
            runtimeIdentifier, allowedCodecs, SnapshotFailed, _logger,
            MarkRuntimeFailed,
            NoteOpened);
        return new Result<IDesktopVideoEncoder, string>(adaptive);
    }

    /// <summary>
    /// Picks the production wrapper for a candidate. Only the VP8 rung gets the adaptive cap
    /// supervision; every other session opens at the request as given.
    /// </summary>
    internal static IDesktopVideoEncoder CreateInner(EncoderCandidate candidate,
        VideoEncoderOpenRequest request, IEncoderSession session,
        IEncoderProbe probe)
    {
        if (candidate.Pass == EncoderPass.Vp8)
        {
            // The VP8 target is the request capped by Vp8Profile, and then its CpuUsed is replaced
            // with the value EncoderTuning derives from the request.
            var target = Vp8Profile.Cap(request);
            target = target with { CpuUsed = EncoderTuning.CpuUsedFor(request) };
            return new AdaptiveVp8Encoder(candidate, request, target, session, probe);
        }
        return new DirectVideoEncoder(candidate, request, session);
    }

    private IDesktopVideoEncoder CreateInner(EncoderCandidate candidate,
        VideoEncoderOpenRequest request, IEncoderSession session)
        => CreateInner(candidate, request, session, _probe);
}
