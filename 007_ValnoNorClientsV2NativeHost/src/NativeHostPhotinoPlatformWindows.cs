using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Photino.ValnoNor;

namespace ValnoNor.ClientsV2.NativeHost;

/// <summary>Windows shell identity and foreground rights for the native host.</summary>
[SupportedOSPlatform("windows")]
internal static partial class NativeHostPhotinoPlatformWindows
{
    private const int SwRestore = 9;
    private static int _appUserModelIdSet;

    /// <summary>Sets the process AppUserModelId once, so taskbar and notifications group under the brand's id.</summary>
    public static void EnsureProcessAppUserModelId()
    {
        if (Interlocked.Exchange(ref _appUserModelIdSet, 1) == 0)
            SetCurrentProcessExplicitAppUserModelID(NativeHostWindowIcons.WindowsAppUserModelId);
    }

    /// <summary>Lets the given process take the foreground (called by the activate helper for the primary).</summary>
    public static bool TryGrantForegroundToProcess(int processId) => AllowSetForegroundWindow(processId);

    public static void Apply(PhotinoWindow? window) => EnsureProcessAppUserModelId();

    /// <summary>Restores the process's main window if minimised and asks Windows to bring it forward.</summary>
    public static bool BringToForeground(PhotinoWindow window)
    {
        var handle = Process.GetCurrentProcess().MainWindowHandle;
        if (handle == IntPtr.Zero)
            return false;

        if (IsIconic(handle))
            ShowWindow(handle, SwRestore);
        return SetForegroundWindow(handle);
    }

    [LibraryImport("shell32.dll", StringMarshalling = StringMarshalling.Utf16)]
    private static partial int SetCurrentProcessExplicitAppUserModelID(string appId);

    [LibraryImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static partial bool AllowSetForegroundWindow(int processId);

    [LibraryImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static partial bool SetForegroundWindow(IntPtr hWnd);

    [LibraryImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static partial bool IsIconic(IntPtr hWnd);

    [LibraryImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static partial bool ShowWindow(IntPtr hWnd, int command);
}
