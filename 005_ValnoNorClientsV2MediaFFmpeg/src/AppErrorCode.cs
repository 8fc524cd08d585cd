using PelvaVo.Data;

namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>
/// Debug codes for failures that have no more specific media code.
/// </summary>
internal static class AppErrorCode
{
    public const int ApplicationError = DebugCodes.GenericError;
}
