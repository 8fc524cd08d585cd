/*
 * Subscription tiers: None at 0 as the default, and Licensed at 1.
 */
namespace PelvaVo.Models;

public enum SubscriptionTier
{
    None = 0,
    Licensed = 1
}
