/*
 * Holds three date pattern strings that name the day, month and year order.
 */
namespace PelvaVo.Data;

public class BillDateFormats
{
    public const string DdMmYyyy = "DD/MM/YYYY";
    public const string MmDdYyyy = "MM/DD/YYYY";
    public const string YyyyMmDd = "YYYY/MM/DD";
}
