/*
 * Runs a browser-based sign-in handshake and hands each result back to the UI bridge as a response
 * tagged with the caller's correlation id. BeginAsync asks the server for a login URL, launches
 * it, and keeps the returned state, session id and completion secret both in the fields below and
 * in a local-storage pending store. CompleteAsync, or TryResumePendingLoginAsync after a reload,
 * rebinds that pending session and checks that the returned state matches. It then exchanges the
 * code with the server and refreshes session info. A complete only finds a session when a begin
 * ran first, or when the pending store or the payload supplies one.
 */
using System.Net.Http.Json;
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Launch;
using ValnoNor.ClientsV2.UiBridge;
using LorviZo.Services;
using PelvaVo.Services;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Auth;

/// <summary>OAuth flow for the isolated lib — begin, resume, and complete.</summary>
public sealed class ClientsV2MelvotecAuthService
{
    private readonly ClientsV2ClientBootstrap _bootstrap;
    private readonly ClientsV2UiEventHub _hub;
    private readonly ICtLogger _logger;
    private readonly IUrlLauncher _urlLauncher;
    private readonly IClientsV2OAuthReturnUrlProvider _returnUrlProvider;
    private readonly ClientsV2MelvotecMode _melvotecMode;
    /// <summary>
    /// Pending-session values shared by begin, resume and complete. ClearOAuthStores resets only
    /// the completion secret, so state and session id stay in memory after a failure.
    /// </summary>
    private string? _oauthState;
    private Guid? _sessionId;
    private string? _completionSecret;

    public ClientsV2MelvotecAuthService(
        ClientsV2ClientBootstrap bootstrap,
        ICtLogger logger,
        IUrlLauncher? urlLauncher = null,
        IClientsV2OAuthReturnUrlProvider? returnUrlProvider = null,
        ClientsV2MelvotecMode? melvotecMode = null)
    {
        _bootstrap = bootstrap;
        _hub = bootstrap.Hub;
        _logger = logger;
        // When the caller passes nothing, host-side defaults are used for launching, for return
        // URLs and for the current mode.
        _urlLauncher = urlLauncher ?? new ClientsV2HostUrlLauncher();
        _returnUrlProvider = returnUrlProvider ?? new ClientsV2DefaultOAuthReturnUrlProvider();
        _melvotecMode = melvotecMode ?? ClientsV2MelvotecMode.Current;
    }

    /// <summary>
    /// The mode captured at construction, passed to the server when the login URL is generated.
    /// </summary>
    internal string XsModeForLogin => _melvotecMode.EffectiveValue;

