namespace PelvaVo.Models;

/// <summary>
/// Represents the possible payment method types supported by the Payments API.
/// </summary>
public enum PaymentMethodType
{
    /// <summary>
    /// Explicit values are stored; append new methods.
    /// </summary>
    Card = 0,
    SepaDebit = 1,
    BanContact = 2
}
