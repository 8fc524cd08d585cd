/*
 * Charge modes are numbered 0 to 2, then jump to 10 for NotChargeable.
 */
namespace PelvaVo.Models;

public enum AddonPurchaseRequestChargeMode
{
    InBalance = 0,
    NeedManual = 1,
    NoChargeRequired = 2,
    NotChargeable = 10
}
