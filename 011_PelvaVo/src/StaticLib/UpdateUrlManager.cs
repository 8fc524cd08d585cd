namespace PelvaVo.StaticLib;

/// <summary>
/// Public one-click download URLs for Windows MSI updates.
/// </summary>
public static class UpdateUrlManager {
    /// <summary>URL of the newest MSI for this arch + app mode.</summary>
    public static string LatestWinMsiNativeX64Url(string appMode) {
        // appMode goes into the file name as given, without escaping.
        return $"https://releases-cdn.desktop-builds.example/ctdesktop_win_x64_msi_latest_{appMode}.msi";
    }

    /// <summary>Per-version URL.</summary>
    public static string VersionedWinMsiNativeX64Url(string appMode, string backendVersion) {
        // The version and mode are inserted as given.
        return $"https://releases-cdn.desktop-builds.example/ctdesktop_win_x64_msi_{backendVersion}_{appMode}.msi";
    }
}
