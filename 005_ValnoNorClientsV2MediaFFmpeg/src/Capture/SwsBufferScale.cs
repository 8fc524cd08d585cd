/*
 * Converts a video frame to another pixel format and size through a native swscale context,
 * fitting the image into a content rectangle of the destination. Scale validates sizes and
 * formats, then asks Ensure for a context built for the current parameters. It allocates a fresh
 * destination and runs FillBars on it when needed. ScaleInto then pins both buffers and uses Bind
 * to compute per-plane pointers and strides for the native call. The cached context is the only
 * state carried between calls, and Dispose frees it once.
 */
using System;
using System.Runtime.InteropServices;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.Media.FFmpeg.Capture;

internal sealed class SwsBufferScale : IDisposable
{
    /// <summary>
    /// Native scaler context, or zero when none exists; the seven fields below record the
    /// parameters it was built with so Ensure can decide whether to reuse it.
    /// </summary>
    nint _sws;
    int _srcW;
    int _srcH;
    int _srcPix;
    int _contentW;
    int _contentH;
    int _dstPix;
    int _flags;

    bool _disposed;

    /// <summary>
    /// When format and size already match, this returns the source buffer itself. Otherwise it
    /// returns a new buffer of exactly ByteCount bytes carrying the source's timestamp. Failures
    /// come back as Result errors, not exceptions.
    /// </summary>
    public unsafe Result<VideoFrameBuffer, string> Scale(
        VideoFrameBuffer source,
        VideoPixelFormat format,
        int width,
        int height,
        int flags)
    {
        if (_disposed)
            return new Result<VideoFrameBuffer, string>("Frame scaler is disposed.", 16216);

        if (source.Format == format && source.Width == width && source.Height == height)
            return new Result<VideoFrameBuffer, string>(source);

        Result<int, string> destinationBytes = FrameConverter.ByteCount(format, width, height);
        if (destinationBytes.IsError)
            return new Result<VideoFrameBuffer, string>(destinationBytes.Error, destinationBytes.DebugCode);
        var byteCount = destinationBytes.Value;

        Result<int, string> sourceBytes = FrameConverter.ByteCount(source.Format, source.Width, source.Height);
        if (sourceBytes.IsError)
            return new Result<VideoFrameBuffer, string>(sourceBytes.Error, sourceBytes.DebugCode);
        var sourceByteCount = sourceBytes.Value;

        // The native call needs a pinnable managed array, so memory not backed by one is rejected,
        // and the segment must hold at least one whole source frame.
        if (!MemoryMarshal.TryGetArray(source.Data, out ArraySegment<byte> segment) ||
            segment.Array is null || segment.Count < sourceByteCount ||
            width <= 0 || height <= 0)
        {
            return new Result<VideoFrameBuffer, string>("Video frame is too small to scale.", 16214);
        }

        // The scaler context is built for the rect's size, not the full output size, so the rect
        // must lie entirely inside the destination.
        VideoContentRect rect = VideoDimensionPolicy.ContentRect(
            new VideoSize(source.Width, source.Height),
            new VideoSize(width, height));

        if (rect.Width <= 0 || rect.Height <= 0 ||
            rect.X < 0 || rect.Y < 0 ||
            rect.X + rect.Width > width || rect.Y + rect.Height > height)
        {
            return new Result<VideoFrameBuffer, string>("Frame scale failed.", 16216);
        }

        int srcPix = FrameConverter.PixFmt(source.Format);
        int dstPix = FrameConverter.PixFmt(format);
        if (srcPix < 0 || dstPix < 0)
            return new Result<VideoFrameBuffer, string>("Video frame format cannot be scaled.", 16214);

        if (!Ensure(source.Width, source.Height, srcPix, rect.Width, rect.Height, dstPix, flags))
            return new Result<VideoFrameBuffer, string>("sws_getContext failed.", 16216);

        byte[] dest = new byte[byteCount];
        // FillBars runs on the fresh array only when the rect leaves part of the output uncovered;
        // scaling then writes only inside the rect.
        if (!(rect.X == 0 && rect.Y == 0 && rect.Width == width && rect.Height == height) &&
            !FrameConverter.FillBars(dest, format, width, height))
        {
            return new Result<VideoFrameBuffer, string>("Frame scale failed.", 16216);
        }

        if (!ScaleInto(segment, source.Format, dest, format, width, height, rect))
            return new Result<VideoFrameBuffer, string>("sws_scale failed.", 16216);

        return new Result<VideoFrameBuffer, string>(
            new VideoFrameBuffer(format, width, height, dest, source.PtsMicros));
    }

    public void Dispose()
    {
        if (_disposed)
            return;

        _disposed = true;
        if (_sws != nint.Zero)
            AvDeviceNative.sws_freeContext(_sws);

        _sws = nint.Zero;
    }

