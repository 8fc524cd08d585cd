namespace ValnoNor.ClientsV2.Media.FFmpeg;

public static class DesktopVideoIndicators
{
    /// <summary>Badge shown while video is encoded in software.</summary>
    public const string SoftwareEncoding = "Video: software encoding (higher CPU)";

    /// <summary>Shown when this device has no video stream.</summary>
    public const string VideoUnavailable = "Video unavailable on this device";
}
