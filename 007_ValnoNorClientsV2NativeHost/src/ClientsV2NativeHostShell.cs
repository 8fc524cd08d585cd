/*
 * Opens extra Photino windows for a client meter page and runs a local HTTP listener. The listener
 * receives browser redirects from payment, sign-in, bookings and identity flows, and also serves
 * static files, binary artifacts and media socket traffic. An accept loop on a background task
 * hands each request to its own task, and HandleRequestAsync routes it by method and path, with
 * the first match winning. Callback handlers turn query values into JSON payloads for the bridge,
 * push UI events or navigation messages, schedule a delayed foreground pin of the main window and
 * answer with a localized HTML page. Every response ends in CloseAsync, and one cancellation
 * source ties the loop, bridge calls and deferred pins to Dispose.
 */
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.DesktopBridge;
using ValnoNor.ClientsV2.UiBridge;
using ValnoNor.ClientsV2.ClientLib;
using PelvaVo.Types;
using Photino.ValnoNor;

namespace ValnoNor.ClientsV2.NativeHost;

/// <summary>
/// Static helpers that open secondary windows and hand paths to the OS shell.
/// </summary>
internal static class ClientsV2NativeHostShell
{
    /// <summary>
    /// Keeps a reference to each meter window opened here; every access locks on the list itself.
    /// </summary>
    private static readonly List<PhotinoWindow> MeterWindows = new();

    /// <summary>
    /// Returns false only when mainWindow() yields null; otherwise the new window is loaded and
    /// true is returned.
    /// </summary>
    public static bool OpenClientMeter(string route, Func<PhotinoWindow> mainWindow, Uri defaultWebBase)
    {
        var anchor = mainWindow();
        if (anchor is null)
            return false;

        // A non-blank CLIENTS_V2_WEB_URL overrides defaultWebBase; it must be an absolute URI or
        // the Uri constructor throws.
        var webBase = Environment.GetEnvironmentVariable("CLIENTS_V2_WEB_URL");
        var baseUri = string.IsNullOrWhiteSpace(webBase)
            ? defaultWebBase
            : new Uri(webBase, UriKind.Absolute);
        var path = route.StartsWith('/') ? route : "/" + route;
        var meterUri = new Uri(baseUri, path);

        // The window copies the anchor's size and is centered; the platform settings and WebView
        // permissions are applied before Load so they are in effect for the first page.
        var window = NativeHostWindowIcons.ApplyWindowIcon(new PhotinoWindow(null)
            .SetTitle("ValnoNor — Client Meter")
            .SetUseOsDefaultSize(false)
            .SetSize(anchor.Size)
            .Center()
            .SetResizable(true));
        NativeHostPhotinoPlatform.ConfigureForCurrentOs(window);
        NativeHostWebViewPermissions.Apply(window);
        window.Load(meterUri);
        lock (MeterWindows)
        {
            MeterWindows.Add(window);
        }

        return true;
    }

    public static bool OpenPathWithShell(string path) => ClientsV2ShellFileLauncher.OpenFile(path);
}

/// <summary>
/// Local HTTP listener that completes browser-based flows and relays their results into the running
/// app through the bridge and the UI event hub.
/// </summary>
internal sealed class ClientsV2NativeOAuthLoopback : IDisposable
{
    private readonly ClientsV2BridgeInvoke _bridge;
    private readonly Func<PhotinoWindow?> _getMainWindow;
    private readonly HttpListener _listener = new();
    private readonly ICtLogger _logger;
    /// <summary>
    /// Used both as the allowed origins for the media socket and for the CORS headers on every
    /// response.
    /// </summary>
    private readonly IReadOnlyList<string> _mediaOrigins;
    /// <summary>
    /// Cancelled by Dispose; stops the accept loop and is passed to bridge calls and the deferred
    /// foreground pin.
    /// </summary>
    private readonly CancellationTokenSource _cts = new();

