/*
 * Stripe Connect types: StripeProvider at 0 and Express at 1.
 */
namespace PelvaVo.Models;

public enum StripeConnectType
{
    StripeProvider = 0,
    Express = 1
}
