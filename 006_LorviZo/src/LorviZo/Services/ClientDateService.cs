/*
 * Holds the time zone used to interpret dates on this client and converts day and month boundaries
 * between that zone and UTC. ConfigureAsync must run first: it takes the namespace's zone from the
 * server, or else falls back to the machine's zone and tries to store that on the server. Until it
 * succeeds, the date methods that check the flag return the TimeServiceNotConfigured locale text
 * instead of a value. The boundary methods build a wall-clock time with no kind and let
 * TimeZoneInfo read it as a time in ClientTimeZone.
 */
using System.Runtime.InteropServices;
using PelvaVo.ResourceRepositories;
using PelvaVo.Services;
using PelvaVo.Types;

namespace LorviZo.Services;

public class ClientDateService
{
    private readonly ServerService _server;
    private readonly EntityLocales _locales;
    private readonly ICtLogger _logger;
    private readonly CtSharedEventsService _sharedEvents;
    private bool _configured = false;

    public ClientDateService(ServerService server, LocaleService locales, CtSharedEventsService sharedEvents, ICtLogger logger)
    {
        _server = server;
        _locales = locales.Repo;
        _sharedEvents = sharedEvents;
        _logger = logger;
    }

    public async Task ConfigureAsync()
    {
        try
        {
            var tzResult = await _server.GetNamespaceTimezoneAsync();

            // A zone already stored for the namespace wins; the local fallback below runs only
            // when the server returns an error.
            if (!tzResult.IsError)
            {
                ClientTimeZone = tzResult.Value;
                _configured = true;
                return;
            }

            
            if(RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                // On windows, need to convert Windows name to IANA name
                if (TimeZoneInfo.TryConvertWindowsIdToIanaId(TimeZoneInfo.Local.Id, out string? ianaId))
                {
                    ClientTimeZone = TimeZoneInfo.FindSystemTimeZoneById(ianaId);
                }
                else 
                {
                    // The local Windows id has no IANA equivalent, so UTC is used rather than
                    // leaving the zone unset.
                    ClientTimeZone = TimeZoneInfo.Utc;
                }
            }
            else
            {
                ClientTimeZone = TimeZoneInfo.Local;
            }

            // The fallback zone is written back so later reads get it from the server; failing to
            // store it only raises an alert, and the zone is still used here.
            var tzSetResult = await _server.SetNamespaceTimezoneAsync(ClientTimeZone.Id);
            if (tzSetResult.IsError)
                _sharedEvents.ErrorAlert(_locales.CannotSetTimezone);

            _configured = true;
        }
        catch (Exception ex)
        {
            // An exception leaves _configured false, so the checked date methods keep returning
            // the not-configured text until a later call succeeds.
            _logger.LogError(ex, "Could not configure ClientDateService");
        }
    }


    /// <summary>
    /// Unset until ConfigureAsync assigns it.
    /// </summary>
    public TimeZoneInfo ClientTimeZone { get; private set; }

    public IReadOnlyList<TimeZoneInfo> GetSystemTimezones() => TimeZoneInfo.GetSystemTimeZones();

    public Result<TimeSpan, string> GetCurrentOffset()
    {
        if (!_configured)
            return new(_locales.TimeServiceNotConfigured);

        // The converted value carries the zone's offset at this instant, which already includes
        // any daylight saving shift, e.g. +02:00 instead of +01:00.
        var timeZoneSpecificNow = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTimeOffset.UtcNow, ClientTimeZone.Id);

        if (ClientTimeZone.IsDaylightSavingTime(timeZoneSpecificNow))
            return new(timeZoneSpecificNow.Offset);

        // Outside daylight saving the converted time's offset is already the zone's standard
        // offset, e.g. +01:00.
        var adjusted = timeZoneSpecificNow.Offset;
        
