using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.UiBridge;
using PelvaVo.Models;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Credits;

/// <summary>
/// Shared gate used by V2 operations to short-circuit
/// when the user does not have enough credits. Callers should return the resulting
/// <see cref="BridgeInvokeResponse"/> immediately so the React UI can show a purchase prompt.
/// </summary>
public static class ClientsV2NeedsCredits
{
	/// <summary>
	/// Returns an error <see cref="BridgeInvokeResponse"/> with <c>errorCode = "NEEDS_CREDITS"</c>.
	/// </summary>
	public static BridgeInvokeResponse Response(
		string correlationId,
		string message,
		CreditType creditType,
		int amount)
	{
		// The payload carries the product id for the missing credit type so the UI can offer that
		// purchase directly.
		var payload = System.Text.Json.JsonSerializer.SerializeToElement(
			new
			{
				needsCredits = true,
				creditType = creditType.ToString(),
				iapProductId = ClientsV2IapCatalog.ProductIdFor(creditType),
				amount
			},
			ClientsV2BridgeJson.Options);

		return new BridgeInvokeResponse(
			correlationId,
			Ok: false,
			Payload: payload,
			Error: message,
			ErrorCode: "NEEDS_CREDITS");
	}

	/// <summary>
	/// Returns an error response when the account lacks credits, otherwise <c>null</c> (caller may proceed).
	/// </summary>
	public static async Task<BridgeInvokeResponse?> RequireAsync(
		ClientsV2ClientBootstrap bootstrap,
		string correlationId,
		CreditType creditType,
		int amount = 1)
	{
		ArgumentNullException.ThrowIfNull(bootstrap);

		bootstrap.EnsureInitialized();
		var creditsResult = await bootstrap.Server.GetCreditsAsync().ConfigureAwait(false);
		if (creditsResult.IsError)
		{
			// A failed credits fetch returns the server error with no NEEDS_CREDITS code, so the
			// UI does not show a purchase prompt for it.
			return new BridgeInvokeResponse(
				correlationId,
				Ok: false,
				Payload: null,
				Error: creditsResult.Error,
				ErrorCode: null);
		}

		if (ClientsV2IapCatalog.HasEnoughCredits(creditsResult.Value, creditType, amount))
			return null;

		// Bills may proceed without credits when the org has opted in to metered overages.
		// Other operations keep the strict behavior.
		if (creditType == CreditType.Bills)
		{
			var subResult = await bootstrap.Server.GetSubscriptionAsync().ConfigureAwait(false);
			if (!subResult.IsError && subResult.Value.Subscription.AllowMeteredOverages)
				return null;
		}

		return Response(
			correlationId,
			bootstrap.Locales.Repo.NeedToPurchaseCreditsForOperation,
			creditType,
			amount);
	}
}
