using System.Text.Json;
using PelvaVo.StaticLib;
using PelvaVo.Types;

namespace PelvaVo.Services;

/// <summary>
/// Maps each service to an origin per AppEnvMode; properties read SharedConfiguration.AppEnvMode on
/// every access, and any mode outside Dev, Test and Prod throws ArgumentOutOfRangeException.
/// </summary>
public static class AppUrlResolver
{
    public const string VelleRexOfficeApiPublicBaseUrlEnvironmentVariable =
        "VALNONOR_VELLEREX_OFFICE_API_PUBLIC_BASE_URL";

    /// <summary>
    /// In Dev the local_dev.json value wins and the fixed localhost port is only the fallback when
    /// the file is absent or unparsable.
    /// </summary>
    public static string RpcApiUrl => SharedConfiguration.AppEnvMode switch
    {
        AppEnvMode.Dev  => _resolveLocalRpcApiUrl() ?? "http://localhost:18940",
        AppEnvMode.Test => "https://testapi.ledgerline.example",  
        AppEnvMode.Prod => "https://api.ledgerline.example", 
        _ => throw new ArgumentOutOfRangeException()
    };

    public static string HttpRpcApiUrl => SharedConfiguration.AppEnvMode switch
    {
        AppEnvMode.Dev  => _resolveLocalHttpApiUrl() ?? "http://localhost:18941",
        AppEnvMode.Test => "https://testhttpapi.ledgerline.example", 
        AppEnvMode.Prod => "https://httpapi.ledgerline.example", 
        _ => throw new ArgumentOutOfRangeException()
    };
    
    /// <summary>
    /// In Dev the CDN shares the HTTP API origin, so both follow the same httpApiUrl entry.
    /// </summary>
    public static string ApiCdnUrl => SharedConfiguration.AppEnvMode switch
    {
        AppEnvMode.Dev  => _resolveLocalHttpApiUrl() ?? "http://localhost:18941",
        AppEnvMode.Test => "https://testcdn.ledgerline.example", 
        AppEnvMode.Prod => "https://cdn.ledgerline.example", 
        _ => throw new ArgumentOutOfRangeException()
    };
    
    
    public static string CustomerPortalUrl => SharedConfiguration.AppEnvMode switch
    {
        AppEnvMode.Dev  => "http://localhost:18942",
        AppEnvMode.Test => "https://testportal.ledgerline.example", 
        AppEnvMode.Prod =>"https://portal.ledgerline.example", 
        _ => throw new ArgumentOutOfRangeException()
    };

    public static string WebClientUrl => SharedConfiguration.AppEnvMode switch
    {
        AppEnvMode.Dev  => _resolveLocalWebClientUrl() ?? "http://localhost:5252",
        AppEnvMode.Test => "https://webdev.ledgerline.example",
        AppEnvMode.Prod => "https://ledgerline.example",
        _ => throw new ArgumentOutOfRangeException()
    };
    
    public static string DocsServerUrl => SharedConfiguration.AppEnvMode switch
    {
        AppEnvMode.Dev => "http://localhost:19843",
        AppEnvMode.Test => "https://testdocs.ledgerline.example", 
        AppEnvMode.Prod =>"https://docs.ledgerline.example",
        _ => throw new ArgumentOutOfRangeException()
    };

    [Obsolete] public static string ConverterServerUrl => SharedConfiguration.AppEnvMode switch
    {
        AppEnvMode.Dev => "http://localhost:18944",
        AppEnvMode.Test => "https://testdocs.ledgerline.example", 
        AppEnvMode.Prod =>"https://docs.ledgerline.example",
        _ => throw new ArgumentOutOfRangeException()
    };

    public static string StirlingPdfServerUrl => SharedConfiguration.AppEnvMode switch
    {
        AppEnvMode.Dev => "http://localhost:35601",
        AppEnvMode.Test => "http://stirling-pdf-dev.valnonor-dev.svc.cluster.local:80",
        AppEnvMode.Prod =>"http://stirling-pdf-prod.valnonor-prod.svc.cluster.local:80",
        _ => throw new ArgumentOutOfRangeException()
    };

