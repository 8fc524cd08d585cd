using System;
using System.Collections.Generic;

namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>Pure per-encoder option vocabulary. No FFmpeg calls — unit-testable.</summary>
internal static class EncoderTuning
{
    /// <summary>
    /// VBV buffer is a quarter of the bitrate, capped at 2 Mbit. For example, 1_000_000 bps gives
    /// 250_000, and 12_000_000 bps gives 2_000_000. A zero or negative bitrate gives 0.
    /// </summary>
    internal static int VbvBits(int bitrateBps) => bitrateBps <= 0 ? 0 : Math.Min(2_000_000, bitrateBps / 4);
    /// <summary>
    /// Both divisors are clamped to at least 1, so a zero bitrate or fps can't divide by zero.
    /// Example: 160_000_000 * 30 / 2_000_000 = 2400. At 1_000_000 bps and 30 fps the result would
    /// be 4800, clamped to 3000. A bitrate of 0 always yields 3000.
    /// </summary>
    internal static int MaxIntraRate(int bitrateBps, int framesPerSecond)
        => (int)Math.Clamp(160_000_000L * Math.Max(1, framesPerSecond) / Math.Max(1, bitrateBps), 0L, 3000L);

    /// <summary>
    /// The option list for one candidate: its own options with the bitrate filled in,
    /// a GOP length from Vp8Profile.KeyframeIntervalFrames, and the backend's tuning.
    /// </summary>
    internal static EncoderOptionSet For(EncoderCandidate candidate, VideoEncoderOpenRequest request)
    {
        // VP8 builds its whole option list from Vp8Profile and ignores candidate.Options.
        if (candidate.Pass == EncoderPass.Vp8)
            return Vp8(request);

        var bitrate = request.BitrateBps.ToString();
        var required = new List<EncoderOption>(candidate.Options.Count + 1);
        foreach (var option in candidate.Options)
        {
            // The placeholder value "=bitrate" is swapped for the request bitrate in decimal. All
            // other values pass through unchanged.
            var value = option.Value == "=bitrate" ? bitrate : option.Value;
            required.Add(new EncoderOption(option.Name, value));
        }
        // "g" is appended after the candidate's own options. If a candidate also lists "g", both
        // entries are sent.
        required.Add(new EncoderOption("g", Vp8Profile
            .KeyframeIntervalFrames(request.FramesPerSecond, request.KeyframeIntervalMaxSeconds)
            .ToString()));

        // Tuning is kept apart from Required so that OpenWithFallback can drop it without touching
        // the options the stream depends on.
        return new EncoderOptionSet(required, HardwareTuning(candidate.Name, request, bitrate));
    }

    private static EncoderOptionSet Vp8(VideoEncoderOpenRequest request)
    {
        var screen = request.Source == VideoSourceKind.Screen;
        var target = new Vp8Target(request.Width, request.Height, request.FramesPerSecond,
            request.BitrateBps, screen, 8);
        var required = Vp8Profile.Options(target, request.LogicalCores,
            request.KeyframeIntervalMaxSeconds);
        // Ultrafast forces cpu-used 12 and bypasses the 1..8 range that CpuUsedFor keeps.
        var cpuUsed = request.Mode == VideoMode.Ultrafast ? "12" : CpuUsedFor(request).ToString();
        var tuning = new EncoderOption[]
        {
            new EncoderOption("cpu-used", cpuUsed),
            new EncoderOption("bufsize", VbvBits(request.BitrateBps).ToString()),
            new EncoderOption("max-intra-rate",
                MaxIntraRate(request.BitrateBps, request.FramesPerSecond).ToString()),
        };
        return new EncoderOptionSet(required, tuning);
    }

    internal static int CpuUsedFor(VideoEncoderOpenRequest request)
    {
        // An explicit setting is honoured only within 1..8. Any other value, including 0, falls
        // through to the core-count default.
        if (request.Vp8CpuUsed is >= 1 and <= 8) return request.Vp8CpuUsed;
        // Fewer than 8 logical cores gets the faster setting 8. Eight or more cores gets 6.
        return request.LogicalCores >= 8 ? 6 : 8;
    }

