/*
 * Device types run from 0 to 4, with Web at 2 and Unknown last.
 */
namespace PelvaVo.Models;

public enum ClientDeviceType
{
    Desktop = 0,
    Mobile = 1,
    Web = 2,
    Api = 3,
    Unknown = 4
}
