/*
 * Customer bill states 0 to 3, with Draft as the zero default.
 */
namespace PelvaVo.Models;

public enum CustomerBillStatus
{
    Draft = 0,
    Unpaid = 1,
    Paid = 2,
    Void = 3
}
