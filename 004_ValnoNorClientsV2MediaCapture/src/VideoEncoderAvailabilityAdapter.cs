/*
 * Passes the encoder probe's readiness task to the media bridge and turns encoder tiers and
 * families into wire names and display labels.
 */
using PelvaVo.Types;
using ValnoNor.ClientsV2.Media.FFmpeg;

namespace ValnoNor.ClientsV2.Media.Capture;

/// <summary>The encoder probe's verdict as the media bridge reads it.</summary>
public interface IVideoEncoderAvailability
{
    Task<ValueResult<VideoEncoderAvailability>> WhenReady { get; }
}

/// <summary>Exposes <see cref="VideoEncoderAvailabilityService.WhenReady"/> to the media bridge.</summary>
public sealed class VideoEncoderAvailabilityAdapter(VideoEncoderAvailabilityService service) : IVideoEncoderAvailability
{
    /// <summary>
    /// Hands back the service's task as it is, so awaiting it finishes when the service's probe
    /// finishes.
    /// </summary>
    public Task<ValueResult<VideoEncoderAvailability>> WhenReady => service.WhenReady;
}

/// <summary>Wire names and display labels for probed encoders.</summary>
public static class VideoEncoderLabels
{
    /// <summary>
    /// Any tier other than the three hardware ones falls to "vp8", including Vp8Software.
    /// </summary>
    public static string CodecName(EncoderTier tier) => tier switch
    {
        EncoderTier.Av1Hardware => "av1",
        EncoderTier.HevcHardware => "hevc",
        EncoderTier.H264Hardware => "h264",
        _ => "vp8",
    };

    /// <summary>
    /// These wire names are the enum member names, so renaming a member changes the string sent.
    /// </summary>
    public static string FamilyName(VideoEncoderFamily family) => family.ToString();

    public static string StatusName(VideoEncoderAvailabilityStatus status) => status.ToString();

    /// <summary>For example "H.264 (NVENC)"; libvpx reads "VP8 (software)".</summary>
    public static string Label(VideoEncoderFamily family, EncoderTier tier)
    {
        // Codec and vendor are chosen separately; an unlisted family reads "software".
        var codec = tier switch
        {
            EncoderTier.Av1Hardware => "AV1",
            EncoderTier.HevcHardware => "HEVC",
            EncoderTier.H264Hardware => "H.264",
            _ => "VP8",
        };
        var vendor = family switch
        {
            VideoEncoderFamily.Nvenc => "NVENC",
            VideoEncoderFamily.Qsv => "Quick Sync",
            VideoEncoderFamily.Amf => "AMF",
            VideoEncoderFamily.MediaFoundation => "Media Foundation",
            VideoEncoderFamily.Vaapi => "VA-API",
            VideoEncoderFamily.VideoToolbox => "VideoToolbox",
            _ => "software",
        };
        // For example, HevcHardware on Vaapi gives "HEVC (VA-API)".
        return codec + " (" + vendor + ")";
    }
}
