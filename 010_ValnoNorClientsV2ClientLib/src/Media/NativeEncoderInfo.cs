namespace ValnoNor.ClientsV2.ClientLib.Media;

/// <summary>Identity and current settings of the native video encoder.</summary>
public sealed record NativeEncoderInfo(
    NativeVideoTier Tier,
    string EncoderName,
    NativeEncoderClass EncoderClass,
    NativeVideoCodec Codec,
    int Width,
    int Height,
    int Fps,
    int BitrateBps,
    string Indicator,
    string? CaptureFormat = null);