    public async Task<BridgeInvokeResponse> BeginAsync(
        string correlationId,
        JsonElement? payload,
        string hostKind,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        // Runs before any use of Server, LocalStorage or Session, which all come from the
        // bootstrap.
        _bootstrap.EnsureInitialized();

        var clientFamily = ClientFamilyForHost(hostKind);
        // The return URL depends on the host kind and on a webOrigin in the payload, falling back
        // to a per-mode dev origin.
        var redirectUrl = _returnUrlProvider.GetReturnUrl(hostKind, GetWebOrigin(payload));
        var oauth = await _bootstrap.Server.GenerateMelvotecLoginUrlAsync(
            redirectUrl,
            createAccount: false,
            OperatingSystem.IsIOS(),
            clientFamily,
            XsModeForLogin).ConfigureAwait(false);
        // A server error becomes a failed response, and no field or store is changed.
        if (oauth.Error is not null)
        {
            return new BridgeInvokeResponse(
                correlationId,
                Ok: false,
                Payload: null,
                Error: oauth.Error,
                ErrorCode: null);
        }

        var url = oauth.Value.RedirectUrl;
        var state = oauth.Value.State;
        var sessionId = oauth.Value.SessionId;
        var launched = false;

        // The pending session is stored only when there is a URL to open. A blank URL falls
        // through to an Ok response with no payload and nothing saved.
        if (!string.IsNullOrWhiteSpace(url))
        {
            var launchUrl = ClientsV2MelvotecOAuthUrl.PrepareRedirectUrl(url, hostKind);
            var launch = await _urlLauncher.LaunchAsync(launchUrl, hostKind, cancellationToken).ConfigureAwait(false);
            // Only an external launch counts as launched; a navigate result leaves this false.
            launched = launch.Action == UrlLaunchAction.ExternalLaunched;

            // Saved after launching so that a later complete, or a resume after the page reloads,
            // can find the session.
            _oauthState = state;
            _sessionId = sessionId;
            _completionSecret = oauth.Value.CompletionSecret;
            ClientsV2MelvotecOAuthPendingStore.Save(_bootstrap.LocalStorage, sessionId, state, _completionSecret);

            // Navigate maps to "navigate", ExternalLaunched to "browser", and any other action
            // also to "navigate".
            var action = launch.Action == UrlLaunchAction.Navigate
                ? "navigate"
                : launch.Action == UrlLaunchAction.ExternalLaunched
                    ? "browser"
                    : "navigate";

            // Logs only the URL length, not the URL itself.
            _logger.LogInfo("melvotec oauth begin", args: null, new Dictionary<string, object>
            {
                ["action"] = action,
                ["urlLength"] = launchUrl.Length,
                ["launched"] = launched,
            });

            var actionPayload = CreateBeginBridgePayload(
                action,
                launchUrl,
                launched,
                state,
                sessionId);

            return new BridgeInvokeResponse(
                correlationId,
                Ok: true,
                Payload: actionPayload,
                Error: null,
                ErrorCode: null);
        }

        return new BridgeInvokeResponse(
            correlationId,
            Ok: true,
            Payload: null,
            Error: null,
            ErrorCode: null);
    }

    /// <summary>
    /// Completes OAuth from the persisted pending session and the callback stored under
    /// <see cref="ClientsV2MelvotecOAuthCallbackStore.StorageKey"/> in localStorage,
    /// e.g. when the web app was reloaded on /login before the bridge called /complete.
    /// </summary>
    public async Task<bool> TryResumePendingLoginAsync(CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        _bootstrap.EnsureInitialized();

        _logger.LogDebug(
            "melvotec resume pending login check",
            args: null,
            data: null,
            eventName: "clientsv2.auth.melvotec.resume.check");

        // A bearer token or logged-in session ends the resume before any store is read.
        if (IsAlreadyLoggedIn())
        {
            _logger.LogDebug(
                "melvotec resume skipped; already logged in",
                args: null,
                data: null,
                eventName: "clientsv2.auth.melvotec.resume.skipped_logged_in");
            return false;
        }

        if (!ClientsV2MelvotecOAuthPendingStore.TryLoad(
                _bootstrap.LocalStorage,
                out var sessionId,
                out var oauthState,
                out var completionSecret))
        {
            _logger.LogDebug(
                "melvotec resume skipped; pending store missing",
                args: null,
                data: null,
                eventName: "clientsv2.auth.melvotec.resume.pending_missing");
            return false;
        }

        // Resuming needs both halves: the callback is read only after the pending store has
        // loaded.
        if (!ClientsV2MelvotecOAuthCallbackStore.TryConsume(
                _bootstrap.LocalStorage,
                out var callbackSat,
                out var callbackState))
        {
            _logger.LogDebug(
                "melvotec resume skipped; callback store missing",
                args: null,
                data: null,
                eventName: "clientsv2.auth.melvotec.resume.callback_missing");
            return false;
        }

        _logger.LogInfo(
            "melvotec resume loading pending and callback stores",
            args: null,
            new Dictionary<string, object>
            {
                ["satLength"] = callbackSat?.Length ?? 0,
                ["callbackStateLength"] = callbackState?.Length ?? 0,
                ["pendingOAuthStateLength"] = oauthState?.Length ?? 0,
            },
            eventName: "clientsv2.auth.melvotec.resume.attempt");

        // The loaded values replace the in-memory ones, so the state check compares against what
        // begin persisted.
        _sessionId = sessionId;
        _oauthState = oauthState;
        _completionSecret = completionSecret;

        // The failure message is dropped; callers of resume only learn whether login succeeded.
        var (outcome, _) = await CompleteCoreAsync(callbackSat, callbackState, cancellationToken)
            .ConfigureAwait(false);
        var resumed = outcome == CompleteOutcome.Success;
        _logger.LogInfo(
            resumed ? "melvotec resume completed login" : "melvotec resume did not complete login",
            args: null,
            new Dictionary<string, object> { ["outcome"] = outcome.ToString() },
            eventName: "clientsv2.auth.melvotec.resume.result");
        return resumed;
    }

