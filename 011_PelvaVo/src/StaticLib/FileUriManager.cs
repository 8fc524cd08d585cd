/*
 * Builds public PNG image URLs from an id on an environment-specific CDN base.
 */
namespace PelvaVo.StaticLib;

public static class FileUriManager
{
    /// <summary>
    /// Set once at type initialisation, so AppEnvMode must already hold its value, and later
    /// changes are ignored.
    /// </summary>
    public static readonly string PublicCdnUrl =
        SharedConfiguration.AppEnvMode switch
        {
            AppEnvMode.Dev => "https://ct-auto-cdn-dev.images-host.example",
            AppEnvMode.Test => "https://ct-auto-cdn-test.images-host.example",
            AppEnvMode.Prod => "https://ct-auto-cdn-prod.images-host.example",
            _ => throw new ArgumentOutOfRangeException()
        };

    public static string GetImageFileUrl(Guid id)
    {
        return $"{PublicCdnUrl}/{id}.png";
    }
}
