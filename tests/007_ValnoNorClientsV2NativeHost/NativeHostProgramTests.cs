/*
 * Runs the native host end to end. Most tests start the built host executable as a child process,
 * write JSON request lines to its standard input, and read JSON reply and event lines from its
 * standard output; the rest build the loopback server, the bundled UI server or the bridge
 * in-process. HostProcess owns the child and its private home directory, plus two blocking queues
 * that the asynchronous output and error readers fill, so Reply and ErrorLine consume lines in
 * arrival order and drop the ones that do not match. The media test combines OpenAsync,
 * ReceiveAsync and ReceivePacketAsync to walk one WebSocket session from its open reply through
 * encoded packets to a token refusal.
 */
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using PelvaVo.StaticLib;
using PelvaVo.Types;
using ValnoNor.ClientsV2.ClientLib;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Logging;
using ValnoNor.ClientsV2.DesktopBridge;
using ValnoNor.ClientsV2.NativeHost;
using ValnoNor.ClientsV2.UiBridge;

namespace ValnoNor.Tests.NativeHost;

/// <summary>The host jobs from the program's start: the built executable, fed request lines on its input.</summary>
public sealed class NativeHostProgramTests
{
    /// <summary>
    /// One logger shared by every in-process server and bridge these tests build.
    /// </summary>
    private static readonly ICtLogger Log = new ClientsV2NativeCtLogger();

    [Fact]
    public async Task Program_answers_request_lines_pushes_to_the_window_takes_activation_and_ends_with_its_input()
    {
        // Each test gets its own child with a fresh temporary home, so log files and settings do
        // not carry over between tests; disposing removes that home.
        using var host = HostProcess.Start();

        // Replies echo the request's correlationId, and Reply uses it to pick the right line among
        // pushed events.
        host.Send("""{"command":"ping","correlationId":"1","payload":{}}""");
        host.Reply(r => r.GetProperty("correlationId").GetString() == "1").GetProperty("payload").GetProperty("pong").GetBoolean().Should().BeTrue();
        host.Send("""{"command":"host.capabilities.get","correlationId":"2","payload":{}}""");
        host.Reply(r => r.GetProperty("correlationId").GetString() == "2").GetProperty("payload").GetProperty("hostKind").GetString().Should().Be("photino");
        // A line that is not JSON still gets an answer, with ok false and a null correlationId
        // because none could be read from it.
        host.Send("not json");
        host.Reply(r => r.TryGetProperty("ok", out _) && r.GetProperty("correlationId").ValueKind == JsonValueKind.Null)
            .GetProperty("ok").GetBoolean().Should().BeFalse();

        // A request to the loopback identity-return endpoint makes the host push an event line,
        // which carries an "event" property instead of a correlationId.
        using var http = new HttpClient();
        (await http.GetAsync($"{ClientsV2NativeLoopback.BaseUrl}/einvoicing/identity-return")).StatusCode.Should().Be(HttpStatusCode.OK);
        host.Reply(r => r.TryGetProperty("event", out var e) && e.GetString() == "einvoicing.identity.returned");

        // A second instance on the same home with --activate must exit within 10 s. The first
        // instance records the activation in its log dump file, which WaitForLog polls.
        using (var second = HostProcess.Start(host.Home, "--activate"))
            second.Process.WaitForExit(10_000).Should().BeTrue();
        host.WaitForLog("\"eventName\":\"clientsv2.native.activate\"").Should().BeTrue();

        // Closing standard input ends the host: it must exit on its own with code 0 within 15 s.
        host.Process.StandardInput.Close();
        host.Process.WaitForExit(15_000).Should().BeTrue();
        host.Process.ExitCode.Should().Be(0);
    }

    [Fact]
    public void Native_file_pick_asks_the_window_and_answers_the_chosen_paths()
    {
        using var host = HostProcess.Start();

        // The pick command makes the host write a "[dialog]" line with the title to standard
        // error. The test then answers as the user with one semicolon-separated line, which comes
        // back as a paths array in the same order.
        host.Send("""{"command":"native.files.pickMultiple","correlationId":"p","payload":{"title":"Receipts"}}""");
        // Blocks until the dialog line appears, so the answer is never written before the host
        // asks for it.
        host.ErrorLine(l => l.StartsWith("[dialog] Receipts"));
        host.Send("/tmp/a.pdf;/tmp/b.png");

        var paths = host.Reply(r => r.GetProperty("correlationId").GetString() == "p").GetProperty("payload").GetProperty("paths");
        paths.EnumerateArray().Select(p => p.GetString()).Should().Equal("/tmp/a.pdf", "/tmp/b.png");
    }

