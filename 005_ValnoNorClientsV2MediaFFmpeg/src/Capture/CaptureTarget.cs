using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.Media.FFmpeg.Capture;

/// <summary>
/// One <c>-f &lt;format&gt; -i &lt;url&gt;</c> invocation together with the options that go with the input.
/// </summary>
public sealed record CaptureTarget(
    string FormatName,
    string Url,
    IReadOnlyList<CaptureOption> Options);

/// <summary>
/// Turns a <see cref="CaptureOpenRequest"/> plus the snapshot of enumerated devices into the one input URL and
/// option set used to open the capture.
/// </summary>
public static class CaptureUrlBuilder
{
    /// <summary>
    /// Accepts only /dev/video followed by one to three digits, so a path like /dev/video0/../x or
    /// /dev/video1234 is refused.
    /// </summary>
    private static readonly Regex VideoNode = new(
        "^/dev/video\\d{1,3}$", RegexOptions.Compiled | RegexOptions.CultureInvariant);
    /// <summary>
    /// Accepts only a local display such as :0 or :1.2; a host part before the colon never matches.
    /// </summary>
    private static readonly Regex Display = new(
        "^:\\d+(\\.\\d+)?$", RegexOptions.Compiled | RegexOptions.CultureInvariant);

    /// <summary>
    /// <c>true</c> when a device name or url is empty, longer than 256 characters, or contains a quote, <c>:</c>,
    /// <c>=</c> or a control character.
    /// </summary>
    public static bool IsUnsafeToken(string? token)
    {
        // Null, empty and anything over 256 characters count as unsafe before any character is
        // looked at.
        if (string.IsNullOrEmpty(token) || token.Length > 256)
            return true;
        // Quote, colon and equals are rejected because the dshow and avfoundation urls use them as
        // separators.
        foreach (var character in token)
            if (character == '"' || character == ':' || character == '=' || char.IsControl(character))
                return true;
        return false;
    }

    /// <summary>
    /// Builds the target for <paramref name="request"/>, re-checking it against the snapshot it must be drawn from.
    /// </summary>
    public static Result<CaptureTarget, string> Build(
        CaptureOpenRequest request,
        IReadOnlyCollection<CaptureDeviceEntry> snapshot)
    {
        var format = CaptureFormatTable.Row(request.Kind);
        if (format.FormatName is null)
            return new Result<CaptureTarget, string>(
                "Capture kind is unavailable on this OS.", AppErrorCode.ApplicationError);
        // Screen and window capture through gdigrab, and screen capture through x11grab, carry no
        // enumerated device, so they return before the snapshot check.
        if (request.Kind == CaptureFormatKind.Screen && format.FormatName == "gdigrab")
            return GdiScreen(request, format.FormatName);
        if (request.Kind == CaptureFormatKind.Window && format.FormatName == "gdigrab")
            return GdiWindow(request, format.FormatName);
        if (request.Kind == CaptureFormatKind.Screen && format.FormatName == "x11grab")
            return X11(request, format.FormatName);
        // The request's device must still appear as available in the snapshot by id; a device
        // picked from an older enumeration is refused here.
        if (request.Device is null || !snapshot.Any(entry => entry.Id == request.Device.Id && entry.Available))
            return new Result<CaptureTarget, string>(
                "Capture source is not in the enumeration snapshot.", AppErrorCode.ApplicationError);

        var device = request.Device;
        // The request's own copy is checked again, since the snapshot match compares only the id.
        if (!device.Available || IsUnsafeToken(device.UrlToken))
            return new Result<CaptureTarget, string>(
                device.UnavailableReason ?? "Capture source name is not usable.",
                AppErrorCode.ApplicationError);
        // A v4l2 url is only accepted when the enumerated token is a /dev/videoN node.
        var deviceUrl = format.FormatName switch
        {
            "dshow" => $"video={device.UrlToken}",
            "avfoundation" => $"{device.UrlToken}:none",
            "v4l2" when VideoNode.IsMatch(device.UrlToken) => device.UrlToken,
            _ => "",
        };
        // An empty url means the format has no url rule here, or the v4l2 token is not a device
        // node.
        if (deviceUrl.Length == 0)
            return new Result<CaptureTarget, string>(
                "Capture URL is not an enumerated device node.", AppErrorCode.ApplicationError);

        var options = new List<CaptureOption>();
        // The device number is passed only for dshow, where names can repeat across devices.
        if (format.FormatName == "dshow" && device.DeviceNumber is { } number)
            options.Add(new CaptureOption("video_device_number", number.ToString()));
        return new Result<CaptureTarget, string>(new CaptureTarget(
            format.FormatName,
            deviceUrl,
            options));
    }

    /// <summary>
    /// Captures the desktop region given by the request's monitor rectangle.
    /// </summary>
    private static Result<CaptureTarget, string> GdiScreen(CaptureOpenRequest request, string format)
    {
        var geometry = request.Geometry;
        // A zero or negative size means no monitor rectangle was given; the offsets may be
        // negative on multi-monitor layouts.
        if (geometry.Width <= 0 || geometry.Height <= 0)
            return new Result<CaptureTarget, string>(
                "Screen capture needs a monitor rectangle.", AppErrorCode.ApplicationError);
        var options = new[]
        {
            // gdigrab takes the origin here and the size separately.
            new CaptureOption("offset_x", geometry.OffsetX.ToString(CultureInfo.InvariantCulture)),
            new CaptureOption("offset_y", geometry.OffsetY.ToString(CultureInfo.InvariantCulture)),
            new CaptureOption("video_size",
                $"{geometry.Width.ToString(CultureInfo.InvariantCulture)}x{geometry.Height.ToString(CultureInfo.InvariantCulture)}"),
        };
        return new Result<CaptureTarget, string>(
            new CaptureTarget(format, "desktop", options));
    }

    /// <summary>
    /// Captures the window whose handle is carried in the request's device id.
    /// </summary>
    private static Result<CaptureTarget, string> GdiWindow(CaptureOpenRequest request, string format)
    {
        // The window handle comes from the id rather than the snapshot, so it is not checked
        // against enumeration.
        if (request.Device is null || !TryParseWindowId(request.Device.Id, out var hwnd))
            return new Result<CaptureTarget, string>(
                "Window id is not usable.", AppErrorCode.ApplicationError);
        return new Result<CaptureTarget, string>(new CaptureTarget(
            format,
            $"hwnd={hwnd.ToString(CultureInfo.InvariantCulture)}",
            Array.Empty<CaptureOption>()));
    }

    /// <summary>
    /// Parses a <c>win:</c>-prefixed identifier with a hexadecimal handle back to its non-zero handle.
    /// </summary>
    private static bool TryParseWindowId(string id, out ulong hwnd)
    {
        hwnd = 0;
        if (!id.StartsWith("win:", StringComparison.Ordinal))
            return false;
        // A zero handle is refused as well, so the id "win:0" fails.
        return ulong.TryParse(id.AsSpan(4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out hwnd)
            && hwnd != 0;
    }

    private static Result<CaptureTarget, string> X11(CaptureOpenRequest request, string format)
    {
        if (request.Display is null || !Display.IsMatch(request.Display))
            return new Result<CaptureTarget, string>(
                "DISPLAY is missing or not a local X11 display.", AppErrorCode.ApplicationError);
        return new Result<CaptureTarget, string>(
            new CaptureTarget(format, request.Display, Array.Empty<CaptureOption>()));
    }
}
