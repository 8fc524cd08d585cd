/*
 * Links a payment provider to a checkout data id and an optional invoice id on the provider's
 * side.
 */
namespace PelvaVo.Models;

public sealed class InvoiceCheckoutProviderInformation
{
    public CustomerInvoicePaymentProvider Provider { get; set; }
    public Guid CheckoutDataId { get; set; }
    public string? ProviderInvoiceId { get; set; }
}
