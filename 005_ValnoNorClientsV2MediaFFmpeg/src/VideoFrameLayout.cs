/*
 * Checks raw video frames against an encoder context and sizes 4:2:0 buffers. ExpectedBytes
 * accepts only I420 or NV12 with positive, even sizes, and returns a full luma plane plus half
 * that again for chroma. ValidateInput first requires the frame's format and size to match the
 * context exactly. It then requires the data length to equal ExpectedBytes, and on success returns
 * that byte count.
 */
using System;
using PelvaVo;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.Media.FFmpeg;

internal static class VideoFrameLayout
{
    private const int InvalidArgumentCode = 16214;

    public static Result<int, string> ExpectedBytes(VideoPixelFormat format, int width, int height)
    {
        if (format is not (VideoPixelFormat.I420 or VideoPixelFormat.Nv12))
        {
            return new Result<int, string>("Video frame format is not I420 or NV12.", InvalidArgumentCode);
        }
        if (width <= 0 || height <= 0 || (width & 1) != 0 || (height & 1) != 0)
        {
            return new Result<int, string>("Video frame dimensions must be positive and even.", InvalidArgumentCode);
        }
        try
        {
            // Both steps are checked, so an oversized frame gives an error result instead of a
            // wrapped count. For example, 640x360 gives 230400 luma plus 115200 chroma, which is
            // 345600 bytes.
            var luma = checked(width * height);
            var chroma = luma / 2;
            return new Result<int, string>(checked(luma + chroma));
        }
        catch (OverflowException)
        {
            return new Result<int, string>("Video frame size overflows.", InvalidArgumentCode);
        }
    }

    public static Result<int, string> ValidateInput(VideoFrameBuffer frame, int contextWidth, int contextHeight, VideoPixelFormat contextFormat)
    {
        if (frame.Format != contextFormat || frame.Width != contextWidth || frame.Height != contextHeight)
        {
            return new Result<int, string>(
                $"Video frame is {frame.Width}x{frame.Height} {frame.Format} but the encoder context is {contextWidth}x{contextHeight} {contextFormat}.",
                InvalidArgumentCode);
        }
        var expected = ExpectedBytes(frame.Format, frame.Width, frame.Height);
        if (expected.IsError)
        {
            return expected;
        }
        // The data length must match exactly. A buffer with padding or extra bytes is rejected
        // just like a short one.
        if (frame.Data.Length != expected.Value)
        {
            return new Result<int, string>($"Video frame is {frame.Data.Length} bytes; expected {expected.Value}.", InvalidArgumentCode);
        }
        return expected;
    }
}
