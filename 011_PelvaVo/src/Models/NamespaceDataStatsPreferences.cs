using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace PelvaVo.Models;

/// <summary>
/// Stats and reporting preferences for one namespace.
/// </summary>
public class NamespaceDataStatsPreferences
{
    [Key]
    public Guid Id { get; set; }

    public required Guid NamespaceId { get; set; }
    public Namespace? Namespace { get; set; }

    /// <summary>
    /// The day of the month that the logical calendar should consider as the first day of a month.
    /// 
    /// <para>When querying items using a <see cref="TimePeriod"/>, a <see cref="LogicalCalendar"/> 
    /// should be used.</para>
    /// 
    /// <para>A <see cref="LogicalCalendar"/> accepts a base <see cref="TimePeriod"/> and returns 
    /// partial periods.</para>
    /// 
    /// <para>Having a custom logical calendar start day allows the user to for example "show me all the
    /// time I worked where the time period is tied to their pay days".</para>
    /// </summary>
    [DefaultValue(1)]
    public int LogicalCalendarStartDay { get; set; }
}
