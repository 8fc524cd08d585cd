using System.Text.Json;
using System.Text.Json.Serialization;

namespace ValnoNor.ClientsV2.UiBridge;

/// <summary>
/// Request envelope sent from the web UI to the native host via postMessage.
/// The <c>command</c> field identifies the feature + action.  <c>payload</c> is an opaque
/// JSON element whose shape depends on the command.
/// </summary>
public sealed record BridgeInvokeRequest(
    [property: JsonPropertyName("command")] string Command,
    [property: JsonPropertyName("correlationId")] string CorrelationId,
    [property: JsonPropertyName("payload")] JsonElement? Payload);

/// <summary>
/// Response envelope returned from the host to the web UI.
/// </summary>
public sealed record BridgeInvokeResponse(
    [property: JsonPropertyName("correlationId")] string CorrelationId,
    [property: JsonPropertyName("ok")] bool Ok,
    [property: JsonPropertyName("payload")] JsonElement? Payload = null,
    [property: JsonPropertyName("error")] string? Error = null,
    [property: JsonPropertyName("errorCode")] string? ErrorCode = null);

/// <summary>
/// Push message sent from the native host to the web UI (event-driven).
/// </summary>
public sealed record BridgePushMessage(
    [property: JsonPropertyName("event")] string Event,
    [property: JsonPropertyName("payload")] JsonElement? Payload = null,
    [property: JsonPropertyName("correlationId")] string? CorrelationId = null);
