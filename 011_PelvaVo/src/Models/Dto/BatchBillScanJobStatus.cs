/*
 * Batch scan job states 0 to 3, with Pending first as the default.
 */
namespace PelvaVo.Models.Dto;

public enum BatchBillScanJobStatus
{
    Pending = 0,
    Processing = 1,
    Completed = 2,
    Failed = 3,
}
