/*
 * Immutable record linking an item key to a price ID and product ID.
 */
namespace PelvaVo.Models;

public sealed record SubscriptionActivationItemPrice(string ItemKey, string PriceId, string ProductId);
