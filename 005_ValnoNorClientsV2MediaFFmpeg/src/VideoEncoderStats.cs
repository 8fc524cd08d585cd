/*
 * Holds a read-only snapshot of one encoder's targets and counters. The encoder builds a new
 * instance on each Stats read, setting every value only at initialization.
 */
namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>Live counters for desktop logging.</summary>
public sealed class VideoEncoderStats
{
    public long FramesEncoded { get; init; }

    public double LastEncodeMilliseconds { get; init; }

    public int TargetWidth { get; init; }

    public int TargetHeight { get; init; }

    public int TargetFramesPerSecond { get; init; }

    public int TargetBitrateBps { get; init; }

    public string EncoderName { get; init; } = "";

    public VideoEncoderClass EncoderClass { get; init; }

    public long OversizePackets { get; init; }

    public long WithheldPackets { get; init; }
}
