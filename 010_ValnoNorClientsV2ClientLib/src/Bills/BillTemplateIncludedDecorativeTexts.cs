namespace ValnoNor.ClientsV2.ClientLib.Bills;

/// <summary>
/// Locale keys of the header and footer texts included in the bill templates.
/// </summary>
public static class BillTemplateIncludedDecorativeTexts
{
  /// <summary>
  /// These keys must match the locale entries the bill templates use for their header texts.
  /// </summary>
  public static readonly string[] HeaderLocaleKeys =
    ["Bill", "Estimate", "PtScannedBill"];

  /// <summary>
  /// These keys must match the locale entries the bill templates use for their footer texts.
  /// </summary>
  public static readonly string[] FooterLocaleKeys =
    ["ContactUs", "ThankYouForYourPurchase"];
}
