namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>
/// Keyframe placement policy for desktop-video encoders: forced keyframes are spaced at least
/// one second of presentation time apart.
/// </summary>
internal static class KeyframePolicy
{
    /// <summary>
    /// Consume a pending keyframe request, but only when at least one second (in presentation-timestamp
    /// microseconds) has passed since the last forced keyframe.
    ///
    /// Switches the caller's pending flag off when the frame qualifies and returns true. On a
    /// suppressed request the flag stays on, so the next frame that clears the spacing carries it;
    /// a request is deferred, never lost. A negative <paramref name="lastForcedPtsMicros"/> means no
    /// keyframe has been forced yet.
    /// </summary>
    public static bool Consume(ref bool requested, ref long lastForcedPtsMicros, long ptsMicros)
    {
        // With nothing requested the last forced timestamp is left unchanged.
        if (!requested)
        {
            return false;
        }

        // too soon after the last forced keyframe: leave the request pending
        if (lastForcedPtsMicros >= 0 && ptsMicros - lastForcedPtsMicros < 1_000_000)
        {
            return false;
        }

        // The flag is cleared and the timestamp saved together, so spacing always counts from the
        // frame that carried the keyframe.
        requested = false;
        lastForcedPtsMicros = ptsMicros;
        return true;
    }
}
