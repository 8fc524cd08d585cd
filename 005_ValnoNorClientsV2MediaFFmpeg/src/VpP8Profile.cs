namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>
/// Immutable VP8/WebM encoder target after profile caps.
/// </summary>
/// <param name="Width">Output width.</param>
/// <param name="Height">Output height.</param>
/// <param name="FramesPerSecond">Target FPS.</param>
/// <param name="BitrateBps">Target video bitrate.</param>
/// <param name="ScreenContent">True for display capture (<c>screen-content-mode</c>).</param>
/// <param name="CpuUsed">VP8 <c>cpu-used</c> (8 = fastest realtime).</param>
internal readonly record struct Vp8Target(
    int Width,
    int Height,
    int FramesPerSecond,
    int BitrateBps,
    bool ScreenContent,
    int CpuUsed = 8);

/// <summary>
/// VP8 profile caps and packet-loss ladder.
/// </summary>
internal static class Vp8Profile
{
    /// <summary>VP8 <c>cpu-used</c> = 8 for lowest encode latency.</summary>
    public const int CpuUsed = 8;

    /// <summary>Webcam cap: 1280×720.</summary>
    public const int WebcamMaxWidth = 1280;

    /// <summary>Webcam cap height.</summary>
    public const int WebcamMaxHeight = 720;

    /// <summary>Webcam cap FPS.</summary>
    public const int WebcamMaxFps = 30;

    /// <summary>Webcam cap bitrate (1.5 Mbps).</summary>
    public const int WebcamMaxBitrateBps = 1_500_000;

    /// <summary>Screen cap: 1920×1080.</summary>
    public const int ScreenMaxWidth = 1920;

    /// <summary>Screen cap height.</summary>
    public const int ScreenMaxHeight = 1080;

    /// <summary>Screen default FPS.</summary>
    public const int ScreenDefaultFps = 10;

    /// <summary>Screen minimum FPS.</summary>
    public const int ScreenMinFps = 5;

    /// <summary>Screen maximum FPS.</summary>
    public const int ScreenMaxFps = 15;

    /// <summary>Screen cap bitrate (2.5 Mbps).</summary>
    public const int ScreenMaxBitrateBps = 2_500_000;

    /// <summary>
    /// Keyframe interval cap in seconds (forces keyframes for long-term repair).
    /// </summary>
    public const int MaxKeyframeIntervalSeconds = 4;

    /// <summary>
    /// Encoder thread count: <c>min(4, logicalCores / 2)</c> with a floor of 1.
    /// </summary>
    public static int Threads(int logicalCores)
        => Math.Min(4, Math.Max(1, logicalCores / 2));

    /// <summary>
    /// GOP length in frames from capped FPS and max keyframe interval seconds.
    /// </summary>
    public static int KeyframeIntervalFrames(int framesPerSecond, int keyframeIntervalMaxSeconds)
    {
        // The requested seconds are clamped to 1..4 and FPS is floored at 1; for example, 30 fps
        // with a 10-second request gives 4 × 30 = 120 frames.
        var seconds = Math.Min(MaxKeyframeIntervalSeconds, Math.Max(1, keyframeIntervalMaxSeconds));
        return Math.Max(1, seconds * Math.Max(1, framesPerSecond));
    }

    /// <summary>
    /// Applies webcam or screen caps to an open-request preview.
    /// </summary>
    public static Vp8Target Cap(VideoEncoderOpenRequest request)
    {
        var screen = request.Source == VideoSourceKind.Screen;
        var maxBitrate = screen ? ScreenMaxBitrateBps : WebcamMaxBitrateBps;
        // The bitrate is floored at 1 so a zero or negative request never reaches the encoder,
        // then it is capped per source kind.
        var bitrate = Math.Min(Math.Max(1, request.BitrateBps), maxBitrate);

        // Ultrafast skips the screen FPS and size caps: every source, screen included, is fitted
        // to 1280×720 and may run up to 60 fps.
        if (request.Mode == VideoMode.Ultrafast)
        {
            var fps = Math.Clamp(request.FramesPerSecond <= 0 ? WebcamMaxFps : request.FramesPerSecond, 1, 60);
            var (ufWidth, ufHeight) = Fit(
                request.Width,
                request.Height,
                WebcamMaxWidth,
                WebcamMaxHeight);
            return new Vp8Target(ufWidth, ufHeight, fps, bitrate, screen);
        }

        int fpsCapped;
        int width;
        int height;
        if (screen)
        {
            // For screen sources, zero or negative FPS means the default of 10; other values are
            // clamped to 5..15.
            fpsCapped = Math.Clamp(
                request.FramesPerSecond <= 0 ? ScreenDefaultFps : request.FramesPerSecond,
                ScreenMinFps,
                ScreenMaxFps);
            (width, height) = Fit(request.Width, request.Height, ScreenMaxWidth, ScreenMaxHeight);
        }
        else
        {
            // For webcam sources, zero or negative FPS means 30, and the result is clamped to
            // 1..30.
            fpsCapped = Math.Clamp(
                request.FramesPerSecond <= 0 ? WebcamMaxFps : request.FramesPerSecond,
                1,
                WebcamMaxFps);
            (width, height) = Fit(request.Width, request.Height, WebcamMaxWidth, WebcamMaxHeight);
        }

        return new Vp8Target(width, height, fpsCapped, bitrate, screen);
    }

