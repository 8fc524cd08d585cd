/*
 * Runs a small HttpListener on a free loopback port and serves the packaged UI folder to the host
 * window. TryStartForPackagedUi chooses between an environment override URL, a dev-web origin when
 * no packaged index.html exists, and starting this server. Only the last choice returns an
 * instance, which the caller owns and must dispose. Start binds the listener and launches
 * ListenAsync, which accepts requests until the shared token is cancelled and hands each one to
 * HandleRequestAsync on its own task. Requests are limited to GET and HEAD, the mode config path
 * is answered from memory, and other paths are mapped through NativeHostBundledUiPathMapping.
 */
using System.Net;
using System.Net.Sockets;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.UiBridge;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.NativeHost;

/// <summary>
/// Serves packaged static assets over loopback HTTP so Photino loads http://127.0.0.1:port.
/// dev-web servers remain available via CLIENTS_V2_WEB_URL.
/// </summary>
internal sealed class NativeHostBundledUiServer : IDisposable
{
    private readonly string _wwwrootRoot;
    private readonly HttpListener _listener = new();
    private readonly CancellationTokenSource _cts = new();
    private readonly ClientsV2MelvotecMode _melvotecMode;
    private readonly ICtLogger? _logger;

    /// <summary>
    /// Set only by Start; before Start runs it holds null despite the non-nullable type.
    /// </summary>
    public Uri BaseUri { get; private set; } = null!;

    public NativeHostBundledUiServer(string wwwrootRoot, ClientsV2MelvotecMode melvotecMode, ICtLogger? logger)
    {
	_wwwrootRoot = Path.GetFullPath(wwwrootRoot);
	_melvotecMode = melvotecMode;
	_logger = logger;
    }

    /// <summary>
    /// In every branch both out URIs get the same value; a null return means no server was started
    /// and nothing needs disposing.
    /// </summary>
    public static NativeHostBundledUiServer? TryStartForPackagedUi(ICtLogger? logger, out Uri loadUri, out Uri meterBaseUrl)
    {
	var overrideUrl = Environment.GetEnvironmentVariable("CLIENTS_V2_WEB_URL");
	if (!string.IsNullOrWhiteSpace(overrideUrl))
	{
	    // The override must be an absolute URI, otherwise the Uri constructor throws here.
	    loadUri = new Uri(overrideUrl, UriKind.Absolute);
	    meterBaseUrl = loadUri;
	    return null;
	}

	var wwwroot = NativeHostBundledUiPathMapping.ResolvePackagedWwwroot(AppContext.BaseDirectory);
	if (!File.Exists(Path.Combine(wwwroot, "index.html")))
	{
	    // Uses a dev-web origin chosen from the effective mode, while the server branch below
	    // keeps the whole mode object.
	    loadUri = DefaultDevWebUrlFor(ClientsV2MelvotecMode.Current.Effective);
	    meterBaseUrl = loadUri;
	    return null;
	}

	var server = new NativeHostBundledUiServer(wwwroot, ClientsV2MelvotecMode.Current, logger);
	server.Start();
	loadUri = server.BaseUri;
	meterBaseUrl = server.BaseUri;
	return server;
    }

    /// <summary>dev-web base URL for the host window in the given mode.</summary>
    internal static Uri DefaultDevWebUrlFor(ClientsV2MelvotecModeId mode)
    {
	var origin = ClientsV2DevWebOrigin.For(mode);
	return new Uri(origin + "/");
    }

    public void Start()
    {
	// Finds a free port by binding a temporary TcpListener to port 0 and releasing it, then
	// registers that port on the HttpListener.
	var port = AllocateLoopbackPort();
	_listener.Prefixes.Add($"http://127.0.0.1:{port}/");
	_listener.Start();
	BaseUri = new Uri($"http://127.0.0.1:{port}/");
	_logger.LogInfo("Bundled UI loopback server started", null, new Dictionary<string, object?>
	{
	    ["port"] = port,
	    ["wwwrootRoot"] = _wwwrootRoot,
	    ["xsMode"] = _melvotecMode.RequestedValue
	}, "clientsv2.host.ui-server.start");
	// Fire-and-forget accept loop; Dispose ends it by cancelling _cts and stopping the listener,
	// so the pending accept fails and one of the filtered catches exits the loop.
	_ = Task.Run(ListenAsync);
    }

    private async Task ListenAsync()
    {
	while (!_cts.IsCancellationRequested)
	{
	    HttpListenerContext? ctx = null;
	    try
	    {
		ctx = await _listener.GetContextAsync().ConfigureAwait(false);
	    }
	    catch when (_cts.IsCancellationRequested)
	    {
		break;
	    }
	    catch (HttpListenerException) when (_cts.IsCancellationRequested)
	    {
		break;
	    }

	    if (ctx is null)
	    {
		continue;
	    }

	    // Each request runs on its own task, so a slow file copy does not hold up accepting the
	    // next request.
	    _ = Task.Run(() => HandleRequestAsync(ctx));
	}
    }

