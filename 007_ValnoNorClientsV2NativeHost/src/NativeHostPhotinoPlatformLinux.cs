using Photino.ValnoNor;

namespace ValnoNor.ClientsV2.NativeHost;

/// <summary>Linux (GTK) host settings.</summary>
internal static class NativeHostPhotinoPlatformLinux
{
    /// <summary>Linux needs nothing beyond the shared window defaults.</summary>
    public static void Apply(PhotinoWindow? window)
    {
    }

    /// <summary>
    /// X11 and Wayland window managers do not let an application take the focus, so this reports
    /// false and the caller falls back to the TopMost flash and a notification.
    /// </summary>
    public static bool BringToForeground(PhotinoWindow window) => false;
}
