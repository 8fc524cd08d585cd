using PelvaVo.Types;
using ValnoNor.ClientsV2.ClientLib;
using ValnoNor.ClientsV2.Media.FFmpeg;
using ValnoNor.ClientsV2.Media.FFmpeg.Capture;

namespace ValnoNor.Tests.MediaFFmpeg;

/// <summary>
/// Encoder and capture option rules that need no display or capture device.
/// </summary>
public sealed class MediaFFmpegJobTests
{
    private static readonly ICtLogger Logger = ClientsV2NoOpCtLogger.Instance;

    [Fact]
    public void Encoder_opens_vp8_in_software_and_its_first_packet_is_a_key_frame()
    {
        var opened = new DesktopMediaEncoderFactory(Logger).OpenVideo(
            new VideoEncoderOpenRequest { Width = 320, Height = 240, FramesPerSecond = 10, BitrateBps = 500_000 });
        opened.IsError.Should().BeFalse(opened.Error);
        using var encoder = opened.Value!;
        // The frame is sized from the encoder's target size, not from the request, so its buffer
        // matches what the encoder takes. I420 needs width × height × 3 / 2 bytes: 320 × 240 gives
        // 115,200.
        var (width, height) = (encoder.Stats.TargetWidth, encoder.Stats.TargetHeight);

        var packet = encoder.Encode(new VideoFrameBuffer(VideoPixelFormat.I420, width, height, new byte[width * height * 3 / 2], 0));

        encoder.EncoderName.Should().Be(EncoderCatalog.Vp8EncoderName);
        packet.IsError.Should().BeFalse(packet.Error);
        packet.Value.IsKeyframe.Should().BeTrue();
        // In a VP8 key frame, bytes 3 to 5 follow the three-byte frame tag and hold this fixed
        // sequence.
        packet.Value.Payload[3..6].Should().Equal(0x9d, 0x01, 0x2a);
    }

    [Fact]
    public void Desktop_option_set_clamps_frame_rate_and_draws_the_mouse()
    {
        var request = new CaptureOpenRequest { Kind = CaptureFormatKind.Window, FramesPerSecond = 120 };

        // 120 fps is asked for, and the option set caps it at 60.
        var options = CaptureOptionBuilder.Build(request, new CaptureTarget("gdigrab", "title=x", []));

        options.IsError.Should().BeFalse();
        options.Value.Should().Contain(new CaptureOption(CaptureOptionBuilder.Framerate, "60"))
            .And.Contain(new CaptureOption(CaptureOptionBuilder.DrawMouse, "1"));
    }
}