    private static System.Collections.Generic.IReadOnlyList<EncoderOption> HardwareTuning(
        string name, VideoEncoderOpenRequest request, string bitrate)
    {
        var screen = request.Source == VideoSourceKind.Screen;
        var vbv = VbvBits(request.BitrateBps).ToString();
        var mode = request.Mode;
        // The backend is matched by name suffix, and the first match wins. An unknown suffix gets
        // no tuning, so only the Required options are sent.
        if (name.EndsWith("_nvenc", StringComparison.Ordinal))
            return Nvenc(screen, bitrate, vbv, mode);
        if (name.EndsWith("_qsv", StringComparison.Ordinal))
            return Qsv(name, screen, vbv, mode);
        if (name.EndsWith("_amf", StringComparison.Ordinal))
            return Amf(name, screen, vbv, mode);
        if (name.EndsWith("_mf", StringComparison.Ordinal))
            return Mf(screen, bitrate, vbv, mode);
        if (name.EndsWith("_vaapi", StringComparison.Ordinal))
            return Vaapi(mode);
        if (name.EndsWith("_videotoolbox", StringComparison.Ordinal))
            return VideoToolbox(mode);
        return Array.Empty<EncoderOption>();
    }

    // Every vendor's mode trade: Smooth is today's measured-good tuning verbatim;
    // Ultrafast is the floor of the mode — fastest preset, the driver's own
    // deep-lookahead feature off, the cheapest rate control.
    private static EncoderOption[] Nvenc(bool screen, string bitrate, string vbv, VideoMode mode)
    {
        // Smooth is also the fallback for any mode value not named here.
        var (preset, tune, multipass) = mode switch
        {
            VideoMode.Quality => ("p6", "hq", "qres"),               // quarter-res first pass
            VideoMode.Ultrafast => ("p1", "ull", "disabled"),
            _ => ("p4", "ll", "disabled"),
        };
        var options = new List<EncoderOption>
        {
            new("preset", preset), new("tune", tune), new("zerolatency", "1"),
            new("delay", "0"), new("multipass", multipass),
            new("rc-lookahead", "0"),          // explicit: this driver line defaults it on
            new("maxrate", bitrate), new("bufsize", vbv),
        };
        // AQ is a quality tool, poison for text/UI: off on the desktop, on for the camera.
        if (screen)
            options.Add(new("spatial-aq", "0"));
        else
        {
            // Spatial AQ is turned on only for camera sources, together with its strength.
            // aq-strength is never sent without it.
            options.Add(new("spatial-aq", "1"));
            options.Add(new("aq-strength", "8"));
        }
        return options.ToArray();
    }

    private static EncoderOption[] Qsv(string name, bool screen, string vbv,
        VideoMode mode)
    {
        // Smooth, and any unlisted mode, uses "faster".
        var preset = mode switch
        {
            VideoMode.Quality => "medium",
            VideoMode.Ultrafast => "veryfast",
            _ => "faster",
        };
        var options = new List<EncoderOption>
        {
            new("preset", preset), new("async_depth", "1"), new("low_delay_brc", "1"),
            new("bufsize", vbv),
        };
        // low_power is the fixed-function-only QSV path, the point of Ultrafast.
        if (mode == VideoMode.Ultrafast)
            options.Add(new("low_power", "1"));
        // av1_qsv exposes no maximum-frame-size or scenario option.
        if (name == "av1_qsv") return options.ToArray();
        // These two options come after the av1_qsv early return, so only the H.264 and HEVC QSV
        // encoders receive them.
        options.Add(new("max_frame_size_i", "200000"));
        options.Add(new("scenario", screen ? "displayremoting" : "videoconference"));
        return options.ToArray();
    }

