using PelvaVo.Models;
using PelvaVo.StaticLib;

namespace ValnoNorPdfGenerator.Services;

/// <summary>
/// How a bill PDF shows payment: from the bill's settled amounts, or by status alone when they cannot
/// be computed (lifecycle events not loaded).
/// </summary>
public sealed record BillPdfPaymentPresentation(BillPdfPaymentKind Kind, BillSettledAmounts? Settled)
{
    public static BillPdfPaymentPresentation Resolve(CustomerBill bill)
    {
        var settled = bill.CalculateSettledAmounts();
        if (settled.IsError)
        {
            return new(BillPdfPaymentKind.StatusOnly, null);
        }

        var amounts = settled.Value;
        var kind = amounts.IsFullySettled ? BillPdfPaymentKind.Paid
            : amounts.SettledTotal > 0 ? BillPdfPaymentKind.PartiallyPaid
            : BillPdfPaymentKind.Unpaid;
        return new(kind, amounts);
    }
}
