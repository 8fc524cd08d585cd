/*
 * Verifies store purchases sent by the host bridge during a credits top-up and turns the outcome
 * into a BridgeInvokeResponse. VerifyAsync checks the JSON payload, collects the purchase tokens,
 * and picks one of three paths. Org-seat products attach an org payment method and then start a
 * subscription. Apple hosts verify each App Store transaction one by one. All other hosts verify
 * every Play Store token in a single call. The store paths poll each returned fulfillment record
 * and stop at the first error, and every path reads its server, logger and host capabilities from
 * state fixed at construction.
 */
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.UiBridge;
using ValnoNor.Proto;
using PelvaVo.Data;

namespace ValnoNor.ClientsV2.ClientLib.Credits;

/// <summary>
/// Store purchase verification (Play Store, App Store, org seat subscriptions) for the RN host during credits top-up.
/// </summary>
public sealed class ClientsV2CreditsIapService
{
	private readonly ClientsV2ClientBootstrap _bootstrap;
	/// <summary>
	/// When this is null, purchases go to the Play Store path, and org-seat attach fails because
	/// TryResolve returns null.
	/// </summary>
	private readonly HostCapabilitiesDto? _hostCapabilities;

	public ClientsV2CreditsIapService(ClientsV2ClientBootstrap bootstrap, HostCapabilitiesDto? hostCapabilities = null)
	{
		_bootstrap = bootstrap;
		_hostCapabilities = hostCapabilities;
	}

	public async Task<BridgeInvokeResponse> VerifyAsync(
		string correlationId,
		JsonElement? payload,
		CancellationToken cancellationToken)
	{
		// This must run before any server call made below.
		_bootstrap.EnsureInitialized();
		cancellationToken.ThrowIfCancellationRequested();

		// A null payload, or any JSON value that is not an object, is rejected before any field is
		// read.
		if (payload is not { ValueKind: JsonValueKind.Object } el)
			return Fail(correlationId, "Payload is required.");
		var productId = el.TryGetProperty("productId", out var productIdEl) ? productIdEl.GetString() : null;
		if (string.IsNullOrWhiteSpace(productId))
			return Fail(correlationId, "productId is required.");

		var tokens = ReadPurchaseTokens(el);
		if (tokens.Count == 0)
			return Fail(correlationId, "orders are required.");

		// This check comes before the OS routing, so an org-seat product never reaches store
		// verification on any host.
		if (ClientsV2IapOrgAttach.IsOrgSeatsProduct(productId))
		{
			string? requestedPlanId = OptionalPlanId(el);
			return await AttachOrgSeatsAsync(correlationId, tokens, requestedPlanId).ConfigureAwait(false);
		}

		// Null capabilities, or any OS other than iOS or macOS, fall through to the Play Store
		// path.
		if (_hostCapabilities?.OsFamily is ClientsV2OsFamily.iOS or ClientsV2OsFamily.macOS)
		{
			var appStoreResult = await VerifyAppStoreAsync(productId, tokens).ConfigureAwait(false);
			if (appStoreResult.IsError)
				return Fail(correlationId, appStoreResult.Error);

			return Ok(correlationId, new { accepted = true, productId });
		}

		var result = await VerifyPlayStoreAsync(productId, tokens).ConfigureAwait(false);
		if (result.IsError)
			return Fail(correlationId, result.Error);

		return Ok(correlationId, new { accepted = true, productId });
	}

	private async Task<BridgeInvokeResponse> AttachOrgSeatsAsync(
		string correlationId,
		IReadOnlyList<string> tokens,
		string? requestedPlanId)
	{
		var mapping = ClientsV2IapOrgAttach.TryResolve(_hostCapabilities);
		if (mapping is null)
			return Fail(correlationId, "Payment system not supported.");

		// Only the first token is sent. Any further tokens are not used on this path.
		var compactToken = tokens[0];
		// Only the plan id's length is logged, never its value. A missing plan id logs 0.
		_bootstrap.Logger.LogDebugLazy(
			() => "org IAP attach start",
			dataLazy: () => new Dictionary<string, object?>
			{
				["correlationId"] = correlationId,
				["provider"] = mapping.Value.Provider.ToString(),
				["planIdLength"] = requestedPlanId?.Length ?? 0
			},
			eventName: "clientsv2.iap.org.attach.start");

		// The payment method has to exist first, because starting the subscription needs its Id.
		var created = await _bootstrap.Server
			.CreateOrgPaymentMethodAsync(compactToken, mapping.Value.Provider, mapping.Value.DisplayName, requestedPlanId)
			.ConfigureAwait(false);
		if (created.IsError)
		{
			_bootstrap.Logger.LogDebugLazy(
				() => "org IAP attach create-method failed",
				dataLazy: () => new Dictionary<string, object?> { ["correlationId"] = correlationId },
				eventName: "clientsv2.iap.org.attach.failed");
			return Fail(correlationId, created.Error);
		}

		var startResult = await _bootstrap.Server
			.StartOrUpdateSubscriptionAsync(
				created.Value.Id,
				ClientsV2IapOrgAttach.ClientRequestedTotalSeats,
				requestedPlanId)
			.ConfigureAwait(false);
		if (startResult.IsError)
		{
			_bootstrap.Logger.LogDebugLazy(
				() => "org IAP attach start-sub failed",
				dataLazy: () => new Dictionary<string, object?> { ["correlationId"] = correlationId },
				eventName: "clientsv2.iap.org.attach.failed");
			return Fail(correlationId, startResult.Error);
		}

		_bootstrap.Logger.LogDebugLazy(
			() => "org IAP attach ok",
			dataLazy: () => new Dictionary<string, object?> { ["correlationId"] = correlationId },
			eventName: "clientsv2.iap.org.attach.ok");

		// The productId returned here comes from the host mapping, not from the productId the
		// caller sent.
		return Ok(
			correlationId,
			new
			{
				accepted = true,
				iapAttached = true,
				productId = mapping.Value.ProductId,
				paymentMethodId = created.Value.Id.ToString(),
				provider = mapping.Value.Provider.ToString()
			});
	}

