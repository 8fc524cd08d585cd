/*
 * Formats decimal amounts as bill text, putting the template's currency string before or after the
 * amount with one space between.
 */
using PelvaVo.Models;
using PelvaVo.ResourceRepositories;

namespace PelvaVo.StaticLib;

public static class CurrencyManager {
    public static string GetCurrencyAlignedAmount(BillTemplate template, decimal amount) {
        // Any alignment other than Pre or Post throws rather than printing an amount with no
        // currency label.
        return template.CurrencySymbolAlignment switch {
            CurrencySymbolAlignment.Pre  => $"{template.CurrencyFormat} {amount.ToCtFormatString()}",
            CurrencySymbolAlignment.Post => $"{amount.ToCtFormatString()} {template.CurrencyFormat}",
            _                            => throw new ArgumentOutOfRangeException()
        };
    }

    public static string ToCtFormatString(this decimal amount) {
        // The fixed-point "F" output takes its digit count and decimal separator from
        // Formats.DecimalFormat, not from the current culture.
        return amount.ToString("F", Formats.DecimalFormat);
    }

    /// <summary>
    /// Two-decimal display in the current culture, without the format provider used by <see cref="ToCtFormatString"/>.
    /// </summary>
    public static string ToDisplayFormatString(this decimal amount) {
        // 1234.5m gives "1234.50", with no group separators.
        return amount.ToString("0.00");
    }
}
