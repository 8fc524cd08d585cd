using System;
using System.Buffers;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;

namespace ValnoNor.ClientsV2.ClientLib.Media;

/// <summary>
/// A native-encoded video stream. The two channel readers may be consumed from any thread.
/// Disposal via await using.
/// </summary>
public interface INativeVideoStream : IAsyncDisposable
{
    /// <summary>Current encoder identity.</summary>
    NativeEncoderInfo Info { get; }

    /// <summary>Encoded packets, transfer-owned: the consumer MUST Dispose each packet received
    /// from this reader. A packet flagged as a discontinuity tells the consumer to reset its decoder.</summary>
    ChannelReader<NativeEncodedPacket> Packets { get; }

    /// <summary>Encoder-state events, out of band.</summary>
    ChannelReader<NativeVideoEvent> Events { get; }

    /// <summary>Forces the next encoded output to be a keyframe.</summary>
    void RequestKeyframe();

    /// <summary>Applies a bitrate change and, when <paramref name="setCeiling"/> is set, a ceiling move.</summary>
    void Reconfigure(int bitrateBps, int? bitrateCeilingBps = null, bool setCeiling = false);

    /// <summary>Applies preference knobs (encoder, video mode, ceiling) without changing the bitrate.</summary>
    void ApplyPreference(bool hasPreferredEncoder, string? preferredEncoder,
        bool hasVideoMode, string? videoMode, bool hasBitrateCeiling, int? bitrateCeilingBps);

    /// <summary>Switches to another capture source.</summary>
    Task SwitchAsync(string sourceId, CancellationToken cancellationToken);

    /// <summary>Applies a reconfigure request: the bitrate change always, the preferences only
    /// when an encoder or video mode is given.</summary>
    void Apply(NativeVideoReconfigure change)
    {
        // The bitrate is always applied first; the ceiling moves here only when HasBitrateCeiling
        // is set.
        Reconfigure(change.BitrateBps, change.BitrateCeilingBps, change.HasBitrateCeiling);
        // The ceiling is passed again with the preferences, so a ceiling change alongside an
        // encoder or mode change reaches both calls.
        if (change.HasPreferredEncoder || change.HasVideoMode)
        {
            ApplyPreference(change.HasPreferredEncoder, change.PreferredEncoder, change.HasVideoMode, change.VideoMode,
                change.HasBitrateCeiling, change.BitrateCeilingBps);
        }
    }
}

/// <summary>
/// One encoded packet (owned buffer + length + pts + keyframe + discontinuity). <see cref="Payload"/>
/// is owned by this packet; Dispose returns it to the pool.
/// </summary>
public sealed class NativeEncodedPacket : IDisposable
{
    /// <summary>
    /// Becomes null after Dispose, after which Payload reads as empty instead of touching returned
    /// memory.
    /// </summary>
    private IMemoryOwner<byte>? _owner;

    public NativeEncodedPacket(IMemoryOwner<byte> owner, int length, long ptsMicros, bool keyframe, bool discontinuity)
    {
        _owner = owner;
        Length = length;
        PtsMicros = ptsMicros;
        IsKeyframe = keyframe;
        IsDiscontinuity = discontinuity;
    }

    /// <summary>Valid payload byte count.</summary>
    public int Length { get; }

    /// <summary>Presentation timestamp in microseconds.</summary>
    public long PtsMicros { get; }

    public bool IsKeyframe { get; }

    public bool IsDiscontinuity { get; }

    /// <summary>The payload bytes (a slice of this packet's own owned memory, length <see cref="Length"/>).</summary>
    public ReadOnlyMemory<byte> Payload => _owner is null || Length == 0
        ? ReadOnlyMemory<byte>.Empty
        : _owner.Memory.Slice(0, Length);

    /// <summary>Rents owned memory from <see cref="MemoryPool{T}.Shared"/> and copies
    /// <paramref name="payload"/> into it.</summary>
    public static NativeEncodedPacket Rent(ReadOnlySpan<byte> payload, long ptsMicros, bool keyframe, bool discontinuity)
    {
        // At least one byte is rented so an empty payload still gets a valid owner; Length stays 0
        // and Payload is empty.
        var owner = MemoryPool<byte>.Shared.Rent(Math.Max(payload.Length, 1));
        // The pool may hand back a larger block than requested, so only the first Length bytes are
        // meaningful.
        payload.CopyTo(owner.Memory.Span);
        return new NativeEncodedPacket(owner, payload.Length, ptsMicros, keyframe, discontinuity);
    }

    // Releases this packet's rented bytes to the pool. The _owner nulling, rather than a
    // disposed-guard flag, makes this idempotent.
    public void Dispose()
    {
        // Later calls find _owner null and do nothing, so the buffer returns to the pool only
        // once.
        _owner?.Dispose();
        _owner = null;
    }
}
