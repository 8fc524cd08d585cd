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

/// <summary>Pixel layouts accepted for one video frame.</summary>
public enum VideoPixelFormat
{
    /// <summary>Packed 8-bit BGR, no alpha.</summary>
    Bgr24,

    /// <summary>Packed 4:2:2 YUYV.</summary>
    Yuyv422,
}
