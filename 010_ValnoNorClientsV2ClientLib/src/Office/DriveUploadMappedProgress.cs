/*
 * A single Drive upload progress snapshot holding its status, phase, bytes, chunk counts, attempt
 * and error; Failed builds a failure snapshot with only bytes and error set.
 */
namespace ValnoNor.ClientsV2.ClientLib.Office;

internal readonly record struct DriveUploadMappedProgress(
    string Status,
    long BytesSent,
    int? ProgressPercent,
    string Error,
    string Phase,
    string JobId,
    int? ChunkIndex,
    int? ChunksSaved,
    int? ChunksTotal,
    string ErrorCode,
    string FileId,
    int? Attempt)
{
    public static DriveUploadMappedProgress Failed(long bytesSent, string error) =>
        new("failed", bytesSent, null, error, "failed", null, null, null, null, null, null, null);
}
