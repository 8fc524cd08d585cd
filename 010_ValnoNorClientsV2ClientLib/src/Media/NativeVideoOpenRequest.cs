namespace ValnoNor.ClientsV2.ClientLib.Media;

using System.Collections.Generic;
using ValnoNor.ClientsV2.Media.FFmpeg.Capture;

/// <summary>
/// Browser-side open parameters carried as a wire-compatible (de)serialization
/// boundary. <c>Fps</c> is already normalized to 30 fps;
/// <c>AllowedCodecs</c> is the ordered list of codec labels the browser will
/// accept (Rust also filters by available platform decoders and may downgrade).
/// </summary>
public sealed record NativeVideoOpenRequest(
    string SourceId,
    int Width,
    int Height,
    int Fps,
    int BitrateBps,
    int KeyframeIntervalMaxS,
    NativePreviewMode Preview,
    IReadOnlyList<int> AllowedCodecs)
{
    /// <summary>
    /// Capture-cap mode of the capture-pipeline box.
    /// </summary>
    public ScreenCaptureResolutionMode ResolutionMode { get; init; }

    /// <summary>
    /// Maximum capture width of the capture-pipeline box.
    /// </summary>
    public int CapMaxWidth { get; init; }

    /// <summary>
    /// Maximum capture height of the capture-pipeline box.
    /// </summary>
    public int CapMaxHeight { get; init; }

    /// <summary>
    /// Optional deployment-level encoder selection — an MFT
    /// friendlyName or an ffmpeg encoder string, wire-identical to a
    /// <c>VideoCapturePipelineConfig</c> encoder string. Null/empty = the
    /// built-in codec/encoder ordering.
    /// </summary>
    public string? PreferredEncoder { get; init; }

    /// <summary>
    /// Encoder cadence-adaptation mode — "smooth" (no frame dedup; smooth sources
    /// unchanged) or "static" (low-change dedup; static native-publish sources go
    /// near-zero). Wire-compatible string; "smooth" when absent.
    /// </summary>
    public string VideoMode { get; init; } = "smooth";

    /// <summary>
    /// Deployment bitrate ceiling in bits/second: the hard rate
    /// maximum for ALL encoding (VBR peak cap and CBR target) and the ceiling the
    /// adaptive-bitrate logic ramps up to. Null leaves the encoder at its default
    /// VBR target — the ms-11Mbit / ff-10Mbit engine defaults are the Rust side's
    /// business, not assumed by C#.
    /// </summary>
    public int? BitrateCeilingBps { get; init; }

    /// <summary>
    /// Tauri 'hi' capture-resolution tier — 720p / 1080p / Native.
    /// Selects the capture-pipeline box; defaults to the existing ≤FHD cap-to-box
    /// path when null.
    /// </summary>
    public NativeVideoResolution? Resolution { get; init; }
}