    public ClientsV2NativeOAuthLoopback(
        ClientsV2BridgeInvoke bridge,
        Func<PhotinoWindow?> getMainWindow,
        ICtLogger logger,
        IReadOnlyList<string>? mediaOrigins = null,
        Uri? packagedUi = null)
    {
        _bridge = bridge;
        _getMainWindow = getMainWindow;
        _logger = logger;
        // When no origins are given, the defaults are derived from the packaged UI address, which
        // may itself be null.
        _mediaOrigins = mediaOrigins ?? NativeHostMediaSocket.DefaultOrigins(packagedUi);
    }

    /// <summary>
    /// Listens on the given port or the shared loopback port; HttpListener prefixes must end with
    /// "/". Start returns at once because accepting runs on the thread pool.
    /// </summary>
    public void Start(int? port = null)
    {
        var listenPort = port ?? ClientsV2NativeLoopback.Port;
        _listener.Prefixes.Add(ClientsV2NativeLoopback.BaseUrlFor(listenPort) + "/");
        _listener.Start();
        _logger.LogInfo("Native loopback listener started", null, new Dictionary<string, object?>
        {
            ["port"] = listenPort
        }, "clientsv2.native.loopback.started");
        _ = Task.Run(ListenAsync);
    }

    private async Task ListenAsync()
    {
        // Exceptions from GetContextAsync end the loop only when cancellation was requested, which
        // is the case once Dispose has cancelled and then stopped the listener.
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

            if (ctx is not null)
                _ = Task.Run(() => HandleRequestSafelyAsync(ctx));
        }
    }

    /// <summary>
    /// Logs any handler failure with its path and method, then aborts the response; Abort can throw
    /// on an already closed response, hence the empty catch.
    /// </summary>
    private async Task HandleRequestSafelyAsync(HttpListenerContext ctx)
    {
        try
        {
            await HandleRequestAsync(ctx).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "OAuth loopback request handler failed", new Dictionary<string, object?>
            {
                ["path"] = ctx.Request.Url?.AbsolutePath,
                ["method"] = ctx.Request.HttpMethod
            }, "clientsv2.native.oauth.loopback.handle.failed");
            try
            {
                ctx.Response.Abort();
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Order matters. The media socket path is checked before CORS preflight, and GET is required
    /// only for static files, activation and artifacts. Callback matches use Contains anywhere in
    /// the path, so a path holding both "payment-method-return" and "payment-method-cancel" goes to
    /// the return handler. Unmatched paths get a plain OK page.
    /// </summary>
    private async Task HandleRequestAsync(HttpListenerContext ctx)
    {
        var path = ctx.Request.Url?.AbsolutePath ?? "/";

        if (NativeHostMediaSocket.IsPath(path))
        {
            await NativeHostMediaSocket.HandleAsync(
                    ctx,
                    _bridge,
                    _mediaOrigins,
                    _logger,
                    _cts.Token)
                .ConfigureAwait(false);
            return;
        }

        // Returns true when the request was a preflight and has already been answered.
        if (NativeHostLoopbackCors.TryWritePreflightResponse(ctx, _mediaOrigins))
            return;

        if (string.Equals(ctx.Request.HttpMethod, "GET", StringComparison.OrdinalIgnoreCase)
            && path.StartsWith("/oauth-static/", StringComparison.OrdinalIgnoreCase))
        {
            await HandleOAuthStaticAsync(ctx, path).ConfigureAwait(false);
            return;
        }

        if (string.Equals(ctx.Request.HttpMethod, "GET", StringComparison.OrdinalIgnoreCase)
            && path.Equals("/native/activate-app", StringComparison.OrdinalIgnoreCase))
        {
            await HandleActivateAppAsync(ctx).ConfigureAwait(false);
            return;
        }

        if (string.Equals(ctx.Request.HttpMethod, "GET", StringComparison.OrdinalIgnoreCase)
            && path.StartsWith("/api/v2/bridge/artifacts/", StringComparison.OrdinalIgnoreCase))
        {
            await HandleArtifactAsync(ctx, path).ConfigureAwait(false);
            return;
        }

        if (path.Contains("payment-method-return", StringComparison.OrdinalIgnoreCase))
        {
            await HandlePaymentMethodReturnAsync(ctx).ConfigureAwait(false);
            return;
        }

        if (path.Contains("payment-method-cancel", StringComparison.OrdinalIgnoreCase))
        {
            await HandlePaymentMethodCancelAsync(ctx).ConfigureAwait(false);
            return;
        }

        if (path.Contains("melvotec-auth-return", StringComparison.OrdinalIgnoreCase))
        {
            await HandleMelvotecAuthReturnAsync(ctx).ConfigureAwait(false);
            return;
        }

        if (path.Contains("bookings-oauth-return", StringComparison.OrdinalIgnoreCase))
        {
            await HandleBookingsOAuthReturnAsync(ctx).ConfigureAwait(false);
            return;
        }

        if (path.Contains("einvoicing/identity-return", StringComparison.OrdinalIgnoreCase)
            || path.Contains("identity-return", StringComparison.OrdinalIgnoreCase))
        {
            await HandleIdentityVerificationReturnAsync(ctx).ConfigureAwait(false);
            return;
        }

        await WriteHtmlAsync(ctx, "<html><body>OK</body></html>").ConfigureAwait(false);
    }

    private async Task HandleOAuthStaticAsync(HttpListenerContext ctx, string path)
    {
        // The prefix is cut off and outer slashes trimmed: "/oauth-static/css/a.css/" becomes
        // "css/a.css". An empty remainder or an unresolved file gives 404.
        var relative = path["/oauth-static/".Length..].Trim('/');
        if (string.IsNullOrEmpty(relative)
            || !NativeHostOAuthReturnPages.TryResolveStaticFile(relative, out var body, out var contentType))
        {
            await CloseAsync(ctx, System.Net.HttpStatusCode.NotFound).ConfigureAwait(false);
            return;
        }

        await CloseAsync(ctx, System.Net.HttpStatusCode.OK, contentType, body).ConfigureAwait(false);
    }

    private async Task HandleActivateAppAsync(HttpListenerContext ctx)
    {
        // Starts the activation process first, then answers the browser with the localized
        // activating page.
        NativeHostSingleInstance.SpawnActivateProcess(_logger);
        var locales = _bridge.GetBootstrap().Locales.Repo;
        await WriteHtmlAsync(ctx, NativeHostOAuthReturnPages.RenderActivating(locales)).ConfigureAwait(false);
    }

    private async Task HandleArtifactAsync(HttpListenerContext ctx, string path)
    {
        // Same trimming as static files; an empty handle and a null entry from TryTake both give
        // 404.
        var handle = path["/api/v2/bridge/artifacts/".Length..].Trim('/');
        if (string.IsNullOrEmpty(handle))
        {
            await CloseAsync(ctx, System.Net.HttpStatusCode.NotFound).ConfigureAwait(false);
            return;
        }

        var entry = BridgeBinaryArtifacts.Instance.TryTake(handle);
        if (entry is null)
        {
            await CloseAsync(ctx, System.Net.HttpStatusCode.NotFound).ConfigureAwait(false);
            return;
        }

        await CloseAsync(ctx, System.Net.HttpStatusCode.OK, entry.MimeType, entry.Bytes)
            .ConfigureAwait(false);
    }

    private async Task HandlePaymentMethodReturnAsync(HttpListenerContext ctx)
    {
        var query = ctx.Request.Url?.Query;
        // Missing parameters become empty strings, so the bridge payload always carries both
        // properties.
        var sessionId = GetQueryValue(query, "session_id") ?? string.Empty;
        var friendlyName = GetQueryValue(query, "friendlyName") ?? string.Empty;
        // Default serializer options keep the declared names "sessionId" and "friendlyName". Clone
        // detaches the root element from the document, which is disposed when the method returns.
        using var doc = System.Text.Json.JsonDocument.Parse(
            System.Text.Json.JsonSerializer.Serialize(new { sessionId, friendlyName }));

        var response = await _bridge.HandleAsync(
            new BridgeInvokeRequest(
                "settings.paymentMethods.addStripe.complete",
                Payload: doc.RootElement.Clone()),
            source: "native.oauth-loopback",
            ct: _cts.Token).ConfigureAwait(false);

        var locales = _bridge.GetBootstrap().Locales.Repo;
        // Success needs both Ok and a payload. A missing methodId or displayName becomes null,
        // while a present non-string value makes GetString throw.
        if (response.Ok && response.Payload is { } payload)
        {
            var methodId = payload.TryGetProperty("methodId", out var idEl)
                ? idEl.GetString()
                : null;
            var displayName = payload.TryGetProperty("displayName", out var nameEl)
                ? nameEl.GetString()
                : null;
            PublishPaymentMethodCompleted(methodId, displayName, success: true);
            PublishToast("success", locales.PaymentMethodCreated);
            // Only the success path pins the main window; the error path publishes and answers
            // without it.
            SchedulePinMainWindowTopMostUntilFocus("clientsv2.payment-method.return.foreground");
            await WriteHtmlAsync(ctx, NativeHostOAuthReturnPages.RenderPaymentMethodSuccess(locales))
                .ConfigureAwait(false);
        }
        else
        {
            PublishPaymentMethodCompleted(null, null, success: false);
            // The bridge error text is preferred, with the localized message as the fallback.
            var error = response.Error ?? locales.CouldNotCreatePaymentMethod;
            PublishToast("error", error);
            await WriteHtmlAsync(ctx, NativeHostOAuthReturnPages.RenderPaymentMethodError(error, locales))
                .ConfigureAwait(false);
        }
    }

    private async Task HandlePaymentMethodCancelAsync(HttpListenerContext ctx)
    {
        var locales = _bridge.GetBootstrap().Locales.Repo;
        // A cancel publishes the same failed completion and error toast as a failed return.
        PublishPaymentMethodCompleted(null, null, success: false);
        PublishToast("error", locales.CouldNotCreatePaymentMethod);
        SchedulePinMainWindowTopMostUntilFocus("clientsv2.payment-method.cancel.foreground");
        await WriteHtmlAsync(ctx, NativeHostOAuthReturnPages.RenderPaymentMethodCancelled(locales))
            .ConfigureAwait(false);
    }

    private async Task HandleMelvotecAuthReturnAsync(HttpListenerContext ctx)
    {
        // "sat" takes precedence over "code"; with neither present the bridge receives an empty
        // authCode.
        var authCode = GetQueryValue(ctx.Request.Url?.Query, "sat")
            ?? GetQueryValue(ctx.Request.Url?.Query, "code")
            ?? string.Empty;
        var state = GetQueryValue(ctx.Request.Url?.Query, "state") ?? string.Empty;
        using var doc = System.Text.Json.JsonDocument.Parse(
            System.Text.Json.JsonSerializer.Serialize(new { authCode, state }));

        var response = await _bridge.HandleAsync(
            new BridgeInvokeRequest(
                "auth.melvotec.complete",
                Payload: doc.RootElement.Clone()),
            source: "native.oauth-loopback",
            ct: _cts.Token).ConfigureAwait(false);

        var locales = _bridge.GetBootstrap().Locales.Repo;
        // The pin is scheduled whatever the outcome, with the result recorded as authOk in the log
        // data.
        SchedulePinMainWindowTopMostUntilFocus(
            "clientsv2.auth.melvotec.callback.foreground",
            new Dictionary<string, object?> { ["authOk"] = response.Ok });

        var html = response.Ok
            ? NativeHostOAuthReturnPages.RenderSuccess(locales)
            : NativeHostOAuthReturnPages.RenderError(response.Error ?? locales.UnknownError, locales);
        await WriteHtmlAsync(ctx, html).ConfigureAwait(false);
    }

    private async Task HandleBookingsOAuthReturnAsync(HttpListenerContext ctx)
    {
        var code = GetQueryValue(ctx.Request.Url?.Query, "code") ?? string.Empty;
        var state = GetQueryValue(ctx.Request.Url?.Query, "state") ?? string.Empty;
        var providerStr = GetQueryValue(ctx.Request.Url?.Query, "provider") ?? string.Empty;
        using var doc = System.Text.Json.JsonDocument.Parse(
            System.Text.Json.JsonSerializer.Serialize(new { code, state, providerString = providerStr }));

        var response = await _bridge.HandleAsync(
            new BridgeInvokeRequest(
                "office.bookings.connections.oauth.complete",
                Payload: doc.RootElement.Clone()),
            source: "native.oauth-loopback",
            ct: _cts.Token).ConfigureAwait(false);

        var locales = _bridge.GetBootstrap().Locales.Repo;
        SchedulePinMainWindowTopMostUntilFocus(
            "clientsv2.bookings.oauth.callback.foreground",
            new Dictionary<string, object?> { ["ok"] = response.Ok });

        // A failed navigate message is only logged at debug level; the toast and the HTML page
        // still follow.
        try
        {
            var window = _getMainWindow();
            if (window is not null)
            {
                // PushJson camel-casing leaves these already lower-case names unchanged, and
                // oauthReturn tells the page whether the connection succeeded.
                var navMessage = System.Text.Json.JsonSerializer.Serialize(
                    new
                    {
                        type = "navigate",
                        path = "/app/bookings/settings",
                        oauthReturn = response.Ok
                    },
                    PushJson);
                await window.SendWebMessageAsync(navMessage).ConfigureAwait(false);
            }
        }
        catch (Exception ex)
        {
            _logger.LogDebugLazy(
                () => "Bookings OAuth navigate message failed",
                data: () => new Dictionary<string, object?> { ["error"] = ex.Message },
                eventName: "clientsv2.bookings.oauth.navigate.failed");
        }

        if (response.Ok)
            PublishToast("success", locales.Ok);
        else
            PublishToast("error", response.Error ?? locales.UnknownError);

        var html = response.Ok
            ? NativeHostOAuthReturnPages.RenderSuccess(locales)
            : NativeHostOAuthReturnPages.RenderError(response.Error ?? locales.UnknownError, locales);

        await WriteHtmlAsync(ctx, html).ConfigureAwait(false);
    }

    private async Task HandleIdentityVerificationReturnAsync(HttpListenerContext ctx)
    {
        // No query values are read: an identity return always publishes the event, pins the window
        // and shows the success page.
        PublishIdentityReturned();
        SchedulePinMainWindowTopMostUntilFocus("clientsv2.einvoicing.identity.return.foreground");
        try
        {
            var window = _getMainWindow();
            if (window is not null)
            {
                const string path = "/onboarding/einvoicing/setup/fr/id-verification?identityVerificationReturn=1";
                var navMessage = System.Text.Json.JsonSerializer.Serialize(
                    new { type = "navigate", path },
                    PushJson);
                await window.SendWebMessageAsync(navMessage).ConfigureAwait(false);
            }
        }
        catch (Exception ex)
        {
            _logger.LogDebugLazy(
                () => "Identity verification navigate message failed",
                data: () => new Dictionary<string, object?> { ["error"] = ex.Message },
                eventName: "clientsv2.einvoicing.identity.navigate.failed");
        }

        var locales = _bridge.GetBootstrap().Locales.Repo;
        await WriteHtmlAsync(ctx, NativeHostOAuthReturnPages.RenderSuccess(locales)).ConfigureAwait(false);
    }

    /// <summary>
    /// Runs detached after a 75 ms delay, and the main window is looked up only after that delay.
    /// Cancellation from Dispose is swallowed silently, while any other failure is logged under
    /// eventName plus ".deferred.failed".
    /// </summary>
    private void SchedulePinMainWindowTopMostUntilFocus(
        string eventName,
        Dictionary<string, object?>? data = null)
    {
        _ = Task.Run(async () =>
        {
            try
            {
                await Task.Delay(75, _cts.Token).ConfigureAwait(false);
                await NativeHostPhotinoForeground.TryPinTopMostUntilFocusAsync(
                        _getMainWindow(),
                        _logger,
                        eventName,
                        data)
                    .ConfigureAwait(false);
            }
            catch (OperationCanceledException) when (_cts.IsCancellationRequested)
            {
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Deferred sticky TopMost pin failed", data, eventName + ".deferred.failed");
            }
        });
    }

    /// <summary>
    /// The three publish helpers wrap an anonymous object as a BridgePushMessage on the default
    /// hub, serialized with PushJson.
    /// </summary>
    private static void PublishPaymentMethodCompleted(string? methodId, string? displayName, bool success)
    {
        ClientsV2UiEventHub.Default.Publish(new BridgePushMessage(
            "settings.paymentMethods.addStripe.completed",
            System.Text.Json.JsonSerializer.SerializeToElement(
                new { methodId, displayName, success },
                PushJson)));
    }

    private static void PublishToast(string level, string message)
    {
        ClientsV2UiEventHub.Default.Publish(new BridgePushMessage(
            "ui.toast",
            System.Text.Json.JsonSerializer.SerializeToElement(
                new { level, message },
                PushJson)));
    }

    private static void PublishIdentityReturned()
    {
        ClientsV2UiEventHub.Default.Publish(new BridgePushMessage(
            "einvoicing.identity.returned",
            System.Text.Json.JsonSerializer.SerializeToElement(
                new { returned = true },
                PushJson)));
    }

    /// <summary>
    /// Camel-case output with case-insensitive reading; shared by the push messages and the
    /// navigate messages.
    /// </summary>
    private static readonly System.Text.Json.JsonSerializerOptions PushJson = new()
    {
        PropertyNamingPolicy = System.Text.Json.JsonNamingPolicy.CamelCase,
        PropertyNameCaseInsensitive = true
    };

    /// <summary>
    /// Encodes as UTF-8, matching the charset declared in the content type.
    /// </summary>
    private async Task WriteHtmlAsync(HttpListenerContext ctx, string html)
    {
        var bytes = System.Text.Encoding.UTF8.GetBytes(html);
        await CloseAsync(ctx, System.Net.HttpStatusCode.OK, "text/html; charset=utf-8", bytes)
            .ConfigureAwait(false);
    }

    /// <summary>
    /// CORS headers are applied before the status is set. A null or empty content type is left
    /// unset, and an empty or null body writes nothing. Close then sends the response.
    /// </summary>
    private async Task CloseAsync(
        HttpListenerContext ctx,
        System.Net.HttpStatusCode statusCode,
        string? contentType = null,
        byte[]? body = null)
    {
        var response = ctx.Response;
        NativeHostLoopbackCors.Apply(ctx, _mediaOrigins);
        response.StatusCode = (int)statusCode;
        if (!string.IsNullOrEmpty(contentType))
            response.ContentType = contentType;
        if (body is { Length: > 0 })
            await response.OutputStream.WriteAsync(body).ConfigureAwait(false);
        response.Close();
    }

    /// <summary>
    /// Returns the first pair whose unescaped name matches key, ignoring case, or null when none
    /// matches. For "?a=1&amp;Code=x%20y" and key "code" it returns "x y", and a pair without "="
    /// yields an empty string. UnescapeDataString leaves "+" as a literal plus sign.
    /// </summary>
    private static string? GetQueryValue(string? query, string key)
    {
        if (string.IsNullOrEmpty(query))
            return null;
        var trimmed = query.StartsWith('?') ? query[1..] : query;
        foreach (var pair in trimmed.Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            var idx = pair.IndexOf('=');
            var name = Uri.UnescapeDataString(idx >= 0 ? pair[..idx] : pair);
            if (!name.Equals(key, StringComparison.OrdinalIgnoreCase))
                continue;
            return Uri.UnescapeDataString(idx >= 0 ? pair[(idx + 1)..] : string.Empty);
        }

        return null;
    }

    /// <summary>
    /// Cancelling before Stop ensures the exception Stop causes in GetContextAsync hits the
    /// cancellation filter and ends the loop.
    /// </summary>
    public void Dispose()
    {
        _cts.Cancel();
        _listener.Stop();
        _listener.Close();
    }
}
