/*
 * Lists and opens desktop capture sources (screens, windows and cameras) and counts the live
 * previews built on them. A caller gets descriptors from List, then passes an id to OpenPreview or
 * OpenForEncode. Prepare turns the id into an FfmpegPreparedCapture, and OpenLease gets a session
 * from the shared registry under a key from LeaseKey. OpenSource then picks the camera path (which
 * retries frame rates and remembers the one that worked), the window path (native first, with an
 * FFmpeg fallback) or a single FFmpeg attempt. Camera device lists are cached for five seconds per
 * kind, and concurrent callers share one enumeration in flight. The internal delegate properties
 * replace native or FFmpeg calls when set.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using ValnoNor.ClientsV2.Media.Capture.Windows;
using ValnoNor.ClientsV2.Media.FFmpeg;
using ValnoNor.ClientsV2.Media.FFmpeg.Capture;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.Media.Capture;

/// <summary>
/// Desktop screen, window and camera sources backed by FFmpeg. Browser tab
/// capture is reported as unavailable. The synthetic video test source is
/// listed only when <see cref="SyntheticGate"/> allows it.
/// </summary>
public sealed class FfmpegCaptureCatalog : IMediaCaptureCatalog, IDisposable
{
    /// <summary>Test pattern id.</summary>
    public const string SyntheticId = "synthetic:0";
    /// <summary>
    /// Cap on previews counted in _previews, so OpenPreview rejects the ninth open one; leases from
    /// OpenForEncode are not counted.
    /// </summary>
    public const int MaxPreviews = 8;

    /// <summary>
    /// Attribute id passed to DwmGetWindowAttribute in ReadWindowState; the int it reads goes to
    /// WindowShareCheck.Classify as the cloaked value.
    /// </summary>
    private const int DwmwaCloaked = 14;
    /// <summary>
    /// Bit tested against MonitorInfoEx.Flags in ReadScreens to add " (primary)" to a display
    /// label.
    /// </summary>
    private const uint MonitorInfoPrimary = 1;

    /// <summary>
    /// Logger shared with the device enumerator, the registry, the FFmpeg log bridge and every open
    /// attempt.
    /// </summary>
    private readonly ICtLogger _logger;
    private readonly FfmpegDeviceEnumerator _devices;
    private readonly CaptureSessionRegistry _registry;
    /// <summary>
    /// Supplies the camera block checked by PrepareCamera and the screen block used by ProbeScreen
    /// on non-Windows hosts.
    /// </summary>
    private readonly CapturePermissionProbe _permissions = new();
    /// <summary>
    /// Null until BindEncoderWarmUp runs, and WarmEncoder does nothing while it is null.
    /// </summary>
    private Action? _encoderWarmUp;
    /// <summary>
    /// Defaults to SyntheticEnabled, which returns false, so the test pattern is hidden. It is read
    /// again on each List, Prepare, OpenSource and capability call, so a change takes effect at
    /// once.
    /// </summary>
    internal Func<bool> SyntheticGate { get; set; } = SyntheticEnabled;
    /// <summary>
    /// When set, OpenAttempt sends the built request here instead of to FfmpegCaptureSource.Open,
    /// and the device snapshot is not passed.
    /// </summary>
    internal Func<CaptureOpenRequest, Result<ICaptureSource, string>>? SourceOpen { get; set; }
    /// <summary>
    /// When set, it replaces all of Prepare, including the empty and length checks on the id.
    /// </summary>
    internal Func<string, Result<FfmpegPreparedCapture, string>>? PrepareOverride { get; set; }
    /// <summary>
    /// Used in place of WgcWindowCaptureSource.Open only after the OS version check and the window
    /// id parse have passed.
    /// </summary>
    internal Func<FfmpegPreparedCapture, int, Result<ICaptureSource, string>>? WindowSourceOpen { get; set; }
    /// <summary>
    /// Used only by PrepareWindow, where it also stops the native title read and gives the label
    /// "window"; ListWindows still reads the real window state.
    /// </summary>
    internal Func<nint, WindowShareState>? WindowStateOverride { get; set; }
    /// <summary>Canonical Screen Recording reason or null (host tests).</summary>
    internal Func<string?> ScreenGate { get; set; }
    /// <summary>
    /// Replaces _devices.List inside ListDevices, but its results still go through the five-second
    /// cache and the shared flight.
    /// </summary>
    internal Func<CaptureFormatKind, Result<IReadOnlyList<CaptureDeviceEntry>, string>>? DeviceList { get; set; }
    /// <summary>
    /// Time source for the device-list cache expiry.
    /// </summary>
    internal TimeProvider Clock { get; set; } = TimeProvider.System;
    /// <summary>
    /// Guards _listed and every ListedDevices slot in it.
    /// </summary>
    private readonly object _listGate = new();
    /// <summary>
    /// One cache slot per device kind, created the first time ListDevices asks for that kind.
    /// </summary>
    private readonly Dictionary<CaptureFormatKind, ListedDevices> _listed = new();
    /// <summary>
    /// Guards _previews.
    /// </summary>
    private readonly object _gate = new();
    /// <summary>
    /// Guards _cameraFormats.
    /// </summary>
    private readonly object _formatsGate = new();
    /// <summary>
    /// Maps a camera key (device id, a newline, then the description) to the frame rate that last
    /// opened it; a null value means it opened with no explicit rate.
    /// </summary>
    private readonly Dictionary<string, int?> _cameraFormats = new(StringComparer.Ordinal);
    /// <summary>
    /// Number of open previews: reserved before the open starts, given back on failure or when a
    /// PreviewCount is disposed.
    /// </summary>
    private int _previews;

    /// <summary>
    /// Gives the catalog its own session registry, which Dispose disposes.
    /// </summary>
    public FfmpegCaptureCatalog(ICtLogger logger)
        : this(logger, new CaptureSessionRegistry(logger))
    {
    }

    /// <summary>
    /// ScreenGate is set here rather than at its declaration because a field initializer cannot
    /// refer to the instance method ProbeScreen.
    /// </summary>
    internal FfmpegCaptureCatalog(ICtLogger logger, CaptureSessionRegistry registry)
    {
        _logger = logger;
        FfmpegLogBridge.Attach(logger);
        _devices = new FfmpegDeviceEnumerator(logger);
        _registry = registry;
        ScreenGate = ProbeScreen;
    }

    /// <summary>
    /// Returns four groups in a fixed order, and tabs are always unavailable. The camera check may
    /// run a device enumeration, and any failure of it is reported as missing FFmpeg binaries.
    /// </summary>
    public IReadOnlyList<CaptureGroupState> GetCapabilities()
    {
        var screenReason = ScreenReason();
        var windows = OperatingSystem.IsWindows();
        var cameras = CamerasAvailable();
        return
        [
            new() { Group = "screens", State = screenReason is null ? "available" : "unavailable", Reason = screenReason },
            new() { Group = "windows", State = windows ? "available" : "unavailable", Reason = windows ? null : "Window capture is unavailable on this OS." },
            new() { Group = "tabs", State = "unavailable", Reason = "Desktop does not capture browser tabs. Share a window instead." },
            new() { Group = "cameras", State = cameras ? "available" : "unavailable", Reason = cameras ? null : "FFmpeg binaries not present" },
        ];
    }

    /// <summary>
    /// Groups are matched by ordinal comparison. Any other group, "tabs" included, gets an empty
    /// success rather than an error.
    /// </summary>
    public Result<IReadOnlyList<CaptureSourceDescriptor>, string> List(string group)
    {
        if (string.Equals(group, "screens", StringComparison.Ordinal)) return Result<IReadOnlyList<CaptureSourceDescriptor>, string>.AsValue(ListScreens());
        if (string.Equals(group, "windows", StringComparison.Ordinal)) return Result<IReadOnlyList<CaptureSourceDescriptor>, string>.AsValue(ListWindows());
        if (string.Equals(group, "cameras", StringComparison.Ordinal)) return Result<IReadOnlyList<CaptureSourceDescriptor>, string>.AsValue(ListCameras());
        return Result<IReadOnlyList<CaptureSourceDescriptor>, string>.AsValue(Array.Empty<CaptureSourceDescriptor>());
    }

    /// <summary>
    /// Width and height are clamped, then rounded down to even: 1921 becomes 1920, 15 becomes 16,
    /// and 101 becomes 100. Screen and window ids allow up to 60 fps and others up to 30. Prepare
    /// runs before the counter is touched, so a bad id never uses up a slot. The slot is reserved
    /// under the lock before the slow open so that concurrent callers cannot pass MaxPreviews, and
    /// it is given back if the lease fails.
    /// </summary>
    public Result<ICapturePreview, string> OpenPreview(string id, int width, int height, int framesPerSecond)
    {
        width = Even(Math.Clamp(width, 16, 1920));
        height = Even(Math.Clamp(height, 16, 1080));
        framesPerSecond = Math.Clamp(framesPerSecond, 1, IsScreen(id) ? 60 : 30);
        var prepared = Prepare(id);
        if (prepared.IsError) return Result<ICapturePreview, string>.AsError(prepared.Error, prepared.DebugCode);
        lock (_gate)
        {
            if (_previews >= MaxPreviews) return Result<ICapturePreview, string>.AsError("Too many capture previews are open.");
            _previews++;
        }
        var lease = OpenLease(prepared.Value, VideoPixelFormat.Bgra, width, height, framesPerSecond);
        if (lease.IsError)
        {
            lock (_gate) _previews--;
            return Result<ICapturePreview, string>.AsError(lease.Error, lease.DebugCode);
        }
        return Result<ICapturePreview, string>.AsValue(new PreviewCount(this, new FfmpegCapturePreview(lease.Value, width, height)));
    }

    /// <summary>
    /// Only Windows probes a microphone; on other systems this always returns an error.
    /// </summary>
    public Result<CaptureAudioBuffer, string> ProbeMicrophone()
        => OperatingSystem.IsWindows()
            ? ValnoNor.ClientsV2.Media.Capture.Windows.WindowsMicrophoneProbe.Probe()
            : Result<CaptureAudioBuffer, string>.AsError("Microphone capture stays in the browser.");

    /// <summary>
    /// An empty id or one longer than 128 characters is reported as not found. The synthetic id is
    /// recognised only while SyntheticGate allows it, and it becomes a Camera capture with no
    /// Device. OpenSource and LeaseKey both use that missing Device to spot it. Other ids are sent
    /// to a handler by prefix.
    /// </summary>
    internal Result<FfmpegPreparedCapture, string> Prepare(string id)
    {
        if (PrepareOverride is { } prepared) return prepared(id);
        if (string.IsNullOrEmpty(id) || id.Length > 128) return Missing();
        if (IsSynthetic(id)) return Result<FfmpegPreparedCapture, string>.AsValue(
            new FfmpegPreparedCapture
            {
                Kind = CaptureFormatKind.Camera,
                Snapshot = Array.Empty<CaptureDeviceEntry>()
            });
        if (id.StartsWith("screen:", StringComparison.Ordinal)) return PrepareScreen(id);
        if (id.StartsWith("win:", StringComparison.Ordinal)) return PrepareWindow(id);
        if (id.StartsWith("cam:", StringComparison.Ordinal)) return PrepareCamera(id);
        return Missing();
    }

    /// <summary>
    /// Only the registry is disposed; previews still held by callers are not touched here.
    /// </summary>
    public void Dispose() => _registry.Dispose();

    internal static bool SyntheticEnabled() => false;

    /// <summary>
    /// The open is passed to the registry as a factory, and the registry decides when to call it.
    /// Sessions are shared by LeaseKey, which ignores format, width and height.
    /// </summary>
    private Result<CaptureSessionLease, string> OpenLease(FfmpegPreparedCapture prepared, VideoPixelFormat format, int width, int height, int fps)
    {
        var key = LeaseKey(prepared, format, width, height);
        return _registry.Acquire(key, () => OpenSource(prepared, format, width, height, fps));
    }

    /// <summary>
    /// Lease for native encode that does not increment the preview count; callers hold
    /// the returned lease until encode ends.
    /// </summary>
    internal Result<CaptureSessionLease, string> OpenForEncode(FfmpegPreparedCapture prepared, VideoPixelFormat format, int width, int height, int fps)
        => OpenLease(prepared, format, width, height, fps);

    /// <summary>
    /// The checks run in order. A camera with no device opens the synthetic source while the gate
    /// allows it; a camera with a device goes through the frame-rate retries; a window goes to
    /// OpenWindow. Anything else, which covers screens, gets one FFmpeg attempt whose error is
    /// mapped, and DeviceNotFound also clears the device cache.
    /// </summary>
    private Result<ICaptureSource, string> OpenSource(FfmpegPreparedCapture prepared, VideoPixelFormat format, int width, int height, int fps)
    {
        if (prepared.Device is null && prepared.Kind == CaptureFormatKind.Camera && SyntheticGate())
        {
            var request = new CaptureOpenRequest { Kind = prepared.Kind, FramesPerSecond = fps, OutputFormat = format, OutputWidth = width, OutputHeight = height };
            var synthetic = SyntheticCaptureSource.OpenLive(request, _logger);
            return synthetic.IsError ? Result<ICaptureSource, string>.AsError(synthetic.Error, synthetic.DebugCode) : Result<ICaptureSource, string>.AsValue(synthetic.Value);
        }
        if (prepared.Kind == CaptureFormatKind.Camera && prepared.Device is not null)
            return OpenCamera(prepared, format, width, height, fps);
        if (prepared.Kind == CaptureFormatKind.Window) return OpenWindow(prepared, format, width, height, fps);
        var output = OpenAttempt(prepared, format, width, height, fps, null);
        if (output.IsError)
        {
            var mapped = MapOpenError(output.Error, output.DebugCode);
            return MappedOpen(prepared, mapped, output.DebugCode);
        }
        return output;
    }

    /// <summary>Camera open with frame-rate fallback (one input per attempt).</summary>
    private Result<ICaptureSource, string> OpenCamera(FfmpegPreparedCapture prepared, VideoPixelFormat format, int width, int height, int fps)
    {
        // With a remembered rate, only that rate is tried, and as a probe: memoProbe is true
        // exactly when a memo exists. A probe that fails in a non-terminal way returns null. The
        // memo is then dropped and the full list from CameraAttempts is run without probing, which
        // never returns null, hence the null-forgiving operator. With no memo, the first run is
        // already the full list and its result is returned directly.
        var device = prepared.Device!;
        var memoKey = device.Id + "\n" + device.Description;
        int?[] attempts;
        var memoProbe = false;
        lock (_formatsGate)
        {
            if (_cameraFormats.TryGetValue(memoKey, out var memo))
            {
                attempts = [memo];
                memoProbe = _cameraFormats.ContainsKey(memoKey);
            }
            else
            {
                attempts = CameraAttempts(fps);
            }
        }

        var probed =
            RunCameraAttempts(prepared, device, memoKey, format, width, height, fps, attempts, memoProbe);
        if (probed is not null) return probed;

        lock (_formatsGate) _cameraFormats.Remove(memoKey);
        _logger.LogDebugLazy(
            () => "Dropped memoized camera rate after a non-terminal open failure.",
            dataLazy: () => new Dictionary<string, object?>
            {
                ["source"] = device.Id,
                ["framerate"] = attempts[0]?.ToString() ?? "none"
            },
            eventName: "media.ffmpeg.capture.attempt");
        return RunCameraAttempts(prepared, device, memoKey, format, width, height, fps, CameraAttempts(fps), probeOnly: false)!;
    }

    /// <summary>Walk rate attempts. <paramref name="probeOnly"/> memo tries return null on failure (caller re-probes).</summary>
    private Result<ICaptureSource, string>? RunCameraAttempts(
        FfmpegPreparedCapture prepared,
        CaptureDeviceEntry device,
        string memoKey,
        VideoPixelFormat format,
        int width,
        int height,
        int fps,
        int?[] attempts,
        bool probeOnly)
    {
        string last = "I/O error";
        var lastCode = 16212;
        var allIo = true;
        // Each attempt is timed on its own for the attempt log.
        for (var i = 0; i < attempts.Length; i++)
        {
            var stopwatch = Stopwatch.StartNew();
            var output = OpenAttempt(prepared, format, width, height, fps, attempts[i]);
            stopwatch.Stop();
            // A success stores this rate as the camera's memo, so the next open tries it first.
            if (output.IsSuccess)
            {
                LogAttempt(device.Id, i + 1, attempts[i], "opened", "", stopwatch.ElapsedMilliseconds, false);
                lock (_formatsGate) _cameraFormats[memoKey] = attempts[i];
                return output;
            }

            last = output.Error;
            lastCode = output.DebugCode;
            // A terminal failure ends the walk at once, because another frame rate cannot help.
            var terminal = IsTerminalOpenFailure(output.Error);
            // allIo stays true only while every failure so far has been an I/O error.
            if (!IsIoOpenFailure(output.Error)) allIo = false;

            // For example, with attempts [15, 30, none] all failing with "Input/output error", the
            // third failure is final with allIo still true, so the result maps to
            // CameraFormatUnsupported. A "busy" error on the first attempt is terminal and returns
            // DeviceBusy straight away.
            var finalAttempt = terminal || i == attempts.Length - 1;
            // A probe never counts a non-terminal failure as final, so the caller can run the full
            // list.
            if (probeOnly && !terminal) finalAttempt = false;
            var mapped = MapOpenError(output.Error, output.DebugCode, cameraIoExhausted: finalAttempt && allIo && !terminal);
            // The failure flag is set only on the final attempt; earlier failures are logged at
            // info level with their mapped code.
            LogAttempt(device.Id, i + 1, attempts[i], mapped, output.Error, stopwatch.ElapsedMilliseconds, finalAttempt);
            if (probeOnly && !terminal) return null;
            if (finalAttempt) return MappedOpen(prepared, mapped, lastCode);
        }

        return MappedOpen(prepared, MapOpenError(last, lastCode, allIo), lastCode);
    }

    /// <summary>
    /// Screens request output size 0. Other kinds use their prepared geometry rounded down to even,
    /// or 0 when it has no positive size. The preview size passed in reaches only the synthetic
    /// source and the preview wrapper.
    /// </summary>
    private Result<ICaptureSource, string> OpenAttempt(FfmpegPreparedCapture prepared, VideoPixelFormat format, int width, int height, int fps, int? cameraFramerate)
    {
        var request = new CaptureOpenRequest
        {
            Kind = prepared.Kind,
            Device = prepared.Device,
            Geometry = prepared.Geometry,
            FramesPerSecond = fps,
            CameraFramerate = cameraFramerate,
            OutputFormat = format,
            OutputWidth = prepared.Kind == CaptureFormatKind.Screen ? 0 : prepared.Geometry.Width > 0 ? Even(prepared.Geometry.Width) : 0,
            OutputHeight = prepared.Kind == CaptureFormatKind.Screen ? 0 : prepared.Geometry.Height > 0 ? Even(prepared.Geometry.Height) : 0,
            Display = prepared.Display,
            TitleStillMatches = prepared.TitleStillMatches
        };
        if (SourceOpen is not null) return SourceOpen(request);
        var source = FfmpegCaptureSource.Open(request, prepared.Snapshot, _logger);
        return source.IsError ? Result<ICaptureSource, string>.AsError(source.Error, source.DebugCode) : Result<ICaptureSource, string>.AsValue(source.Value);
    }

    /// <summary>
    /// Tries the requested rate, then 30, then no explicit rate, with duplicates removed in order:
    /// 15 gives [15, 30, none], and 30 gives [30, none].
    /// </summary>
    private static int?[] CameraAttempts(int requested)
    {
        var attempts = new List<int?>(3);
        Add(requested); Add(30); Add(null);
        void Add(int? value) { if (!attempts.Contains(value)) attempts.Add(value); }
        return [.. attempts];
    }

    /// <summary>
    /// Logs the elapsed time and raw error along with the mapped code. A success is logged with the
    /// code "opened".
    /// </summary>
    private void LogAttempt(string sourceId, int attempt, int? framerate, string code, string error, long elapsedMs, bool failure)
    {
        var properties = new Dictionary<string, object?> { ["source"] = sourceId, ["attempt"] = attempt, ["framerate"] = framerate?.ToString() ?? "none", ["code"] = code, ["error"] = error, ["elapsedMs"] = elapsedMs };
        if (failure) _logger.LogError(null, "Camera capture open failed.", properties, eventName: "media.ffmpeg.capture.attempt");
        else _logger.LogInfo("Camera capture open.", null, properties, eventName: "media.ffmpeg.capture.attempt");
    }

    /// <summary>
    /// Exact codes, plus any message containing "busy" or "not found" in any case.
    /// </summary>
    private static bool IsTerminalOpenFailure(string error)
        => error is "CameraAccessDenied" or "ScreenAccessDenied" or "DeviceNotFound" or "DisplayUnavailable" or "DeviceBusy" or "BackendMissing"
            || error.Contains("busy", StringComparison.OrdinalIgnoreCase)
            || error.Contains("not found", StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// The first phrase is matched with case, the second without.
    /// </summary>
    private static bool IsIoOpenFailure(string error)
        => error.Contains("I/O error", StringComparison.Ordinal)
            || error.Contains("Input/output error", StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// The screens are read again on every prepare, so an id such as "screen:1" refers to the
    /// current monitor order. The DISPLAY variable is captured for the FFmpeg request.
    /// </summary>
    private Result<FfmpegPreparedCapture, string> PrepareScreen(string id)
    {
        var block = ScreenReason();
        if (block is not null) return Result<FfmpegPreparedCapture, string>.AsError(block);
        var screen = ReadScreens().FirstOrDefault(item => item.Id == id);
        if (screen is null) return Missing();
        return Result<FfmpegPreparedCapture, string>.AsValue(new FfmpegPreparedCapture
        {
            Kind = CaptureFormatKind.Screen,
            Geometry = screen.Geometry,
            Display = Environment.GetEnvironmentVariable("DISPLAY"),
            Snapshot = Array.Empty<CaptureDeviceEntry>()
        });
    }

    /// <summary>
    /// Protected, minimized and invisible windows give WindowUnavailable; any other state that is
    /// not shareable counts as not found. The single device built from the id doubles as the whole
    /// snapshot, with the cleaned title used as both label and description.
    /// </summary>
    private Result<FfmpegPreparedCapture, string> PrepareWindow(string id)
    {
        if (!OperatingSystem.IsWindows()) return Result<FfmpegPreparedCapture, string>.AsError("Window capture is unavailable on this OS.");
        if (!TryParseWindow(id, out var hwnd)) return Missing();
        var state = WindowStateOverride is not null ? WindowStateOverride(hwnd) : ReadWindowState(hwnd);
        if (state is WindowShareState.Protected or WindowShareState.Minimized or WindowShareState.Invisible) return Result<FfmpegPreparedCapture, string>.AsError("WindowUnavailable");
        if (state != WindowShareState.Shareable) return Missing();
        var title = WindowStateOverride is null ? SanitizeLabel(ReadWindowTitle(hwnd)) : "window";
        var device = new CaptureDeviceEntry(id, title, title, true);
        return Result<FfmpegPreparedCapture, string>.AsValue(new FfmpegPreparedCapture
        {
            Kind = CaptureFormatKind.Window,
            Device = device,
            TitleStillMatches = true,
            Snapshot = [device]
        });
    }

    /// <summary>
    /// When the OS is older than the version checked or the id does not parse, the normal FFmpeg
    /// attempt is used instead. A native failure classified as Unsupported falls back the same way.
    /// Any other native failure returns WindowUnavailable with the native debug code and no
    /// fallback.
    /// </summary>
    private Result<ICaptureSource, string> OpenWindow(FfmpegPreparedCapture prepared, VideoPixelFormat format, int width, int height, int fps)
    {
        fps = Math.Clamp(fps, 1, 60);
        var source = prepared.Device?.Id ?? "win:0";
        if (!OperatingSystem.IsWindowsVersionAtLeast(10, 0, 18362)
            || prepared.Device is null || !TryParseWindow(prepared.Device.Id, out var hwnd))
        {
            LogWgcFallback(source, "unsupported");
            return OpenAttempt(prepared, format, width, height, fps, null);
        }

        var native = WindowSourceOpen is not null
            ? WindowSourceOpen(prepared, fps)
            : WgcWindowCaptureSource.Open(hwnd, fps, _logger);
        if (native.IsSuccess) return native;
        if (WgcFailure.FromCode(native.DebugCode) == WgcKind.Unsupported)
        {
            LogWgcFallback(source, "unsupported");
            return OpenAttempt(prepared, format, width, height, fps, null);
        }
        return Result<ICaptureSource, string>.AsError("WindowUnavailable", native.DebugCode);
    }

    private void LogWgcFallback(string source, string reason)
        => _logger.LogInfo("Window capture fell back to gdigrab.", data: new Dictionary<string, object?>
        {
            ["source"] = source,
            ["reason"] = reason
        }, eventName: "media.capture.wgc.fallback");

    /// <summary>
    /// When the handle is not a window, every other input stays zero or false and no further native
    /// calls are made.
    /// </summary>
    private static WindowShareState ReadWindowState(nint hwnd)
    {
        var exists = NativeCaptureMethods.IsWindow(hwnd);
        var minimized = exists && NativeCaptureMethods.IsIconic(hwnd);
        uint displayAffinity = 0;
        if (exists) NativeCaptureMethods.GetWindowDisplayAffinity(hwnd, out displayAffinity);
        var cloaked = 0;
        if (exists) NativeCaptureMethods.DwmGetWindowAttribute(hwnd, DwmwaCloaked, out cloaked, sizeof(int));
        var titleLength = exists ? WindowShareCheck.TitleLengthForClassify(NativeCaptureMethods.GetWindowTextLengthW(hwnd)) : 0;
        var visible = exists && NativeCaptureMethods.IsWindowVisible(hwnd);
        return WindowShareCheck.Classify(exists, minimized, displayAffinity, titleLength, visible, cloaked);
    }

    /// <summary>
    /// Truncates to 256 characters and turns each control character into a space, so "a\tb" becomes
    /// "a b". A title with no control characters is returned without copying.
    /// </summary>
    private static string SanitizeLabel(string title)
    {
        if (title.Length > 256) title = title[..256];
        foreach (var chr in title)
        {
            if (!char.IsControl(chr)) continue;
            var chars = title.ToCharArray();
            for (var i = 0; i < chars.Length; i++) if (char.IsControl(chars[i])) chars[i] = ' ';
            return new string(chars);
        }
        return title;
    }

    /// <summary>
    /// The permission block is checked before any enumeration. The id must match a device marked
    /// Available in the cached list, and the whole list goes with it as the snapshot for
    /// FfmpegCaptureSource.Open.
    /// </summary>
    private Result<FfmpegPreparedCapture, string> PrepareCamera(string id)
    {
        var block = _permissions.CameraBlock();
        if (block is not null) return Result<FfmpegPreparedCapture, string>.AsError(block);
        var devices = ListDevices(CaptureFormatKind.Camera);
        if (devices.IsError) return Result<FfmpegPreparedCapture, string>.AsError(MapOpenError(devices.Error, devices.DebugCode), devices.DebugCode);
        var device = devices.Value.FirstOrDefault(entry => entry.Id == id && entry.Available);
        if (device is null) return Missing();
        return Result<FfmpegPreparedCapture, string>.AsValue(new FfmpegPreparedCapture
        {
            Kind = CaptureFormatKind.Camera,
            Device = device,
            Snapshot = devices.Value
        });
    }

    /// <summary>
    /// Returns an empty list, not an error, while screen capture is blocked.
    /// </summary>
    private List<CaptureSourceDescriptor> ListScreens()
    {
        if (ScreenReason() is not null) return [];
        return ReadScreens().Select(row => new CaptureSourceDescriptor { Id = row.Id, Kind = "screen", Label = row.Label }).ToList();
    }

    /// <summary>
    /// Protected windows are listed here even though PrepareWindow rejects them with
    /// WindowUnavailable. Windows with empty titles are skipped. Each callback returns true so that
    /// enumeration goes on. Ids use uppercase hex, which TryParseWindow reads back.
    /// </summary>
    private List<CaptureSourceDescriptor> ListWindows()
    {
        if (!OperatingSystem.IsWindows()) return [];
        var found = new List<CaptureSourceDescriptor>();
        NativeCaptureMethods.EnumWindowsProc callback = (hwnd, _) =>
        {
            var state = ReadWindowState(hwnd);
            if (state is not (WindowShareState.Shareable or WindowShareState.Protected)) return true;
            var label = SanitizeLabel(ReadWindowTitle(hwnd));
            if (label.Length == 0) return true;
            var id = "win:" + hwnd.ToString("X");
            found.Add(new CaptureSourceDescriptor { Id = id, Kind = "window", Label = label });
            _logger.LogDebugLazy(() => "Listed shareable window " + hwnd.ToString("X"), dataLazy: () => new Dictionary<string, object?> { ["source"] = id }, eventName: "media.ffmpeg.capture.open");
            return true;
        };
        // KeepAlive stops the delegate from being collected while native code still calls it
        // through a function pointer.
        NativeCaptureMethods.EnumWindows(callback, 0); GC.KeepAlive(callback);
        return found;
    }

    /// <summary>
    /// The test pattern comes first when enabled. A failed device listing gives back only what has
    /// been found so far, never an error.
    /// </summary>
    private List<CaptureSourceDescriptor> ListCameras()
    {
        var found = new List<CaptureSourceDescriptor>();
        if (SyntheticGate()) found.Add(new CaptureSourceDescriptor { Id = SyntheticId, Kind = "camera", Label = "Test pattern" });
        var devices = ListDevices(CaptureFormatKind.Camera);
        if (devices.IsError) return found;
        foreach (var entry in devices.Value)
        {
            if (!entry.Available) continue;
            found.Add(new CaptureSourceDescriptor { Id = entry.Id, Kind = "camera", Label = entry.Description });
            _logger.LogDebugLazy(() => "Listed camera " + entry.Id, dataLazy: () => new Dictionary<string, object?> { ["name"] = entry.Description }, eventName: "media.ffmpeg.capture.open");
        }
        return found;
    }

    private sealed record ScreenRow(string Id, string Label, CaptureGeometry Geometry);

    /// <summary>
    /// On Windows every monitor becomes a row: ids count from 0 and labels from 1, so the first
    /// monitor is "screen:0", "Display 1". When GetMonitorInfoW fails, the row keeps a zero
    /// rectangle, 96 dpi and no device name. Elsewhere there is at most one default-geometry row
    /// for the whole screen.
    /// </summary>
    private List<ScreenRow> ReadScreens()
    {
        var found = new List<ScreenRow>();
        if (OperatingSystem.IsWindows())
        {
            NativeCaptureMethods.MonitorEnumProc callback = (monitor, _, _, _) =>
            {
                var info = new NativeCaptureMethods.MonitorInfoEx { Size = Marshal.SizeOf<NativeCaptureMethods.MonitorInfoEx>() };
                var label = "Display " + (found.Count + 1);
                int width = 0, height = 0, x = 0, y = 0, dpi = 96;
                string deviceName = "";
                if (NativeCaptureMethods.GetMonitorInfoW(monitor, ref info))
                {
                    x = info.Left;
                    y = info.Top;
                    width = Math.Max(0, info.Right - info.Left);
                    height = Math.Max(0, info.Bottom - info.Top);
                    dpi = NativeCaptureMethods.DpiFor(monitor);
                    deviceName = MonitorDeviceName(info.Name);
                    if ((info.Flags & MonitorInfoPrimary) != 0) label += " (primary)";
                }
                var logical = new CaptureGeometry(x, y, width, height);
                // The physical mode is looked up only when a device name was read; otherwise the
                // logical rectangle is used as both inputs.
                var physical = deviceName.Length > 0 ? NativeCaptureMethods.CurrentMode(deviceName) : null;
                var geometry = physical is { } mode ? ScreenCaptureRect.FromPhysical(new CaptureGeometry(mode.PositionX, mode.PositionY, mode.Width, mode.Height), logical) : ScreenCaptureRect.FromPhysical(logical, logical);
                _logger.LogDebugLazy(
                    () => "Screen capture rect " + geometry.Width + "x" + geometry.Height,
                    dataLazy: () => new Dictionary<string, object?>
                    {
                        ["logical"] = width + "x" + height,
                        ["physical"] = physical is { } pm ? pm.Width + "x" + pm.Height : "unavailable",
                        ["dpi"] = dpi,
                        ["scale"] = physical is { } scaleMode && width > 0 ? Math.Round((double)scaleMode.Width / width, 3) : 1d,
                        ["offsetX"] = geometry.OffsetX,
                        ["offsetY"] = geometry.OffsetY,
                        ["width"] = geometry.Width,
                        ["height"] = geometry.Height
                    },
                    eventName: "media.ffmpeg.capture.open");
                // found.Count is read before the add, so ids start at 0.
                found.Add(new ScreenRow("screen:" + found.Count, label, geometry));
                return true;
            };
            NativeCaptureMethods.EnumDisplayMonitors(0, 0, callback, 0); GC.KeepAlive(callback);
            return found;
        }
        if (ScreenReason() is null) found.Add(new ScreenRow("screen:0", "Entire screen", new CaptureGeometry()));
        return found;
    }

    /// <summary>
    /// Goes through ScreenGate so that host tests can replace the probe.
    /// </summary>
    private string? ScreenReason() => ScreenGate();
    /// <summary>
    /// Windows is never blocked here; other systems decide from the DISPLAY and WAYLAND_DISPLAY
    /// variables.
    /// </summary>
    private string? ProbeScreen() => OperatingSystem.IsWindows() ? null : _permissions.ScreenBlock(Environment.GetEnvironmentVariable("DISPLAY"), Environment.GetEnvironmentVariable("WAYLAND_DISPLAY"));
    /// <summary>
    /// Any successful listing counts, even an empty one.
    /// </summary>
    private bool CamerasAvailable() => ListDevices(CaptureFormatKind.Camera).IsSuccess || SyntheticGate();
    private bool IsSynthetic(string id) => SyntheticGate() && string.Equals(id, SyntheticId, StringComparison.Ordinal);
    /// <summary>
    /// Windows count as screens here, which gives them the 60 fps preview cap.
    /// </summary>
    private static bool IsScreen(string id) => id.StartsWith("screen:", StringComparison.Ordinal) || id.StartsWith("win:", StringComparison.Ordinal);
    /// <summary>
    /// The key is the device id, else the display, else the kind name. Screens are replaced by
    /// offset and width, so a monitor at 1920,0 that is 2560 wide gives "1920:0:2560". A camera
    /// with no device always gets the synthetic id. Format and size are never part of the key.
    /// </summary>
    internal static string LeaseKey(FfmpegPreparedCapture prepared, VideoPixelFormat format, int width, int height)
    {
        var sourceKey = prepared.Device?.Id ?? prepared.Display ?? prepared.Kind.ToString();
        // Geometry is part of the screen rect key only; device/window ignore layout and dimensions.
        if (prepared.Kind == CaptureFormatKind.Screen)
            sourceKey = prepared.Geometry.OffsetX + ":" + prepared.Geometry.OffsetY + ":" + prepared.Geometry.Width;
        if (prepared.Device is null && prepared.Kind == CaptureFormatKind.Camera) sourceKey = SyntheticId;
        return sourceKey;
    }
    /// <summary>
    /// Checks run in order: the debug code first, then "busy", then known codes returned as they
    /// are. An I/O error becomes CameraFormatUnsupported only when the caller says the camera
    /// attempts are exhausted, and anything else is returned unchanged.
    /// </summary>
    private static string MapOpenError(string error, int debugCode, bool cameraIoExhausted = false)
    {
        if (debugCode == 16210 && error.Contains("FFmpeg binaries not present", StringComparison.Ordinal)) return "BackendMissing";
        if (debugCode == 16210) return "NoVideoEncoder";
        if (error.Contains("busy", StringComparison.OrdinalIgnoreCase)) return "DeviceBusy";
        if (error is "CameraAccessDenied" or "ScreenAccessDenied" or "DisplayUnavailable" or "DeviceNotFound" or "CameraFormatUnsupported" or "WindowUnavailable") return error;
        if (cameraIoExhausted && IsIoOpenFailure(error)) return "CameraFormatUnsupported";
        return error;
    }
    private static Result<FfmpegPreparedCapture, string> Missing() => Result<FfmpegPreparedCapture, string>.AsError("Capture source was not found.");
    /// <summary>
    /// The handle is read as hex after "win:", so "win:1A2B" gives 0x1A2B; a zero handle is
    /// rejected.
    /// </summary>
    private static bool TryParseWindow(string id, out nint hwnd)
    {
        hwnd = 0;
        return id.StartsWith("win:", StringComparison.Ordinal) &&
               IntPtr.TryParse(id.AsSpan(4), NumberStyles.HexNumber, null, out hwnd) &&
               hwnd != 0;
    }
    /// <summary>
    /// The buffer holds length plus one UTF-16 characters at two bytes each, leaving room for the
    /// terminator. It is freed in the finally block even if the read throws.
    /// </summary>
    private static string ReadWindowTitle(nint hwnd)
    {
        var length = WindowShareCheck.TitleLengthForClassify(NativeCaptureMethods.GetWindowTextLengthW(hwnd));
        if (length <= 0) return "";
        var buffer = Marshal.AllocHGlobal((length + 1) * 2);
        try { NativeCaptureMethods.GetWindowTextW(hwnd, buffer, length + 1); return Marshal.PtrToStringUni(buffer) ?? ""; }
        finally { Marshal.FreeHGlobal(buffer); }
    }

    /// <inheritdoc />
    public void WarmEncoder() => _encoderWarmUp?.Invoke();

    /// <summary>Host wiring for encoder warm-up.</summary>
    internal void BindEncoderWarmUp(Action warmUp) => _encoderWarmUp = warmUp;

    /// <summary>
    /// While a cached value is unexpired and no flight is running, it is returned. If a flight is
    /// running, the caller blocks on its task. Otherwise the caller starts the flight and
    /// enumerates outside the lock, and any exception becomes an error result. Only a success is
    /// cached, for five seconds, but waiters receive errors too.
    /// </summary>
    private Result<IReadOnlyList<CaptureDeviceEntry>, string> ListDevices(CaptureFormatKind kind)
    {
        Task<Result<IReadOnlyList<CaptureDeviceEntry>, string>>? waiter = null;
        TaskCompletionSource<Result<IReadOnlyList<CaptureDeviceEntry>, string>>? flight = null;
        lock (_listGate)
        {
            if (!_listed.TryGetValue(kind, out var slot)) _listed[kind] = slot = new ListedDevices();
            if (slot.Value is not null && Clock.GetUtcNow() < slot.Expires && slot.Flight is null) return slot.Value;
            if (slot.Flight is not null) waiter = slot.Flight;
            else
            {
                // Continuations run asynchronously, so TrySetResult does not run waiters' code
                // inline on this thread.
                flight = new TaskCompletionSource<Result<IReadOnlyList<CaptureDeviceEntry>, string>>(TaskCreationOptions.RunContinuationsAsynchronously);
                slot.Flight = flight.Task;
            }
        }
        if (waiter is not null) return waiter.GetAwaiter().GetResult();
        Result<IReadOnlyList<CaptureDeviceEntry>, string> outcome;
        try { outcome = DeviceList is null ? _devices.List(kind) : DeviceList(kind); }
        catch (Exception exception) { outcome = Result<IReadOnlyList<CaptureDeviceEntry>, string>.AsError(exception.Message); }
        lock (_listGate)
        {
            // The slot is cleared only if it still holds this caller's flight.
            if (_listed.TryGetValue(kind, out var slot) && ReferenceEquals(slot.Flight, flight!.Task))
            {
                slot.Flight = null;
                if (outcome.IsSuccess) { slot.Value = outcome; slot.Expires = Clock.GetUtcNow().AddSeconds(5); }
            }
        }
        flight!.TrySetResult(outcome);
        return outcome;
    }

    /// <summary>
    /// Clears the cached list for one kind so the next ListDevices enumerates again; a flight
    /// already running is left alone.
    /// </summary>
    private void InvalidateListed(CaptureFormatKind kind)
    {
        lock (_listGate)
        {
            if (_listed.TryGetValue(kind, out var slot))
            {
                slot.Value = null;
                slot.Expires = default;
            }
        }
    }

    /// <summary>
    /// DeviceNotFound clears that kind's device cache, so the next prepare does not match against a
    /// stale list.
    /// </summary>
    private Result<ICaptureSource, string> MappedOpen(FfmpegPreparedCapture prepared, string mapped, int code)
    {
        if (mapped == "DeviceNotFound") InvalidateListed(prepared.Kind);
        return Result<ICaptureSource, string>.AsError(mapped, code);
    }

    /// <summary>
    /// Cache slot for one device kind: the last successful list, its expiry, and the task of any
    /// enumeration in flight.
    /// </summary>
    private sealed class ListedDevices
    {
        public Result<IReadOnlyList<CaptureDeviceEntry>, string>? Value { get; set; }
        public DateTimeOffset Expires { get; set; }
        public Task<Result<IReadOnlyList<CaptureDeviceEntry>, string>>? Flight { get; set; }
    }
    /// <summary>
    /// Odd values round down: 1081 becomes 1080.
    /// </summary>
    private static int Even(int value) => value % 2 == 0 ? value : value - 1;
    /// <summary>
    /// Reads at most 32 characters from the fixed buffer that starts at name.First, stopping at the
    /// first NUL.
    /// </summary>
    private static unsafe string MonitorDeviceName(NativeCaptureMethods.MonitorName name)
    {
        var chars = (char*)&name.First;
        var length = 0;
        while (length < 32 && chars[length] != '\0') length++;
        return length == 0 ? "" : new string(chars, 0, length);
    }
    /// <summary>
    /// The count never goes below zero.
    /// </summary>
    private void ReleasePreview() { lock (_gate) if (_previews > 0) _previews--; }

    /// <summary>
    /// Wraps a preview so that disposing it also gives its slot back to the catalog's preview
    /// count.
    /// </summary>
    private sealed class PreviewCount(FfmpegCaptureCatalog catalog, FfmpegCapturePreview inner) : ICapturePreview
    {
        private int _disposed;
        public CaptureFrame? TryRead() => inner.TryRead();
        public void Dispose()
        {
            // The interlocked exchange lets only the first Dispose through, so repeated or
            // concurrent calls release the count once.
            if (Interlocked.Exchange(ref _disposed, 1) == 1) return;
            inner.Dispose();
            catalog.ReleasePreview();
        }
    }
}
