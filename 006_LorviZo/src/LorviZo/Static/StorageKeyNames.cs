/*
 * Named string constants used as storage keys, so each reader and writer of a saved setting uses
 * the same key; changing a string means lookups miss entries saved under the old one.
 */
namespace LorviZo.Static;

public static class StorageKeyNames
{
	public const string BearerStorageKeyName = "CT-BEARER";
	public const string DefaultBillLangKeyName = "BILL_LANG";
	public const string DefaultEstimateLangKeyName = "ESTIMATE_LANG";
	public const string LocaleLanguageKeyName = "LOCALE_LANG";
	public const string BillsListingScaleFactor = "BillsListingScaleFactor";
	public const string GlobalApplicationScaleFactorMultiplier = "GlobalApplicationScaleFactorMultiplier";
	public const string ClientDeviceLite = "ClientDeviceLite";
	public const string LastOpenMonitor = "LastOpenMonitor";
}
