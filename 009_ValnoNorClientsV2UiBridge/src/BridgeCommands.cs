using System.Text.Json.Serialization;

namespace ValnoNor.ClientsV2.UiBridge;

/// <summary>
/// Typed response for <c>officedrive.upload.begin</c>.
/// </summary>
public sealed record OfficeDriveUploadBeginAck(
    [property: JsonPropertyName("uploadId")] string UploadId,
    [property: JsonPropertyName("totalBytes")] long TotalBytes,
    [property: JsonPropertyName("jobId")] string JobId);

/// <summary>
/// Typed response for <c>officedrive.upload.chunk</c>.
/// </summary>
public sealed record OfficeDriveUploadChunkAck(
    [property: JsonPropertyName("uploadId")] string UploadId,
    [property: JsonPropertyName("bytesSent")] long BytesSent,
    [property: JsonPropertyName("totalBytes")] long TotalBytes,
    [property: JsonPropertyName("nextOffset"), JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    long? NextOffset = null);

/// <summary>
/// Typed response for <c>officedrive.upload.accepted</c>.
/// </summary>
public sealed record OfficeDriveUploadAcceptedAck(
    [property: JsonPropertyName("uploadId")] string UploadId,
    [property: JsonPropertyName("accepted")] bool Accepted,
    [property: JsonPropertyName("jobId")] string JobId,
    [property: JsonPropertyName("file"), JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    object? File = null,
    [property: JsonPropertyName("card"), JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    object? Card = null);
