/*
 * Sales summary for a day, a week and a calendar month, converted to and from its protobuf
 * message. Money totals travel as strings written and read with Formats.DecimalFormat.
 */
using ValnoNor.Proto;

using PelvaVo.ResourceRepositories;

namespace PelvaVo.Models;

public record QuickStatsRecord(
    CustomerBill[] DayBills,
    CustomerBill[] WeekBills,
    CustomerBill[] CalendarBills,
    int CalendarCustomers,
    int CalendarSoldItems,
    decimal CalendarGrossIncome,
    decimal CalendarNetIncome,
    decimal CalendarTax
)
{
    public QuickStatsClass ToProto()
    {
        // Repeated proto fields are read-only, so bills are added through collection initializers
        // instead of being assigned; each bill goes through CustomerBill.ToProto.
        return new QuickStatsClass
        {
            DayBills = { DayBills.Select(x => x.ToProto()) },
            WeekBills = { WeekBills.Select(x => x.ToProto()) },
            CalendarMonthCustomers = CalendarCustomers,
            CalendarSoldItems = CalendarSoldItems,
            CalendarMonthBills = { CalendarBills.Select(x => x.ToProto()) },
            CalendarMonthGrossIncome = CalendarGrossIncome.ToString(Formats.DecimalFormat),
            CalendarMonthNetIncome = CalendarNetIncome.ToString(Formats.DecimalFormat),
            CalendarMonthTaxAmount = CalendarTax.ToString(Formats.DecimalFormat)
        };
    }

    public static QuickStatsRecord FromProto(QuickStatsClass proto)
    {
        // Arguments follow the record's positional order, so CalendarMonthCustomers fills
        // CalendarCustomers; a money string that does not parse makes this throw.
        return new QuickStatsRecord(
            proto.DayBills.Select(CustomerBill.FromProto).ToArray(),
            proto.WeekBills.Select(CustomerBill.FromProto).ToArray(),
            proto.CalendarMonthBills.Select(CustomerBill.FromProto).ToArray(),
            proto.CalendarMonthCustomers,
            proto.CalendarSoldItems,
            decimal.Parse(proto.CalendarMonthGrossIncome, Formats.DecimalFormat),
            decimal.Parse(proto.CalendarMonthNetIncome, Formats.DecimalFormat),
            decimal.Parse(proto.CalendarMonthTaxAmount, Formats.DecimalFormat));
    }
}
