/*
 * Builds the URL that identity verification sends the user back to, chosen from the host tag. MAUI
 * hosts get a fixed app deep link, hosts that open the native OS browser get the desktop loopback
 * address, and every other host gets a web route. That route is built from the page origin and a
 * route prefix, both read from the bridge payload by ReadLaunchHints. The two-argument-plus-port
 * overload lets the loopback port be supplied directly, while the shorter overload uses the active
 * native loopback port.
 */
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Launch;
using ValnoNor.ClientsV2.ClientLib.Settings;

namespace ValnoNor.ClientsV2.ClientLib.Einvoicing;

public static class ClientsV2EInvoicingIdentityUrls
{
    /// <summary>
    /// The mobile deep link, desktop loopback path and web path with its query flag are the three
    /// return shapes produced by ResolveReturnTarget.
    /// </summary>
    public const string MobileReturnTarget = "valnonor://einvoicing/identityReturn";
    public const string DesktopLoopbackPath = "/einvoicing/identity-return";
    public const string WasmRelativePath = "/einvoicing/setup/fr/id-verification";
    public const string WasmReturnQuery = "identityVerificationReturn=1";

    /// <summary>
    /// Desktop return target for the active native loopback host.
    /// </summary>
    public static string DesktopReturnTarget => DesktopReturnTargetFor(ClientsV2NativeLoopback.Port);

    public static string DesktopReturnTargetFor(int port)
        => ClientsV2NativeLoopback.BaseUrlFor(port) + DesktopLoopbackPath;

    public static string ResolveReturnTarget(string? hostViaTag, string? webOrigin, string? routePrefix)
        => ResolveReturnTarget(hostViaTag, webOrigin, routePrefix, ClientsV2NativeLoopback.Port);

    public static string ResolveReturnTarget(
        string? hostViaTag,
        string? webOrigin,
        string? routePrefix,
        int nativeLoopbackPort)
    {
        // Order matters: the MAUI check runs first, so a MAUI tag never reaches the native browser
        // or web branches.
        if (IsMauiHost(hostViaTag))
            return MobileReturnTarget;

        // A null tag is passed as an empty string, because UsesNativeOsBrowser takes a non-null
        // tag.
        if (ClientsV2HostUrlLauncher.UsesNativeOsBrowser(hostViaTag ?? string.Empty))
            return DesktopReturnTargetFor(nativeLoopbackPort);

        // The origin is wrapped in a JSON object so the shared Stripe helper can read it; a blank
        // origin is passed as null and left to that helper's default.
        var origin = ClientsV2StripePaymentMethodUrls.GetWebOrigin(SerializeOrigin(webOrigin));
        var prefix = NormalizeRoutePrefix(routePrefix);
        // For example, routePrefix "app" gives
        // "{origin}/app/einvoicing/setup/fr/id-verification?identityVerificationReturn=1".
        return $"{origin}{prefix}{WasmRelativePath}?{WasmReturnQuery}";
    }

    /// <summary>
    /// A null tag is not treated as a MAUI host, matching ResolveReturnTarget accepting null.
    /// </summary>
    public static bool IsMauiHost(string? hostViaTag)
        => hostViaTag?.Contains("maui", StringComparison.OrdinalIgnoreCase) == true;

    public static (string? WebOrigin, string? RoutePrefix) ReadLaunchHints(JsonElement? payload)
    {
        // A missing or non-object payload yields (null, null), which later falls back to the
        // defaults.
        if (payload is not { ValueKind: JsonValueKind.Object } root)
            return (null, null);

        var webOrigin = root.TryGetProperty("webOrigin", out var originEl)
            && originEl.ValueKind == JsonValueKind.String
                ? originEl.GetString()
                : null;
        var routePrefix = root.TryGetProperty("routePrefix", out var prefixEl)
            && prefixEl.ValueKind == JsonValueKind.String
                ? prefixEl.GetString()
                : null;

        return (webOrigin, routePrefix);
    }

    internal static string NormalizeRoutePrefix(string? routePrefix)
    {
        // Only "/app" is kept, compared case-insensitively and always returned in lowercase. Null,
        // blank or any other prefix becomes "/onboarding"; for example, "APP" becomes "/APP" and
        // then "/app", while "admin" becomes "/onboarding".
        var prefix = (routePrefix ?? "/onboarding").Trim();
        if (prefix.Length == 0)
            return "/onboarding";
        if (!prefix.StartsWith('/'))
            prefix = "/" + prefix;
        return string.Equals(prefix, "/app", StringComparison.OrdinalIgnoreCase)
            ? "/app"
            : "/onboarding";
    }

    private static JsonElement? SerializeOrigin(string? webOrigin)
    {
        if (string.IsNullOrWhiteSpace(webOrigin))
            return null;

        // Produces an object with a single webOrigin property, which is the shape GetWebOrigin is
        // given.
        return JsonSerializer.SerializeToElement(new { webOrigin });
    }
}
