namespace PelvaVo.Models;

/// <summary>
/// The reconciliation status of a <see cref="SubscriptionPendingChange"/> at query time.
/// </summary>
public enum SubscriptionPendingChangeStatus
{
    /// <summary>
    /// The provider confirmed the change has applied; it no longer surfaces as pending.
    /// </summary>
    Applied = 0,
    /// <summary>
    /// The change is queued and not yet expired, awaiting the provider's webhook or its payment to clear.
    /// </summary>
    StillPending = 1,
    /// <summary>
    /// The change's reservation has passed its window without resolution; held capacity is released,
    /// but the quantity still does not apply locally.
    /// </summary>
    Expired = 2
}
