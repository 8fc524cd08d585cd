using PelvaVo.Models;

namespace ValnoNor.ClientsV2.ClientLib.Credits;

/// <summary>
/// Single-source URL builder for the platform subscription management pages (Android Play + Apple App Store).
/// </summary>
public static class ClientsV2IapStoreManageUrl
{
	/// <summary>Android package used in the Google Play subscription deep-link.</summary>
	public const string AndroidPackage = "com.bradelor.valnonor";

	/// <summary>
	/// Builds the platform's subscription-management URL for the given org IAP mapping, or <c>null</c> when the
	/// mapping is missing / unrecognized.
	/// </summary>
	public static string? Build(ClientsV2IapOrgAttachMapping? mapping) =>
		mapping?.Provider switch
		{
			PaymentProvider.AppleIap => "https://apps.apple.com/account/subscriptions",
			PaymentProvider.GoogleIap => $"https://play.google.com/store/account/subscriptions?sku={Uri.EscapeDataString(mapping.Value.ProductId)}&package={AndroidPackage}",
			_ => null
		};
}
