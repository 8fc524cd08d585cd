using System.Text.Json.Serialization;

namespace ValnoNor.ClientsV2.UiBridge;

/// <summary>
/// How a native (non-browser) import file is delivered host→UI: either bytes over HTTP via the
/// artifact service, or chunked over bridge events.
/// Mirrors <c>ClientsV2ArtifactTransport</c> in <c>ClientsV2NativeFiles.ts</c>.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum ClientsV2ArtifactTransport
{
    /// <summary>
    /// The wire string is lowercase "http", not the member name.
    /// </summary>
    [JsonStringEnumMemberName("http")]
    Http,

    /// <summary>
    /// Chunks travel over the data.export.zip.fileChunk style bridge events; on the wire this is
    /// "bridge-chunked".
    /// </summary>
    [JsonStringEnumMemberName("bridge-chunked")]
    BridgeChunked,

    /// <summary>
    /// The file is not delivered at all.
    /// </summary>
    [JsonStringEnumMemberName("none")]
    None,

    [JsonStringEnumMemberName("websocket")]
    WebSocket,
}
