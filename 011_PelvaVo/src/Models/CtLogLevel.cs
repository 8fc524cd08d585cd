/*
 * Log levels 0 to 4; Audit and Analytics come numerically after Error.
 */
namespace PelvaVo.Models;

public enum CtLogLevel
{
    Debug = 0,
    Info = 1,
    Error = 2,
    Audit = 3,
    Analytics = 4
}
