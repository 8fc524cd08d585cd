/*
 * Invoice states implicitly numbered 0 to 4 in order, with Unpaid first.
 */
namespace PelvaVo.Models;

public enum CustomerInvoiceStatus
{
    Unpaid,
    Pending,
    Paid,
    Failed,
    Cancelled
}