    public async Task<BridgeInvokeResponse> CompleteAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        _bootstrap.EnsureInitialized();

        // A missing or non-string value reads as an empty string, so an absent state later fails
        // the state check as InvalidState.
        var sat = ReadPayloadString(payload, "satCode");
        var state = ReadPayloadString(payload, "state");

        _logger.LogInfo("melvotec oauth complete invoked", args: null, new Dictionary<string, object>
        {
            ["satLength"] = sat.Length,
            ["stateLength"] = state.Length,
            ["payloadSessionIdPresent"] = TryReadPayloadSessionId(payload, out _),
        }, eventName: "clientsv2.auth.melvotec.complete");

        // No session is in memory, for example when this instance did not run the begin.
        if (_sessionId is null)
        {
            // A repeated complete reports success only when nothing points to a pending login: no
            // pending store, no payload session id, and the user is already signed in.
            if (!ClientsV2MelvotecOAuthPendingStore.TryLoad(_bootstrap.LocalStorage, out _, out _)
                && !TryReadPayloadSessionId(payload, out _)
                && IsAlreadyLoggedIn())
            {
                _logger.LogDebug(
                    "melvotec complete skipped; already logged in",
                    args: null,
                    data: null,
                    eventName: "clientsv2.auth.melvotec.complete.skipped_logged_in");
                return new BridgeInvokeResponse(
                    correlationId,
                    Ok: true,
                    Payload: JsonSerializer.SerializeToElement(new { isSuccess = true }, ClientsV2BridgeJson.Options),
                    Error: null,
                    ErrorCode: null);
            }

            // Binding tries the pending store first and then the payload; if both fail, the caller
            // gets "OAuth session not started."
            if (!TryBindPendingOAuthSession(payload))
            {
                _logger.LogDebug(
                    "melvotec complete failed; pending store missing",
                    args: null,
                    new Dictionary<string, object>
                    {
                        ["payloadSessionIdPresent"] = TryReadPayloadSessionId(payload, out _),
                        ["pendingStorageLength"] = _bootstrap.LocalStorage.Get(ClientsV2MelvotecOAuthPendingStore.StorageKey)?.Length ?? 0,
                    },
                    eventName: "clientsv2.auth.melvotec.complete.pending_missing");
                return new BridgeInvokeResponse(
                    correlationId,
                    Ok: false,
                    Payload: null,
                    Error: "OAuth session not started.",
                    ErrorCode: null);
            }
        }

        // Reached directly when a session is already in memory, so no store or payload binding is
        // attempted.
        var (outcome, failureMessage) = await CompleteCoreAsync(sat, state, cancellationToken)
            .ConfigureAwait(false);

