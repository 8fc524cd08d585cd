/*
 * Finds an icon file for the native host window and applies it, and separately decides what to do
 * with Windows Start Menu shortcuts. On macOS the icon search first looks in Resources folders
 * beside each of up to eight ancestor directories, then in Assets PNGs. Elsewhere it tries the
 * active brand's .ico on Windows or .png otherwise, then the ValnoNor one. Each name is tried
 * first in the bundled Assets folder and then directly in the base directory. ApplyWindowIcon sets
 * the Windows app identity before the icon. The shortcut policy maps a .lnk's name, path, target
 * and description through ordered checks to None, Delete or Repair.
 */
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.Updater;
using Photino.ValnoNor;

namespace ValnoNor.ClientsV2.NativeHost;

/// <summary>Resolves and applies window/taskbar icons for the native host.</summary>
internal static class NativeHostWindowIcons
{
    /// <summary>
    /// The brand's instance id is also used as the Windows app user model id and notification
    /// registration id.
    /// </summary>
    internal static string WindowsAppUserModelId =>
        ClientsV2MelvotecMode.Current.Brand.NativeHostInstanceId;

    public static string? TryResolveWindowIconPath()
    {
        var brand = ClientsV2MelvotecMode.Current.Brand;
        // A macOS bundle icon, when found, is returned without trying the generic list below.
        if (OperatingSystem.IsMacOS())
        {
            var bundleIconPath = TryResolveMacOsBundleIconPath(brand);
            if (bundleIconPath is not null)
            {
                return bundleIconPath;
            }
        }

        // The active brand's icon is tried first, then the ValnoNor icon as fallback; Distinct
        // drops the second when both brands share a name.
        string[] iconFileNames = OperatingSystem.IsWindows()
            ? [brand.DesktopIcoFileName, ClientsV2MelvotecBrand.ValnoNor.DesktopIcoFileName]
            : [brand.DesktopPngFileName, ClientsV2MelvotecBrand.ValnoNor.DesktopPngFileName];

        foreach (var iconFileName in iconFileNames.Distinct(StringComparer.OrdinalIgnoreCase))
        {
            // The Assets subfolder resolved through the bundle content paths is checked first,
            // then the bare file in the base directory; the first existing file wins, and the
            // brand's name is tried before the fallback.
            var bundled = Path.GetFullPath(ClientsV2BundleContentPaths.Resolve(
                AppContext.BaseDirectory,
                Path.Combine("Assets", iconFileName)));
            if (File.Exists(bundled))
            {
                return bundled;
            }

            var flatBundled = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, iconFileName));
            if (File.Exists(flatBundled))
            {
                return flatBundled;
            }
        }

        return null;
    }

    public static PhotinoWindow ApplyWindowIcon(PhotinoWindow window)
    {
        if (OperatingSystem.IsWindows())
        {
            // The process-level app user model id is ensured first, then the window gets the same
            // id as its notification registration id while notifications stay off.
            NativeHostPhotinoPlatformWindows.EnsureProcessAppUserModelId();
            window
                .SetNotificationsEnabled(false)
                .SetNotificationRegistrationId(WindowsAppUserModelId);
        }

        // When no icon file exists anywhere, the window is left with its default icon and still
        // returned.
        var iconPath = TryResolveWindowIconPath();
        if (iconPath is not null)
        {
            window.SetIconFile(Path.GetFullPath(iconPath));
        }

        return window;
    }

    private static string? TryResolveMacOsBundleIconPath(ClientsV2MelvotecBrand brand)
    {
        var iconFileNames = new[]
        {
            brand.MacOsBundleIconFileName,
            ClientsV2MelvotecBrand.ValnoNor.MacOsBundleIconFileName,
        }.Distinct(StringComparer.OrdinalIgnoreCase).ToArray();

        var baseDirectory = AppContext.BaseDirectory;
        // At each of up to 8 levels, the check is a Resources folder beside the current directory.
        // For example, a base of .../App.app/Contents/MacOS checks .../App.app/Contents/Resources.
        for (var ancestor = 0; ancestor < 8; ancestor++)
        {
            foreach (var iconFileName in iconFileNames)
            {
                var macosIcon = Path.GetFullPath(
                    Path.Combine(baseDirectory, "..", "Resources", iconFileName));
                if (File.Exists(macosIcon))
                {
                    return macosIcon;
                }
            }

            var parent = Directory.GetParent(baseDirectory);
            if (parent is null)
            {
                // Stops early once the filesystem root has no parent.
                break;
            }

            baseDirectory = parent.FullName;
        }

        // Fallback to Assets PNGs only: no flat base-directory check and no Distinct, so a shared
        // name is simply checked twice.
        foreach (var iconFileName in new[]
        {
            brand.DesktopPngFileName,
            ClientsV2MelvotecBrand.ValnoNor.DesktopPngFileName,
        })
        {
            var bundled = Path.GetFullPath(ClientsV2BundleContentPaths.Resolve(
                AppContext.BaseDirectory,
                Path.Combine("Assets", iconFileName)));
            if (File.Exists(bundled))
            {
                return bundled;
            }
        }

        // Null sends TryResolveWindowIconPath on to its generic icon list.
        return null;
    }
}

