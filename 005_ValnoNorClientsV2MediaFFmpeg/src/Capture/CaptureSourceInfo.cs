namespace ValnoNor.ClientsV2.Media.FFmpeg.Capture;

/// <summary>Selected capture stream shape.</summary>
public sealed record CaptureSourceInfo(
    int Width,
    int Height,
    VideoPixelFormat Format,
    string CaptureFormat);
