using System.Diagnostics.CodeAnalysis;
using System.Security;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using LorviZo.Helpers;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Init;

/// <summary>
/// Silently creates the missing prerequisites on a VelleRex server start: the organization, the
/// organization's first namespace and - when the host knows its zone - the namespace time zone.
/// Each step runs only when its manual page would otherwise trigger: an existing organization, an
/// existing namespace, a namespace that is already fully configured and a pending organization
/// invite all make the matching step a no-op. Every failure leaves the existing page untouched
/// (login redirect, onboarding page) so the manual flow stays the single fallback.
/// </summary>
[SuppressMessage(
    "Maintainability",
    "CA1515:Consider making public types internal",
    Justification = "The host assembly (ValnoNor.ClientsV2) constructs this type; internal would force an InternalsVisibleTo entry there breaking encapsulation.")]
public sealed class ClientsV2VelleRexAutoProvisioner
{
    /// <summary>
    /// IANA identifiers that mean UTC; these are never stored as a namespace time zone.
    /// </summary>
    private static readonly HashSet<string> UtcLikeIanaIds = new(StringComparer.OrdinalIgnoreCase)
    {
        "UTC",
        "UCT",
        "GMT",
        "Universal",
        "Zulu",
        "Greenwich",
    };

    /// <summary>Log event prefix shared by every auto-provision step.</summary>
    private const string EventPrefix = "clientsv2.init.vellerex.autoprovision";

    private readonly IClientsV2OnboardingApi _api;
    private readonly ClientsV2MelvotecMode _mode;
    private readonly ClientsV2NamespaceNameGenerator _nameGenerator;
    private readonly Func<string?> _resolveHostTimeZoneId;
    private readonly ICtLogger _logger;
    /// <summary>
    /// One gate serialises all three steps, so two concurrent starts cannot both see "no org" or
    /// "no namespace" and both create one.
    /// </summary>
    private readonly SemaphoreSlim _gate = new(1, 1);

    /// <summary>Creates the provisioner with its dependencies.</summary>
    /// <param name="resolveHostTimeZoneId">
    /// Host IANA time zone id resolver; defaults to <see cref="ResolveHostIanaTimeZoneId"/> (inject a fake in tests).
    /// </param>
    public ClientsV2VelleRexAutoProvisioner(
        IClientsV2OnboardingApi api,
        ClientsV2MelvotecMode mode,
        ICtLogger logger,
        ClientsV2NamespaceNameGenerator? nameGenerator = null,
        Func<string?>? resolveHostTimeZoneId = null)
    {
        ArgumentNullException.ThrowIfNull(api);
        ArgumentNullException.ThrowIfNull(mode);
        ArgumentNullException.ThrowIfNull(logger);
        _api = api;
        _mode = mode;
        _logger = logger;
        _nameGenerator = nameGenerator ?? new ClientsV2NamespaceNameGenerator();
        _resolveHostTimeZoneId = resolveHostTimeZoneId ?? ResolveHostIanaTimeZoneId;
    }

    /// <summary>True only for a VelleRex server start; every auto-provisioning rule is gated on this.</summary>
    public bool IsEnabled => _mode.IsVelleRexApp;

