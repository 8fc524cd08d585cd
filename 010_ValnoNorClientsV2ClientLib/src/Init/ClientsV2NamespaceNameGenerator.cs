using System.Security.Cryptography;

namespace ValnoNor.ClientsV2.ClientLib.Init;

/// <summary>
/// Generates the random 16-char [a–z0–9] fallback namespace name used when
/// auto-provisioning a namespace for a VelleRex-profile client (melvotec).
/// Uniqueness is best-effort.
/// </summary>
public sealed class ClientsV2NamespaceNameGenerator
{
    /// <summary>Length of the random fallback namespace name.</summary>
    public const int NameLength = 16;

    /// <summary>Character alphabet: <c>a–z</c> + <c>0–9</c>.</summary>
    public const string Alphabet = "abcdefghijklmnopqrstuvwxyz0123456789";

    /// <summary>Returns a new 16-char random name from the [a–z0–9] alphabet.</summary>
    public string Next() => RandomNumberGenerator.GetString(Alphabet, NameLength);
}
