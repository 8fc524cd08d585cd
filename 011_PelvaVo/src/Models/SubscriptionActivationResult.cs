/*
 * Pairs the component's resulting status with the charge outcome of activation.
 */
namespace PelvaVo.Models;

public sealed record SubscriptionActivationResult(
    SubscriptionComponentStatus Status,
    ChargeResult PaymentAction);
