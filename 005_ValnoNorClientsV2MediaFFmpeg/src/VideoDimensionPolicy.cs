/*
 * Computes even-sized encoder dimensions and the placement of letterboxed content. Fit shrinks a
 * source to fit a box, never enlarges it, keeps the aspect ratio, and then enforces a minimum
 * short edge. Native only rounds each side down to even. ContentRect centres the aspect-fitted
 * source inside a target. All of them rely on RoundEven and Cap.
 */
using System;
using PelvaVo;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.Media.FFmpeg;

public static class VideoDimensionPolicy
{
    private const int InvalidArgumentCode = 16214;

    public static Result<VideoSize, string> Fit(VideoSize source, VideoSize box, int minDimension)
    {
        // Sides are rounded down to even, and the even floor is clamped to 2 and to both even
        // maxima, so it always fits the box.
        if (source.Width <= 0 || source.Height <= 0 || box.Width < 2 || box.Height < 2)
        {
            return new Result<VideoSize, string>("Source size must be positive.", InvalidArgumentCode);
        }
        int maxWidth = box.Width & ~1;
        int maxHeight = box.Height & ~1;
        if (maxWidth < 2 || maxHeight < 2)
        {
            return new Result<VideoSize, string>("Source size must be positive.", InvalidArgumentCode);
        }
        int floor = minDimension <= 0 ? 2 : minDimension & ~1;
        if (floor < 2) floor = 2;
        if (floor > maxWidth) floor = maxWidth;
        if (floor > maxHeight) floor = maxHeight;
        double ratioX = (double)maxWidth / source.Width;
        double ratioY = (double)maxHeight / source.Height;
        // Capped at 1.0 so a small source keeps its own size, only evened. A 1-pixel side becomes
        // 0 there and is raised to 2 below.
        double ratio = Math.Min(1.0, Math.Min(ratioX, ratioY));
        int width, height;
        if (ratio >= 1.0)
        {
            width = source.Width & ~1;
            height = source.Height & ~1;
        }
        else
        {
            // The side with the tighter ratio takes the box limit exactly. For example, 1000x1000
            // into 1280x720 gives ratio 0.72, height 720, and width RoundEven(720) = 720.
            width = ratioX <= ratioY ? maxWidth : Cap(RoundEven(source.Width * ratio), maxWidth);
            height = ratioX <= ratioY ? Cap(RoundEven(source.Height * ratio), maxHeight) : maxHeight;
        }
        if (width < 2) width = 2;
        if (height < 2) height = 2;
        // The short edge is raised to the floor and the long edge scaled to match, capped at the
        // box. For example, 4000x100 into 1280x720 with floor 64 first gives 1280x32, then 2560
        // capped to 1280, so the result is 1280x64 and the aspect ratio is lost.
        if (Math.Min(width, height) < floor)
        {
            if (height <= width)
            {
                int scaled = RoundEven(width * ((double)floor / height));
                width = scaled > maxWidth ? maxWidth : scaled;
                height = floor;
            }
            else
            {
                int scaled = RoundEven(height * ((double)floor / width));
                height = scaled > maxHeight ? maxHeight : scaled;
                width = floor;
            }
        }
        return new Result<VideoSize, string>(new VideoSize(width, height));
    }

    public static Result<VideoSize, string> Native(VideoSize source)
    {
        if (source.Width < 2 || source.Height < 2)
        {
            return new Result<VideoSize, string>("Source size must be positive.", InvalidArgumentCode);
        }
        return new Result<VideoSize, string>(new VideoSize(source.Width & ~1, source.Height & ~1));
    }

    /// <summary>
    /// Gives all zeros for any non-positive size. Otherwise it fits the source inside the target at
    /// the smaller scale ratio.
    /// </summary>
    public static VideoContentRect ContentRect(VideoSize source, VideoSize target)
    {
        if (source.Width <= 0 || source.Height <= 0 || target.Width <= 0 || target.Height <= 0)
        {
            return new VideoContentRect(0, 0, 0, 0);
        }
        double ratio = Math.Min((double)target.Width / source.Width, (double)target.Height / source.Height);
        int width = Cap(RoundEven(source.Width * ratio), target.Width & ~1);
        int height = Cap(RoundEven(source.Height * ratio), target.Height & ~1);
        if (width < 2) width = Math.Min(2, target.Width);
        if (height < 2) height = Math.Min(2, target.Height);
        // A fit within one pixel on both sides counts as the whole target, which avoids a 1-pixel
        // border from odd target sizes.
        if (Math.Abs(target.Width - width) <= 1 && Math.Abs(target.Height - height) <= 1)
        {
            return new VideoContentRect(0, 0, target.Width, target.Height);
        }
        // Margins are halved and rounded down to even. For example, 1920x1080 into 1280x1024 gives
        // content 1280x720 at x 0 and y 152.
        int x = ((target.Width - width) / 2) & ~1;
        int y = ((target.Height - height) / 2) & ~1;
        return new VideoContentRect(x, y, width, height);
    }

    /// <summary>
    /// Rounds to the nearest even integer, with exact halves going up: 3 gives 4, 4.9 gives 4, 5
    /// gives 6. Any value of zero or less gives 0.
    /// </summary>
    public static int RoundEven(double value)
    {
        if (value <= 0.0) return 0;
        return (int)(2.0 * Math.Floor(value / 2.0 + 0.5));
    }

    private static int Cap(int value, int max)
    {
        return value > max ? max : value;
    }
}
