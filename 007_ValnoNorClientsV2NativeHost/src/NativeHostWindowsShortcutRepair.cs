/*
 * Walks every .lnk file under the per-user and the all-users Start Menu Programs folders, opens
 * each through the WScript.Shell COM object, and asks the policy class what to do with it. Delete
 * removes the file. Repair points it at the running executable and its folder unless it already
 * targets that path. Any other outcome leaves the file as it is. Each changed shortcut is logged,
 * and a failure on one shortcut is logged without stopping the scan.
 */
using System.Runtime.Versioning;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.NativeHost;

/// <summary>
/// Reconciles the user's and the machine's Start Menu Programs shortcuts that point at this
/// executable, as <see cref="NativeHostWindowsShortcutPolicy.Evaluate"/> decides: stale ones are
/// deleted, the ones to repair are pointed at the running executable.
/// </summary>
[SupportedOSPlatform("windows")]
internal static class NativeHostWindowsShortcutRepair
{
    public static void RepairStaleShortcuts(ICtLogger logger)
    {
        var exePath = Environment.ProcessPath;
        // Without a process path there is no target to compare against, so nothing is scanned.
        if (string.IsNullOrEmpty(exePath))
            return;

        var exeName = Path.GetFileName(exePath);
        var shellType = Type.GetTypeFromProgID("WScript.Shell");
        // Returns quietly when the WScript.Shell ProgID is not registered.
        if (shellType is null)
            return;

        dynamic shell = Activator.CreateInstance(shellType)!;
        foreach (var folder in new[] { Environment.SpecialFolder.Programs, Environment.SpecialFolder.CommonPrograms })
        {
            var programsRoot = Environment.GetFolderPath(folder);
            // A Programs folder that does not exist is skipped.
            if (!Directory.Exists(programsRoot))
                continue;

            foreach (var lnkPath in Directory.EnumerateFiles(programsRoot, "*.lnk", SearchOption.AllDirectories))
            {
                try
                {
                    dynamic shortcut = shell.CreateShortcut(lnkPath);
                    string? target = shortcut.TargetPath;
                    string? description = shortcut.Description;
                    var action = NativeHostWindowsShortcutPolicy.Evaluate(
                        lnkPath,
                        Path.GetFileNameWithoutExtension(lnkPath),
                        target,
                        description,
                        exePath,
                        exeName,
                        programsRoot);
                    // The target check for Repair ignores case, so a target that differs from
                    // exePath only in letter case is not rewritten.
                    if (action == NativeHostWindowsShortcutPolicy.ShortcutAction.Delete)
                    {
                        File.Delete(lnkPath);
                    }
                    else if (action == NativeHostWindowsShortcutPolicy.ShortcutAction.Repair
                             && !string.Equals(target, exePath, StringComparison.OrdinalIgnoreCase))
                    {
                        shortcut.TargetPath = exePath;
                        shortcut.WorkingDirectory = Path.GetDirectoryName(exePath);
                        shortcut.Save();
                    }
                    else
                    {
                        // Skips the log entry below for shortcuts that were left unchanged.
                        continue;
                    }

                    logger.LogInfo("Start Menu shortcut reconciled", null, new Dictionary<string, object?>
                    {
                        ["action"] = action.ToString(),
                        ["shortcut"] = Path.GetFileName(lnkPath),
                    }, "clientsv2.native.shortcut.repair");
                }
                catch (Exception ex)
                {
                    // Any exception while reading, deleting or saving one shortcut is logged with
                    // its file name, and the loop moves on to the next file.
                    logger.LogError(ex, "Start Menu shortcut repair failed", new Dictionary<string, object?>
                    {
                        ["shortcut"] = Path.GetFileName(lnkPath),
                    }, "clientsv2.native.shortcut.repair.failed");
                }
            }
        }
    }
}
