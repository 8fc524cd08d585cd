using System.Text.Json.Serialization;

namespace ValnoNor.ClientsV2.UiBridge;

/// <summary>
/// Operating-system family, serialized as PascalCase per the <c>HostCapabilities.osFamily</c>
/// contract in <c>ClientsV2BridgeContracts.ts</c>. The enum names ARE the wire strings
/// (<c>iOS</c> and <c>macOS</c> would not survive a camelCase conversion policy as the TS
/// mirror spells them), so no explicit member names are needed.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum ClientsV2OsFamily
{
    Android,
    /// <summary>
    /// Lowercase first letters are intentional: the member name is the wire string.
    /// </summary>
    iOS,
    Windows,
    macOS,
    Linux,
    /// <summary>
    /// Fallback value. A registry entry that sets OsFamilies would refuse a host reporting it.
    /// </summary>
    Unknown,
}
