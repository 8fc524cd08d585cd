/*
 * Carries the settings for opening a video encoder as an init-only object whose defaults are
 * 1280x720 at 30 fps, 3,000,000 bps, 4 logical cores, a 4-second maximum keyframe interval and
 * Smooth mode. The With methods build a new instance and copy every property across, replacing
 * only the ones they name.
 */
namespace ValnoNor.ClientsV2.Media.FFmpeg;

public sealed class VideoEncoderOpenRequest
{
    public int Width { get; init; } = 1280;
    public int Height { get; init; } = 720;
    public int FramesPerSecond { get; init; } = 30;
    public int BitrateBps { get; init; } = 3_000_000;
    public VideoSourceKind Source { get; init; }
    public int LogicalCores { get; init; } = 4;
    public int KeyframeIntervalMaxSeconds { get; init; } = 4;
    public VideoMode Mode { get; init; } = VideoMode.Smooth;
    public string? RuntimeIdentifier { get; init; }
    public int Vp8CpuUsed { get; init; } = 0;
    public string? PreferredEncoder { get; init; }

    /// <summary>
    /// WithPicture(640, 360, 15, 500_000) keeps Source, Mode, PreferredEncoder and the rest. A
    /// property added to the class must also be copied in both methods, or it falls back to its
    /// default.
    /// </summary>
    public VideoEncoderOpenRequest WithPicture(int width, int height, int framesPerSecond, int bitrateBps) =>
        new() { Width = width, Height = height, FramesPerSecond = framesPerSecond, BitrateBps = bitrateBps,
                Source = Source, LogicalCores = LogicalCores,
                KeyframeIntervalMaxSeconds = KeyframeIntervalMaxSeconds, RuntimeIdentifier = RuntimeIdentifier,
                Vp8CpuUsed = Vp8CpuUsed,
                PreferredEncoder = PreferredEncoder, Mode = Mode };

    public VideoEncoderOpenRequest WithVp8CpuUsed(int vp8CpuUsed) =>
        new() { Width = Width, Height = Height, FramesPerSecond = FramesPerSecond, BitrateBps = BitrateBps,
                Source = Source, LogicalCores = LogicalCores,
                KeyframeIntervalMaxSeconds = KeyframeIntervalMaxSeconds, RuntimeIdentifier = RuntimeIdentifier,
                Vp8CpuUsed = vp8CpuUsed,
                PreferredEncoder = PreferredEncoder, Mode = Mode };
}
