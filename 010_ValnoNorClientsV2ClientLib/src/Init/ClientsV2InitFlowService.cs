/*
 * Works out which onboarding screen a signed-in user needs next by checking, in a fixed order, the
 * session, the profile, the org, the bearer's org, the namespaces, the namespace time zone, the
 * subscription and the roles, and stopping at the first check that fails.
 * ResolveLoggedInSessionAsync turns that route into a phase and path without telling the UI.
 * RunInitAsync publishes the route on the hub and returns it with the try count. Both reset the
 * shared _initTries counter before running the loop. In VelleRex mode, a missing org, namespace or
 * time zone is first set up automatically and the checks then run again.
 */
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.UiBridge;
using LorviZo.Helpers;
using LorviZo.Services;
using PelvaVo.Extensions;
using PelvaVo.ResourceRepositories;
using PelvaVo.Types;
using PelvaVo.Models;
using System.Text.Json;

namespace ValnoNor.ClientsV2.ClientLib.Init;

/// <summary>
/// Orchestrator init loop; http-native port from VALNONOR V1 <c>InitComponent.OnInit</c>.
/// </summary>
public sealed class ClientsV2InitFlowService
{
    /// <summary>
    /// Upper bound for the check loop. When it is reached, RunInitAsync reports maxReached as true.
    /// </summary>
    private const int MaxInitTries = 3;
    /// <summary>
    /// Shared by the loop, LogRoute and the RunInitAsync payload. Every public entry point resets
    /// it to zero.
    /// </summary>
    private int _initTries;
    private readonly ClientsV2ClientBootstrap _bootstrap;
    private readonly ClientsV2UiEventHub _hub;
    private readonly ICtLogger _logger;
    /// <summary>
    /// Non-null only when the mode is the VelleRex app. When it is null, missing items always route
    /// to an onboarding screen and are never set up automatically.
    /// </summary>
    private readonly ClientsV2VelleRexAutoProvisioner? _autoProvisioner;

    public ClientsV2InitFlowService(ClientsV2ClientBootstrap bootstrap, ICtLogger logger, ClientsV2MelvotecMode? melvotecMode = null)
    {
        _bootstrap = bootstrap;
        _hub = bootstrap.Hub;
        _logger = logger;
        // A null argument falls back to ClientsV2MelvotecMode.Current, and only that mode's
        // IsVelleRexApp decides whether auto-provisioning exists.
        var mode = melvotecMode ?? ClientsV2MelvotecMode.Current;
        _autoProvisioner = mode.IsVelleRexApp
            ? new ClientsV2VelleRexAutoProvisioner(new ClientsV2BootstrapOnboardingApi(bootstrap, logger), mode, logger)
            : null;
    }

    /// <summary>
    /// Resolves the session phase ("app" or "init") and the Angular path of the orchestrator route for login/session navigation.
    /// Runs the v1 init loop without pushing the angular route to the webview, so the caller
    /// can navigate only after credentials echo has completed.
    /// </summary>
    public async Task<(string Phase, string Path)> ResolveLoggedInSessionAsync(CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        _bootstrap.EnsureInitialized();
        _initTries = 0;
        // The route is only resolved here. Unlike RunInitAsync, nothing is published to the hub.
        var route = await ResolveNextRouteAsync(cancellationToken).ConfigureAwait(false);
        return MapRouteToSession(route);
    }

    public async Task<BridgeInvokeResponse> RunInitAsync(string correlationId, CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        _bootstrap.EnsureInitialized();
        _logger.LogDebug("init orchestrator step", eventName: "clientsv2.init.step");
        _initTries = 0;
        var routeId = await ResolveNextRouteAsync(cancellationToken).ConfigureAwait(false);
        // The UI is told the route before the invoke response returns, and "home" also triggers a
        // session.changed push.
        PushRoute(routeId);

        var payload = JsonSerializer.SerializeToElement(
            new
            {
                routeId,
                tries = _initTries,
                maxReached = _initTries >= MaxInitTries
            },
            ClientsV2BridgeJson.Options);

        return new BridgeInvokeResponse(correlationId, true, Payload: payload);
    }

    /// <summary>
    /// Resets the counter and returns the spinner route id. It runs no checks and publishes
    /// nothing; the next RunInitAsync call does that.
    /// </summary>
    public BridgeInvokeResponse RetryInit(string correlationId)
    {
        _initTries = 0;
        var boot = new { routeId = "init-spinner" };
        var payload = JsonSerializer.SerializeToElement(boot, ClientsV2BridgeJson.Options);
        return new BridgeInvokeResponse(correlationId, true, Payload: payload);
    }

