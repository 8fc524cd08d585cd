using PelvaVo.Types;
using ValnoNor.ClientsV2.ClientLib;
using ValnoNor.ClientsV2.Media.FFmpeg;
using ValnoNor.ClientsV2.Media.FFmpeg.Capture;

namespace ValnoNor.Tests.MediaFFmpeg;

public sealed class MediaFFmpegJobTests
{
    private static readonly ICtLogger Logger = ClientsV2NoOpCtLogger.Instance;

    [Fact]
    public void Device_list_and_capture_open_answer_backend_missing_without_ffmpeg()
    {
        FfmpegNativeLibrary.BinariesPresent.Should().BeFalse();

        var listed = new FfmpegDeviceEnumerator(Logger).List(CaptureFormatKind.Camera);
        var opened = FfmpegCaptureSource.Open(
            new CaptureOpenRequest { Kind = CaptureFormatKind.Screen }, [], Logger);

        listed.IsError.Should().BeTrue();
        listed.DebugCode.Should().Be(16210);
        listed.Error.Should().Be(FfmpegNativeLibrary.AbsenceReason);
        opened.IsError.Should().BeTrue();
        opened.DebugCode.Should().Be(16210);
    }

    [Fact]
    public void Desktop_option_set_clamps_frame_rate_and_draws_the_mouse()
    {
        var request = new CaptureOpenRequest { Kind = CaptureFormatKind.Window, FramesPerSecond = 120 };

        var options = CaptureOptionBuilder.Build(request, new CaptureTarget("gdigrab", "title=x", []));

        options.IsError.Should().BeFalse();
        options.Value.Should().Contain(new CaptureOption(CaptureOptionBuilder.Framerate, "60"))
            .And.Contain(new CaptureOption(CaptureOptionBuilder.DrawMouse, "1"));
    }
}
