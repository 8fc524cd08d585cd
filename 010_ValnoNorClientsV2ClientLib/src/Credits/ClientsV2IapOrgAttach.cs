using ValnoNor.ClientsV2.UiBridge;
using PelvaVo.Data;
using PelvaVo.Models;

namespace ValnoNor.ClientsV2.ClientLib.Credits;

/// <summary>
/// Pure mapping from the host platform to the org seat IAP product and payment provider
/// used to attach an org payment method and start an org subscription.
/// State-free and side-effect-free.
/// </summary>
public static class ClientsV2IapOrgAttach
{
	public static bool IsOrgSeatsProduct(string? productId) =>
		IapCodes.IsOrgSeats(productId);

	/// <summary>
	/// Null means the client never names a seat count when starting an org subscription.
	/// </summary>
	public static int? ClientRequestedTotalSeats => null;

	/// <summary>
	/// A null platform counts as non-React Native and allows Stripe checkout.
	/// </summary>
	public static bool AllowsStripeCheckout(ClientsV2UiPlatform? platform) =>
		platform != ClientsV2UiPlatform.Mobile;

	/// <summary>
	/// RN Android → <see cref="PaymentProvider.GoogleIap"/> + <see cref="ClientsV2IapCatalog.OrgSeatsPlayProductId"/>;
	/// RN iOS → <see cref="PaymentProvider.AppleIap"/> + <see cref="ClientsV2IapCatalog.OrgSeatsAppleProductId"/>.
	/// Other hosts return <c>null</c>.
	/// </summary>
	public static ClientsV2IapOrgAttachMapping? TryResolve(HostCapabilitiesDto? capabilities)
	{
		// A null capabilities object also returns null here, so the dereference below only runs
		// for React Native hosts.
		if (capabilities?.UiPlatform != ClientsV2UiPlatform.Mobile)
			return null;
		return capabilities.OsFamily switch
		{
			ClientsV2OsFamily.Android => new ClientsV2IapOrgAttachMapping(
				PaymentProvider.GoogleIap,
				ClientsV2IapCatalog.OrgSeatsPlayProductId,
				"Google IAP"),
			ClientsV2OsFamily.iOS => new ClientsV2IapOrgAttachMapping(
				PaymentProvider.AppleIap,
				ClientsV2IapCatalog.OrgSeatsAppleProductId,
				"Apple IAP"),
			_ => null
		};
	}
}

public readonly record struct ClientsV2IapOrgAttachMapping(
	PaymentProvider Provider,
	string ProductId,
	string DisplayName);
