/*
 * Builds the return and cancel URLs for Stripe Checkout payment-method setup. Web clients return
 * to the subscription settings page on their web origin. Native clients return to the local
 * loopback server, on ClientsV2NativeLoopback.Port unless a port is given. The
 * {CHECKOUT_SESSION_ID} placeholder is left as a literal for Stripe to fill in. The web origin
 * comes from the payload's webOrigin or the mode's dev origin, with trailing slashes trimmed.
 */
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Launch;
using ValnoNor.ClientsV2.UiBridge;
using PelvaVo.Models;

namespace ValnoNor.ClientsV2.ClientLib.Settings;

public static class ClientsV2StripePaymentMethodUrls
{
    // ValnoNor port only; VelleRex uses 5291.
    [System.Obsolete("ValnoNor port only. Use ClientsV2NativeLoopback.Port (5289 ValnoNor, 5291 VelleRex).")]
    public const int NativeLoopbackPort = 5289;

    /// <summary>
    /// A host tag that uses the native OS browser maps to Desktop. Every other tag maps to Web.
    /// </summary>
    public static ClientAppType ResolveAppType(string hostViaTag) =>
        ClientsV2HostUrlLauncher.UsesNativeOsBrowser(hostViaTag)
            ? ClientAppType.Desktop
            : ClientAppType.Web;

    /// <summary>
    /// friendlyName is percent-escaped, so "My Card" becomes "My%20Card".
    /// </summary>
    public static string BuildWasmSuccessUrl(string webOrigin, string friendlyName) =>
        NormalizeOrigin(webOrigin) +
        "/app/settings/subscription?paymentMethodCreated=1&session_id={CHECKOUT_SESSION_ID}&friendlyName=" +
        Uri.EscapeDataString(friendlyName);

    public static string BuildWasmCancelUrl(string webOrigin) =>
        NormalizeOrigin(webOrigin) + "/app/settings/subscription?paymentMethodFailed=1";

    public static string BuildNativeSuccessUrl(string friendlyName) =>
        BuildNativeSuccessUrl(friendlyName, ClientsV2NativeLoopback.Port);

    public static string BuildNativeSuccessUrl(string friendlyName, int port) =>
        ClientsV2NativeLoopback.BaseUrlFor(port) +
        "/payment-method-return?session_id={CHECKOUT_SESSION_ID}&friendlyName=" +
        Uri.EscapeDataString(friendlyName);

    public static string BuildNativeCancelUrl() =>
        BuildNativeCancelUrl(ClientsV2NativeLoopback.Port);

    public static string BuildNativeCancelUrl(int port) =>
        ClientsV2NativeLoopback.BaseUrlFor(port) + "/payment-method-cancel";

    public static string GetWebOrigin(JsonElement? payload) =>
        GetWebOrigin(payload, ClientsV2MelvotecMode.Current.Effective);

    /// <summary>
    /// A missing payload or property, or a null or whitespace value, falls back to
    /// ClientsV2DevWebOrigin.For(mode). The payload must be a JSON object and webOrigin a string or
    /// null, or JsonElement throws.
    /// </summary>
    public static string GetWebOrigin(JsonElement? payload, ClientsV2MelvotecModeId mode)
    {
        var fromClient =
            payload.HasValue && payload.Value.TryGetProperty("webOrigin", out var w)
                ? w.GetString()
                : null;
        return NormalizeOrigin(
            string.IsNullOrWhiteSpace(fromClient) ? ClientsV2DevWebOrigin.For(mode) : fromClient);
    }

    private static string NormalizeOrigin(string origin) => origin.TrimEnd('/');
}
