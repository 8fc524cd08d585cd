/*
 * Turns a DateTime into text following a stored date-format name, with a hyphenated variant that
 * is usable in file paths.
 */
namespace PelvaVo.StaticLib;

public static class DateFormatManager {
    public static string ToCtFormatDate(this DateTime dateTime, string valnoNorFormat, bool pathSafe) {
        if (pathSafe) {
            // In both branches, an unrecognised format name falls back to day-month-year order.
            return valnoNorFormat switch {
                "DD/MM/YYYY" => dateTime.ToString("dd-MM-yyyy"),
                "MM/DD/YYYY" => dateTime.ToString("MM-dd-yyyy"),
                "YYYY/MM/DD" => dateTime.ToString("yyyy-MM-dd"),
                _            => dateTime.ToString("dd-MM-yyyy") // Default.
            };
        }
        
        // In a custom format, "/" stands for the culture's date separator, so slashes appear only
        // where the current culture uses them.
        return valnoNorFormat switch {
            "DD/MM/YYYY" => dateTime.ToString("dd/MM/yyyy"),
            "MM/DD/YYYY" => dateTime.ToString("MM/dd/yyyy"),
            "YYYY/MM/DD" => dateTime.ToString("yyyy/MM/dd"),
            _            => dateTime.ToString("dd/MM/yyyy") // Default.
        };
    }
}
