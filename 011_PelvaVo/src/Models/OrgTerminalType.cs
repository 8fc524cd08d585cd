/*
 * Terminal types 0 to 2: one Stripe variant and two SumUp variants.
 */
namespace PelvaVo.Models;

public enum OrgTerminalType
{
    StripeInternetServerDriven = 0,
    SumUpInternetServerDriven = 1,
    SumUpMobileDriven = 2
}
