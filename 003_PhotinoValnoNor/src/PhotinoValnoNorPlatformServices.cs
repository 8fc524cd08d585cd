/*
 * Applies platform-specific defaults to a Photino window by checking the running operating system
 * and passing the window to the matching Windows, macOS or Linux helper.
 */
using System;
using System.Runtime.InteropServices;

namespace Photino.ValnoNor;

public static class PhotinoValnoNorPlatformServices
{
    public static void ApplyRuntimeDefaults(PhotinoWindow window)
    {
        if (window == null)
        {
            throw new ArgumentNullException(nameof(window));
        }

        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            PhotinoValnoNorPlatformWindows.Apply(window);
            // Returning here stops the later checks from also running.
            return;
        }

        if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
        {
            PhotinoValnoNorPlatformMacOS.Apply(window);
            return;
        }

        // On any other operating system, the window is left unchanged and no error is raised.
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
        {
            PhotinoValnoNorPlatformLinux.Apply(window);
        }
    }
}
