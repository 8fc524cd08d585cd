/*
 * Builds the HTML pages the browser shows when sign-in, payment-method or activation flows return
 * to the native loopback host, and serves the logo and stylesheet those pages reference. Each
 * public Render method picks a template name and supplies a title, message, button label, button
 * URL and optional hint. RenderFromTemplate loads that template from the bundle content folder, or
 * an inline fallback page, and substitutes HTML-encoded values into its placeholders.
 * TryResolveStaticFile answers the asset requests the pages make. Nothing is cached, so every call
 * reads the files from disk again.
 */
using System.Net;
using System.Text;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;

namespace ValnoNor.ClientsV2.NativeHost;

/// <summary>Branded HTML templates for OAuth / activation return pages (native loopback).</summary>
internal static class NativeHostOAuthReturnPages
{
    /// <summary>
    /// Folder, relative to the bundle content root, that holds both the page templates and the
    /// stylesheet served by TryResolveStaticFile.
    /// </summary>
    private const string TemplateDir = "EnvData/oauth-return";
    /// <summary>
    /// Prepended to the logo file name for {{LOGO_SRC}}; TryResolveStaticFile compares bare file
    /// names, so this prefix has to be removed before that lookup.
    /// </summary>
    private const string StaticPrefix = "/oauth-static/";

    /// <summary>
    /// Default button target for the success, error and payment pages; it is rebuilt from the
    /// loopback base URL on each access.
    /// </summary>
    public static string ActivateAppUrl => ClientsV2NativeLoopback.BaseUrl + "/native/activate-app";

    private static ClientsV2MelvotecBrand Brand => ClientsV2MelvotecMode.Current.Brand;

    private static string ShortName => Brand.ShortName;

    public static string RenderSuccess(PelvaVo.ResourceRepositories.EntityLocales locales, string? activateUrl = null) =>
        RenderFromTemplate(
            "success.html",
            locales.LoggedIn,
            locales.LoginConfirmation,
            $"{locales.Continue} — {ShortName}",
            activateUrl ?? ActivateAppUrl,
            "You can close this browser tab after returning to the app.");

    /// <summary>
    /// With null locales, the page falls back to English text: the title "Sign-in" and the label
    /// "Continue to " followed by the short name.
    /// </summary>
    public static string RenderError(string message, PelvaVo.ResourceRepositories.EntityLocales? locales = null) =>
        RenderFromTemplate(
            "error.html",
            locales?.Login ?? "Sign-in",
            message,
            locales != null ? $"{locales.Continue} — {ShortName}" : $"Continue to {ShortName}",
            ActivateAppUrl,
            hint: null);

    public static string RenderPaymentMethodSuccess(PelvaVo.ResourceRepositories.EntityLocales locales) =>
        RenderFromTemplate(
            "success.html",
            locales.PaymentMethodCreated,
            locales.PaymentMethodCreated,
            $"{locales.Continue} — {ShortName}",
            ActivateAppUrl,
            "You can close this browser tab after returning to the app.");

    public static string RenderPaymentMethodError(string message, PelvaVo.ResourceRepositories.EntityLocales locales) =>
        RenderFromTemplate(
            "error.html",
            locales.CouldNotCreatePaymentMethod,
            message,
            $"{locales.Continue} — {ShortName}",
            ActivateAppUrl,
            hint: null);

    public static string RenderPaymentMethodCancelled(PelvaVo.ResourceRepositories.EntityLocales locales) =>
        RenderFromTemplate(
            "error.html",
            locales.OperationCancelled,
            locales.OperationCancelled,
            $"{locales.Continue} — {ShortName}",
            ActivateAppUrl,
            hint: null);

    /// <summary>
    /// The button label and URL are passed as empty strings, so a template's {{CTA_LABEL}} and
    /// {{ACTIVATE_URL}} become empty; the title is the product short name.
    /// </summary>
    public static string RenderActivating(PelvaVo.ResourceRepositories.EntityLocales? locales = null) =>
        RenderFromTemplate(
            "activating.html",
            ShortName,
            locales != null ? $"{locales.Continue}…" : $"Returning to {ShortName}…",
            string.Empty,
            string.Empty,
            hint: null);

