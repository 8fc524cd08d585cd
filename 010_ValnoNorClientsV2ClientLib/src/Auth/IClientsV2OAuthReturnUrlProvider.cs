namespace ValnoNor.ClientsV2.ClientLib.Auth;

/// <summary>Desktop OAuth return target (deep-link / browser HTTP loopback).</summary>
public interface IClientsV2OAuthReturnUrlProvider
{
    /// <summary>
    /// Builds the address the OAuth flow returns to for the given host tag and web origin.
    /// </summary>
    string GetReturnUrl(string hostViaTag, string webOrigin);
}
