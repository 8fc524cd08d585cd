/*
 * Runs the native desktop host's side windows and a localhost HTTP listener that receives browser
 * redirects after external sign-in, payment-method and identity flows. `ClientsV2NativeHostShell`
 * opens extra Photino windows sized like the main window. `ClientsV2NativeOAuthLoopback` must have
 * `Start` called before requests arrive; it then accepts each request on its own task and routes
 * it by path. Each return handler forwards query values to `_bridge`, publishes push messages
 * through `ClientsV2UiEventHub.Default`, may bring the main window forward, and answers the
 * browser with a rendered HTML page. `Dispose` cancels the shared token before stopping the
 * listener, so the accept loop exits quietly.
 */
using System.Net;
using System.Text;
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.UiBridge;
using ValnoNor.ClientsV2.DesktopBridge;
using PelvaVo;
using PelvaVo.Types;
using Photino.ValnoNor;
using ValnoNor.ClientsV2.ClientLib;
using ValnoNor.ClientsV2.ClientLib.Logging;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using System.Threading;

namespace ValnoNor.ClientsV2.NativeHost
{
    internal static class ClientsV2NativeHostShell
    {
        /// <summary>
        /// Holds every meter window opened by `OpenClientMeter`, which keeps a reference to each
        /// one; entries are only added here, under a lock on the list itself.
        /// </summary>
        private static readonly List<PhotinoWindow> MeterWindows = new();

        /// <summary>
        /// Returns false without opening anything when the main window is not available, because
        /// the new window copies its size from that window.
        /// </summary>
        public static bool OpenClientMeter(string route, Func<PhotinoWindow?> mainWindow, Uri defaultWebBase)
        {
            var main = mainWindow();
            if (main is null)
                return false;

            var envWebUrl = Environment.GetEnvironmentVariable("CLIENTS_V2_WEB_URL");
            // The `CLIENTS_V2_WEB_URL` environment variable, when set and not blank, replaces the
            // default base. It must be an absolute URI or the `Uri` constructor throws.
            var webBase = string.IsNullOrWhiteSpace(envWebUrl) ? defaultWebBase : new Uri(envWebUrl, UriKind.Absolute);
            var path = route.StartsWith('/') ? route : "/" + route;
            var target = new Uri(webBase, path);

            var win = new PhotinoWindow(null)
                .SetTitle("ValnoNor — Client Meter")
                .SetUseOsDefaultSize(false)
                .SetSize(main.Size)
                .Center()
                .SetResizable(true);

            // `ApplyWindowIcon` returns the window it works on, and that value is kept in place of
            // the original. Platform setup and webview permissions are applied before `Load`
            // starts navigation.
            win = NativeHostWindowIcons.ApplyWindowIcon(win);
            NativeHostPhotinoPlatform.ConfigureForCurrentOs(win);
            NativeHostWebViewPermissions.Apply(win);
            win.Load(target);

            lock (MeterWindows)
                MeterWindows.Add(win);

            return true;
        }

        public static bool OpenPathWithShell(string path)
            => ClientsV2ShellFileLauncher.OpenFile(path);
    }

    internal sealed class ClientsV2NativeOAuthLoopback : IDisposable
    {
        /// <summary>
        /// Executes named bridge commands such as `auth.melvotec.complete` and supplies the
        /// bootstrap locales that every HTML page is rendered with.
        /// </summary>
        private readonly ClientsV2BridgeInvoke _bridge;
        private readonly Func<PhotinoWindow?> _getMainWindow;
        private readonly ICtLogger _logger;
        /// <summary>
        /// Origins used both for media-socket checks and for the CORS headers added to every
        /// response. When none are passed, the defaults are derived from the packaged UI URI.
        /// </summary>
        private readonly IReadOnlyList<string> _mediaOrigins;
        /// <summary>
        /// Serializer settings for push payloads and webview messages. Anonymous members that
        /// already begin lower-case keep their names under the camel-case policy.
        /// </summary>
        private static readonly JsonSerializerOptions PushJson = new()
        {
            PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
            PropertyNameCaseInsensitive = true
        };
        private readonly HttpListener _listener = new();
        /// <summary>
        /// Shared shutdown signal for the accept loop, the deferred foreground pins, the media
        /// socket and the bridge calls. It is only cancelled by `Dispose`.
        /// </summary>
        private readonly CancellationTokenSource _cts = new();

        public ClientsV2NativeOAuthLoopback(ClientsV2BridgeInvoke bridge, Func<PhotinoWindow?> getMainWindow, ICtLogger logger, IReadOnlyList<string>? mediaOrigins = null, Uri? packagedUi = null)
        {
            _bridge = bridge;
            _getMainWindow = getMainWindow;
            _logger = logger;
            _mediaOrigins = mediaOrigins ?? NativeHostMediaSocket.DefaultOrigins(packagedUi);
        }

