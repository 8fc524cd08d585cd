/*
 * Two storage kinds for batch scan sources: stray file or Azure temp file.
 */
namespace PelvaVo.Models;

public enum BatchBillScanSourceStorageKind
{
    StrayFile = 0,
    AzureTempFile = 1,
}
