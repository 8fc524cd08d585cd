namespace ValnoNor.ClientsV2.Media.FFmpeg.Capture;

/// <summary>
/// Cooperative shutdown of one FFmpeg demux thread: a stop flag the thread's interrupt callback polls, and a
/// release that frees the demuxer only once the thread has provably left it.
/// </summary>
/// <remarks>
/// A join that times out leaks the native state instead of freeing it under a thread that may still be inside
/// FFmpeg; the caller learns of it from the return value of <see cref="Release" />.
/// </remarks>
internal sealed class CaptureShutdown
{
    private int _stop;

    /// <summary>The interrupt callback target: <c>0</c> continues, <c>1</c> interrupts the blocking FFmpeg call.</summary>
    public int Callback(nint opaque) => Volatile.Read(ref _stop) is 0 ? 0 : 1;

    public void RequestStop() => Interlocked.Exchange(ref _stop, 1);

    /// <summary>
    /// Stops, then frees once the thread has exited. <paramref name="free" /> never runs while the thread is
    /// still alive; on a false join it is deliberately <b>never</b> run, and the return value is <c>false</c>.
    /// </summary>
    public bool Release(Thread thread, Action free, TimeSpan join)
    {
        // The stop is set before joining, so a blocking FFmpeg call sees the interrupt and can
        // return within the join time.
        RequestStop();
        // The second IsAlive check makes sure the thread has really exited, even if it was already
        // dead; free runs only then.
        if ((thread.IsAlive is false || thread.Join(join)) && thread.IsAlive is false)
        {
            free();
            return true;
        }
        return false;
    }
}
