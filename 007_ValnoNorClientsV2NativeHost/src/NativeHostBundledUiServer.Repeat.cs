/*
 * Hosts the packaged web UI on a loopback HTTP port so the webview loads it from an http origin.
 * TryStartForPackagedUi chooses between an explicit URL, a dev server URL and starting this
 * server. Start takes a free port, starts HttpListener and runs a background accept loop that
 * hands each request to its own task. Requests are answered from the web root through
 * NativeHostBundledUiPathMapping, apart from one config URL answered from memory, and Dispose
 * cancels the loop and closes the listener.
 */
using System.Net;
using ValnoNor.ClientsV2.ClientLib.Logging;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.NativeHost;

/// <summary>
/// Serves <c>wwwroot</c> over loopback HTTP so packaged Blazor resources use an origin (not <c>file://</c>).
/// </summary>
internal sealed class NativeHostBundledUiServer(string wwwrootRoot, ClientsV2MelvotecMode melvotecMode, ICtLogger logger) : IDisposable
{
    /// <summary>
    /// Normalised once, so every request's relative-path and root checks compare against the same
    /// full path.
    /// </summary>
    private readonly string _wwwrootRoot = Path.GetFullPath(wwwrootRoot);
    private readonly ClientsV2MelvotecMode _melvotecMode = melvotecMode;
    private readonly ICtLogger _logger = logger;
    private readonly HttpListener _listener = new();
    private readonly CancellationTokenSource _cts = new();
    // Base URI for the bundled UI once listening (e.g. http://127.0.0.1:54321/).
    public Uri? BaseUri { get; private set; }

    /// <summary>
    /// Returns a running server only when it started one, and otherwise null; the caller must
    /// dispose any non-null result. Both out values are always the same URI.
    /// </summary>
    public static NativeHostBundledUiServer? TryStartForPackagedUi(ICtLogger logger, out Uri loadUri, out Uri meterBaseUrl)
    {
        var explicitUrl = Environment.GetEnvironmentVariable("CLIENTS_V2_WEB_URL");
        // An explicit URL wins over packaged files; new Uri throws if the variable is not an
        // absolute URI.
        if (!string.IsNullOrWhiteSpace(explicitUrl))
        {
            loadUri = new Uri(explicitUrl, UriKind.Absolute);
            meterBaseUrl = loadUri;
            return null;
        }

        var wwwroot = NativeHostBundledUiPathMapping.ResolvePackagedWwwroot(AppContext.BaseDirectory);
        // Without a packaged index.html no server starts, and the UI loads from the dev origin for
        // the current effective mode.
        if (!File.Exists(Path.Combine(wwwroot, "index.html")))
        {
            loadUri = DefaultDevWebUrlFor(ClientsV2MelvotecMode.Current.Effective);
            meterBaseUrl = loadUri;
            return null;
        }

        var server = new NativeHostBundledUiServer(wwwroot, ClientsV2MelvotecMode.Current, logger);
        server.Start();
        loadUri = server.BaseUri!;
        meterBaseUrl = server.BaseUri!;

        return server;
    }

    internal static Uri DefaultDevWebUrlFor(UiBridge.ClientsV2MelvotecModeId mode)
    {
        var origin = ClientsV2DevWebOrigin.For(mode);

        return new Uri(origin + "/");
    }

    public void Start()
    {
        // Binds a loopback socket on port 0 so the OS assigns a free port, then releases it for
        // HttpListener to register.
        var port = AllocateLoopbackPort();
        _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        _listener.Start();
        // Assigned only after the listener has started, so BaseUri stays null if Start throws.
        BaseUri = new Uri($"http://127.0.0.1:{port}/");
        _logger.LogInfo("Bundled UI loopback server started", source: "clientsv2.host.ui-server.start",
            data: new Dictionary<string, object?>
            {
                ["port"] = port,
                ["wwwrootRoot"] = _wwwrootRoot,
                ["xsMode"] = _melvotecMode.RequestedValue
            });
        // The accept loop runs in the background, so Start returns as soon as listening begins.
        _ = Task.Run(ListenAsync);
    }

    private async Task ListenAsync()
    {
        // Each accepted request is handed off to its own task, so a slow file copy does not hold
        // up the next accept.
        while (!_cts.IsCancellationRequested)
        {
            HttpListenerContext? ctx = null;
            try
            {
                // Stopping the listener makes this await throw. The filters below treat that as a
                // clean exit only if cancellation was already requested, which is why Dispose
                // cancels before it stops.
                var result = await _listener.GetContextAsync().ConfigureAwait(false);
                ctx = result;
            }
            catch when (_cts.IsCancellationRequested)
            {
                break;
            }
            catch (HttpListenerException) when (_cts.IsCancellationRequested)
            {
                break;
            }

            if (ctx is not null)
                _ = Task.Run(() => HandleRequestAsync(ctx));
        }
    }

