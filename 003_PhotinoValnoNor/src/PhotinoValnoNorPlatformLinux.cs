namespace Photino.ValnoNor;

/// <summary>Linux (WebKitGTK) window defaults.</summary>
public static class PhotinoValnoNorPlatformLinux
{
    /// <summary>Window notifications are a Windows feature, so they start off here.</summary>
    public static void Apply(PhotinoWindow window) => window.SetNotificationsEnabled(false);
}