        /// <summary>
        /// Registers a single prefix for the chosen port, falling back to
        /// `ClientsV2NativeLoopback.Port`. `HttpListener` prefixes must end in "/", hence the
        /// appended slash. The accept loop runs detached, so `Start` returns once listening begins.
        /// </summary>
        public void Start(int? port = null)
        {
            var p = port ?? ClientsV2NativeLoopback.Port;
            _listener.Prefixes.Add(ClientsV2NativeLoopback.BaseUrlFor(p) + "/");
            _listener.Start();
            _logger.LogInfo(
                "Native loopback listener started",
                null,
                new Dictionary<string, object?> { ["port"] = p },
                "clientsv2.native.loopback.started");
            _ = Task.Run(ListenAsync);
        }

        private async Task ListenAsync()
        {
            // Loops until `Dispose` cancels. Each request is handed to its own task, so a slow
            // bridge call in one handler does not delay accepting the next redirect.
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

                if (ctx is null)
                    continue;

                _ = Task.Run(() => HandleRequestSafelyAsync(ctx));
            }
        }

        /// <summary>
        /// Outer guard for one request. Any handler exception is logged with the request path and
        /// method, then the connection is aborted so the browser is not left waiting.
        /// </summary>
        private async Task HandleRequestSafelyAsync(HttpListenerContext ctx)
        {
            try
            {
                await HandleRequestAsync(ctx).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                _logger.LogError(
                    ex,
                    "OAuth loopback request handler failed",
                    new Dictionary<string, object?>
                    {
                        ["path"] = ctx.Request.Url?.AbsolutePath,
                        ["method"] = ctx.Request.HttpMethod
                    },
                    "clientsv2.native.oauth.loopback.handle.failed");
                try
                {
                    ctx.Response.Abort();
                }
                catch
                {
                    // ignored — response may already be closed
                }
            }
        }

        /// <summary>
        /// Routing order matters. The media socket and CORS preflight are checked first, then the
        /// exact GET routes. After those, redirect paths match by substring with any method, and
        /// the first match wins. Anything unmatched gets a plain OK page.
        /// </summary>
        private async Task HandleRequestAsync(HttpListenerContext ctx)
        {
            var path = ctx.Request.Url?.AbsolutePath ?? "/";
            if (NativeHostMediaSocket.IsPath(path))
            {
                await NativeHostMediaSocket.HandleAsync(ctx, _bridge, _mediaOrigins, _logger, _cts.Token).ConfigureAwait(false);
                return;
            }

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

            // A path containing "einvoicing/identity-return" also contains "identity-return", so
            // the second test alone decides this branch.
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
            // Strips the prefix and surrounding slashes, so "/oauth-static/logo.svg/" gives
            // "logo.svg". A bare "/oauth-static/" gives an empty name and a 404, as does any name
            // the page resolver does not know.
            var fileName = path["/oauth-static/".Length..].Trim('/');
            if (string.IsNullOrEmpty(fileName)
                || !NativeHostOAuthReturnPages.TryResolveStaticFile(fileName, out var bytes, out var mimeType))
            {
                await CloseAsync(ctx, HttpStatusCode.NotFound).ConfigureAwait(false);
                return;
            }

            await CloseAsync(ctx, HttpStatusCode.OK, mimeType, bytes).ConfigureAwait(false);
        }

        private async Task HandleActivateAppAsync(HttpListenerContext ctx)
        {
            // Launches the activation process before rendering the "activating" page, so the page
            // is served even while the app is still coming forward.
            NativeHostSingleInstance.SpawnActivateProcess(_logger);
            var locales = _bridge.GetBootstrap().Locales.Repo;
            await WriteHtmlAsync(ctx, NativeHostOAuthReturnPages.RenderActivating(locales)).ConfigureAwait(false);
        }

        private async Task HandleArtifactAsync(HttpListenerContext ctx, string path)
        {
            // The id is everything after the route prefix, so "/api/v2/bridge/artifacts/abc/"
            // yields "abc". Both an empty id and an id with no stored artifact answer 404 with no
            // body.
            var id = path["/api/v2/bridge/artifacts/".Length..].Trim('/');
            if (string.IsNullOrEmpty(id))
            {
                await CloseAsync(ctx, HttpStatusCode.NotFound).ConfigureAwait(false);
                return;
            }

            var artifact = BridgeBinaryArtifacts.Instance.TryTake(id);
            if (artifact is null)
            {
                await CloseAsync(ctx, HttpStatusCode.NotFound).ConfigureAwait(false);
                return;
            }

            await CloseAsync(ctx, HttpStatusCode.OK, artifact.MimeType, artifact.Bytes).ConfigureAwait(false);
        }

