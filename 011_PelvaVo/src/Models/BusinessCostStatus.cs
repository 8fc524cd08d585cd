/*
 * Cost statuses start at 1, so a default zero matches no status.
 */
namespace PelvaVo.Models;

public enum BusinessCostStatus
{
    Unpaid = 1,
    Paid = 2,
    Void = 3
}
