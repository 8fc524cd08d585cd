/*
 * Turns the host-supplied app mode and server and office URLs into process-wide configuration,
 * defaulting the mode to Dev and the server to the mode's web origin. Outside the browser,
 * web-facing origins for both the main API and the office API are rewritten to their native
 * counterparts. ApplyFromHost records that it ran and from which source. ClientsV2ClientBootstrap
 * checks IsApplied so it does not replace the office origin with its defaults.
 */
using LorviZo.Config;
using BrivaLor.Config;
using PelvaVo.Data;
using PelvaVo.Services;
using PelvaVo.StaticLib;

namespace ValnoNor.ClientsV2.ClientLib.Bootstrap;

/// <summary>
/// Applies API/office origins for the browser host before shared client services initialize.
/// Program.cs calls <see cref="ApplyFromHost"/>; blazor-web falls back to baked configuration when unset.
/// </summary>
public static class ClientsV2HostApiConfig
{
    /// <summary>
    /// Only ApplyFromHost sets these fields and only ResetForTests clears them; the reset leaves
    /// the configuration providers' values as they were.
    /// </summary>
    private static bool _applied;
    private static string _source = "unset";

    public static bool IsApplied => _applied;

    public static string Source => _source;

    /// <summary>
    /// Unknown modes fall back to the Dev origin.
    /// </summary>
    public static string GetServerUrlForWeb(AppEnvMode mode) => mode switch
    {
        AppEnvMode.Dev => "http://localhost:18941",
        AppEnvMode.Test => "https://testhttpapi.service.example",
        AppEnvMode.Prod => "https://httpapi.service.example",
        _ => "http://localhost:18941"
    };

    public static void ApplyFromHost(string? appMode, string? serverUrl, string source = "host", string? officeServerUrl = null, string? filesPublicBase = null)
    {
        var mode = ParseAppMode(appMode) ?? AppEnvMode.Dev;
        // SharedConfiguration receives the same mode that ConfigurationProvider gets in either
        // branch below.
        SharedConfiguration.AppEnvMode = mode;

        if (!string.IsNullOrWhiteSpace(serverUrl))
        {
            ConfigurationProvider.AppEnvMode = mode;
            ConfigurationProvider.SetServerUrl(NormalizeLoopbackServerUrl(serverUrl.Trim()));
        }
        else
        {
            ConfigurationProvider.AppEnvMode = mode;
            ConfigurationProvider.SetServerUrl(NormalizeLoopbackServerUrl(GetServerUrlForWeb(mode)));
        }

        // The office origin is applied after the server URL; a blank officeServerUrl reaches
        // ApplyConfiguration as null.
        ApplyOfficeFromHost(mode, officeServerUrl);

        _applied = true;
        _source = source;
        Console.WriteLine(
            $"Clients v2 host API config: {mode} ({AppModes.GetFromEnum(mode)}), source: {_source}, server: {ConfigurationProvider.ServerUrl}, office: {OfficeConfigurationProvider.OfficeServerUrl}, officeHttp: {OfficeConfigurationProvider.OfficeNativeHttpBaseUrl}, useGrpcWeb: {OfficeConfigurationProvider.UseGrpcWeb}");
    }

    public static string? ResolveOfficeServerUrl(string? officeServerUrl, string? filesPublicBase = null)
    {
        // Blank input yields null; otherwise the trimmed URL goes through loopback office
        // normalization.
        if (!string.IsNullOrWhiteSpace(officeServerUrl))
        {
            return NormalizeLoopbackOfficeServerUrl(officeServerUrl.Trim());
        }

        return null;
    }

    internal static void ApplyOfficeFromHost(AppEnvMode mode, string? officeServerUrl)
    {
        var useGrpcWeb = OfficeConfigurationProvider.ResolveUseGrpcWeb(mode, OperatingSystem.IsBrowser());
        var officeResolved = ResolveOfficeServerUrl(officeServerUrl);
        OfficeConfigurationProvider.ApplyConfiguration(
            mode,
            useGrpcWeb,
            officeResolved,
            null);
    }

