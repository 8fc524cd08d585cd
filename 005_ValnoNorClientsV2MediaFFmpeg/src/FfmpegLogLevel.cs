/*
 * Holds FFmpeg's numeric log levels, where lower is more severe. Converts between those numbers, a
 * text setting, and the three logger kinds the bridge uses. Parse and IsKnown accept the same five
 * names, trimmed and case-insensitive.
 */
namespace ValnoNor.ClientsV2.Media.FFmpeg;

internal static class FfmpegLogLevel
{
    public const int Panic = 0;
    public const int Fatal = 8;
    public const int Error = 16;
    public const int Warning = 24;
    public const int Info = 32;
    public const int Verbose = 40;
    public const int Debug = 48;

    /// <summary>
    /// Blank counts as known because Parse turns it into the Warning default. The names "panic" and
    /// "fatal" are not accepted.
    /// </summary>
    public static bool IsKnown(string? value)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            return true;
        }

        var normalized = value.Trim().ToLowerInvariant();
        return normalized is "error" or "warning" or "info" or "verbose" or "debug";
    }

    public static int Parse(string? value)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            return Warning;
        }

        // Unrecognized names fall back to Warning. For example, " DEBUG " gives 48 but "trace"
        // gives 24.
        return value.Trim().ToLowerInvariant() switch
        {
            "error" => Error,
            "warning" => Warning,
            "info" => Info,
            "verbose" => Verbose,
            "debug" => Debug,
            _ => Warning
        };
    }

    /// <summary>
    /// Ranges: up to 16 is Error, 17 to 32 is Info, above 32 is Debug. Warning (24) is therefore
    /// reported as the Info kind.
    /// </summary>
    public static FfmpegAvLogKind Map(int avLevel)
    {
        if (avLevel <= Error)
        {
            return FfmpegAvLogKind.Error;
        }

        if (avLevel <= Info)
        {
            return FfmpegAvLogKind.Info;
        }

        return FfmpegAvLogKind.Debug;
    }
}
