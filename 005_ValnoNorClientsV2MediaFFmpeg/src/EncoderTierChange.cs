namespace ValnoNor.ClientsV2.Media.FFmpeg
{
    /// <summary>
    /// One recorded change of the encoder used for the call — the first pick and every
    /// downgrade mid-call — as stamped on every log line.
    /// </summary>
    public readonly record struct EncoderTierChange
    (
        EncoderTier Tier,
        string EncoderName,
        VideoEncoderClass EncoderClass,
        string Reason
    );
}
