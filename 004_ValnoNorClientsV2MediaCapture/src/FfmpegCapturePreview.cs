/*
 * Each call polls the lease's frame channel once and never waits, returning null when no frame is
 * queued or when fitting, scaling or the size check fails. Frames already in BGRA at the fitted
 * size skip conversion. The pixels are copied into a new array, and the rented frame is handed
 * back on every path.
 */
using System;
using System.Buffers;
using PelvaVo.Types;
using ValnoNor.ClientsV2.Media.FFmpeg;
using ValnoNor.ClientsV2.Media.FFmpeg.Capture;

namespace ValnoNor.ClientsV2.Media.Capture;

/// <summary>
/// <see cref="ICapturePreview"/> over a <see cref="CaptureSessionLease"/>'s <c>Frames</c>
/// channel. Each read takes the next queued frame, fitted to the panel box and repacked as
/// top-down BGRA.
/// Dispose releases the lease (the shared engine is shared and never disposed here).
/// </summary>
internal sealed class FfmpegCapturePreview : ICapturePreview, IDisposable
{
    private readonly CaptureSessionLease _lease;
    private readonly int _width;
    private readonly int _height;

    public FfmpegCapturePreview(CaptureSessionLease lease, int width, int height)
    {
        _lease = lease;
        _width = width;
        _height = height;
    }

    public CaptureFrame? TryRead()
    {
        if (!_lease.Frames.TryRead(out RentedCaptureFrame? frame) || frame is null)
        {
            return null;
        }
        try
        {
            Result<VideoSize, string> fit = VideoDimensionPolicy.Fit(
                new VideoSize(frame.Width, frame.Height),
                new VideoSize(_width, _height),
                16);
            if (fit.IsError)
            {
                return null;
            }

            int targetWidth = fit.Value!.Width;
            int targetHeight = fit.Value.Height;

            ReadOnlySpan<byte> source;
            // Fast path: with no format or size change, the rented buffer is read as it is.
            if (frame!.Format == VideoPixelFormat.Bgra && frame.Width == targetWidth && frame.Height == targetHeight)
            {
                source = frame.Data.Span;
            }
            else
            {
                Result<VideoFrameBuffer, string> scaled = FrameConverter.ScaleBuffer(
                    new VideoFrameBuffer(frame.Format, frame.Width, frame.Height, frame.Data, frame.PtsMicros),
                    VideoPixelFormat.Bgra,
                    targetWidth,
                    targetHeight);
                if (scaled.IsError)
                {
                    return null;
                }
                source = scaled.Value!.Data.ToArray();
            }

            // For example, a 640x360 fit needs 921,600 bytes, with rows packed end to end so the
            // stride is width times four.
            int expected = targetWidth * targetHeight * 4;
            if (source.Length < expected)
            {
                return null;
            }

            // The copy must be made before the finally block returns the rented frame, so the
            // result never points into the rented buffer.
            byte[] copy = new byte[expected];
            source.Slice(0, expected).CopyTo(copy);
            return new CaptureFrame
            {
                Format = CapturePixelFormat.Bgra32,
                Width = targetWidth,
                Height = targetHeight,
                Stride = targetWidth * 4,
                TimestampQpc = System.Diagnostics.Stopwatch.GetTimestamp(),
                Data = copy,
            };
        }
        finally
        {
            // Runs on every exit after a successful read, including the null returns, so each
            // frame taken from the channel is returned once.
            frame.Return();
        }
    }

    public void Dispose() => _lease.Dispose();
}
