namespace PelvaVo.Data;

/// <summary>
/// Pure bill-issuance credit fork: included credits first, then metered overage, otherwise a credit purchase.
/// </summary>
public static class BillCreationCreditDecision
{
    /// <summary>
    /// Included credits always win over overage, even when overages are allowed.
    /// </summary>
    public static BillCreationCreditPath Decide(bool hasIncludedCredits, bool allowMeteredOverages)
    {
        if (hasIncludedCredits)
            return BillCreationCreditPath.ConsumeIncluded;

        if (allowMeteredOverages)
            return BillCreationCreditPath.RecordOverage;

        // With no credits and no overage allowance, the bill cannot be issued until credits are
        // bought.
        return BillCreationCreditPath.RequireCreditPurchase;
    }
}
