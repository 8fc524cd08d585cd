namespace PelvaVo.Models;

/// <summary>
/// Stripe proration behavior values used by subscription item mutation methods.
/// </summary>
/// <remarks>
/// Alway prefer using these constants over raw strings for proration behaviors as Stripe continues to add new options and unintentionally breaks
/// our features by changing the behavior of existing values. This class serves as a single source of truth for the proration behaviors we support and helps prevent 
/// accidental typos or misunderstandings about what Stripe will do with each value. 
/// </remarks>
public static class StripeProrationBehaviors
{
    /// <summary>
    /// Stripe creates proration entries without issuing an invoice.
    /// </summary>
    public const string CreateProrations = "create_prorations";

    /// <summary>
    /// Stripe issues a proration invoice immediately.
    /// </summary>
    public const string AlwaysInvoice = "always_invoice";

    /// <summary>
    /// Stripe applies no proration for the change.
    /// </summary>
    public const string None = "none";
}
