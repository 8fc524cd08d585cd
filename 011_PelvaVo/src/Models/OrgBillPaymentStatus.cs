/*
 * Payment states implicitly numbered 0 to 4, from Draft first to Completed last.
 */
namespace PelvaVo.Models;

public enum OrgBillPaymentStatus
{
    Draft,
    Pending,
    Paid,
    Cancelled,
    Completed,
}
