using System;

namespace ValnoNor.ClientsV2.ClientLib.Settings;

// Validates the server-supplied Stripe Checkout link before the host opens it. Host checks are
// case-insensitive. Stripe-scoped + https.
public static class ClientsV2SubscriptionPaymentLink
{
    // Payment status values.
    public const string StateActive = "active";
    public const string StateActionRequired = "actionRequired";
    public const string StatePending = "pending";

    private const string StripeDomain = "stripe.com";
    private const string StripeSubdomainSuffix = ".stripe.com";

    // True only for an absolute URL without userinfo that is either https on a Stripe host (default port) or on
    // the configured API host, or http when both the URL and the configured API base are loopback.
    public static bool IsLaunchable(string url, string apiBaseUrl)
    {
        // Whitespace, control characters and backslashes are rejected before parsing, because
        // Uri.TryCreate could otherwise normalise them into a different URL.
        if (string.IsNullOrEmpty(url) || ContainsUnsafeCharacter(url))
            return false;
        if (!Uri.TryCreate(url, UriKind.Absolute, out var uri))
            return false;
        if (!string.IsNullOrEmpty(uri.UserInfo))
            return false;
        Uri? configured = Uri.TryCreate(apiBaseUrl, UriKind.Absolute, out var api) ? api : null;
        // Plain http is allowed only for local development, when both the link and the configured
        // API base are loopback.
        if (uri.Scheme == Uri.UriSchemeHttp)
            return uri.IsLoopback && configured is not null && configured.IsLoopback;
        if (uri.Scheme != Uri.UriSchemeHttps)
            return false;
        // IdnHost gives the punycode form, so the suffix check compares ASCII and a look-alike
        // Unicode host cannot match ".stripe.com".
        var host = uri.IdnHost;
        // The leading dot in the suffix keeps a host like "notstripe.com" out; Stripe hosts must
        // also use the default port 443.
        if (host.Equals(StripeDomain, StringComparison.OrdinalIgnoreCase) ||
            host.EndsWith(StripeSubdomainSuffix, StringComparison.OrdinalIgnoreCase))
            return uri.IsDefaultPort;
        // Otherwise only an exact, case-insensitive host match with the configured API base
        // passes; the port is not checked here.
        return configured is not null && host.Equals(configured.IdnHost, StringComparison.OrdinalIgnoreCase);
    }

    // Licensed → active; else a validated link → actionRequired; else pending.
    public static string ResolveState(bool licensed, string? validatedLink) =>
        licensed
            ? StateActive
            : !string.IsNullOrEmpty(validatedLink)
                ? StateActionRequired
                : StatePending;

    private static bool ContainsUnsafeCharacter(string url)
    {
        foreach (var ch in url)
        {
            if (char.IsWhiteSpace(ch) || char.IsControl(ch) || ch == '\\')
                return true;
        }
        return false;
    }
}
