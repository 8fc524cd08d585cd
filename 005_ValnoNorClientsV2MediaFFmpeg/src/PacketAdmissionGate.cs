namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>
/// Decides which encoded packets may leave the encoder. Once a packet overshoots the send ceiling,
/// every delta packet is withheld until a keyframe passes.
/// The keyframe is re-requested at most once per interval and at most a few times per gap. Past the
/// cap the gate gives up and counts the episode.
/// </summary>
internal sealed class PacketAdmissionGate
{
    internal const long RearmIntervalMicros = 1_000_000;
    internal const int MaxRearmsPerGap = 5;
    private int _rearmsThisGap;
    private long _lastForcedMicros = long.MinValue;

    public bool AwaitingKeyframe { get; private set; }
    public long OversizePackets { get; private set; }
    public long WithheldPackets { get; private set; }
    public long Gaps { get; private set; }
    public long GaveUp { get; private set; }

    /// <summary>
    /// Returns true only on the packet that opens a gap. Oversize packets inside an open gap are
    /// counted but start nothing new.
    /// </summary>
    public bool NoteOversize()
    {
        OversizePackets++;
        if (AwaitingKeyframe)
        {
            return false;
        }
        AwaitingKeyframe = true;
        // A fresh gap gets its own budget of MaxRearmsPerGap re-requests.
        _rearmsThisGap = 0;
        Gaps++;
        return true;
    }

    /// <summary>
    /// Only a keyframe closes a gap. gapClosed is true on exactly that packet, so the caller can
    /// act once per gap.
    /// </summary>
    public bool Admit(bool isKeyframe, out bool gapClosed)
    {
        gapClosed = false;
        if (!AwaitingKeyframe)
        {
            return true;
        }
        if (isKeyframe)
        {
            AwaitingKeyframe = false;
            _rearmsThisGap = 0;
            gapClosed = true;
            return true;
        }
        WithheldPackets++;
        return false;
    }

    /// <summary>Whether the caller should force a keyframe on this frame. A frame the caller already
    /// forced counts as a re-arm while a keyframe is awaited.</summary>
    public bool ShouldForceKeyframe(long ptsMicros, bool alreadyForced)
    {
        // The caller already forced a keyframe on this frame. The timer is updated anyway so a
        // second request does not follow within the interval.
        if (alreadyForced)
        {
            long previous = _lastForcedMicros;
            _lastForcedMicros = ptsMicros;
            // A forced keyframe while awaiting counts against the budget only when a full interval
            // has passed since the previous one.
            if (AwaitingKeyframe && (previous == long.MinValue || ptsMicros - previous >= RearmIntervalMicros))
            {
                CountRearm();
            }
            return false;
        }
        if (!AwaitingKeyframe)
        {
            return false;
        }
        // Re-requests are spaced at least RearmIntervalMicros (1 s) apart by frame timestamp.
        if (_lastForcedMicros != long.MinValue && ptsMicros - _lastForcedMicros < RearmIntervalMicros)
        {
            return false;
        }
        _lastForcedMicros = ptsMicros;
        CountRearm();
        // CountRearm may have just given up, and then no keyframe is forced.
        return AwaitingKeyframe;
    }

    private void CountRearm()
    {
        _rearmsThisGap++;
        // A gap allows five re-requests. The sixth abandons the wait, reopens admission for delta
        // packets and counts GaveUp.
        if (_rearmsThisGap <= MaxRearmsPerGap)
        {
            return;
        }
        AwaitingKeyframe = false;
        _rearmsThisGap = 0;
        GaveUp++;
    }
}