    /// <summary>
    /// Creates the organization the host admin owns when none exists, keeping any pending
    /// organization invite as the manual path so nothing in its consumer flow changes. Returns
    /// true when an organization exists afterwards; failures leave
    /// the onboarding page to render exactly as before.
    /// </summary>
    public async Task<bool> TryProvisionOrgAsync(CancellationToken cancellationToken)
    {
        if (!IsEnabled)
        {
            return false;
        }

        // Taken after the IsEnabled check, so a disabled provisioner never waits on the gate; a
        // cancelled wait throws before any API call.
        await _gate.WaitAsync(cancellationToken).ConfigureAwait(false);
        try
        {
            var hasOrg = await _api.HasOrgAsync().ConfigureAwait(false);
            if (hasOrg.IsError)
            {
                return Fallback("org", "orgReadError", hasOrg.Error!);
            }

            if (hasOrg.Value)
            {
                LogStep("org", "alreadyPresent");
                return true;
            }

            // Invites are only counted when no org exists; any positive count hands the step back
            // to the manual page.
            var pendingInvites = await _api.CountPendingOrgInvitesAsync().ConfigureAwait(false);
            if (pendingInvites.IsError)
            {
                return Fallback("org", "inviteLookupError", pendingInvites.Error!);
            }

            if (pendingInvites.Value > 0)
            {
                // Creating the org now would leave the invite behind as an unreachable organization,
                // since the onboarding page stops offering the invite once an org exists.
                var invitesPendingCount = pendingInvites.Value;
                _logger.LogDebugLazy(
                    static () => "vellerex auto-provision: pending invites, manual org step",
                    dataLazy: () => new Dictionary<string, object> { ["invites"] = invitesPendingCount },
                    eventName: $"{EventPrefix}.org.invitesPending");
                return false;
            }

            // A failed create is not trusted as final: the org is re-read so a concurrent creation
            // still counts as success.
            var created = await _api.CreateOrgAsync().ConfigureAwait(false);
            if (created.IsError)
            {
                // Another writer may have created the org between the check and the insert.
                var hasOrgAfter = await _api.HasOrgAsync().ConfigureAwait(false);
                if (hasOrgAfter.IsError || !hasOrgAfter.Value)
                {
                    return Fallback("org", "createError", created.Error!);
                }

                LogStep("org", "createErrorButOrgExists");
            }
            else
            {
                LogStep("org", "created");
            }

            // The new org id is baked into XA_authToken; a re-login mints a token carrying it.
            var refreshed = await _api.RefreshBearerAsync().ConfigureAwait(false);
            if (refreshed.IsError)
            {
                _logger.LogWarning(
                    "vellerex auto-provision: bearer refresh after org create failed",
                    data: new Dictionary<string, object> { ["error"] = refreshed.Error! },
                    eventName: $"{EventPrefix}.org.bearerRefreshError");
                return true;
            }

            LogStep("org", "bearerRefreshed");
            return true;
        }
        finally
        {
            _gate.Release();
        }
    }

    /// <summary>
    /// Creates and selects the first namespace for an organization with none, named by the
    /// namespace name generator. Returns whether a namespace exists afterwards and the id of the
    /// namespace this call created, if any.
    /// </summary>
    public async Task<ClientsV2VelleRexNamespaceProvision> TryProvisionNamespaceAsync(CancellationToken cancellationToken)
    {
        ClientsV2VelleRexNamespaceProvision notProvisioned = new(false, null);
        if (!IsEnabled)
        {
            return notProvisioned;
        }

        // Checked before taking the gate, so non-admins never contend for it or reach the
        // namespace count.
        if (!_api.IsCurrentUserOrgAdmin())
        {
            LogStep("namespace", "notOrgAdmin");
            return notProvisioned;
        }

        await _gate.WaitAsync(cancellationToken).ConfigureAwait(false);
        try
        {
            var count = await _api.CountNamespacesAsync().ConfigureAwait(false);
            if (count.IsError)
            {
                Fallback("namespace", "readError", count.Error!);
                return notProvisioned;
            }

            if (count.Value > 0)
            {
                // Idempotent: a later server start finds the namespace and hands back to the initializer.
                LogStep("namespace", "alreadyPresent");
                // CreatedNamespaceId stays null here so the time zone step never touches a
                // namespace this call did not create.
                return new ClientsV2VelleRexNamespaceProvision(true, null);
            }

            // The name is drawn only after the count shows zero, so an existing namespace never
            // consumes a generated name.
            var name = _nameGenerator.Next();
            var created = await _api.CreateAndSelectNamespaceAsync(name).ConfigureAwait(false);
            if (created.IsError)
            {
                Fallback("namespace", "createError", created.Error!);
                return notProvisioned;
            }

            LogStep("namespace", "created");
            // Only this id enables TryProvisionTimeZoneAsync later; passing null there disables
            // the time zone step.
            return new ClientsV2VelleRexNamespaceProvision(true, created.Value.Id);
        }
        finally
        {
            _gate.Release();
        }
    }

