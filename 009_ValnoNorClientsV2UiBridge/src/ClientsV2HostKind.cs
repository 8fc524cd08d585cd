/*
 * Host process kinds; the member-name attributes make each serialize as its lowercase name, e.g.
 * Photino as "photino", which CommandCapability.HostKinds can restrict on.
 */
using System.Text.Json.Serialization;

namespace ValnoNor.ClientsV2.UiBridge;

/// <summary>Physical host process shape after <see cref="ClientsV2UiPlatform"/> grouping.</summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum ClientsV2HostKind
{
    [JsonStringEnumMemberName("maui")]   Maui,
    [JsonStringEnumMemberName("photino")] Photino,
    [JsonStringEnumMemberName("wasm")]    Wasm,
    [JsonStringEnumMemberName("loopback")] Loopback,
    [JsonStringEnumMemberName("avalonia")] Avalonia,
}
