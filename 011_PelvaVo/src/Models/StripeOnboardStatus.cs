/*
 * Onboarding status 0 to 2, from needing an account to Validated.
 */
namespace PelvaVo.Models;

public enum StripeOnboardStatus
{
    NeedCreateAccount = 0,
    NeedExtraInfo = 1,
    Validated = 2
}
