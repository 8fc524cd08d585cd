/*
 * Work item states; Pending is 4, so a default zero means Processing.
 */
namespace PelvaVo.Models.Dto;

public enum BatchBillScanWorkItemStatus
{
    Processing = 0,
    Failed = 1,
    Staged = 2,
    Completed = 3,
    Pending = 4,
}
