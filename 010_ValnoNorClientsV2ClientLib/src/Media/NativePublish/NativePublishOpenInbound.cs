namespace ValnoNor.ClientsV2.ClientLib.Media.NativePublish;

public sealed class NativePublishOpenInbound : NativePublishInbound
{
    /// <summary>
    /// Optional parameters default to no encoder preference, "smooth" mode, no bitrate ceiling and
    /// no resolution tier, matching what the browser sends when it omits those fields.
    /// </summary>
    public NativePublishOpenInbound(
        string token,
        string sourceId,
        int width,
        int height,
        int fps,
        int bitrateBps,
        int keyframeIntervalMaxS,
        NativePreviewMode preview,
        System.Collections.Generic.IReadOnlyList<int> allowedCodecs,
        string? preferredEncoder = null,
        string videoMode = "smooth",
        System.Int32? bitrateCeilingBps = null,
        NativeVideoResolution? resolution = null)
    {
        // Values are stored as given, with no range or null checks, so a zero or negative size,
        // fps or bitrate passes through unchanged.
        Token = token;
        SourceId = sourceId;
        Width = width;
        Height = height;
        Fps = fps;
        BitrateBps = bitrateBps;
        KeyframeIntervalMaxS = keyframeIntervalMaxS;
        Preview = preview;
        // The codec list is kept by reference, and its order is the browser's order of preference.
        AllowedCodecs = allowedCodecs;
        PreferredEncoder = preferredEncoder;
        VideoMode = videoMode;
        BitrateCeilingBps = bitrateCeilingBps;
        Resolution = resolution;
    }

    public string Token { get; }
    public string SourceId { get; }
    public int Width { get; }
    public int Height { get; }
    public int Fps { get; }
    public int BitrateBps { get; }
    public int KeyframeIntervalMaxS { get; }
    public NativePreviewMode Preview { get; }
    public System.Collections.Generic.IReadOnlyList<int> AllowedCodecs { get; }
    /// <summary>
    /// Optional encoder name — an MFT friendlyName or an ffmpeg encoder string
    /// (e.g. "h264_nvenc"). Wire-compatible string from the browser.
    /// </summary>
    public string? PreferredEncoder { get; }
    /// <summary>
    /// Encoder cadence-adaptation mode — "smooth" or "static". Wire-
    /// compatible string; "smooth" when the browser omits it.
    /// </summary>
    public string VideoMode { get; }

    /// <summary>
    /// Deployment bitrate ceiling in bits/second, or null to leave the encoder at its
    /// default VBR target. Wire-compatible nullable number.
    /// </summary>
    public int? BitrateCeilingBps { get; }

    /// <summary>
    /// 'hi' capture-resolution tier (720p / 1080p / Native). Wire-compatible
    /// nullable enum string; null leaves the cap/screen-aware default.
    /// </summary>
    public NativeVideoResolution? Resolution { get; }
}
