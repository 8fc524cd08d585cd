/*
 * Converts decoded frames into packed pixel buffers in one of four output formats, either through
 * a cached native scaling context or through a managed nearest-neighbour path. Convert reads the
 * source size and pixel format from the frame, rebuilds the scaling context only when that key
 * changes, lays out destination planes in a pooled buffer and hands it to a RentedCaptureFrame
 * that returns the buffer to the pool when released. ScaleBuffer takes the managed route: Paint
 * fills bars when the content rectangle does not cover the target, then samples each output pixel
 * from the source. The static FlagsFor and FilterName overloads choose scaling settings by source
 * kind, mode and downscale ratio.
 */
using System.Buffers;
using System.Runtime.InteropServices;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.Media.FFmpeg.Capture;

internal sealed class FrameConverter : IDisposable
{
    /// <summary>
    /// Fixed at construction; only the source-side fields below change, and only when a frame's
    /// size or format differs from the cached context.
    /// </summary>
    private readonly VideoPixelFormat _format;
    private readonly int _dstWidth;
    private readonly int _dstHeight;
    private readonly int _dstPix;
    private readonly int _flags;
    /// <summary>
    /// Native scaling context owned by this instance, freed when replaced in Convert or in Dispose.
    /// </summary>
    private IntPtr _sws;
    private int _srcWidth;
    private int _srcHeight;
    private int _srcPix;
    /// <summary>
    /// Output size the current context was built for; Convert compares against it so that an
    /// automatic (even-rounded) size change also forces a rebuild.
    /// </summary>
    private int _activeWidth;
    private int _activeHeight;
    private bool _disposed;

    public FrameConverter(VideoPixelFormat format, int dstWidth, int dstHeight, int scaleFlags = 0)
    {
        _format = format;
        _dstWidth = dstWidth;
        _dstHeight = dstHeight;
        // -1 for any format PixFmt does not map, which makes every later Convert return an error
        // before scaling.
        _dstPix = PixFmt(format);
        // a caller-supplied flag set wins over the native default.
        _flags = scaleFlags > 0 ? scaleFlags : NativeConversionFlags;
    }

    internal const int NativeConversionFlags = 16386;

    public static int FlagsFor(VideoSourceKind kind) => FlagsFor(kind, VideoMode.Smooth);

    /// <summary>
    /// Ultrafast mode takes precedence over source kind; otherwise webcams and other sources get
    /// different flag sets.
    /// </summary>
    public static int FlagsFor(VideoSourceKind kind, VideoMode mode)
    {
        if (mode == VideoMode.Ultrafast)
            return 1;
        return kind == VideoSourceKind.Webcam
            ? 4
            : 279040;
    }

    /// <summary>
    /// Ultrafast downscales larger than 1.5x on either axis use a different flag set from plain
    /// Ultrafast.
    /// </summary>
    public static int FlagsFor(VideoSourceKind kind, VideoMode mode, int srcWidth, int srcHeight, int dstWidth, int dstHeight)
        => IsLargeUltrafastDownscale(mode, srcWidth, srcHeight, dstWidth, dstHeight)
            ? 2
            : FlagsFor(kind, mode);

    /// <summary>
    /// Branches in the same order as the FlagsFor overload with the same parameters, so a caller
    /// can report a name alongside the flags in use.
    /// </summary>
    public static string FilterName(VideoSourceKind kind, VideoMode mode, int srcWidth, int srcHeight, int dstWidth, int dstHeight) =>
        IsLargeUltrafastDownscale(mode, srcWidth, srcHeight, dstWidth, dstHeight)
            ? "bilinear"
            : FilterName(kind, mode);

    private static bool IsLargeUltrafastDownscale(VideoMode mode, int srcWidth, int srcHeight, int dstWidth, int dstHeight)
        => mode == VideoMode.Ultrafast && (srcWidth * 2L > dstWidth * 3L || srcHeight * 2L > dstHeight * 3L);
    public static string FilterName(VideoSourceKind kind) => FilterName(kind, VideoMode.Smooth);
    public static string FilterName(VideoSourceKind kind, VideoMode mode)
        => mode == VideoMode.Ultrafast ? "fast_bilinear" : kind == VideoSourceKind.Webcam ? "bicubic" : "lanczos";

