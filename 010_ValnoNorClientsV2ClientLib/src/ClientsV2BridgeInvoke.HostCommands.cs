/*
 * Handles the bridge commands that depend on what the host can provide: native publish setup,
 * media capture, host API settings and the session check. Services may be absent (the Default
 * instance leaves most of them null), and each command then returns a CAPABILITY_UNSUPPORTED
 * response instead of failing. Native publish issues a token from the token store and pairs it
 * with a loopback WebSocket URL chosen by host kind. Applying host API settings writes the payload
 * values into the host and office configuration, then reads the effective values back. The session
 * check first tries to resume a pending login when not running in a browser, then always delegates
 * to the auth flow.
 */
using System.Runtime.CompilerServices;
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Auth;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Media;
using ValnoNor.ClientsV2.ClientLib.Media.NativePublish;
using ValnoNor.ClientsV2.UiBridge;
using LorviZo.Config;
using BrivaLor.Config;
using PelvaVo.Data;
using PelvaVo.StaticLib;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib;

/// <summary>
/// Dispatches parity UI bridge commands against <see cref="ClientsV2AuthFlowService"/>.
/// </summary>
public sealed partial class ClientsV2BridgeInvoke
{
    /// <summary>
    /// Every optional dependency is null except the binary artifacts singleton and the false flag,
    /// so commands that need a service go down their unsupported path.
    /// </summary>
    public static ClientsV2BridgeInvoke Default { get; } = new(
        null, null, null, null, null, null, false, null, null,
        BridgeBinaryArtifacts.Instance,
        null, null, null, null, null, null, null, null, null, null,
        null, null, null, null, null, null, null, null, null, null);

    /// <summary>
    /// Ordinal comparison means a command matches only with exact casing.
    /// </summary>
    private static readonly HashSet<string> QuietCommands = new(StringComparer.Ordinal)
    {
        "media.capture.readPreview",
    };

    public INativeVideoSource? NativeVideo => _nativeVideo;

    public PublishTokenStore? NativePublishTokens => _publishTokens;

    public NativePublishSessionGate? NativePublishGate => _publishGate;

    private BridgeInvokeResponse ConsumePendingIdentityReturn(string correlationId)
    {
        // The response is successful whether or not anything was pending; the consumed flag tells
        // the caller which case it was.
        var consumed = _pendingIdentityReturn.TryConsume();
        return new(
            correlationId,
            true,
            JsonSerializer.SerializeToElement(
                new { consumed },
                ClientsV2BridgeJson.Options));
    }

    private BridgeInvokeResponse PrepareNativePublish(BridgeInvokeRequest request)
    {
        // Both the video source and the token store are required; if either is missing, the caller
        // gets CAPABILITY_UNSUPPORTED.
        if (_nativeVideo is null || _publishTokens is null)
        {
            return UnsupportedDesktop(request.CorrelationId, request.Command);
        }

        var tokenResult = _publishTokens.Issue();
        // Any error from Issue is reported as a capacity limit, with no error code attached.
        if (tokenResult.IsError)
        {
            return new(
                request.CorrelationId,
                false,
                null,
                "Native publish token capacity reached.",
                null);
        }

        var token = tokenResult.Value;
        var webSocketUrl = NativePublishWebSocketUrl();
        var payload = JsonSerializer.SerializeToElement(
            new
            {
                transport = "ws",
                webSocketUrl,
                token,
            },
            ClientsV2BridgeJson.Options);

        return new(request.CorrelationId, true, payload, null);
    }

    private string NativePublishWebSocketUrl()
    {
        // Photino hosts use the brand's loopback port, formatted with the invariant culture so the
        // digits are never localized. Null host capabilities fall through to the port-lookup path
        // below.
        if (_hostCapabilities?.HostKind == ClientsV2HostKind.Photino)
        {
            return $"ws://127.0.0.1:{MelvotecMode.Brand.NativeLoopbackPort.ToString(System.Globalization.CultureInfo.InvariantCulture)}/api/v2/bridge/media/native";
        }

        // The environment value is used only if it parses as an integer in 1..65535. For example,
        // "8080" gives port 8080, while "0", "70000" or an unset variable keep 57890.
        var port = 57890;
        if (int.TryParse(
                Environment.GetEnvironmentVariable(
                    "CLIENTS_V2_UI_BRIDGE_HTTP_PORT"),
                out var envPort)
            && envPort > 0
            && envPort <= 65535)
        {
            port = envPort;
        }

        return $"ws://127.0.0.1:{port}/api/v2/bridge/media/native";
    }

    private Task<BridgeInvokeResponse> CaptureAsync(
        BridgeInvokeRequest request,
        CancellationToken cancellationToken)
    {
        // Without a capture service, the method returns an already completed task holding the
        // unsupported response.
        if (_mediaCapture is null)
        {
            return Task.FromResult(
                UnsupportedDesktop(request.CorrelationId, request.Command));
        }

        return _mediaCapture.InvokeAsync(
            request.Command,
            request.CorrelationId,
            request.Payload,
            cancellationToken);
    }

    /// <summary>
    /// For a command named X, the message reads "X requires a native capture host." and the code is
    /// CAPABILITY_UNSUPPORTED.
    /// </summary>
    private static BridgeInvokeResponse UnsupportedDesktop(
        string correlationId,
        string command) =>
        new(
            correlationId,
            false,
            null,
            $"{command} requires a native capture host.",
            "CAPABILITY_UNSUPPORTED");