    /// <summary>
    /// Public root for drive file links. Trailing slash omitted.
    /// </summary>
    public static string DriveFilesPublicBaseUrl => GetDriveFilesPublicBaseUrl(SharedConfiguration.AppEnvMode);

    /// <summary>
    /// The For variants let callers resolve another environment's origin without changing the
    /// process-wide mode.
    /// </summary>
    public static string DriveFilesPublicBaseUrlFor(AppEnvMode mode) => GetDriveFilesPublicBaseUrl(mode);

    /// <summary>
    /// Public origin for bookings HTTP resources.
    /// </summary>
    public static string BookingsPublicBaseUrl => GetBookingsPublicBaseUrl(SharedConfiguration.AppEnvMode);

    /// <summary>
    /// Same mapping as <see cref="BookingsPublicBaseUrl"/>, for an explicit <see cref="AppEnvMode"/>.
    /// </summary>
    public static string BookingsPublicBaseUrlFor(AppEnvMode mode) => GetBookingsPublicBaseUrl(mode);

    /// <summary>
    /// Public gRPC-Web origin of the Office API.
    /// </summary>
    public static string OfficeApiGrpcWebBaseUrl => GetOfficeApiGrpcWebBaseUrl(SharedConfiguration.AppEnvMode);

    /// <summary>
    /// Same mapping as <see cref="OfficeApiGrpcWebBaseUrl"/>, for an explicit <see cref="AppEnvMode"/>.
    /// </summary>
    public static string OfficeApiGrpcWebBaseUrlFor(AppEnvMode mode) => GetOfficeApiGrpcWebBaseUrl(mode);

    /// <summary>
    /// Raw gRPC origin of the Office API.
    /// </summary>
    public static string OfficeApiNativeBaseUrl => GetOfficeApiNativeBaseUrl(SharedConfiguration.AppEnvMode);

    /// <summary>
    /// Same mapping as <see cref="OfficeApiNativeBaseUrl"/>, for an explicit <see cref="AppEnvMode"/>.
    /// </summary>
    public static string OfficeApiNativeBaseUrlFor(AppEnvMode mode) => GetOfficeApiNativeBaseUrl(mode);

    /// <summary>
    /// HTTP/JSON public origin of the Office API (separate from the gRPC origin at <see cref="OfficeApiNativeBaseUrl"/>).
    /// </summary>
    public static string OfficeApiNativeHttpBaseUrl => GetOfficeApiNativeHttpBaseUrl(SharedConfiguration.AppEnvMode);

    /// <summary>
    /// Same mapping as <see cref="OfficeApiNativeHttpBaseUrl"/>, for an explicit <see cref="AppEnvMode"/>.
    /// </summary>
    public static string OfficeApiNativeHttpBaseUrlFor(AppEnvMode mode) => GetOfficeApiNativeHttpBaseUrl(mode);

    /// <summary>
    /// Office API origin used for vellerex join.
    /// Dev defaults to the same public authority as <see cref="OfficeApiGrpcWebBaseUrl"/> and <see cref="VelleRexJoinPublicBaseUrl"/>; <see cref="VelleRexOfficeApiPublicBaseUrlEnvironmentVariable"/> may override Dev only (blank keeps the default). Test / Prod always ignore the override.
    /// </summary>
    public static string VelleRexOfficeApiBaseUrl =>
        VelleRexOfficeApiBaseUrlFor(SharedConfiguration.AppEnvMode, Environment.GetEnvironmentVariable(VelleRexOfficeApiPublicBaseUrlEnvironmentVariable));

    /// <summary>
    /// Passing null means Dev always gets the default origin here, whatever the environment
    /// variable holds.
    /// </summary>
    public static string VelleRexOfficeApiBaseUrlFor(AppEnvMode mode) => VelleRexOfficeApiBaseUrlFor(mode, null);

    /// <summary>
    /// The override argument is consulted only for Dev; Test and Prod return fixed origins.
    /// </summary>
    public static string VelleRexOfficeApiBaseUrlFor(AppEnvMode mode, string? devPublicBaseUrlOverride) => mode switch
    {
        AppEnvMode.Dev => ResolveDevVelleRexOfficeApiBaseUrl(devPublicBaseUrlOverride),
        AppEnvMode.Test => "https://test-api.parleyapp.example",
        AppEnvMode.Prod => "https://api.parleyapp.example",
        _ => throw new ArgumentOutOfRangeException(nameof(mode), mode, null),
    };

