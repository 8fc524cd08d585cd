/*
 * App types skip 2, so Web is 3, unlike Web in ClientDeviceType.
 */
namespace PelvaVo.Models;

public enum ClientAppType
{
    Desktop = 0,
    Mobile = 1,
    Web = 3
}
