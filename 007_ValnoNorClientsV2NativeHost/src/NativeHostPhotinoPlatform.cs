/*
 * Applies shared runtime defaults to a Photino window, then at most one OS-specific configuration
 * chosen by a runtime check; on any other OS only the shared defaults apply, and a null window is
 * passed through unchanged.
 */
using Photino.ValnoNor;

namespace ValnoNor.ClientsV2.NativeHost;

internal static class NativeHostPhotinoPlatform
{
    /// <summary>
    /// Applies Photino window defaults for the current OS (Windows / Linux / macOS).
    /// </summary>
    public static void ConfigureForCurrentOs(PhotinoWindow? window)
    {
        PhotinoValnoNorPlatformServices.ApplyRuntimeDefaults(window);

        if (OperatingSystem.IsWindows())
        {
            NativeHostPhotinoPlatformWindows.Apply(window);
            return;
        }

        if (OperatingSystem.IsMacOS())
        {
            NativeHostPhotinoPlatformMacOS.Apply(window);
            return;
        }

        if (OperatingSystem.IsLinux())
        {
            NativeHostPhotinoPlatformLinux.Apply(window);
        }
    }
}
