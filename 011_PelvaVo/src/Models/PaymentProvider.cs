namespace PelvaVo.Models;

/// <summary>
/// Payment providers that can back an <see cref="OrgBillPayment"/>.
/// </summary>
public enum PaymentProvider
{
    /// <summary>
    /// Provider values are stored with each payment.
    /// </summary>
    StripeGateway = 0,
    AppleIap = 1,
    GoogleIap = 2,
    /// <summary>
    /// Null at 20 sits apart from the sequential providers.
    /// </summary>
    PayPal = 3,

    /// <summary>
    /// Billed outside the billing system; no provider payment exists.
    /// </summary>
    Null = 20
}
