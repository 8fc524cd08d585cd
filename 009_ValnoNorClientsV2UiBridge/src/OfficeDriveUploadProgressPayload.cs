/*
 * Carries one progress report for an office drive upload as JSON. Each nullable field marked
 * WhenWritingNull is left out of the output while it is null. For example, a report with
 * ChunkIndex 3 and no JobId writes "chunkIndex":3 and has no "jobId" key at all.
 */
using System.Text.Json.Serialization;

namespace ValnoNor.ClientsV2.UiBridge;

/// <summary>
/// ProgressPercent comes from the caller and is not computed here from BytesSent and TotalBytes.
/// Error must be passed in each call, even as null. The trailing chunk, error-code, file and
/// attempt fields may be left out and then default to null.
/// </summary>
public sealed record OfficeDriveUploadProgressPayload(
    [property: JsonPropertyName("uploadId")] string UploadId,
    [property: JsonPropertyName("fileName")] string FileName,
    [property: JsonPropertyName("bytesSent")] long BytesSent,
    [property: JsonPropertyName("totalBytes")] long TotalBytes,
    [property: JsonPropertyName("status")] string Status,
    [property: JsonPropertyName("error"), JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] string? Error,
    [property: JsonPropertyName("phase")] string Phase,
    [property: JsonPropertyName("progressPercent"), JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] int? ProgressPercent,
    [property: JsonPropertyName("jobId"), JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] string? JobId = null,
    [property: JsonPropertyName("chunkIndex"), JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] int? ChunkIndex = null,
    [property: JsonPropertyName("chunksSaved"), JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] int? ChunksSaved = null,
    [property: JsonPropertyName("chunksTotal"), JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] int? ChunksTotal = null,
    [property: JsonPropertyName("errorCode"), JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] string? ErrorCode = null,
    [property: JsonPropertyName("fileId"), JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] string? FileId = null,
    [property: JsonPropertyName("attempt"), JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] int? Attempt = null);
