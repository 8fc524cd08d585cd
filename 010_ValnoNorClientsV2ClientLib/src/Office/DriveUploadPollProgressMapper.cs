/*
 * Turns a Drive upload poll snapshot (status, phase, byte and chunk counts) into a
 * DriveUploadMappedProgress record with a percent chosen per state. TryMap normalizes both
 * strings, then sends storage-copy phases to a processing record, folds cancelled and expired into
 * failed, drops unknown statuses, and otherwise keys the percent on the status or on a
 * commit_blocks or retry_wait phase. TryMapJobState feeds a job response through the same path,
 * using its state as both status and phase. TryGetEaseRange and CalculateEasePercent let a caller
 * animate a percent inside a state's band between polls.
 */
using System;
using System.Collections.Generic;
using ValnoNor.Proto;

namespace ValnoNor.ClientsV2.ClientLib.Office;

/// <summary>Maps Drive-upload poll responses to monotonic <see cref="DriveUploadProgressFrameRecord"/> updates.</summary>
internal static class DriveUploadPollProgressMapper
{
    /// <summary>
    /// Statuses and phases that TryMap accepts. The comparison is ordinal, so inputs must already
    /// be lowercased by Normalize.
    /// </summary>
    private static readonly HashSet<string> Known = new(StringComparer.Ordinal)
    {
        "created",
        "receiving",
        "chunk_saved",
        "all_chunks_received",
        "queued",
        "processing",
        "completed",
        "failed",
        "cancelled",
        "expired",
        "commit_blocks",
        "retry_wait",
    };

    /// <summary>Builds a progress record from poll composed from account state, job JSON, or chunk_ack.</summary>
    public static DriveUploadMappedProgress? TryMap(
        string? status,
        string? phase,
        long bytesSent,
        long totalBytes,
        string? jobId,
        int? chunkIndex,
        int? chunksSaved,
        int? chunksTotal,
        string? errorCode,
        string? fileId,
        int? attempt)
    {
        // Trimmed and lowercased. A null becomes empty, which is not in Known, so it yields null
        // unless the phase is a storage-copy phase.
        var eff = Normalize(status);
        var ph = Normalize(phase);
        // Prefer the explicit storage-copy phases over the reported status.
        if (IsStorageCopyPhase(eff) || IsStorageCopyPhase(ph))
        {
            // When both the status and the phase name a copy step, the phase wins.
            var copyState = IsStorageCopyPhase(ph) ? ph : eff;
            var copyRecord = Build(
                "processing",
                copyState,
                bytesSent,
                "processing",
                jobId,
                chunkIndex,
                chunksSaved,
                chunksTotal,
                errorCode,
                fileId,
                attempt);
            // Only the upload step gets a byte-based percent. Encrypting and committing keep the
            // fixed 90 from the processing key.
            if (copyState == "uploading_storage")
            {
                copyRecord = copyRecord with { ProgressPercent = StorageCopyPercent(bytesSent, totalBytes) };
            }

            return copyRecord;
        }

        if (eff is "cancelled" or "expired")
        {
            // An explicit error code is kept. Otherwise the status itself, for example expired,
            // becomes the code.
            var code = string.IsNullOrWhiteSpace(errorCode) ? eff : errorCode.Trim();
            return Build("failed", "failed", bytesSent, "failed", jobId, chunkIndex, chunksSaved, chunksTotal, code, fileId, attempt);
        }

        if (!Known.Contains(eff))
        {
            return null;
        }

        // An unknown or empty phase falls back to the status, so Phase is never blank on this
        // path.
        if (!Known.Contains(ph))
        {
            ph = eff;
        }

        // Only these two phases override the status for the percent. For example, status
        // processing with phase retry_wait gives 88 rather than 90.
        var percentKey = ph is "commit_blocks" or "retry_wait" ? ph : eff;
        return Build(eff, ph, bytesSent, percentKey, jobId, chunkIndex, chunksSaved, chunksTotal, errorCode, fileId, attempt);
    }

    /// <summary>Uses job snapshot from generateToken / getDriveUploadJob responses.</summary>
    public static DriveUploadMappedProgress? TryMapJobState(GetDriveUploadJobResponse job)
    {
        return TryMap(
            job.State,
            job.State,
            job.ReceivedBytes,
            job.TotalBytes,
            jobId: null,
            chunkIndex: null,
            chunksSaved: job.SavedChunkCount,
            chunksTotal: job.ExpectedChunkCount,
            errorCode: string.IsNullOrWhiteSpace(job.ErrorCode) ? null : job.ErrorCode,
            fileId: string.IsNullOrWhiteSpace(job.FileId) ? null : job.FileId,
            attempt: null);
    }

