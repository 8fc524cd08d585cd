/*
 * Chooses the OAuth return URL for a host from its tag. A tag containing "maui" maps to the
 * brand's mobile URL, and a tag containing "native" or "photino" maps to the native URL. Any other
 * tag, including null, gets a callback path on the web origin.
 */
using ValnoNor.ClientsV2.ClientLib.Bootstrap;

namespace ValnoNor.ClientsV2.ClientLib.Auth;

/// <summary>Per-host OAuth return URLs aligned with Clients V2 launcher and deep-link registration.</summary>
public sealed class ClientsV2DefaultOAuthReturnUrlProvider : IClientsV2OAuthReturnUrlProvider
{
    private readonly ClientsV2MelvotecBrand? _brand;

    public ClientsV2DefaultOAuthReturnUrlProvider()
    {
    }

    public ClientsV2DefaultOAuthReturnUrlProvider(UiBridge.ClientsV2MelvotecModeId xsMode)
    {
        _brand = ClientsV2MelvotecBrand.For(xsMode);
    }

    public string GetReturnUrl(string? hostViaTag, string webOrigin)
    {
        // A brand fixed through the mode constructor wins; otherwise the brand of the current mode
        // is read on every call.
        var brand = _brand ?? ClientsV2MelvotecMode.Current.Brand;
        // This check runs first, so a tag containing both "maui" and "native" gets the mobile URL.
        if (hostViaTag is not null
            && hostViaTag.Contains("maui", StringComparison.OrdinalIgnoreCase))
        {
            return brand.MobileMelvotecAuthReturnUrl;
        }

        if (hostViaTag is not null
            && (hostViaTag.Contains("native", StringComparison.OrdinalIgnoreCase)
                || hostViaTag.Contains("photino", StringComparison.OrdinalIgnoreCase)))
        {
            return brand.NativeMelvotecAuthReturnUrl;
        }

        // Trailing slashes are trimmed, so an origin written with or without a final "/" gives the
        // same URL.
        return webOrigin.TrimEnd('/') + "/melvotec-callback";
    }
}
