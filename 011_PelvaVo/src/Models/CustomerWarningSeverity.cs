/*
 * Two warning severities: Info at 0 as the default, and Severe at 1.
 */
namespace PelvaVo.Models;

public enum CustomerWarningSeverity
{
    Info = 0,
    Severe = 1
}
