using System.Text.Json.Serialization;

namespace ValnoNor.ClientsV2.UiBridge;

/// <summary>Coarse GUI platform grouping from <c>HostCapabilities.uiPlatform</c>.</summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum ClientsV2UiPlatform
{
    /// <summary>
    /// With no naming policy, these serialize as "Desktop", "Mobile" and "Web".
    /// </summary>
    Desktop,
    Mobile,
    Web,
}