    /// <summary>
    /// Dev joins through the ValnoNor domain and every other mode through the VelleRex domain; this
    /// pairs with TryGetClientsV2AppBaseUrl, where Dev has only a ValnoNor entry.
    /// </summary>
    public static VelleRexClientType VelleRexJoinClientTypeFor(AppEnvMode mode) =>
        mode == AppEnvMode.Dev
            ? VelleRexClientType.ValnoNorDomain
            : VelleRexClientType.VelleRexDomain;

    /// <summary>
    /// Public origin for vellerex join pages.
    /// </summary>
    public static string VelleRexJoinPublicBaseUrl => VelleRexJoinPublicBaseUrlFor(SharedConfiguration.AppEnvMode);

    public static string VelleRexJoinPublicBaseUrlFor(AppEnvMode mode) => mode switch
    {
        AppEnvMode.Dev => "http://127.0.0.1:18947",
        AppEnvMode.Test => "https://test-join.parleyapp.example",
        AppEnvMode.Prod => "https://join.parleyapp.example",
        _ => throw new ArgumentOutOfRangeException(nameof(mode), mode, null),
    };

    /// <summary>
    /// Clients v2 app origin for the given profile and client type, or an error when none is configured.
    /// </summary>
    public static Result<string, string> TryGetClientsV2AppBaseUrl(AppEnvMode mode, VelleRexClientType clientType) =>
        mode switch
        {
            AppEnvMode.Dev when clientType == VelleRexClientType.ValnoNorDomain =>
                "http://127.0.0.1:5288",
            AppEnvMode.Test when clientType == VelleRexClientType.ValnoNorDomain =>
                "https://testapp.ledgerline.example",
            AppEnvMode.Test when clientType == VelleRexClientType.VelleRexDomain =>
                "https://test-server.parleyapp.example",
            AppEnvMode.Prod when clientType == VelleRexClientType.ValnoNorDomain =>
                "https://app.ledgerline.example",
            AppEnvMode.Prod when clientType == VelleRexClientType.VelleRexDomain =>
                "https://server.parleyapp.example",
            _ => null,
        } is { } clientsV2AppBaseUrl
            ? Result<string, string>.AsValue(clientsV2AppBaseUrl)
            : Result<string, string>.AsError("Clients v2 app origin is not configured for this environment.");

    /// <summary>
    /// Absolute URL of the Clients v2 join page for a code. Returns <c>null</c> when the origin or the code is unusable.
    /// </summary>
    public static string? TryBuildVelleRexJoinAppHref(Result<string, string> appBase, string code)
    {
        // Error results, blank origins and blank codes all yield null rather than a half-built
        // link.
        if (appBase.IsError
            || string.IsNullOrWhiteSpace(appBase.Value)
            || string.IsNullOrWhiteSpace(code))
        {
            return null;
        }

        return $"{appBase.Value.TrimEnd('/')}/app/chat/join?code={Uri.EscapeDataString(code.Trim())}";
    }

    private static string GetDriveFilesPublicBaseUrl(AppEnvMode mode) => mode switch
    {
        AppEnvMode.Dev => "http://127.0.0.1:18947",
        AppEnvMode.Test => "https://testfiles.officehub.example",
        AppEnvMode.Prod => "https://files.officehub.example",
        _ => throw new ArgumentOutOfRangeException()
    };

    private static string GetBookingsPublicBaseUrl(AppEnvMode mode) => mode switch
    {
        AppEnvMode.Dev => "http://127.0.0.1:18947",
        AppEnvMode.Test => "https://testbookings.officehub.example",
        AppEnvMode.Prod => "https://bookings.officehub.example",
        _ => throw new ArgumentOutOfRangeException()
    };

    private static string GetOfficeApiGrpcWebBaseUrl(AppEnvMode mode) => mode switch
    {
        AppEnvMode.Dev => "http://127.0.0.1:18947",
        AppEnvMode.Test => "https://test-office-api.officehub.example",
        AppEnvMode.Prod => "https://office-api.officehub.example",
        _ => throw new ArgumentOutOfRangeException()
    };

