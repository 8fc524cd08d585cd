namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>One decoded video frame crossing the managed boundary.</summary>
/// <param name="Format">Pixel layout of <paramref name="Data"/>.</param>
/// <param name="Width">Frame width in pixels.</param>
/// <param name="Height">Frame height in pixels.</param>
/// <param name="Data">Pixel bytes.</param>
/// <param name="PtsMicros">Presentation timestamp in microseconds.</param>
public readonly record struct VideoFrameBuffer(
    VideoPixelFormat Format,
    int Width,
    int Height,
    ReadOnlyMemory<byte> Data,
    long PtsMicros);