    private static EncoderOption[] Amf(string name, bool screen, string vbv,
        VideoMode mode)
    {
        // Quality, and any mode not listed, falls to the default arm with quality "quality".
        var (usage, quality) = mode switch
        {
            VideoMode.Smooth => ("lowlatency", "balanced"),
            VideoMode.Ultrafast => ("ultralowlatency", "speed"),
            _ => ("lowlatency", "quality"),
        };
        var options = new List<EncoderOption>
        {
            new("usage", usage), new("quality", quality),
            new("enforce_hrd", "1"), new("filler_data", "0"),
        };
        // The AVC/HEVC AMF encoders expose max_au_size, but av1_amf does not.
        if (name is "h264_amf" or "hevc_amf") options.Add(new("max_au_size", "1600000"));
        // bufsize, preanalysis and low_delay are sent to all three AMF encoders.
        options.Add(new("bufsize", vbv));
        options.Add(new("preanalysis", "0"));
        options.Add(new("flags", "+low_delay"));
        if (name == "h264_amf")
            options.Add(new("profile", "high"));
        // AV1 AMF takes its own latency and adaptive-quantization options; the others take vbaq.
        if (name == "av1_amf")
        {
            options.Add(new("latency", "real_time"));
            options.Add(new("aq_mode", screen ? "none" : "caq"));
        }
        else options.Add(new("vbaq", screen ? "0" : "1"));
        return options.ToArray();
    }

    private static EncoderOption[] Mf(bool screen, string bitrate, string vbv, VideoMode mode)
    {
        return new EncoderOption[]
        {
            new("scenario", screen ? "display_remoting" : "video_conference"),
            new("bufsize", vbv),
            new("maxrate", bitrate),
            // The quality/speed trade on MF's only real knob: higher levels engage
            // more of the encoding engine.
            new("compression_level", mode switch
            {
                VideoMode.Quality => "90",
                VideoMode.Ultrafast => "0",
                _ => "50",
            }),
            new("flags", "+low_delay"),
        };
    }

    /// <summary>
    /// Only Ultrafast requests low_power.
    /// </summary>
    private static EncoderOption[] Vaapi(VideoMode mode)
    {
        // Ultrafast asks for the low-power path; every other mode leaves the path
        // to the driver.
        return mode == VideoMode.Ultrafast
            ? new EncoderOption[] { new("low_power", "1") }
            : Array.Empty<EncoderOption>();
    }

    private static EncoderOption[] VideoToolbox(VideoMode mode)
    {
        // Smooth asks for realtime; Ultrafast adds prio_speed; Quality turns both off.
        return mode switch
        {
            VideoMode.Smooth => new EncoderOption[] { new("realtime", "1") },
            VideoMode.Ultrafast => new EncoderOption[]
            {
                new("realtime", "1"), new("prio_speed", "1"),
            },
            _ => new EncoderOption[] { new("realtime", "0"), new("prio_speed", "0") },
        };
    }

    // ---- one-time retreat rule -------------------------------------------

    /// <summary>The names of the tuning options that were actually sent.</summary>
    internal static System.Collections.Generic.HashSet<string> SentTuningKeys(
        EncoderOptionSet set, System.Collections.Generic.IReadOnlyList<EncoderOption> sent)
    {
        // Only tuning options whose name AND value match something sent count as sent. Comparison
        // is ordinal, and duplicates collapse.
        var keys = new System.Collections.Generic.HashSet<string>(StringComparer.Ordinal);
        foreach (var option in sent)
            foreach (var tuning in set.Tuning)
                if (tuning.Name == option.Name && tuning.Value == option.Value)
                {
                    keys.Add(option.Name);
                    break;
                }
        return keys;
    }

