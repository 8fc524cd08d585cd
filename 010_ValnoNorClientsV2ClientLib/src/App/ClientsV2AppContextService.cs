/*
 * Builds the app context payload from the bootstrap's session without changing it. The payload
 * says whether a namespace still has to be chosen, and gives the selected namespace's name and id,
 * the namespace count, whether a bearer exists, the org's friendly name, and whether the
 * configured environment mode is Test, sent as isDemoHost. A debug event with the flag and the
 * count is logged first. The response is always marked successful.
 */
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Init;
using ValnoNor.ClientsV2.UiBridge;
using LorviZo.Config;
using PelvaVo.StaticLib;
using PelvaVo.Types;
using System.Text.Json;

namespace ValnoNor.ClientsV2.ClientLib.App;

/// <summary>
/// Desktop parity source for a synchronous Web App.Context payload when the web host is otherwise empty.
/// </summary>
public sealed class ClientsV2AppContextService
{
    private readonly ClientsV2ClientBootstrap _bootstrap;
    private readonly ICtLogger _logger;

    public ClientsV2AppContextService(ClientsV2ClientBootstrap bootstrap, ICtLogger logger)
    {
        _bootstrap = bootstrap;
        _logger = logger;
    }

    public BridgeInvokeResponse GetContext(string correlationId)
    {
        _bootstrap.EnsureInitialized();
        var session = _bootstrap.Session;
        var data = session.Data;
        var namespaces = data.Namespaces;
        var selectedNamespace = data.SelectedNamespace;
        // Example: three namespaces whose selection has Id Guid.Empty still give true, so any of
        // the three conditions alone forces the namespace prompt.
        var needsNamespace = namespaces.Count == 0 || selectedNamespace == null || selectedNamespace.Id == Guid.Empty;

        // Both values stay null whenever needsNamespace is true and are serialized as null.
        string? namespaceDisplay = null;
        Guid? namespaceId = null;
        if (!needsNamespace && selectedNamespace is not null)
        {
            namespaceDisplay = selectedNamespace.DisplayName;
            namespaceId = selectedNamespace.Id;
        }

        // Only the flag and the count are logged, not namespace names.
        _logger.LogDebug(
            "app context read",
            data: new Dictionary<string, object>
            {
                ["needsNamespace"] = needsNamespace,
                ["namespaceCount"] = namespaces.Count,
            },
            eventName: "clientsv2.app.context.get");

        return new BridgeInvokeResponse(
            correlationId,
            true,
            JsonSerializer.SerializeToElement(new
            {
                needsNamespace,
                namespaceDisplay,
                namespaceId,
                namespaceCount = namespaces.Count,
                hasBearer = session.Bearer != null,
                org = data.Org?.FriendlyName,
                isDemoHost = ConfigurationProvider.AppEnvMode == AppEnvMode.Test,
            }, ClientsV2BridgeJson.Options),
            null,
            null);
    }
}
