/*
 * Immutable failure result carrying a kind and code, plus optional credit note, refund and invoice
 * identifiers.
 */
using ValnoNor.Proto;
using PelvaVo.Services;

namespace PelvaVo.Models;

public sealed record UnusedTimeRefundFailure(
    UnusedTimeRefundFailureKind Kind,
    string Code,
    string? CreditNoteId = null,
    IReadOnlyList<string>? RefundIds = null,
    string? InvoiceId = null);
