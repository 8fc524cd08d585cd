using PelvaVo.Models;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Settings;

/// <summary>Settings subscription reads plus payment bus.org.* reads (invoice + cache refresh).</summary>
internal interface IClientsV2SubscriptionPaymentGateway
{
    /// <summary>
    /// All three return the subscription or an invoice address, or error text.
    /// </summary>
    Task<Result<OrgSubscription, string>> GetSubscriptionAsync();
    Task<Result<string, string>> GetPendingInvoiceUrlAsync();
    Task<Result<OrgSubscription, string>> RefreshStripeCacheAsync();
}