    [Fact]
    public async Task Bundled_ui_server_falls_back_to_index_and_serves_the_mode_config()
    {
        // A temporary web root that holds only index.html.
        var wwwroot = Directory.CreateTempSubdirectory().FullName;
        await File.WriteAllTextAsync(Path.Combine(wwwroot, "index.html"), "<html>ui</html>");
        using var server = new NativeHostBundledUiServer(wwwroot, ClientsV2MelvotecMode.Current, Log);
        server.Start();
        // An extensionless route such as /accounts/42 gets index.html. The mode config is served
        // even though the web root has no such file. A missing .js path answers 404 instead of the
        // index fallback.
        using var http = new HttpClient { BaseAddress = server.BaseUri };

        (await http.GetStringAsync("/accounts/42")).Should().Be("<html>ui</html>");
        (await http.GetStringAsync("/config/melvotec_mode.json")).Should().Contain("\"xsMode\":");
        (await http.GetAsync("/missing.js")).StatusCode.Should().Be(HttpStatusCode.NotFound);
        Directory.Delete(wwwroot, recursive: true);
    }

    [Fact]
    public async Task Artifact_reads_in_chunks_over_the_bridge_and_downloads_once_over_the_loopback()
    {
        var port = FreePort();
        var bridge = new ClientsV2BridgeInvoke(Log);
        using var loopback = new ClientsV2NativeOAuthLoopback(bridge, () => null, Log);
        loopback.Start(port);
        using var http = new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{port}") };
        // The artifact goes into the shared BridgeBinaryArtifacts.Instance store, which both the
        // bridge and the loopback server read from.
        var id = BridgeBinaryArtifacts.Instance.Store([1, 2, 3, 4], "application/pdf");

        // Offset 1 and length 2 over [1, 2, 3, 4] read [2, 3]. eof stays false because byte 4 is
        // still unread.
        var chunk = await bridge.HandleAsync(new BridgeInvokeRequest(MsgCommandsNames.HostArtifactsReadChunk, "c",
            JsonSerializer.SerializeToElement(new { artifactId = id, offset = 1, length = 2 })), "photino.message");
        // The CORS preflight answers 204 with a wildcard origin.
        var preflight = await http.SendAsync(new HttpRequestMessage(HttpMethod.Options, $"/api/v2/bridge/artifacts/{id}"));
        // The first GET returns every byte with the stored media type, and the second answers 404,
        // so the download is one-shot. The earlier chunk read did not use the artifact up.
        var first = await http.GetAsync($"/api/v2/bridge/artifacts/{id}");
        var second = await http.GetAsync($"/api/v2/bridge/artifacts/{id}");

        chunk.Payload!.Value.GetProperty("dataBase64").GetString().Should().Be(Convert.ToBase64String([2, 3]));
        chunk.Payload!.Value.GetProperty("eof").GetBoolean().Should().BeFalse();
        preflight.StatusCode.Should().Be(HttpStatusCode.NoContent);
        preflight.Headers.GetValues("Access-Control-Allow-Origin").Should().Equal("*");
        (await first.Content.ReadAsByteArrayAsync()).Should().Equal(1, 2, 3, 4);
        first.Content.Headers.ContentType!.MediaType.Should().Be("application/pdf");
        second.StatusCode.Should().Be(HttpStatusCode.NotFound);
    }

