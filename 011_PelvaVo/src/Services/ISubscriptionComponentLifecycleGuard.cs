using PelvaVo.Types;

namespace PelvaVo.Services;

/// <summary>
/// Lets domain modules reject subscription cancellations that would drop a dependent package.
/// </summary>
public interface ISubscriptionComponentLifecycleGuard
{
    /// <summary>
    /// Key naming the component this guard protects.
    /// </summary>
    string ComponentKey { get; }

    /// <summary>
    /// Called before cancelling a component for the org at the boundary date; the outcome lets a
    /// module reject the cancellation.
    /// </summary>
    Task<SubscriptionComponentLifecycleOutcome> ConfirmCancellationAsync(
        Guid orgId,
        DateTimeOffset cancellationBoundary,
        CancellationToken cancellationToken = default);
}
