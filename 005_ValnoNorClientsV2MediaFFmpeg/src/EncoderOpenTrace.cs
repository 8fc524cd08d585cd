namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>
/// How a video encoder came to be chosen, carried out of the factory so the caller can log it.
/// </summary>
internal readonly record struct EncoderOpenTrace(
    bool Cached, string Encoder, string Attempts);
