/*
 * Builds CDN URLs for version configs and installer packages, plus temp file names. Each URL is
 * ReleasesCdnBase, then a key prefix, then the normalized mode, and each name segment depends on
 * `xsMode`. For example, LatestMsiUrl("Prod") gives
 * "{ReleasesCdnBase}valnonor_win_x64_msi_v2_latest_PROD.msi". With VelleRexApp the MSI and pkg
 * prefixes are swapped for whole alternative prefixes, while config keys only gain "vellerex_" in
 * front. The platform overloads dispatch to the Windows helpers or build macOS keys inline, and
 * they throw PlatformNotSupportedException for Unsupported.
 */
using ValnoNor.ClientsV2.UiBridge;

namespace ValnoNor.ClientsV2.Updater;

public static class ClientsV2UpdateUrlManager
{
    // Windows MSI blob prefix.
    private const string MsiPrefix = "valnonor_win_x64_msi_v2";
    private const string MacOsArm64PkgPrefix = "valnonor_macos_arm64_v2";
    // `win_x64_msi_v2_config_PROD.json` — version JSON lives alongside the MSIs on the CDN.
    private const string MsiConfigPrefix = "win_x64_msi_v2_config";
    private const string MacOsArm64ConfigPrefix = "macos_arm64_v2_config";

    /// <summary>
    /// VelleRex publish prefix: when <see cref="ClientsV2MelvotecModeId.VelleRexApp"/>, CDN config keys use this segment.
    /// </summary>
    private const string VelleRexPrefix = "vellerex_";

    public const string ReleasesCdnBase = "https://releases-cdn.example/";

    /// <summary>Remote version JSON for the active mode (Windows MSI).</summary>
    public static string ConfigJsonUrl(string appMode, ClientsV2MelvotecModeId xsMode = default)
    {
        // For example, a non-prod mode under VelleRexApp gives
        // "{ReleasesCdnBase}vellerex_win_x64_msi_v2_config_DEV.json".
        return $"{ReleasesCdnBase}{KeyPrefix(xsMode)}{MsiConfigPrefix}_{NormalizeMode(appMode)}.json";
    }

    /// <summary>Latest MSI for the mode (VelleRex uses its own <c>vellerex_</c> blob prefix when <paramref name="xsMode"/> is <see cref="ClientsV2MelvotecModeId.VelleRexApp"/>).</summary>
    public static string LatestMsiUrl(string appMode, ClientsV2MelvotecModeId xsMode = default)
    {
        return $"{ReleasesCdnBase}{MsiKeyPrefix(xsMode)}_latest_{NormalizeMode(appMode)}.msi";
    }

    public static string VersionedMsiUrl(string appMode, string version, ClientsV2MelvotecModeId xsMode = default)
    {
        // The version is inserted as given, without checks. Version "1.2.3" with mode "dev" gives
        // "{ReleasesCdnBase}valnonor_win_x64_msi_v2_1.2.3_DEV.msi".
        return $"{ReleasesCdnBase}{MsiKeyPrefix(xsMode)}_{version}_{NormalizeMode(appMode)}.msi";
    }

    public static string ConfigJsonUrl(string appMode, ClientsV2UpdatePlatform platform, ClientsV2MelvotecModeId xsMode = default)
    {
        // The Windows branch reuses the MSI-only overload, so both entry points build the same key
        // for Windows.
        return platform switch
        {
            ClientsV2UpdatePlatform.WindowsX64Msi => ConfigJsonUrl(appMode, xsMode),
            ClientsV2UpdatePlatform.MacOsArm64Pkg => $"{ReleasesCdnBase}{KeyPrefix(xsMode)}{MacOsArm64ConfigPrefix}_{NormalizeMode(appMode)}.json",
            _ => throw new PlatformNotSupportedException("clients_v2 updates are not supported on this platform.")
        };
    }

    public static string LatestPackageUrl(string appMode, ClientsV2UpdatePlatform platform, ClientsV2MelvotecModeId xsMode = default)
    {
        return platform switch
        {
            ClientsV2UpdatePlatform.WindowsX64Msi => LatestMsiUrl(appMode, xsMode),
            ClientsV2UpdatePlatform.MacOsArm64Pkg => $"{ReleasesCdnBase}{PkgKeyPrefix(xsMode)}_latest_{NormalizeMode(appMode)}.pkg",
            _ => throw new PlatformNotSupportedException("clients_v2 updates are not supported on this platform.")
        };
    }

    public static string VersionedPackageUrl(
        string appMode,
        string version,
        ClientsV2UpdatePlatform platform,
        ClientsV2MelvotecModeId xsMode = default)
    {
        return platform switch
        {
            ClientsV2UpdatePlatform.WindowsX64Msi => VersionedMsiUrl(appMode, version, xsMode),
            ClientsV2UpdatePlatform.MacOsArm64Pkg => $"{ReleasesCdnBase}{PkgKeyPrefix(xsMode)}_{version}_{NormalizeMode(appMode)}.pkg",
            _ => throw new PlatformNotSupportedException("clients_v2 updates are not supported on this platform.")
        };
    }

    /// <summary>Temp file name for <see cref="ClientsV2NativeMsiInstaller"/> downloads.</summary>
    public static string MsiTempFileName(ClientsV2MelvotecModeId xsMode = default)
        => MsiKeyPrefix(xsMode) + "_pack.msi";

    /// <summary>
    /// The prefix ends in an underscore so the caller can append its own suffix directly.
    /// </summary>
    public static string PkgTempFilePrefix(ClientsV2MelvotecModeId xsMode = default)
        => PkgKeyPrefix(xsMode) + "_";

    /// <summary>Prefix for the update script temp file name. VelleRex gets its own prefix.</summary>
    public static string UpdateScriptTempFilePrefix(ClientsV2MelvotecModeId xsMode = default)
        => IsVelleRex(xsMode) ? "vellerex_clientsv2_update_" : "clientsv2_update_";

    public static string MacOsUpdateScriptTempFilePrefix(ClientsV2MelvotecModeId xsMode = default)
        => IsVelleRex(xsMode) ? "vellerex_clientsv2_macos_update_" : "clientsv2_macos_update_";

    private static bool IsVelleRex(ClientsV2MelvotecModeId xsMode) =>
        xsMode == ClientsV2MelvotecModeId.VelleRexApp;

    /// <summary>
    /// This prefix is only prepended to config keys. Package keys use MsiKeyPrefix or PkgKeyPrefix,
    /// which replace the whole prefix instead.
    /// </summary>
    private static string KeyPrefix(ClientsV2MelvotecModeId xsMode) =>
        xsMode == ClientsV2MelvotecModeId.VelleRexApp ? VelleRexPrefix : string.Empty;

    private static string MsiKeyPrefix(ClientsV2MelvotecModeId xsMode) =>
        xsMode == ClientsV2MelvotecModeId.VelleRexApp ? "vellerex_win_x64_msi_v2" : MsiPrefix;

    private static string PkgKeyPrefix(ClientsV2MelvotecModeId xsMode) =>
        xsMode == ClientsV2MelvotecModeId.VelleRexApp ? "vellerex_macos_arm64_v2" : MacOsArm64PkgPrefix;

    private static string NormalizeMode(string appMode)
    {
        // Only a case-insensitive "prod" maps to PROD; any other value, including "production" or
        // an empty string, maps to DEV. A null mode throws.
        return appMode.Equals("prod", StringComparison.OrdinalIgnoreCase) ? "PROD" : "DEV";
    }
}
