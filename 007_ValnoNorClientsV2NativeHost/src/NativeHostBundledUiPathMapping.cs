/*
 * Helpers that decide how a loopback request path maps onto files in the packaged UI folder, and
 * which headers go with the reply. ResolvePackagedWwwroot picks the folder and
 * TryResolveWwwrootFile confines a URL path to it. ShouldServeSpaFallback decides when a missing
 * file is answered with index.html, and the content-type, cache and mode-config helpers shape the
 * response. None of the methods holds state; the folder resolver is the only one that checks the
 * file system.
 */
namespace ValnoNor.ClientsV2.NativeHost;

using System.IO;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;

/// <summary>
/// Maps request paths onto the packaged wwwroot. macOS app bundles nest it under Contents/Resources/wwwroot.
/// </summary>
internal static class NativeHostBundledUiPathMapping
{
    /// <summary>
    /// Prefers a wwwroot one level up under Resources when that folder has an index.html; e.g. base
    /// .../Contents/MacOS/ gives .../Contents/Resources/wwwroot. Otherwise it returns wwwroot
    /// beside the base directory without checking that it exists.
    /// </summary>
    public static string ResolvePackagedWwwroot(string baseDirectory)
    {
	var baseFull = Path.GetFullPath(baseDirectory);
	var macBundleResources = Path.GetFullPath(Path.Combine(baseFull, "..", "Resources", "wwwroot"));
	if (File.Exists(Path.Combine(macBundleResources, "index.html")))
	{
	    return macBundleResources;
	}

	return Path.GetFullPath(Path.Combine(baseFull, "wwwroot"));
    }

    public static bool TryResolveWwwrootFile(string wwwrootRoot, string urlPath, out string absolutePath)
    {
	absolutePath = string.Empty;
	var rootFull = Path.GetFullPath(wwwrootRoot);
	// Null and "/" both become index.html; leading slashes are stripped so Path.Combine does not
	// treat the path as rooted.
	var relative = (urlPath ?? "/").TrimStart('/');
	if (string.IsNullOrEmpty(relative))
	{
	    relative = "index.html";
	}

	// Rejects any ".." in the string, even inside a name such as "a..b", as well as backslashes
	// and rooted paths, before the full-path check below.
	if (relative.Contains("..", StringComparison.Ordinal) || relative.Contains('\\', StringComparison.Ordinal) || Path.IsPathRooted(relative))
	{
	    return false;
	}

	var combined = Path.GetFullPath(Path.Combine(rootFull, relative.Replace('/', Path.DirectorySeparatorChar)));
	// Second guard after normalisation: the resolved path must stay inside the root.
	if (!IsUnderRoot(rootFull, combined))
	{
	    return false;
	}

	absolutePath = combined;
	return true;
    }

    public static bool ShouldServeSpaFallback(string urlPath, bool physicalFileExists)
    {
	if (physicalFileExists)
	{
	    return false;
	}

	// Trailing slashes are dropped, so "/" and an empty path ask for the fallback directly.
	var trimmed = (urlPath ?? "/").TrimEnd('/');
	if (string.IsNullOrEmpty(trimmed))
	{
	    return true;
	}

	// A last segment without a dot is taken as an app route; e.g. a missing "/orders/42" falls
	// back to index.html, while a missing "/app.js" does not and the server answers 404.
	var lastSegment = trimmed.Split('/', StringSplitOptions.RemoveEmptyEntries).LastOrDefault() ?? string.Empty;
	return !lastSegment.Contains('.', StringComparison.Ordinal);
    }

    public static string GetContentType(string extension)
    {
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
	    ".webp" => "image/webp",
	    ".map" => "application/json; charset=utf-8",
	    _ => "application/octet-stream"
	};
    }

    /// <summary>
    /// Mirrors the web app's wwwroot/config/melvotec_mode.json. The host ignores the request's
    /// query string (config is a single flat {"xsMode":"..."} object).
    /// </summary>
    public static bool IsMelvotecModeConfigPath(string urlPath)
    {
	var full = urlPath ?? string.Empty;
	var queryStart = full.IndexOf('?', StringComparison.Ordinal);
	if (queryStart >= 0)
	{
	    full = full[..queryStart];
	}
	// Matches only this exact path, case-insensitively, once any query string is cut off.
	return string.Equals(full, "/config/melvotec_mode.json", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Builds the single-property JSON by string concatenation and ends it with the platform
    /// newline.
    /// </summary>
    public static string MelvotecModeConfigBody(ClientsV2MelvotecMode mode)
	    => "{\"xsMode\":\"" + mode.RequestedValue + "\"}" + Environment.NewLine;

    public static string GetCacheControlHeader(string relativePath)
    {
	// index.html and everything under config/ are revalidated on each request; main*.js and
	// styles*.css get a one-year immutable lifetime; everything else is cached for an hour.
	var normalized = relativePath.Replace('\\', '/').TrimStart('/');
	if (string.Equals(normalized, "index.html", StringComparison.OrdinalIgnoreCase)
		|| normalized.StartsWith("config/", StringComparison.OrdinalIgnoreCase))
	{
	    return "no-cache";
	}

	var file = Path.GetFileName(normalized);
	if (file.StartsWith("main", StringComparison.OrdinalIgnoreCase) && file.EndsWith(".js", StringComparison.OrdinalIgnoreCase))
	{
	    return "public, max-age=31536000, immutable";
	}

	if (file.StartsWith("styles", StringComparison.OrdinalIgnoreCase) && file.EndsWith(".css", StringComparison.OrdinalIgnoreCase))
	{
	    return "public, max-age=31536000, immutable";
	}

	return "public, max-age=3600";
    }

    private static bool IsUnderRoot(string root, string candidate)
    {
	// The appended separator stops a sibling such as "wwwroot2" from matching the root "wwwroot";
	// the second test accepts the root itself.
	var normalizedRoot = root.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
	var normalizedCandidate = candidate.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
	return normalizedCandidate.StartsWith(normalizedRoot, StringComparison.OrdinalIgnoreCase)
		|| string.Equals(
	    candidate.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar),
	    root.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar),
	    StringComparison.OrdinalIgnoreCase);
    }
}
