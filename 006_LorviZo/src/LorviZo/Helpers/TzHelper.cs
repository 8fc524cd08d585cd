/*
 * Lists the machine's time zones as IANA-named entries, converting Windows ids on Windows and
 * keeping only IANA-backed zones elsewhere.
 */
using System.Runtime.InteropServices;

namespace LorviZo.Helpers;

public static class TzHelper
{
    public static List<TimeZoneInfo> GetIanaTimeZones()
    {
        var systemTimeZones = TimeZoneInfo.GetSystemTimeZones();

        var ianaTimeZones = new List<TimeZoneInfo>();

        foreach (var tz in systemTimeZones)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                // Zones with no IANA mapping are skipped, and each mapped id is looked up again so
                // the added entry carries the IANA id.
                if (TimeZoneInfo.TryConvertWindowsIdToIanaId(tz.Id, out var ianaId))
                {
                    var ianaTz = TimeZoneInfo.FindSystemTimeZoneById(ianaId); // Get the IANA timezone
                    ianaTimeZones.Add(ianaTz);
                }
            }
            else if (tz.HasIanaId)
            {
                ianaTimeZones.Add(tz);
            }
        }

        return ianaTimeZones;
    }
}
