namespace PelvaVo.Models;

/// <summary>
/// Identifies the identity provider that owns a user's primary ValnoNor login.
/// </summary>
public enum UserPrimaryAuthorizationProvider
{
    /// <summary>
    /// ValnoNor's legacy email/password login.
    /// </summary>
    LocalPassword = 0,

    /// <summary>
    /// Melvotec OAuth and Authorization Service delegation.
    /// </summary>
    MelvotecAuthorization = 1
}