    [Fact]
    public async Task Native_publish_token_opens_the_media_socket_for_the_dev_page_once()
    {
        var port = FreePort();
        // The full desktop bridge with desktop capabilities, which is what exposes
        // NativePublishGate.
        var bridge = ClientsV2DesktopBridgeFactory.Create(Log,
            hostCapabilities: ClientsV2DesktopBridgeFactory.CreateDesktopCapabilities(ClientsV2HostKind.Photino));
        using var loopback = new ClientsV2NativeOAuthLoopback(bridge, () => null, Log);
        loopback.Start(port);

        // Prepare hands out a token and a WebSocket URL that ends with the media socket path.
        var prepared = await bridge.HandleAsync(new BridgeInvokeRequest(MsgCommandsNames.MediaNativePrepare, "m", null), "photino.message");
        var token = prepared.Payload!.Value.GetProperty("token").GetString();
        prepared.Payload!.Value.GetProperty("webSocketUrl").GetString().Should().EndWith(NativeHostMediaSocket.Path);

        // The stand-in camera needs no display; the first packet after `opened` must be a VP8 key frame.
        string opened;
        byte[] first, second;
        using (var socket = await OpenAsync(port, token))
        {
            opened = Encoding.UTF8.GetString((await ReceiveAsync(socket)).Data);
            first = await ReceivePacketAsync(socket);
            second = await ReceivePacketAsync(socket);
            await socket.CloseAsync(WebSocketCloseStatus.NormalClosure, null, new CancellationTokenSource(10_000).Token);
        }
        var entered = false;
        // The session ends asynchronously after the close, so the test polls up to 500 × 20 ms (10
        // s). The assignment in the condition stops the loop as soon as TryEnter succeeds, and
        // Exit hands the gate back so the next open is not blocked by the test itself.
        for (var attempt = 0; attempt < 500 && !(entered = bridge.NativePublishGate!.TryEnter()); attempt++)
            await Task.Delay(20);
        entered.Should().BeTrue("closing the socket ends the session and frees the publish gate");
        bridge.NativePublishGate!.Exit();
        // Reusing the token must fail: the first message received is a Close with the reason
        // "token rejected", so the token works for one session only.
        using var again = await OpenAsync(port, token);
        var refused = await ReceiveAsync(again);

        opened.Should().Contain("\"type\":\"opened\"").And.Contain("\"ok\":true")
            .And.Contain("\"encoder\":\"libvpx_vp8\"").And.Contain("\"codec\":\"vp8\"");
        (first[1] & 1).Should().Be(1, "the first packet is a key frame");
        // Packet layout: byte 0 is the type (2), bit 0 of byte 1 flags a key frame, and bytes 4–7
        // hold the payload length little-endian; a 1000-byte packet must therefore carry 984.
        BinaryPrimitives.ReadUInt32LittleEndian(first.AsSpan(4)).Should().Be((uint)(first.Length - 16));
        // The payload starts after the 16-byte header, so indices 19 to 21 are payload bytes 3 to
        // 5, checked against a fixed sequence.
        first[(16 + 3)..(16 + 6)].Should().Equal(0x9d, 0x01, 0x2a);
        // Bytes 8–15 hold a little-endian 64-bit value that must rise from one packet to the next.
        BinaryPrimitives.ReadUInt64LittleEndian(second.AsSpan(8)).Should().BeGreaterThan(BinaryPrimitives.ReadUInt64LittleEndian(first.AsSpan(8)));
        refused.Type.Should().Be(WebSocketMessageType.Close);
        again.CloseStatusDescription.Should().Be("token rejected");
    }

    /// <summary>Connects as the dev page and sends its open message for the stand-in camera.</summary>
    private static async Task<ClientWebSocket> OpenAsync(int port, string? token)
    {
        var socket = new ClientWebSocket();
        // The socket is opened with the dev page's origin, which the host expects for this
        // connection.
        socket.Options.SetRequestHeader("Origin", ClientsV2DevWebOrigin.Current);
        await socket.ConnectAsync(new Uri($"ws://127.0.0.1:{port}{NativeHostMediaSocket.Path}"), CancellationToken.None);
        // The open message names the capture source, frame size, rate, bitrate, maximum key-frame
        // interval and preview mode. A null token is serialized as JSON null.
        var open = JsonSerializer.Serialize(new
        {
            type = "open", v = 1, token, sourceId = "cam:0", width = 640, height = 360, fps = 10,
            bitrateBps = 1_000_000, keyframeIntervalMaxS = 2, preview = "decode",
        });
        await socket.SendAsync(Encoding.UTF8.GetBytes(open), WebSocketMessageType.Text, true, CancellationToken.None);
        return socket;
    }

    /// <summary>The next encoded packet (16-byte header, type 2), skipping text events and previews.</summary>
    private static async Task<byte[]> ReceivePacketAsync(WebSocket socket)
    {
        // Skips text events and binary messages whose first byte is not 2, such as previews. A
        // Close fails the assertion with the server's close reason instead of looping forever.
        while (true)
        {
            var (type, data) = await ReceiveAsync(socket);
            if (type == WebSocketMessageType.Binary && data[0] == 2)
                return data;
            type.Should().NotBe(WebSocketMessageType.Close, socket.CloseStatusDescription);
        }
    }

    /// <summary>One whole message; waits at most 10 s.</summary>
    private static async Task<(WebSocketMessageType Type, byte[] Data)> ReceiveAsync(WebSocket socket)
    {
        // One 10 s budget covers every fragment of a single message.
        using var timeout = new CancellationTokenSource(10_000);
        using var message = new MemoryStream();
        var buffer = new byte[64 * 1024];
        WebSocketReceiveResult received;
        // Each read fills at most 64 KiB, so larger messages are built from several reads until
        // EndOfMessage. A Close comes back as its type with empty data.
        do
        {
            received = await socket.ReceiveAsync(buffer, timeout.Token);
            message.Write(buffer, 0, received.Count);
        } while (!received.EndOfMessage);
        return (received.MessageType, message.ToArray());
    }

