/*
 * Serves bridge requests for the account and settings page: listing, switching, deleting and
 * saving accounts, plus a hardware-acceleration flag kept in local storage. Every public method
 * except RequestAppRestart first calls EnsureInitialized on the shared bootstrap. Each method then
 * wraps its result in a BridgeInvokeResponse through Ok, which serializes the payload with the
 * bridge JSON options, or Fail, which carries only error text. Account work goes through the
 * bootstrap's AccountManager. The caller's correlationId is echoed on every response.
 */
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Init;
using ValnoNor.ClientsV2.UiBridge;
using LorviZo.Services;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace ValnoNor.ClientsV2.ClientLib.Accounts;

/// <summary>
/// Desktop Avalonia backing for the UpdatePageV2 account / settings page.
/// </summary>
public sealed class ClientsV2AccountsBridgeService
{
	/// <summary>
	/// The flag is stored as a StrongBox&lt;bool&gt; under this key, so the getter and the setter
	/// must use both the same key and the same wrapper type.
	/// </summary>
	private const string HwAccelerationStorageKey = "HwAccelerationEnabled";
	private readonly ClientsV2ClientBootstrap _bootstrap;

	public ClientsV2AccountsBridgeService(ClientsV2ClientBootstrap bootstrap)
	{
		_bootstrap = bootstrap;
	}

	private AccountManager Manager => _bootstrap.Accounts;

	public BridgeInvokeResponse ListSaved(string correlationId)
	{
		_bootstrap.EnsureInitialized();
		// Email falls back to the display name when it is empty or whitespace, so the page always
		// receives a value in that slot.
		var list = Manager.GetSavedAccounts()
			.Select(a => new
			{
				userId = a.Bearer.UserId.ToString(),
				displayName = a.DisplayName,
				email = string.IsNullOrWhiteSpace(a.Email) ? a.DisplayName : a.Email
			})
			.ToList();
		return Ok(correlationId, new { accounts = list });
	}

	public async Task<BridgeInvokeResponse> SwitchAsync(
		string correlationId,
		JsonElement? payload,
		CancellationToken cancellationToken)
	{
		_bootstrap.EnsureInitialized();
		cancellationToken.ThrowIfCancellationRequested();

		// The same Fail is returned for a null payload, a non-object payload, a missing userId, or
		// text that is not a Guid, such as "abc".
		if (payload is not { ValueKind: JsonValueKind.Object } p
			|| !p.TryGetProperty("userId", out var idEl)
			|| !Guid.TryParse(idEl.GetString(), out var userId))
		{
			return Fail(correlationId, "userId is required.");
		}

		// A failed load is reported as a Fail carrying the manager's error text instead of being
		// thrown.
		var result = await Manager.LoadAccountAsync(userId).ConfigureAwait(false);
		if (result.IsError)
		{
			return Fail(correlationId, result.Error);
		}

		return Ok(correlationId, new { ok = true });
	}

	public BridgeInvokeResponse DeleteSaved(string correlationId, JsonElement? payload)
	{
		_bootstrap.EnsureInitialized();
		if (payload is not { ValueKind: JsonValueKind.Object } p
			|| !p.TryGetProperty("userId", out var idEl)
			|| !Guid.TryParse(idEl.GetString(), out var userId))
		{
			return Fail(correlationId, "userId is required.");
		}

		// The deletion result is not inspected, so Ok is returned for any well-formed id.
		Manager.DeleteAccount(userId);
		return Ok(correlationId, new { ok = true });
	}

	public BridgeInvokeResponse BeginAdd(string correlationId)
	{
		_bootstrap.EnsureInitialized();
		// The account that is signed in now is saved before the add flow starts. With no bearer
		// nothing is saved, and current comes back false.
		var bearer = _bootstrap.Session.Bearer;
		if (bearer is not null)
		{
			var (displayName, email) = AccountManager.ResolveAccountLabels(_bootstrap.Session, bearer);
			Manager.SaveAccount(displayName, email, bearer);
		}

		return Ok(correlationId, new { ok = true, current = bearer is not null });
	}

	public BridgeInvokeResponse GetHardwareAcceleration(string correlationId)
	{
		_bootstrap.EnsureInitialized();
		// Hardware acceleration defaults to on when nothing has been stored yet.
		bool enabled = true;
		if (_bootstrap.LocalStorage.TryGet<StrongBox<bool>>(HwAccelerationStorageKey, out var stored))
		{
			enabled = stored!.Value;
		}

		return Ok(correlationId, new { enabled });
	}

	public BridgeInvokeResponse SetHardwareAcceleration(string correlationId, JsonElement? payload)
	{
		_bootstrap.EnsureInitialized();
		// A null payload or a missing "enabled" property gives false, which turns the flag off.
		bool enabled = payload is { } p
                       && p.TryGetProperty("enabled", out var e)
                       && e.GetBoolean();
		_bootstrap.LocalStorage.Set(HwAccelerationStorageKey, new StrongBox<bool>(enabled));
		// restartRequired is always true, since the stored value is only read by the getter.
		return Ok(correlationId, new { enabled, restartRequired = true });
	}

	public BridgeInvokeResponse RequestAppRestart(string correlationId)
	{
		// The Avalonia host owns the actual process exit; this call only accepts the request.
		return Ok(correlationId, new { accepted = true });
	}

	private static BridgeInvokeResponse Ok(string correlationId, object payload) =>
		new(correlationId, true, JsonSerializer.SerializeToElement(payload, ClientsV2BridgeJson.Options), null, null);

	private static BridgeInvokeResponse Fail(string correlationId, string error) =>
		new(correlationId, false, null, error, null);
}
