/*
 * Immutable record carrying five string values, compared by value, not reference.
 */
namespace LorviZo.Services;

public sealed record FranceDebugLifecycleSendReceiptDto(
    string QueueId,
    string FrancePdpInvoiceId,
    string DocumentTypeIdentifier,
    string ProcessIdentifier,
    string Xml);