    private static int FreePort()
    {
        // Binding port 0 lets the OS choose a free port, which is then released for the server
        // under test.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    /// <summary>The built host executable with a private home; its output and error lines are collected.</summary>
    private sealed class HostProcess : IDisposable
    {
        /// <summary>
        /// Reader threads add lines to these queues, and the test thread waits on them with a
        /// timeout.
        /// </summary>
        private readonly BlockingCollection<string> _output = new();
        private readonly BlockingCollection<string> _errors = new();

        /// <summary>
        /// True only when Start created the home. A second instance that shares another's home must
        /// not delete it.
        /// </summary>
        private readonly bool _ownsHome;

        private HostProcess(Process process, string home, bool ownsHome)
        {
            Process = process;
            Home = home;
            _ownsHome = ownsHome;
        }

        public Process Process { get; }
        public string Home { get; }

        public static HostProcess Start(string? home = null, params string[] args)
        {
            var ownsHome = home is null;
            home ??= Directory.CreateTempSubdirectory("nativehost-").FullName;
            // The executable sits next to the host assembly under the same name: with .exe on
            // Windows, and with the extension removed elsewhere (ChangeExtension with null).
            var dll = typeof(NativeHostLogging).Assembly.Location;
            var start = new ProcessStartInfo(Path.ChangeExtension(dll, OperatingSystem.IsWindows() ? ".exe" : null))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            foreach (var arg in args)
                start.ArgumentList.Add(arg);
            // Both Unix and Windows per-user locations point inside the private home, so the
            // child's settings and data stay in it.
            start.Environment["HOME"] = home;
            start.Environment["XDG_CONFIG_HOME"] = Path.Combine(home, ".config");
            start.Environment["XDG_DATA_HOME"] = Path.Combine(home, ".local", "share");
            start.Environment["APPDATA"] = Path.Combine(home, "AppData");
            start.Environment["LOCALAPPDATA"] = Path.Combine(home, "LocalAppData");
            // Sends the log dump to the home's native.log, the file WaitForLog reads.
            start.Environment[ClientsV2NativeCtLogger.LogDumpPathEnvVar] = Path.Combine(home, "native.log");
            // Removed so the child does not inherit this variable from the test environment.
            start.Environment.Remove("CLIENTS_V2_WEB_URL");

            var host = new HostProcess(new Process { StartInfo = start }, home, ownsHome);
            // Handlers are attached before Start. A null Data marks the end of the stream and is
            // not queued.
            host.Process.OutputDataReceived += (_, e) => { if (e.Data is not null) host._output.Add(e.Data); };
            host.Process.ErrorDataReceived += (_, e) => { if (e.Data is not null) host._errors.Add(e.Data); };
            host.Process.Start();
            host.Process.BeginOutputReadLine();
            host.Process.BeginErrorReadLine();
            return host;
        }

        /// <summary>
        /// The flush pushes the line to the child at once instead of leaving it in the writer's
        /// buffer.
        /// </summary>
        public void Send(string line)
        {
            Process.StandardInput.WriteLine(line);
            Process.StandardInput.Flush();
        }

        /// <summary>
        /// Each wait allows 30 s for the next line, so the total can run longer while lines keep
        /// arriving. Lines not starting with '{' are skipped, and JSON lines that do not match are
        /// consumed and lost.
        /// </summary>
        public JsonElement Reply(Func<JsonElement, bool> match)
        {
            while (_output.TryTake(out var line, TimeSpan.FromSeconds(30)))
            {
                if (!line.StartsWith('{'))
                    continue;
                var json = JsonDocument.Parse(line).RootElement;
                if (match(json))
                    return json;
            }

            throw new TimeoutException("No matching reply line.");
        }

        /// <summary>
        /// Same scheme as Reply for standard error, with no JSON parsing.
        /// </summary>
        public string ErrorLine(Func<string, bool> match)
        {
            while (_errors.TryTake(out var line, TimeSpan.FromSeconds(30)))
                if (match(line))
                    return line;
            throw new TimeoutException("No matching error line.");
        }

        /// <summary>
        /// Up to 50 tries with a 100 ms sleep after each, including tries where the file does not
        /// exist yet, so about 5 s in all. The file is opened with ReadWrite and Delete sharing so
        /// the host can keep writing to it.
        /// </summary>
        public bool WaitForLog(string text)
        {
            var path = Path.Combine(Home, "native.log");
            for (var attempt = 0; attempt < 50; attempt++, Thread.Sleep(100))
            {
                if (!File.Exists(path))
                    continue;
                using var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete));
                if (reader.ReadToEnd().Contains(text))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Closing input asks the host to exit. If it has not exited after 15 s, the whole process
        /// tree is killed, and the home is deleted only when this instance created it.
        /// </summary>
        public void Dispose()
        {
            if (!Process.HasExited)
            {
                Process.StandardInput.Close();
                if (!Process.WaitForExit(15_000))
                    Process.Kill(entireProcessTree: true);
            }

            Process.Dispose();
            if (_ownsHome)
                Directory.Delete(Home, recursive: true);
        }
    }
}
