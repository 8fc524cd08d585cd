/*
 * Encodes mono float samples with a microsecond timestamp into one audio frame, or returns an
 * error.
 */
using System;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.Media.FFmpeg;

public interface IDesktopOpusEncoder : IDisposable
{
    Result<EncodedAudioFrame, string> Encode(ReadOnlyMemory<float> mono48k, long ptsMicros);
}
