using System.Threading;

namespace ValnoNor.ClientsV2.ClientLib.Media.NativePublish;

/// <summary>
/// Exclusivity gate for native publish sessions. At most one session holds the slot at a
/// time, so a concurrent request is rejected by the client instead of starting a second
/// pipeline.
/// </summary>
/// <remarks>
/// <see cref="TryEnter"/> is the single point claiming the slot; <see cref="Exit"/> frees
/// it on session termination.
/// </remarks>
public sealed class NativePublishSessionGate
{
    /// <summary>
    /// 0 = free, 1 = held. An Int32 so the slot can be claimed atomically via
    /// <see cref="Interlocked.CompareExchange(ref int, int, int)"/>.
    /// </summary>
    private int _held;

    /// <summary>
    /// Claims the session slot atomically. Returns <c>true</c> when the caller now owns the
    /// slot and the publish may proceed; <c>false</c> when a session already holds it.
    /// </summary>
    public bool TryEnter() => Interlocked.CompareExchange(ref _held, 1, 0) == 0;

    /// <summary>
    /// Frees the slot on session termination. Idempotent: exiting an already-free gate is
    /// a no-op, so a repeated stop cannot double-free the slot.
    /// </summary>
    public void Exit() => Interlocked.Exchange(ref _held, 0);
}
