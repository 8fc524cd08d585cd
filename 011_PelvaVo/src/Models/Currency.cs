namespace PelvaVo.Models;

/// <summary>
/// The currently supported currencies in the system
/// </summary>
public enum Currency
{
    /// <summary>
    /// EUR at 0 is the default when no currency is set.
    /// </summary>
    EUR = 0,
    USD = 1,
    GBP = 2,
    INR = 3,
    CHF = 4
}
