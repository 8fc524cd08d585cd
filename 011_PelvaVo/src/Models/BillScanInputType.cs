/*
 * Bill scan input formats, with PDF as 0 and JPG as 1.
 */
namespace PelvaVo.Models;

public enum BillScanInputType
{
    Pdf = 0,
    Jpg = 1
}
