namespace PelvaVo.Models;

/// <summary>
/// The products a billing state query can surface as a pending (not yet effective) change.
/// </summary>
public enum SubscriptionPendingChangeKind
{
    /// <summary>
    /// A signup that will be effective from a future date.
    /// </summary>
    Add = 1,
    /// <summary>
    /// A subscription quantity change still settling (e.g. collecting a proration charge) before it applies.
    /// </summary>
    Update = 2
}
