/*
 * Finds the catalog plan for a key and payment provider in OrgPlanCatalog.Definitions, and derives
 * grant amounts and times from it. An empty key defaults to "stripe" for Null or PayPal and to
 * "Pro" for Apple or Google IAP. Anything unmatched gives the error result with debug code 14000.
 */
namespace PelvaVo.Data;

using PelvaVo.Models;
using PelvaVo.StaticLib;
using PelvaVo.Types;

public static class OrgPlanResolver {
  /// <summary>Returns the default in-code catalog definition for an org.</summary>
  public static Result<OrgPlanDefinition, string> Resolve(string? key, PaymentProvider provider) {
    var effectiveKey = key;
    if (string.IsNullOrWhiteSpace(effectiveKey)) {
      if (provider is PaymentProvider.Null || provider == PaymentProvider.PayPal) {
        effectiveKey = "stripe";
      }
    }
    if (string.IsNullOrWhiteSpace(effectiveKey)) {
      if (provider == PaymentProvider.AppleIap || provider == PaymentProvider.GoogleIap) {
        effectiveKey = "Pro";
      }
    }
    if (string.IsNullOrWhiteSpace(effectiveKey)) {
      return Unknown();
    }
    // The key (compared ordinally, so case-sensitive) and the provider must both match. A catalog
    // entry therefore serves only one provider, and the first match wins.
    foreach (var definition in OrgPlanCatalog.Definitions) {
      if (!string.Equals(definition.Key, effectiveKey, StringComparison.Ordinal)) {
        continue;
      }
      if (definition.Provider != provider) {
        continue;
      }
      return new Result<OrgPlanDefinition, string>(definition);
    }
    return Unknown();
  }

  public static Result<OrgPlanDefinition, string> Resolve(OrgSubscription subscription) {
    ArgumentNullException.ThrowIfNull(subscription);
    // An unset provider is treated as PaymentProvider.Null, so an empty key resolves to "stripe".
    var provider = subscription.PaymentProvider ?? PaymentProvider.Null;
    return Resolve(subscription.CatalogPlanKey, provider);
  }

  public static int IncludedBills(OrgPlanDefinition definition, int licensedSeats) {
    ArgumentNullException.ThrowIfNull(definition);
    // Seats outside 0..MaxSeats are clamped. With MaxSeats 10, a value of -1 gives zero bills.
    var activeSeats = Math.Clamp(licensedSeats, 0, definition.MaxSeats);
    return definition.BillsPerSeatPerPeriod * activeSeats;
  }

  /// <summary>Permanently-free orgs and Stripe or PayPal subscriptions allow usage beyond the period allowance.</summary>
  public static bool AllowsMeteredOverages(PaymentProvider? provider, bool isPermanentlyFree) {
    if (isPermanentlyFree) {
      return true;
    }
    // Outside permanently-free orgs, the result is true only for Null or PayPal. IAP providers and
    // an unset provider get false.
    return provider is PaymentProvider.Null or PaymentProvider.PayPal;
  }

  /// <summary>Period-end instant for the next credit grant (UTC). Monthly: end of calendar month. Yearly: anniversary.</summary>
  public static DateTime NextIssueAt(OrgPlanDefinition definition, DateTime utcNow) {
    ArgumentNullException.ThrowIfNull(definition);
    // Yearly plans use exactly one year after now. All other periods use the start of the next
    // month.
    return definition.CreditGrantPeriod == CreditGrantPeriod.Year
      ? utcNow.AddYears(1)
      : UtcDateManager.GetStartOfNextMonth(utcNow);
  }

  /// <summary>
  /// Example: a next issue at 00:00 on the 1st gives an expiry at 02:00 that day.
  /// </summary>
  public static DateTime CreditExpiryAt(OrgPlanDefinition definition, DateTime utcNow) =>
    NextIssueAt(definition, utcNow).AddHours(2);

  private static Result<OrgPlanDefinition, string> Unknown() =>
    new("Unknown organization plan.", 14000);
}
