/*
 * Adjusts an OAuth redirect URL for the host that opens it. Hosts outside the native OS browser
 * path get sameWindow=true added to the query. This is done by parsing the query into a
 * case-insensitive dictionary, setting the flag and rebuilding it. URLs opened in the OS browser
 * pass through unchanged, with null turned into an empty string.
 */
using ValnoNor.ClientsV2.ClientLib.Launch;

namespace ValnoNor.ClientsV2.ClientLib.Auth;

internal static class ClientsV2MelvotecOAuthUrl
{
    /// <summary>
    /// Adds sameWindow=true so the consent page loads in the shared web UI. Hosts that use
    /// the native OS browser get the URL unchanged.
    /// </summary>
    public static string PrepareRedirectUrl(string redirectUrl, string? hostKind)
    {
        if (!ClientsV2HostUrlLauncher.UsesNativeOsBrowser(hostKind))
        {
            return WithSameWindowNavigation(redirectUrl);
        }

        // Native microhost has no ValnoNor UI — the URL opens in the OS browser.
        return redirectUrl ?? string.Empty;
    }

    public static string WithSameWindowNavigation(string redirectUrl)
    {
        // A blank URL yields an empty string before UriBuilder is given a chance to throw on it.
        if (string.IsNullOrWhiteSpace(redirectUrl))
        {
            return string.Empty;
        }

        var builder = new UriBuilder(redirectUrl);
        var query = ParseQuery(builder.Query);
        // The dictionary ignores case, so "SameWindow=false" keeps its key spelling but its value
        // becomes "true". No second key is added.
        query["sameWindow"] = "true";
        builder.Query = FormatQuery(query);
        return builder.Uri.AbsoluteUri;
    }

    private static Dictionary<string, string> ParseQuery(string query)
    {
        // Keys that differ only by case collapse into one, and the later value wins.
        var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        if (string.IsNullOrEmpty(query))
        {
            return result;
        }

        // The leading '?' is stripped, and empty segments such as the ones in "a=1&&b=2" are
        // skipped.
        foreach (var segment in query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            var separator = segment.IndexOf('=');
            if (separator < 0)
            {
                // A bare "flag" segment is kept with an empty value.
                result[Uri.UnescapeDataString(segment)] = string.Empty;
                continue;
            }

            var key = Uri.UnescapeDataString(segment[..separator]);
            var value = Uri.UnescapeDataString(segment[(separator + 1)..]);
            result[key] = value;
        }

        return result;
    }

    private static string FormatQuery(IReadOnlyDictionary<string, string> query)
    {
        // An empty query produces an empty string, so the URL gets no trailing '?' part.
        if (query.Count == 0)
        {
            return string.Empty;
        }

        // Empty values are written back as a bare key, so "flag=" comes back as "flag". Keys and
        // values are percent-escaped again after being unescaped during parsing.
        return string.Join(
            "&",
            query.Select(pair => string.IsNullOrEmpty(pair.Value)
                ? Uri.EscapeDataString(pair.Key)
                : $"{Uri.EscapeDataString(pair.Key)}={Uri.EscapeDataString(pair.Value)}"));
    }
}
