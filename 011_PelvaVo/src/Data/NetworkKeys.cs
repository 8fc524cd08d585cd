/*
 * Holds the device-type network key string as a shared constant.
 */
namespace PelvaVo.Data;

public static class NetworkKeys
{
    public const string DeviceType = "device-type";
}