    /// <summary>
    /// Returns the band a caller can ease through while a status stays unchanged, or null for
    /// states with no band.
    /// </summary>
    public static (int floor, int ceiling)? TryGetEaseRange(string? status)
    {
        return Normalize(status) switch
        {
            "receiving" or "chunk_saved" => (50, 85),
            "processing" => (90, 95),
            "retry_wait" => (88, 90),
            "commit_blocks" => (95, 100),
            _ => null,
        };
    }

    /// <summary>
    /// Maps copy progress onto 90..94 in whole steps, with bytesSent clipped to totalBytes. For
    /// example, 600 of 1000 bytes gives 600*4/1000 = 2, so 92, and a full copy gives 94.
    /// </summary>
    public static int StorageCopyPercent(long bytesSent, long totalBytes)
    {
        if (bytesSent <= 0 || totalBytes <= 0)
        {
            return 90;
        }

        var ratio = Math.Min(bytesSent, totalBytes) * 4L / totalBytes;
        return 90 + (int)ratio;
    }

    /// <summary>
    /// Approaches ceiling - 1 geometrically, with each tick removing 22% of the remaining headroom.
    /// For example, floor 50, ceiling 85 and tick 3 give headroom 34 and eased 1 - 0.474552 =
    /// 0.525448; 34*0.525448 = 17.87 floors to 17, giving 67. The result never reaches the ceiling.
    /// </summary>
    public static int CalculateEasePercent(int floor, int ceiling, int tick)
    {
        if (ceiling <= floor || tick <= 0)
        {
            return floor;
        }

        var headroom = Math.Max(0, ceiling - floor - 1);
        var eased = 1 - Math.Pow(0.78d, tick);
        return Math.Min(ceiling - 1, floor + (int)Math.Floor(headroom * eased));
    }

    /// <summary>
    /// Fixed percent per key. Failed, and any key not listed, gives null, which leaves the percent
    /// unset.
    /// </summary>
    private static int? Percent(string status, int? chunksSaved, int? chunksTotal)
    {
        if (status == "created")
        {
            return 0;
        }

        if (status is "receiving" or "chunk_saved")
        {
            return ChunkPercent(chunksSaved, chunksTotal);
        }

        if (status == "all_chunks_received")
        {
            return 80;
        }

        if (status == "queued")
        {
            return 85;
        }

        if (status == "retry_wait")
        {
            return 88;
        }

        if (status == "processing")
        {
            return 90;
        }

        if (status == "commit_blocks")
        {
            return 95;
        }

        if (status == "completed")
        {
            return 100;
        }

        return null;
    }

    /// <summary>
    /// Chunk progress fills 0..79, so it stays below the 80 for all_chunks_received. Missing counts
    /// or a total of zero fall back to 50. For example, 3 of 8 chunks saved gives 0.375*80 = 30.
    /// </summary>
    private static int ChunkPercent(int? chunksSaved, int? chunksTotal)
    {
        if (chunksSaved is not { } saved || chunksTotal is not { } total || total <= 0)
        {
            return 50;
        }

        var ratio = Math.Clamp((double)Math.Max(0, saved) / total, 0d, 1d);
        return (int)Math.Min(79d, Math.Floor(ratio * 80d));
    }

    private static bool IsStorageCopyPhase(string value)
    {
        return value is "uploading_storage" or "encrypting" or "committing";
    }

    private static DriveUploadMappedProgress Build(
        string status,
        string phase,
        long bytesSent,
        string percentKey,
        string? jobId,
        int? chunkIndex,
        int? chunksSaved,
        int? chunksTotal,
        string? errorCode,
        string? fileId,
        int? attempt)
    {
        // Negative byte counts are clamped to zero, and blank ids or codes become null. Error is
        // always null here, so failures show only through Status and ErrorCode.
        return new DriveUploadMappedProgress(
            Status: status,
            BytesSent: Math.Max(0L, bytesSent),
            ProgressPercent: Percent(percentKey, chunksSaved, chunksTotal),
            Error: null,
            Phase: phase,
            JobId: string.IsNullOrWhiteSpace(jobId) ? null : jobId,
            ChunkIndex: chunkIndex,
            ChunksSaved: chunksSaved,
            ChunksTotal: chunksTotal,
            ErrorCode: string.IsNullOrWhiteSpace(errorCode) ? null : errorCode,
            FileId: string.IsNullOrWhiteSpace(fileId) ? null : fileId,
            Attempt: attempt);
    }

    private static string Normalize(string? value)
    {
        return (value ?? string.Empty).Trim().ToLowerInvariant();
    }
}
