/*
 * Chains two Photino setters so that browser permissions are granted and media streaming is
 * enabled on the window; both values are constants set to true.
 */
using Photino.ValnoNor;

namespace ValnoNor.ClientsV2.NativeHost;

/// <summary>Grant browser-level media permissions so getUserMedia works in WebView2/WebKit.</summary>
internal static class NativeHostWebViewPermissions
{
    internal const bool GrantBrowserPermissions = true;
    internal const bool MediaStreamEnabled = true;

    public static void Apply(PhotinoWindow window) =>
        window.SetGrantBrowserPermissions(GrantBrowserPermissions)
            .SetMediaStreamEnabled(MediaStreamEnabled);
}
