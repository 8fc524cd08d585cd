namespace LorviZo.Services;

/// <summary>
/// Receipt of a debug self-billed document send; UblXml is null when absent.
/// </summary>
public sealed record FranceDebugSelfBilledSendReceiptDto(
    string QueueInvoiceId,
    string FrancePdpInvoiceId,
    string TypeCode,
    string CustomizationId,
    string ProfileId,
    string? UblXml);