    private async Task HandleRequestAsync(HttpListenerContext ctx)
    {
        // Only GET and HEAD are served; any other method gets 405 with no body.
        if (!string.Equals(ctx.Request.HttpMethod, "GET", StringComparison.OrdinalIgnoreCase)
            && !string.Equals(ctx.Request.HttpMethod, "HEAD", StringComparison.OrdinalIgnoreCase))
        {
            ctx.Response.StatusCode = 405;
            ctx.Response.Close();

            return;
        }

        var urlPath = ctx.Request.Url?.AbsolutePath ?? "/";

        // Checked before file mapping, so the config URL is answered from the in-memory mode even
        // if a file of that name exists.
        if (NativeHostBundledUiPathMapping.IsMelvotecModeConfigPath(urlPath))
        {
            await WriteMelvotecModeConfigAsync(ctx).ConfigureAwait(false);

            return;
        }

        // Paths refused by the mapping get 400, not 404.
        if (!NativeHostBundledUiPathMapping.TryResolveWwwrootFile(_wwwrootRoot, urlPath, out var filePath))
        {
            ctx.Response.StatusCode = 400;
            ctx.Response.Close();

            return;
        }

        var fileExists = File.Exists(filePath);

        // Missing paths without an extension get index.html. For example, GET /settings with no
        // such file serves index.html as text/html with no-cache.
        if (NativeHostBundledUiPathMapping.ShouldServeSpaFallback(urlPath, fileExists))
        {
            if (!NativeHostBundledUiPathMapping.TryResolveWwwrootFile(_wwwrootRoot, "/index.html", out filePath)
                || !File.Exists(filePath))
            {
                ctx.Response.StatusCode = 404;
                ctx.Response.Close();

                return;
            }

            fileExists = true;
        }
        else if (!fileExists)
        {
            // A missing path with a dot in its last segment, such as /missing.js, gets a real 404.
            ctx.Response.StatusCode = 404;
            ctx.Response.Close();

            return;
        }

        // The relative path of the file actually served, which is index.html after a fallback,
        // decides both headers.
        var relativePath = Path.GetRelativePath(_wwwrootRoot, filePath).Replace('\\', '/');
        var contentType = NativeHostBundledUiPathMapping.GetContentType(Path.GetExtension(filePath));
        var cacheControl = NativeHostBundledUiPathMapping.GetCacheControlHeader(relativePath);
        ctx.Response.StatusCode = 200;
        ctx.Response.ContentType = contentType;
        ctx.Response.Headers["Cache-Control"] = cacheControl;

        if (string.Equals(ctx.Request.HttpMethod, "HEAD", StringComparison.OrdinalIgnoreCase))
        {
            // HEAD takes the length from file metadata and closes without opening the file.
            ctx.Response.ContentLength64 = new FileInfo(filePath).Length;
            ctx.Response.Close();

            return;
        }

        await using var stream = File.OpenRead(filePath);
        ctx.Response.ContentLength64 = stream.Length;
        await stream.CopyToAsync(ctx.Response.OutputStream).ConfigureAwait(false);
        ctx.Response.Close();
    }

    private async Task WriteMelvotecModeConfigAsync(HttpListenerContext ctx)
    {
        // Built on each request from this server's mode. HEAD gets the same headers and length but
        // no body.
        var payload = System.Text.Encoding.UTF8.GetBytes(NativeHostBundledUiPathMapping.MelvotecModeConfigBody(_melvotecMode));
        ctx.Response.StatusCode = 200;
        ctx.Response.ContentType = "application/json; charset=utf-8";
        ctx.Response.Headers["Cache-Control"] = "no-cache";
        ctx.Response.ContentLength64 = payload.LongLength;

        if (!string.Equals(ctx.Request.HttpMethod, "HEAD", StringComparison.OrdinalIgnoreCase))
            await ctx.Response.OutputStream.WriteAsync(payload).ConfigureAwait(false);

        ctx.Response.Close();
    }

    private static int AllocateLoopbackPort()
    {
        var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
        probe.Start();

        try
        {
            return ((IPEndPoint)probe.LocalEndpoint).Port;
        }
        finally
        {
            probe.Stop();
        }
    }

    /// <summary>
    /// Cancelling first lets the accept loop's filters see the request and exit. The listener is
    /// stopped only while it is listening, then closed.
    /// </summary>
    public void Dispose()
    {
        _cts.Cancel();
        
        if (_listener.IsListening)
            _listener.Stop();

        _listener.Close();
        _cts.Dispose();
    }
}
