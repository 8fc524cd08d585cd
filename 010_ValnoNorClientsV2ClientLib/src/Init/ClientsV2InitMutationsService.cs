/*
 * Handles the user actions on the onboarding screens and sends each one to the server or the
 * onboarding API. When a call fails, the action logs it, publishes an error toast and returns a
 * failed response. Most actions that succeed then run ClientsV2InitFlowService.RunInitAsync, so
 * their response carries the next route instead of a plain acknowledgement. The invite refresh and
 * the time zone list return data instead. Some actions also update the shared session data, such
 * as the new namespace or the subscription, before the check loop runs again.
 */
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Accounts;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.UiBridge;
using LorviZo.Helpers;
using LorviZo.Services;
using PelvaVo.Extensions;
using PelvaVo.Models;
using PelvaVo.Services;
using PelvaVo.Types;
using System.Text.Json;

namespace ValnoNor.ClientsV2.ClientLib.Init;

/// <summary>
/// Orchestrator init mutations; http-native port from VALNONOR V1 <c>InitComponent</c> user actions.
/// </summary>
public sealed class ClientsV2InitMutationsService
{
    private readonly ClientsV2ClientBootstrap _bootstrap;
    private readonly ClientsV2InitFlowService _initFlow;
    private readonly ClientsV2UiEventHub _hub;
    private readonly ICtLogger _logger;
    /// <summary>
    /// Built over the same bootstrap and used here for creating the org and for the bearer refresh
    /// that follows it.
    /// </summary>
    private readonly IClientsV2OnboardingApi _onboardingApi;

    public ClientsV2InitMutationsService(
        ClientsV2ClientBootstrap bootstrap,
        ClientsV2InitFlowService initFlow,
        ICtLogger logger)
    {
        _bootstrap = bootstrap;
        _initFlow = initFlow;
        _hub = bootstrap.Hub;
        _logger = logger;
        _onboardingApi = new ClientsV2BootstrapOnboardingApi(bootstrap, logger);
    }

    public async Task<BridgeInvokeResponse> CreateProfileAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        _bootstrap.EnsureInitialized();

        // GetProperty throws when the property is missing. A null payload gives empty names, which
        // fail the checks below.
        var firstName = payload?.GetProperty("firstName").GetString() ?? string.Empty;
        var lastName = payload?.GetProperty("lastName").GetString() ?? string.Empty;
        // Phone is optional. A missing property gives null, and a blank value is later stored as
        // null.
        var phone = payload?.TryGetProperty("phone", out var phoneEl) == true
            ? phoneEl.GetString()
            : null;

        var locales = _bootstrap.Locales.Repo;
        // Only the first failing check is reported, first name before last name. These checks
        // publish no toast.
        if (string.IsNullOrWhiteSpace(firstName))
            return Error(correlationId, locales.EnterFirstName);
        if (string.IsNullOrWhiteSpace(lastName))
            return Error(correlationId, locales.EnterLastName);

        // The new profile starts with no roles and uses the session's current language.
        var profile = new UserProfile
        {
            FirstName = firstName.Trim(),
            LastName = lastName.Trim(),
            ContactPhone = string.IsNullOrWhiteSpace(phone) ? null : phone.Trim(),
            Roles = new List<Guid>(),
            Language = _bootstrap.Session.Data.Language
        };

        var createResult = await _bootstrap.Server.CreateProfileAsync(profile).ConfigureAwait(false);
        if (createResult.IsError)
        {
            LogMutationError("createProfile", createResult.Error);
            PublishToast("error", createResult.Error);
            return Error(correlationId, createResult.Error);
        }

        _logger.LogDebug("profile created", eventName: "clientsv2.init.profile.create");

        // Built from the trimmed names. For example, " Ada " and "Lee" give "Ada Lee".
        var display = (firstName.Trim() + " " + lastName.Trim()).Trim();
        var email = _bootstrap.Session.User?.Email ?? string.Empty;
        // The account is saved only when auth holds a bearer. The email is empty when the session
        // has no user.
        if (_bootstrap.Auth.Bearer is { } bearer)
            _bootstrap.Accounts.SaveAccount(display, email, bearer);

