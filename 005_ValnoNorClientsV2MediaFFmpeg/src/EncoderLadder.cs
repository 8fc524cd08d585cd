/*
 * Picks a video encoder for a runtime identifier by walking candidates in order, opening each
 * through the probe and returning the first that opens. Candidates come from the catalog order, or
 * from a pinned encoder followed by the libvpx_vp8 fallback. Each attempt is added to the attempt
 * log and, when a logger is given, logged with its stage, call, native code and timing. If the
 * walk ends with no encoder, one summary error is logged and code 16210 is returned.
 */
using PelvaVo.Types;
using System.Diagnostics;

namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>Walks the ordered candidates once per session open, failing over and recording reasons.</summary>
internal static class EncoderLadder
{
    /// <summary>
    /// Runs the walk with trigger "open" and discards the attempt log.
    /// </summary>
    public static Result<LadderSelection, string> Select(string runtimeIdentifier, VideoEncoderOpenRequest request,
        IEncoderProbe probe, IReadOnlyCollection<int>? allowedCodecs = null, IReadOnlySet<string>? excluded = null,
        EncoderCandidate? below = null, ICtLogger? logger = null)
        => SelectLogged(runtimeIdentifier, request, probe, allowedCodecs, excluded, below, logger, "open", out _);

    /// <summary>Select with the full attempt record exposed for exhaustion and recovery diagnostics.</summary>
    internal static Result<LadderSelection, string> SelectLogged(string runtimeIdentifier, VideoEncoderOpenRequest request,
        IEncoderProbe probe, IReadOnlyCollection<int>? allowedCodecs, IReadOnlySet<string>? excluded,
        EncoderCandidate? below, ICtLogger? logger, string trigger, out EncoderAttemptLog attempts)
    {
        attempts = new EncoderAttemptLog();
        // An empty allowlist fails before any candidate is probed, so no attempt is recorded and
        // no summary is logged.
        if (EncoderCatalog.Allowlist(runtimeIdentifier).Count == 0)
            return new Result<LadderSelection, string>("Video unavailable on this device", 16210);

        var anyCodec = allowedCodecs == null || allowedCodecs.Count == 0;
        // With below set, every candidate up to and including the one whose key matches is
        // skipped; if no key matches, all are skipped and the walk ends exhausted with no
        // attempts.
        var walking = below == null;
        foreach (var candidate in Candidates(runtimeIdentifier, request))
        {
            if (!walking)
            {
                // below is non-null here because walking only starts false when below was given.
                if (candidate.Key == below!.Key) walking = true;
                continue;
            }
            // Excluded and codec-filtered candidates are skipped without an attempt record or a
            // log entry.
            if (excluded != null && excluded.Contains(candidate.Key)) continue;
            if (!anyCodec && !allowedCodecs!.Contains(EncoderTierMap.WireCodec(candidate))) continue;

            // A candidate missing from the allowlist ends the whole walk with 16211 instead of
            // moving to the next one.
            if (!EncoderCatalog.IsAllowlisted(runtimeIdentifier, candidate.Name))
                return new Result<LadderSelection, string>("Video encoder is not on the RID allowlist: " + candidate.Name, 16211);

            var started = Stopwatch.GetTimestamp();
            var opened = probe.TryOpen(candidate, request);
            // Timing covers only the probe's open call, not the logging.
            var elapsed = (long)Stopwatch.GetElapsedTime(started).TotalMilliseconds;
            string stage, call, error; int code;
            if (opened.IsSuccess) { stage = "opened"; call = "avcodec_open2"; code = 0; error = ""; }
            else
            {
                // The probe returns a stage-marked failure naming the real call and the
                // raw FFmpeg result; a failure without that mark is still a complete
                // record, with the selection stage as the default.
                if (EncoderOpenFailure.TryParse(opened.Error, out var failure))
                { stage = failure.Stage; call = failure.Call; code = failure.NativeCode; error = failure.NativeText; }
                else { stage = "open"; call = "TryOpen"; code = opened.DebugCode; error = opened.Error; }
            }
            attempts.Add(candidate.Name, stage, code);
            LogAttempt(logger, probe, runtimeIdentifier, request, candidate, stage, call, code, error, elapsed, opened.IsSuccess);
            if (opened.IsSuccess)
                return new Result<LadderSelection, string>(new LadderSelection(candidate, opened.Value));
            // A failed open that carries 16211 stops the walk; any other failure falls through to
            // the next candidate.
            if (opened.DebugCode == 16211)
                return new Result<LadderSelection, string>(opened.Error!, opened.DebugCode);
        }
        // The summary is logged only when at least one candidate was actually probed.
        if (logger != null && attempts.Count > 0)
            logger.LogError(null, "Video unavailable on this device", new Dictionary<string, object?>
            {
                ["rid"] = runtimeIdentifier,
                ["attempts"] = attempts.Text,
                ["runtimeFailed"] = excluded == null ? "" : string.Join(",", excluded),
                ["trigger"] = trigger,
            }, "media.ffmpeg.encoder.exhausted", 16210);
        return new Result<LadderSelection, string>("Video unavailable on this device", 16210);
    }