        // InvalidState gets a fixed message; a server failure passes its own message through, with
        // a generic fallback.
        return outcome switch
        {
            CompleteOutcome.Success => new BridgeInvokeResponse(
                correlationId,
                Ok: true,
                Payload: JsonSerializer.SerializeToElement(new { isSuccess = true }, ClientsV2BridgeJson.Options),
                Error: null,
                ErrorCode: null),
            CompleteOutcome.InvalidState => new BridgeInvokeResponse(
                correlationId,
                Ok: false,
                Payload: null,
                Error: "Invalid OAuth state.",
                ErrorCode: null),
            _ => new BridgeInvokeResponse(
                correlationId,
                Ok: false,
                Payload: null,
                Error: failureMessage ?? "Melvotec sign-in failed.",
                ErrorCode: null),
        };
    }

    /// <summary>
    /// Only Success and InvalidState get their own response; every other outcome is returned as a
    /// sign-in failure.
    /// </summary>
    private enum CompleteOutcome
    {
        Success,
        InvalidState,
        ServerError,
    }

    private async Task<(CompleteOutcome Outcome, string? FailureMessage)> CompleteCoreAsync(
        string satCode,
        string responseState,
        CancellationToken cancellationToken)
    {
        // Both states must be non-empty and match exactly, case included: "abc" against "ABC" is
        // rejected before the server is called.
        if (string.IsNullOrEmpty(_oauthState)
            || string.IsNullOrEmpty(responseState)
            || !string.Equals(_oauthState, responseState, StringComparison.Ordinal))
        {
            _logger.LogDebug(
                "melvotec complete rejected; state mismatch",
                args: null,
                data: null,
                eventName: "clientsv2.auth.melvotec.complete.state_mismatch");
            return (CompleteOutcome.InvalidState, null);
        }

        // A missing session id or secret is sent as Guid.Empty or an empty string; the
        // payload-bound path never sets a secret.
        var exchange = await _bootstrap.Server.CompleteMelvotecLoginAsync(
            _sessionId ?? Guid.Empty, satCode, responseState,
            _completionSecret ?? string.Empty).ConfigureAwait(false);
        // On this path the stores are left as they are, unlike the two failures below.
        if (exchange.Error is not null)
        {
            return (CompleteOutcome.ServerError, exchange.Error);
        }

        // LoggedIn is raised with the exchange result before session info is fetched, so listeners
        // see it even if the steps below fail.
        _bootstrap.SharedEvents.LoggedIn(this, new LoginStateChangeEventArgs(true, exchange.Value));

        var resumed = await _bootstrap.Session.GetAndCacheSessionInfo().ConfigureAwait(false);
        if (resumed.Error is not null)
        {
            // After a completed exchange, a failed session refresh clears the in-memory secret and
            // both stores.
            ClearOAuthStores();
            return (CompleteOutcome.ServerError, resumed.Error);
        }

        if (!_bootstrap.Session.LoggedIn)
        {
            ClearOAuthStores();
            return (CompleteOutcome.ServerError, "Melvotec sign-in was not completed.");
        }

        // Success itself does not clear the stores here.
        return (CompleteOutcome.Success, null);
    }

    /// <summary>
    /// Binds the pending OAuth session from memory, from the persisted pending store,
    /// or from the sessionId and oauthState (the state the begin answered) carried in the payload.
    /// </summary>
    private bool TryBindPendingOAuthSession(JsonElement? payload)
    {
        // Sources are tried in order: memory, then the persisted pending store, then the payload.
        if (_sessionId is not null)
        {
            return true;
        }

        if (ClientsV2MelvotecOAuthPendingStore.TryLoad(
                _bootstrap.LocalStorage,
                out var sessionId,
                out var oauthState,
                out var completionSecret))
        {
            _logger.LogDebug(
                "melvotec complete loaded pending store",
                args: null,
                new Dictionary<string, object>
                {
                    ["oauthStateLength"] = oauthState.Length,
                    ["source"] = "localStorage",
                },
                eventName: "clientsv2.auth.melvotec.complete.pending_loaded");
            _sessionId = sessionId;
            _oauthState = oauthState;
            _completionSecret = completionSecret;
            return true;
        }

        // The payload fallback needs a non-empty session id and a non-blank oauthState. The
        // completion secret keeps whatever value it already had.
        if (!TryReadPayloadSessionId(payload, out var payloadSessionId))
        {
            return false;
        }

        var payloadOauthState = ReadPayloadString(payload, "oauthState");
        if (string.IsNullOrWhiteSpace(payloadOauthState))
        {
            return false;
        }

        _logger.LogDebug(
            "melvotec complete using payload sessionId; pending store missing",
            args: null,
            new Dictionary<string, object>
            {
                ["oauthStateLength"] = payloadOauthState.Length,
                ["source"] = "payload",
            },
            eventName: "clientsv2.auth.melvotec.complete.pending_payload");
        _sessionId = payloadSessionId;
        _oauthState = payloadOauthState;
        return true;
    }

    /// <summary>
    /// A null payload, a missing property or a non-string value all yield an empty string, never
    /// null.
    /// </summary>
    private static string ReadPayloadString(JsonElement? payload, string propertyName)
    {
        return payload is { } p
            && p.TryGetProperty(propertyName, out var element)
            && element.ValueKind == JsonValueKind.String
            ? element.GetString() ?? string.Empty
            : string.Empty;
    }

    /// <summary>
    /// An all-zero GUID counts as absent, as does any text that does not parse.
    /// </summary>
    private static bool TryReadPayloadSessionId(JsonElement? payload, out Guid sessionId)
    {
        sessionId = Guid.Empty;
        return Guid.TryParse(ReadPayloadString(payload, "sessionId"), out sessionId)
            && sessionId != Guid.Empty;
    }

    private bool IsAlreadyLoggedIn()
    {
        // Either a bearer token or the session's logged-in flag is enough.
        return _bootstrap.Session.Bearer is not null || _bootstrap.Session.LoggedIn;
    }

    private void ClearOAuthStores()
    {
        _logger.LogDebug(
            "melvotec oauth stores cleared",
            args: null,
            data: null,
            eventName: "clientsv2.auth.melvotec.stores_cleared");
        // Only the secret is reset in memory; state and session id are kept.
        _completionSecret = null;
        ClientsV2MelvotecOAuthPendingStore.Clear(_bootstrap.LocalStorage);
        ClientsV2MelvotecOAuthCallbackStore.Clear(_bootstrap.LocalStorage);
    }

    /// <summary>
    /// Produces options with action, url and launched, next to state and sessionId; property naming
    /// follows the bridge's JSON options.
    /// </summary>
    internal static JsonElement CreateBeginBridgePayload(
        string action,
        string url,
        bool launched,
        string state,
        Guid sessionId)
    {
        return JsonSerializer.SerializeToElement(
            new
            {
                options = new
                {
                    action,
                    url,
                    launched,
                },
                state,
                sessionId,
            },
            ClientsV2BridgeJson.Options);
    }

    /// <summary>
    /// A null or empty kind maps to web. "maui" is checked first, so a kind containing both "maui"
    /// and "native" maps to mobile. "photino", "loopback" or "native" map to desktop, and anything
    /// else maps to web.
    /// </summary>
    internal static string ClientFamilyForHost(string? hostKind)
    {
        if (string.IsNullOrEmpty(hostKind))
        {
            return "clientsv2-web";
        }

        if (hostKind.Contains("maui", StringComparison.OrdinalIgnoreCase))
        {
            return "clientsv2-mobile";
        }

        if (hostKind.Contains("photino", StringComparison.OrdinalIgnoreCase)
            || hostKind.Contains("loopback", StringComparison.OrdinalIgnoreCase)
            || hostKind.Contains("native", StringComparison.OrdinalIgnoreCase))
        {
            return "clientsv2-desktop";
        }

        return "clientsv2-web";
    }

    /// <summary>
    /// Reads the current mode at call time, not the mode captured in the constructor.
    /// </summary>
    private static string GetWebOrigin(JsonElement? payload) =>
        GetWebOrigin(payload, ClientsV2MelvotecMode.Current.Effective);

    internal static string GetWebOrigin(JsonElement? payload, ClientsV2MelvotecModeId mode)
    {
        var fromHost = payload?.TryGetProperty("webOrigin", out var value) == true
            ? value.GetString()
            : null;
        // A host-supplied origin wins and loses every trailing slash; otherwise the per-mode dev
        // origin is used.
        if (!string.IsNullOrWhiteSpace(fromHost))
        {
            return fromHost.TrimEnd('/');
        }

        return ClientsV2DevWebOrigin.For(mode);
    }
}
