/*
 * Shared JSON settings for bridge payloads: camelCase property names on write, case-insensitive
 * names on read.
 */
using System.Text.Json;

namespace ValnoNor.ClientsV2.ClientLib.Bridge;

internal static class ClientsV2BridgeJson
{
    internal static readonly JsonSerializerOptions Options = new()
    {
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
        PropertyNameCaseInsensitive = true
    };
}
