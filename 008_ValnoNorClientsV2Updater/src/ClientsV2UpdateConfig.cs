/*
 * Reads `latestVersion` from a JSON root and returns null when the property is missing, null or
 * blank. Malformed JSON, or a value that is not a string, throws instead of returning null.
 */
using System.Text.Json;

namespace ValnoNor.ClientsV2.Updater;

/// <summary>JSON shape: <c>{"latestVersion":"…"}</c>.</summary>
public sealed record ClientsV2UpdateConfig(string LatestVersion)
{
    public static ClientsV2UpdateConfig? TryParse(string json)
    {
        using var doc = JsonDocument.Parse(json);
        if (!doc.RootElement.TryGetProperty("latestVersion", out var el))
        {
            return null;
        }

        var v = el.GetString();
        return string.IsNullOrWhiteSpace(v) ? null : new ClientsV2UpdateConfig(v);
    }
}
