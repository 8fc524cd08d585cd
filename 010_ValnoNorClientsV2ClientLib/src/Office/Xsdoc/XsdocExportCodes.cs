/*
 * Integer codes for export failures: invalid target, unavailable target, and failed save.
 */
namespace ValnoNor.ClientsV2.ClientLib.Office.Xsdoc;

internal static class XsdocExportCodes
{
    public const int TargetInvalid = 1;
    public const int TargetUnavailable = 2;
    public const int SaveFailed = 3;
}