    /// <summary>
    /// Any changed parameter frees the old context and builds a new one. If creation fails, _sws
    /// stays zero while the recorded fields are stale, so the next call cannot match and retries
    /// creation.
    /// </summary>
    bool Ensure(int srcW, int srcH, int srcPix, int contentW, int contentH, int dstPix, int flags)
    {
        if (_sws != nint.Zero && _srcW == srcW && _srcH == srcH && _srcPix == srcPix &&
            _contentW == contentW && _contentH == contentH &&
            _dstPix == dstPix && _flags == flags)
        {
            return true;
        }

        if (_sws != nint.Zero)
            AvDeviceNative.sws_freeContext(_sws);

        _sws = AvDeviceNative.sws_getContext(
            srcW, srcH, srcPix, contentW, contentH, dstPix, flags,
            nint.Zero, nint.Zero, nint.Zero);

        if (_sws == nint.Zero)
            return false;

        _srcW = srcW;
        _srcH = srcH;
        _srcPix = srcPix;
        _contentW = contentW;
        _contentH = contentH;
        _dstPix = dstPix;
        _flags = flags;
        return true;
    }

    /// <summary>
    /// The destination is bound at the rect's origin but with full-width strides, so a rect-sized
    /// image lands in a window of the larger buffer. The whole source goes in as one slice from row
    /// 0, and a positive return (the output slice height) means rows were written.
    /// </summary>
    unsafe bool ScaleInto(
        ArraySegment<byte> source,
        VideoPixelFormat srcFormat,
        byte[] dest,
        VideoPixelFormat dstFormat,
        int dstW,
        int dstH,
        VideoContentRect rect)
    {
        var srcPlanes = stackalloc nint[4];
        var srcStride = stackalloc int[4];
        var dstPlanes = stackalloc nint[4];
        var dstStride = stackalloc int[4];

        fixed (byte* sourcePtr = source.Array)
        fixed (byte* destPtr = dest)
        {
            if (!Bind(
                    srcFormat,
                    _srcW,
                    _srcH,
                    sourcePtr + source.Offset,
                    source.Count,
                    0,
                    0,
                    srcPlanes,
                    srcStride))
            {
                return false;
            }

            if (!Bind(dstFormat, dstW, dstH, destPtr, dest.Length, rect.X, rect.Y, dstPlanes, dstStride))
                return false;

            return AvDeviceNative.sws_scale(_sws, (nint)srcPlanes, (nint)srcStride, 0, _srcH,
                       (nint)dstPlanes, (nint)dstStride) > 0;
        }
    }

    /// <summary>
    /// Produces plane pointers and byte strides for a tightly packed frame, offset to (originX,
    /// originY). It returns false for other formats or for a buffer shorter than one frame.
    /// </summary>
    static unsafe bool Bind(
        VideoPixelFormat format,
        int width,
        int height,
        byte* start,
        int length,
        int originX,
        int originY,
        nint* planes,
        int* stride)
    {
        planes[0] = nint.Zero;
        planes[1] = nint.Zero;
        planes[2] = nint.Zero;
        planes[3] = nint.Zero;
        stride[0] = stride[1] = stride[2] = stride[3] = 0;

        if (format == VideoPixelFormat.Nv12)
        {
            // NV12 is a full Y plane followed by one interleaved chroma plane with half the rows
            // and the same byte width. For 4x2, yBytes is 8 and required is 12. Chroma offsets use
            // half the origin row but the full origin column, since each chroma pair spans two
            // pixels and two bytes.
            int yBytes = width * height;
            int required = yBytes + yBytes / 2;
            if (yBytes <= 0 || required > length)
                return false;

            planes[0] = (nint)(start + (originY * width + originX));
            stride[0] = width;
            planes[1] = (nint)(start + yBytes + originY / 2 * width + originX);
            stride[1] = width;
            return true;
        }

        if (format == VideoPixelFormat.I420)
        {
            // For 640x360, yBytes is 230400, each chroma plane 57600 and required 345600; a width
            // below 2 gives a zero chroma stride and is rejected.
            int yBytes = width * height;
            int chroma = (width / 2) * (height / 2);
            int required = yBytes + chroma * 2;
            int chromaStride = width / 2;
            if (chromaStride <= 0 || required > length)
                return false;

            planes[0] = (nint)(start + (originY * width + originX));
            stride[0] = width;
            planes[1] = (nint)(start + yBytes + originY / 2 * chromaStride + originX / 2);
            stride[1] = chromaStride;
            planes[2] = (nint)(start + yBytes + chroma + originY / 2 * chromaStride + originX / 2);
            stride[2] = chromaStride;
            return true;
        }

        if (format != VideoPixelFormat.Bgra)
            return false;

        // BGRA is one plane at 4 bytes per pixel, so both the origin offset and the stride scale
        // by 4.
        int bytes = width * height * 4;
        if (bytes <= 0 || bytes > length)
            return false;

        planes[0] = (nint)(start + (originY * width + originX) * 4);
        stride[0] = width * 4;
        return true;
    }
}
