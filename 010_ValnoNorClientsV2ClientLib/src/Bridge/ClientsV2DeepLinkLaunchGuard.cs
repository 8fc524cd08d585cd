using System.Security.Cryptography;
using System.Text;
using ValnoNor.ClientsV2.UiBridge;

namespace ValnoNor.ClientsV2.ClientLib.Bridge;

/// <summary>
/// Avoids duplicate deep-link routes when the principal emits both <c>active</c> and
/// <c>locationChanged</c> (or emits the same payload repeatedly).
/// </summary>
public sealed class ClientsV2DeepLinkLaunchGuard
{
    public static ClientsV2DeepLinkLaunchGuard Default { get; } = new();

    /// <summary>
    /// History navigations and blank data never route; otherwise routing happens only when the
    /// payload hash differs from the last routed one.
    /// </summary>
    public bool ShouldRoute(bool fromHistory, string? data, string? lastRoutedFingerprint)
    {
        if (fromHistory || string.IsNullOrWhiteSpace(data))
        {
            return false;
        }

        var fingerprint = Fingerprint(data);
        return !string.Equals(fingerprint, lastRoutedFingerprint, StringComparison.Ordinal);
    }

    /// <summary>
    /// Lowercase hex SHA-256 of the UTF-8 payload, so identical payloads always compare equal under
    /// ordinal comparison.
    /// </summary>
    public string Fingerprint(string data) =>
        Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(data))).ToLowerInvariant();
}
