/*
 * Shared number and date formats that do not depend on culture.
 */
using System.Globalization;

namespace PelvaVo.ResourceRepositories;

public static class Formats {
    /// <summary>
    /// Uses a dot separator and two decimals, so 1234.5m.ToString("F", DecimalFormat) gives
    /// "1234.50" under any current culture.
    /// </summary>
    public static readonly IFormatProvider DecimalFormat = new NumberFormatInfo {
        CurrencyDecimalSeparator = ".", 
        PercentDecimalSeparator = ".", 
        NumberDecimalSeparator = ".",
        NumberDecimalDigits = 2,
        CurrencyDecimalDigits = 2,
        PercentDecimalDigits = 2,
    };
    public static string DefaultDateStringFormat = "dd/MM/yyyy";
}
