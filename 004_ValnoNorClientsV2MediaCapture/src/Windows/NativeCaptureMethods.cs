/*
 * Declares the native structs, callbacks and imports that window and screen capture read from.
 * These cover enumerating windows and monitors and reading window state, WinRT strings and
 * activation, and creating a Direct3D 11 device. It also adds two helpers for monitor DPI and the
 * current display mode. Struct layouts must match the native layouts byte for byte, because they
 * are passed to native code by reference or pointer.
 */
using System.Runtime.InteropServices;
using ValnoNor.ClientsV2.Media.FFmpeg.Capture;

namespace ValnoNor.ClientsV2.Media.Capture.Windows;

/// <summary>Win32, DWM, Direct3D 11 and WinRT entry points used by window and screen capture (Windows only).</summary>
internal static class NativeCaptureMethods
{
    /// <summary>
    /// The Win32 mode index meaning the mode in use now, rather than an entry from the mode list.
    /// </summary>
    private const int EnumCurrentSettings = -1;
    /// <summary>
    /// Both the struct's declared size and the value written into its Size field before the call.
    /// </summary>
    private const int DevModeBytes = 220;

    public delegate bool EnumWindowsProc(nint hwnd, nint lParam);

    public delegate bool MonitorEnumProc(nint monitor, nint hdc, nint rect, nint data);

    /// <summary>
    /// Reserves 64 bytes, room for 32 UTF-16 chars, for the monitor's device name; First only marks
    /// where those chars start.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Size = 64)]
    public struct MonitorName
    {
        public char First;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct MonitorInfoEx
    {
        /// <summary>
        /// Must hold the struct's byte size before GetMonitorInfoW is called, as the Win32
        /// convention requires.
        /// </summary>
        public int Size;
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
        public int WorkLeft;
        public int WorkTop;
        public int WorkRight;
        public int WorkBottom;
        public uint Flags;
        public MonitorName Name;
    }

    /// <summary>
    /// Only the fields read here are declared, at fixed offsets; the rest of the 220 bytes are left
    /// for the API to fill.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = DevModeBytes)]
    private struct DevMode
    {
        [FieldOffset(68)] public short Size;
        [FieldOffset(76)] public int PositionX;
        [FieldOffset(80)] public int PositionY;
        [FieldOffset(172)] public int PelsWidth;
        [FieldOffset(176)] public int PelsHeight;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct SizeInt32
    {
        public int Width;
        public int Height;
    }

    /// <summary>
    /// A 3D sub-region in texels; the right, bottom and back edges are exclusive in Direct3D 11.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Box
    {
        public uint Left;
        public uint Top;
        public uint Front;
        public uint Right;
        public uint Bottom;
        public uint Back;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct MappedSubresource
    {
        public nint Data;
        /// <summary>
        /// Bytes per mapped row, which can be more than width times bytes per pixel, so rows must
        /// be stepped by this value.
        /// </summary>
        public int RowPitch;
        public int DepthPitch;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct Texture2DDesc
    {
        public int Width;
        public int Height;
        public int MipLevels;
        public int ArraySize;
        /// <summary>
        /// SampleCount and SampleQuality stand in for the nested sample description, keeping the
        /// native field order.
        /// </summary>
        public int Format;
        public int SampleCount;
        public int SampleQuality;
        public int Usage;
        public int BindFlags;
        public int CpuAccessFlags;
        public int MiscFlags;
    }

    [DllImport("user32.dll")]
    public static extern bool EnumWindows(EnumWindowsProc callback, nint lParam);

    [DllImport("user32.dll")]
    public static extern bool EnumDisplayMonitors(nint hdc, nint clip, MonitorEnumProc callback, nint data);

    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    public static extern bool GetMonitorInfoW(nint monitor, ref MonitorInfoEx info);

    [DllImport("user32.dll")]
    public static extern bool IsWindow(nint hwnd);

    [DllImport("user32.dll")]
    public static extern bool IsIconic(nint hwnd);

    [DllImport("user32.dll")]
    public static extern bool IsWindowVisible(nint hwnd);

    [DllImport("user32.dll")]
    public static extern bool GetWindowDisplayAffinity(nint hwnd, out uint affinity);

    [DllImport("user32.dll")]
    public static extern int GetWindowTextLengthW(nint hwnd);

    [DllImport("user32.dll")]
    public static extern int GetWindowTextW(nint hwnd, nint buffer, int maxCount);

    [DllImport("dwmapi.dll")]
    public static extern int DwmGetWindowAttribute(nint hwnd, int attribute, out int value, int size);

    [DllImport("shcore.dll")]
    private static extern int GetDpiForMonitor(nint monitor, int dpiType, out uint dpiX, out uint dpiY);

    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    private static extern bool EnumDisplaySettingsW(string deviceName, int modeNumber, ref DevMode mode);

    [DllImport("combase.dll")]
    public static extern int RoInitialize(int initType);

    [DllImport("combase.dll")]
    public static extern int RoGetActivationFactory(nint activatableClassId, ref Guid iid, out nint factory);

    /// <summary>
    /// Each string created here must be freed with WindowsDeleteString once the call using it
    /// returns.
    /// </summary>
    [DllImport("combase.dll")]
    public static extern int WindowsCreateString(nint source, uint length, out nint hstring);

    [DllImport("combase.dll")]
    public static extern int WindowsDeleteString(nint hstring);

    [DllImport("d3d11.dll")]
    public static extern int D3D11CreateDevice(nint adapter, int driverType, nint software, uint flags,
        nint featureLevels, uint featureLevelCount, uint sdkVersion, out nint device, out int featureLevel,
        out nint context);

    /// <summary>
    /// Wraps a DXGI device as a WinRT graphics device, so a device from D3D11CreateDevice can be
    /// handed to WinRT capture.
    /// </summary>
    [DllImport("d3d11.dll")]
    public static extern int CreateDirect3D11DeviceFromDXGIDevice(nint dxgiDevice, out nint graphicsDevice);

    /// <summary>The monitor's effective DPI, or 96 when it cannot be read.</summary>
    public static int DpiFor(nint monitor) => GetDpiForMonitor(monitor, 0, out var dpiX, out _) == 0 ? (int)dpiX : 96;

    /// <summary>The display's current mode in physical pixels, or null when it cannot be read.</summary>
    public static DisplayMode? CurrentMode(string deviceName)
    {
        // Size is set before the call so the API knows how large a struct it was given.
        var mode = new DevMode { Size = DevModeBytes };
        // Returns null when the call fails, so callers must handle a display whose mode cannot be
        // read.
        return EnumDisplaySettingsW(deviceName, EnumCurrentSettings, ref mode)
            ? new DisplayMode(mode.PositionX, mode.PositionY, mode.PelsWidth, mode.PelsHeight)
            : null;
    }
}