    internal static int PixFmt(VideoPixelFormat format) => format switch
    {
        VideoPixelFormat.I420 => AvNative.av_get_pix_fmt("yuv420p"),
        VideoPixelFormat.Nv12 => AvNative.av_get_pix_fmt("nv12"),
        VideoPixelFormat.Bgra => AvNative.av_get_pix_fmt("bgra"),
        VideoPixelFormat.Bgr0 => AvNative.av_get_pix_fmt("bgr0"),
        _ => -1,
    };

    public Result<RentedCaptureFrame, string> Convert(IntPtr avframe, long ptsMicros)
    {
        // A null frame gets the same error as a disposed converter.
        if (_disposed || avframe == IntPtr.Zero) return new Result<RentedCaptureFrame, string>("Frame converter is disposed.", 16216);
        var srcWidth = MarshalRead(avframe, 104);
        var srcHeight = MarshalRead(avframe, 108);
        var srcPix = MarshalRead(avframe, 116);
        if (srcWidth <= 0 || srcHeight <= 0 || _dstPix < 0) return new Result<RentedCaptureFrame, string>("Source frame has no size.", 16214);
        // With no fixed destination size, each source axis is rounded down to even, so 1081
        // becomes 1080.
        var width = _dstWidth > 0 ? _dstWidth : Even(srcWidth);
        var height = _dstHeight > 0 ? _dstHeight : Even(srcHeight);
        // Any change in source size, source format or output size invalidates the cached context;
        // the old one is freed before its replacement is built.
        if (_sws == IntPtr.Zero || srcWidth != _srcWidth || srcHeight != _srcHeight || srcPix != _srcPix || width != _activeWidth || height != _activeHeight)
        {
            if (_sws != IntPtr.Zero) AvDeviceNative.sws_freeContext(_sws);
            _sws = AvDeviceNative.sws_getContext(srcWidth, srcHeight, srcPix, width, height, _dstPix, _flags, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            (_srcWidth, _srcHeight, _srcPix, _activeWidth, _activeHeight) = (srcWidth, srcHeight, srcPix, width, height);
        }
        // A failed sws_getContext leaves _sws zero, so the next frame retries construction rather
        // than reusing a stale context.
        if (_sws == IntPtr.Zero) return new Result<RentedCaptureFrame, string>("sws_getContext failed.", 16216);
        var bytes = ByteCount(_format, _activeWidth, _activeHeight);
        if (bytes.IsError) return new Result<RentedCaptureFrame, string>(bytes.Error, bytes.DebugCode);
        // The pool may hand back a larger array, so the exact byte count travels with the frame as
        // its Length.
        var rented = ArrayPool<byte>.Shared.Rent(bytes.Value);
        try
        {
            // The rented buffer is returned on a failed scale and on any exception; only on
            // success does ownership pass to the frame's release callback.
            if (!Scale(avframe, rented, bytes.Value))
            {
                ArrayPool<byte>.Shared.Return(rented);
                return new Result<RentedCaptureFrame, string>("sws_scale failed.", 16216);
            }
        }
        catch
        {
            ArrayPool<byte>.Shared.Return(rented);
            throw;
        }
        return new Result<RentedCaptureFrame, string>(new RentedCaptureFrame(rented, bytes.Value, _format, _activeWidth, _activeHeight, ptsMicros,
            release => ArrayPool<byte>.Shared.Return(release)));
    }

    public static Result<VideoFrameBuffer, string> ScaleBuffer(VideoFrameBuffer source, VideoPixelFormat format, int width, int height)
    {
        // Returns the same instance, not a copy, when nothing would change.
        if (source.Format == format && source.Width == width && source.Height == height) return new Result<VideoFrameBuffer, string>(source);
        var bytes = ByteCount(format, width, height);
        if (bytes.IsError) return new Result<VideoFrameBuffer, string>(bytes.Error, bytes.DebugCode);
        var sourceBytes = ByteCount(source.Format, source.Width, source.Height);
        if (sourceBytes.IsError) return new Result<VideoFrameBuffer, string>(sourceBytes.Error, sourceBytes.DebugCode);
        // Checks the source data against its own declared geometry before sampling, so indexing in
        // the Paint helpers stays within a complete frame.
        if (source.Data.Length < sourceBytes.Value || width <= 0 || height <= 0)
            return new Result<VideoFrameBuffer, string>("Video frame is too small to scale.", 16214);
        // A fresh array, not pooled, because VideoFrameBuffer has no return path.
        var data = new byte[bytes.Value];
        if (!Paint(source, data, format, width, height)) return new Result<VideoFrameBuffer, string>("Frame scale failed.", 16216);
        return new Result<VideoFrameBuffer, string>(new VideoFrameBuffer(format, width, height, data, source.PtsMicros));
    }

    public void Dispose()
    {
        // Idempotent: a second call does nothing, and _sws is cleared so nothing frees it twice.
        if (_disposed) return;
        _disposed = true;
        if (_sws != IntPtr.Zero) AvDeviceNative.sws_freeContext(_sws);
        _sws = IntPtr.Zero;
    }

    internal static Result<int, string> ByteCount(VideoPixelFormat format, int width, int height)
    {
        if (format is VideoPixelFormat.I420 or VideoPixelFormat.Nv12) return VideoFrameLayout.ExpectedBytes(format, width, height);
        if (width <= 0 || height <= 0) return new Result<int, string>("Video frame dimensions must be positive.", 16214);
        // Every format other than I420, NV12 and Yuyv is counted as 4 bytes per pixel.
        var bytesPerPixel = format == VideoPixelFormat.Yuyv ? 2 : 4;
        // Example: 40000 x 40000 x 4 overflows int and yields an error instead of a negative size.
        try { return new Result<int, string>(checked(width * height * bytesPerPixel)); }
        catch (OverflowException) { return new Result<int, string>("Video frame size overflows.", 16214); }
    }

    private unsafe bool Scale(IntPtr avframe, byte[] destination, int length)
    {
        var src = stackalloc IntPtr[4];
        var srcStride = stackalloc int[4];
        var dst = stackalloc IntPtr[4];
        var dstStride = stackalloc int[4];
        // Copies four plane pointers and four line sizes out of the frame into stack arrays that
        // sws_scale reads.
        for (var index = 0; index < 4; index++)
        {
            src[index] = Marshal.ReadIntPtr(avframe, index * IntPtr.Size);
            srcStride[index] = Marshal.ReadInt32(avframe, 64 + index * sizeof(int));
        }
        fixed (byte* output = destination)
        {
            // The buffer stays pinned for the native call; a destination too small for the layout
            // fails before anything is written.
            if (!PlaneLayout(_format, _activeWidth, _activeHeight, (IntPtr)output, length, dst, dstStride)) return false;
            // Uses the source height recorded with the context, so the full source frame is
            // converted in one slice.
            return AvDeviceNative.sws_scale(_sws, (IntPtr)src, (IntPtr)srcStride, 0, _srcHeight, (IntPtr)dst, (IntPtr)dstStride) > 0;
        }
    }

    private static unsafe bool PlaneLayout(VideoPixelFormat format, int width, int height, IntPtr start, int length, IntPtr* dst, int* stride)
    {
        // NV12 uses a full-width luma plane and one interleaved UV plane of half height. Example:
        // 1280x720 needs 921600 + 460800 = 1382400 bytes.
        if (format == VideoPixelFormat.Nv12)
        {
            var luma = width * height;
            if (luma + luma / 2 > length) return false;
            dst[0] = start;
            stride[0] = width;
            dst[1] = start + luma;
            stride[1] = width;
            return true;
        }
        // I420 uses three planes with chroma at half width and half height. Example: 1280x720
        // gives chroma planes of 230400 bytes with stride 640.
        if (format == VideoPixelFormat.I420)
        {
            var luma = width * height;
            var chroma = luma / 4;
            if (luma + chroma * 2 > length) return false;
            dst[0] = start;
            stride[0] = width;
            dst[1] = start + luma;
            stride[1] = width / 2;
            dst[2] = start + luma + chroma;
            stride[2] = width / 2;
            return true;
        }
        // Any remaining format is treated as one packed plane of 4 bytes per pixel.
        if (width * height * 4 > length) return false;
        dst[0] = start;
        stride[0] = width * 4;
        return true;
    }

    private static int MarshalRead(IntPtr frame, int offset) => Marshal.ReadInt32(frame, offset);

    private static bool Paint(VideoFrameBuffer source, byte[] dest, VideoPixelFormat format, int width, int height)
    {
        var rect = VideoDimensionPolicy.ContentRect(new VideoSize(source.Width, source.Height), new VideoSize(width, height));
        if (rect.Width <= 0 || rect.Height <= 0) return false;
        // Full means the content rectangle covers the whole target, so no bar fill is needed.
        var full = rect is { X: 0, Y: 0 } && rect.Width == width && rect.Height == height;
        // Bars are painted first and the content is drawn over them; an unsupported format fails
        // here or in the fall-through below.
        if (!full && !FillBars(dest, format, width, height)) return false;
        var src = source.Data.Span;
        if (format == VideoPixelFormat.Bgra) return PaintBgra(source, src, dest, width, rect, full);
        if (format is VideoPixelFormat.I420 or VideoPixelFormat.Nv12) return PaintYuv(source, src, dest, format, width, height, rect, full);
        return false;
    }

    /// <summary>
    /// Fills the whole target with black: opaque black for BGRA, and luma 16 with neutral chroma
    /// 128 for the YUV formats.
    /// </summary>
    internal static bool FillBars(byte[] dest, VideoPixelFormat format, int width, int height)
    {
        if (format == VideoPixelFormat.Bgra)
        {
            var pixels = width * height;
            for (var i = 0; i < pixels; i++)
            {
                var o = i * 4; dest[o] = 0; dest[o + 1] = 0; dest[o + 2] = 0; dest[o + 3] = 255;
            }
            return true;
        }
        if (format is not (VideoPixelFormat.I420 or VideoPixelFormat.Nv12)) return false;
        var luma = width * height;
        Array.Fill(dest, (byte)16, 0, luma);
        // Chroma fill runs to the end of the array, so any space past the chroma planes also
        // becomes 128.
        Array.Fill(dest, (byte)128, luma, dest.Length - luma);
        return true;
    }

    private static bool PaintBgra(VideoFrameBuffer source, ReadOnlySpan<byte> src, byte[] dest, int width, VideoContentRect rect, bool full)
    {
        var y0 = full ? 0 : rect.Y;
        var y1 = full ? rect.Height : rect.Y + rect.Height;
        var x0 = full ? 0 : rect.X;
        var x1 = full ? rect.Width : rect.X + rect.Width;
        var rw = full ? width : rect.Width;
        var rh = full ? rect.Height : rect.Height;
        for (var y = y0; y < y1; y++)
        {
            // Nearest-neighbour mapping by integer division. Example: a 1920-wide source drawn 640
            // wide maps output column offset 1 to source column 3.
            var sy = (y - y0) * source.Height / rh;
            for (var x = x0; x < x1; x++)
            {
                var sx = (x - x0) * source.Width / rw;
                // Reads BGRA directly or converts a YUV sample to RGB, so either source format can
                // feed a BGRA target.
                SampleRgb(source.Format, src, source.Width, source.Height, sx, sy, out var r, out var g, out var b);
                var o = (y * width + x) * 4;
                dest[o] = b; dest[o + 1] = g; dest[o + 2] = r; dest[o + 3] = 255;
            }
        }
        return true;
    }

    private static bool PaintYuv(VideoFrameBuffer source, ReadOnlySpan<byte> src, byte[] dest, VideoPixelFormat format, int width, int height, VideoContentRect rect, bool full)
    {
        var y0 = full ? 0 : rect.Y;
        var y1 = full ? height : rect.Y + rect.Height;
        var x0 = full ? 0 : rect.X;
        var x1 = full ? width : rect.X + rect.Width;
        var rw = full ? width : rect.Width;
        var rh = full ? height : rect.Height;
        for (var y = y0; y < y1; y++)
        {
            var sy = (y - y0) * source.Height / rh;
            for (var x = x0; x < x1; x++)
            {
                var sx = (x - x0) * source.Width / rw;
                dest[y * width + x] = SampleY(source.Format, src, source.Width, source.Height, sx, sy);
            }
        }
        // Chroma is handled as a separate pass at half resolution, with the content rectangle's
        // origin and size halved.
        var uvBase = width * height;
        var cx0 = full ? 0 : rect.X / 2;
        var cy0 = full ? 0 : rect.Y / 2;
        var crw = full ? width / 2 : rect.Width / 2;
        var crh = full ? height / 2 : rect.Height / 2;
        var scw = Math.Max(1, source.Width / 2);
        var sch = Math.Max(1, source.Height / 2);
        for (var cy = cy0; cy < cy0 + crh; cy++)
        {
            var sy = (cy - cy0) * sch / Math.Max(1, crh);
            for (var cx = cx0; cx < cx0 + crw; cx++)
            {
                var sx = (cx - cx0) * scw / Math.Max(1, crw);
                SampleChroma(source.Format, src, source.Width, source.Height, sx, sy, out var u, out var v);
                if (format == VideoPixelFormat.Nv12)
                {
                    // NV12 stores interleaved U and V pairs, so a chroma row spans width bytes and
                    // column cx starts at byte 2cx.
                    var offset = uvBase + (cy * width) + (cx * 2);
                    dest[offset] = u;
                    dest[offset + 1] = v;
                }
                else
                {
                    var chromaWidth = width / 2;
                    // I420's V plane starts after a U plane of (width/2)*(height/2) bytes.
                    var planeOffset = (width / 2) * (height / 2);
                    dest[uvBase + cy * chromaWidth + cx] = u;
                    dest[uvBase + planeOffset + cy * chromaWidth + cx] = v;
                }
            }
        }
        return true;
    }

    private static byte SampleY(VideoPixelFormat format, ReadOnlySpan<byte> src, int width, int height, int x, int y)
    {
        if (format == VideoPixelFormat.Bgra)
        {
            var offset = (y * width + x) * 4;
            // Reads beyond the source yield 0 instead of throwing.
            if (offset + 2 >= src.Length) return 0;
            // Uses the BT.601 integer RGB-to-luma formula in limited range. Example: white
            // 255,255,255 gives (56100 + 128) >> 8 = 219, plus 16 = 235.
            return ClampByte(((src[offset + 2] * 66) + (src[offset + 1] * 129) + (src[offset] * 25) + 128 >> 8) + 16);
        }
        var index = y * width + x;
        if (index >= src.Length) return 0;
        return src[index];
    }

    private static void SampleRgb(VideoPixelFormat format, ReadOnlySpan<byte> src, int width, int height, int x, int y, out byte r, out byte g, out byte b)
    {
        if (format == VideoPixelFormat.Bgra)
        {
            var offset = (y * width + x) * 4; b = offset < src.Length ? src[offset] : (byte)0; g = offset + 1 < src.Length ? src[offset + 1] : (byte)0; r = offset + 2 < src.Length ? src[offset + 2] : (byte)0; return;
        }
        var luma = SampleY(format, src, width, height, x, y);
        // Chroma coordinates are half the luma coordinates because both YUV sources subsample
        // chroma 2x2.
        SampleChroma(format, src, width, height, x / 2, y / 2, out var cb, out var cr);
        var yy = luma - 16; var u = cb - 128; var v = cr - 128;
        // Inverse of the conversion above. Example: Y 235 with neutral chroma gives (298*219 +
        // 128) >> 8 = 255 for each channel.
        r = ClampByte((298 * yy + 409 * v + 128) >> 8); g = ClampByte((298 * yy - 100 * u - 208 * v + 128) >> 8); b = ClampByte((298 * yy + 516 * u + 128) >> 8);
    }

    private static void SampleChroma(VideoPixelFormat format, ReadOnlySpan<byte> src, int width, int height, int cx, int cy, out byte u, out byte v)
    {
        // Neutral chroma is the result whenever the sample cannot be read.
        u = 128; v = 128;
        if (format == VideoPixelFormat.Bgra)
        {
            // Takes the top-left pixel of each 2x2 block, clamped to the last row and column.
            var sx = Math.Clamp(cx * 2, 0, Math.Max(0, width - 1));
            var sy = Math.Clamp(cy * 2, 0, Math.Max(0, height - 1));
            var offset = (sy * width + sx) * 4;
            if (offset + 2 >= src.Length) return;
            int b = src[offset], g = src[offset + 1], r = src[offset + 2];
            u = ClampByte(((-38 * r - 74 * g + 112 * b + 128) >> 8) + 128);
            v = ClampByte(((112 * r - 94 * g - 18 * b + 128) >> 8) + 128);
            return;
        }
        // Frames under 2 pixels on either axis have no chroma plane layout, so neutral chroma is
        // returned.
        if (width < 2 || height < 2) return;
        var luma = width * height;
        if (format == VideoPixelFormat.Nv12)
        {
            var offset = luma + (cy * width) + (cx * 2);
            if (offset + 1 >= src.Length) return;
            u = src[offset]; v = src[offset + 1];
            return;
        }
        var chromaWidth = width / 2; var plane = chromaWidth * (height / 2); var index = cy * chromaWidth + cx;
        if (luma + index < src.Length) u = src[luma + index];
        if (luma + plane + index < src.Length) v = src[luma + plane + index];
    }

    private static int Even(int value)
    {
        // Clears the low bit and never returns less than 2. Example: 1 becomes 0 and is then
        // raised to 2.
        var even = value - (value & 1);
        return even < 2 ? 2 : even;
    }

    private static byte ClampByte(int value) => value < 0 ? (byte)0 : value > 255 ? (byte)255 : (byte)value;
}
