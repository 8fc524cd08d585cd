/*
 * Exercises the FFmpeg media layer through its public entry points. The tests open a VP8 encoder
 * and check its first packet, drive an encoder into code 16210 with frames of the wrong size, and
 * check the capture options built for a window. The encoder tests go through
 * DesktopMediaEncoderFactory and check results by debug code and logged events; the capture test
 * calls the option builder directly.
 */
using System.Text.Json;
using PelvaVo.Types;
using ValnoNor.ClientsV2.ClientLib;
using ValnoNor.ClientsV2.Media.FFmpeg;
using ValnoNor.ClientsV2.Media.FFmpeg.Capture;

namespace ValnoNor.Tests.MediaFFmpeg;

public sealed class MediaFFmpegJobTests
{
    private static readonly ICtLogger Logger = ClientsV2NoOpCtLogger.Instance;

    [Fact]
    public void Encoder_opens_vp8_in_software_and_its_first_packet_is_a_key_frame()
    {
        // A small 320×240, 10 fps request at 500 kbit/s.
        var opened = new DesktopMediaEncoderFactory(Logger).OpenVideo(
            new VideoEncoderOpenRequest { Width = 320, Height = 240, FramesPerSecond = 10, BitrateBps = 500_000 });
        opened.IsError.Should().BeFalse(opened.Error);
        using var encoder = opened.Value!;
        // The frame is sized from the encoder's reported target size, not from the request, so it
        // matches whatever size the session expects.
        var (width, height) = (encoder.Stats.TargetWidth, encoder.Stats.TargetHeight);

        // I420 needs width × height × 3 / 2 bytes: 320 × 240 = 76800 luma bytes plus two
        // 19200-byte chroma planes, 115200 in all. The buffer is all zeros, with timestamp 0.
        var packet = encoder.Encode(new VideoFrameBuffer(VideoPixelFormat.I420, width, height, new byte[width * height * 3 / 2], 0));

        encoder.EncoderName.Should().Be(EncoderCatalog.Vp8EncoderName);
        packet.IsError.Should().BeFalse(packet.Error);
        packet.Value.IsKeyframe.Should().BeTrue();
        // In a VP8 key frame, the 3-byte frame tag is followed by the start code 9d 01 2a, so
        // these bytes mark the payload as a VP8 key frame.
        packet.Value.Payload[3..6].Should().Equal(0x9d, 0x01, 0x2a);
    }

    [Fact]
    public void Exhausted_fallback_ladder_leaves_the_disposed_encoder_alone_on_later_frames_and_dispose()
    {
        // A unique temp file for the JSON-lines log read at 302, so parallel runs do not mix
        // entries.
        var logPath = Path.Combine(Path.GetTempPath(), $"encoder-ladder-{Guid.NewGuid():N}.log");
        var log = new ValnoNor.ClientsV2.ClientLib.Logging.ClientsV2NativeCtLogger(logPath);
        var opened = new DesktopMediaEncoderFactory(log).OpenVideo(
            new VideoEncoderOpenRequest { Width = 320, Height = 240, FramesPerSecond = 10, BitrateBps = 500_000 });
        opened.IsError.Should().BeFalse(opened.Error);
        var encoder = opened.Value!;
        // Frames the session rejects count as runtime errors: the third drops the tuning, the
        // sixth consults the ladder, whose only rung here (libvpx) has just failed.
        var exhausted = encoder.Encode(new VideoFrameBuffer(VideoPixelFormat.I420, 160, 120, new byte[160 * 120 * 3 / 2], 0));
        // At most 12 frames go in: the first one plus up to 11 more. The loop stops as soon as
        // code 16210 appears, and timestamps advance by 100000 per frame.
        for (var frame = 1; frame < 12 && exhausted.DebugCode != 16210; frame++)
            exhausted = encoder.Encode(new VideoFrameBuffer(VideoPixelFormat.I420, 160, 120, new byte[160 * 120 * 3 / 2], frame * 100_000));
        exhausted.DebugCode.Should().Be(16210, exhausted.Error);

        // A correctly sized frame sent after that point still gets 16210 back, with no attempt to
        // use the encoder again.
        var later = encoder.Encode(new VideoFrameBuffer(VideoPixelFormat.I420, 320, 240, new byte[320 * 240 * 3 / 2], 2_000_000));
        encoder.Dispose();

        later.DebugCode.Should().Be(16210);
        // Each log line is parsed as one JSON object and only entries at ERROR level are kept.
        var errors = File.ReadAllLines(logPath).Select(line => JsonDocument.Parse(line).RootElement)
            .Where(entry => entry.GetProperty("level").GetString() == "ERROR").ToList();
        // Exactly one fallback_exhausted error is allowed. No error may mention "disposed", so the
        // later frame and Dispose must not log failures against the spent encoder.
        errors.Should().ContainSingle(entry => entry.GetProperty("eventName").GetString() == "media.ffmpeg.encoder.fallback_exhausted")
            .And.NotContain(entry => (entry.GetProperty("message").GetString() ?? "").Contains("disposed"));
    }

    [Fact]
    public void Desktop_option_set_clamps_frame_rate_and_draws_the_mouse()
    {
        var request = new CaptureOpenRequest { Kind = CaptureFormatKind.Window, FramesPerSecond = 120 };

        // A gdigrab target with a window-title input and no extra options.
        var options = CaptureOptionBuilder.Build(request, new CaptureTarget("gdigrab", "title=x", []));

        options.IsError.Should().BeFalse();
        // The 120 fps request comes out as "60", and the mouse-drawing option is set to "1".
        options.Value.Should().Contain(new CaptureOption(CaptureOptionBuilder.Framerate, "60"))
            .And.Contain(new CaptureOption(CaptureOptionBuilder.DrawMouse, "1"));
    }
}
