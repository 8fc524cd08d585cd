/*
 * Batch scan job priorities, from Low at 0 to High at 2.
 */
namespace PelvaVo.Models.Dto;

public enum BatchBillScanJobPriority
{
    Low = 0,
    Medium = 1,
    High = 2,
}