    /// <summary>
    /// Next downgrade step for sustained packet pressure, or <c>null</c> at floor.
    /// </summary>
    public static Vp8Target? Downgrade(Vp8Target current)
    {
        // Each call makes exactly one change, and the steps run in a fixed order. Raising cpu-used
        // to the fastest setting comes first because it costs no picture quality.
        if (current.CpuUsed < CpuUsed)
        {
            return current with { CpuUsed = CpuUsed };
        }

        if (current.ScreenContent)
        {
            // Screen content first drops to 5 fps, then shrinks to fit 1280×720, and then returns
            // null as the floor.
            if (current.FramesPerSecond > ScreenMinFps)
            {
                return current with { FramesPerSecond = ScreenMinFps };
            }

            if (current.Width > WebcamMaxWidth || current.Height > WebcamMaxHeight)
            {
                var (width, height) = Fit(
                    current.Width,
                    current.Height,
                    WebcamMaxWidth,
                    WebcamMaxHeight);
                return current with { Width = width, Height = height };
            }

            return null;
        }

        // Camera FPS is cut to 15 using the screen maximum, then the size steps down to 960×540
        // and then to 640×360.
        if (current.FramesPerSecond > ScreenMaxFps)
        {
            return current with { FramesPerSecond = ScreenMaxFps };
        }

        if (current.Width > 960 || current.Height > 540)
        {
            var (width, height) = Fit(current.Width, current.Height, 960, 540);
            return current with { Width = width, Height = height };
        }

        if (current.Width > 640 || current.Height > 360)
        {
            var (width, height) = Fit(current.Width, current.Height, 640, 360);
            return current with { Width = width, Height = height };
        }

        return null;
    }

    /// <summary>
    /// Builds VP8 AVCodecContext options for a profile.
    /// </summary>
    public static IReadOnlyList<EncoderOption> Options(Vp8Target target, int logicalCores, int keyframeIntervalMaxSeconds)
    {
        var threads = Threads(logicalCores);
        var g = KeyframeIntervalFrames(target.FramesPerSecond, keyframeIntervalMaxSeconds);
        // minrate, maxrate and bufsize are all set to the target bitrate, which gives
        // constant-rate output. The one-second buffer, lag 0 and no alt-ref keep latency down. The
        // cpu-used value here is the fixed constant, not the target's CpuUsed.
        var list = new List<EncoderOption>
        {
            new("deadline", "realtime"),
            new("cpu-used", CpuUsed.ToString()),
            new("b", target.BitrateBps.ToString()),
            new("minrate", target.BitrateBps.ToString()),
            new("maxrate", target.BitrateBps.ToString()),
            new("bufsize", target.BitrateBps.ToString()),
            new("threads", threads.ToString()),
            new("error-resilient", "1"),
            new("lag-in-frames", "0"),
            new("auto-alt-ref", "0"),
            new("g", g.ToString()),
        };

        if (target.ScreenContent)
        {
            list.Add(new EncoderOption("screen-content-mode", "1"));
        }

        return list;
    }

    /// <summary>
    /// Proportional fit inside max bounds with even dimensions.
    /// </summary>
    public static (int Width, int Height) Fit(int width, int height, int maxWidth, int maxHeight)
    {
        // A missing or invalid size falls back to the full bounds, made even.
        if (width <= 0 || height <= 0)
        {
            return (Even(maxWidth), Even(maxHeight));
        }

        var scaleW = maxWidth / (double)width;
        var scaleH = maxHeight / (double)height;
        // The scale is limited to 1.0, so small sources are never enlarged. For example, 1920×1080
        // fitted into 960×540 gives a scale of 0.5 and a result of 960×540.
        var scale = Math.Min(1.0, Math.Min(scaleW, scaleH));
        var outW = Even(Math.Max(2, (int)Math.Round(width * scale)));
        var outH = Even(Math.Max(2, (int)Math.Round(height * scale)));
        return (outW, outH);
    }

    /// <summary>
    /// Clearing the low bit makes the value even, as 4:2:0 chroma needs, with a floor of 2; for
    /// example, 721 becomes 720.
    /// </summary>
    private static int Even(int value) => Math.Max(2, value & ~1);
}
