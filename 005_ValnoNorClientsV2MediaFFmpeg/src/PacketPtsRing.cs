namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>Maps an output packet's timestamp back to the capture time of the frame it encoded.
/// Drained packets can trail the input by a few frames, so the last cached stamp may belong to a
/// different frame. Keyed by the encoder's packet timestamp, which is the frame index.</summary>
internal sealed class PacketPtsRing
{
    public const int Capacity = 16;
    private readonly long[] _index = new long[Capacity];
    private readonly long[] _micros = new long[Capacity];
    private readonly bool[] _set = new bool[Capacity];

    public void Remember(long frameIndex, long ptsMicros)
    {
        // Slot is the frame index mod 16. A newer index overwrites the older one in the same slot,
        // so only the last 16 frames can resolve.
        var slot = Slot(frameIndex);
        _index[slot] = frameIndex;
        _micros[slot] = ptsMicros;
        _set[slot] = true;
    }

    public long Resolve(long packetPts, long fallbackMicros, out bool known)
    {
        var slot = Slot(packetPts);
        // The stored index must match as well, so a slot reused by an index 16 apart is not
        // mistaken for this packet.
        if (_set[slot] && _index[slot] == packetPts)
        {
            known = true;
            return _micros[slot];
        }
        known = false;
        return fallbackMicros;
    }

    private static int Slot(long frameIndex)
    {
        // The mask equals a modulo only because Capacity is a power of two. A negative index still
        // lands in 0..15.
        return (int)(frameIndex & (Capacity - 1));
    }
}
