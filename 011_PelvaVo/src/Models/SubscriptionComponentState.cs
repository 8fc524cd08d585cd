namespace PelvaVo.Models;

/// <summary>
/// Stable state discriminator carried on every <see cref="SubscriptionComponentState"/> row.
/// The persisted integer values are part of the contract (the state column is written via explicit
/// SQL string parameters) and MUST NOT be reordered; always append new members at the end.
/// </summary>
public enum SubscriptionComponentState
{
    /// <summary>
    /// The component is not attached and is not applying benefits.
    /// </summary>
    Free = 0,
    /// <summary>
    /// The remote provider is activating the component. Benefits are not yet granted.
    /// </summary>
    Activating = 1,
    /// <summary>
    /// The component is active and grants its entitlements.
    /// </summary>
    Active = 2,
    /// <summary>
    /// The component remains active until the scheduled cancellation date, after which it returns to Free.
    /// </summary>
    CancelScheduled = 3,
    /// <summary>
    /// Payment failed; the component is retained until the grace period closes before reverting to Free.
    /// Grants no benefits.
    /// </summary>
    PastDue = 4,
    /// <summary>
    /// The remote provider has cancelled the component. Grants no benefits.
    /// </summary>
    Canceled = 5,
    /// <summary>
    /// A terminal fault that halts the durable procedure. Grants no benefits until a human takes action.
    /// </summary>
    Error = 10,
}