    /// <summary>
    /// Matches only when both strings are non-empty and equal under case-sensitive ordinal
    /// comparison. For example, ("X", "X") gives true, ("x", "X") gives false, and a null error
    /// gives false.
    /// </summary>
    internal static bool IsTimeZoneUnsetError(string? lookupError, string selectATimeZone) =>
        !string.IsNullOrEmpty(lookupError) &&
        !string.IsNullOrEmpty(selectATimeZone) &&
        string.Equals(lookupError, selectATimeZone, StringComparison.Ordinal);

    internal static void LogUnexpectedTimeZoneLookupError(ICtLogger logger, string? lookupError)
    {
        logger.LogInfo(
            "vellerex auto-provision: time zone lookup error is not the expected unset answer",
            eventName: "clientsv2.init.vellerex.autoprovision.timezone.lookupUnexpected",
            data: new Dictionary<string, object?> { ["error"] = lookupError });
    }

    /// <summary>
    /// Each iteration either returns a route id or, after a successful auto-provision, continues.
    /// The decrement before each continue keeps that retry from using up a try.
    /// </summary>
    private async Task<string> ResolveNextRouteAsync(CancellationToken cancellationToken)
    {
        var session = _bootstrap.Session;
        var server = _bootstrap.Server;
        EntityLocales locales = _bootstrap.Locales.Repo;
        // These flags are local, so each kind of auto-provisioning is attempted at most once per
        // resolve call, even though the loop repeats.
        var orgAutoTried = false;
        var namespaceAutoTried = false;
        var timeZoneAutoTried = false;
        // Set only when this call created the namespace, so the time zone step can target that new
        // namespace. Otherwise it stays null.
        Guid? autoCreatedNamespaceId = null;

        // When cancellation is observed or the try limit is reached, the loop falls through to the
        // "maxTries" network error route.
        while (_initTries < MaxInitTries && !cancellationToken.IsCancellationRequested)
        {
            _initTries++;

            var sessionResult = await session.GetAndCacheSessionInfo().ConfigureAwait(false);
            if (sessionResult.IsError)
                return LogRoute("networkError", "sessionError", isError: true);

            // A profile error routes to profile creation, not to a network error.
            if (sessionResult.Value.Profile.IsError)
                return LogRoute("profile", "profile");

            var orgInfo = sessionResult.Value.Org;
            if (orgInfo.IsError)
                return LogRoute("networkError", "orgError", isError: true);

            // Item1 of the org tuple being false means there is no org. Without a provisioner, or
            // after one failed attempt, the metaOrg screen is shown.
            if (!orgInfo.Value.Item1)
            {
                if (_autoProvisioner is not null && !orgAutoTried)
                {
                    orgAutoTried = true;
                    if (await _autoProvisioner.TryProvisionOrgAsync(cancellationToken).ConfigureAwait(false))
                    {
                        _initTries--;
                        continue;
                    }
                }

                return LogRoute("metaOrg", "metaOrg");
            }

            // A null bearer compares as not equal here, so the refresh only happens when a bearer
            // exists and carries an empty org id.
            if (session.Bearer?.OrgId == Guid.Empty)
            {
                var bearerResult = await _bootstrap.Auth.RefreshBearerAsync(refreshOrg: true).ConfigureAwait(false);
                if (bearerResult.IsError)
                    return LogRoute("networkError", "bearerRefreshError", isError: true);
                // The refreshed bearer is broadcast through SharedEvents before the namespace
                // check continues.
                _bootstrap.SharedEvents.NewBearer(bearerResult.Value);
            }

            var nsList = sessionResult.Value.Namespaces;
            if (nsList.IsError)
                return LogRoute("networkError", "namespaceListError", isError: true);

            // An empty namespace list is handled like a missing org: one auto-provision attempt,
            // then the namespace screen.
            if (nsList.Value.Count == 0)
            {
                if (_autoProvisioner is not null && !namespaceAutoTried)
                {
                    namespaceAutoTried = true;
                    var provision = await _autoProvisioner
                        .TryProvisionNamespaceAsync(cancellationToken)
                        .ConfigureAwait(false);
                    if (provision.Provisioned)
                    {
                        autoCreatedNamespaceId = provision.CreatedNamespaceId;
                        _initTries--;
                        continue;
                    }
                }

                return LogRoute("namespace", "namespace");
            }

            // The first namespace becomes the selected one. The time zone call below takes no
            // namespace argument.
            session.Data.SelectedNamespace = nsList.Value.First();
            var tzResult = await server.GetNamespaceTimezoneAsync().ConfigureAwait(false);
            if (tzResult.IsError)
            {
                if (_autoProvisioner is not null && !timeZoneAutoTried)
                {
                    timeZoneAutoTried = true;
                    // The error text is compared with the localized "select a time zone" string.
                    // Any other error is logged as unexpected, but provisioning is still
                    // attempted, with unset set to false.
                    var unset = IsTimeZoneUnsetError(tzResult.Error, locales.SelectATimeZone);
                    if (!unset)
                        LogUnexpectedTimeZoneLookupError(_logger, tzResult.Error);
                    if (await _autoProvisioner
                            .TryProvisionTimeZoneAsync(autoCreatedNamespaceId, unset, cancellationToken)
                            .ConfigureAwait(false))
                    {
                        _initTries--;
                        continue;
                    }
                }

                return LogRoute("timezone", "timezone");
            }

            // A failed subscription lookup is logged with the bearer's org id and routes to the
            // subscription screen.
            var subResult = await server.GetSubscriptionAsync().ConfigureAwait(false);
            if (subResult.IsError)
            {
                _logger.LogError(null, message: subResult.Error,
                                 eventName: "clientsv2.init.subscription.rpc.failed",
                                 data: new Dictionary<string, object?>
                                 {
                                     ["error"] = subResult.Error,
                                     ["orgId"] = session.Bearer?.OrgId
                                 });
                return LogRoute("subscription", "subscription");
            }

            // Org admins go straight to home without a role lookup.
            if (ClientsV2RoleCheck.IsCurrentUserOrgAdmin(session))
                return LogRoute("home", "home");

            // Only the error state of the role lookup is checked. Any successful result leads to
            // home.
            var rolesResult = await ClientsV2RoleCheck.HasAnyRoleAsync(server, session, locales).ConfigureAwait(false);
            if (rolesResult.IsError)
                return LogRoute("permissions", "permissions");

            return LogRoute("home", "home");
        }

        return LogRoute("networkError", "maxTries", isError: true);
    }

