using System;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>
/// Public face of the encoder chain. Tier and Indicator can change during a session, and
/// TierChanged reports each change.
/// </summary>
public interface IDesktopVideoEncoder : IDisposable
{
    VideoEncoderClass EncoderClass { get; }

    string EncoderName { get; }

    EncoderTier Tier { get; }

    event EventHandler<EncoderTierChange>? TierChanged;

    string? Indicator { get; }

    VideoEncoderStats Stats { get; }

    Result<EncodedVideoFrame, string> Encode(VideoFrameBuffer frame);

    /// <summary>Asks for the next encoded frame to be an independent keyframe.</summary>
    void RequestKeyframe();
}
