/*
 * Opens an encoder candidate with tuning options that are dropped one by one when an open fails.
 * Each open starts from the keys earlier opens of the same candidate key already dropped. The
 * result is stored back so later opens skip those keys again.
 */
namespace ValnoNor.ClientsV2.Media.FFmpeg;

internal sealed partial class FfmpegEncoderProbe
{
    /// <summary>
    /// Opens the candidate through the one-time tuning retreat, starting from the keys earlier opens dropped, and
    /// remembers what this open dropped and sent under the candidate key.
    /// </summary>
    private PelvaVo.Types.Result<IEncoderSession, string> Open(
        EncoderCandidate candidate, VideoEncoderOpenRequest request, bool probe)
    {
        var key = candidate.Key;
        var set = EncoderTuning.For(candidate, request);
        // Read before the attempt, so the keys dropped during this open can be told apart below.
        var before = DroppedKeys(key);
        FfmpegVideoSession? session = null;
        IReadOnlyList<EncoderOption> sent = Array.Empty<EncoderOption>();
        var attempt = EncoderTuning.OpenWithFallback(set, before, options =>
        {
            // Overwritten on each retry, so what Remember stores is the option list from the last
            // attempt.
            sent = options;
            return TryOnce(candidate, request, probe, options, set, out session);
        }, out var dropped);
        // Runs on failure too, so drops learned from a failed open carry over to later opens.
        Remember(key, set, sent, dropped, attempt.Success);
        var newlyDropped = NewlyDropped(before, dropped);
        if (newlyDropped.Count > 0)
            _logger.LogInfo("Encoder {0} dropped tuning {1}", [candidate.Name, string.Join(",", newlyDropped)],
                new Dictionary<string, object?> { ["encoder"] = candidate.Name, ["dropped"] = string.Join(",", newlyDropped) },
                "media.ffmpeg.encoder.tuning_dropped");
        // A successful attempt that left no session is still returned as a failure.
        if (!attempt.Success || session is null)
            return new PelvaVo.Types.Result<IEncoderSession, string>(attempt.Error ?? "Encoder open failed.", attempt.DebugCode);
        return new PelvaVo.Types.Result<IEncoderSession, string>(session);
    }
}
