using System.Text.Json;
using PelvaVo.Types;
using ValnoNor.ClientsV2.ClientLib;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.Media.Capture;
using ValnoNor.ClientsV2.Media.FFmpeg;
using ValnoNor.ClientsV2.Media.FFmpeg.Capture;

namespace ValnoNor.Tests.MediaCapture;

public sealed class MediaCaptureJobTests
{
    private static readonly ICtLogger Logger = ClientsV2NoOpCtLogger.Instance;

    private static async Task<JsonElement> Invoke(DesktopMediaCaptureBridge bridge, string command, object? payload = null)
    {
        var response = await bridge.InvokeAsync(command, "c1",
            payload is null ? null : JsonSerializer.SerializeToElement(payload), CancellationToken.None);
        response.CorrelationId.Should().Be("c1");
        response.Ok.Should().BeTrue(response.Error);
        return response.Payload!.Value;
    }

    [Fact]
    public async Task Capabilities_and_list_answer_backend_missing_without_ffmpeg()
    {
        using var catalog = new FfmpegCaptureCatalog(Logger);
        var bridge = new DesktopMediaCaptureBridge(catalog, new BridgeBinaryArtifactStore(), Logger);

        var groups = (await Invoke(bridge, DesktopMediaCaptureBridge.Capabilities)).GetProperty("groups");
        var cameras = groups.EnumerateArray().Single(group => group.GetProperty("group").GetString() == "cameras");
        var sources = (await Invoke(bridge, DesktopMediaCaptureBridge.ListSources, new { group = "cameras" })).GetProperty("sources");
        var opened = catalog.OpenPreview("cam:0", 640, 360, 10);
        var mic = await bridge.InvokeAsync(DesktopMediaCaptureBridge.ProbeMic, "c2", null, CancellationToken.None);

        cameras.GetProperty("state").GetString().Should().Be("unavailable");
        cameras.GetProperty("reason").GetString().Should().Be("FFmpeg binaries not present");
        sources.GetArrayLength().Should().Be(0);
        opened.Error.Should().Be("BackendMissing");
        opened.DebugCode.Should().Be(16210);
        mic.Ok.Should().BeFalse();
    }

    [Fact]
    public async Task Synthetic_preview_returns_frames_as_bmp_artifacts()
    {
        using var catalog = new FfmpegCaptureCatalog(Logger, new CaptureSessionRegistry(Logger)) { SyntheticGate = () => true };
        var bridge = new DesktopMediaCaptureBridge(catalog, new BridgeBinaryArtifactStore(), Logger);

        var opened = catalog.OpenPreview(FfmpegCaptureCatalog.SyntheticId, 64, 36, 30);
        opened.IsError.Should().BeFalse(opened.Error);
        CaptureFrame? frame = null;
        using (var preview = opened.Value)
            for (var attempt = 0; attempt < 100 && (frame = preview.TryRead()) is null; attempt++)
                await Task.Delay(20);
        var bmp = BmpPreviewEncoder.EncodeBgra(frame!.Data, frame.Width, frame.Height, frame.Stride);
        var unopened = await bridge.InvokeAsync(DesktopMediaCaptureBridge.ReadPreview, "c2",
            JsonSerializer.SerializeToElement(new { id = FfmpegCaptureCatalog.SyntheticId }), CancellationToken.None);
        var closed = await Invoke(bridge, DesktopMediaCaptureBridge.ClosePreview, new { id = "cam:0" });

        frame.Format.Should().Be(CapturePixelFormat.Bgra32);
        (frame.Width, frame.Height, frame.Stride).Should().Be((64, 36, 256));
        bmp.Length.Should().Be(54 + (64 * 36 * 4));
        bmp[..2].Should().Equal((byte)'B', (byte)'M');
        BitConverter.ToInt32(bmp, 22).Should().Be(-36);
        bmp[54..].Should().Equal(frame.Data);
        unopened.Error.Should().Be("Preview is not open.");
        closed.GetProperty("closed").GetBoolean().Should().BeTrue();
    }

    [Fact]
    public async Task Encoders_list_every_probed_encoder_as_unavailable_without_ffmpeg()
    {
        using var catalog = new FfmpegCaptureCatalog(Logger);
        var availability = new VideoEncoderAvailabilityService(Logger);
        availability.Start();
        var bridge = new DesktopMediaCaptureBridge(catalog, new BridgeBinaryArtifactStore(), Logger,
            new VideoEncoderAvailabilityAdapter(availability));

        var answer = await Invoke(bridge, DesktopMediaCaptureBridge.Encoders);

        var entries = answer.GetProperty("entries").EnumerateArray().ToList();
        entries.Should().NotBeEmpty();
        entries.Should().OnlyContain(entry => !entry.GetProperty("available").GetBoolean()
            && entry.GetProperty("status").GetString() == "OpenFailed");
        entries.Should().Contain(entry => entry.GetProperty("label").GetString() == "VP8 (software)");
    }
}
