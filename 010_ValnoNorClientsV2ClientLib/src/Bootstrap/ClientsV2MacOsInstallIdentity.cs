using ValnoNor.ClientsV2.UiBridge;

namespace ValnoNor.ClientsV2.ClientLib.Bootstrap;

/// <summary>
/// Display name each mode installs under. A non-production app mode is appended, so side-by-side
/// Dev and Test installs are told apart ("VelleRex Dev").
/// </summary>
public static class ClientsV2MacOsInstallIdentity
{
    public static string ResolveDisplayName(string? appMode, ClientsV2MelvotecModeId mode)
    {
        var productName = ClientsV2MelvotecBrand.For(mode).ProductName;
        return string.IsNullOrWhiteSpace(appMode) || string.Equals(appMode.Trim(), "Prod", StringComparison.OrdinalIgnoreCase)
            ? productName
            : $"{productName} {appMode.Trim()}";
    }
}