    internal static void ResetForTests()
    {
        _applied = false;
        _source = "unset";
    }

    internal static string NormalizeLoopbackServerUrl(string serverUrl)
    {
        if (OperatingSystem.IsBrowser())
        {
            return serverUrl;
        }

        // Browser hosts use :18941 for same-origin gRPC-Web; native services listen on :18940.
        if (serverUrl.Contains(":18941", StringComparison.OrdinalIgnoreCase))
        {
            return serverUrl.Replace(":18941", ":18940", StringComparison.OrdinalIgnoreCase);
        }

        if (IsGrpcWebHttpApiOrigin(AppEnvMode.Test, serverUrl))
        {
            return GetNativeServerUrlForMode(AppEnvMode.Test);
        }

        if (IsGrpcWebHttpApiOrigin(AppEnvMode.Prod, serverUrl))
        {
            return GetNativeServerUrlForMode(AppEnvMode.Prod);
        }

        return serverUrl;
    }

    private static bool IsGrpcWebHttpApiOrigin(AppEnvMode mode, string serverUrl)
    {
        if (string.IsNullOrWhiteSpace(serverUrl) ||
            !Uri.TryCreate(serverUrl.Trim(), UriKind.Absolute, out var server) ||
            !Uri.TryCreate(GetServerUrlForWeb(mode), UriKind.Absolute, out var grpcWeb))
        {
            return false;
        }

        // Path and query are ignored and only scheme, IDN host and port must match; Uri supplies
        // port 443 for https when none is written.
        return string.Equals(server.Scheme, grpcWeb.Scheme, StringComparison.OrdinalIgnoreCase)
               && string.Equals(server.IdnHost, grpcWeb.IdnHost, StringComparison.OrdinalIgnoreCase)
               && server.Port == grpcWeb.Port;
    }

    private static string GetNativeServerUrlForMode(AppEnvMode mode) => mode switch
    {
        AppEnvMode.Dev => "http://localhost:18940",
        AppEnvMode.Test => "https://testapi.service.example",
        AppEnvMode.Prod => "https://api.service.example",
        _ => "http://localhost:18940"
    };

    /// <summary>Native CRM office gRPC uses 18946; browser gRPC-Web uses 18947.</summary>
    internal static string? NormalizeLoopbackOfficeServerUrl(string? officeServerUrl)
    {
        if (OperatingSystem.IsBrowser() || string.IsNullOrWhiteSpace(officeServerUrl))
        {
            return officeServerUrl;
        }

        // Strings that do not parse as absolute URIs are returned as given.
        if (!Uri.TryCreate(officeServerUrl, UriKind.Absolute, out var parsed))
        {
            return officeServerUrl;
        }

        // The loopback gRPC-Web office port 18947, on either loopback name, maps to the native
        // office port, always as http on localhost, and any path is dropped.
        if (parsed.Port == 18947
            && (string.Equals(parsed.Host, "127.0.0.1", StringComparison.OrdinalIgnoreCase)
                || string.Equals(parsed.Host, "localhost", StringComparison.OrdinalIgnoreCase)))
        {
            return "http://localhost:18946";
        }

        // Otherwise, Test and Prod web office origins map to their native base URLs.
        if (OfficeConfigurationProvider.IsGrpcWebOfficeOrigin(AppEnvMode.Test, officeServerUrl))
        {
            return AppUrlResolver.OfficeApiNativeBaseUrlFor(AppEnvMode.Test);
        }

        if (OfficeConfigurationProvider.IsGrpcWebOfficeOrigin(AppEnvMode.Prod, officeServerUrl))
        {
            return AppUrlResolver.OfficeApiNativeBaseUrlFor(AppEnvMode.Prod);
        }

        return officeServerUrl;
    }

    private static AppEnvMode? ParseAppMode(string? appMode)
    {
        // Blank mode text yields null, which ApplyFromHost turns into Dev.
        if (string.IsNullOrWhiteSpace(appMode))
        {
            return null;
        }

        return AppModes.GetFromString(appMode.Trim());
    }
}
