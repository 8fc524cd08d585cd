namespace PelvaVo.Models;

/// <summary>
/// Selects how the remote subscription item is changed when a mutation is applied.
/// </summary>
public enum SubscriptionComponentItemMutationAction
{
    /// <summary>
    /// Adds the configured catalog item to the subscription when it is not already present.
    /// </summary>
    Add = 1,
    /// <summary>
    /// Updates the configured item, either to <see cref="SubscriptionComponentItemQuantityUpdate.TargetQuantity"/>
    /// or, when no explicit quantity is supplied, by clearing the configured quantity lock.
    /// </summary>
    Update = 2,
    /// <summary>
    /// Removes the configured catalog item from the subscription when it is present.
    /// </summary>
    Remove = 3
}