    /// <summary>
    /// Returns the route unchanged. Error routes are logged at error level and the rest at info,
    /// each under an event name built from the suffix.
    /// </summary>
    private string LogRoute(string route, string eventSuffix, bool isError = false)
    {
        var dict = new Dictionary<string, object?> { ["route"] = route, ["tries"] = _initTries };
        var eventName = $"clientsv2.init.route.{eventSuffix}";
        if (isError)
            _logger.LogError(null, $"init route {route}", eventName: eventName, data: dict);
        else
            _logger.LogInfo($"init route {route}", eventName: eventName, data: dict);
        return route;
    }

    public static (string Phase, string Path) MapRouteToSession(string routeId)
    {
        var path = MapRouteIdToAngularPath(routeId);
        // Only "home" gives phase "app". For example, "timezone" maps to ("init",
        // "/onboarding/timezone").
        var mode = routeId == "home" ? "app" : "init";
        return (mode, path);
    }

    /// <summary>
    /// Any unlisted id, such as "init-spinner" from RetryInit, maps to the spinner path.
    /// </summary>
    private static string MapRouteIdToAngularPath(string routeId) =>
        routeId switch
        {
            "profile" => "/onboarding/profile",
            "metaOrg" => "/onboarding/meta-org",
            "namespace" => "/onboarding/namespace",
            "timezone" => "/onboarding/timezone",
            "subscription" => "/onboarding/subscription",
            "networkError" => "/onboarding/network-error",
            "permissions" => "/onboarding/permissions",
            "home" => "/app",
            _ => "/onboarding/init-spinner"
        };

    private void PushRoute(string routeId)
    {
        var path = MapRouteIdToAngularPath(routeId);
        _hub.Publish(new BridgePushMessage(
            "init.route",
            Payload: JsonSerializer.SerializeToElement(
                new { routeId, path },
                ClientsV2BridgeJson.Options)));

        // Only the home route also announces an authenticated app session.
        if (routeId == "home")
        {
            _hub.Publish(new BridgePushMessage(
                "session.changed",
                Payload: JsonSerializer.SerializeToElement(
                    new { mode = "app", path, authenticated = true },
                    ClientsV2BridgeJson.Options)));
        }
    }
}
