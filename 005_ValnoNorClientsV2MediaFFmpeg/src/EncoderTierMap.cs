using System;

namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>
/// Maps a candidate to its tier and its numeric codec id. The tier is read only from the Pass and
/// the name prefix, never from the backend suffix.
/// </summary>
internal static class EncoderTierMap
{
    public static EncoderTier TierOf(EncoderCandidate candidate)
    {
        // VP8 is the tail of every chain — the one genuinely software-only candidate.
        if (candidate.Pass == EncoderPass.Vp8)
            return EncoderTier.Vp8Software;
        // Hardware FFmpeg encoders are named codec_backend (av1_nvenc, ..); the VAAPI
        // backend is codec_vaapi but its codec token is the same.
        if (candidate.Name.StartsWith("av1_", StringComparison.Ordinal))
            return EncoderTier.Av1Hardware;
        // Only the codec token decides the tier, so hevc_nvenc and hevc_vaapi both land in
        // HevcHardware.
        if (candidate.Name.StartsWith("hevc_", StringComparison.Ordinal))
            return EncoderTier.HevcHardware;
        if (candidate.Name.StartsWith("h264_", StringComparison.Ordinal))
            return EncoderTier.H264Hardware;
        // Nothing else ships in an encoding record today; tier is informational, so the
        // software tier is the honest label for an unrecognized name.
        return EncoderTier.Vp8Software;
    }

    /// <summary>
    /// Each tier has a fixed id from 1 to 4. TierOf never yields anything outside those four, so
    /// the 0 arm is reached only if new tiers are added.
    /// </summary>
    public static int WireCodec(EncoderCandidate candidate) => TierOf(candidate) switch
    {
        EncoderTier.Av1Hardware => 1,
        EncoderTier.HevcHardware => 2,
        EncoderTier.H264Hardware => 3,
        EncoderTier.Vp8Software => 4,
        _ => 0,
    };
}