        return await _initFlow.RunInitAsync(correlationId, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Writes directly to the account store, skipping profile creation and the check loop.
    /// </summary>
    internal void SaveCurrentAccountForTests(string displayName, string email, Bearer bearer) =>
        _bootstrap.Accounts.SaveAccount(displayName, email, bearer);

    public async Task<BridgeInvokeResponse> CreateMetaOrgAsync(string correlationId, CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        _bootstrap.EnsureInitialized();

        var createResult = await _onboardingApi.CreateOrgAsync().ConfigureAwait(false);
        if (createResult.IsError)
        {
            LogMutationError("createMetaOrg", createResult.Error);
            PublishToast("error", createResult.Error);
            return Error(correlationId, createResult.Error);
        }

        // The refresh runs after creation. If it fails, an error is returned even though the org
        // call already succeeded.
        var bearerResult = await _onboardingApi.RefreshBearerAsync().ConfigureAwait(false);
        if (bearerResult.IsError)
        {
            LogMutationError("refreshBearerAfterMetaOrg", bearerResult.Error);
            PublishToast("error", bearerResult.Error);
            return Error(correlationId, bearerResult.Error);
        }

        _logger.LogDebug("meta org created", eventName: "clientsv2.init.metaorg.create");
        return await _initFlow.RunInitAsync(correlationId, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Returns invite data and does not run the check loop.
    /// </summary>
    public async Task<BridgeInvokeResponse> RefreshMetaOrgInvitesAsync(
        string correlationId,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        _bootstrap.EnsureInitialized();

        var result = await _bootstrap.Server.GetOrgInvitesAsync().ConfigureAwait(false);
        if (result.IsError)
        {
            LogMutationError("refreshMetaOrgInvites", result.Error);
            PublishToast("error", result.Error);
            return Error(correlationId, result.Error);
        }

        var invitesList = new List<object>();
        // Org names are fetched one call per invite, in order. A failed name lookup does not fail
        // the whole call; the placeholder name is used instead.
        foreach (var inv in result.Value)
        {
            var orgNameResult = await _bootstrap.Server.GetOrgNameAsync(inv.OrgId).ConfigureAwait(false);
            var orgName = orgNameResult.IsSuccess ? orgNameResult.Value : "Unknown Organization";
            invitesList.Add(new
            {
                id = inv.Id,
                email = inv.Email,
                inviteMessage = inv.InviteMessage,
                orgId = inv.OrgId,
                orgName
            });
        }

        var payload = JsonSerializer.SerializeToElement(
            new
            {
                invites = invitesList,
                hasInvites = invitesList.Count > 0
            },
            ClientsV2BridgeJson.Options);

        return new BridgeInvokeResponse(correlationId, true, Payload: payload);
    }

    public async Task<BridgeInvokeResponse> AcceptMetaOrgInviteAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        _bootstrap.EnsureInitialized();

        // Text that is not a GUID returns an error without a toast or a server call. A missing
        // inviteId property throws.
        var idStr = payload?.GetProperty("inviteId").GetString() ?? string.Empty;
        if (!Guid.TryParse(idStr, out var inviteId))
            return Error(correlationId, "Invalid invitation ID.");

        var result = await _bootstrap.Server.AcceptOrgInviteAsync(inviteId).ConfigureAwait(false);
        if (result.IsError)
        {
            LogMutationError("acceptMetaOrgInvite", result.Error);
            PublishToast("error", result.Error);
            return Error(correlationId, result.Error);
        }

        _logger.LogDebug("meta org invite accepted", eventName: "clientsv2.init.metaorg.accept");
        return await _initFlow.RunInitAsync(correlationId, cancellationToken).ConfigureAwait(false);
    }

    public async Task<BridgeInvokeResponse> CreateNamespaceAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        _bootstrap.EnsureInitialized();

        // Trimmed before the checks, so the 32-character limit applies to the trimmed name. For
        // example, 33 characters after trimming returns MaxLengthOf(32).
        var name = (payload?.GetProperty("name").GetString() ?? string.Empty).Trim();
        var locales = _bootstrap.Locales.Repo;
        if (string.IsNullOrWhiteSpace(name))
            return Error(correlationId, locales.EnterNamespaceName);
        if (name.Length > 32)
            return Error(correlationId, locales.MaxLengthOf(32));

        var result = await _bootstrap.Server.CreateNamespaceAsync(name).ConfigureAwait(false);
        if (result.IsError)
        {
            LogMutationError("createNamespace", result.Error);
            PublishToast("error", result.Error);
            return Error(correlationId, result.Error);
        }

        // The new namespace is added to the session and selected before the check loop runs again.
        _bootstrap.Session.Data.Namespaces.Add(result.Value);
        _bootstrap.Session.Data.SelectedNamespace = result.Value;
        _logger.LogDebug("namespace created", eventName: "clientsv2.init.namespace.create");
        return await _initFlow.RunInitAsync(correlationId, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Despite its name, this runs synchronously and has no failure path. It lists every IANA zone
    /// and marks only the one matching the selected namespace's TimeZoneId.
    /// </summary>
    public BridgeInvokeResponse ListTimezonesAsync(string correlationId)
    {
        _bootstrap.EnsureInitialized();
        var currentId = _bootstrap.Session.Data.SelectedNamespace?.TimeZoneId;
        var options = TzHelper.GetIanaTimeZones()
            .Select(tz => new
            {
                id = tz.Id,
                display = $"{tz.Id}\n{tz.DisplayName}",
                selected = !string.IsNullOrEmpty(currentId) && tz.Id == currentId
            })
            .ToList();

        var payload = JsonSerializer.SerializeToElement(
            new { timezones = options, selectedTimeZoneId = currentId },
            ClientsV2BridgeJson.Options);

        _logger.LogDebug("timezone list", eventName: "clientsv2.init.timezone.list");
        return new BridgeInvokeResponse(correlationId, true, Payload: payload);
    }

    public async Task<BridgeInvokeResponse> SetTimezoneAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        _bootstrap.EnsureInitialized();

        // Whitespace-only ids are rejected, but a valid id is sent to the server untrimmed.
        var timezoneId = payload?.GetProperty("timezoneId").GetString() ?? string.Empty;
        if (string.IsNullOrWhiteSpace(timezoneId))
            return Error(correlationId, "Time zone is required.");

        var tzResult = await _bootstrap.Server.SetNamespaceTimezoneAsync(timezoneId).ConfigureAwait(false);
        if (tzResult.IsError)
        {
            LogMutationError("setTimezone", tzResult.Error);
            PublishToast("error", tzResult.Error);
            return Error(correlationId, tzResult.Error);
        }

        _logger.LogDebug("timezone set", eventName: "clientsv2.init.timezone.set");
        return await _initFlow.RunInitAsync(correlationId, cancellationToken).ConfigureAwait(false);
    }

    public async Task<BridgeInvokeResponse> ContinueSubscriptionAsync(
        string correlationId,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        _bootstrap.EnsureInitialized();

        // This failure is logged inline rather than through LogMutationError, so the log entry
        // also carries the error text and the bearer's org id.
        var subResult = await _bootstrap.Server.GetSubscriptionAsync().ConfigureAwait(false);
        if (subResult.IsError)
        {
            _logger.LogError(
                null, message: subResult.Error,
                eventName: "clientsv2.init.mutation.error",
                data: new Dictionary<string, object?>
                {
                    ["mutation"] = "continueSubscription",
                    ["error"] = subResult.Error,
                    ["orgId"] = _bootstrap.Session.Bearer?.OrgId
                });
            PublishToast("error", subResult.Error);
            return Error(correlationId, subResult.Error);
        }

        // The fetched subscription is stored in the session before the check loop runs again.
        _bootstrap.Session.Data.OrgSubscription = subResult.Value.Subscription;
        _logger.LogDebug("subscription checked", eventName: "clientsv2.init.subscription.select");
        return await _initFlow.RunInitAsync(correlationId, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// The error text is only the log message. The data holds just the action name.
    /// </summary>
    private void LogMutationError(string mutation, string error)
    {
        _logger.LogError(
            null, message: error,
            eventName: "clientsv2.init.mutation.error",
            data: new Dictionary<string, object?>
            {
                ["mutation"] = mutation
            });
    }

    /// <summary>
    /// Pushes a ui.toast message with the given level and text to the UI.
    /// </summary>
    private void PublishToast(string level, string message)
    {
        _hub.Publish(new BridgePushMessage(
            "ui.toast",
            Payload: JsonSerializer.SerializeToElement(
                new { level, message },
                ClientsV2BridgeJson.Options)));
    }

    /// <summary>
    /// Builds a failed response with the error text. It logs nothing and publishes no toast.
    /// </summary>
    private static BridgeInvokeResponse Error(string correlationId, string error) =>
        new(correlationId, false, Error: error);
}