        private async Task HandlePaymentMethodReturnAsync(HttpListenerContext ctx)
        {
            var query = ctx.Request.Url?.Query;
            // Missing query values become empty strings rather than null, so the bridge command
            // always receives both properties.
            var sessionId = GetQueryValue(query, "session_id") ?? string.Empty;
            var friendlyName = GetQueryValue(query, "friendlyName") ?? string.Empty;
            // Builds the command argument by serializing an anonymous object and parsing it back
            // into a `JsonElement`. The `using` declaration keeps the document alive until the
            // method ends, well after `HandleAsync` has read the root element.
            var payload = JsonSerializer.Serialize(new { sessionId, friendlyName });
            using var doc = JsonDocument.Parse(payload);

            var result = await _bridge.HandleAsync(
                new BridgeInvokeRequest(
                    "settings.paymentMethods.addStripe.complete",
                    null,
                    doc.RootElement),
                viaTag: "native.oauth-loopback",
                cancellationToken: _cts.Token).ConfigureAwait(false);

            var locales = _bridge.GetBootstrap().Locales.Repo;
            // Set only when the call succeeded, a payload exists and it has a "methodId" property;
            // in every other case it is null. `displayName` below is extracted the same way.
            var methodId = result.Ok
                ? result.Payload is { } okPayload
                    ? okPayload.TryGetProperty("methodId", out var methodIdElement)
                        ? methodIdElement.GetString()
                        : null
                    : null
                : null;
            var displayName = result.Ok
                ? result.Payload is { } okPayload2
                    ? okPayload2.TryGetProperty("displayName", out var displayElement)
                        ? displayElement.GetString()
                        : null
                    : null
                : null;

            // A successful result with no payload still takes the failure branch. The UI then
            // receives `success = false` and the locale's generic failure text, because
            // `result.Error` is likely null there.
            if (result.Ok && result.Payload.HasValue)
            {
                PublishPaymentMethodCompleted(methodId, displayName, true);
                PublishToast("success", locales.PaymentMethodCreated);
                SchedulePinMainWindowTopMostUntilFocus("clientsv2.payment-method.return.foreground");
                await WriteHtmlAsync(ctx, NativeHostOAuthReturnPages.RenderPaymentMethodSuccess(locales)).ConfigureAwait(false);
            }
            else
            {
                // The completion push is sent with null ids on failure as well, so the UI always
                // learns that the flow ended. Only the success branch also schedules the
                // foreground pin.
                PublishPaymentMethodCompleted(null, null, false);
                var message = result.Error ?? locales.CouldNotCreatePaymentMethod;
                PublishToast("error", message);
                await WriteHtmlAsync(ctx, NativeHostOAuthReturnPages.RenderPaymentMethodError(message, locales)).ConfigureAwait(false);
            }
        }

        private async Task HandlePaymentMethodCancelAsync(HttpListenerContext ctx)
        {
            var locales = _bridge.GetBootstrap().Locales.Repo;
            // A cancelled checkout is reported exactly like a failed one: completion with `success
            // = false` and an error toast. It also brings the main window forward, which the
            // failure branch of the return handler does not.
            PublishPaymentMethodCompleted(null, null, false);
            PublishToast("error", locales.CouldNotCreatePaymentMethod);
            SchedulePinMainWindowTopMostUntilFocus("clientsv2.payment-method.cancel.foreground");
            await WriteHtmlAsync(ctx, NativeHostOAuthReturnPages.RenderPaymentMethodCancelled(locales)).ConfigureAwait(false);
        }

        private async Task HandleMelvotecAuthReturnAsync(HttpListenerContext ctx)
        {
            // "sat" takes precedence over "code": "?code=a&sat=b" sends "b". The value is passed
            // to the bridge as `satCode`.
            var code = GetQueryValue(ctx.Request.Url?.Query, "sat") ?? GetQueryValue(ctx.Request.Url?.Query, "code") ?? string.Empty;
            var state = GetQueryValue(ctx.Request.Url?.Query, "state") ?? string.Empty;

            var payload = JsonSerializer.Serialize(new { satCode = code, state });
            using var doc = JsonDocument.Parse(payload);

            var result = await _bridge.HandleAsync(
                new BridgeInvokeRequest(
                    "auth.melvotec.complete",
                    null,
                    doc.RootElement),
                viaTag: "native.oauth-loopback",
                cancellationToken: _cts.Token).ConfigureAwait(false);

            var locales = _bridge.GetBootstrap().Locales.Repo;
            // The pin is scheduled whatever the outcome, with the outcome attached to its log data
            // under "authOk".
            SchedulePinMainWindowTopMostUntilFocus(
                "clientsv2.auth.melvotec.callback.foreground",
                new Dictionary<string, object>
                {
                    ["authOk"] = result.Ok
                });
            var htmlOut = result.Ok
                ? NativeHostOAuthReturnPages.RenderSuccess(locales)
                : NativeHostOAuthReturnPages.RenderError(result.Error ?? locales.UnknownError, locales);

            await WriteHtmlAsync(ctx, htmlOut).ConfigureAwait(false);
        }