        return new(adjusted);
    }

    /// <summary>
    /// Returns the start of given day (00:00) as UTC time
    /// </summary>
    public Result<DateTime, string> GetStartOfDayAsUtc(int year, int month, int day)
    {
        if (!_configured)
            return new(_locales.TimeServiceNotConfigured);

        // The zero offset is ignored; DateTime yields an Unspecified kind value that is read as
        // wall-clock time in ClientTimeZone. In a +01:00 zone, day 10 at 00:00 becomes 23:00 UTC
        // on day 9. An invalid year, month or day throws instead of returning an error.
        var date = new DateTimeOffset(year, month, day, 0, 0, 0, TimeSpan.Zero);

        return new(TimeZoneInfo.ConvertTimeToUtc(date.DateTime, ClientTimeZone));
    }

    public Result<DateTime, string> GetEndOfDayAsUtc(int year, int month, int day)
    {
        if (!_configured)
            return new(_locales.TimeServiceNotConfigured);

        // TimeOnly.MaxValue is 23:59:59.9999999, so the result is the last tick of that day in the
        // client zone, expressed in UTC.
        var date = new DateTimeOffset(new DateOnly(year, month, day), TimeOnly.MaxValue, TimeSpan.Zero);
        return new(TimeZoneInfo.ConvertTimeToUtc(date.DateTime, ClientTimeZone));
    }

    public Result<DateTime, string> GetConfiguredTodayStartDateAsUtc()
    {
        if (!_configured)
            return new(_locales.TimeServiceNotConfigured);

        var timeZoneSpecificNow = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTimeOffset.UtcNow, ClientTimeZone.Id);

        // Today's date is taken from the client zone rather than from UTC, so just after local
        // midnight east of UTC this still picks the local date.
        var date = new DateTimeOffset(timeZoneSpecificNow.Year, timeZoneSpecificNow.Month, timeZoneSpecificNow.Day, 0, 0, 0, TimeSpan.Zero);

        return new(TimeZoneInfo.ConvertTimeToUtc(date.DateTime, ClientTimeZone));
    }

    public Result<DateTime, string> GetTodayStartDateAsConfigured()
    {
        var dateUtcRes = GetConfiguredTodayStartDateAsUtc();

        return ConvertUtcToConfigured(dateUtcRes.Value);
    }

    public Result<DateTime, string> GetTodayEndDateAsConfigured()
    {
        if (!_configured)
            return new(_locales.TimeServiceNotConfigured);

        var timeZoneSpecificNow = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTimeOffset.UtcNow, ClientTimeZone.Id);

        var date = new DateTimeOffset(new DateOnly(timeZoneSpecificNow.Year, timeZoneSpecificNow.Month, timeZoneSpecificNow.Day), TimeOnly.MaxValue, TimeSpan.Zero);

        // Returned as client-zone wall-clock time, with no conversion to UTC.
        return new(date.DateTime);
    }

    public Result<DateTime, string> GetStartOfMonthAsConfigured()
    {
        if (!_configured)
            return new(_locales.TimeServiceNotConfigured);

        var utcStart = GetConfiguredStartOfMonthAsUtc();

        // Converts the UTC instant of the month start back to the client zone, giving midnight on
        // the 1st there.
        return new(TimeZoneInfo.ConvertTimeFromUtc(utcStart.Value, ClientTimeZone));
    }

    public Result<DateTime, string> GetConfiguredStartOfMonthAsUtc()
    {
        if (!_configured)
            return new(_locales.TimeServiceNotConfigured);

        var timeZoneSpecificNow = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTimeOffset.UtcNow, ClientTimeZone.Id);

        var date = new DateTimeOffset(timeZoneSpecificNow.Year, timeZoneSpecificNow.Month, 1, 0, 0, 0, TimeSpan.Zero);
        
        var utcDate = TimeZoneInfo.ConvertTimeToUtc(date.DateTime, ClientTimeZone);

        return new(utcDate);
    }

    public Result<DateTime, string> ConvertUtcToConfigured(DateTime utc)
    {
        try
        {
            if (!_configured)
                return new(_locales.TimeServiceNotConfigured);

            var dateTime = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(utc, ClientTimeZone.Id);

            return new(dateTime);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new(_locales.UnknownError);
        }
    }

    public Result<DateTime, string> ConvertConfiguredToUtc(DateTime configured)
    {
        try
        {
            if (!_configured)
                return new(_locales.TimeServiceNotConfigured);
            
            // Rebuilding the value drops any fractional seconds and resets Kind to Unspecified;
            // ConvertTimeToUtc throws for a Local or Utc kind that does not match the source zone,
            // which the catch would turn into UnknownError.
            configured = new DateTime(new DateOnly(configured.Year, configured.Month, configured.Day), new TimeOnly(configured.Hour, configured.Minute, configured.Second));

            var utc = TimeZoneInfo.ConvertTimeToUtc(configured, TimeZoneInfo.FindSystemTimeZoneById(ClientTimeZone.Id));

            return new(utc);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new(_locales.UnknownError);
        }
    }
}
