/*
 * Two sealed positional records with value equality carry export report data: summary totals with
 * counts and amounts, and failed invoices with a reason code.
 */
using System;

namespace ValnoNorPdfGenerator.Models;

public sealed record ServiceInvoiceExportReportTotal(
    string Currency,
    string Status,
    int InvoiceCount,
    long AmountPaidMinor,
    long TotalMinor);

public sealed record ServiceInvoiceExportReportFailedRow(
    Guid OrgId,
    string StripeInvoiceId,
    string ReasonCode);
