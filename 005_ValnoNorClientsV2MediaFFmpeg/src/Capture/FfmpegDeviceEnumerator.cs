/*
 * Lists capture devices for a format kind through FFmpeg, either by asking the input format for
 * its device list or by opening the format with list_devices set and parsing the log lines it
 * emits. The second path is used when the table row does not list devices or when the native list
 * call fails. Both paths cap results at MaxEntries, drop empty, overlong or control-character
 * names, can filter to cameras, and mark names CaptureUrlBuilder rejects as unavailable with an
 * empty URL token. Each device and a summary with elapsed time are logged.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.Media.FFmpeg.Capture;

public sealed class FfmpegDeviceEnumerator
{
    /// <summary>
    /// Bounds shared by both listing paths; names longer than MaxNameChars are dropped, counted in
    /// bytes when read from native memory and in characters when parsed from the log.
    /// </summary>
    public const int MaxEntries = 32;
    public const int MaxNameChars = 256;
    private readonly ICtLogger _logger;

    public FfmpegDeviceEnumerator(ICtLogger logger) => _logger = logger;
    /// <summary>
    /// A missing format is a successful false; only absent or unloadable binaries give an error.
    /// </summary>
    public static Result<bool, string> InputFormatPresent(string formatName)
    {
        if (!FfmpegNativeLibrary.CaptureAvailable) return new("FFmpeg binaries not present", 16210);
        try
        {
            FfmpegNativeLibrary.Register();
            AvDeviceNative.avdevice_register_all();
            return new(AvDeviceNative.av_find_input_format(formatName) != 0);
        }
        catch (Exception error) when (error is DllNotFoundException or BadImageFormatException or EntryPointNotFoundException)
        { return new(error.Message, 16210); }
    }

    public Result<IReadOnlyList<CaptureDeviceEntry>, string> List(CaptureFormatKind kind)
    {
        var row = CaptureFormatTable.Row(kind);
        // This check runs before the binary check, so a kind with no format name returns an empty
        // list even without FFmpeg.
        if (row.FormatName is null) return new([]);
        if (!FfmpegNativeLibrary.CaptureAvailable) return new("FFmpeg binaries not present", 16210);
        long started = Stopwatch.GetTimestamp();
        try
        {
            FfmpegNativeLibrary.Register();
            AvDeviceNative.avdevice_register_all();
            nint format = AvDeviceNative.av_find_input_format(row.FormatName);
            if (format == 0) return new("Input format is not in this FFmpeg build: " + row.FormatName, 16212);
            bool cameras = kind == CaptureFormatKind.Camera;
            var entries = row.ListsDevices ? ListDevices(format, row.FormatName, cameras) : ListFromLog(format, row.FormatName, cameras);
            foreach (var entry in entries)
            {
                _logger.LogDebugLazy(
                    () => "Capture device " + entry.Id,
                    null,
                    () => new Dictionary<string, object?> { ["name"] = entry.UrlToken, ["available"] = entry.Available },
                    "media.ffmpeg.capture.device");
            }
            LogEnumerated(row.FormatName, entries.Count, started);
            return new(entries);
        }
        catch (Exception error) when (error is DllNotFoundException or BadImageFormatException or EntryPointNotFoundException)
        { return new(error.Message, 16210); }
    }

    private void LogEnumerated(string format, int count, long started) => _logger.LogInfo(
        "Capture devices enumerated",
        null,
        new Dictionary<string, object?> { ["format"] = format, ["count"] = count, ["elapsedMs"] = (long)Stopwatch.GetElapsedTime(started).TotalMilliseconds },
        "media.ffmpeg.capture.enumerated");

    /// <summary>
    /// Ids come from positions in the native list, so skipped entries leave gaps such as cam:0 and
    /// cam:2. The finally frees the list on every exit, including the fallback to log parsing.
    /// </summary>
    private IReadOnlyList<CaptureDeviceEntry> ListDevices(nint format, string formatName, bool cameras)
    {
        nint list = 0;
        try
        {
            if (AvDeviceNative.avdevice_list_input_sources(format, null, 0, ref list) < 0 || list == 0) return ListFromLog(format, formatName, cameras);
            int count = Math.Min(MaxEntries, Marshal.ReadInt32(list, 8));
            nint entries = Marshal.ReadIntPtr(list, 0);
            var result = new List<CaptureDeviceEntry>(Math.Max(0, count));
            // Counts repeats of each usable name: the first occurrence gets no duplicate number,
            // the second gets 1 and the third gets 2. Names that are not usable are never counted.
            var seen = new Dictionary<string, int>(StringComparer.Ordinal);
            for (int index = 0; index < count; index++)
            {
                nint pointer = Marshal.ReadIntPtr(entries, index * IntPtr.Size);
                if (pointer == 0) continue;
                string name = ReadUtf8(Marshal.ReadIntPtr(pointer, 0));
                string description = ReadUtf8(Marshal.ReadIntPtr(pointer, 8));
                if (name.Length == 0 || name.Length > MaxNameChars || HasControl(name)) continue;
                if (cameras && !IncludeCamera(pointer))
                {
                    int skipped = index;
                    string label = description.Length == 0 ? name : description;
                    _logger.LogDebugLazy(
                        () => "Skipped capture device " + skipped,
                        null,
                        () => new Dictionary<string, object?> { ["name"] = label, ["reason"] = "no-video" },
                        "media.ffmpeg.capture.device.skip");
                    continue;
                }
                bool unsafeName = CaptureUrlBuilder.IsUnsafeToken(name);
                int? duplicate = null;
                if (!unsafeName)
                {
                    if (seen.TryGetValue(name, out int prior)) { duplicate = prior + 1; seen[name] = duplicate.Value; }
                    else seen[name] = 0;
                }
                // An unusable name survives only as the display label, with an empty URL token,
                // availability false and a reason.
                result.Add(new("cam:" + index, unsafeName ? "" : name, description.Length == 0 ? name : description, !unsafeName, unsafeName ? "Device name is not usable." : null, duplicate));
            }
            return result;
        }
        finally { if (list != 0) AvDeviceNative.avdevice_free_list_devices(ref list); }
    }

    /// <summary>
    /// Copies up to 8 media type values into a stack buffer for CameraListFilter, and a zero count
    /// or null array is judged with an empty list. When the filter rejects an entry that had more
    /// than 8 types, the entry is kept anyway, since the types past the eighth were never checked.
    /// </summary>
    private static bool IncludeCamera(nint info)
    {
        int count = Marshal.ReadInt32(info, 24);
        if (count <= 0) return CameraListFilter.Keep(0, []);
        nint types = Marshal.ReadIntPtr(info, 16);
        if (types == 0) return CameraListFilter.Keep(0, []);
        int slots = Math.Min(count, 8);
        Span<int> buffer = stackalloc int[8];
        for (int index = 0; index < slots; index++)
            buffer[index] = Marshal.ReadInt32(types, index * sizeof(int));
        bool keep = CameraListFilter.Keep(slots, buffer[..slots]);
        return !keep && count > slots ? true : keep;
    }

    /// <summary>
    /// Opens the format with an empty URL and list_devices set while capturing the log, ignores the
    /// open result and closes any context created. Every id gets the cam: prefix, whatever the
    /// kind.
    /// </summary>
    private static IReadOnlyList<CaptureDeviceEntry> ListFromLog(nint format, string formatName, bool cameras) =>
        ParseLog(CaptureLogSink.Capture(() =>
        {
            nint context = 0, dictionary = 0;
            try
            {
                AvNative.av_dict_set(ref dictionary, "list_devices", "1", 0);
                AvDeviceNative.avformat_open_input(ref context, "", format, ref dictionary);
            }
            finally { if (context != 0) AvDeviceNative.avformat_close_input(ref context); AvNative.av_dict_free(ref dictionary); }
        }), "cam:", cameras);

    /// <summary>
    /// Uses the text after the last "] [" when there is one, so "[input @ 1] [0] Cam" becomes "[0]
    /// Cam", giving index 0 and name "Cam". Lines that are empty, longer than 512 characters or do
    /// not start with a bracketed integer are skipped.
    /// </summary>
    internal static IReadOnlyList<CaptureDeviceEntry> ParseLog(IReadOnlyList<string> lines, string idPrefix, bool cameras = false)
    {
        var result = new List<CaptureDeviceEntry>(MaxEntries);
        foreach (string raw in lines)
        {
            if (result.Count >= MaxEntries) break;
            if (raw.Length == 0 || raw.Length > 512) continue;
            int prefix = raw.LastIndexOf("] [", StringComparison.Ordinal);
            string value = prefix < 0 ? raw : raw[(prefix + 2)..];
            if (value.Length < 4 || value[0] != '[') continue;
            int close = value.IndexOf(']');
            // At least two characters must follow ']', so "[0]x" is skipped.
            if (close <= 1 || close + 2 >= value.Length || !int.TryParse(value.AsSpan(1, close - 1), out int index)) continue;
            string name = value[(close + 1)..].Trim();
            if (name.Length == 0 || name.Length > MaxNameChars || HasControl(name)) continue;
            // The camera filter here sees only the raw log line, with no media type list.
            if (cameras && !CameraListFilter.Keep(0, ReadOnlySpan<int>.Empty, raw)) continue;
            bool unsafeName = CaptureUrlBuilder.IsUnsafeToken(name);
            result.Add(new(idPrefix + index, unsafeName ? "" : name, name, !unsafeName, unsafeName ? "Device name is not usable." : null));
        }
        return result;
    }

    /// <summary>
    /// Stops scanning once the length passes MaxNameChars, so a long string costs at most
    /// MaxNameChars + 2 byte reads. An empty or overlong string reads as empty, which callers then
    /// drop.
    /// </summary>
    private static string ReadUtf8(nint pointer)
    {
        if (pointer == 0) return "";
        int length = 0;
        while (length <= MaxNameChars + 1 && Marshal.ReadByte(pointer, length) != 0) length++;
        if (length == 0 || length > MaxNameChars) return "";
        var bytes = new byte[length];
        Marshal.Copy(pointer, bytes, 0, length);
        return Encoding.UTF8.GetString(bytes);
    }
    private static bool HasControl(string value) { foreach (char c in value) if (char.IsControl(c)) return true; return false; }
}
