namespace ValnoNor.ClientsV2.Media.FFmpeg.Capture;

/// <summary>
/// Consent is asked for at most once; every later caller gets the recorded outcome, and a
/// caller arriving while the request is running waits for it.
/// </summary>
internal sealed class ScreenConsentLatch
{
    internal static readonly ScreenConsentLatch Process = new();

    /// <summary>
    /// Plain reads go through CompareExchange so every thread sees the latest state.
    /// </summary>
    private int _state; // 0 = unreported, 1 = true, 2 = false, 3 = requesting

    public bool RequestOnce(Func<bool> request)
    {
        var current = Interlocked.CompareExchange(ref _state, 0, 0);
        if (current == 1) return true;
        if (current == 2) return false;
        // Only the caller that moves the state from 0 to 3 runs the request; everyone else spins
        // until it leaves 3 and takes the recorded answer.
        if (Interlocked.CompareExchange(ref _state, 3, 0) != 0)
        {
            var spin = new SpinWait();
            while ((current = Interlocked.CompareExchange(ref _state, 0, 0)) == 3) spin.SpinOnce();
            return current == 1;
        }
        var granted = false;
        try { return granted = request(); }
        finally { Interlocked.Exchange(ref _state, granted ? 1 : 2); }
    }

    /// <summary>
    /// Resetting while a request is running lets another caller start a second request.
    /// </summary>
    public void Reset() => Interlocked.Exchange(ref _state, 0);
}