        private async Task HandleBookingsOAuthReturnAsync(HttpListenerContext ctx)
        {
            var code = GetQueryValue(ctx.Request.Url?.Query, "code") ?? string.Empty;
            var state = GetQueryValue(ctx.Request.Url?.Query, "state") ?? string.Empty;
            var provider = GetQueryValue(ctx.Request.Url?.Query, "provider") ?? string.Empty;

            var payload = JsonSerializer.Serialize(new { code, state, provider });
            using var doc = JsonDocument.Parse(payload);

            var result = await _bridge.HandleAsync(
                new BridgeInvokeRequest(
                    "office.bookings.connections.oauth.complete",
                    null,
                    doc.RootElement),
                viaTag: "native.oauth-loopback",
                cancellationToken: _cts.Token).ConfigureAwait(false);

            var locales = _bridge.GetBootstrap().Locales.Repo;
            SchedulePinMainWindowTopMostUntilFocus(
                "clientsv2.bookings.oauth.callback.foreground",
                new Dictionary<string, object>
                {
                    ["ok"] = result.Ok
                });
            try
            {
                var main = _getMainWindow();
                // Tells the main webview to move to the bookings settings screen and passes along
                // the outcome. A missing main window skips the send silently.
                main?.SendWebMessage(JsonSerializer.Serialize(new
                {
                    type = "navigate",
                    path = "/app/bookings/settings",
                    ok = result.Ok
                }, PushJson));
            }
            catch (Exception ex)
            {
                _logger.LogDebugLazy(
                    static () => "Bookings OAuth navigate message failed",
                    null,
                    () => new Dictionary<string, object> { ["error"] = ex.Message },
                    "clientsv2.bookings.oauth.navigate.failed");
            }

            if (result.Ok)
                PublishToast("success", locales.Ok);
            else
                PublishToast("error", result.Error ?? locales.UnknownError);

            var htmlOut = result.Ok
                ? NativeHostOAuthReturnPages.RenderSuccess(locales)
                : NativeHostOAuthReturnPages.RenderError(
                    result.Error ?? locales.UnknownError,
                    locales);

            await WriteHtmlAsync(ctx, htmlOut).ConfigureAwait(false);
        }

        private async Task HandleIdentityVerificationReturnAsync(HttpListenerContext ctx)
        {
            // Marks the pending identity return before publishing and navigating, so code reading
            // `ClientsV2PendingIdentityReturn.Default` sees the mark by the time the UI reacts.
            // The browser always gets the success page; there is no failure path.
            ClientsV2PendingIdentityReturn.Default.Mark();
            PublishIdentityReturned();
            SchedulePinMainWindowTopMostUntilFocus("clientsv2.einvoicing.identity.return.foreground");
            try
            {
                var main = _getMainWindow();
                main?.SendWebMessage(JsonSerializer.Serialize(new
                {
                    type = "navigate",
                    path = "/onboarding/einvoicing/setup/fr/id-verification?identityVerificationReturn=1"
                }, PushJson));
            }
            catch (Exception ex)
            {
                _logger.LogDebugLazy(
                    static () => "Identity verification navigate message failed",
                    null,
                    () => new Dictionary<string, object> { ["error"] = ex.Message },
                    "clientsv2.einvoicing.identity.navigate.failed");
            }

            var locales = _bridge.GetBootstrap().Locales.Repo;
            await WriteHtmlAsync(
                    ctx,
                    NativeHostOAuthReturnPages.RenderSuccess(locales))
                .ConfigureAwait(false);
        }

