namespace Photino.ValnoNor;

/// <summary>Windows (WebView2) window defaults.</summary>
public static class PhotinoValnoNorPlatformWindows
{
    /// <summary>WebView2 can grant the page's browser permission requests itself, so that is on by default.</summary>
    public static void Apply(PhotinoWindow window) => window.SetGrantBrowserPermissions(true);
}
