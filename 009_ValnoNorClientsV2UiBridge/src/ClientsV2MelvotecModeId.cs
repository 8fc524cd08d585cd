using System.Text.Json.Serialization;

namespace ValnoNor.ClientsV2.UiBridge;

/// <summary>
/// Melvotec mode tags (single implementation; string on wire). ValnoNor = core remote API + SignalR.
/// VelleRexApp = VelleRexObject edge <c>/melvotec/hub</c> + <c>/api/melvotec/*</c> (server-first file distribution).
/// XsOffice = XsOfficeOffice edge (<c>XS:ObjectOffice.Server.Core/Contracts/MelvotecContracts.cs</c>): hub + <c>/api/credentials/*,/api/consent/resolve</c>.
/// </summary>
public enum ClientsV2MelvotecModeId
{
    /// <summary>
    /// Enum order is part of the contract if the value is ever serialized as a number, so add new
    /// modes at the end.
    /// </summary>
    ValnoNor,

    VelleRexApp,

    XsOffice,
}
