using System;
using System.Collections.Generic;

namespace LorviZo.Services;

/// <summary>
/// List item for France PDP incoming-invoice review (kind, shape, status, and
/// the persisted applied cycle rows).
/// </summary>
public sealed record FrancePdpIncomingInvoiceListItemDto(
    string Id,
    string DocumentNumber,
    ValnoNor.Proto.FrancePdpInvoiceDocumentKind DocumentKind,
    string TypeCode,
    string CustomizationId,
    bool IsSelfBilling,
    string ProfileId,
    ValnoNor.Proto.FrancePdpBillingFrame? BillingFrame,
    ValnoNor.Proto.FrancePdpInvoicePaymentStatus PaymentStatus,
    string ContestedReason,
    string Currency,
    string IssueDate,
    string LineExtensionAmount,
    string TaxExclusiveAmount,
    string TaxAmount,
    string TaxInclusiveAmount,
    string PrepaidAmount,
    string PayableAmount,
    ValnoNor.Proto.FrancePdpInvoiceIncomingSource IncomingSource,
    DateTime CreatedAtUtc,
    string? Status = null,
    IReadOnlyList<string>? PreviousReferences = null,
    string? AcompteShape = null,
    string? AcompteStatus = null,
    string? AcompteExpectedDeposit = null,
    string? AcompteDeductedDeposit = null,
    string? AcompteBalanceTaxInclusive = null,
    IReadOnlyList<FrancePdpAppliedLifecycleEventDto>? AppliedLifecycleEvents = null,
    int AppliedPaymentEventCount = 0,
    string AppliedPaidTotal = "0");
