using PelvaVo.Models;
using PelvaVo.Services;

namespace ValnoNor.ClientsV2.ClientLib.Bills;

/// <summary>
/// File names resolved inside AssetFolder. Each switch has a fallback arm, so values added to the
/// enums later still map to an image.
/// </summary>
public static class ClientsV2BillComboIcons
{
    public const string AssetFolder = "bill-combo-icons";

    public static string GetStatusIconFile(CustomerBillStatus status)
        => status switch
        {
            CustomerBillStatus.Created => "feather_yellow.png",
            CustomerBillStatus.Overdue => "cross_red.png",
            CustomerBillStatus.Paid => "check_green.png",
            CustomerBillStatus.Terminated => "neutral_grey.png",
            _ => "neutral_grey.png",
        };

    /// <summary>
    /// DigitalCryptoCurrency shares the bond image because no crypto-specific file is named.
    /// </summary>
    public static string GetCheckoutIconFile(CustomerBillCheckoutMethod method)
        => method switch
        {
            CustomerBillCheckoutMethod.Unknown => "unknown.png",
            CustomerBillCheckoutMethod.CreditCard => "credit_card.png",
            CustomerBillCheckoutMethod.NetInvoice => "net_invoice.png",
            CustomerBillCheckoutMethod.Cash => "cash.png",
            CustomerBillCheckoutMethod.BankPaymentTransfer => "bank.png",
            CustomerBillCheckoutMethod.DigitalCryptoCurrency => "bond.png",
            _ => "unknown.png",
        };

    /// <summary>
    /// Languages without a flag of their own fall back to the UK flag, the same as English.
    /// </summary>
    public static string GetLanguageIconFile(ClientLanguage language)
        => language switch
        {
            ClientLanguage.English => "uk_flag.png",
            ClientLanguage.French => "french_flag.png",
            ClientLanguage.Spanish => "spanish_flag.png",
            _ => "uk_flag.png",
        };
}
