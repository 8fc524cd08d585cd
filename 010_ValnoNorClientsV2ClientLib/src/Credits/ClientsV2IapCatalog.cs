using LorviZo.Services;
using PelvaVo.Models;

namespace ValnoNor.ClientsV2.ClientLib.Credits;

/// <summary>Google Play credit IAP product ids and credit sufficiency checks.</summary>
public static class ClientsV2IapCatalog
{
	/// <summary>
	/// Subscription product whose purchase attaches a Google org payment method.
	/// </summary>
	public const string OrgSeatsPlayProductId = "sub_basic_u1";

	/// <summary>
	/// Apple auto-renewable subscription whose purchase attaches an Apple org payment method
	/// (mirror of <see cref="OrgSeatsPlayProductId"/> for the App Store).
	/// </summary>
	public const string OrgSeatsAppleProductId = "valnonor_pro_1_seat";

	/// <summary>
	/// Unknown credit types throw rather than map to a default product, so a new CreditType value
	/// needs an entry here.
	/// </summary>
	public static string ProductIdFor(CreditType creditType) =>
		creditType switch
		{
			CreditType.Bills => "bills_100",
			CreditType.Emails => "emails_200",
			CreditType.Export => "exports_20",
			CreditType.BillScan => "scan_100",
			_ => throw new ArgumentOutOfRangeException(nameof(creditType), creditType, null)
		};

	public static bool HasEnoughCredits(
		ClientCreditData data,
		CreditType creditType,
		int amount)
	{
		ArgumentNullException.ThrowIfNull(data);

		// Sums remaining credits across all grants; a grant with Used above Total contributes a
		// negative amount. Example: grants 100/30 and 50/60 give 70 + (-10) = 60.
		var available = creditType switch
		{
			CreditType.Bills => data.Bills.Sum(x => x.Total - x.Used),
			CreditType.Emails => data.Emails.Sum(x => x.Total - x.Used),
			CreditType.Export => data.Exports.Sum(x => x.Total - x.Used),
			CreditType.BillScan => data.Scans.Sum(x => x.Total - x.Used),
			_ => throw new ArgumentOutOfRangeException(nameof(creditType), creditType, null)
		};

		// An amount of zero or less always passes unless the summed balance is negative.
		return available >= amount;
	}
}