    private static string GetOfficeApiNativeBaseUrl(AppEnvMode mode) => mode switch
    {
        AppEnvMode.Dev => "http://localhost:18946",
        AppEnvMode.Test => "https://test-office-api-grpc.officehub.example",
        AppEnvMode.Prod => "https://office-api-grpc.officehub.example",
        _ => throw new ArgumentOutOfRangeException()
    };

    private static string GetOfficeApiNativeHttpBaseUrl(AppEnvMode mode) => mode switch
    {
        AppEnvMode.Dev => "http://127.0.0.1:18949",
        AppEnvMode.Test => "https://test-office-api-http.officehub.example",
        AppEnvMode.Prod => "https://office-api-http.officehub.example",
        _ => throw new ArgumentOutOfRangeException()
    };

    private static string ResolveDevVelleRexOfficeApiBaseUrl(string? raw)
    {
        // A blank or unset override falls back to the Dev gRPC-Web origin.
        if (string.IsNullOrWhiteSpace(raw))
            return GetOfficeApiGrpcWebBaseUrl(AppEnvMode.Dev);

        // Only one trailing slash is removed; a second one is left for the rule check to reject as
        // a path.
        var trimmed = raw.Trim();
        if (trimmed.EndsWith('/'))
            trimmed = trimmed[..^1];

        var failedRule = RejectedDevVelleRexOfficeApiBaseUrlRule(trimmed, out var uri);
        if (failedRule is not null || uri is null)
        {
            // An invalid override throws rather than falling back, so a misconfigured Dev setting
            // fails on first access.
            throw new InvalidOperationException(
                $"{VelleRexOfficeApiPublicBaseUrlEnvironmentVariable} must be an absolute https origin with no user info, path, query, or fragment (a single trailing slash is trimmed). Failed rule: {failedRule ?? "not https"}.");
        }

        return uri.GetLeftPart(UriPartial.Authority);
    }

    /// <summary>
    /// Returns the first rule that rejects already-trimmed override text, or <c>null</c> when
    /// it is an absolute https origin with no user info, path, query, or fragment.
    /// </summary>
    private static string? RejectedDevVelleRexOfficeApiBaseUrlRule(string trimmed, out Uri? uri)
    {
        // Rules run in order and the first match is reported; the text checks catch a leftover
        // slash, query or fragment before Uri parsing normalises them.
        uri = null;
        if (trimmed.Length == 0)
            return "not https";
        if (trimmed.EndsWith('/'))
            return "has a path";
        if (trimmed.Contains('?'))
            return "has a query";
        if (trimmed.Contains('#'))
            return "has a fragment";
        if (!Uri.TryCreate(trimmed, UriKind.Absolute, out uri))
            return "not https";
        if (!string.Equals(uri.Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase))
            return "not https";
        if (!string.IsNullOrEmpty(uri.UserInfo))
            return "has userinfo";
        // An origin parses with AbsolutePath "/", so anything else means a path was given.
        if (uri.AbsolutePath != "/")
            return "has a path";
        if (!string.IsNullOrEmpty(uri.Query))
            return "has a query";
        if (!string.IsNullOrEmpty(uri.Fragment))
            return "has a fragment";
        return null;
    }

    private static string? _resolveLocalRpcApiUrl()
    {
        var json = _resolveLocalConfigJson();
        // GetProperty throws KeyNotFoundException when the file parses but lacks the key; only
        // missing or invalid files yield null.
        return json?.RootElement.GetProperty("rpcApiUrl").GetString();
    }

    private static string? _resolveLocalHttpApiUrl()
    {
        var json = _resolveLocalConfigJson();
        return json?.RootElement.GetProperty("httpApiUrl").GetString();
    }

    private static string? _resolveLocalWebClientUrl()
    {
        var json = _resolveLocalConfigJson();
        return json?.RootElement.GetProperty("webClientUrl").GetString();
    }

    /// <summary>
    /// The path is relative to the process working directory; any read or parse failure returns
    /// null so callers use their defaults.
    /// </summary>
    private static JsonDocument? _resolveLocalConfigJson()
    {
        try
        {
            return JsonDocument.Parse(File.ReadAllText(@"Config/Network/local_dev.json"));
        }
        catch
        {
            return null;
        }
    }
}
