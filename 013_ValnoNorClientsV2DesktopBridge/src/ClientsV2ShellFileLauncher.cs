/*
 * Opens an existing file with the operating system's default handler and returns true only when a
 * launcher process was started. Windows uses PowerShell Invoke-Item, Linux uses xdg-open and macOS
 * uses open. Any other OS, a blank or missing path, or a thrown exception yields false.
 */
using System.Diagnostics;
using System.Runtime.Versioning;

namespace ValnoNor.ClientsV2.DesktopBridge;

/// <summary>Opens files via the host shell (Windows shell, xdg-open on Linux, open on macOS).</summary>
public static class ClientsV2ShellFileLauncher
{
    [SupportedOSPlatform("windows")]
    [SupportedOSPlatform("linux")]
    [SupportedOSPlatform("macos")]
    public static bool OpenFile(string filePath)
    {
        if (string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath))
        {
            return false;
        }

        try
        {
            Process? process;
            if (OperatingSystem.IsWindows())
            {
                // Inside a PowerShell single-quoted string a quote is escaped by doubling it, and
                // PowerShell also treats the typographic single quotes as quotes; for example
                // C:\a'b.txt becomes C:\a''b.txt.
                var quoted = filePath.Replace("'", "''")
                    .Replace("\u2018", "\u2018\u2018")
                    .Replace("\u2019", "\u2019\u2019")
                    .Replace("\u201A", "\u201A\u201A")
                    .Replace("\u201B", "\u201B\u201B");
                // LiteralPath stops characters such as [ and ] being read as wildcards, and
                // CreateNoWindow keeps a console window from appearing.
                process = Process.Start(new ProcessStartInfo("powershell.exe",
                    $"-NoProfile -Command \"Invoke-Item -LiteralPath '{quoted}'\"")
                {
                    CreateNoWindow = true
                });
            }
            else if (OperatingSystem.IsLinux())
            {
                // The argument-list overload passes the path as a single argv entry.
                process = Process.Start("xdg-open", new[] { filePath });
            }
            else if (OperatingSystem.IsMacOS())
            {
                process = Process.Start("open", new[] { filePath });
            }
            else
            {
                return false;
            }

            // True means only that the launcher started; the process is not awaited, so a failure
            // to open the file is not seen here.
            return process != null;
        }
        catch
        {
            // Failures to start the launcher, such as a missing executable, are reported as false
            // instead of being thrown.
            return false;
        }
    }
}
