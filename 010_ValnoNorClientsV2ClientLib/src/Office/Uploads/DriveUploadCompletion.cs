namespace ValnoNor.ClientsV2.ClientLib.Office.Uploads;

/// <summary>
/// Local end of an upload: every byte reached the backend job. FileId is set once the backend
/// named the stored file, which may only happen later through the job resync.
/// </summary>
internal sealed record DriveUploadCompletion(string JobId, string? FileId);
