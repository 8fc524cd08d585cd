using PelvaVo.Models;

namespace PelvaVo.StaticLib;

/// <summary>
/// Resolves bill status from the signed ledger sum: Paid if it is &gt; 0, otherwise Unpaid.
/// </summary>
public static class BillPaymentLedgerRule
{
    public static CustomerBillStatus Resolve(decimal signedPaidSum)
    {
        // Any positive sum, even a partial payment, counts as Paid. Zero or negative is Unpaid.
        return signedPaidSum > 0m ? CustomerBillStatus.Paid : CustomerBillStatus.Unpaid;
    }

    /// <summary>
    /// Money still due after the signed ledger sum (overpayment → 0).
    /// </summary>
    public static decimal RemainingDue(decimal total, decimal signedPaidSum)
    {
        // Zero or negative totals never owe anything.
        if (total <= 0m)
            return 0m;

        // With a total of 100, paid 40 leaves 60, paid 130 leaves 0, and a net refund of -20
        // leaves 100.
        decimal applied = signedPaidSum < 0m ? 0m : Math.Min(signedPaidSum, total);
        return total - applied;
    }
}