    private static HostCapabilitiesDto CreateFallbackCapabilities(string viaTag)
    {
        // The match is case-insensitive and "photino" is tested first, so a tag containing both
        // "photino" and "wasm" yields Photino; any other tag yields Loopback.
        var hostKind = viaTag.Contains("photino", StringComparison.OrdinalIgnoreCase)
            ? ClientsV2HostKind.Photino
            : viaTag.Contains("wasm", StringComparison.OrdinalIgnoreCase)
                ? ClientsV2HostKind.Wasm
                : ClientsV2HostKind.Loopback;

        // Only Wasm hosts report the web UI platform.
        var uiPlatform = hostKind == ClientsV2HostKind.Wasm
            ? ClientsV2UiPlatform.Web
            : ClientsV2UiPlatform.Desktop;

        var osFamily = OperatingSystem.IsWindows()
            ? ClientsV2OsFamily.Windows
            : OperatingSystem.IsMacOS()
                ? ClientsV2OsFamily.macOS
                : OperatingSystem.IsLinux()
                    ? ClientsV2OsFamily.Linux
                    : ClientsV2OsFamily.Unknown;

        // The fallback lists a "*" entry, capture mode is always Stubbed, and the artifact
        // transport is WebSocket only for Wasm.
        return new HostCapabilitiesDto(
            uiPlatform,
            osFamily,
            hostKind,
            "unknown",
            false,
            new[] { "*" },
            hostKind == ClientsV2HostKind.Wasm
                ? ClientsV2ArtifactTransport.WebSocket
                : ClientsV2ArtifactTransport.None,
            ClientsV2MediaCaptureMode.Stubbed);
    }

    private BridgeInvokeResponse ApplyHostApi(string correlationId, JsonElement? payload)
    {
        // A missing property yields null. TryGetProperty throws if the payload is not a JSON
        // object, and GetString throws if a present value is neither a string nor null.
        var appMode = payload.HasValue
            && payload.Value.TryGetProperty("appMode", out var appModeEl)
            ? appModeEl.GetString()
            : null;
        var serverUrl = payload.HasValue
            && payload.Value.TryGetProperty("serverUrl", out var serverEl)
            ? serverEl.GetString()
            : null;
        var officeServerUrl = payload.HasValue
            && payload.Value.TryGetProperty("officeServerUrl", out var officeEl)
            ? officeEl.GetString()
            : null;
        var filesPublicBase = payload.HasValue
            && payload.Value.TryGetProperty("filesPublicBase", out var filesEl)
            ? filesEl.GetString()
            : null;

        // The host tag is always passed as "angular-loopback", whatever the caller is.
        ClientsV2HostApiConfig.ApplyFromHost(
            appMode,
            serverUrl,
            "angular-loopback",
            officeServerUrl,
            filesPublicBase);

        // ApplyFromHost only updates the bootstrap DTO; the office endpoint
        // and public files base are applied to the office configuration here.
        ApplyOfficeHostConfiguration(officeServerUrl, filesPublicBase);

        // The values are read back from the providers after applying, so the response shows the
        // effective settings rather than echoing the payload; filesPublicBase is not returned.
        System.Text.Json.JsonElement dto = JsonSerializer.SerializeToElement(
            new
            {
                serverUrl = ConfigurationProvider.ServerUrl,
                appMode = AppModes.GetFromEnum(SharedConfiguration.AppEnvMode),
                officeServerUrl = OfficeConfigurationProvider.OfficeServerUrl
            },
            ClientsV2BridgeJson.Options);

        return new BridgeInvokeResponse(correlationId, true, dto);
    }

    private async Task<BridgeInvokeResponse> CheckSessionWithMelvotecResumeAsync(
        string correlationId,
        CancellationToken cancellationToken)
    {
        // In a browser the resume attempt is skipped and the check goes straight to the auth flow.
        if (!OperatingSystem.IsBrowser())
        {
            if (Logger.EnableDebug)
            {
                Logger.LogDebug(
                    "auth session check attempting melvotec oauth resume",
                    eventName: "clientsv2.auth.check.resume.attempt");
            }

            bool melvotecResumed;
            try
            {
                // Any exception, including cancellation, is logged and treated as not resumed, so
                // the session check below still runs.
                melvotecResumed = await _melvotec.Value
                    .TryResumePendingLoginAsync(cancellationToken)
                    .ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Logger.LogError(
                    ex,
                    "auth session check melvotec resume failed; continuing session check",
                    eventName: "clientsv2.auth.check.resume.error");
                melvotecResumed = false;
            }

            if (Logger.EnableDebug)
            {
                Logger.LogDebug(
                    melvotecResumed
                        ? "auth session check melvotec oauth resume completed login"
                        : "auth session check melvotec oauth resume skipped or incomplete",
                    eventName: "clientsv2.auth.check.resume.result",
                    data: new Dictionary<string, object?> { ["resumed"] = melvotecResumed });
            }
        }

        // The resume result is not passed on; the auth flow determines the session state on its
        // own after any resumed login.
        return await _authFlow.Value
            .CheckSessionAsync(correlationId, cancellationToken)
            .ConfigureAwait(false);
    }
}