    private async Task HandleRequestAsync(HttpListenerContext ctx)
    {
	if (!string.Equals(ctx.Request.HttpMethod, "GET", StringComparison.OrdinalIgnoreCase)
		&& !string.Equals(ctx.Request.HttpMethod, "HEAD", StringComparison.OrdinalIgnoreCase))
	{
	    ctx.Response.StatusCode = 405;
	    ctx.Response.Close();
	    return;
	}

	// AbsolutePath excludes the query string, so "/app.js?v=2" resolves to app.js.
	var urlPath = ctx.Request.Url?.AbsolutePath ?? "/";

	// Served before file lookup, from the running mode rather than from wwwroot.
	if (NativeHostBundledUiPathMapping.IsMelvotecModeConfigPath(urlPath))
	{
	    await WriteMelvotecModeConfigAsync(ctx).ConfigureAwait(false);
	    return;
	}

	// A path rejected by the mapping's traversal checks gets 400 rather than 404.
	if (!NativeHostBundledUiPathMapping.TryResolveWwwrootFile(_wwwrootRoot, urlPath, out var filePath))
	{
	    ctx.Response.StatusCode = 400;
	    ctx.Response.Close();
	    return;
	}

	var fileExists = File.Exists(filePath);
	if (NativeHostBundledUiPathMapping.ShouldServeSpaFallback(urlPath, fileExists))
	{
	    // Re-resolves to index.html; a missing index.html gives 404 rather than an empty reply.
	    if (!NativeHostBundledUiPathMapping.TryResolveWwwrootFile(_wwwrootRoot, "/index.html", out filePath) || !File.Exists(filePath))
	    {
		ctx.Response.StatusCode = 404;
		ctx.Response.Close();
		return;
	    }

	    fileExists = true;
	}
	else if (!fileExists)
	{
	    ctx.Response.StatusCode = 404;
	    ctx.Response.Close();
	    return;
	}
	var relativePath = Path.GetRelativePath(_wwwrootRoot, filePath).Replace('\\', '/');
	var contentType = NativeHostBundledUiPathMapping.GetContentType(Path.GetExtension(filePath));
	// Headers follow the file actually served, so a fallback route gets index.html's content type
	// and no-cache.
	var cacheHeader = NativeHostBundledUiPathMapping.GetCacheControlHeader(relativePath);
	ctx.Response.StatusCode = 200;
	ctx.Response.ContentType = contentType;
	ctx.Response.Headers["Cache-Control"] = cacheHeader;

	if (string.Equals(ctx.Request.HttpMethod, "HEAD", StringComparison.OrdinalIgnoreCase))
	{
	    // HEAD sends only the length, read from the file's metadata without opening it.
	    ctx.Response.ContentLength64 = new FileInfo(filePath).Length;
	    ctx.Response.Close();
	    return;
	}

	await using var stream = File.OpenRead(filePath);
	ctx.Response.ContentLength64 = stream.Length;
	await stream.CopyToAsync(ctx.Response.OutputStream).ConfigureAwait(false);
	ctx.Response.Close();
    }

    /// <summary>
    /// Serves the mode JSON with no-cache; a HEAD request gets the same headers and length but no
    /// body.
    /// </summary>
    private async Task WriteMelvotecModeConfigAsync(HttpListenerContext ctx)
    {
	var body = System.Text.Encoding.UTF8.GetBytes(NativeHostBundledUiPathMapping.MelvotecModeConfigBody(_melvotecMode));
	ctx.Response.StatusCode = 200;
	ctx.Response.ContentType = "application/json; charset=utf-8";
	ctx.Response.Headers["Cache-Control"] = "no-cache";
	ctx.Response.ContentLength64 = body.Length;
	if (!string.Equals(ctx.Request.HttpMethod, "HEAD", StringComparison.OrdinalIgnoreCase))
	{
	    await ctx.Response.OutputStream.WriteAsync(body).ConfigureAwait(false);
	}
	ctx.Response.Close();
    }

    private static int AllocateLoopbackPort()
    {
	var tcp = new TcpListener(IPAddress.Loopback, 0);
	tcp.Start();
	try
	{
	    return ((IPEndPoint)tcp.LocalEndpoint).Port;
	}
	finally
	{
	    tcp.Stop();
	}
    }

    public void Dispose()
    {
	// Cancels before stopping, so the accept loop finds the token set when its pending call fails
	// and exits instead of retrying.
	_cts.Cancel();
	if (_listener.IsListening)
	{
	    _listener.Stop();
	}

	_listener.Close();
	_cts.Dispose();
    }
}
