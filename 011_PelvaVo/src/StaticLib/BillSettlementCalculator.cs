using PelvaVo.Models;

namespace PelvaVo.StaticLib;

/// <summary>
/// Derives paid/unpaid splits for a <see cref="CustomerBill"/> from ledger activity.
/// </summary>
public static class BillSettlementCalculator {
    /// <summary>
    /// Computes settlement for a bill, distributing ledger-recorded payments (<paramref name="ledgerPaidSum"/>,
    /// the amount actually received) across products (no VAT) and VAT.
    /// <list type="bullet">
    /// <item>Draft and void bills always settle to zero.</item>
    /// <item>Legacy bills are treated as one all-or-nothing unit: Paid when the status is
    /// <c>Paid</c>, otherwise the whole total is unpaid.</item>
    /// <item>Non-legacy bills prorate the collected amount across the bill's total; settlement is
    /// Paid exactly when the total has been collected.</item>
    /// </list>
    /// </summary>
    public static BillSettledAmounts Calculate(CustomerBillSettlementKind kind, CustomerBillStatus status,
        decimal totalNoTax, decimal taxAmount, decimal ledgerPaidSum) {
        // Draft and void bills report zero collected payments, even when ledger payments exist.
        if (status == CustomerBillStatus.Draft || status == CustomerBillStatus.Void) {
            return Zeros(kind, ledgerPaidSum: 0m);
        }
        // Legacy bills ignore the ledger entirely; only the status decides paid or unpaid.
        if (kind == CustomerBillSettlementKind.LegacySimple) {
            return CalculateLegacy(status, totalNoTax, taxAmount);
        }
        return CalculateFromLedger(kind, totalNoTax, taxAmount, ledgerPaidSum);
    }

    private static BillSettledAmounts CalculateLegacy(CustomerBillStatus status, decimal totalNoTax, decimal taxAmount) {
        decimal total = totalNoTax + taxAmount;
        if (status == CustomerBillStatus.Paid) {
            return new BillSettledAmounts(
                SettledNoTax: totalNoTax,
                SettledTax: taxAmount,
                SettledTotal: total,
                OutstandingNoTax: 0m,
                OutstandingTax: 0m,
                OutstandingTotal: 0m,
                LedgerPaidSum: 0m,
                IsFullySettled: total > 0m,
                SettlementKind: CustomerBillSettlementKind.LegacySimple);
        }

        return new BillSettledAmounts(
            SettledNoTax: 0m,
            SettledTax: 0m,
            SettledTotal: 0m,
            OutstandingNoTax: totalNoTax,
            OutstandingTax: taxAmount,
            OutstandingTotal: total,
            LedgerPaidSum: 0m,
            IsFullySettled: false,
            SettlementKind: CustomerBillSettlementKind.LegacySimple);
    }

    private static BillSettledAmounts CalculateFromLedger(CustomerBillSettlementKind kind, decimal totalNoTax, decimal taxAmount, decimal ledgerPaidSum) {
        decimal total = totalNoTax + taxAmount;
        if (total == 0m) {
            // Zero-money bills have nothing to collect; nothing is reported as owing.
            return Zeros(kind, ledgerPaidSum);
        }

        // Clamps collected money to 0..total, so overpayment never shows as negative unpaid.
        // LedgerPaidSum still carries the raw ledger sum.
        decimal collected = ledgerPaidSum < 0m ? 0m : (ledgerPaidSum > total ? total : ledgerPaidSum);
        decimal collectedUnpaid = total - collected;
        // Tax share is rounded to cents and the no-tax part takes the remainder, so paid parts
        // always add up to collected. Example: total 120, tax 20, collected 60 gives tax 10.00 and
        // no-tax 50.00.
        decimal collectedTax = Math.Round(collected * taxAmount / total, 2, MidpointRounding.AwayFromZero);
        decimal collectedNoTax = collected - collectedTax;

        // Unpaid parts come from subtracting the paid parts, so paid plus unpaid equals each bill
        // figure exactly.
        decimal unpaidTax = taxAmount - collectedTax;
        decimal unpaidNoTax = totalNoTax - collectedNoTax;

        // Needs collected > 0 as well, so a negative total with nothing collected is not marked
        // paid.
        bool isPaid = collectedUnpaid == 0m && collected > 0m;

        return new BillSettledAmounts(collectedNoTax, collectedTax, collected, unpaidNoTax, unpaidTax, collectedUnpaid, ledgerPaidSum, isPaid, kind);
    }

    /// <summary>
    /// Every amount is zero, but the given ledger sum is passed through as LedgerPaidSum.
    /// </summary>
    private static BillSettledAmounts Zeros(CustomerBillSettlementKind kind, decimal ledgerPaidSum) {
        return new BillSettledAmounts(
            SettledNoTax: 0m,
            SettledTax: 0m,
            SettledTotal: 0m,
            OutstandingNoTax: 0m,
            OutstandingTax: 0m,
            OutstandingTotal: 0m,
            LedgerPaidSum: ledgerPaidSum,
            IsFullySettled: false,
            SettlementKind: kind);
    }
}
