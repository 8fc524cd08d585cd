namespace PelvaVo.Models;

/// <summary>
/// No member is 0, so a default value is not a valid failure kind; callers retry only Retryable.
/// </summary>
public enum UnusedTimeRefundFailureKind
{
    /// <summary>
    /// A transient failure (such as a Stripe gateway timeout or network fault) that may succeed when retried.
    /// </summary>
    Retryable = 1,

    /// <summary>
    /// A permanent failure (such as a missing or invalid Stripe reference) that retrying will not resolve.
    /// </summary>
    NotRefundable = 2,
}
