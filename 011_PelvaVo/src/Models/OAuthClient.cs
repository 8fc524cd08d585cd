/*
 * OAuth client identifiers with explicit values 0 to 2.
 */
namespace PelvaVo.Models;

public enum OAuthClient
{
    ValnoNor = 0,
    VelleRexApp = 1,

    /// <summary>
    /// Internal.
    /// </summary>
    MelvotecOffice = 2
}
