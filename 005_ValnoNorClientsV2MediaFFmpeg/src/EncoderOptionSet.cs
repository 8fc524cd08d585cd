namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>
/// One rung's context options, split so tuning can be shed without losing the
/// required settings that make the tier what it is.
/// </summary>
internal sealed record EncoderOptionSet(IReadOnlyList<EncoderOption> Required,
    IReadOnlyList<EncoderOption> Tuning);
