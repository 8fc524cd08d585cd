/*
 * Handles authentication requests that arrive over the UI bridge: restoring a saved session,
 * password login with a second one-time-code step, QR code login, registration, password reset and
 * logout. Each public method first calls EnsureInitialized on the bootstrap. It then reads fields
 * from an optional JSON payload, calls the bootstrap's auth or server service, and wraps the
 * outcome in a BridgeInvokeResponse that carries the caller's correlation id. The state these
 * methods share lives on the bootstrap: the Session, the local storage entry "CT-BEARER", and the
 * saved-account store. Login and password reset each take two calls: the first returns an otpId,
 * and the caller passes that id back to the second.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Accounts;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Init;
using ValnoNor.ClientsV2.ClientLib.Locales;
using ValnoNor.ClientsV2.UiBridge;
using LorviZo.Models;
using LorviZo.Services;
using PelvaVo.Models;
using PelvaVo.Services;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Auth;

/// <summary>
/// Provides ClientsV2 auth flow service.
/// </summary>
public sealed class ClientsV2AuthFlowService
{
	private readonly ClientsV2ClientBootstrap _bootstrap;
	private readonly ClientsV2InitFlowService _initFlow;
	/// <summary>
	/// Taken from the bootstrap in the constructor. Only LogoutAsync uses it, to push the
	/// logged-out message to the UI.
	/// </summary>
	private readonly ClientsV2UiEventHub _hub;
	private readonly ICtLogger _logger;

	/// <summary>
	/// Creates the ClientsV2 auth flow service.
	/// </summary>
	/// <param name="bootstrap">Client bootstrap.</param>
	/// <param name="logger">Shared logger.</param>
	/// <param name="initFlow">ClientsV2 init flow.</param>
	public ClientsV2AuthFlowService(ClientsV2ClientBootstrap bootstrap, ICtLogger logger, ClientsV2InitFlowService initFlow)
	{
		_bootstrap = bootstrap;
		_initFlow = initFlow;
		_hub = bootstrap.Hub;
		_logger = logger;
	}

	/// <summary>
	/// Checks whether the persisted auth token restores a valid session.
	/// </summary>
	/// <param name="correlationId">Bridge correlation id.</param>
	/// <param name="cancellationToken">Cancellation token.</param>
	/// <returns>Bridge response with `isLoggedIn` and optional `route`.</returns>
	public async Task<BridgeInvokeResponse> CheckSessionAsync(string correlationId, CancellationToken cancellationToken)
	{
		// Cancellation is checked only here on entry; after this, only ResolveLoggedInSessionAsync
		// receives the token.
		cancellationToken.ThrowIfCancellationRequested();
		_bootstrap.EnsureInitialized();

		var storage = _bootstrap.LocalStorage;
		var restored = false;
		Bearer? bearer = null;

		// A storage failure is logged rather than thrown. In that case restored stays false, so
		// the Session bearer is left as it was and the check continues.
		try
		{
			restored = storage.TryGet<Bearer>("CT-BEARER", out bearer);
		}
		catch (Exception ex)
		{
			_logger.LogError(ex, "Local storage failed during session check; treating as signed out.", new Dictionary<string, object>
			{
				["exceptionType"] = ex.GetType().FullName!
			}, "clientsv2.bootstrap.storage.failed");
		}

		// Session.Bearer is overwritten only when TryGet reports success, and the null-forgiving
		// operator relies on TryGet handing back a bearer in that case.
		if (restored)
		{
			_bootstrap.Session.Bearer = bearer!;
		}

		_logger.LogDebug("auth session check", null, new Dictionary<string, object>
		{
			["hadPersistedBearer"] = restored
		}, "clientsv2.auth.check");

		var auth = _bootstrap.Auth;
		// Runs after any persisted bearer has been copied into the Session, so the local check
		// sees the restored value.
		var result = await auth.CheckLocalAuthStateAsync().ConfigureAwait(false);
		if (result.IsError)
		{
			_logger.LogError(null, "auth session check failed", new Dictionary<string, object>
			{
				["error"] = result.Error!
			}, "clientsv2.auth.check.failed");
			// A failed check is not reported as a bridge error. The response has success true and
			// isLoggedIn false and routes to /auth, so the UI goes to sign-in.
			var unauthenticated = JsonSerializer.SerializeToElement(new
			{
				phase = "auth",
				route = "/auth",
				isLoggedIn = false
			}, ClientsV2BridgeJson.Options);
			return new BridgeInvokeResponse(correlationId, true, unauthenticated);
		}

		// On the logged-in path, the init flow decides the phase and route returned to the UI.
		var (phase, route) = await _initFlow.ResolveLoggedInSessionAsync(cancellationToken).ConfigureAwait(false);

		// Both calls happen only after a successful check. TrySaveCurrentAccount logs and swallows
		// its own exceptions, so saving the account cannot fail the session check.
		TrySaveCurrentAccount(auth.Bearer);
		new ClientsV2LocaleService(_bootstrap).TryMirrorLanguageToServerBestEffort();

		_logger.LogDebug("auth session check restored", null, new Dictionary<string, object>
		{
			["phase"] = phase,
			["route"] = route,
			["hasBearer"] = auth.Bearer != null
		}, "clientsv2.auth.check.restored");

		// validated only reflects whether auth.Bearer is non-null, so isLoggedIn can be true while
		// validated is false.
		var payload = JsonSerializer.SerializeToElement(new
		{
			phase,
			route,
			isLoggedIn = true,
			networkAuthValidation = new
			{
				validated = auth.Bearer != null
			}
		}, ClientsV2BridgeJson.Options);

		return new BridgeInvokeResponse(correlationId, true, payload);
	}

	/// <summary>
	/// Starts the legacy login flow.
	/// </summary>
	/// <param name="correlationId">Bridge correlation id.</param>
	/// <param name="payload">Login payload.</param>
	/// <param name="cancellationToken">Cancellation token.</param>
	/// <returns>Bridge response containing the OTP id.</returns>
	public async Task<BridgeInvokeResponse> LegacyLoginAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
	{
		_bootstrap.EnsureInitialized();
		_logger.LogInfo("legacy login start", eventName: "clientsv2.auth.legacy.login.start");

		// A null payload sends empty strings to Login. If a payload is present but has no "login"
		// or "password" property, GetProperty throws, and the exception leaves this method without
		// becoming an Error response.
		var login = payload?.GetProperty("login").GetString() ?? string.Empty;
		var password = payload?.GetProperty("password").GetString() ?? string.Empty;
		var idResult = await _bootstrap.Auth.Login(login, password).ConfigureAwait(false);
		if (idResult.IsError)
		{
			_logger.LogError(null, idResult.Error, eventName: "clientsv2.auth.legacy.login.error");
			return Error(correlationId, idResult.Error);
		}

		_logger.LogInfo("legacy login awaiting 2FA", null, new Dictionary<string, object>
		{
			["otpId"] = idResult.Value.ToString()
		}, "clientsv2.auth.legacy.login.ok");
		// requiresTwoFactor is sent as the number 1, not a boolean. otpId is the string form of
		// the id the caller must send back to LegacyLogin2FaAsync.
		var result = JsonSerializer.SerializeToElement(new
		{
			otpId = idResult.Value.ToString(),
			requiresTwoFactor = 1
		}, ClientsV2BridgeJson.Options);
		return new BridgeInvokeResponse(correlationId, true, result);
	}

	/// <summary>
	/// Completes the legacy login flow after 2FA input.
	/// </summary>
	/// <param name="correlationId">Bridge correlation id.</param>
	/// <param name="payload">2FA payload.</param>
	/// <param name="cancellationToken">Cancellation token.</param>
	/// <returns>Bridge response confirming the login.</returns>
	public async Task<BridgeInvokeResponse> LegacyLogin2FaAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
	{
		_bootstrap.EnsureInitialized();
		_logger.LogInfo("legacy login 2FA start", eventName: "clientsv2.auth.legacy.login2fa.start");

		// A null payload falls back to Guid.Empty. An otpId string that is not a valid GUID makes
		// Guid.Parse throw.
		var otpId = Guid.Parse(payload?.GetProperty("otpId").GetString() ?? Guid.Empty.ToString());
		var code = payload?.GetProperty("code").GetString() ?? string.Empty;
		var loginResult = await _bootstrap.Auth.Login2FaAsync(otpId, code).ConfigureAwait(false);
		if (loginResult.IsError)
		{
			_logger.LogError(null, loginResult.Error, eventName: "clientsv2.auth.legacy.login2fa.error");
			return Error(correlationId, loginResult.Error);
		}

		_logger.LogInfo("legacy login 2FA ok", eventName: "clientsv2.auth.legacy.login2fa.ok");
		return new BridgeInvokeResponse(correlationId, true, JsonSerializer.SerializeToElement(new { loggedIn = true }, ClientsV2BridgeJson.Options));
	}

	/// <summary>
	/// Exchange a qr code with logged in account.
	/// </summary>
	/// <param name="correlationId">Bridge correlation id.</param>
	/// <param name="payload">Auth bridge payload.</param>
	/// <param name="cancellationToken">Cancellation token.</param>
	/// <returns>Bridge response confirming the login.</returns>
	public async Task<BridgeInvokeResponse> CompleteAuthBridgeAsync(
		string correlationId,
		JsonElement? payload,
		CancellationToken cancellationToken
		)
	{
		cancellationToken.ThrowIfCancellationRequested();
		_bootstrap.EnsureInitialized();
		_logger.LogInfo("auth bridge complete start", eventName: "clientsv2.auth.bridge.complete.start");

		// The null check also rejects the case where the parser returns true but yields no code.
		if (!TryReadAuthBridgeCode(payload, out var decoded, out var parseError) || decoded == null)
		{
			_logger.LogInfo("auth bridge complete parse failed", eventName: "clientsv2.auth.bridge.complete.parse_failed");
			// When the payload is not a JSON object, parseError is the preset "QR payload is
			// required." message.
			return Error(correlationId, parseError);
		}

		var server = _bootstrap.Server;
		var completed = await server.VerifyAuthBridgeCodeAsync(decoded).ConfigureAwait(false);
		if (completed.IsError)
		{
			_logger.LogError(null, completed.Error, eventName: "clientsv2.auth.bridge.complete.error");
			return Error(correlationId, completed.Error);
		}

		// This QR path raises the shared LoggedIn event itself, passing the verified value;
		// LegacyLogin2FaAsync raises no event here.
		_bootstrap.SharedEvents.LoggedIn(this, new LoginStateChangeEventArgs(true, completed.Value));

		_logger.LogInfo("auth bridge complete ok", eventName: "clientsv2.auth.bridge.complete.ok");
		return new BridgeInvokeResponse(
			correlationId,
			true,
			JsonSerializer.SerializeToElement(new { loggedIn = true }, ClientsV2BridgeJson.Options));
	}

	/// <summary>
	/// Accepts two payload shapes. An object whose "payload" property is a string is parsed as raw
	/// QR text, for example {"payload":"..."}. Any other object, including one whose "payload" is
	/// not a string, is handed whole to the object overload of the parser.
	/// </summary>
	private static bool TryReadAuthBridgeCode(JsonElement? payload, out AuthBridgeCode? code, out string? error)
	{
		code = null;
		// Preset so that the early return for a missing or non-object payload still reports a
		// reason.
		error = "QR payload is required.";

		if (payload is not { ValueKind: JsonValueKind.Object })
		{
			return false;
		}

		if (payload.Value.TryGetProperty("payload", out var qrPayload) && qrPayload.ValueKind == JsonValueKind.String)
		{
			return ClientsV2AuthBridgeQrParser.TryParse(qrPayload.GetString(), out code, out error);
		}

		return ClientsV2AuthBridgeQrParser.TryParse(payload.Value, out code, out error);
	}

	/// <summary>
	/// Starts the legacy registration flow.
	/// </summary>
	/// <param name="correlationId">Bridge correlation id.</param>
	/// <param name="payload">Registration payload.</param>
	/// <param name="cancellationToken">Cancellation token.</param>
	/// <returns>Bridge response describing registration completion.</returns>
	public async Task<BridgeInvokeResponse> LegacyRegisterAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
	{
		_bootstrap.EnsureInitialized();
		_logger.LogInfo("legacy register start", eventName: "clientsv2.auth.legacy.register.start");

		// As in login, a missing property throws from GetProperty, while a null payload sends
		// empty strings.
		var username = payload?.GetProperty("username").GetString() ?? string.Empty;
		var email = payload?.GetProperty("email").GetString() ?? string.Empty;
		var password = payload?.GetProperty("password").GetString() ?? string.Empty;
		var registerResult = await _bootstrap.Auth.Register(username, email, password).ConfigureAwait(false);
		if (registerResult.IsError)
		{
			_logger.LogError(null, registerResult.Error, eventName: "clientsv2.auth.legacy.register.error");
			return Error(correlationId, registerResult.Error);
		}

		_logger.LogInfo("legacy register ok", eventName: "clientsv2.auth.legacy.register.ok");
		// Success carries no payload, and no session is set up here; signing in still needs the
		// login flow.
		return new BridgeInvokeResponse(correlationId, true);
	}

	/// <summary>
	/// Starts the legacy reset-password flow.
	/// </summary>
	/// <param name="correlationId">Bridge correlation id.</param>
	/// <param name="payload">Reset request payload.</param>
	/// <param name="cancellationToken">Cancellation token.</param>
	/// <returns>Bridge response containing the reset OTP id.</returns>
	public async Task<BridgeInvokeResponse> LegacyResetBeginAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
	{
		_bootstrap.EnsureInitialized();
		_logger.LogInfo("legacy reset begin", eventName: "clientsv2.auth.legacy.reset.begin.start");

		// The reset request reads the "credential" key and passes it to the auth service as the
		// login.
		var login = payload?.GetProperty("credential").GetString() ?? string.Empty;
		var otpResult = await _bootstrap.Auth.BeginResetPasswordAsync(login).ConfigureAwait(false);
		if (otpResult.IsError)
		{
			_logger.LogError(null, otpResult.Error, eventName: "clientsv2.auth.legacy.reset.begin.error");
			return Error(correlationId, otpResult.Error);
		}

		_logger.LogInfo("legacy reset begin ok", null, new Dictionary<string, object>
		{
			["otpId"] = otpResult.Value.ToString()
		}, "clientsv2.auth.legacy.reset.begin.ok");
		var result = JsonSerializer.SerializeToElement(new { otpId = otpResult.Value.ToString() }, ClientsV2BridgeJson.Options);
		return new BridgeInvokeResponse(correlationId, true, result);
	}

	/// <summary>
	/// Completes the legacy reset-password flow.
	/// </summary>
	/// <param name="correlationId">Bridge correlation id.</param>
	/// <param name="payload">Reset completion payload.</param>
	/// <param name="cancellationToken">Cancellation token.</param>
	/// <returns>Bridge response describing completion.</returns>
	public async Task<BridgeInvokeResponse> LegacyResetCompleteAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
	{
		_bootstrap.EnsureInitialized();
		_logger.LogInfo("legacy reset complete start", eventName: "clientsv2.auth.legacy.reset.complete.start");

		// Same parsing rules as the 2FA step: a null payload gives Guid.Empty, and a malformed
		// otpId throws.
		var otpId = Guid.Parse(payload?.GetProperty("otpId").GetString() ?? Guid.Empty.ToString());
		var code = payload?.GetProperty("code").GetString() ?? string.Empty;
		var newPassword = payload?.GetProperty("newPassword").GetString() ?? string.Empty;
		var resetResult = await _bootstrap.Auth.CompleteResetPasswordAsync(otpId, code, newPassword).ConfigureAwait(false);
		if (resetResult.IsError)
		{
			_logger.LogError(null, resetResult.Error, eventName: "clientsv2.auth.legacy.reset.complete.error");
			return Error(correlationId, resetResult.Error);
		}

		_logger.LogInfo("legacy reset complete ok", eventName: "clientsv2.auth.legacy.reset.complete.ok");
		// Success carries no payload.
		return new BridgeInvokeResponse(correlationId, true);
	}

	/// <summary>
	/// Logs out and clears client auth state.
	/// </summary>
	/// <param name="correlationId">Bridge correlation id.</param>
	/// <param name="cancellationToken">Cancellation token.</param>
	/// <returns>Bridge response describing sign-out completion.</returns>
	public async Task<BridgeInvokeResponse> LogoutAsync(string correlationId, CancellationToken cancellationToken)
	{
		_bootstrap.EnsureInitialized();
		var logoutResult = await _bootstrap.Auth.LogoutAsync().ConfigureAwait(false);
		// If the server-side logout fails, nothing local is cleared and the session stays as it
		// was.
		if (logoutResult.IsError)
		{
			_logger.LogError(null, logoutResult.Error, eventName: "clientsv2.auth.logout.error");
			return Error(correlationId, logoutResult.Error);
		}

		// The LoggedOut event is raised before the bearer and session data are cleared below.
		_bootstrap.SharedEvents.LoggedOut(new LoggedOutEventArgs());
		_bootstrap.Session.Bearer = null;
		// Overwrites the persisted bearer with null, so the value CheckSessionAsync reads under
		// "CT-BEARER" no longer holds the old bearer.
		_bootstrap.LocalStorage.Set("CT-BEARER", (string?)null);
		_bootstrap.Session.LoggedIn = false;
		_bootstrap.Session.Data.SelectedNamespace = null;
		_bootstrap.Session.Data.Namespaces.Clear();
		_bootstrap.Session.Data.NamespaceRoles.Clear();
		_bootstrap.Session.Data.User = null;
		_bootstrap.Session.Data.Org = null;
		_bootstrap.Session.Data.OrgSubscription = null;
		// Published last, after the local state has been reset.
		_hub.Publish(new BridgePushMessage("auth.loggedOut"));
		return new BridgeInvokeResponse(correlationId, true);
	}

	/// <summary>
	/// Does nothing when the bearer is null. Otherwise it derives an identifier and a label from
	/// the Session and the bearer and stores the account. Any exception is logged and not rethrown.
	/// </summary>
	private void TrySaveCurrentAccount(Bearer? bearer)
	{
		if (bearer == null)
		{
			return;
		}

		try
		{
			var (identifier, label) = AccountManager.ResolveAccountLabels(_bootstrap.Session, bearer);
			_bootstrap.Accounts.SaveAccount(identifier, label, bearer);
		}
		catch (Exception ex)
		{
			_logger.LogError(ex, "Failed to persist saved account.", eventName: "clientsv2.auth.saveAccount.failed");
		}
	}

	/// <summary>
	/// Lets tests run account saving directly, without going through a session check.
	/// </summary>
	internal void SaveCurrentAccountForTests(Bearer? bearer)
	{
		TrySaveCurrentAccount(bearer);
	}

	/// <summary>
	/// Builds a failure response: success false, no payload, and the error text as given, which may
	/// be null.
	/// </summary>
	private static BridgeInvokeResponse Error(string correlationId, string? error)
	{
		return new BridgeInvokeResponse(correlationId, false, null, error);
	}
}
