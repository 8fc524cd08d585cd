/*
 * An open encoder that reports stats and encodes frames, with keyframes forced per call or
 * requested ahead.
 */
using System;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.Media.FFmpeg;

internal interface IEncoderSession : IDisposable
{
    VideoEncoderStats Stats { get; }

    Result<EncodedVideoFrame, string> Encode(VideoFrameBuffer frame, bool forceKeyframe);

    void RequestKeyframe();
}
