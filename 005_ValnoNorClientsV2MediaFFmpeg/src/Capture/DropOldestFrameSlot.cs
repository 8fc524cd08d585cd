using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;

namespace ValnoNor.ClientsV2.Media.FFmpeg.Capture;

/// <summary>
/// A single-deep latch a reader waits on in place of buffered frames, so a stalled consumer holds one frame rather
/// than a growing backlog and a new frame always displaces the old one.
/// </summary>
internal sealed class DropOldestFrameSlot : ChannelReader<RentedCaptureFrame>
{
    private readonly object _gate = new();
    /// <summary>
    /// Capacity one, so repeated publishes collapse into a single pending wake.
    /// </summary>
    private readonly SemaphoreSlim _wake = new(0, 1);
    private readonly TaskCompletionSource _done =
        new(TaskCreationOptions.RunContinuationsAsynchronously);
    /// <summary>
    /// Holds at most one frame; ownership passes to whoever takes it out, and the slot returns any
    /// frame it drops.
    /// </summary>
    private RentedCaptureFrame? _frame;
    private bool _completed;
    private long _dropped;

    public override Task Completion => _done.Task;

    /// <summary>
    /// <c>true</c> while an unread frame is held.
    /// </summary>
    internal bool HoldsFrame { get { lock (_gate) return _frame is not null; } }

    internal long Dropped => Interlocked.Read(ref _dropped);

    /// <summary>
    /// Publishes <paramref name="frame"/>, recycling a frame the consumer never took.
    /// </summary>
    public void Publish(RentedCaptureFrame frame)
    {
        RentedCaptureFrame? replaced;
        lock (_gate)
        {
            // After completion an incoming frame is returned at once, so nothing is held after
            // Complete.
            if (_completed)
            {
                frame.Return();
                return;
            }

            replaced = _frame;
            _frame = frame;
        }

        // The replaced frame is returned outside the lock to keep the critical section short.
        if (replaced is not null)
        {
            Interlocked.Increment(ref _dropped);
            replaced.Return();
        }
        Signal();
    }

    /// <summary>
    /// Ends the stream and releases the held frame.
    /// </summary>
    public void Complete()
    {
        RentedCaptureFrame? held;
        lock (_gate)
        {
            _completed = true;
            held = _frame;
            _frame = null;
        }
        // The held frame is returned before completion is signalled, so a waiting reader then sees
        // no frame and gets false.
        held?.Return();
        _done.TrySetResult();
        Signal();
    }

    public override bool TryRead(out RentedCaptureFrame item)
    {
        lock (_gate)
        {
            // Taking the frame leaves any pending permit stale, so it is discarded under the same
            // lock.
            DrainWake();
            if (_frame is null)
            {
                item = null!;
                return false;
            }
            item = _frame;
            _frame = null;
            return true;
        }
    }

    public override ValueTask<bool> WaitToReadAsync(CancellationToken cancellationToken = default)
    {
        lock (_gate)
        {
            if (_frame is not null) return new ValueTask<bool>(true);
            if (_completed) return new ValueTask<bool>(false);
            // Permits are drained and the state checked again under the lock; a publish after this
            // releases a fresh permit, so the wait below cannot miss it.
            DrainWake();
            if (_frame is not null) return new ValueTask<bool>(true);
            if (_completed) return new ValueTask<bool>(false);
        }
        return new ValueTask<bool>(WaitAsync(cancellationToken));
    }

    private async Task<bool> WaitAsync(CancellationToken cancellationToken)
    {
        while (true)
        {
            await _wake.WaitAsync(cancellationToken);
            lock (_gate)
            {
                if (_frame is not null) return true;
                if (_completed) return false;
                // A frame taken by another reader's TryRead leaves nothing for this one; the channel is still open.
            }
        }
    }

    /// <summary>
    /// Discards permits left over from frames already taken by TryRead, so WaitToReadAsync does not return at once on
    /// every poll of a reader that drains with TryRead.
    /// </summary>
    private void DrainWake()
    {
        while (_wake.Wait(0)) { }
    }

    private void Signal()
    {
        // A full semaphore already holds a pending wake, so the extra release is ignored.
        try { _wake.Release(); }
        catch (SemaphoreFullException) { }
    }
}
