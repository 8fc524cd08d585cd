// Stand-in for QuestPDF's global settings: plain values, nothing reads or checks them.
using QuestPDF.Infrastructure;

namespace QuestPDF;

public static class Settings
{
    public static LicenseType? License { get; set; }

    public static bool EnableDebugging { get; set; }
}
