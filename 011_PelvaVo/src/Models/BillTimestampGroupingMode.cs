/*
 * Grouping granularities from Year down to Day, numbered implicitly from 0 in declaration order.
 */
namespace PelvaVo.Models;

public enum BillTimestampGroupingMode
{
    Year,
    HalfYear,
    Quarter,
    Month,
    Week,
    Day
}
