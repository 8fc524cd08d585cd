/*
 * Brings the macOS app to the front by messaging the shared NSApplication. It also exposes the
 * Objective-C runtime lookups for classes, selectors and message sends, which the save-panel class
 * reuses.
 */
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Photino.ValnoNor;

namespace ValnoNor.ClientsV2.NativeHost;

/// <summary>macOS activation through the Objective-C runtime (NSApplication).</summary>
[SupportedOSPlatform("macos")]
internal static partial class NativeHostPhotinoPlatformMacOS
{
    private const string ObjC = "/usr/lib/libobjc.A.dylib";

    /// <summary>macOS needs nothing beyond the shared window defaults.</summary>
    public static void Apply(PhotinoWindow? window)
    {
    }

    /// <summary>[[NSApplication sharedApplication] activateIgnoringOtherApps:YES].</summary>
    public static bool BringToForeground(PhotinoWindow window)
    {
        var app = SendIntPtr(objc_getClass("NSApplication"), sel_registerName("sharedApplication"));
        // Without a shared application there is nothing to activate, so the method reports false.
        if (app == IntPtr.Zero)
            return false;

        // activateIgnoringOtherApps: returns nothing, so success means only that the message was
        // sent.
        SendBool(app, sel_registerName("activateIgnoringOtherApps:"), true);
        return true;
    }

    [LibraryImport(ObjC, StringMarshalling = StringMarshalling.Utf8)]
    internal static partial IntPtr objc_getClass(string name);

    [LibraryImport(ObjC, StringMarshalling = StringMarshalling.Utf8)]
    internal static partial IntPtr sel_registerName(string name);

    [LibraryImport(ObjC, EntryPoint = "objc_msgSend")]
    internal static partial IntPtr SendIntPtr(IntPtr receiver, IntPtr selector);

    /// <summary>
    /// The bool is marshalled as one byte to match Objective-C BOOL.
    /// </summary>
    [LibraryImport(ObjC, EntryPoint = "objc_msgSend")]
    internal static partial void SendBool(IntPtr receiver, IntPtr selector, [MarshalAs(UnmanagedType.U1)] bool value);
}
