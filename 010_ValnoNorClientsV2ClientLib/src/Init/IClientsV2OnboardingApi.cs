/*
 * Seam for onboarding: checking for and creating an org, counting invites and namespaces, creating
 * and selecting a namespace, refreshing the bearer, and reading or setting the selected
 * namespace's time zone. Async calls report errors as strings in Result or VoidResult.
 */
using PelvaVo.Models;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Init;

/// <summary>
/// Seam for org/namespace onboarding over SignalR. Fakeable for tests.
/// </summary>
public interface IClientsV2OnboardingApi
{
    Task<Result<bool, string>> HasOrgAsync();
    Task<Result<int, string>> CountPendingOrgInvitesAsync();
    Task<Result<MetaOrg, string>> CreateOrgAsync();
    Task<VoidResult<string>> RefreshBearerAsync();
    bool IsCurrentUserOrgAdmin();

    Task<Result<int, string>> CountNamespacesAsync();
    Task<Result<Namespace, string>> CreateAndSelectNamespaceAsync(string name);

    bool IsSelectedNamespaceInCurrentOrg();
    Guid? SelectedNamespaceId { get; }
    string SelectedNamespaceTimeZoneId { get; }

    Task<VoidResult<string>> SetSelectedNamespaceTimeZoneAsync(string ianaTimeZoneId);
}
