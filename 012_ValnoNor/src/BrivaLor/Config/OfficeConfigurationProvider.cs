/*
 * Holds process-wide office endpoint settings in static properties that start at local defaults
 * until ApplyDevDefaults or ApplyConfiguration runs. Each apply call sets the gRPC-Web flag and
 * both base URLs in one pass, using explicit values first and AppUrlResolver per-mode values
 * otherwise. IsGrpcWebOfficeOrigin checks a URL against the resolver's gRPC-Web address for a
 * mode.
 */
using PelvaVo.Services;
using PelvaVo.StaticLib;

namespace BrivaLor.Config;

/// <summary>
/// Stores resolved office client connection settings after an app-specific config source has run.
/// </summary>
public static class OfficeConfigurationProvider
{
    /// <summary>
    /// Before any apply call, UseGrpcWeb is false and this value equals the non-gRPC-Web address
    /// that ApplyDevDefaults sets.
    /// </summary>
    public static string OfficeServerUrl { get; private set; } = "http://localhost:18946";
    public static string OfficeNativeHttpBaseUrl { get; private set; } = "http://127.0.0.1:18949";
    public static bool UseGrpcWeb { get; private set; }

    public static void SetOfficeServerUrl(string url) => OfficeServerUrl = url;
    public static void SetOfficeNativeHttpBaseUrl(string url) => OfficeNativeHttpBaseUrl = url;

    /// <summary>
    /// The mode argument is not read, so only the browser flag decides and a browser build always
    /// gets true.
    /// </summary>
    public static bool ResolveUseGrpcWeb(AppEnvMode mode, bool platformIsBrowser) => platformIsBrowser;

    public static bool IsGrpcWebOfficeOrigin(AppEnvMode mode, string officeServerUrl)
    {
        if (string.IsNullOrWhiteSpace(officeServerUrl))
            return false;
        if (!Uri.TryCreate(officeServerUrl.Trim(), UriKind.Absolute, out var actual))
            return false;

        if (!Uri.TryCreate(AppUrlResolver.OfficeApiGrpcWebBaseUrlFor(mode), UriKind.Absolute, out var expected))
            return false;

        return string.Equals(actual.Scheme, expected.Scheme, StringComparison.OrdinalIgnoreCase)
               && string.Equals(actual.IdnHost, expected.IdnHost, StringComparison.OrdinalIgnoreCase)
               && actual.Port == expected.Port;
    }

    public static void ApplyDevDefaults(bool useGrpcWeb)
    {
        UseGrpcWeb = useGrpcWeb;
        SetOfficeServerUrl(useGrpcWeb ? "http://127.0.0.1:18947" : "http://localhost:18946");
        SetOfficeNativeHttpBaseUrl(AppUrlResolver.OfficeApiNativeHttpBaseUrlFor(AppEnvMode.Dev));
    }

    public static void ApplyConfiguration(
        AppEnvMode mode,
        bool useGrpcWeb,
        string? explicitOfficeServerUrl = null,
        string? explicitOfficeNativeHttpBaseUrl = null)
    {
        UseGrpcWeb = useGrpcWeb;

        if (!string.IsNullOrWhiteSpace(explicitOfficeServerUrl))
        {
            SetOfficeServerUrl(explicitOfficeServerUrl.Trim());
        }
        else
        {
            SetOfficeServerUrl(
                useGrpcWeb
                    ? AppUrlResolver.OfficeApiGrpcWebBaseUrlFor(mode)
                    : AppUrlResolver.OfficeApiNativeBaseUrlFor(mode));
        }

        if (!string.IsNullOrWhiteSpace(explicitOfficeNativeHttpBaseUrl))
        {
            SetOfficeNativeHttpBaseUrl(explicitOfficeNativeHttpBaseUrl.Trim());
            // Returning here keeps the resolver default from overwriting the explicit value; the
            // server URL above is already set either way.
            return;
        }

        SetOfficeNativeHttpBaseUrl(AppUrlResolver.OfficeApiNativeHttpBaseUrlFor(mode));
    }
}
