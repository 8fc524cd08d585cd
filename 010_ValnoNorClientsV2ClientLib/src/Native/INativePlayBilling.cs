/*
 * Android Play Billing shim. It offers an availability flag, Init, price lookups for in-app
 * products and subscriptions with an optional plan id, purchases that return order lists, and
 * consuming or acknowledging a purchase by its token. Failures come back as error strings rather
 * than exceptions.
 */
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Native;

/// <summary>Native Google Play Billing shim for Android.</summary>
public interface INativePlayBilling
{
    bool IsAvailable { get; }
    void Init();
    Task<Result<string, string>> GetInAppPriceAsync(string productId, CancellationToken cancellationToken = default);
    Task<Result<string, string>> GetSubscriptionPriceAsync(
        string productId,
        string? planId = null,
        CancellationToken cancellationToken = default);
    Task<Result<IReadOnlyList<NativePlayBillingOrder>, string>> PurchaseInAppAsync(
        string productId,
        CancellationToken cancellationToken = default);
    Task<Result<IReadOnlyList<NativePlayBillingOrder>, string>> PurchaseSubscriptionAsync(
        string productId,
        string? planId = null,
        CancellationToken cancellationToken = default);
    Task<VoidResult<string>> ConsumeAsync(string purchaseToken, CancellationToken cancellationToken = default);
    Task<VoidResult<string>> AcknowledgeSubscriptionAsync(
        string purchaseToken,
        CancellationToken cancellationToken = default);
}
