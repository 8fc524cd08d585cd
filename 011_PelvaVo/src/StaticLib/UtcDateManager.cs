/*
 * Computes UTC month boundaries and end-of-day times, normalising inputs to UTC first so that year
 * and month come from the UTC calendar.
 */
namespace PelvaVo.StaticLib;

public static class UtcDateManager
{
    /// <summary>
    /// Thirty days past MinValue. ToUniversalTime treats this Unspecified value as local time, so
    /// the result depends on the machine's time zone.
    /// </summary>
    public static DateTime Default { get; } = DateTime.MinValue.AddDays(30).ToUniversalTime();
    
    public static DateTime GetStartOfNextMonth() => GetStartOfNextMonth(DateTime.UtcNow);

    public static DateTime GetStartOfNextMonth(DateTime utcNow) {
        DateTime utc = EnsureUtc(utcNow);
        // AddMonths clamps the day to the length of the target month, and only year and month are
        // kept, so the 31st still yields the next month's first day.
        DateTime nextMonth = utc.AddMonths(1);
        return new DateTime(nextMonth.Year, nextMonth.Month, 1, 0, 0, 0, DateTimeKind.Utc);
    }

    public static DateTime GetFirstDayOfMonth() => GetFirstDayOfMonth(DateTime.UtcNow);

    public static DateTime GetFirstDayOfMonth(DateTime utcNow) {
        DateTime utc = EnsureUtc(utcNow);
        return new DateTime(utc.Year, utc.Month, 1, 0, 0, 0, DateTimeKind.Utc);
    }
    
    public static DateTime GetLastMinuteOfDay(DateTime date) {
        // The built value has Unspecified kind, so ToUniversalTime treats 23:59:59 as local time
        // before converting it.
        return new DateTime(date.Year, date.Month, date.Day, 23, 59, 59).ToUniversalTime();
    }

    // Local values are converted; unspecified ones are treated as UTC instants rather than throwing.
    private static DateTime EnsureUtc(DateTime value) {
        return value.Kind switch {
            DateTimeKind.Utc => value,
            DateTimeKind.Local => value.ToUniversalTime(),
            _ => DateTime.SpecifyKind(value, DateTimeKind.Utc)
        };
    }

    public static string CtPrint(this DateTime date) {
        return date.ToString("dd/MM/yyyy HH:mm");
    }
}
