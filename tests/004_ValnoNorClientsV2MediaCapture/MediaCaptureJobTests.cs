/*
 * Drives desktop media capture through the bridge's JSON commands and the FFmpeg capture classes:
 * listing camera sources, polling a preview until a frame arrives, encoding frames as BMP,
 * reporting encoder availability, and keeping the configured bitrate after a lower negotiated one.
 */
using System.Text.Json;
using PelvaVo.Types;
using ValnoNor.ClientsV2.ClientLib;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Media;
using ValnoNor.ClientsV2.Media.Capture;
using ValnoNor.ClientsV2.Media.FFmpeg;
using ValnoNor.ClientsV2.Media.FFmpeg.Capture;

namespace ValnoNor.Tests.MediaCapture;

public sealed class MediaCaptureJobTests
{
    private static readonly ICtLogger Logger = ClientsV2NoOpCtLogger.Instance;

    /// <summary>
    /// Sends a null payload when none is given, otherwise the object serialized to a JsonElement;
    /// fails unless the correlation id comes back and the call is ok, using the error text as the
    /// reason, then returns the payload.
    /// </summary>
    private static async Task<JsonElement> Invoke(DesktopMediaCaptureBridge bridge, string command, object? payload = null)
    {
        var response = await bridge.InvokeAsync(command, "c1",
            payload is null ? null : JsonSerializer.SerializeToElement(payload), CancellationToken.None);
        response.CorrelationId.Should().Be("c1");
        response.Ok.Should().BeTrue(response.Error);
        return response.Payload!.Value;
    }

    [Fact]
    public async Task Camera_is_listed_and_its_preview_reads_the_test_pattern_as_a_bmp_artifact()
    {
        using var catalog = new FfmpegCaptureCatalog(Logger);
        // The store is kept so the artifact id a preview read returns can be turned back into
        // bytes.
        var store = new BridgeBinaryArtifactStore();
        var bridge = new DesktopMediaCaptureBridge(catalog, store, Logger);

        var groups = (await Invoke(bridge, DesktopMediaCaptureBridge.Capabilities)).GetProperty("groups");
        var cameras = groups.EnumerateArray().Single(group => group.GetProperty("group").GetString() == "cameras");
        var sources = (await Invoke(bridge, DesktopMediaCaptureBridge.ListSources, new { group = "cameras" })).GetProperty("sources");
        // An unknown id goes through InvokeAsync directly because Invoke would fail the test on
        // the expected error.
        var unknown = await bridge.InvokeAsync(DesktopMediaCaptureBridge.OpenPreview, "c2",
            JsonSerializer.SerializeToElement(new { id = "cam:7" }), CancellationToken.None);
        await Invoke(bridge, DesktopMediaCaptureBridge.OpenPreview, new { id = "cam:0", w = 320, h = 240, fps = 10 });
        JsonElement read;
        // Reads are polled every 50 ms, up to 100 attempts, while the answer reports noFrame; read
        // is assigned in the condition, so the last answer is kept even if it still has no frame.
        for (var attempt = 0; (read = await Invoke(bridge, DesktopMediaCaptureBridge.ReadPreview, new { id = "cam:0" }))
                 .GetProperty("noFrame").GetBoolean() && attempt < 100; attempt++)
            await Task.Delay(50);
        var bmp = store.TryGet(read.GetProperty("artifactId").GetString()!)!.Bytes;
        await Invoke(bridge, DesktopMediaCaptureBridge.ClosePreview, new { id = "cam:0" });
        var mic = await bridge.InvokeAsync(DesktopMediaCaptureBridge.ProbeMic, "c3", null, CancellationToken.None);

        cameras.GetProperty("state").GetString().Should().Be("available");
        sources.EnumerateArray().Select(source => source.GetProperty("id").GetString()).Should().Contain("cam:0");
        unknown.Error.Should().Be("Capture source was not found.");
        read.GetProperty("w").GetInt32().Should().Be(320);
        // A BMP begins with the bytes B and M; pixels start after the 54-byte header, and more
        // than one distinct 4-byte pixel value shows the image is not one flat colour.
        bmp[..2].Should().Equal((byte)'B', (byte)'M');
        bmp[54..].Chunk(4).Select(pixel => BitConverter.ToInt32(pixel)).Distinct().Should().HaveCountGreaterThan(1, "the test pattern is not one colour");
        mic.Ok.Should().BeFalse();
    }

