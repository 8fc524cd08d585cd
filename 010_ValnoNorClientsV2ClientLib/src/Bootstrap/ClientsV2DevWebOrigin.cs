using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.UiBridge;

namespace ValnoNor.ClientsV2.ClientLib.Bootstrap;

/// <summary>
/// Centralizes dev Blazor Web UI ports and native loopback API ports so origins stay aligned
/// across build defaults, host launch settings, and native loopback.
/// </summary>
public static class ClientsV2DevWebOrigin
{
    /// <summary>Main ValnoNor Blazor Web UI dev listen port (<c>http://127.0.0.1:5288</c>).</summary>
    public const int ValnoNorPort = 5288;

    /// <summary>VelleRex-labeled melvotec Blazor Web UI dev listen port (<c>http://127.0.0.1:5290</c>).</summary>
    public const int VelleRexAppPort = 5290;

    /// <summary>Active melvotec host Blazor Web UI origin.</summary>
    public static string Current => For(ClientsV2MelvotecMode.Current.Effective);

    /// <summary>
    /// The mode is mapped to its effective mode first, so any mode that resolves to VelleRex shares
    /// VelleRex's port. Every other mode uses the main port.
    /// </summary>
    public static int PortFor(ClientsV2MelvotecModeId mode)
    {
        return ClientsV2MelvotecMode.ToEffective(mode) == ClientsV2MelvotecModeId.VelleRexApp
            ? VelleRexAppPort
            : ValnoNorPort;
    }

    public static string For(ClientsV2MelvotecModeId mode) =>
        $"http://127.0.0.1:{PortFor(mode)}";

    /// <summary>Same dev session as <c>localhost</c> and <c>127.0.0.1</c> for a melvotec mode.</summary>
    public static string LocalhostFor(ClientsV2MelvotecModeId mode) =>
        $"http://localhost:{PortFor(mode)}";
}
