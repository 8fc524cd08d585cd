/*
 * Immutable records holding a refund plan for one item and currency, made of per-invoice credits
 * split into lines, pending item amount changes and skipped portions, plus a result record listing
 * created credit notes and refunds.
 */
using System.Collections.Generic;

namespace PelvaVo.Models
{
    public sealed record UnusedTimeRefundPlan(
        string ItemKey,
        string Currency,
        IReadOnlyList<UnusedTimeRefundCredit> Credits,
        IReadOnlyList<UnusedTimePendingAdjust> PendingAdjustments,
        IReadOnlyList<UnusedTimeRefundSkippedPortion> Skipped);

    /// <summary>
    /// AmountMinor sits beside Lines, and nothing here checks that the line amounts add up to it.
    /// </summary>
    public sealed record UnusedTimeRefundCredit(
        string InvoiceId,
        bool OpenInvoice,
        long AmountMinor,
        IReadOnlyList<UnusedTimeRefundLine> Lines);

    public sealed record UnusedTimeRefundLine(string InvoiceLineId, long AmountMinor);

    public sealed record UnusedTimePendingAdjust(string InvoiceItemId, long NewAmountMinor);

    public sealed record UnusedTimeRefundSkippedPortion(
        string InvoiceId,
        string Reason,
        long AmountMinor,
        string Currency);

    /// <summary>
    /// RefundIds and RefundStatuses are separate lists, and nothing here ties their lengths
    /// together.
    /// </summary>
    public sealed record UnusedTimeRefundIssueResult(
        IReadOnlyList<string> CreditNoteIds,
        IReadOnlyList<string> RefundIds,
        IReadOnlyList<string> RefundStatuses,
        long AmountMinor,
        string Currency,
        IReadOnlyList<UnusedTimeRefundSkippedPortion> Skipped);
}
