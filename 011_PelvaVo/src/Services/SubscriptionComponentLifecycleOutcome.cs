namespace PelvaVo.Services;

/// <summary>
/// Outcome of a single subscription component lifecycle callback.
/// </summary>
public sealed record SubscriptionComponentLifecycleOutcome(bool CanRemove, string OutcomeCode)
{
    /// <summary>
    /// Outcome that allows the component to be removed.
    /// </summary>
    public static SubscriptionComponentLifecycleOutcome Ready(string outcomeCode) =>
        new(true, outcomeCode);

    /// <summary>
    /// Outcome that defers removal of the component.
    /// </summary>
    public static SubscriptionComponentLifecycleOutcome Postpone(string outcomeCode) =>
        new(false, outcomeCode);
}
