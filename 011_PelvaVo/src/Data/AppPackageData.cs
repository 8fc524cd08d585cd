/*
 * Builds release file names and download URLs for desktop packages: a platform key, version and
 * environment mode choose the file name, and BuildFileUrl appends a name to the CDN base. The mode
 * becomes its uppercase suffix through AppModes, so an unknown mode or platform key throws.
 */
using PelvaVo.StaticLib;

namespace PelvaVo.Data;

public static class AppPackageData
{
    private const string CdnUrl = "https://releases-cdn.example";

    public static string BuildFileUrl(string fileName)
    {
        return $"{CdnUrl}/{fileName}";
    }

    /// <summary>
    /// For example, "win-x64", "1.2.3" and Prod give ctdesktop_win_x64_1.2.3_PROD.msixbundle; the
    /// macOS name keeps its spaces as written.
    /// </summary>
    public static string GetVersionFileName(string platform, string version, AppEnvMode mode)
    {
        string modeSuffix = AppModes.GetFromEnum(mode);

        return platform switch
        {
            "win-x64" => $"ctdesktop_win_x64_{version}_{modeSuffix}.msixbundle",
            "win-arm64" => $"ctdesktop_win_arm64_{version}_{modeSuffix}.msixbundle",
            "macos-arm64" => $"ValnoNorInstall {version} {modeSuffix} AppleSilicon.pkg",
            "linux-bin-x64" => $"ctdesktop_linux_bin_x64_{version}_{modeSuffix}.tar.gz",
            "linux-bin-arm64" => $"ctdesktop_linux_bin_arm64_{version}_{modeSuffix}.tar.gz",
            "linux-deb-x64" => $"valnonor_{version}_{modeSuffix}_x64.deb",
            "linux-deb-arm64" => $"valnonor_{version}_{modeSuffix}_arm64.deb",
            _ => throw new ArgumentOutOfRangeException(nameof(platform)),
        };
    }

    /// <summary>
    /// Only "win-x64-msi" has a version-independent latest name; every other key throws.
    /// </summary>
    public static string GetLatestFileName(string platform, AppEnvMode mode)
    {
        string modeSuffix = AppModes.GetFromEnum(mode);

        return platform switch
        {
            "win-x64-msi" => $"ctdesktop_win_x64_msi_latest_{modeSuffix}.msi",
            _ => throw new ArgumentOutOfRangeException(nameof(platform)),
        };
    }
}
