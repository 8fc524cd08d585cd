using Google.Protobuf.WellKnownTypes;
using PelvaVo.Types;

namespace PelvaVo.Models;

/// <summary>
/// Rules and wire conversion for date of birth, as a calendar date at UTC midnight.
/// </summary>
public static class UserProfileDateOfBirth
{
    /// <summary>Lower bound (inclusive) for stored dates of birth.</summary>
    public static readonly DateOnly MinInclusive = new(1900, 1, 1);

    /// <summary>
    /// Validates the value sent from the client (UTC midnight calendar date). On failure <see cref="VoidResult{TError}.ErrorResult"/>
    /// contains the user-visible message (Error).
    /// </summary>
    public static VoidResult<string> Validate(DateOnly? date, DateOnly utcToday)
    {
        // default(DateOnly) is 0001-01-01 and counts as missing, not as a real date.
        if (!date.HasValue || date.Value == default)
        {
            return new VoidResult<string>("Date of birth is required.");
        }

        var d = date.Value;
        if (d < MinInclusive || d > utcToday)
        {
            return new VoidResult<string>("Date of birth is invalid.");
        }

        return VoidResult<string>.Success;
    }

    /// <summary>Sends DOB as midnight UTC on <paramref name="date"/>.</summary>
    public static Timestamp ToUtcMidnight(DateOnly date)
    {
        return Timestamp.FromDateTime(date.ToDateTime(TimeOnly.MinValue, DateTimeKind.Utc));
    }

    /// <summary>
    /// Reads calendar date from a timestamp (assumes UTC instant; same rule as wire contract).
    /// </summary>
    public static DateOnly FromUtcTimestamp(Timestamp timestamp)
    {
        ArgumentNullException.ThrowIfNull(timestamp);
        var dt = timestamp.ToDateTime();
        // Forces the UTC kind so the date is taken from the UTC day, never shifted by local time.
        if (dt.Kind != DateTimeKind.Utc)
        {
            dt = DateTime.SpecifyKind(dt, DateTimeKind.Utc);
        }

        return DateOnly.FromDateTime(dt);
    }

    /// <summary>
    /// Returns null when <paramref name="timestamp"/> is missing or the zero <see cref="Timestamp"/> (no calendar DOB on the wire).
    /// </summary>
    public static DateOnly? TryFromRequiredTimestamp(Timestamp? timestamp)
    {
        // A zero timestamp is what an unset field decodes to, so it is treated as absent rather
        // than 1970-01-01.
        if (timestamp is null || (timestamp.Seconds == 0L && timestamp.Nanos == 0))
        {
            return null;
        }

        return FromUtcTimestamp(timestamp);
    }
}
