/*
 * Accepts the native media publish WebSocket at one fixed path and hands the connection to a
 * publish session. Allowed origins come from the packaged UI address, the dev origins for the mode
 * and an optional CLIENTS_V2_WEB_URL. HandleAsync checks origin, method, upgrade request, bridge
 * readiness and the publish gate in that order, and answers each failure with a status code. It
 * accepts the socket only after entering the gate and leaves the gate when the session ends.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;
using ValnoNor.ClientsV2.ClientLib;
using ValnoNor.ClientsV2.ClientLib.Media;
using ValnoNor.ClientsV2.ClientLib.Media.NativePublish;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.NativeHost;

/// <summary>
/// Accepts binary browser WebM publish sockets at
/// <c>/api/v2/bridge/media/native</c>, validates strict opaque tokens, enforces loopback Origin,
/// and drives a <see cref="NativePublishSession"/>.
/// </summary>
internal static class NativeHostMediaSocket
{
    public const string Path = "/api/v2/bridge/media/native";

    public static bool IsPath(string path) =>
        string.Equals(path, Path, StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// Overload that fills in the current effective mode.
    /// </summary>
    public static IReadOnlyList<string> DefaultOrigins(Uri? packagedUi = null) =>
        DefaultOrigins(packagedUi, ClientLib.Bootstrap.ClientsV2MelvotecMode.Current.Effective);

    public static IReadOnlyList<string> DefaultOrigins(Uri? packagedUi, UiBridge.ClientsV2MelvotecModeId mode)
    {
        List<string> origins = [];

        if (packagedUi is { IsAbsoluteUri: true })
            origins.Add(packagedUi.GetLeftPart(UriPartial.Authority));

        origins.Add(ClientLib.Bootstrap.ClientsV2DevWebOrigin.For(mode));
        origins.Add(ClientLib.Bootstrap.ClientsV2DevWebOrigin.LocalhostFor(mode));

        // A missing or non-absolute CLIENTS_V2_WEB_URL is skipped rather than throwing.
        if (Uri.TryCreate(Environment.GetEnvironmentVariable("CLIENTS_V2_WEB_URL"), UriKind.Absolute,
                out var web))
        {
            origins.Add(web.GetLeftPart(UriPartial.Authority));
        }

        return origins;
    }

    public static async Task HandleAsync(
        HttpListenerContext context,
        ClientsV2BridgeInvoke bridge,
        IReadOnlyList<string> origins,
        ICtLogger logger,
        CancellationToken cancellationToken)
    {
        var response = context.Response;
        var origin = context.Request.Headers["Origin"];
        var policy = new LoopbackOriginPolicy(origins);
        var allowHeader = policy.AllowOriginHeader(origin);

        // The origin is checked before anything else, so a refused origin gets 403 even on a
        // preflight.
        if (allowHeader is null)
        {
            await CloseAsync(response, HttpStatusCode.Forbidden).ConfigureAwait(false);

            return;
        }

        // A preflight for the socket path gets 204 with its own short list of methods and headers.
        if (string.Equals(context.Request.HttpMethod, "OPTIONS", StringComparison.OrdinalIgnoreCase))
        {
            response.AddHeader("Access-Control-Allow-Origin", allowHeader);
            response.AddHeader("Vary", "Origin");
            response.AddHeader("Access-Control-Allow-Methods", "GET, OPTIONS");
            response.AddHeader("Access-Control-Allow-Headers", "Content-Type");
            await CloseAsync(response, HttpStatusCode.NoContent).ConfigureAwait(false);

            return;
        }

        if (!string.Equals(context.Request.HttpMethod, "GET", StringComparison.OrdinalIgnoreCase))
        {
            await CloseAsync(response, HttpStatusCode.MethodNotAllowed).ConfigureAwait(false);

            return;
        }

        // A plain GET without an upgrade gets 400. The Allow-Origin header is added so browser
        // script can read that status.
        if (!context.Request.IsWebSocketRequest)
        {
            response.AddHeader("Access-Control-Allow-Origin", allowHeader);
            await CloseAsync(response, HttpStatusCode.BadRequest).ConfigureAwait(false);

            return;
        }

        // Without native video or publish tokens on the bridge, the endpoint answers 503.
        if (bridge.NativeVideo is null || bridge.NativePublishTokens is null)
        {
            await CloseAsync(response, HttpStatusCode.ServiceUnavailable).ConfigureAwait(false);

            return;
        }

        // When the gate refuses entry the request gets 409. This check sits outside the try, so a
        // refused request never calls Exit.
        if (!bridge.NativePublishGate.TryEnter())
        {
            response.AddHeader("Access-Control-Allow-Origin", allowHeader);
            await CloseAsync(response, HttpStatusCode.Conflict).ConfigureAwait(false);

            return;
        }

        try
        {
            // The upgrade is accepted only while the gate is held, so a refused client never gets
            // a socket.
            var websocketContext = await context.AcceptWebSocketAsync(subProtocol: null)
                .ConfigureAwait(false);
            await new NativePublishSession(
                    bridge.NativeVideo,
                    bridge.NativePublishTokens,
                    logger)
                .RunAsync(websocketContext.WebSocket, cancellationToken)
                .ConfigureAwait(false);
        }
        catch (PlatformNotSupportedException ex)
        {
            // A missing WebSocket capability is logged and the response aborted; any failure while
            // aborting is ignored.
            logger.LogError(ex, "HttpListener WebSocket is not supported on this OS.", eventName: "media.native.socket.unsupported");
            try
            {
                response.Abort();
            }
            catch (Exception)
            {
                // ignored
            }
        }
        catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested)
        {
            // normal shutdown
        }
        finally
        {
            // Runs on every outcome after entry, including exceptions that escape this method.
            bridge.NativePublishGate.Exit();
        }
    }

    /// <summary>
    /// Sets the status and closes synchronously, returning a completed task so callers can await it
    /// in the same way as other steps.
    /// </summary>
    private static Task CloseAsync(HttpListenerResponse response, HttpStatusCode status)
    {
        response.StatusCode = (int)status;
        response.Close();

        return Task.CompletedTask;
    }
}