        /// <summary>
        /// OAuth callbacks complete in the loopback process, which can win foreground focus after the browser.
        /// Short deferred pin — not a continuous TopMost loop (that would block the user in other apps).
        /// </summary>
        private void SchedulePinMainWindowTopMostUntilFocus(
            string eventName,
            Dictionary<string, object>? data = null)
        {
            // Runs detached, so the redirect page is written without waiting for the window work
            // to finish.
            _ = Task.Run(async () =>
            {
                try
                {
                    // Cancelling during this delay throws `OperationCanceledException`, which the
                    // first catch swallows only while shutdown is in progress. Any other failure
                    // is logged under the event name plus ".deferred.failed".
                    await Task.Delay(75, _cts.Token).ConfigureAwait(false);
                    NativeHostPhotinoForeground.TryPinTopMostUntilFocus(
                        _getMainWindow(),
                        _logger,
                        eventName,
                        data);
                }
                catch (OperationCanceledException) when (_cts.IsCancellationRequested)
                {
                    // shutting down
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Deferred sticky TopMost pin failed", data, eventName + ".deferred.failed");
                }
            });
        }

        /// <summary>
        /// The push is sent through the static hub with the success flag set explicitly.
        /// Subscribers receive null `methodId` and `displayName` whenever the bridge did not return
        /// them.
        /// </summary>
        private static void PublishPaymentMethodCompleted(string? methodId, string? displayName, bool success)
        {
            var payload = new
            {
                methodId,
                displayName,
                success
            };
            var push = new BridgePushMessage(
                "settings.paymentMethods.addStripe.completed",
                JsonSerializer.SerializeToElement(payload, PushJson));
            ClientsV2UiEventHub.Default.Publish(push);
        }

        /// <summary>
        /// `level` is passed through as given; the callers in this class use "success" and "error".
        /// </summary>
        private static void PublishToast(string level, string message)
        {
            var payload = new { level, message };
            var push = new BridgePushMessage(
                "ui.toast",
                JsonSerializer.SerializeToElement(payload, PushJson));
            ClientsV2UiEventHub.Default.Publish(push);
        }

        private static void PublishIdentityReturned()
        {
            var payload = new { ok = true };
            var push = new BridgePushMessage(
                "einvoicing.identity.returned",
                JsonSerializer.SerializeToElement(payload, PushJson));
            ClientsV2UiEventHub.Default.Publish(push);
        }

        /// <summary>
        /// Encodes the page as UTF-8 and declares that charset, so localized text renders correctly
        /// in the browser.
        /// </summary>
        private async Task WriteHtmlAsync(HttpListenerContext ctx, string html)
        {
            var bytes = Encoding.UTF8.GetBytes(html);
            await CloseAsync(ctx, HttpStatusCode.OK, "text/html; charset=utf-8", bytes).ConfigureAwait(false);
        }

        private async Task CloseAsync(
            HttpListenerContext ctx,
            HttpStatusCode statusCode,
            string? contentType = null,
            byte[]? body = null)
        {
            var response = ctx.Response;
            // CORS headers are added to every response, including 404s and HTML pages, using the
            // same origin list as the preflight check.
            NativeHostLoopbackCors.Apply(ctx, _mediaOrigins);
            response.StatusCode = (int)statusCode;
            if (!string.IsNullOrEmpty(contentType))
                response.ContentType = contentType;
            // Writes only when there is a body; an empty or null body sends the status code alone.
            // The write does not use `_cts`, so `Dispose` does not cut off a page mid-write.
            if (body is { Length: > 0 })
                await response.OutputStream.WriteAsync(body, CancellationToken.None).ConfigureAwait(false);
            // Closing sends the response and releases the connection; every handler path ends
            // here.
            response.Close();
        }

        /// <summary>
        /// Returns the first parameter whose decoded name equals `key`, ignoring case, or null if
        /// there is none. For "?session_id=x1&amp;friendlyName=My%20Card", "friendlyname" yields
        /// "My Card". A bare "flag" with no "=" yields an empty string. `Uri.UnescapeDataString`
        /// leaves "+" as a plus rather than a space.
        /// </summary>
        private static string? GetQueryValue(string? query, string key)
        {
            if (string.IsNullOrEmpty(query))
                return null;

            foreach (var part in (query.StartsWith('?') ? query[1..] : query).Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                var idx = part.IndexOf('=');
                var name = Uri.UnescapeDataString(idx >= 0 ? part[..idx] : part);
                if (string.Equals(name, key, StringComparison.OrdinalIgnoreCase))
                    return Uri.UnescapeDataString(idx >= 0 ? part[(idx + 1)..] : string.Empty);
            }

            return null;
        }

        public void Dispose()
        {
            // Cancels first so the accept loop treats the listener's stop as shutdown rather than
            // an error. Pending delays and bridge calls observe the same token.
            _cts.Cancel();
            _listener.Stop();
            _listener.Close();
        }
    }
}
