/*
 * Keeps a subscription's catalog plan key and its metered-overage flag in step with the payment
 * state. Apply methods set both after a payment change. Backfill methods fill an empty key with
 * the same default that OrgPlanResolver.Resolve would pick: "stripe" for Null/PayPal and "Pro" for
 * Apple/Google IAP. Every overage change goes through SetAllowMeteredOverages, which writes a
 * debug entry with the old and new value.
 */
namespace PelvaVo.Data;

using PelvaVo.Models;
using PelvaVo.Types;

/// <summary>
/// Keeps <see cref="OrgSubscription.AllowMeteredOverages"/> and legacy <see cref="OrgSubscription.CatalogPlanKey"/> (code/display) aligned with payment mutations.
/// </summary>
public static class OrgPlanCatalogSync {
  /// <summary>
  /// The key is always set to "stripe", even for PayPal. The overage flag comes from the resolver,
  /// so it is true for Null, PayPal or a permanently-free org.
  /// </summary>
  public static void ApplyStripeOrPayPalLicensed(OrgSubscription subscription, PaymentProvider provider, ICtLogger logger) {
    ArgumentNullException.ThrowIfNull(subscription);
    SetCatalogPlanKey(subscription, "stripe", logger);
    SetAllowMeteredOverages(subscription, OrgPlanResolver.AllowsMeteredOverages(provider, subscription.IsPermanentlyFree), logger);
  }

  public static void BackfillStripeCatalogPlanKey(OrgSubscription subscription, ICtLogger logger) {
    ArgumentNullException.ThrowIfNull(subscription);
    var provider = subscription.PaymentProvider;
    // IAP subscriptions are left to BackfillIapCatalogPlanKey.
    if (provider is PaymentProvider.AppleIap or PaymentProvider.GoogleIap) {
      return;
    }
    // Returns early when the provider is neither Null nor PayPal (an unset provider counts here)
    // and there is no Stripe subscription id to back a "stripe" key.
    if (provider is not (PaymentProvider.Null or PaymentProvider.PayPal) && string.IsNullOrWhiteSpace(subscription.StripeSubscriptionId)) {
      return;
    }
    if (string.IsNullOrWhiteSpace(subscription.CatalogPlanKey)) {
      subscription.CatalogPlanKey = "stripe";
      logger.LogDebugLazy(() => "Backfilled CatalogPlanKey to stripe", null,
        dataLazy: () => new Dictionary<string, object?> { ["orgId"] = subscription.MetaOrgId },
        "orgPlan.catalogPlanKeyBackfill", debugCode: 14001);
    }
    // Only licensed or permanently-free subscriptions get their overage flag adjusted. A filled
    // key is still kept for any other tier.
    if (subscription.Tier != SubscriptionTier.Licensed && !subscription.IsPermanentlyFree) {
      return;
    }
    // Every provider is narrowed to PayPal or Null. The resolver returns true for both, so this
    // step can only turn the flag on.
    var metered = OrgPlanResolver.AllowsMeteredOverages(
      provider == PaymentProvider.PayPal ? PaymentProvider.PayPal : PaymentProvider.Null,
      subscription.IsPermanentlyFree);
    // Skips the write and its log entry when the flag already matches.
    if (subscription.AllowMeteredOverages == metered) {
      return;
    }
    SetAllowMeteredOverages(subscription, metered, logger);
  }

  public static void BackfillIapCatalogPlanKey(OrgSubscription subscription, ICtLogger logger) {
    ArgumentNullException.ThrowIfNull(subscription);
    var provider = subscription.PaymentProvider;
    if (provider is not (PaymentProvider.AppleIap or PaymentProvider.GoogleIap)) {
      return;
    }
    if (subscription.Tier != SubscriptionTier.Licensed) {
      return;
    }
    if (!string.IsNullOrWhiteSpace(subscription.CatalogPlanKey)) {
      return;
    }
    // "Pro" is the key the resolver assumes for an IAP subscription with an empty key. Writing it
    // keeps the stored value and the resolved plan the same.
    subscription.CatalogPlanKey = "Pro";
    logger.LogDebugLazy(() => "Backfilled CatalogPlanKey to Pro", null,
      dataLazy: () => new Dictionary<string, object?> { ["orgId"] = subscription.MetaOrgId, ["provider"] = provider.ToString(), ["catalogPlanKey"] = "Pro" },
      "orgPlan.catalogPlanKeyBackfill", debugCode: 14001);
  }

  /// <summary>
  /// IAP plans never allow metered overages, whatever the key.
  /// </summary>
  public static void ApplyIapLicensed(OrgSubscription subscription, string catalogPlanKey, ICtLogger logger) {
    ArgumentNullException.ThrowIfNull(subscription);
    SetCatalogPlanKey(subscription, catalogPlanKey, logger);
    SetAllowMeteredOverages(subscription, false, logger);
    logger.LogDebugLazy(() => "Persisted IAP catalog plan key", null,
      dataLazy: () => new Dictionary<string, object?> { ["orgId"] = subscription.MetaOrgId, ["catalogPlanKey"] = catalogPlanKey },
      "iapPlan.attachCatalogKey", debugCode: 14009);
  }

  /// <summary>
  /// Only the overage flag changes; the catalog key stays as it was.
  /// </summary>
  public static void ApplyPermanentlyFree(OrgSubscription subscription, ICtLogger logger) {
    ArgumentNullException.ThrowIfNull(subscription);
    SetAllowMeteredOverages(subscription, true, logger);
  }

  /// <summary>
  /// The key is nulled after the flag is cleared. A later Resolve then falls back to the provider
  /// default.
  /// </summary>
  public static void ApplyCleared(OrgSubscription subscription, ICtLogger logger) {
    ArgumentNullException.ThrowIfNull(subscription);
    SetAllowMeteredOverages(subscription, false, logger);
    subscription.CatalogPlanKey = null;
  }

  /// <summary>
  /// Null is accepted and clears the key.
  /// </summary>
  public static void SetCatalogPlanKey(OrgSubscription subscription, string? catalogPlanKey, ICtLogger logger) {
    ArgumentNullException.ThrowIfNull(subscription);
    subscription.CatalogPlanKey = catalogPlanKey;
  }

  public static void SetAllowMeteredOverages(OrgSubscription subscription, bool allowMeteredOverages, ICtLogger logger) {
    ArgumentNullException.ThrowIfNull(subscription);
    // The previous value is read before the overwrite so the log can report both. The entry is
    // written even when the value is unchanged.
    var previous = subscription.AllowMeteredOverages;
    subscription.AllowMeteredOverages = allowMeteredOverages;
    logger.LogDebugLazy(() => "Set AllowMeteredOverages", null,
      dataLazy: () => new Dictionary<string, object?> { ["orgId"] = subscription.MetaOrgId, ["previous"] = previous, ["current"] = allowMeteredOverages },
      "orgPlan.allowMeteredOveragesSet", debugCode: 14002);
  }
}
