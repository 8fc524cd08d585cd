/*
 * Adapts the bootstrap's server client to the subscription payment gateway interface. Each call
 * goes straight to _bootstrap.Server, and only the subscription lookup reshapes the server's
 * reply.
 */
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using LorviZo.Services;
using PelvaVo.Data;
using PelvaVo.Models;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Settings;

internal sealed class ClientsV2ServerSubscriptionPaymentGateway : IClientsV2SubscriptionPaymentGateway
{
    private readonly ClientsV2ClientBootstrap _bootstrap;

    public ClientsV2ServerSubscriptionPaymentGateway(ClientsV2ClientBootstrap bootstrap)
    {
        _bootstrap = bootstrap;
    }

    public async Task<Result<OrgSubscription, string>> GetSubscriptionAsync()
    {
        var result = await _bootstrap.Server.GetSubscriptionAsync().ConfigureAwait(false);
        // The server replies with a tuple, and only its first item is kept; an error passes
        // through with both its message and its debug code.
        return result.IsError
            ? Result<OrgSubscription, string>.AsError(result.Error, result.DebugCode)
            : Result<OrgSubscription, string>.AsValue(result.Value.Item1);
    }

    public Task<Result<string, string>> GetPendingInvoiceUrlAsync() =>
        _bootstrap.Server.GetSubscriptionPendingInvoiceUrl();

    public Task<Result<OrgSubscription, string>> RefreshStripeCacheAsync() =>
        _bootstrap.Server.RefreshSubscriptionStripeCacheAsync();
}
