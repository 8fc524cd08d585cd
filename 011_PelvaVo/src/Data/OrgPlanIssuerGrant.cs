/*
 * Computes a credit grant for a subscription. It resolves the catalog plan, multiplies the
 * per-seat bills by the clamped seat count, and takes the next-issue and expiry times from the
 * plan's grant period. A failed resolve passes through with its message and debug code.
 */
namespace PelvaVo.Data;

using PelvaVo.Models;
using PelvaVo.Types;

public readonly record struct OrgPlanIssuerGrantResult(
  int TotalBills,
  DateTime NextIssueAt,
  DateTime ExpiryAt,
  string CatalogPlanKey,
  CreditGrantPeriod CreditGrantPeriod);

public static class OrgPlanIssuerGrant {
  public static Result<OrgPlanIssuerGrantResult, string> Compute(OrgSubscription subscription, DateTime utcNow) {
    ArgumentNullException.ThrowIfNull(subscription);
    var resolved = OrgPlanResolver.Resolve(subscription);
    if (resolved.IsError) {
      return new Result<OrgPlanIssuerGrantResult, string>(resolved.Error, resolved.DebugCode);
    }
    var def = resolved.Value;
    // Example: 5 bills per seat, MaxSeats 10 and 12 seats gives 50.
    var billable = OrgPlanResolver.IncludedBills(def, subscription.Seats);
    var nextIssueAt = OrgPlanResolver.NextIssueAt(def, utcNow);
    var expiryAt = OrgPlanResolver.CreditExpiryAt(def, utcNow);
    return new Result<OrgPlanIssuerGrantResult, string>(new OrgPlanIssuerGrantResult(
      billable,
      nextIssueAt,
      expiryAt,
      def.Key,
      def.CreditGrantPeriod));
  }

  /// <summary>
  /// A fixed one-hour offset, so 10:30 gives 11:30.
  /// </summary>
  public static DateTime UnknownCatalogRetryAt(DateTime utcNow) => utcNow.AddHours(1);
}
