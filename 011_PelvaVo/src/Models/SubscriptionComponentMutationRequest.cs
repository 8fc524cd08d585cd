/*
 * Immutable input for changing a component's items, with a string proration behavior and an
 * idempotency key.
 */
using System;
using System.Collections.Generic;

namespace PelvaVo.Models;

/// <summary>
/// When omitted, RefundUnusedTime is false and both pending-adjustment values are null.
/// </summary>
public sealed record SubscriptionComponentMutationRequest(
    Guid OrgId,
    Guid ActorUserId,
    string ComponentKey,
    string IdempotencyKey,
    string ProrationBehavior,
    Guid? OrgPaymentMethodId,
    IReadOnlyList<SubscriptionComponentItemMutation> Items,
    bool RefundUnusedTime = false,
    string? PendingAdjustKeyPrefix = null,
    IReadOnlyList<UnusedTimePendingAdjust>? PendingAdjustments = null);
