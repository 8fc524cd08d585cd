/*
 * Two invoice payment providers, implicitly numbered Stripe 0 and SumUp 1.
 */
namespace PelvaVo.Models;

public enum CustomerInvoicePaymentProvider
{
    Stripe,
    SumUp
}
