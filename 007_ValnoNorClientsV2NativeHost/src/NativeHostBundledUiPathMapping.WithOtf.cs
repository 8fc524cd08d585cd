/*
 * Maps request URLs onto files in the packaged web root and supplies the response details the
 * loopback UI server needs. These are which folder is the root, which file a path names, when to
 * fall back to index.html, and what content type and cache header to send. Path resolution refuses
 * traversal and backslashes before combining, then checks the full path against the root again. A
 * fixed config URL is recognised so it can be answered from memory instead of disk.
 */
using System.IO;

namespace ValnoNor.ClientsV2.NativeHost;

/// <summary>
/// Maps URL paths to files under the packaged <c>wwwroot</c> tree for loopback UI hosting.
/// </summary>
internal static class NativeHostBundledUiPathMapping
{
    /// <summary>
    /// Packaged apps boot from file:// <paramref name="baseDirectory"/> (<c>valnonor-v2/native</c> on .NET RID layout),
    /// but MSBuild stages shared Blazor static files under <c>Resources/wwwroot</c>.
    /// </summary>
    public static string ResolvePackagedWwwroot(string baseDirectory)
    {
        // Prefers a sibling Resources/wwwroot one level up when it holds index.html. For example,
        // a base of /app/native checks /app/Resources/wwwroot, and otherwise returns
        // /app/native/wwwroot without checking it.
        var boot = Path.GetFullPath(baseDirectory);
        var fromResources = Path.GetFullPath(Path.Combine(boot, "..", "Resources", "wwwroot"));

        if (File.Exists(Path.Combine(fromResources, "index.html")))
            return fromResources;

        return Path.GetFullPath(Path.Combine(boot, "wwwroot"));
    }

    public static bool TryResolveWwwrootFile(string wwwrootRoot, string urlPath, out string absolutePath)
    {
        absolutePath = string.Empty;
        var root = Path.GetFullPath(wwwrootRoot);
        // A null path means the root. Leading slashes are removed so Path.Combine treats the rest
        // as relative instead of letting it replace the root.
        var decodedPath = (urlPath ?? "/").TrimStart('/');

        if (string.IsNullOrEmpty(decodedPath))
        {
            decodedPath = "index.html";
        }

        // A '..' anywhere, even inside a name such as 'a..b', a backslash or a rooted path is
        // refused before the file system is touched.
        if (decodedPath.Contains("..", StringComparison.Ordinal)
            || decodedPath.Contains('\\', StringComparison.Ordinal)
            || Path.IsPathRooted(decodedPath))
        {
            return false;
        }

        // Forward slashes become the platform separator; for example, root /w and '/css/site.css'
        // give /w/css/site.css.
        var candidate = Path.GetFullPath(Path.Combine(root, decodedPath.Replace('/', Path.DirectorySeparatorChar)));

        // A second guard after normalisation: the resolved full path must still lie inside the
        // root.
        if (!IsUnderRoot(root, candidate))
            return false;

        absolutePath = candidate;

        return true;
    }

    public static bool ShouldServeSpaFallback(string urlPath, bool physicalFileExists)
    {
        if (physicalFileExists)
            return false;

        // Trailing slashes are dropped, so '/' and an empty or null path all mean the app root and
        // get the fallback.
        var trimmed = (urlPath ?? "/").TrimEnd('/');
        if (string.IsNullOrEmpty(trimmed))
            return true;

        var lastSegment = trimmed.Split('/', StringSplitOptions.RemoveEmptyEntries).LastOrDefault() ?? string.Empty;

        // A last segment without a dot is treated as a client-side route. A missing
        // '/settings/profile' falls back to index.html, while a missing '/app.js' does not.
        return !lastSegment.Contains('.', StringComparison.Ordinal);
    }

    public static string GetContentType(string extension)
    {
        // Matched case-insensitively on the extension with its dot. Anything unlisted, including
        // an empty extension, is sent as application/octet-stream.
        return extension.ToLowerInvariant() switch
        {
            ".html" or ".htm" => "text/html; charset=utf-8",
            ".mjs" or ".js" => "text/javascript; charset=utf-8",
            ".css" => "text/css; charset=utf-8",
            ".json" => "application/json; charset=utf-8",
            ".wasm" => "application/wasm",
            ".png" => "image/png",
            ".jpg" or ".jpeg" => "image/jpeg",
            ".gif" => "image/gif",
            ".svg" => "image/svg+xml",
            ".ico" => "image/x-icon",
            ".woff" => "font/woff",
            ".woff2" => "font/woff2",
            ".ttf" => "font/ttf",
            ".otf" => "font/otf",
            ".webp" => "image/webp",
            ".map" => "application/json; charset=utf-8",
            _ => "application/octet-stream"
        };
    }

    public static bool IsMelvotecModeConfigPath(string urlPath)
    {
        var normalized = urlPath ?? string.Empty;
        // The query string is cut off before the case-insensitive compare, so
        // '/config/melvotec_mode.json?v=2' still matches.
        var queryIndex = normalized.IndexOf('?', StringComparison.Ordinal);
        if (queryIndex >= 0)
            normalized = normalized[..queryIndex];

        return string.Equals(normalized, "/config/melvotec_mode.json", StringComparison.OrdinalIgnoreCase);
    }

    public static string MelvotecModeConfigBody(ClientLib.Bootstrap.ClientsV2MelvotecMode mode)
    {
        return $"{{\"xsMode\":\"{mode.RequestedValue}\"}}{Environment.NewLine}";
    }

    public static string GetCacheControlHeader(string relativePath)
    {
        var normalized = relativePath.Replace('\\', '/').TrimStart('/');

        // index.html and everything under config/ must be revalidated on every load.
        if (string.Equals(normalized, "index.html", StringComparison.OrdinalIgnoreCase)
            || normalized.StartsWith("config/", StringComparison.OrdinalIgnoreCase))
        {
            return "no-cache";
        }

        // Fingerprinted bundles (`main.<hash>.js`); hash changes per build.
        var fileName = Path.GetFileName(normalized);

        // Any file named main*.js or styles*.css, in any folder, is cached for 31,536,000 seconds
        // (365 days) and marked immutable. For example, 'assets/main.a1b2.js' matches on its file
        // name.
        if (fileName.StartsWith("main", StringComparison.OrdinalIgnoreCase)
            && fileName.EndsWith(".js", StringComparison.OrdinalIgnoreCase))
        {
            return "public, max-age=31536000, immutable";
        }

        if (fileName.StartsWith("styles", StringComparison.OrdinalIgnoreCase)
            && fileName.EndsWith(".css", StringComparison.OrdinalIgnoreCase))
        {
            return "public, max-age=31536000, immutable";
        }

        // Everything else may be cached for one hour (3600 seconds).
        return "public, max-age=3600";
    }

    private static bool IsUnderRoot(string root, string candidate)
    {
        // Both sides end with exactly one separator before the prefix test, so root /w accepts
        // /w/x but not /wx/y. The equality branch accepts the root itself, and case is ignored on
        // every platform.
        var rootWithSep = root.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        var candidateNorm = candidate.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;

        return candidateNorm.StartsWith(rootWithSep, StringComparison.OrdinalIgnoreCase)
               || string.Equals(
                   candidate.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar),
                   root.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar),
                   StringComparison.OrdinalIgnoreCase);
    }
}
