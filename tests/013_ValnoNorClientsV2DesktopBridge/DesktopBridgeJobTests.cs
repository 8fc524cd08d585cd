/*
 * Tests three desktop bridge parts on their own: the capability record the factory builds for the
 * Photino host, the browser export sink that turns written bytes into hub pushes, and the shell
 * launcher that hands a file to the system opener. The launcher test puts a script named xdg-open
 * first on PATH. The script records the arguments it receives, and PATH is restored in finally.
 */
using System.Text.Json;
using PelvaVo.StaticLib;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.DesktopBridge;
using ValnoNor.ClientsV2.UiBridge;

namespace ValnoNor.Tests.DesktopBridge;

public sealed class DesktopBridgeJobTests
{
    [Fact]
    public void Desktop_capabilities_describe_the_photino_host_without_a_bridge_port()
    {
        // Prod mode with the Photino host kind; the checks below cover both the typed properties
        // and the serialized JSON.
        var caps = ClientsV2DesktopBridgeFactory.CreateDesktopCapabilities(ClientsV2HostKind.Photino, AppEnvMode.Prod);

        caps.HostKind.Should().Be(ClientsV2HostKind.Photino);
        caps.UiPlatform.Should().Be(ClientsV2UiPlatform.Desktop);
        caps.NativeLoopbackPort.Should().BeNull();
        caps.NotificationPermissionPrompt.Should().Be(NotificationPermissionPromptPolicy.None);
        caps.SupportedCommands.Should().NotBeEmpty();
        // The JSON uses camelCase names and writes the education policy as a string, which the
        // typed properties above do not show.
        JsonSerializer.Serialize(caps).Should().Contain("\"notificationPermissionEducation\":\"restrictedOnly\"");
    }

    [Fact]
    public void Browser_sink_pushes_the_written_bytes_in_order_and_a_final_chunk()
    {
        // Each push from the hub is appended to the list in arrival order.
        var hub = new ClientsV2UiEventHub();
        var pushes = new List<BridgePushMessage>();
        using var _ = hub.Subscribe(pushes.Add);

        // The block ends by disposing the sink, after which the last push must carry final set to
        // true.
        using (var sink = new BridgeExportFileSinkFactory(hub).OpenBrowserSink("sink-1", "c-1"))
        {
            sink.Write([1, 2, 3]);
            sink.Flush();
            sink.Write([4]);
        }

        pushes.Should().OnlyContain(p => p.Event == ClientsV2BridgeEvents.DataExportZipFileChunk && p.CorrelationId == "c-1");
        // Joining the base64 data of every push rebuilds the byte stream, so however the sink
        // splits its chunks, the bytes must read 1, 2, 3, 4 in order.
        var bytes = pushes.SelectMany(p => Convert.FromBase64String(p.Payload!.Value.GetProperty("data").GetString()!)).ToArray();
        bytes.Should().Equal(1, 2, 3, 4);
        pushes[^1].Payload!.Value.GetProperty("final").GetBoolean().Should().BeTrue();
    }

    [Fact]
    public async Task Shell_launcher_hands_a_path_with_a_space_to_the_opener_as_one_argument()
    {
        var dir = Directory.CreateTempSubdirectory("opener-").FullName;
        var file = Path.Combine(dir, "my notes.txt");
        File.WriteAllText(file, "notes");
        var received = Path.Combine(dir, "received");
        // The script writes the argument count and first argument to a temp file and then renames
        // it, so the poll below never reads a half-written file.
        File.WriteAllText(Path.Combine(dir, "xdg-open"), $"#!/bin/sh\nprintf '%s\\n' \"$#\" \"$1\" > '{received}.tmp' && mv '{received}.tmp' '{received}'\n");
        File.SetUnixFileMode(Path.Combine(dir, "xdg-open"), UnixFileMode.UserRead | UnixFileMode.UserExecute);
        var path = Environment.GetEnvironmentVariable("PATH");
        // Putting the folder first means this script is found before any other opener on PATH.
        Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
        try
        {
            ClientsV2ShellFileLauncher.OpenFile(file).Should().BeTrue();
            // The opener may finish later than OpenFile returns, so the test polls up to 100
            // times, 50 ms apart (about five seconds), for the result file.
            for (var attempt = 0; attempt < 100 && !File.Exists(received); attempt++)
                await Task.Delay(50);
        }
        finally
        {
            Environment.SetEnvironmentVariable("PATH", path);
        }

        // Exactly one argument, equal to the full path with its space, shows the path reached the
        // opener unsplit.
        File.ReadAllLines(received).Should().Equal("1", file);
    }
}
