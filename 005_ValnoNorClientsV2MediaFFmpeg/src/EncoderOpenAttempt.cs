namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>
/// The outcome of one encoder open attempt: success, the debug code and error,
/// the tuning keys that were rejected, and whether a required option was rejected.
/// </summary>
internal readonly record struct EncoderOpenAttempt(bool Success, int DebugCode, string? Error,
    IReadOnlyList<string> RejectedTuning, bool RequiredRejected);
