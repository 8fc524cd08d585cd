/*
 * Two credit grant periods, Month and Year, fixed at 0 and 1.
 */
namespace PelvaVo.Data;

public enum CreditGrantPeriod
{
    Month = 0,
    Year = 1
}
