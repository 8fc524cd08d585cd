/*
 * Holds fixed integer constants that other code in this assembly reads; nothing here computes,
 * groups at runtime or checks them.
 */
namespace ValnoNor.ClientsV2.Media.FFmpeg;

/// <summary>
/// Being const fields, each value is substituted at its use sites at compile time, so a change here
/// reaches only code rebuilt against it.
/// </summary>
internal static class Ffmpeg902
{
    public const int CodecFramerate = 100;

    public const int CodecHwFrames = 552;
    public const int CodecHwDevice = 560;

    public const int FrameWidth = 104;
    public const int FrameHeight = 108;
    public const int FrameFormat = 116;
    public const int FramePictType = 120;
    public const int FrameNbSamples = 112;
    public const int FramePts = 136;
    public const int FrameFlags = 276;
    public const int FrameChannelLayout = 384;

    public const int CodecSampleFormat = 348;
    public const int CodecChannelLayout = 352;
    public const int FrameLinesize = 64;

    public const int PacketData = 24;
    public const int PacketSize = 32;
    public const int PacketFlags = 40;
    public const int PacketPts = 8;

    public const int AvErrorAgain = -11;
    public const int AvErrorAgainDarwin = -35;
    public const int AvErrorEof = -541478725;

    public const int BufferRefData = 8;

    public const int PictureTypeI = 1;
    public const int FrameFlagKey = 2;
    public const int PacketFlagKey = 1;
    public const int OptSearchChildren = 1;

    public const int FormatNbStreams = 44;
    public const int FormatStreams = 48;

    public const int FormatInterruptCallback = 216;
    public const int FormatInterruptOpaque = 224;

    public const int StreamCodecpar = 16;
    public const int CodecparCodecId = 4;

    public const int DeviceListDevices = 0;
    public const int DeviceListCount = 8;
    public const int DeviceInfoName = 0;
    public const int DeviceInfoDescription = 8;
    public const int DeviceInfoMediaTypes = 16;
    public const int DeviceInfoNbMediaTypes = 24;
    public const int AvMediaTypeVideo = 0;
    public const int AvMediaTypeAudio = 1;

    public const int HwFramesInitialPoolSize = 56;
    public const int HwFramesFormat = 60;
    public const int HwFramesSwFormat = 64;
    public const int HwFramesWidth = 68;
    public const int HwFramesHeight = 72;
}
