namespace PelvaVo.Models;

/// <summary>
/// Current state of an <see cref="OrgBalanceRecord"/>.
/// </summary>
public enum OrgBalanceRecordStatus
{
    /// <summary>
    /// Charged but not included in any Payments API payment yet.
    /// </summary>
    Pending = 0,

    /// <summary>
    /// Reserved for a queued or other non-cancellable Payments API flow.
    /// Issuers no longer transition to this status; they settle <see cref="Pending"/> directly to
    /// <see cref="Paid"/> (success) or <see cref="Failed"/> (failure). Kept for legacy rows.
    /// </summary>
    PaymentQueued = 1,

    /// <summary>
    /// Included in a completed gateway payment.
    /// </summary>
    Paid = 2,

    /// <summary>
    /// The Payments API payment failed; check <see cref="OrgBalanceRecord.FailureReasonCode"/>.
    /// </summary>
    Failed = 3,

    /// <summary>
    /// Cancelled before it was included in a payment, or compensated after a terminal charge failure.
    /// </summary>
    Void = 4
}
