namespace PelvaVo.Models;

/// <summary>
/// Values are stored with device tokens; keep them fixed.
/// </summary>
public enum DeviceInstallationPlatform
{
    /// <summary>
    /// Apple iOS device token.
    /// </summary>
    IOS = 0,

    /// <summary>
    /// Google Android device token.
    /// </summary>
    Android = 1
}
