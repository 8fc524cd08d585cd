/*
 * Maps AppEnvMode to and from the uppercase mode strings DEV, TEST and PROD. Both directions throw
 * ArgumentOutOfRangeException for anything else.
 */
using PelvaVo.StaticLib;

namespace PelvaVo.Data;

public static class AppModes
{
    public const string Dev = "DEV";
    public const string Test = "TEST";
    public const string Prod = "PROD";

    public static string GetFromEnum(AppEnvMode mode)
    {
        return mode switch
        {
            AppEnvMode.Dev => Dev,
            AppEnvMode.Test => Test,
            AppEnvMode.Prod => Prod,
            _ => throw new ArgumentOutOfRangeException(nameof(mode), mode, null),
        };
    }

    /// <summary>
    /// Matching is exact and case-sensitive, so "prod" throws.
    /// </summary>
    public static AppEnvMode GetFromString(string mode)
    {
        return mode switch
        {
            Dev => AppEnvMode.Dev,
            Test => AppEnvMode.Test,
            Prod => AppEnvMode.Prod,
            _ => throw new ArgumentOutOfRangeException(nameof(mode), mode, null),
        };
    }
}
