/*
 * Maps bill status, checkout method and client language to image file names in the
 * bill-combo-icons asset folder. Each lookup is a pure switch with a fallback for unlisted values:
 * neutral grey for status, unknown for checkout method, and the UK flag for language.
 */
using PelvaVo.Models;
using PelvaVo.Services;

namespace ValnoNor.ClientsV2.ClientLib.Bills;

public static class ClientsV2BillComboIcons
{
    /// <summary>
    /// The Get methods return bare file names with no folder part.
    /// </summary>
    public const string AssetFolder = "bill-combo-icons";

    /// <summary>
    /// Void and any unlisted status share neutral_grey.png.
    /// </summary>
    public static string GetStatusIconFile(CustomerBillStatus status)
        => status switch
        {
            CustomerBillStatus.Draft => "feather_yellow.png",
            CustomerBillStatus.Unpaid => "cross_red.png",
            CustomerBillStatus.Paid => "check_green.png",
            CustomerBillStatus.Void => "neutral_grey.png",
            _ => "neutral_grey.png",
        };

    /// <summary>
    /// Check shares the bond image because no check-specific file is named.
    /// </summary>
    public static string GetCheckoutIconFile(CustomerBillCheckoutMethod method)
        => method switch
        {
            CustomerBillCheckoutMethod.Untracked => "unknown.png",
            CustomerBillCheckoutMethod.TerminalCheckout => "credit_card.png",
            CustomerBillCheckoutMethod.InvoiceCheckout => "net_invoice.png",
            CustomerBillCheckoutMethod.Cash => "cash.png",
            CustomerBillCheckoutMethod.BankTransfer => "bank.png",
            CustomerBillCheckoutMethod.Check => "bond.png",
            _ => "unknown.png",
        };

    public static string GetLanguageIconFile(ClientLanguage language)
        => language switch
        {
            ClientLanguage.English => "uk_flag.png",
            ClientLanguage.French => "french_flag.png",
            ClientLanguage.Spanish => "spanish_flag.png",
            _ => "uk_flag.png",
        };
}
