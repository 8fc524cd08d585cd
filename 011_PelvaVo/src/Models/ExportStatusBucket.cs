/*
 * Export status buckets: Paid 0, Unpaid 1 and NotFinalized 2.
 */
namespace PelvaVo.Models;

public enum ExportStatusBucket
{
    Paid = 0,
    Unpaid = 1,
    NotFinalized = 2
}
