/*
 * Immutable catalog entry that links a plan key and provider to a seat cap, a per-seat allowance,
 * a grant period and store ids.
 */
namespace PelvaVo.Data;

using PelvaVo.Models;
using PelvaVo.Types;

public sealed record OrgPlanDefinition(
  string Key,
  PaymentProvider Provider,
  int MaxSeats,
  int BillsPerSeatPerPeriod,
  CreditGrantPeriod CreditGrantPeriod,
  string? PlayProductId = null,
  string? PlayBasePlanId = null,
  string? AppleProductId = null,
  string? StripePriceId = null,
  string? AppleBundleId = null);