	private async Task<PelvaVo.Types.VoidResult<string>> VerifyPlayStoreAsync(
		string productId,
		IReadOnlyList<string> tokens)
	{
		// Each token becomes one purchase info with the same productId, and all of them go in one
		// RPC.
		var infos = tokens.Select(token => new PlayStorePurchaseInfoClass
		{
			ProductId = productId,
			PurchaseToken = token
		}).ToList();

		var verifyResult = await _bootstrap.Server.VerifyPlayStorePurchasesRpc(infos).ConfigureAwait(false);
		if (verifyResult.IsError)
			return new PelvaVo.Types.VoidResult<string>(verifyResult.Error);
		// Records are polled one after another. If one fails, the records already polled stay
		// polled and the rest are skipped.
		foreach (var fulfillmentId in verifyResult.Value.FulfillmentIds)
		{
			var poll = await _bootstrap.Server.PollFulfillmentRecordAsync(fulfillmentId).ConfigureAwait(false);
			if (poll.IsError)
				return poll;
		}

		return PelvaVo.Types.VoidResult<string>.Success;
	}

	private async Task<PelvaVo.Types.VoidResult<string>> VerifyAppStoreAsync(
		string productId,
		IReadOnlyList<string> tokens)
	{
		foreach (var token in tokens)
		{
			// Each token must parse as a ulong. For tokens "123","abc", transaction 123 is
			// verified and polled before "abc" fails the whole call.
			if (!ulong.TryParse(token, out var transactionId))
				return new PelvaVo.Types.VoidResult<string>("Invalid App Store transaction id.");

			var verifyResult = await _bootstrap.Server.VerifyAppStorePurchaseAsync(new AppStorePurchaseInfoClass
			{
				ProductId = productId,
				TransactionId = transactionId
			}).ConfigureAwait(false);
			if (verifyResult.IsError)
				return new PelvaVo.Types.VoidResult<string>(verifyResult.Error);
			// A response without a fulfillment id is accepted without polling.
			if (verifyResult.Value.FulfillmentId is Guid fulfillmentId)
			{
				var poll = await _bootstrap.Server.PollFulfillmentRecordAsync(fulfillmentId).ConfigureAwait(false);
				if (poll.IsError)
					return poll;
			}
		}

		return PelvaVo.Types.VoidResult<string>.Success;
	}

	private static string? OptionalPlanId(JsonElement el)
	{
		// A missing, non-string, empty or whitespace planId all become null.
		if (!el.TryGetProperty("planId", out var p) || p.ValueKind != JsonValueKind.String)
			return null;
		var s = p.GetString();
		return string.IsNullOrWhiteSpace(s) ? null : s;
	}

	private static List<string> ReadPurchaseTokens(JsonElement el)
	{
		var list = new List<string>();
		// When "orders" is an array, any top-level purchaseToken is ignored even if the array
		// gives no token. For example, {"orders":[{"purchaseToken":" "}],"purchaseToken":"x"}
		// gives an empty list, so VerifyAsync fails.
		if (el.TryGetProperty("orders", out var ord) && ord.ValueKind == JsonValueKind.Array)
		{
			foreach (var item in ord.EnumerateArray())
			{
				if (item.ValueKind == JsonValueKind.Object
				    && item.TryGetProperty("purchaseToken", out var t)
				    && t.ValueKind == JsonValueKind.String)
				{
					var s = t.GetString();
					if (!string.IsNullOrWhiteSpace(s))
						list.Add(s);
				}
			}
		}
		else if (el.TryGetProperty("purchaseToken", out var single) && single.ValueKind == JsonValueKind.String)
		{
			var s = single.GetString();
			if (!string.IsNullOrWhiteSpace(s))
				list.Add(s);
		}

		return list;
	}

	private static BridgeInvokeResponse Ok(string correlationId, object payload)
	{
		return new BridgeInvokeResponse(
			correlationId,
			Ok: true,
			Payload: JsonSerializer.SerializeToElement(payload, ClientsV2BridgeJson.Options),
			Error: null,
			ErrorCode: null);
	}

	/// <summary>
	/// ErrorCode stays null, so the host sees a plain failure and not a needs-credits prompt.
	/// </summary>
	private static BridgeInvokeResponse Fail(string correlationId, string error)
	{
		return new BridgeInvokeResponse(correlationId, Ok: false, Payload: null, Error: error, ErrorCode: null);
	}
}