    /// <summary>
    /// Opens with tuning, and on failure retreats at most twice: first by dropping the options the
    /// encoder named, then by dropping all tuning. The Required options are never dropped.
    /// alreadyDropped is copied and never mutated. dropped always returns the final working set,
    /// even on failure.
    /// </summary>
    internal static EncoderOpenAttempt OpenWithFallback(
        EncoderOptionSet set,
        IReadOnlySet<string> alreadyDropped,
        Func<IReadOnlyList<EncoderOption>, EncoderOpenAttempt> open,
        out IReadOnlySet<string> dropped)
    {
        // Keys dropped on earlier opens stay dropped, so a known-bad option is never resent.
        var working = new System.Collections.Generic.HashSet<string>(alreadyDropped, StringComparer.Ordinal);
        var hadPending = HasPendingTuning(set, working);
        var attempt = open(Merge(set, working));
        // Stop at once on success, or when a required option was rejected (retrying can't help),
        // or when no tuning is left to drop.
        if (attempt.Success || IsRequiredRejection(attempt) || !hadPending)
        {
            dropped = working;
            return attempt;
        }
        // Only the retryable code earns a targeted retry that drops just the named options. Any
        // other failure goes straight to dropping all tuning.
        if (attempt.DebugCode == FfmpegVideoSession.TuningRejectedDebugCode)
        {
            AddKeys(working, attempt.RejectedTuning);
            var retry = open(Merge(set, working));
            if (retry.Success || IsRequiredRejection(retry))
            {
                dropped = working;
                return retry;
            }
            // Reject one-at-a-time quirks can still hide behind a retryable aggregate.
            if (retry.DebugCode == FfmpegVideoSession.TuningRejectedDebugCode)
                AddKeys(working, retry.RejectedTuning);
            // Last resort, with the Required options only.
            AddAllTuning(working, set);
            var requiredOnly = open(Merge(set, working));
            dropped = working;
            // If the last resort also fails, the first attempt's result is returned, so the caller
            // sees the original cause rather than a later one.
            return requiredOnly.Success ? requiredOnly : attempt;
        }
        AddAllTuning(working, set);
        var result = open(Merge(set, working));
        dropped = working;
        return result.Success ? result : attempt;
    }

    /// <summary>Every required option plus the kept tuning options, in open order.</summary>
    private static List<EncoderOption> Merge(EncoderOptionSet set, HashSet<string> dropped)
    {
        // Required options come first so that a tuning option with the same name replaces them in
        // place rather than being appended twice.
        var merged = new List<EncoderOption>(set.Required.Count + set.Tuning.Count);
        foreach (var option in set.Required) merged.Add(option);
        // "*" means all tuning is disabled for this candidate.
        if (dropped.Contains("*")) return merged;
        foreach (var option in set.Tuning)
        {
            if (dropped.Contains(option.Name)) continue;
            // Same-name tuning overrides a Required option. Example: Vp8 tuning "bufsize" replaces
            // any Required "bufsize" at its original position.
            var index = merged.FindIndex(item => item.Name == option.Name);
            if (index >= 0) merged[index] = option;
            else merged.Add(option);
        }
        return merged;
    }

    // '16213' is -EINVAL: the encoder rejected a REQUIRED option — the same inputs
    // fail identically every time, so the one-time drop of the tuning options must
    // never fire; the result is left for other backends to stand or fall on. -EIO
    // (16225) is retryable.
    private static bool HasPendingTuning(EncoderOptionSet set, HashSet<string> dropped)
    {
        // A set of "*" counts as no pending tuning, so OpenWithFallback won't retry.
        if (dropped.Contains("*")) return false;
        foreach (var option in set.Tuning)
            if (!dropped.Contains(option.Name)) return true;
        return false;
    }

    /// <summary>
    /// Either the session's report or the error code can mark a required rejection.
    /// </summary>
    private static bool IsRequiredRejection(EncoderOpenAttempt attempt)
        => attempt.RequiredRejected || attempt.DebugCode == 16213;

    private static void AddKeys(HashSet<string> dropped, IReadOnlyList<string> keys)
    {
        foreach (var key in keys) dropped.Add(key);
    }

    private static void AddAllTuning(HashSet<string> dropped, EncoderOptionSet set)
    {
        foreach (var option in set.Tuning) dropped.Add(option.Name);
    }
}
