using System.Net;
using System.Text.Json;

namespace ValnoNor.ClientsV2.NativeHost;

/// <summary>
/// Permissive CORS for the loopback HTTP bridge so packaged Blazor WASM (served from another
/// 127.0.0.1 port) can <c>fetch</c> host routes such as <c>/api/v2/bridge/media/metrics</c>.
/// </summary>
internal static class NativeHostLoopbackCors
{
    /// <summary>Loopback-only bridge; dev UI ports vary per workspace so origin is wildcard.</summary>
    internal const string AllowOrigin = "*";

    /// <summary>
    /// Lets page script read every response header.
    /// </summary>
    internal const string ExposeHeaders = "*";

    internal const string DefaultAllowMethods = "GET, POST, PUT, DELETE, PATCH, HEAD, OPTIONS";
    internal const string DefaultAllowHeaders = "*";
    /// <summary>
    /// Browsers may cache a preflight for 86400 s (24 hours).
    /// </summary>
    internal const string MaxAgeSeconds = "86400";

    /// <summary>
    /// Short-circuits CORS preflight (<c>OPTIONS</c>) so browsers can call POST bridge routes
    /// from another loopback origin.
    /// </summary>
    public static bool TryWritePreflightResponse(HttpListenerContext ctx)
    {
        // Returns false without touching the response, so the caller goes on handling non-OPTIONS
        // requests.
        if (!string.Equals(ctx.Request.HttpMethod, "OPTIONS", StringComparison.OrdinalIgnoreCase))
            return false;

        var response = ctx.Response;
        var request = ctx.Request;

        response.AddHeader("Access-Control-Allow-Origin", AllowOrigin);

        // Echoes the method and headers the browser asked for, and falls back to the defaults when
        // they are absent.
        var requestMethod = request.Headers["Access-Control-Request-Method"];
        response.AddHeader(
            "Access-Control-Allow-Methods",
            string.IsNullOrEmpty(requestMethod) ? DefaultAllowMethods : requestMethod);

        var requestHeaders = request.Headers["Access-Control-Request-Headers"];
        response.AddHeader(
            "Access-Control-Allow-Headers",
            string.IsNullOrEmpty(requestHeaders) ? DefaultAllowHeaders : requestHeaders);

        response.AddHeader("Access-Control-Max-Age", MaxAgeSeconds);
        // The response is closed here; after a true result the caller must not write to it.
        response.StatusCode = 204;
        response.Close();

        return true;
    }

    public static void Apply(HttpListenerResponse response)
    {
        // Only adds headers, so it must run before the body is written or the response is closed.
        response.AddHeader("Access-Control-Allow-Origin", AllowOrigin);
        response.AddHeader("Access-Control-Expose-Headers", ExposeHeaders);
    }
}
