namespace Photino.ValnoNor;

/// <summary>macOS (WKWebView) window defaults.</summary>
public static class PhotinoValnoNorPlatformMacOS
{
    /// <summary>Window notifications are a Windows feature, so they start off here.</summary>
    public static void Apply(PhotinoWindow window) => window.SetNotificationsEnabled(false);
}
