/*
 * Capture mode serialized by the generic JsonStringEnumConverter as the lowercase strings
 * "browser", "native" or "stubbed", not as numbers.
 */
using System.Text.Json.Serialization;

namespace ValnoNor.ClientsV2.UiBridge;

[JsonConverter(typeof(JsonStringEnumConverter<ClientsV2MediaCaptureMode>))]
public enum ClientsV2MediaCaptureMode
{
    [JsonStringEnumMemberName("browser")]
    Browser,

    [JsonStringEnumMemberName("native")]
    Native,

    [JsonStringEnumMemberName("stubbed")]
    Stubbed,
}
