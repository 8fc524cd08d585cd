/*
 * Loads the credits page by delegating to a ClientsV2HomeService built from the bootstrap at
 * construction. LoadAsync passes the correlation id and cancellation token through unchanged and
 * returns that service's response as is.
 */
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Home;
using ValnoNor.ClientsV2.UiBridge;

namespace ValnoNor.ClientsV2.ClientLib.Credits;

/// <summary>Credits page load for Clients V2 RN host.</summary>
public sealed class ClientsV2CreditsService
{
	private readonly ClientsV2HomeService _home;

	public ClientsV2CreditsService(ClientsV2ClientBootstrap bootstrap)
	{
		_home = new ClientsV2HomeService(bootstrap);
	}

	public Task<BridgeInvokeResponse> LoadAsync(string correlationId, CancellationToken cancellationToken)
	{
		return _home.LoadCreditsAsync(correlationId, cancellationToken);
	}
}
