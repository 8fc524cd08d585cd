/*
 * Immutable input for activating an organization's subscription component; ItemPrices may be
 * omitted and then defaults to null.
 */
using System;
using System.Collections.Generic;

namespace PelvaVo.Models;

public sealed record SubscriptionActivationRequest(
    Guid OrgId,
    Guid ActorUserId,
    string ComponentKey,
    Guid? OrgPaymentMethodId,
    string IdempotencyKey,
    IReadOnlyList<SubscriptionActivationItemPrice>? ItemPrices = null);
