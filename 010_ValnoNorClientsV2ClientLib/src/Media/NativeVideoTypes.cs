/*
 * Enumerations for native video capture: encoder tier and codec, capture resolution, preview mode,
 * why an encoder changed, hardware versus software encoder class, and capture error codes. No
 * member declares an explicit value, so each numeric value follows declaration order, and
 * reordering members changes those values.
 */
namespace ValnoNor.ClientsV2.ClientLib.Media;

public enum NativeVideoTier
{
    Av1Hardware,
    HevcHardware,
    H264Hardware,
    Vp8Software
}

public enum NativeVideoCodec
{
    Av1,
    Hevc,
    H264,
    Vp8
}

/// <summary>Capture resolution for camera and screen sources.</summary>
public enum NativeVideoResolution
{
    P720,
    P1080,
    /// <summary>Use the source's native resolution (screen only).</summary>
    Native
}

public enum NativePreviewMode
{
    Decode,
    Raw
}

public enum NativeEncoderChangeReason
{
    Switch,
    Fallback,
    Resize,
    Preference
}

public enum NativeEncoderClass
{
    Hardware,
    Software
}

public enum NativeCaptureErrorCode
{
    BackendMissing,
    NoVideoEncoder,
    CameraAccessDenied,
    ScreenAccessDenied,
    DeviceBusy,
    DeviceNotFound,
    DisplayUnavailable,
    SourceNotFound,
    InvalidRequest,
    CameraFormatUnsupported,
    WindowUnavailable,
    CaptureResolutionModeUnsupported,
    EncoderDimensionRejected
}
