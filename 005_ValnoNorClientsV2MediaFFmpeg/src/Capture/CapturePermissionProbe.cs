using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace ValnoNor.ClientsV2.Media.FFmpeg.Capture;

/// <summary>
/// Decides whether a screen or camera capture can possibly succeed, from the platform's own consent state, before FFmpeg is ever asked to open.
/// </summary>
/// <remarks>
/// Denial takes a specific code (<c>CameraAccessDenied</c> / <c>ScreenAccessDenied</c> / <c>DisplayUnavailable</c>) rather than a generic failure,
/// so the client can offer an "enable access" action instead of a retry. An allow or an undetermined state opens.
/// </remarks>
public sealed partial class CapturePermissionProbe
{
    private const string VideoPrefix = "/dev/video";
    private const string WindowsConsentStore =
        "HKEY_CURRENT_USER\\Software\\Microsoft\\Windows\\CurrentVersion\\CapabilityAccessManager\\ConsentStore\\webcam";
    private const string CoreGraphics = "/System/Library/Frameworks/CoreGraphics.framework/CoreGraphics";

    /// <summary>
    /// Matches an X11 display such as ":0" or ":1.0"; a host-qualified value like "host:0" does not
    /// match.
    /// </summary>
    private static readonly Regex Display = new("^:\\d+(\\.\\d+)?$", RegexOptions.Compiled | RegexOptions.CultureInvariant);

    private readonly ICapturePermissionNative? _native;

    public CapturePermissionProbe() { }

    /// <summary>Test seam only - substitutes the platform-native reader. Not part of the public surface.</summary>
    internal CapturePermissionProbe(ICapturePermissionNative native) => _native = native;

    /// <summary>
    /// The camera denial code, or <c>null</c> when the open should proceed.
    /// </summary>
    public string CameraBlock()
    {
        if (OperatingSystem.IsWindows()) return WindowsWebcamConsent(ReadWindowsConsent());
        if (OperatingSystem.IsMacOS()) return MacCameraStatus(MacStatus());
        // Linux has no camera consent store to read here, so its nodes are classified through
        // ClassifyVideoNode instead; any other platform is refused outright.
        return OperatingSystem.IsLinux() ? null : "CameraAccessDenied";
    }

    /// <summary>
    /// The screen denial code, or <c>null</c> when the screen is believed capturable. On Windows this never withholds.
    /// </summary>
    public string ScreenBlock(string display, string wayland)
    {
        // An injected reader takes precedence over the platform checks, so a test sees the same
        // result whatever operating system it runs on.
        if (_native is not null) return ScreenFromNative(_native);
        if (OperatingSystem.IsWindows()) return null;
        // The preflight is checked first, so the prompt is requested only when access is not
        // already granted.
        if (OperatingSystem.IsMacOS()) return MacScreenAllowed() || RequestScreenAccess() ? null : "ScreenAccessDenied";
        return OperatingSystem.IsLinux() ? LinuxScreen(display, wayland) : "DisplayUnavailable";
    }

    /// <summary>
    /// Classifies a V4L2 node that failed to open, from its errno - or <c>null</c> when the node itself
    /// is not a probe's business, so the caller falls back to its own device resolution.
    /// </summary>
    public static string ClassifyVideoNode(string url, int avError)
    {
        // The bound check stays explicit: indexing past the prefix of a shorter url throws.
        if (url.Length <= VideoPrefix.Length || url.StartsWith(VideoPrefix, StringComparison.Ordinal) is false)
            return null;
        // Only a digit right after the prefix counts as a node, so "/dev/videox" is left to the
        // caller.
        if (char.IsDigit(url[VideoPrefix.Length]) is false)
            return null;
        // FFmpeg reports errno values negated, so -13 and 13 classify alike.
        return LinuxVideoNode(avError < 0 ? -avError : avError);
    }

    /// <summary>Asks macOS to show its own screen recording consent prompt, at most once per process through <see cref="ScreenConsentLatch" />.</summary>
    public bool RequestScreenAccess()
    {
        // Nothing to do off macOS.
        if (OperatingSystem.IsMacOS() is false) return true;
        return ScreenConsentLatch.Process.RequestOnce(
            () => CGRequestScreenCaptureAccess() is not 0);
    }

