namespace PelvaVo.Models;

/// <summary>
/// How has a customer paid a bill; a manual method, a terminal-driven device checkout (SumUp), or an online provider invoice checkout (Stripe).
/// </summary>
public enum CustomerBillCheckoutMethod
{
    /// <summary>
    /// Default; source does not specify checkout/payment method.
    /// </summary>
    Untracked = 0,

    /// <summary>
    /// Card reader or SumUp device charge.
    /// </summary>
    TerminalCheckout = 1,

    /// <summary>
    /// Hosted provider invoice or checkout session for the customer online.
    /// </summary>
    InvoiceCheckout = 2,

    /// <summary>
    /// Cash
    /// </summary>
    Cash = 3,

    /// <summary>
    /// Bank transfer
    /// </summary>
    BankTransfer = 4,

    /// <summary>
    /// Check / Cheque
    /// </summary>
    Check = 5
}
