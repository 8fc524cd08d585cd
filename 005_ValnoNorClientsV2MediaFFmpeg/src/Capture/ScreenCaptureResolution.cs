using PelvaVo.Types;

namespace ValnoNor.ClientsV2.Media.FFmpeg.Capture;

/// <summary>
/// Upper bound for a <see cref="ScreenCaptureResolutionMode.Capped"/> screen share.
/// </summary>
public readonly record struct ScreenCaptureResolutionCap(int MaxWidth, int MaxHeight, bool OrientToSource = false);

public static class ScreenCaptureResolution
{
    /// <summary>
    /// <see cref="ScreenCaptureResolutionMode.Native"/>: the monitor's full physical
    /// rectangle (origin + size), regardless of portrait/landscape — a portrait monitor's
    /// own pixel dimensions already carry that orientation. <see cref="ScreenCaptureResolutionMode.Capped"/>
    /// fits the same rectangle inside <see cref="ScreenCaptureResolutionCap"/>, honoring
    /// <see cref="ScreenCaptureResolutionCap.OrientToSource"/> (a portrait monitor's cap
    /// flips to keep height as the long edge when the source is taller than it is wide).
    /// </summary>
    public static Result<CaptureGeometry, string> Resolve(ScreenCaptureResolutionMode mode, CaptureGeometry physical, ScreenCaptureResolutionCap cap)
    {
        if (mode == ScreenCaptureResolutionMode.Capped)
        {
            // A non-positive cap edge falls back to 1920 or 1080 for that edge.
            var maxWidth = cap.MaxWidth > 0 ? cap.MaxWidth : 1920;
            var maxHeight = cap.MaxHeight > 0 ? cap.MaxHeight : 1080;
            // With source orientation honoured, a landscape cap is swapped for a portrait monitor;
            // 1920x1080 becomes 1080x1920.
            if (cap.OrientToSource && physical.Height > physical.Width && maxWidth > maxHeight) (maxWidth, maxHeight) = (maxHeight, maxWidth);
            var (width, height) = Vp8Profile.Fit(physical.Width, physical.Height, maxWidth, maxHeight);
            return new Result<CaptureGeometry, string>(new CaptureGeometry(physical.OffsetX, physical.OffsetY, width, height));
        }

        var fitted = ScreenCaptureRect.FromPhysical(physical, physical);
        // An even-rounded width or height below 2 means no monitor rectangle is usable.
        if (fitted.Width < 2 || fitted.Height < 2) return new Result<CaptureGeometry, string>("Screen capture needs a monitor rectangle.", 16214);
        return new Result<CaptureGeometry, string>(fitted);
    }
}
