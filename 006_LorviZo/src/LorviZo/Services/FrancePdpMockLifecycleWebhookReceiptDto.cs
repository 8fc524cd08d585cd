namespace LorviZo.Services;

/// <summary>
/// Receipt of a lifecycle document forwarded to the local mock lifecycle webhook; Xml is null
/// when the server sent none.
/// </summary>
public sealed record FrancePdpMockLifecycleWebhookReceiptDto(
    string InvocationUlid,
    int WebhookHttpStatus,
    string StatusCode,
    string? Xml);
