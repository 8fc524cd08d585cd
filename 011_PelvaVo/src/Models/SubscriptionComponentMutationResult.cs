/*
 * Immutable records describing the result of a subscription component change, the component's
 * billing status, and a query and view used to check a pending change.
 */
namespace PelvaVo.Models;

/// <summary>
/// The last three parameters are optional and default to null, so a caller may leave them out.
/// </summary>
public sealed record SubscriptionComponentMutationResult(
    SubscriptionComponentStatus Status,
    ChargeResult PaymentAction,
    string StripeSubscriptionId,
    IReadOnlyDictionary<string, string> StripeSubscriptionItemIdsByItemKey,
    DateTimeOffset? PendingUpdateExpiresAt = null,
    IReadOnlyList<string>? PreExistingStripeSubscriptionItemIds = null,
    string? PendingInvoiceId = null);

/// <summary>
/// IsPermanentlyFree is false unless the caller sets it.
/// </summary>
public sealed record SubscriptionComponentStatus(
    SubscriptionComponentState State,
    DateTimeOffset? BillingPeriodStart,
    DateTimeOffset? BillingPeriodEnd,
    DateTimeOffset? CancellationEffectiveAt,
    string ExternalRevision,
    bool IsPermanentlyFree = false);

public sealed record SubscriptionPendingChangeView(
    SubscriptionPendingChangeStatus Status,
    string? AppliedSubscriptionItemId);

public sealed record SubscriptionPendingChangeQuery(
    SubscriptionPendingChangeKind Kind,
    string ExpectedPriceId,
    string SubscriptionItemId,
    IReadOnlyList<string> PreExistingSubscriptionItemIds,
    string? PendingInvoiceId = null);
