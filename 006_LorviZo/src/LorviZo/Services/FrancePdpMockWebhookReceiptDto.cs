namespace LorviZo.Services;

/// <summary>
/// Receipt of a self-billed document forwarded to the local mock webhook; UblXml is null when
/// the server sent none.
/// </summary>
public sealed record FrancePdpMockWebhookReceiptDto(
    string InvocationUlid,
    int WebhookHttpStatus,
    string TypeCode,
    string CustomizationId,
    string ProfileId,
    string? UblXml);
