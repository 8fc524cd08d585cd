using System.Net;
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Media.NativePublish;

namespace ValnoNor.ClientsV2.NativeHost;

/// <summary>
/// CORS for the loopback HTTP bridge so packaged Blazor WASM (served from another
/// 127.0.0.1 port) can <c>fetch</c> host routes such as <c>/api/v2/bridge/media/metrics</c>.
/// Only the UI's own origins (the media socket's allow-list) are echoed; any other origin gets no
/// <c>Access-Control-Allow-Origin</c>.
/// </summary>
internal static class NativeHostLoopbackCors
{
    /// <summary>Answered to a request with no <c>Origin</c> (not a browser's cross-origin call).</summary>
    internal const string AllowOrigin = "*";

    internal const string ExposeHeaders = "*";

    internal const string DefaultAllowMethods = "GET, POST, PUT, DELETE, PATCH, HEAD, OPTIONS";
    internal const string DefaultAllowHeaders = "*";
    internal const string MaxAgeSeconds = "86400";

    /// <summary>
    /// Short-circuits CORS preflight (<c>OPTIONS</c>) so browsers can call POST bridge routes
    /// from the UI's own loopback origin; any other origin gets a 403.
    /// </summary>
    public static bool TryWritePreflightResponse(HttpListenerContext ctx, IReadOnlyList<string> origins)
    {
        if (!string.Equals(ctx.Request.HttpMethod, "OPTIONS", StringComparison.OrdinalIgnoreCase))
            return false;

        var response = ctx.Response;
        var request = ctx.Request;

        response.AddHeader("Vary", "Origin");
        var allowOrigin = AllowOriginFor(request, origins);
        if (allowOrigin is null)
        {
            response.StatusCode = 403;
            response.Close();
            return true;
        }

        response.AddHeader("Access-Control-Allow-Origin", allowOrigin);

        var requestMethod = request.Headers["Access-Control-Request-Method"];
        response.AddHeader(
            "Access-Control-Allow-Methods",
            string.IsNullOrEmpty(requestMethod) ? DefaultAllowMethods : requestMethod);

        var requestHeaders = request.Headers["Access-Control-Request-Headers"];
        response.AddHeader(
            "Access-Control-Allow-Headers",
            string.IsNullOrEmpty(requestHeaders) ? DefaultAllowHeaders : requestHeaders);

        response.AddHeader("Access-Control-Max-Age", MaxAgeSeconds);
        response.StatusCode = 204;
        response.Close();

        return true;
    }

    public static void Apply(HttpListenerContext ctx, IReadOnlyList<string> origins)
    {
        var response = ctx.Response;
        var allowOrigin = AllowOriginFor(ctx.Request, origins);
        response.AddHeader("Vary", "Origin");
        if (allowOrigin is null)
            return;

        response.AddHeader("Access-Control-Allow-Origin", allowOrigin);
        response.AddHeader("Access-Control-Expose-Headers", ExposeHeaders);
    }

    /// <summary>The request's origin when it is on the list, <see cref="AllowOrigin"/> when it has none, else null.</summary>
    private static string? AllowOriginFor(HttpListenerRequest request, IReadOnlyList<string> origins)
    {
        var origin = request.Headers["Origin"];
        return string.IsNullOrEmpty(origin) ? AllowOrigin : new LoopbackOriginPolicy(origins).AllowOriginHeader(origin);
    }
}
