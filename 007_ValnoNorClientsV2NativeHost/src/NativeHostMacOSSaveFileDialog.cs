/*
 * Shows a modal macOS save panel by sending Objective-C messages through objc_msgSend. It creates
 * the panel, sets the title, the suggested name, the start folder and the allowed extensions, runs
 * the panel modally and turns the chosen URL back into a managed string. The window argument is
 * not used. Class and selector lookups come from the runtime imports of the macOS platform class.
 */
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Photino.ValnoNor;

namespace ValnoNor.ClientsV2.NativeHost;

/// <summary>AppKit NSSavePanel through the Objective-C runtime.</summary>
[SupportedOSPlatform("macos")]
internal static partial class NativeHostMacOSSaveFileDialog
{
    private const string ObjC = "/usr/lib/libobjc.A.dylib";
    /// <summary>
    /// runModal returns this value when the user confirms; any other response is treated as a
    /// cancel.
    /// </summary>
    private const long ModalResponseOk = 1;

    /// <summary>Returns the chosen path, or null when the user cancels.</summary>
    public static string? TryShow(PhotinoWindow window, string title, string defaultPath, IReadOnlyList<(string Name, string[] Extensions)>? filters)
    {
        var panel = Send(Class("NSSavePanel"), Sel("savePanel"));
        Send(panel, Sel("setTitle:"), NsString(title));
        Send(panel, Sel("setNameFieldStringValue:"), NsString(Path.GetFileName(defaultPath)));
        var directory = Path.GetDirectoryName(defaultPath);
        // The folder is set only when defaultPath contains one, so a bare file name leaves the
        // panel's start folder unchanged.
        if (!string.IsNullOrEmpty(directory))
            Send(panel, Sel("setDirectoryURL:"), Send(Class("NSURL"), Sel("fileURLWithPath:"), NsString(directory)));

        // Filter patterns such as "*.pdf" become the allowed extensions.
        var extensions = (filters ?? []).SelectMany(f => f.Extensions)
            .Select(e => e.TrimStart('*').TrimStart('.'))
            .Where(e => e.Length > 0 && e != "*")
            .Select(NsString)
            .ToArray();
        // The extensions are passed as an NSArray built from a C array and its count. When no
        // usable extension is left, allowed types are never set on the panel.
        if (extensions.Length > 0)
            Send(panel, Sel("setAllowedFileTypes:"), SendArray(Class("NSArray"), Sel("arrayWithObjects:count:"), extensions, (nuint)extensions.Length));

        if ((long)Send(panel, Sel("runModal")) != ModalResponseOk)
            return null;

        var path = Send(Send(panel, Sel("URL")), Sel("path"));
        // The URL's path is an NSString, and UTF8String yields its C string, which is copied into
        // a managed string.
        return path == IntPtr.Zero ? null : Marshal.PtrToStringUTF8(Send(path, Sel("UTF8String")));
    }

    private static IntPtr Class(string name) => NativeHostPhotinoPlatformMacOS.objc_getClass(name);

    private static IntPtr Sel(string name) => NativeHostPhotinoPlatformMacOS.sel_registerName(name);

    private static IntPtr NsString(string value) => SendUtf8(Class("NSString"), Sel("stringWithUTF8String:"), value);

    [LibraryImport(ObjC, EntryPoint = "objc_msgSend")]
    private static partial IntPtr Send(IntPtr receiver, IntPtr selector);

    [LibraryImport(ObjC, EntryPoint = "objc_msgSend")]
    private static partial IntPtr Send(IntPtr receiver, IntPtr selector, IntPtr argument);

    [LibraryImport(ObjC, EntryPoint = "objc_msgSend", StringMarshalling = StringMarshalling.Utf8)]
    private static partial IntPtr SendUtf8(IntPtr receiver, IntPtr selector, string argument);

    /// <summary>
    /// Each argument shape sent through objc_msgSend gets its own typed overload, because the entry
    /// point must be called with the exact parameter types of the message.
    /// </summary>
    [LibraryImport(ObjC, EntryPoint = "objc_msgSend")]
    private static partial IntPtr SendArray(IntPtr receiver, IntPtr selector, [In] IntPtr[] objects, nuint count);
}
