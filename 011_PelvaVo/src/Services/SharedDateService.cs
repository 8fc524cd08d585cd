/*
 * Converts times between UTC and one configured time zone and finds the start of the current month
 * in that zone. Conversion failures are logged and returned as the localized UnknownError text.
 */
using PelvaVo.ResourceRepositories;
using PelvaVo.Types;

namespace PelvaVo.Services;

public class SharedDateService
{
    public TimeZoneInfo ScopeTimeZone { get;}
    private readonly EntityLocales _locales;
    private readonly ICtLogger _logger;

    public SharedDateService(EntityLocales locales, ICtLogger logger, string timezoneId)
    {
        _locales = locales;
        _logger = logger;

        // An unknown id makes FindSystemTimeZoneById throw, so construction fails and no instance
        // exists with an unset zone.
        ScopeTimeZone = TimeZoneInfo.FindSystemTimeZoneById(timezoneId);
    }
    
    public IReadOnlyList<TimeZoneInfo> GetSystemTimezones() => TimeZoneInfo.GetSystemTimeZones();

    /// <summary>
    /// Start of calendar month using <see cref="DateTimeOffset.UtcNow"/> and the service scope time zone, returned in that time zone.
    /// </summary>
    public Result<DateTime, string> GetStartOfMonthAsConfigured()
    {
        // The UTC month start is converted back into the scope zone, which gives local midnight on
        // the 1st.
        var utc = GetConfiguredStartOfMonthAsUtc().Value;
        return new Result<DateTime, string>(
            TimeZoneInfo.ConvertTimeFromUtc(utc, ScopeTimeZone));
    }

    /// <summary>
    /// Instant at the start of the current calendar month in <see cref="ScopeTimeZone"/> (from
    /// <see cref="DateTimeOffset.UtcNow"/>), expressed as UTC. Use for month-boundary cutoffs stored as UTC.
    /// </summary>
    public Result<DateTime, string> GetConfiguredStartOfMonthAsUtc()
    {
        // The month is taken from the local clock, not UTC. At 23:30 UTC on a month's last day in
        // a UTC+2 zone, it is already the next month locally.
        var nowOffset = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTimeOffset.UtcNow, ScopeTimeZone.Id);
        // Only DateTime is read from this value, so the zero offset is dropped and the
        // unspecified-kind result is read as wall time in ScopeTimeZone. In the UTC+2 example,
        // local midnight on the 1st becomes 22:00 UTC the day before.
        var firstOfMonthOffset = new DateTimeOffset(
            nowOffset.Year,
            nowOffset.Month,
            1,
            0,
            0,
            0,
            TimeSpan.Zero);

        return new Result<DateTime, string>(
            TimeZoneInfo.ConvertTimeToUtc(firstOfMonthOffset.DateTime, ScopeTimeZone));
    }

    public Result<DateTime, string> ConvertUtcToConfigured(DateTime utc)
    {
        try
        {
            // The source zone follows utc.Kind, so a Local-kind value converts from the machine
            // zone rather than from UTC.
            return new Result<DateTime, string>(
                TimeZoneInfo.ConvertTimeBySystemTimeZoneId(utc, ScopeTimeZone.Id));
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            return new Result<DateTime, string>(_locales.UnknownError);
        }
    }

    public Result<DateTime, string> ConvertConfiguredToUtc(DateTime configured)
    {
        try
        {
            // ConvertTimeToUtc throws when configured is Local-kind in a different zone, or when
            // it falls in a skipped hour; both cases end in the catch.
            var timeZone = TimeZoneInfo.FindSystemTimeZoneById(ScopeTimeZone.Id);
            return new Result<DateTime, string>(TimeZoneInfo.ConvertTimeToUtc(configured, timeZone));
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            return new Result<DateTime, string>(_locales.UnknownError);
        }
    }
}
