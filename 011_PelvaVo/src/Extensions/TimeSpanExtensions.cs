/*
 * Converts between a TimeSpan and a UTC DateTime measured from DateTime.MinValue; ToTimeSpan
 * subtracts the same origin that ToDateTime adds.
 */
namespace PelvaVo.Extensions
{
    public static class TimeSpanExtensions
    {
        public static DateTime ToDateTime(this TimeSpan timeSpan)
        {
            return DateTime.SpecifyKind(DateTime.MinValue, DateTimeKind.Utc) + timeSpan;
        }

        public static TimeSpan ToTimeSpan(this DateTime dateTime)
        {
            return dateTime - DateTime.SpecifyKind(DateTime.MinValue, DateTimeKind.Utc);
        }
    }
}
