namespace LorviZo.Services;

/// <summary>
/// Receipt of a customer bill submitted to the PA: the PDP invoice id and its lifecycle status.
/// </summary>
public sealed record FrancePaidBillPaReceiptDto(
    string InvoiceId,
    string Status);
