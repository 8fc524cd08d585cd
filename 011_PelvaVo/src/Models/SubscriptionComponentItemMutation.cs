/*
 * One item change in a component mutation; PriceId and ProductId default to null.
 */
namespace PelvaVo.Models;

public sealed record SubscriptionComponentItemMutation(
    string ItemKey,
    SubscriptionComponentItemMutationAction Action,
    string? PriceId = null,
    string? ProductId = null);
