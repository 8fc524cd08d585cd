namespace ValnoNor.ClientsV2.ClientLib.Office.Uploads;

/// <summary>
/// How a chunk outcome is handled: success, retry, closed or fatal.
/// </summary>
internal enum DriveUploadChunkDisposition
{
    Success,
    Retry,
    Closed,
    Fatal
}

internal static class DriveUploadServerChunk
{
    /// <summary>20 MiB per server chunk.</summary>
    public const int MaxChunkBytes = 20971520;

    /// <summary>2 MiB per bridge piece.</summary>
    public const int BridgePieceBytes = 2097152;
}