    private static IEnumerable<EncoderCandidate> Candidates(string runtimeIdentifier, VideoEncoderOpenRequest request)
    {
        var tiers = EncoderCatalog.OrderFor(runtimeIdentifier);
        var pinned = request.PreferredEncoder;
        // An empty pin or "auto" keeps the full catalog order.
        if (string.IsNullOrEmpty(pinned) || string.Equals(pinned, "auto", StringComparison.Ordinal)) return tiers;
        EncoderCandidate chosen = null!; EncoderCandidate safe = null!;
        // If names repeat, the last matching tier wins for both the pin and the fallback.
        foreach (var tier in tiers) { if (tier.Name == pinned) chosen = tier; if (tier.Name == "libvpx_vp8") safe = tier; }
        // A pin that names no tier falls back to the full catalog order.
        if (chosen == null) return tiers;
        // Pinning libvpx_vp8 yields that single candidate; pinning another present tier yields it
        // followed by libvpx_vp8.
        if (safe == null || chosen.Name == safe.Name) return new[] { chosen };
        return new[] { chosen, safe };
    }

    private static void LogAttempt(ICtLogger? logger, IEncoderProbe probe, string runtimeIdentifier,
        VideoEncoderOpenRequest request, EncoderCandidate candidate, string stage, string call,
        int code, string? error, long elapsedMs, bool success)
    {
        if (logger == null) return;
        // Clamping to at least 1 keeps the time base positive, so a request with 0 fps logs "1/1".
        var fps = Math.Max(1, request.FramesPerSecond);
        var fields = new Dictionary<string, object?>
        {
            ["rid"] = runtimeIdentifier,
            ["encoder"] = candidate.Name,
            ["lookupName"] = EncoderCatalog.LookupName(candidate),
            ["tier"] = EncoderTierMap.TierOf(candidate).ToString(),
            ["pass"] = candidate.Pass.ToString(),
            ["hwDevice"] = candidate.HwDevice,
            ["hwPixFmt"] = candidate.HwPixelFormat,
            ["inputPixFmt"] = candidate.SoftwarePixelFormat == NativePixelFormat.I420 ? "yuv420p" : "nv12",
            ["width"] = request.Width, ["height"] = request.Height,
            ["fps"] = fps, ["timeBase"] = "1/" + fps,
            ["bitrateBps"] = request.BitrateBps,
            ["options"] = string.Join(",", candidate.Options.Select(option => option.Name)),
            ["tuning"] = probe.AppliedTuningKeys(candidate.Key),
            ["stage"] = stage, ["call"] = call, ["code"] = code,
            ["error"] = error, ["elapsedMs"] = elapsedMs,
            ["probe"] = request.Width == 320 && request.Height == 240,
        };
        // Success logs at info level; a failure logs at error level with the error text as the
        // message.
        if (success) logger.LogInfo("Opened encoder {0}", new object?[] { candidate.Name }, fields, "media.ffmpeg.encoder.attempt");
        else logger.LogError(null, error, fields, "media.ffmpeg.encoder.attempt");
    }
}
