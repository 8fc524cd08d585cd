/*
 * Immutable record holding a refund plan, two long amounts and skipped portions.
 */
namespace PelvaVo.Models;

public sealed record UnusedTimeRefundQuote(
    UnusedTimeRefundPlan Plan,
    long RefundableMinor,
    long OpenReductionMinor,
    IReadOnlyList<UnusedTimeRefundSkippedPortion> Skipped);
