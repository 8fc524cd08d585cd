namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>One encoded video frame: the payload the RTP packetizer consumes.</summary>
/// <param name="Payload">Raw encoded bitstream; no RTP header.</param>
/// <param name="IsKeyframe">True when the encoder marked the packet as a key frame.</param>
/// <param name="PtsMicros">Presentation timestamp in microseconds.</param>
public readonly record struct EncodedVideoFrame(
    byte[] Payload,
    bool IsKeyframe,
    long PtsMicros)
{
    /// <summary>True when this frame starts a fresh decode reference after an encoder swap.</summary>
    public bool Discontinuity { get; init; }
}

/// <summary>One encoded Opus audio frame.</summary>
/// <param name="Payload">Raw Opus packet; no RTP header.</param>
/// <param name="PtsMicros">Presentation timestamp in microseconds.</param>
public readonly record struct EncodedAudioFrame(byte[] Payload, long PtsMicros);
