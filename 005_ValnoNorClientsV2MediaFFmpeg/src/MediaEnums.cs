/*
 * Declares the small value sets used across the media code for encoder passes, tiers, classes and
 * families, log kinds, pixel formats, availability, modes and source kinds. Each member takes an
 * implicit value counting up from 0 in declaration order.
 */
namespace ValnoNor.ClientsV2.Media.FFmpeg;

internal enum EncoderPass
{
    Hardware,
    Vp8,
}

/// <summary>
/// Reordering or inserting members changes their numeric values, which matters to any code that
/// compares or stores tiers as numbers.
/// </summary>
public enum EncoderTier
{
    Av1Hardware,
    HevcHardware,
    H264Hardware,
    Vp8Software,
}

internal enum FfmpegAvLogKind
{
    Error,
    Info,
    Debug,
}

internal enum NativePixelFormat
{
    Nv12,
    I420,
}

public enum VideoEncoderAvailabilityStatus
{
    Available,
    OpenFailed,
    EncodeFailed,
    TimedOut,
    NotProbed,
}

public enum VideoEncoderClass
{
    Hardware,
    Software,
    Unknown,
}

public enum VideoEncoderFamily
{
    Nvenc,
    Qsv,
    Amf,
    MediaFoundation,
    Vaapi,
    VideoToolbox,
    Libvpx,
}

public enum VideoMode
{
    Quality,
    Smooth,
    Ultrafast,
}

/// <summary>
/// Of these, only Nv12, I420 and Bgra can be bound for scaling by SwsBufferScale; the others make
/// Bind return false.
/// </summary>
public enum VideoPixelFormat
{
    I420,
    Nv12,
    Bgra,
    Yuyv,
    Bgr0,
}

public enum VideoSourceKind
{
    Webcam,
    Screen,
}