    [Fact]
    public async Task Synthetic_preview_returns_frames_as_bmp_artifacts()
    {
        // The gate is set to answer true for this catalog, and the synthetic id is then opened on
        // the catalog itself rather than through the bridge.
        using var catalog = new FfmpegCaptureCatalog(Logger, new CaptureSessionRegistry(Logger)) { SyntheticGate = () => true };
        var bridge = new DesktopMediaCaptureBridge(catalog, new BridgeBinaryArtifactStore(), Logger);

        var opened = catalog.OpenPreview(FfmpegCaptureCatalog.SyntheticId, 64, 36, 30);
        opened.IsError.Should().BeFalse(opened.Error);
        CaptureFrame? frame = null;
        // Polling tries 100 times at 20 ms; the preview is disposed after the loop, while the
        // frame already read stays in use for encoding.
        using (var preview = opened.Value)
            for (var attempt = 0; attempt < 100 && (frame = preview.TryRead()) is null; attempt++)
                await Task.Delay(20);
        var bmp = BmpPreviewEncoder.EncodeBgra(frame!.Data, frame.Width, frame.Height, frame.Stride);
        // The catalog opened the synthetic preview directly, but the bridge still answers that it
        // is not open, so InvokeAsync is used to see that error.
        var unopened = await bridge.InvokeAsync(DesktopMediaCaptureBridge.ReadPreview, "c2",
            JsonSerializer.SerializeToElement(new { id = FfmpegCaptureCatalog.SyntheticId }), CancellationToken.None);
        // Closing cam:0, which this bridge never opened, is still expected to answer closed as
        // true.
        var closed = await Invoke(bridge, DesktopMediaCaptureBridge.ClosePreview, new { id = "cam:0" });

        frame.Format.Should().Be(CapturePixelFormat.Bgra32);
        (frame.Width, frame.Height, frame.Stride).Should().Be((64, 36, 256));
        // 54 header bytes plus 64 × 36 × 4 = 9216 pixel bytes gives 9270.
        bmp.Length.Should().Be(54 + (64 * 36 * 4));
        bmp[..2].Should().Equal((byte)'B', (byte)'M');
        // Offset 22 holds the BMP height; a negative value marks a top-down image, which is why
        // the pixel bytes can equal the frame data row for row.
        BitConverter.ToInt32(bmp, 22).Should().Be(-36);
        bmp[54..].Should().Equal(frame.Data);
        unopened.Error.Should().Be("Preview is not open.");
        closed.GetProperty("closed").GetBoolean().Should().BeTrue();
    }

    [Fact]
    public async Task Encoders_list_the_vp8_software_encoder_as_available_and_no_hardware()
    {
        using var catalog = new FfmpegCaptureCatalog(Logger);
        var availability = new VideoEncoderAvailabilityService(Logger);
        availability.Start();
        var bridge = new DesktopMediaCaptureBridge(catalog, new BridgeBinaryArtifactStore(), Logger,
            new VideoEncoderAvailabilityAdapter(availability));

        var answer = await Invoke(bridge, DesktopMediaCaptureBridge.Encoders);

        var entries = answer.GetProperty("entries").EnumerateArray().ToList();
        var vp8 = entries.Single(entry => entry.GetProperty("name").GetString() == EncoderCatalog.Vp8EncoderName);
        vp8.GetProperty("available").GetBoolean().Should().BeTrue();
        vp8.GetProperty("status").GetString().Should().Be("Available");
        vp8.GetProperty("label").GetString().Should().Be("VP8 (software)");
        // At least one entry other than VP8 must exist, and every such entry must be unavailable.
        entries.Where(entry => entry.GetProperty("name").GetString() != EncoderCatalog.Vp8EncoderName).Should().NotBeEmpty()
            .And.OnlyContain(entry => !entry.GetProperty("available").GetBoolean());
    }

    [Fact]
    public async Task Preference_change_reopens_at_the_configured_bitrate_after_a_lower_negotiation()
    {
        using var source = new FfmpegNativeVideoSource(Logger);
        // Opens cam:0 at 320 × 240 and 10 fps with 500000 bps configured, in raw preview mode.
        var opened = await source.OpenAsync(new NativeVideoOpenRequest("cam:0", 320, 240, 10, 500_000, 2, NativePreviewMode.Raw, []),
            CancellationToken.None);
        opened.IsError.Should().BeFalse(opened.Error);
        var stream = (FfmpegNativeVideoSource.EncodeStream)opened.Value;
        // The encoder negotiated a lower rate than the one configured.
        var lower = new DesktopMediaEncoderFactory(Logger).OpenVideo(
            new VideoEncoderOpenRequest { Width = 320, Height = 240, FramesPerSecond = 10, BitrateBps = 200_000 });
        // A 200000 bps encoder is swapped into the stream so its current rate sits below the
        // configured one.
        stream.ReplaceEncoder(lower.Value!);

        // After this quality preference change the stream must report the configured 500000 bps
        // again, not the lower 200000.
        stream.ApplyPreference(false, null, true, "quality", false, null);

        stream.Info.BitrateBps.Should().Be(500_000);
        await stream.DisposeAsync();
    }
}