    /// <summary>
    /// Sets the host's IANA time zone on the auto-created namespace whose default time zone the
    /// bills subscription reported unset — the readiness state the manual time zone page waits on.
    /// Runs only when the reported-unset namespace is still the selected and auto-created one, and
    /// that its time zone is still unset, to avoid overwriting another client's or the user's
    /// choice.
    /// </summary>
    /// <param name="autoCreatedNamespaceId">Id of the namespace the auto-provisioner created; null disables the step.</param>
    /// <param name="lookupReportedUnset">
    /// True when the dated-bills subscription's CS_HasDefaultTimeZone lookup succeeded and reported
    /// the namespace time zone as unset; false on a lookup error or a set time zone.
    /// </param>
    internal async Task<bool> TryProvisionTimeZoneAsync(
        Guid? autoCreatedNamespaceId,
        bool lookupReportedUnset,
        CancellationToken cancellationToken)
    {
        if (!IsEnabled)
        {
            return false;
        }

        if (!lookupReportedUnset)
        {
            LogStep("timezone", "lookupError");
            return false;
        }

        // The cheap preconditions run without the gate; the ones the user can change are repeated
        // inside it.
        if (!IsAutoCreatedNamespaceSelected(autoCreatedNamespaceId))
        {
            LogStep("timezone", "notAutoCreatedNamespace");
            return false;
        }

        if (!string.IsNullOrWhiteSpace(_api.SelectedNamespaceTimeZoneId))
        {
            LogStep("timezone", "namespaceHasTimeZone");
            return false;
        }

        if (!_api.IsCurrentUserOrgAdmin())
        {
            LogStep("timezone", "notOrgAdmin");
            return false;
        }

        if (!_api.IsSelectedNamespaceInCurrentOrg())
        {
            LogStep("timezone", "namespaceNotInOrg");
            return false;
        }

        // The resolver runs outside the gate; its TzHelper lookup and host zone read need no
        // serialisation.
        var ianaId = _resolveHostTimeZoneId();
        if (string.IsNullOrWhiteSpace(ianaId))
        {
            LogStep("timezone", "hostUnresolvable");
            return false;
        }

        await _gate.WaitAsync(cancellationToken).ConfigureAwait(false);
        try
        {
            // Re-checked because the selection can move between the first preconditions and the call.
            if (!string.IsNullOrWhiteSpace(_api.SelectedNamespaceTimeZoneId))
            {
                LogStep("timezone", "alreadyPresent");
                return true;
            }

            if (!_api.IsSelectedNamespaceInCurrentOrg())
            {
                LogStep("timezone", "namespaceNotInOrg");
                return false;
            }

            if (!IsAutoCreatedNamespaceSelected(autoCreatedNamespaceId))
            {
                LogStep("timezone", "notAutoCreatedNamespace");
                return false;
            }

            // The set targets whatever namespace is selected, which is why selection and org
            // membership are re-checked immediately before it.
            var set = await _api.SetSelectedNamespaceTimeZoneAsync(ianaId).ConfigureAwait(false);
            if (set.IsError)
            {
                return Fallback("timezone", "setError", set.Error!);
            }

            _logger.LogDebugLazy(
                static () => "vellerex auto-provision: namespace time zone set from host",
                dataLazy: () => new Dictionary<string, object> { ["timeZoneId"] = ianaId },
                eventName: $"{EventPrefix}.timezone.set");
            return true;
        }
        finally
        {
            _gate.Release();
        }
    }

