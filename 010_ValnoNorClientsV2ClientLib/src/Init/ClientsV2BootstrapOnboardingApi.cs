using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using LorviZo.Services;
using PelvaVo.Models;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Init;

/// <summary>
/// The real, server-backed <see cref="IClientsV2OnboardingApi"/>, delegating to the bootstrap's
/// gRPC clients. The read calls map any server error AND any unexpected exception to an ERROR variant
/// (re-throwing only OperationCanceledException), so a network fault on a re-read surfaces as an error.
/// </summary>
public sealed class ClientsV2BootstrapOnboardingApi : IClientsV2OnboardingApi
{
    private readonly ClientsV2ClientBootstrap _bootstrap;
    private readonly ICtLogger _logger;

    /// <summary>
    /// Creates the API over the bootstrap.
    /// </summary>
    /// <param name="bootstrap">The ClientsV2 bootstrap that owns the clients, session, and refresh.</param>
    /// <param name="logger">Shared logger for recording unexpected re-read failures (the errors still map to the
    /// repo's generic unknown-error text; this only records the exception).</param>
    /// <exception cref="ArgumentNullException"><paramref name="bootstrap"/> or <paramref name="logger"/> is null.</exception>
    public ClientsV2BootstrapOnboardingApi(ClientsV2ClientBootstrap bootstrap, ICtLogger logger)
    {
        ArgumentNullException.ThrowIfNull(bootstrap);
        ArgumentNullException.ThrowIfNull(logger);
        _bootstrap = bootstrap;
        _logger = logger;
    }

    /// <inheritdoc/>
    public async Task<Result<bool, string>> HasOrgAsync()
    {
        try
        {
            // The cancellation filter below rethrows OperationCanceledException, so callers can
            // still tell cancellation apart from a failure.
            Result<(bool HasOrg, MetaOrg Org), string> result = await _bootstrap.Server.GetMyMetaOrgAsync().ConfigureAwait(false);

            return result.IsError
                ? new Result<bool, string>(result.Error)
                : new Result<bool, string>(result.Value.HasOrg);
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (Exception exception)
        {
            _logger.LogError(exception, "org re-read failed", null, "clientsv2.init.onboarding.org.read.failed");
            // The caller gets only the generic unknown-error text; the exception detail goes only
            // to the log.
            return new Result<bool, string>(_bootstrap.Locales.Repo.UnknownError);
        }
    }

    /// <inheritdoc/>
    public async Task<Result<int, string>> CountPendingOrgInvitesAsync()
    {
        try
        {
            Result<IEnumerable<MetaOrgInvite>, string> result = await _bootstrap.Server.GetOrgInvitesAsync().ConfigureAwait(false);

            return result.IsError
                ? new Result<int, string>(result.Error)
                : new Result<int, string>(result.Value.Count());
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (Exception exception)
        {
            _logger.LogError(exception, "org invites read failed", null, "clientsv2.init.onboarding.invites.read.failed");
            return new Result<int, string>(_bootstrap.Locales.Repo.UnknownError);
        }
    }

    /// <inheritdoc/>
    public Task<Result<MetaOrg, string>> CreateOrgAsync()
        => _bootstrap.Server.CreateOrgAsync();

    /// <inheritdoc/>
    public async Task<VoidResult<string>> RefreshBearerAsync()
    {
        // The result is passed as a value, not thrown, so a failed refresh never raises the
        // NewBearer event.
        Result<Bearer, string> result = await _bootstrap.Auth.RefreshBearerAsync(true)
            .ConfigureAwait(false);

        if (result.IsError)
        {
            return new VoidResult<string>(result.Error);
        }

        // The event fires only after a successful refresh, so listeners never see an error bearer.
        _bootstrap.SharedEvents.NewBearer(result.Value);
        return VoidResult<string>.Success;
    }

    /// <inheritdoc/>
    public bool IsCurrentUserOrgAdmin() => ClientsV2RoleCheck.IsCurrentUserOrgAdmin(_bootstrap.Session);

    /// <inheritdoc/>
    public async Task<Result<int, string>> CountNamespacesAsync()
    {
        try
        {
            Result<List<Namespace>, string> result = await _bootstrap.Server.GetNamespacesAsync().ConfigureAwait(false);

            return result.IsError
                ? new Result<int, string>(result.Error)
                : new Result<int, string>(result.Value.Count);
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (Exception exception)
        {
            _logger.LogError(exception, "namespace re-read failed", null, "clientsv2.init.onboarding.namespace.read.failed");
            return new Result<int, string>(_bootstrap.Locales.Repo.UnknownError);
        }
    }

    /// <inheritdoc/>
    public async Task<Result<Namespace, string>> CreateAndSelectNamespaceAsync(string name)
    {
        // On error the session is left untouched, with no namespace added and no selection
        // changed.
        Result<Namespace, string> result = await _bootstrap.Server.CreateNamespaceAsync(name).ConfigureAwait(false);
        if (result.IsError)
        {
            return result;
        }

        // Add-then-select so the session's selected namespace is the newly created one.
        _bootstrap.Session.Data.Namespaces.Add(result.Value);
        _bootstrap.Session.Data.SelectedNamespace = result.Value;
        return result;
    }

    /// <inheritdoc/>
    public bool IsSelectedNamespaceInCurrentOrg()
    {
        // The selected namespace's MetaOrgId must equal the current org's Id.
        SessionDataService session = _bootstrap.Session.Data;
        Namespace? selectedNamespace = session.SelectedNamespace;
        if (selectedNamespace != null)
        {
            MetaOrg? currentOrg = session.Org;
            // An empty org Id is treated as no org, so a namespace whose MetaOrgId is also empty
            // never counts as a match.
            if (currentOrg != null && currentOrg.Id != Guid.Empty)
            {
                return selectedNamespace.MetaOrgId == currentOrg.Id;
            }
        }

        return false;
    }

    /// <inheritdoc/>
    public Guid? SelectedNamespaceId => _bootstrap.Session.Data.SelectedNamespace?.Id;

    /// <inheritdoc/>
    public string? SelectedNamespaceTimeZoneId => _bootstrap.Session.Data.SelectedNamespace?.TimeZoneId;

    /// <inheritdoc/>
    public Task<VoidResult<string>> SetSelectedNamespaceTimeZoneAsync(string ianaTimeZoneId)
        => _bootstrap.Server.SetNamespaceTimezoneAsync(ianaTimeZoneId);
}
