/*
 * Credit purchase request: credit type, charge mode and DebugCode, which defaults to 0.
 */
using PelvaVo.ResourceRepositories;

namespace PelvaVo.Models;

public record CreditPurchaseRequest(CreditType CreditType, AddonPurchaseRequestChargeMode ChargeMode, int DebugCode = 0);