    /// <summary>
    /// Only two names resolve: a logo name (the current brand's or the ValnoNor brand's,
    /// case-insensitive) or "oauth-return.css"; anything else, including names with folders,
    /// returns false with empty bytes and octet-stream.
    /// </summary>
    public static bool TryResolveStaticFile(string relativePath, out byte[] bytes, out string contentType)
    {
        bytes = Array.Empty<byte>();
        contentType = "application/octet-stream";

        if (string.Equals(relativePath, Brand.DesktopPngFileName, StringComparison.OrdinalIgnoreCase) ||
            string.Equals(relativePath, ClientsV2MelvotecBrand.ValnoNor.DesktopPngFileName, StringComparison.OrdinalIgnoreCase))
        {
            return TryReadFile(ResolveLogoAssetPath(relativePath), "image/png", out bytes, out contentType);
        }

        if (string.Equals(relativePath, "oauth-return.css", StringComparison.OrdinalIgnoreCase))
        {
            return TryReadFile(
                Updater.ClientsV2BundleContentPaths.Resolve(
                    AppContext.BaseDirectory,
                    Path.Combine(TemplateDir, "oauth-return.css")),
                "text/css; charset=utf-8",
                out bytes,
                out contentType);
        }

        return false;
    }

    /// <summary>
    /// Looks for the requested name under Assets and, if absent, returns the ValnoNor brand logo
    /// path without checking that it exists; TryReadFile then reports false if that file is missing
    /// too.
    /// </summary>
    private static string ResolveLogoAssetPath(string fileName)
    {
        var path = Updater.ClientsV2BundleContentPaths.Resolve(
            AppContext.BaseDirectory,
            Path.Combine("Assets", fileName));

        if (File.Exists(path))
        {
            return path;
        }

        return Updater.ClientsV2BundleContentPaths.Resolve(
            AppContext.BaseDirectory,
            Path.Combine("Assets", ClientsV2MelvotecBrand.ValnoNor.DesktopPngFileName));
    }

    /// <summary>
    /// On a missing file it still sets contentType to the given MIME type, but returns false with
    /// empty bytes.
    /// </summary>
    private static bool TryReadFile(string path, string mime, out byte[] bytes, out string contentType)
    {
        if (!File.Exists(path))
        {
            bytes = Array.Empty<byte>();
            contentType = mime;
            return false;
        }

        bytes = File.ReadAllBytes(path);
        contentType = mime;
        return true;
    }

    private static string RenderFromTemplate(
        string fileName,
        string title,
        string message,
        string ctaLabel,
        string activateUrl,
        string? hint)
    {
        var path = Updater.ClientsV2BundleContentPaths.Resolve(
            AppContext.BaseDirectory,
            Path.Combine(TemplateDir, fileName));

        // The inline fallback has no {{LOGO_SRC}} or {{PRODUCT}} placeholders, so those
        // replacements change nothing when it is used.
        var template = File.Exists(path)
            ? File.ReadAllText(path, Encoding.UTF8)
            : FallbackTemplate();

        // Every value is HTML-encoded, including the URL placed in the href attribute; for example
        // "a?x=1&y=2" is inserted as "a?x=1&amp;y=2", which the browser decodes back. Each Replace
        // is ordinal and replaces every occurrence, and a null hint becomes an empty string.
        return template
            .Replace("{{TITLE}}", WebUtility.HtmlEncode(title), StringComparison.Ordinal)
            .Replace("{{MESSAGE}}", WebUtility.HtmlEncode(message), StringComparison.Ordinal)
            .Replace("{{CTA_LABEL}}", WebUtility.HtmlEncode(ctaLabel), StringComparison.Ordinal)
            .Replace("{{ACTIVATE_URL}}", WebUtility.HtmlEncode(activateUrl), StringComparison.Ordinal)
            .Replace("{{HINT}}", WebUtility.HtmlEncode(hint ?? string.Empty), StringComparison.Ordinal)
            .Replace("{{LOGO_SRC}}", WebUtility.HtmlEncode(StaticPrefix + Brand.DesktopPngFileName), StringComparison.Ordinal)
            .Replace("{{PRODUCT}}", WebUtility.HtmlEncode(ShortName), StringComparison.Ordinal);
    }

    private static string FallbackTemplate() =>
        """
        <!DOCTYPE html>
        <html lang="en">
        <head><meta charset="utf-8" /><title>{{TITLE}}</title></head>
        <body>
        <h1>{{TITLE}}</h1>
        <p>{{MESSAGE}}</p>
        <p><a href="{{ACTIVATE_URL}}">{{CTA_LABEL}}</a></p>
        <p>{{HINT}}</p>
        </body>
        </html>
        """;
}
