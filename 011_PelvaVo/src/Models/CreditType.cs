/*
 * Credit categories numbered 0 to 3: bills, emails, export and bill scan.
 */
namespace PelvaVo.Models;

public enum CreditType
{
    Bills = 0,
    Emails = 1,
    Export = 2,
    BillScan = 3
}