    /// <summary>
    /// Resolves the host's IANA time zone id, or null when the host zone has none, is a UTC
    /// alias or is not among the IANA zones the time zone selector offers. Windows zone ids are
    /// converted via TryConvertWindowsIdToIanaId.
    /// </summary>
    public static string? ResolveHostIanaTimeZoneId()
    {
        try
        {
            // Rebuilt on every call; only ids present in this list can be returned.
            HashSet<string> knownIanaIds = [.. TzHelper.GetIanaTimeZones().Select(static zone => zone.Id)];
            return ToAcceptedIanaId(TimeZoneInfo.Local, knownIanaIds);
        }
        catch (Exception ex) when (
            ex is TimeZoneNotFoundException or InvalidTimeZoneException or
            SecurityException or PlatformNotSupportedException)
        {
            // Only the listed host time zone exceptions map to null; any other exception
            // propagates to the caller.
            return null;
        }
    }

    /// <summary>
    /// Maps a host time zone to an IANA id the namespace time zone accepts, or null when the zone
    /// resolves to no IANA id or to one the selector list does not offer. Separated from
    /// <see cref="ResolveHostIanaTimeZoneId"/> so the per-OS resolution result is testable without OS mocks.
    /// </summary>
    public static string? ToAcceptedIanaId(TimeZoneInfo zone, IReadOnlySet<string> knownIanaIds)
    {
        ArgumentNullException.ThrowIfNull(zone);
        ArgumentNullException.ThrowIfNull(knownIanaIds);

        string ianaId;
        // On Linux and macOS the local zone usually carries an IANA id; on Windows it is a Windows
        // id that must be converted.
        if (zone.HasIanaId)
        {
            ianaId = zone.Id;
        }
        else if (!TimeZoneInfo.TryConvertWindowsIdToIanaId(zone.Id, out ianaId!))
        {
            return null;
        }

        // Example: "Etc/UTC" or "GMT" gives null, leaving the manual time zone page to ask, rather
        // than storing UTC.
        if (string.IsNullOrWhiteSpace(ianaId) || IsUtcLike(ianaId))
        {
            return null;
        }

        // A valid IANA id missing from the selector list, e.g. a legacy alias, gives null so the
        // stored value is always one the selector can show.
        return knownIanaIds.Contains(ianaId) ? ianaId : null;
    }

    /// <summary>
    /// True when the auto-created namespace is still the selected one — provisioning and the
    /// readiness subscription are deferred off the startup path and the user can switch the
    /// selected namespace before either runs. Always false when nothing was auto-created.
    /// </summary>
    private bool IsAutoCreatedNamespaceSelected(Guid? autoCreatedNamespaceId)
        => autoCreatedNamespaceId is { } id
            && id != Guid.Empty
            && _api.SelectedNamespaceId == id;

    /// <summary>
    /// True when an IANA id is a UTC alias or an Etc/* zone; such ids are never stored as a
    /// namespace time zone.
    /// </summary>
    private static bool IsUtcLike(string ianaId) =>
        UtcLikeIanaIds.Contains(ianaId) || ianaId.StartsWith("Etc/", StringComparison.OrdinalIgnoreCase);

    /// <summary>Logs a step fallback so silent auto-provision failures stay diagnosable, returning false.</summary>
    private bool Fallback(string step, string reason, string error)
    {
        _logger.LogWarning(
            $"vellerex auto-provision: {step} step falls back to its manual page",
            data: new Dictionary<string, object>
            {
                ["reason"] = reason,
                ["error"] = error,
            },
            eventName: $"{EventPrefix}.{step}.{reason}");
        // Always false so callers can return Fallback(...) directly as the step result.
        return false;
    }

    /// <summary>Logs a successful skip or completion of one auto-provision step.</summary>
    private void LogStep(string step, string outcome) => _logger.LogDebugLazy(
        $"vellerex auto-provision: {step} {outcome}",
        eventName: $"{EventPrefix}.{step}.{outcome}");
}

/// <summary>
/// Outcome of the namespace auto-provision step: whether a namespace exists and the id of the
/// namespace the step created, if any.
/// </summary>
public readonly record struct ClientsV2VelleRexNamespaceProvision(bool Provisioned, Guid? CreatedNamespaceId);
