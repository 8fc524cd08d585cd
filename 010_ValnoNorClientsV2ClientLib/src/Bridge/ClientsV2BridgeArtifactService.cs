/*
 * Serves stored binary artifacts to the UI bridge in base64 chunks of at most 512 KiB, and
 * releases them on request. Both methods read artifactId from the JSON payload, falling back to an
 * empty id when it is missing. They answer with BridgeInvokeResponse values serialized through the
 * shared bridge options.
 */
using System.Text.Json;
using ValnoNor.ClientsV2.UiBridge;

namespace ValnoNor.ClientsV2.ClientLib.Bridge;

/// <summary>Chunked download for in-process PDF artifacts (Angular viewer blob path).</summary>
public sealed class ClientsV2BridgeArtifactService
{
    public const int MaxChunkBytes = 512 * 1024;

    private readonly BridgeBinaryArtifactStore _store;

    public ClientsV2BridgeArtifactService(BridgeBinaryArtifactStore store)
    {
        _store = store;
    }

    public BridgeInvokeResponse ReadChunk(string correlationId, JsonElement? payload)
    {
        // A missing payload or property yields defaults: empty id, offset 0, length MaxChunkBytes.
        var artifactId = (payload?.TryGetProperty("artifactId", out var idEl) == true ? idEl.GetString() : null) ?? string.Empty;
        var offset = payload?.TryGetProperty("offset", out var offEl) == true ? offEl.GetInt32() : 0;
        var length = payload?.TryGetProperty("length", out var lenEl) == true ? lenEl.GetInt32() : MaxChunkBytes;

        var entry = _store.TryGet(artifactId);
        if (entry is null)
        {
            return new BridgeInvokeResponse(correlationId, false, null, "Artifact was not found.", "ARTIFACT_NOT_FOUND");
        }

        // offset may equal the total length; that request returns zero bytes with eof true. length
        // is capped at 524,288 and is not clamped.
        if (offset < 0 || offset > entry.Bytes.Length || length <= 0 || length > MaxChunkBytes)
        {
            return new BridgeInvokeResponse(correlationId, false, null, "Artifact chunk range is invalid.", "ARTIFACT_CHUNK_INVALID");
        }

        // Example: a 1,200,000-byte artifact read at offset 1,048,576 with length 524,288 takes
        // 151,424 bytes and reports eof true.
        var take = Math.Min(length, entry.Bytes.Length - offset);
        var base64 = Convert.ToBase64String(entry.Bytes, offset, take);
        var data = JsonSerializer.SerializeToElement(
            new
            {
                artifactId,
                offset,
                byteLength = take,
                totalBytes = entry.Bytes.Length,
                mime = entry.MimeType,
                dataBase64 = base64,
                eof = offset + take >= entry.Bytes.Length
            },
            ClientsV2BridgeJson.Options);

        return new BridgeInvokeResponse(correlationId, true, data);
    }

    public BridgeInvokeResponse Release(string correlationId, JsonElement? payload)
    {
        var artifactId = (payload?.TryGetProperty("artifactId", out var idEl) == true ? idEl.GetString() : null) ?? string.Empty;
        // The response is always success; whether anything was removed is reported only in the
        // released flag.
        var released = _store.Release(artifactId);
        var data = JsonSerializer.SerializeToElement(new { released }, ClientsV2BridgeJson.Options);
        return new BridgeInvokeResponse(correlationId, true, data);
    }
}
