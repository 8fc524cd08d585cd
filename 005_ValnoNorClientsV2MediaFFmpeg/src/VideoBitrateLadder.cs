using System;

namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>Deterministic rate target for a desktop video rung, in the same bits/second
/// unit <c>VideoEncoderOpenRequest.BitrateBps</c> carries: a positive ceiling caps the target,
/// which never drops below <see cref="FloorBps"/>.</summary>
public static class VideoBitrateLadder
{
    public const int FloorBps = 100_000;

    /// <summary>
    /// Example: 1920x1080 at 60 fps has a short edge of 1080 and is high, giving 6_000_000. A
    /// ceiling of 5_000_000 lowers that to 5_000_000. A ceiling of 0 or null is ignored.
    /// </summary>
    public static int TargetBps(int width, int height, int fps, int? ceilingBps)
    {
        var shortEdge = Math.Min(width, height);
        // 45 fps and above selects the high-frame-rate column. Short edges above 1440 get 10 Mb/s
        // at any rate.
        var high = fps >= 45;
        var target = shortEdge switch
        {
            <= 720  => high ? 3_000_000 : 2_000_000,
            <= 1080 => high ? 6_000_000 : 4_000_000,
            <= 1440 => high ? 9_000_000 : 6_000_000,
            _       => 10_000_000,
        };
        if (ceilingBps is > 0 and var ceiling && ceiling < target)
        {
            target = ceiling;
        }
        // The floor wins even over a smaller ceiling, so a 50_000 ceiling still yields 100_000.
        return Math.Max(FloorBps, target);
    }
}
