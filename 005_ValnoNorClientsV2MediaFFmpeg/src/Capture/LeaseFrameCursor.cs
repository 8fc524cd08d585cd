using System.Threading.Channels;

namespace ValnoNor.ClientsV2.Media.FFmpeg.Capture;

/// <summary>
/// Channel-shaped view of a <see cref="ICaptureFrameShare"/> for one reader. Until a
/// <see cref="DropOldestFrameSlot"/> is adopted, reads fall through to the share's direct queue.
/// </summary>
internal sealed class LeaseFrameCursor : ChannelReader<RentedCaptureFrame>
{
    private readonly ICaptureFrameShare _share;
    private DropOldestFrameSlot? _slot;

    public LeaseFrameCursor(ICaptureFrameShare share) => _share = share;

    private DropOldestFrameSlot? Slot => Interlocked.CompareExchange(ref _slot, null, null);

    /// <summary>
    /// Adopts the slot; before that, WaitToReadAsync/TryRead fall through to the share's direct queue.
    /// </summary>
    public void Use(DropOldestFrameSlot slot) => Interlocked.Exchange(ref _slot, slot);

    /// <summary>
    /// Completion follows the slot once one is adopted, and the share's direct queue until then.
    /// </summary>
    public override Task Completion => Slot?.Completion ?? _share.DirectCompletion;

    public override bool TryRead(out RentedCaptureFrame item)
    {
        var slot = Slot;
        return slot is not null ? slot.TryRead(out item) : _share.TryReadDirect(out item);
    }

    /// <summary>
    /// A wait on the direct queue checks the slot again afterwards, so a slot adopted
    /// meanwhile takes over.
    /// </summary>
    public override ValueTask<bool> WaitToReadAsync(CancellationToken cancellationToken = default)
    {
        var slot = Slot;
        return slot is not null ? slot.WaitToReadAsync(cancellationToken) : new ValueTask<bool>(WaitSharedAsync(cancellationToken));
    }

    private async Task<bool> WaitSharedAsync(CancellationToken cancellationToken)
    {
        var slot = Slot;
        if (slot is not null) return await slot.WaitToReadAsync(cancellationToken);
        var signal = await _share.WaitDirectAsync(cancellationToken);
        // The slot is checked again after the wait, so a slot adopted while waiting receives the
        // next read instead of the direct queue.
        var slotAfter = Slot;
        return slotAfter is not null ? await slotAfter.WaitToReadAsync(cancellationToken) : signal;
    }
}
