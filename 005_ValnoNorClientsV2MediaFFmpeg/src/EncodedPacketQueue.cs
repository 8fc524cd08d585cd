namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>
/// Bounded FIFO for encoded packets on the way to the publisher.
///
/// Overflow evicts the OLDEST delta frame and requests a keyframe, so decoding can recover.
/// If nothing queued is droppable (every packet is a keyframe), the queue requests a keyframe,
/// refuses an incoming delta, and admits an incoming keyframe in place of the oldest one.
/// </summary>
internal sealed class EncodedPacketQueue
{
    /// <summary>
    /// The queue never holds more than this many packets.
    /// </summary>
    public const int Capacity = 8;

    private readonly Queue<EncodedVideoFrame> _items = new();

    public int Count => _items.Count;
    public bool KeyframeForced { get; private set; }

    public void Enqueue(EncodedVideoFrame frame)
    {
        if (_items.Count < Capacity)
        {
            _items.Enqueue(frame);
            return;
        }

        // Dropping a delta breaks the chain of later deltas, so a keyframe is requested to let the
        // decoder recover.
        if (DropOldestDelta())
        {
            KeyframeForced = true;
            _items.Enqueue(frame);
            return;
        }

        // All keyframes: nothing is safe to drop from the middle. Force the next IDR and
        // admit this keyframe by making room from the head.
        KeyframeForced = true;
        // An incoming delta would depend on frames that may be lost, so it is refused while the
        // keyframe request still stands.
        if (!frame.IsKeyframe)
        {
            return;
        }

        // The oldest keyframe is replaced, since the newest keyframe is enough to restart
        // decoding.
        _items.Dequeue();
        _items.Enqueue(frame);
    }

    /// <summary>Read and clear the forced-keyframe flag.</summary>
    public bool ConsumeKeyframeForce()
    {
        bool requested = KeyframeForced;
        KeyframeForced = false;
        return requested;
    }

    /// <summary>Take the oldest packet. False when empty.</summary>
    public bool TryDequeue(out EncodedVideoFrame frame)
    {
        if (_items.Count == 0)
        {
            frame = default;
            return false;
        }

        frame = _items.Dequeue();
        return true;
    }

    /// <summary>Copy of current contents in FIFO order, for assertions and diagnostics.</summary>
    public EncodedVideoFrame[] Snapshot() => _items.ToArray();

    private bool DropOldestDelta()
    {
        int count = _items.Count;
        bool dropped = false;
        // One full rotation of the queue removes at most the first delta found and keeps the order
        // of everything else.
        for (int i = 0; i < count; i++)
        {
            var item = _items.Dequeue();
            if (!dropped && !item.IsKeyframe)
            {
                dropped = true;
                continue;
            }

            _items.Enqueue(item);
        }

        return dropped;
    }
}
