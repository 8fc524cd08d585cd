/*
 * Turns a capture target's preset options and an open request into the FFmpeg string options for
 * that capture, then checks the whole list before returning it. Target options pass through first,
 * and list_options is dropped unless a camera request asked for it. The request kind then adds
 * options: sizing, framerate, buffer size and list_options for a camera, or framerate and mouse
 * drawing for a screen or window. Every resulting option, whether it came from the target or was
 * added here, must use an allow-listed key and a value of 1 to 32 characters with no control
 * characters, or the build fails with one error.
 */
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.Media.FFmpeg.Capture;

/// <summary>
/// Builds the FFmpeg string options a capture source opens with. Only keys from the closed allow-list below, each with a
/// non-empty, bounded and control-free value, ever leave this builder.
/// </summary>
public static class CaptureOptionBuilder
{
    public const string VideoSize = "video_size";
    public const string Framerate = "framerate";
    public const string PixelFormat = "pixel_format";
    public const string InputFormat = "input_format";
    public const string RtBufSize = "rtbufsize";
    public const string CaptureCursor = "capture_cursor";
    public const string DrawMouse = "draw_mouse";
    public const string OffsetX = "offset_x";
    public const string OffsetY = "offset_y";
    public const string VideoDeviceNumber = "video_device_number";
    public const string ListDevices = "list_devices";
    public const string ListOptions = "list_options";

    /// <summary>
    /// An empty value, or one longer than this many characters, makes Build fail.
    /// </summary>
    private const int OptionValueMaximum = 32;

    /// <summary>
    /// Ordinal comparison makes key matching case-sensitive, so "Framerate" is not accepted for
    /// "framerate".
    /// </summary>
    private static readonly HashSet<string> Keys = new(StringComparer.Ordinal)
    {
        VideoSize, Framerate, PixelFormat, InputFormat, RtBufSize, CaptureCursor,
        DrawMouse, OffsetX, OffsetY, VideoDeviceNumber, ListDevices, ListOptions
    };

    public static bool IsKnownKey(string key) => Keys.Contains(key);

    /// <summary>Assembles the options for the target and request, or an error when any option is not a known key with a bounded, control-free value.</summary>
    public static Result<IReadOnlyList<CaptureOption>, string> Build(
        CaptureOpenRequest request,
        CaptureTarget target)
    {
        // Only a camera request that asks for it keeps list_options, so a screen or window
        // target's own list_options is dropped here.
        var includeListOptions = request.IncludeListOptions && request.Kind == CaptureFormatKind.Camera;
        var options = new List<CaptureOption>(target.Options.Count + 3);
        foreach (var option in target.Options)
            if (option.Key != ListOptions || includeListOptions)
                options.Add(option);

        switch (request.Kind)
        {
            case CaptureFormatKind.Camera:
                // Clearing the low bit rounds each dimension down to even, so 641x481 becomes
                // 640x480. A zero or negative result leaves video_size out.
                var width = request.OutputWidth & ~1;
                var height = request.OutputHeight & ~1;
                if (width > 0 && height > 0)
                    options.Add(new CaptureOption(VideoSize,
                        $"{width.ToString()}x{height.ToString()}"));
                if (request.CameraFramerate is { } framerate and > 0)
                    options.Add(new CaptureOption(Framerate, framerate.ToString()));
                options.Add(new CaptureOption(RtBufSize, "100M"));
                // This is skipped when the target already supplied list_options, so the key
                // appears only once.
                if (includeListOptions && options.Exists(option => option.Key == ListOptions) is false)
                    options.Add(new CaptureOption(ListOptions, "true"));
                break;

            // The framerate is clamped into 1..60, so a request of 0 sends 1 and a request of 120
            // sends 60.
            case CaptureFormatKind.Screen or CaptureFormatKind.Window:
                options.Add(new CaptureOption(Framerate,
                    Math.Clamp(request.FramesPerSecond, 1, 60).ToString()));
                options.Add(new CaptureOption(DrawMouse, "1"));
                // capture_cursor is deliberately not added.
                break;
        }

        // Target-supplied options are checked too, so a single unknown key or over-long value
        // rejects the whole list instead of being dropped.
        foreach (var option in options)
            if (IsKnownKey(option.Key) is false
                || option.Value.Length is 0 or > OptionValueMaximum
                || HasControl(option.Value))
                return new Result<IReadOnlyList<CaptureOption>, string>(
                    "Capture option is not from the builder.", 16214);

        return new Result<IReadOnlyList<CaptureOption>, string>(options);
    }

    public static CaptureOption ListDevicesOption() => new(ListDevices, "1");

    public static CaptureOption ListOptionsOption() => new(ListOptions, "true");

    /// <summary>No control character in a value.</summary>
    private static bool HasControl(string value) =>
        value.Any(character => char.IsControl(character));
}
