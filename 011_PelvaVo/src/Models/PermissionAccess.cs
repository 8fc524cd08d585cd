/*
 * Permission access levels: Read at 0 and Write at 1.
 */
namespace PelvaVo.Models;

public enum PermissionAccess
{
    Read = 0,
    Write = 1
}