/// <summary>Pure policy for Windows Start Menu shortcut reconciliation (unit-testable without touching the real Programs tree).</summary>
internal static class NativeHostWindowsShortcutPolicy
{
    internal enum ShortcutAction
    {
        None = 0,
        Delete = 1,
        Repair = 2,
    }

    /// <summary>
    /// Matched as case-insensitive substrings of the file name or description, so each title also
    /// catches longer names that contain it.
    /// </summary>
    internal static readonly string[] StaleShortcutTitles =
    [
        "ValnoNor clients_v2 — Photino shell",
        "ValnoNor clients_v2 - Photino shell",
        "ValnoNor.ClientsV2.NativeHost",
        "Entity ValnoNor (clients v2 preview)",
        "Entity ValnoNor (preview)",
        "Entity ValnoNor (Desktop [testing])",
    ];

    /// <summary>MSI / Programs shortcut names shipped by WiX per variant.</summary>
    internal static readonly string[] MsiShortcutNames =
    [
        "Entity ValnoNor (Desktop)",
        "Entity ValnoNor (Desktop Preview)",
        "VelleRex",
        "VelleRex (Preview)",
    ];

    /// <summary>
    /// A shortcut anywhere under one of these Programs subfolders counts as MSI-managed.
    /// </summary>
    internal static readonly string[] MsiProgramsFolderNames =
    [
        "Entity ValnoNor Desktop",
        "Entity ValnoNor Desktop Preview",
        "VelleRex",
        "VelleRex Preview",
    ];

    /// <summary>
    /// Every shortcut under this folder is deleted, whatever its name or target.
    /// </summary>
    internal const string LegacyProgramsFolderName = "Entity ValnoNor clients v2";

    /// <summary>
    /// The order of checks matters. A stale title or legacy folder deletes before the MSI check, so
    /// an MSI-named shortcut with a stale description is still deleted. For example, a
    /// "VelleRex.lnk" that targets the exe returns None because the MSI name matches before the
    /// target check.
    /// </summary>
    internal static ShortcutAction Evaluate(
        string lnkPath,
        string fileNameWithoutExtension,
        string? target,
        string? description,
        string exePath,
        string exeName,
        string programsRoot,
        Func<string, bool>? targetIsSameMelvotecApp = null)
    {
        if (IsStaleTitle(fileNameWithoutExtension) || IsStaleTitle(description))
        {
            return ShortcutAction.Delete;
        }

        if (IsUnderProgramsSubfolder(lnkPath, programsRoot, LegacyProgramsFolderName))
        {
            return ShortcutAction.Delete;
        }

        if (IsMsiManagedShortcut(lnkPath, fileNameWithoutExtension, programsRoot))
        {
            return ShortcutAction.None;
        }

        if (TargetsNativeHostExe(target, exePath, exeName))
        {
            // With no predicate, every shortcut that targets the exe is repaired; target is
            // non-null here because TargetsNativeHostExe returned true.
            if (targetIsSameMelvotecApp is null || targetIsSameMelvotecApp(target!))
            {
                return ShortcutAction.Repair;
            }
        }

        return ShortcutAction.None;
    }

    internal static bool IsStaleTitle(string? value)
    {
        // Null, empty or whitespace values never count as stale.
        if (string.IsNullOrWhiteSpace(value))
        {
            return false;
        }

        foreach (var stale in StaleShortcutTitles)
        {
            if (value.Contains(stale, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
        }

        return false;
    }

    internal static bool IsMsiManagedShortcut(string lnkPath, string fileNameWithoutExtension, string programsRoot)
    {
        foreach (var name in MsiShortcutNames)
        {
            // Requires whole-name equality, unlike the substring test for stale titles.
            if (string.Equals(fileNameWithoutExtension, name, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
        }

        foreach (var folder in MsiProgramsFolderNames)
        {
            if (IsUnderProgramsSubfolder(lnkPath, programsRoot, folder))
            {
                return true;
            }
        }

        return false;
    }

    internal static bool IsUnderProgramsSubfolder(string lnkPath, string programsRoot, string folderName)
    {
        var folder = Path.Combine(programsRoot, folderName);
        // Both paths are normalized with GetFullPath, so relative forms or forms with ".." compare
        // by their resolved location.
        var fullPath = Path.GetFullPath(lnkPath);
        // The trailing separator keeps a sibling like "VelleRex Preview" from matching the
        // "VelleRex" folder prefix.
        var rootWithSep = Path.GetFullPath(folder) + Path.DirectorySeparatorChar;
        return fullPath.StartsWith(rootWithSep, StringComparison.OrdinalIgnoreCase);
    }

    internal static bool TargetsNativeHostExe(string? target, string exePath, string exeName)
    {
        if (string.IsNullOrEmpty(target))
        {
            return false;
        }

        // A suffix test: any target whose text ends with exeName, ignoring case, counts as the
        // native host.
        if (target.EndsWith(exeName, StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        try
        {
            // Otherwise the normalized target must equal exePath exactly; a path that GetFullPath
            // cannot handle gives false.
            return string.Equals(Path.GetFullPath(target), exePath, StringComparison.OrdinalIgnoreCase);
        }
        catch
        {
            return false;
        }
    }
}