    internal static string ScreenFromNative(ICapturePermissionNative native) =>
        ScreenFromNative(native, ScreenConsentLatch.Process);

    // At most one prompt per process; a refused or pending prompt withholds this start.
    internal static string ScreenFromNative(
        ICapturePermissionNative native,
        ScreenConsentLatch latch) =>
        native.ScreenPreflight()
        ? null
        : latch.RequestOnce(native.RequestScreenAccess)
            ? null
            : "ScreenAccessDenied";

    /// <summary>
    /// Only a recorded Deny withholds; any other or absent value proceeds.
    /// </summary>
    public static string WindowsWebcamConsent(string value) =>
        string.Equals(value, "Deny", StringComparison.OrdinalIgnoreCase) ? "CameraAccessDenied" : null;

    public static string LinuxScreen(string display, string wayland)
    {
        var hasDisplay = display is not null && Display.IsMatch(display);
        // With no usable DISPLAY, a Wayland session is refused in the same way as no display at
        // all.
        if (hasDisplay is false && string.IsNullOrEmpty(wayland) is false) return "DisplayUnavailable";
        return hasDisplay ? null : "DisplayUnavailable";
    }

    // errno values are the Linux kernel's own. EACCES (13) is a present node this user may not open; ENOENT (2) is a
    // node that does not exist. Every other errno is deliberately not translated.
    public static string LinuxVideoNode(int errno) => errno switch
    {
        13 => "CameraAccessDenied",
        2 => "DeviceNotFound",
        _ => null
    };

    /// <summary>
    /// Restricted (1) and Denied (2) withhold; NotDetermined (0) proceeds so that the open can
    /// raise the prompt.
    /// </summary>
    public static string MacCameraStatus(int status) => status is 2 or 1 ? "CameraAccessDenied" : null;

    public static string MacScreen(bool allowed) => allowed ? null : "ScreenAccessDenied";

    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    private static string ReadWindowsConsent() => Microsoft.Win32.Registry.GetValue(WindowsConsentStore, "Value", null) as string;

    // AVAuthorizationStatus: NotDetermined 0, Restricted 1, Denied 2, Authorized 3. Off macOS this reads as Authorized.
    private static int MacStatus()
    {
        // This keeps the Authorized reading off macOS, so MacCameraStatus never withholds there.
        if (OperatingSystem.IsMacOS() is false) return 3;
        var cls = objc_getClass("AVCaptureDevice");
        var sel = sel_registerName("authorizationStatusForMediaType:");
        var nsStrCls = objc_getClass("NSString");
        var strSel = sel_registerName("stringWithUTF8String:");
        var mediaType = objc_msgSend_str(nsStrCls, strSel, "vide");
        return (int)objc_msgSend_status(cls, sel, mediaType);
    }

    // CoreGraphics preflight: whether screen recording is already granted, without prompting.
    private static bool MacScreenAllowed() => OperatingSystem.IsMacOS() is false || CGPreflightScreenCaptureAccess() is not 0;

    [LibraryImport("libobjc.A.dylib", StringMarshalling = StringMarshalling.Utf8)]
    private static partial nint objc_getClass(string name);

    [LibraryImport("libobjc.A.dylib", StringMarshalling = StringMarshalling.Utf8)]
    private static partial nint sel_registerName(string name);

    [LibraryImport("libobjc.A.dylib", EntryPoint = "objc_msgSend", StringMarshalling = StringMarshalling.Utf8)]
    private static partial nint objc_msgSend_str(nint receiver, nint selector, string arg);

    [LibraryImport("libobjc.A.dylib", EntryPoint = "objc_msgSend")]
    private static partial nint objc_msgSend_status(nint receiver, nint selector, nint arg);

    [LibraryImport(CoreGraphics)]
    private static partial byte CGPreflightScreenCaptureAccess();

    [LibraryImport(CoreGraphics)]
    private static partial byte CGRequestScreenCaptureAccess();
}
