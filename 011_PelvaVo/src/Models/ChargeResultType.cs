namespace PelvaVo.Models;

/// <summary>
/// Discriminates the outcome of a <see cref="ICtPaymentProvider.ChargeAsync"/> call.
/// </summary>
public enum ChargeResultType
{
    /// <summary>
    /// The provider charged the payment method synchronously and the invoice is resolved.
    /// </summary>
    DirectSuccess = 0,

    /// <summary>
    /// The provider requires the user to be redirected to an external page to complete the charge.
    /// </summary>
    Redirect = 1,

    /// <summary>
    /// The customer checkout session was created and the customer will pay at a later time.
    /// </summary>
    Deferred = 2,

    /// <summary>
    /// The store side of a mobile in-app purchase (App Store / Google Play) was initiated. Immediately
    /// after this result the issuer launches the store sheet and finishes the charge by calling
    /// <see cref="Services.IInvoiceCheckoutService.IssueMobileInvoice"/>.
    /// </summary>
    IapRequest = 3,

    /// <summary>
    /// Returned when the preconditions for charging are not met, such as an inactive payment method line.
    /// </summary>
    Error = 10
}
