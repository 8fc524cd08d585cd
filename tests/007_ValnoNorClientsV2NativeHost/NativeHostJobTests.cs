/*
 * Checks pieces of the native desktop host. These cover single-instance activation over a Unix
 * socket, message dispatch off the window thread and bundled UI file mapping. They also cover the
 * Windows shortcut policy, plus the OAuth loopback server's static files, identity return and CORS
 * answers. Loopback tests bind a port found by FreePort and talk to it with HttpClient.
 */
using System.Net;
using System.Net.Sockets;
using PelvaVo.Types;
using ValnoNor.ClientsV2.ClientLib;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Logging;
using ValnoNor.ClientsV2.NativeHost;

namespace ValnoNor.Tests.NativeHost;

public sealed class NativeHostJobTests
{
    private static readonly ICtLogger Log = new ClientsV2NativeCtLogger();

    [Fact]
    public void Activate_launch_reaches_the_primary_over_the_unix_socket_and_fails_once_it_is_gone()
    {
        // Unix domain sockets are used only off Windows; there the test returns early and counts
        // as passed.
        if (OperatingSystem.IsWindows())
            return;
        var path = Path.Combine(Path.GetTempPath(), $"act-{Guid.NewGuid():N}.sock");

        // The primary listens first so that the signal at 477 has something to connect to.
        var primary = NativeHostUnixActivationSocket.StartListener(path, Log)!;
        NativeHostUnixActivationSocket.TrySignal(path, Log).Should().BeTrue();
        // The pending activation must be accepted within two seconds.
        primary.TryAcceptActivation(CancellationToken.None, TimeSpan.FromSeconds(2)).Should().BeTrue();
        primary.Dispose();

        // After Dispose, signalling fails and the socket file is gone, so a later launch does not
        // find the old socket.
        NativeHostUnixActivationSocket.TrySignal(path, Log).Should().BeFalse();
        File.Exists(path).Should().BeFalse();
    }

    [Fact]
    public void Web_messages_are_handled_off_the_window_loop_thread()
    {
        var handled = new TaskCompletionSource<(string, int)>();
        // The handler records the message and the thread it ran on.
        PhotinoMessageDispatcher.Dispatch("{\"command\":\"ping\"}", m => handled.SetResult((m, Environment.CurrentManagedThreadId)));

        // If nothing arrives within five seconds, the default tuple (null, 0) is used and the
        // message assertion fails.
        var (message, thread) = handled.Task.Wait(TimeSpan.FromSeconds(5)) ? handled.Task.Result : default;
        message.Should().Be("{\"command\":\"ping\"}");
        thread.Should().NotBe(Environment.CurrentManagedThreadId);
    }

    [Fact]
    public void Bundled_ui_serves_fonts_with_their_type_and_refuses_traversal()
    {
        NativeHostBundledUiPathMapping.GetContentType(".otf").Should().Be("font/otf");
        // A request path that climbs above the wwwroot folder is refused.
        NativeHostBundledUiPathMapping.TryResolveWwwrootFile("/srv/wwwroot", "/../secret.txt", out _).Should().BeFalse();
    }

    [Fact]
    public void Shortcut_policy_deletes_stale_titles_but_never_touches_msi_shortcuts()
    {
        const string root = @"C:\Programs", exe = @"C:\App\ValnoNor.ClientsV2.NativeHost.exe";
        // Both calls use the same root and executable. They differ in the shortcut file name and
        // the second argument: one is expected to be deleted and the other left alone.
        NativeHostWindowsShortcutPolicy.Evaluate(Path.Combine(root, "x.lnk"), "ValnoNor.ClientsV2.NativeHost", exe, null, exe, "ValnoNor.ClientsV2.NativeHost.exe", root)
            .Should().Be(NativeHostWindowsShortcutPolicy.ShortcutAction.Delete);
        NativeHostWindowsShortcutPolicy.Evaluate(Path.Combine(root, "VelleRex.lnk"), "VelleRex", exe, null, exe, "ValnoNor.ClientsV2.NativeHost.exe", root)
            .Should().Be(NativeHostWindowsShortcutPolicy.ShortcutAction.None);
    }

    [Fact]
    public async Task Loopback_serves_the_return_stylesheet_and_marks_an_identity_return()
    {
        var port = FreePort();
        // The loopback gets a bridge invoker, a delegate returning null and the logger, and
        // listens on the port from FreePort.
        using var loopback = new ClientsV2NativeOAuthLoopback(new ClientsV2BridgeInvoke(Log), () => null, Log);
        loopback.Start(port);
        using var http = new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{port}") };

        var css = await http.GetAsync("/oauth-static/oauth-return.css");
        css.StatusCode.Should().Be(HttpStatusCode.OK);
        css.Content.Headers.ContentType!.MediaType.Should().Be("text/css");

        (await http.GetAsync("/einvoicing/identity-return")).StatusCode.Should().Be(HttpStatusCode.OK);
        ClientsV2PendingIdentityReturn.Default.TryConsume().Should().BeTrue();
    }

    [Fact]
    public async Task Loopback_answers_cors_for_the_ui_origin_and_not_for_another_site()
    {
        const string ui = "http://127.0.0.1:40001";
        var port = FreePort();
        // The packaged UI origin is the only cross-site origin the loopback should answer for.
        using var loopback = new ClientsV2NativeOAuthLoopback(new ClientsV2BridgeInvoke(Log), () => null, Log, packagedUi: new Uri(ui + "/"));
        loopback.Start(port);
        using var http = new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{port}") };

        // Sends a request with the given Origin header. Returns the Access-Control-Allow-Origin
        // values joined with commas, or null when the header is absent.
        async Task<string?> AllowOriginAsync(HttpMethod method, string origin)
        {
            using var request = new HttpRequestMessage(method, "/oauth-static/oauth-return.css");
            request.Headers.Add("Origin", origin);
            using var response = await http.SendAsync(request);
            return response.Headers.TryGetValues("Access-Control-Allow-Origin", out var values) ? string.Join(",", values) : null;
        }

        (await AllowOriginAsync(HttpMethod.Options, ui)).Should().Be(ui);
        (await AllowOriginAsync(HttpMethod.Get, ui)).Should().Be(ui);
        (await AllowOriginAsync(HttpMethod.Options, "https://shop.example.test")).Should().BeNull();
        (await AllowOriginAsync(HttpMethod.Get, "https://shop.example.test")).Should().BeNull();
    }

    /// <summary>
    /// Port 0 lets the OS pick a free loopback port, which is read back and released for the
    /// loopback to bind.
    /// </summary>
    private static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }
}
