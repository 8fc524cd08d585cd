using System.Threading.Channels;
namespace ValnoNor.ClientsV2.Media.FFmpeg.Capture;

/// <summary>
/// One consumer's attachment to a shared capture source. Disposing it stops the underlying source
/// only when it was the last reference; otherwise the remaining consumers keep it open.
/// </summary>
public sealed class CaptureSessionLease : IDisposable
{
    private CaptureSessionRegistry? _registry;
    private readonly string _id;
    private readonly LeaseFrameCursor _frames;

    internal CaptureSessionLease(
        CaptureSessionRegistry registry,
        string id,
        ICaptureSource source,
        LeaseFrameCursor frames)
    { _registry = registry; _id = id; Source = source; _frames = frames; }

    public ICaptureSource Source { get; }

    /// <summary>This lease's own frame slot: capacity-one, readable by one reader only.</summary>
    public ChannelReader<RentedCaptureFrame> Frames => _frames;

    /// <summary>
    /// The exchange makes a second Dispose, including a concurrent one, a no-op, so the reference
    /// count drops only once per lease.
    /// </summary>
    public void Dispose() => Interlocked.Exchange(ref _registry, null)?.Release(_id, _frames);
}
