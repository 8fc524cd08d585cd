namespace ValnoNor.ClientsV2.Media.FFmpeg;

internal static partial class FfmpegLogBridge
{
    /// <summary>
    /// Reads CLIENTS_V2_FFMPEG_LOG_LEVEL, sets the native level, routes native lines to OnLog and starts the drain loop.
    /// </summary>
    public static unsafe void Install()
    {
        if (Interlocked.Exchange(ref _installed, 1) != 0)
        {
            return;
        }

        var value = Environment.GetEnvironmentVariable("CLIENTS_V2_FFMPEG_LOG_LEVEL");
        if (!FfmpegLogLevel.IsKnown(value))
        {
            _unknownEnv = value;
        }

        _level = FfmpegLogLevel.Parse(value);
        AvNative.av_log_set_level(_level);
        AvNative.av_log_set_callback((nint)(delegate* unmanaged[Cdecl]<nint, int, nint, nint, void>)&OnLog);
        _ = Task.Run(DrainLoop);
    }
}
