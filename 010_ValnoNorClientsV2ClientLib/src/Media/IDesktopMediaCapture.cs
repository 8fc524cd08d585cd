/*
 * Dispatches a named media capture command, with its correlation id and optional JSON payload, and
 * yields a bridge response.
 */
using ValnoNor.ClientsV2.UiBridge;
using System.Text.Json;

namespace ValnoNor.ClientsV2.ClientLib.Media;

public interface IDesktopMediaCapture
{
    Task<BridgeInvokeResponse> InvokeAsync(string command, string correlationId, JsonElement? payload,
        CancellationToken cancellationToken);
}
