/*
 * Answers the settings screen's bridge calls. Most public methods first call EnsureInitialized on
 * the bootstrap, then read a JSON payload, call the server through the bootstrap, and wrap the
 * outcome with Ok, which serializes an anonymous object to JSON, or with Fail, which carries an
 * error text. Some setters also patch the cached session org or namespace once the server accepts
 * a change, so later snapshot reads such as HubContext see the new value. Subscription
 * payment-status polling goes through an injected payment gateway and clock, and it shares
 * lock-guarded throttle state across BeginPaymentStatusRefresh, CompletePaymentStatusRefresh and
 * NotePaymentLinkPresent. URL opening goes through an IUrlLauncher, and debug-log exports register
 * temporary copies in a path handle registry.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Credits;
using ValnoNor.ClientsV2.ClientLib.Einvoicing;
using ValnoNor.ClientsV2.ClientLib.Launch;
using ValnoNor.ClientsV2.ClientLib.Native;
using ValnoNor.ClientsV2.UiBridge;
using PelvaVo.Models;
using PelvaVo.Services;
using PelvaVo.ResourceRepositories;
using PelvaVo.Types;
using LorviZo.Models;
using PelvaVo.Data;
using LorviZo.Helpers;
using LorviZo.Services;
using PelvaVo.StaticLib;

namespace ValnoNor.ClientsV2.ClientLib.Settings;

/// <summary>
/// The payment-status throttle fields live on the instance, so polls share one throttle only when
/// they go through the same service instance.
/// </summary>
public sealed class ClientsV2SettingsService
{
    private readonly ClientsV2ClientBootstrap _bootstrap;
    private readonly ClientsV2UiEventHub _hub;
    private readonly IUrlLauncher _urlLauncher;
    /// <summary>
    /// May be null. Checkout, in-app purchase and store-management calls then pass a null platform
    /// or null capabilities to ClientsV2IapOrgAttach, and their logs record null platform and OS
    /// family.
    /// </summary>
    private readonly HostCapabilitiesDto? _hostCapabilities;
    private readonly ClientsV2NativePathHandleRegistry _pathHandles;
    private readonly IClientsV2SubscriptionPaymentGateway _paymentGateway;
    /// <summary>
    /// Read only by the payment-status throttle. Audit dates, QR expiry and other time reads in
    /// this class use DateTime.UtcNow directly.
    /// </summary>
    private readonly Func<DateTime> _utcNow;
    /// <summary>
    /// The minimum gap between gateway cache refreshes started by status polls. If the last
    /// successful refresh was at t=0s, a poll at t=40s is throttled because 40 &lt; 50. A poll at
    /// t=50s may refresh because 50 is not below 50.
    /// </summary>
    private static readonly TimeSpan PaymentStatusRefreshInterval = TimeSpan.FromSeconds(50);
    /// <summary>
    /// Guards _lastRefreshUtc, _paymentLinkWasPresent and _paymentStatusRefreshInFlight. Every read
    /// and write of these three fields happens inside a lock on this object.
    /// </summary>
    private readonly object _paymentStatusGate = new();
    /// <summary>
    /// Starts at DateTime.MinValue, so on the first poll the elapsed time is far above the interval
    /// and the check passes. Only a successful refresh moves it forward.
    /// </summary>
    private DateTime _lastRefreshUtc = DateTime.MinValue;
    /// <summary>
    /// Set when a status poll finds a launchable link. While it is set, BeginPaymentStatusRefresh
    /// skips the interval check, so the next poll without a link can refresh at once. Only a
    /// successful refresh clears it.
    /// </summary>
    private bool _paymentLinkWasPresent;
    /// <summary>
    /// True while one refresh is running. Any poll that arrives during that time is answered
    /// "throttled" instead of starting a second refresh.
    /// </summary>
    private bool _paymentStatusRefreshInFlight;

    /// <summary>
    /// Builds the server-backed payment gateway from the bootstrap and uses the system clock, then
    /// passes everything to the internal constructor.
    /// </summary>
    public ClientsV2SettingsService(
        ClientsV2ClientBootstrap bootstrap,
        IUrlLauncher? urlLauncher = null,
        ClientsV2UiEventHub? hub = null,
        HostCapabilitiesDto? hostCapabilities = null,
        ClientsV2NativePathHandleRegistry? pathHandles = null)
        : this(bootstrap, new ClientsV2ServerSubscriptionPaymentGateway(bootstrap), () => DateTime.UtcNow,
            urlLauncher, hub, hostCapabilities, pathHandles)
    {
    }

    /// <summary>
    /// Takes the gateway and the clock explicitly. Each optional dependency has a fallback: the
    /// bootstrap's hub, a new ClientsV2HostUrlLauncher, and a new path handle registry.
    /// </summary>
    internal ClientsV2SettingsService(
        ClientsV2ClientBootstrap bootstrap,
        IClientsV2SubscriptionPaymentGateway paymentGateway,
        Func<DateTime> utcNow,
        IUrlLauncher? urlLauncher = null,
        ClientsV2UiEventHub? hub = null,
        HostCapabilitiesDto? hostCapabilities = null,
        ClientsV2NativePathHandleRegistry? pathHandles = null)
    {
        _bootstrap = bootstrap;
        _paymentGateway = paymentGateway;
        _utcNow = utcNow;
        _hub = hub ?? bootstrap.Hub;
        _urlLauncher = urlLauncher ?? new ClientsV2HostUrlLauncher();
        _hostCapabilities = hostCapabilities;
        // When no registry is passed, each service gets its own. Handles returned by
        // ExportDebugLogs then exist only in this instance's registry.
        _pathHandles = pathHandles ?? new ClientsV2NativePathHandleRegistry();
    }

    /// <summary>
    /// Returns a snapshot of the cached session with no server call. If the org or namespace is
    /// missing, the fields come back as empty strings, a zero tax rate and TaxIncludedInProduct,
    /// not as a failure.
    /// </summary>
    public BridgeInvokeResponse HubContext(string? correlationId)
    {
        _bootstrap.EnsureInitialized();
        var org = _bootstrap.Session.Data.Org;
        var ns = _bootstrap.Session.Data.SelectedNamespace;
        // billIdPrefixIsDefault is true when the org has no stored prefix (null, empty or
        // whitespace). The shown prefix is whatever BillIdPrefixManager.Resolve returns for the
        // org id and the stored value.
        return Ok(correlationId, new
        {
            orgId = org?.Id.ToString(),
            orgDisplayName = org?.FriendlyName ?? string.Empty,
            namespaceDisplayName = ns?.DisplayName ?? string.Empty,
            namespaceDefaultTaxRate = ns?.DefaultTaxRate ?? 0m,
            namespaceDefaultTaxScheme = (ns?.DefaultTaxScheme ?? TaxScheme.TaxIncludedInProduct).ToString(),
            namespaceTimeZoneId = ns?.TimeZoneId ?? string.Empty,
            billIdPrefix = BillIdPrefixManager.Resolve(org?.Id ?? Guid.Empty, org?.BillIdPrefix),
            billIdPrefixIsDefault = string.IsNullOrWhiteSpace(org?.BillIdPrefix)
        });
    }

    public BridgeInvokeResponse ListTimezones(string? correlationId)
    {
        _bootstrap.EnsureInitialized();
        var currentId = _bootstrap.Session.Data.SelectedNamespace?.TimeZoneId;
        // Each label is the zone id and its display name joined by a newline, so the id sits on
        // the first line. isSelected uses an exact, case-sensitive id match and is false for every
        // zone when no current id is set.
        var items = TzHelper.GetIanaTimeZones()
            .Select(tz => new
            {
                value = tz.Id,
                label = tz.Id + "\n" + tz.DisplayName,
                isSelected = !string.IsNullOrEmpty(currentId) && tz.Id == currentId
            })
            .ToList();
        // selectedTimezoneId is null when no namespace is selected or the namespace has no zone
        // set.
        return Ok(correlationId, new { timezones = items, selectedTimezoneId = currentId });
    }

    public async Task<BridgeInvokeResponse> SetTimezoneAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        // GetProperty throws when the payload object has no timezoneId, so that case never reaches
        // Fail. A null payload, a JSON null value or a blank string become empty and are rejected
        // on the next line.
        var timezoneId = payload?.GetProperty("timezoneId").GetString() ?? string.Empty;
        if (string.IsNullOrWhiteSpace(timezoneId)) return Fail(correlationId, "Time zone is required.");
        var result = await _bootstrap.Server.SetNamespaceTimezoneAsync(timezoneId).ConfigureAwait(false);
        if (result.IsError) return Fail(correlationId, result.Error);
        // The cache is patched only after the server accepts the zone, so HubContext and
        // ListTimezones show it without a reload. With no selected namespace the server change
        // still applies and only the cache update is skipped.
        if (_bootstrap.Session.Data.SelectedNamespace != null)
            _bootstrap.Session.Data.SelectedNamespace.TimeZoneId = timezoneId;
        return Ok(correlationId, new { timezoneSaved = true, timezoneId });
    }

    public async Task<BridgeInvokeResponse> SetDefaultTaxAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        // taxRate must be a JSON number that fits in a decimal. A missing payload, a non-object
        // payload or a missing property all give the same "required" error.
        if (payload is null || payload.Value.ValueKind != JsonValueKind.Object ||
            !payload.Value.TryGetProperty("taxRate", out var rateElement) ||
            !rateElement.TryGetDecimal(out var taxRate))
            return Fail(correlationId, "taxRate is required.");
        // Zero is accepted and negatives are rejected. No upper bound is checked here, so for
        // example 150 passes through to the server.
        if (taxRate < 0m) return Fail(correlationId, _bootstrap.Locales.Repo.MinimumRateIsX(0m));
        // A missing or unknown scheme name does not fail the call. It is saved as
        // TaxScheme.TaxIncludedInProduct.
        var scheme = payload.Value.TryGetProperty("taxScheme", out var schemeProp) && schemeProp.ValueKind == JsonValueKind.String
            && Enum.TryParse<TaxScheme>(schemeProp.GetString(), out var parsed) ? parsed : TaxScheme.TaxIncludedInProduct;
        // The scheme is saved before the rate. If the scheme save succeeds and the rate save then
        // fails, the server keeps the new scheme, the cached namespace keeps both old values, and
        // the caller sees Fail.
        var schemeResult = await _bootstrap.Server.SetNamespaceDefaultTaxScheme(scheme).ConfigureAwait(false);
        if (schemeResult.IsError) return Fail(correlationId, schemeResult.Error);
        var result = await _bootstrap.Server.SetNamespaceDefaultTaxRateAsync(taxRate).ConfigureAwait(false);
        if (result.IsError) return Fail(correlationId, result.Error);
        // Both cached values change together, and only after both server calls succeed.
        if (_bootstrap.Session.Data.SelectedNamespace != null)
        {
            _bootstrap.Session.Data.SelectedNamespace.DefaultTaxRate = taxRate;
            _bootstrap.Session.Data.SelectedNamespace.DefaultTaxScheme = scheme;
        }
        return Ok(correlationId, new { taxSaved = true, taxRate, taxScheme = scheme.ToString() });
    }

    public async Task<BridgeInvokeResponse> SetBillIdPrefixAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        if (payload is null || payload.Value.ValueKind != JsonValueKind.Object ||
            !payload.Value.TryGetProperty("billIdPrefix", out var prefixElement))
            return Fail(correlationId, "billIdPrefix is required.");

        // Any non-string value, such as a JSON null or a number, is sent as null. A null, like a
        // blank string, counts as asking for the default prefix.
        var requested = prefixElement.ValueKind == JsonValueKind.String ? prefixElement.GetString() : null;
        var result = await _bootstrap.Server.SetOrgBillIdPrefixAsync(requested).ConfigureAwait(false);
        if (result.IsError) return Fail(correlationId, result.Error);
        // A blank request is cached as null, which makes HubContext report billIdPrefixIsDefault.
        // Otherwise the cache stores the value the server returned, not the raw request.
        if (_bootstrap.Session.Data.Org != null)
            _bootstrap.Session.Data.Org.BillIdPrefix = string.IsNullOrWhiteSpace(requested) ? null : result.Value;
        // isDefault is worked out from the request, while billIdPrefix echoes the server's result.
        // So a blank request still returns whatever prefix the server sent back.
        return Ok(correlationId, new { billIdPrefixSaved = true, billIdPrefix = result.Value, isDefault = string.IsNullOrWhiteSpace(requested) });
    }

    public async Task<BridgeInvokeResponse> GetAccountDeletionRequestAsync(string? correlationId, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        var result = await _bootstrap.Server.GetAccountDeletionRequestAsync().ConfigureAwait(false);
        if (result.IsError) return Fail(correlationId, result.Error);
        // Item1 is the pending flag. Item2 is an optional request time, sent as an ISO string
        // through ToIsoUtc, or null when absent.
        return Ok(correlationId, new
        {
            pending = result.Value.Item1,
            requestedAtUtc = result.Value.Item2 is { } requestedAt ? ToIsoUtc(requestedAt) : null
        });
    }

    public async Task<BridgeInvokeResponse> CreateAccountDeletionRequestAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        // platform is optional. It becomes null unless the payload is an object holding a string
        // platform.
        var platform = payload is { ValueKind: JsonValueKind.Object } doc &&
                       doc.TryGetProperty("platform", out var platformElement) &&
                       platformElement.ValueKind == JsonValueKind.String
            ? platformElement.GetString()
            : null;
        var result = await _bootstrap.Server.CreateAccountDeletionRequestAsync(platform).ConfigureAwait(false);
        if (result.IsError) return Fail(correlationId, result.Error);
        return Ok(correlationId, new
        {
            pending = result.Value.Item1,
            requestedAtUtc = result.Value.Item2 is { } requestedAt ? ToIsoUtc(requestedAt) : null
        });
    }

    /// <summary>
    /// An Unspecified time is relabelled as UTC without shifting, and a Local time is converted. A
    /// time of 10:00 with Unspecified kind becomes "...T10:00:00.0000000Z", because the "O" format
    /// adds Z for UTC kind.
    /// </summary>
    private static string ToIsoUtc(DateTime value) =>
        (value.Kind == DateTimeKind.Unspecified ? DateTime.SpecifyKind(value, DateTimeKind.Utc) : value.ToUniversalTime())
        .ToString("O", CultureInfo.InvariantCulture);

    /// <summary>
    /// The member list, invites and admin ids come from GetOrgMembersAsync. Profile names come from
    /// a second call whose failure is ignored, and then the members simply fall back to their own
    /// names.
    /// </summary>
    public async Task<BridgeInvokeResponse> LoadMembersAsync(string? correlationId, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        var result = await _bootstrap.Server.GetOrgMembersAsync().ConfigureAwait(false);
        var resp = result;
        if (resp.IsError) return Fail(correlationId, resp.Error);

        // Keyed by user id. If a user appears twice, the later profile's name wins because the
        // indexer overwrites.
        var fullNameByUserId = new Dictionary<Guid, string>();
        var profilesResult = await _bootstrap.Server.GetProfilesAndUsers().ConfigureAwait(false);
        if (!profilesResult.IsError)
        {
            foreach (var (user, profile) in profilesResult.Value)
            {
                // Null first or last names concatenate as empty strings. First "Ana" with no last
                // name gives "Ana". When both are empty the result is blank and the user is left
                // out of the map.
                var full = (profile.FirstName + " " + profile.LastName).Trim();
                if (!string.IsNullOrWhiteSpace(full))
                    fullNameByUserId[user.Id] = full;
            }
        }

        return Ok(correlationId, new
        {
            members = resp.Value.Item1.Select(u =>
            {
                // Display name order: profile full name, then the user's trimmed FullName, then
                // Email, then Username. For example, with no profile, a null FullName and a blank
                // Email, displayName is the Username.
                var full = fullNameByUserId.TryGetValue(u.Id, out var profileFullName)
                    ? profileFullName
                    : (u.FullName?.Trim() ?? string.Empty);
                var display = !string.IsNullOrWhiteSpace(full) ? full
                    : string.IsNullOrWhiteSpace(u.Email) ? u.Username : u.Email;
                // isAccountAdmin is true when the member's id is in the third element of the
                // members result.
                return new
                {
                    userId = u.Id.ToString(),
                    displayName = display,
                    username = u.Username,
                    fullName = full,
                    email = u.Email,
                    isAccountAdmin = resp.Value.Item3.Contains(u.Id)
                };
            }).ToList(),
            invites = resp.Value.Item2.Select(i => new
            {
                inviteId = i.Id.ToString(),
                email = i.Email,
                date = i.Date.ToString("O")
            }).ToList()
        });
    }

    public async Task<BridgeInvokeResponse> InviteMemberAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        if (payload is not { ValueKind: JsonValueKind.Object } el)
            return Fail(correlationId, "Invalid payload.");
        // Both fields are trimmed before use. A missing or non-string message is sent as an empty
        // string.
        var email = (ReadString(el, "email") ?? string.Empty).Trim();
        var message = (ReadString(el, "message") ?? string.Empty).Trim();
        // Only a blank address is rejected here, and no format check is made. The EmailInvalid
        // text is reused for the empty case.
        if (string.IsNullOrWhiteSpace(email))
            return Fail(correlationId, _bootstrap.Locales.Repo.EmailInvalid);
        var result = await _bootstrap.Server.SendOrgInviteAsync(email, message).ConfigureAwait(false);
        if (result.IsError) return Fail(correlationId, result.Error);
        return Ok(correlationId, new { invited = true });
    }

    public async Task<BridgeInvokeResponse> RemoveMemberAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        if (payload is not { ValueKind: JsonValueKind.Object } el)
            return Fail(correlationId, "Invalid payload.");
        // userId must be a string holding a GUID. A missing value, a number or a malformed string
        // all give "Invalid user id."
        if (!Guid.TryParse(ReadString(el, "userId") ?? string.Empty, out var userId))
            return Fail(correlationId, "Invalid user id.");
        var result = await _bootstrap.Server.RemoveOrgMemberAsync(userId).ConfigureAwait(false);
        if (result.IsError) return Fail(correlationId, result.Error);
        return Ok(correlationId, new { removed = true });
    }

    public async Task<BridgeInvokeResponse> LoadPaymentMethodsAsync(string? correlationId, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        var result = await _bootstrap.Server.GetPaymentMethodsAsync().ConfigureAwait(false);
        if (result.IsError) return Fail(correlationId, result.Error);
        return Ok(correlationId, new
        {
            paymentMethods = result.Value.Select(m => new
            {
                methodId = m.Id.ToString(),
                displayName = m.DisplayName,
                providerLabel = FormatPaymentProvider(m.Provider),
                isPreferred = m.Preferred,
                supportsOffSession = m.Capabilities.SupportsOffSession
            }).ToList()
        });
    }

    public async Task<BridgeInvokeResponse> SetPreferredPaymentMethodAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        if (payload is not { ValueKind: JsonValueKind.Object } el)
            return Fail(correlationId, "Payload required.");
        if (!Guid.TryParse(ReadString(el, "methodId") ?? string.Empty, out var methodId))
            return Fail(correlationId, "Invalid payment method id.");
        var result = await _bootstrap.Server.SetPreferredPaymentMethodAsync(methodId).ConfigureAwait(false);
        if (result.IsError) return Fail(correlationId, result.Error);
        // The returned methodId is the one the server reports, not the one read from the payload.
        return Ok(correlationId, new { preferredSet = true, methodId = result.Value.ToString() });
    }

    public async Task<BridgeInvokeResponse> RemovePaymentMethodAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        if (payload is not { ValueKind: JsonValueKind.Object } el)
            return Fail(correlationId, "Payload required.");
        if (!Guid.TryParse(ReadString(el, "methodId") ?? string.Empty, out var methodId))
            return Fail(correlationId, "Invalid payment method id.");
        // RemoveStripePaymentMethodAsync is called whatever the method's provider is. The response
        // echoes the requested id.
        var result = await _bootstrap.Server.RemoveStripePaymentMethodAsync(methodId).ConfigureAwait(false);
        if (result.IsError) return Fail(correlationId, result.Error);
        return Ok(correlationId, new { removed = true, methodId = methodId.ToString() });
    }

    /// <summary>
    /// Flow: validate the friendly name, pick success and cancel URLs, ask the server for a
    /// checkout URL, open it through the launcher, and report how it was opened. The method is
    /// later recorded by CompleteAddStripePaymentMethodAsync using the returned session id.
    /// </summary>
    public async Task<BridgeInvokeResponse> BeginAddStripePaymentMethodAsync(string? correlationId, JsonElement? payload, string? hostViaTag, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        if (payload is not { ValueKind: JsonValueKind.Object } el)
            return Fail(correlationId, "Payload required.");
        var friendlyName = (ReadString(el, "friendlyName") ?? string.Empty).Trim();
        if (string.IsNullOrWhiteSpace(friendlyName))
            return Fail(correlationId, _bootstrap.Locales.Repo.EnterName);

        // The host tag decides between native return URLs and web-origin return URLs, and it is
        // passed to ResolveAppType and to the launcher as well.
        var isNative = ClientsV2HostUrlLauncher.UsesNativeOsBrowser(hostViaTag);
        var successUrl = ReadString(el, "successUrl");
        var cancelUrl = ReadString(el, "cancelUrl");
        // Caller URLs are used only when both are present. If either one is blank, both are
        // rebuilt, so a successUrl sent on its own is thrown away.
        if (string.IsNullOrWhiteSpace(successUrl) || string.IsNullOrWhiteSpace(cancelUrl))
        {
            if (isNative)
            {
                successUrl = ClientsV2StripePaymentMethodUrls.BuildNativeSuccessUrl(friendlyName);
                cancelUrl = ClientsV2StripePaymentMethodUrls.BuildNativeCancelUrl();
            }
            else
            {
                // In the web case the origin is taken from the payload by
                // ClientsV2StripePaymentMethodUrls.GetWebOrigin, and the friendly name goes into
                // the success URL.
                var origin = ClientsV2StripePaymentMethodUrls.GetWebOrigin(payload);
                successUrl = ClientsV2StripePaymentMethodUrls.BuildWasmSuccessUrl(origin, friendlyName);
                cancelUrl = ClientsV2StripePaymentMethodUrls.BuildWasmCancelUrl(origin);
            }
        }

        var appType = ClientsV2StripePaymentMethodUrls.ResolveAppType(hostViaTag);
        // The null-forgiving operators rely on the block above: both URLs are either non-blank
        // from the caller or built by the helpers.
        var result = await _bootstrap.Server.AddStripePaymentMethodAsync(appType, successUrl!, cancelUrl!, friendlyName).ConfigureAwait(false);
        if (result.IsError) return Fail(correlationId, result.Error);
        var stripeUrl = result.Value.Url;
        // The launcher receives the caller's token, unlike the server call above, which takes
        // none.
        var launch = await _urlLauncher.LaunchAsync(stripeUrl, hostViaTag, cancellationToken).ConfigureAwait(false);
        return Ok(correlationId, BuildLaunchPayload(stripeUrl, launch));
    }

    /// <summary>
    /// Turns a launch result into the shape the UI reads. The top-level url is the requested one,
    /// and launch.url is what the launcher reported.
    /// </summary>
    internal static object BuildLaunchPayload(string url, UrlLaunchResult launch)
    {
        // OpenExternal and ExternalLaunched both map to "external", and any action not listed
        // falls back to "navigate".
        var action = launch.Action switch
        {
            UrlLaunchAction.Navigate => "navigate",
            UrlLaunchAction.ExternalLaunched => "external",
            UrlLaunchAction.OpenExternal => "external",
            _ => "navigate"
        };
        // launched is true only for ExternalLaunched. So OpenExternal gives action "external" with
        // launched false.
        return new { url, launch = new { action, url = launch.Url, launched = launch.Action == UrlLaunchAction.ExternalLaunched } };
    }

    public async Task<BridgeInvokeResponse> CompleteAddStripePaymentMethodAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        if (payload is not { ValueKind: JsonValueKind.Object } el)
            return Fail(correlationId, "Payload required.");
        var sessionId = ReadString(el, "sessionId") ?? string.Empty;
        var friendlyName = (ReadString(el, "friendlyName") ?? string.Empty).Trim();
        if (string.IsNullOrWhiteSpace(sessionId) || string.IsNullOrWhiteSpace(friendlyName))
            return Fail(correlationId, "sessionId and friendlyName are required.");
        // The provider is fixed to StripeGateway. sessionId and friendlyName must both be
        // non-blank, and the name is trimmed first.
        var result = await _bootstrap.Server.CreateOrgPaymentMethodAsync(sessionId, PaymentProvider.StripeGateway, friendlyName).ConfigureAwait(false);
        if (result.IsError) return Fail(correlationId, result.Error);
        return Ok(correlationId, new { methodId = result.Value.Id.ToString(), displayName = result.Value.DisplayName, provider = result.Value.Provider.ToString() });
    }

    public async Task<BridgeInvokeResponse> LoadTerminalsAsync(string? correlationId, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        // Terminals are listed with their hidden flag passed through as is, and no filtering
        // happens here.
        var result = await _bootstrap.Server.GetPaymentTerminalsAsync(null).ConfigureAwait(false);
        if (result.IsError) return Fail(correlationId, result.Error);
        return Ok(correlationId, new
        {
            terminals = result.Value.Select(t => new
            {
                terminalId = t.Id.ToString(),
                friendlyName = t.FriendlyName,
                providerTerminalId = t.ProviderTerminalId,
                terminalType = t.TerminalType.ToString(),
                hidden = t.Hidden
            }).ToList()
        });
    }

    /// <summary>
    /// Makes three server calls in order: subscription with pricing, a cache refresh, and the
    /// pending invoice URL. Only the first can fail the call. The refresh replaces the subscription
    /// record only, while seat price and quantities stay from the first read.
    /// </summary>
    public async Task<BridgeInvokeResponse> LoadSubscriptionAsync(string? correlationId, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        var result = await _bootstrap.Server.GetSubscriptionAsync().ConfigureAwait(false);
        if (result.IsError) return Fail(correlationId, result.Error);
        var (subscription, seatPrice, activeUsers, intervalSeatCost, intervalVariant, monthlySeatQuantity, intervalSeatQuantity) = result.Value;

        var refreshed = await _bootstrap.Server.RefreshSubscriptionStripeCacheAsync().ConfigureAwait(false);
        if (refreshed.IsError == false) subscription = refreshed.Value;
        string? paymentLink = null;
        var linkResult = await _bootstrap.Server.GetSubscriptionPendingInvoiceUrl().ConfigureAwait(false);
        // A failed link read leaves paymentLink null. Unlike the status poll, this link is not
        // checked for launchability.
        if (linkResult.IsError == false) paymentLink = linkResult.Value;
        // seatPrice is split by ClientsV2SubscriptionTaxMapper.SplitInclusive, and both parts are
        // sent next to the unsplit price.
        var (licenseCost, extraSeatCost) = ClientsV2SubscriptionTaxMapper.SplitInclusive(seatPrice);
        // hasSubscription and isLifetime both test for the Licensed tier, so they always hold the
        // same value.
        return Ok(correlationId, new
        {
            tier = subscription.Tier.ToString(),
            seats = subscription.Seats,
            seatPrice,
            licenseCost,
            extraSeatCost,
            activeUsers,
            hasError = subscription.HasError,
            stripeError = subscription.StripeError ?? string.Empty,
            isLifetime = subscription.Tier == SubscriptionTier.Licensed,
            hasSubscription = subscription.Tier == SubscriptionTier.Licensed,
            orgPaymentMethodId = subscription.OrgPaymentMethodId?.ToString(),
            paymentLink,
            intervalSeatCost,
            intervalVariant = intervalVariant.HasValue ? (int?)intervalVariant.Value : null,
            monthlySeatQuantity,
            intervalSeatQuantity
        });
    }

    public async Task<BridgeInvokeResponse> LoadStripeSeatPricesAsync(string? correlationId, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        var result = await _bootstrap.Server.GetStripeSeatPricesAsync().ConfigureAwait(false);
        if (result.IsError)
        {
            // The lazy delegates build the message and data only if the logger asks for them. The
            // debug code goes to the log, while the caller gets only the error text.
            _bootstrap.Logger.LogDebugLazy(
                () => "Stripe seat catalog quotes were not returned",
                eventName: "clientsv2.settings.subscription.prices.failed",
                dataLazy: () => new Dictionary<string, object?>
                {
                    ["error"] = result.Error,
                    ["debugCode"] = result.DebugCode
                });
            return Fail(correlationId, result.Error);
        }

        return Ok(correlationId, new
        {
            variants = result.Value.Select(quote =>
            {
                // Each quote's unit amount is split the same way as in LoadSubscriptionAsync.
                // Amounts are sent as strings formatted with Formats.DecimalFormat, and variant is
                // sent as its integer value.
                var (licenseCost, extraSeatCost) = ClientsV2SubscriptionTaxMapper.SplitInclusive(quote.UnitAmount);
                return new
                {
                    variant = (int)quote.Variant,
                    amount = quote.UnitAmount.ToString(Formats.DecimalFormat),
                    licenseCost = licenseCost.ToString(Formats.DecimalFormat),
                    extraSeatCost = extraSeatCost.ToString(Formats.DecimalFormat),
                    currency = quote.Currency,
                    interval = quote.Interval,
                    intervalCount = quote.IntervalCount
                };
            }).ToList()
        });
    }

    /// <summary>
    /// The platform check runs before EnsureInitialized, so a host without checkout support is
    /// refused without touching the session. The later steps run in order, and any failure stops
    /// the call. This means a seat change can fail after the subscription update has already been
    /// applied.
    /// </summary>
    public async Task<BridgeInvokeResponse> SaveSubscriptionAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        if (!ClientsV2IapOrgAttach.AllowsStripeCheckout(_hostCapabilities?.UiPlatform))
            return Fail(correlationId, PaymentSystemNotSupportedMessage());
        _bootstrap.EnsureInitialized();
        if (payload is not { ValueKind: JsonValueKind.Object } el)
            return Fail(correlationId, "Payload required.");
        // acceptedToS must be the JSON literal true. A string "true" or the number 1 is refused.
        if (!el.TryGetProperty("acceptedToS", out var tosElement) || tosElement.ValueKind != JsonValueKind.True)
            return Fail(correlationId, _bootstrap.Locales.Repo.YouNeedToAcceptToS);
        if (!el.TryGetProperty("paymentMethodId", out var pmElement) || pmElement.ValueKind != JsonValueKind.String ||
            !Guid.TryParse(pmElement.GetString(), out var methodId))
            return Fail(correlationId, _bootstrap.Locales.Repo.PaymentMethodRequired);
        // When absent, extraSeats is 0. A number that is fractional or outside the Int32 range
        // also gives 0, which skips the seat change.
        var extraSeats = el.TryGetProperty("extraSeats", out var es) && es.TryGetInt32(out var v) ? v : 0;

        // The method list is fetched again so that the id must belong to the org and use
        // StripeGateway or PayPal. Other providers get PaymentMethodUnsupported.
        var methodsResult = await _bootstrap.Server.GetPaymentMethodsAsync().ConfigureAwait(false);
        if (methodsResult.IsError) return Fail(correlationId, methodsResult.Error);
        var selected = methodsResult.Value.FirstOrDefault(m => m.Id == methodId);
        if (selected is null) return Fail(correlationId, _bootstrap.Locales.Repo.PaymentMethodRequired);
        if (selected.Provider != PaymentProvider.StripeGateway && selected.Provider != PaymentProvider.PayPal) return Fail(correlationId, _bootstrap.Locales.Repo.PaymentMethodUnsupported);

        var subResult = await _bootstrap.Server.GetSubscriptionAsync().ConfigureAwait(false);
        if (subResult.IsError) return Fail(correlationId, subResult.Error);
        var subscription = subResult.Value.Item1;
        var activeUsers = subResult.Value.Item3;
        // The price choice and the seat count are sent only when the tier is None or no provider
        // is recorded. Otherwise null goes for both, and any stripeSeatVariant in the payload is
        // ignored.
        var canEditPriceElection = subscription.Tier == SubscriptionTier.None
                                   || subscription.PaymentProvider is null or PaymentProvider.Null;
        var selectedVariant = canEditPriceElection ? ReadStripeSeatVariant(el) : null;
        var updateSubscriptionResult = await _bootstrap.Server
            .StartOrUpdateSubscriptionAsync(methodId, canEditPriceElection ? activeUsers : null, stripeSeatVariant: selectedVariant).ConfigureAwait(false);
        if (updateSubscriptionResult.IsError) return Fail(correlationId, updateSubscriptionResult.Error);

        // This step runs after the subscription update. extraSeats of -2 calls
        // RemoveSubscriptionSeatsAsync(2), and 3 calls AddSubscriptionSeatsAsync(3).
        if (extraSeats > 0)
        {
            var addSeatsResult = await _bootstrap.Server.AddSubscriptionSeatsAsync(extraSeats).ConfigureAwait(false);
            if (addSeatsResult.IsError) return Fail(correlationId, addSeatsResult.Error);
        }
        else if (extraSeats < 0)
        {
            var removeSeatsResult = await _bootstrap.Server.RemoveSubscriptionSeatsAsync(-extraSeats).ConfigureAwait(false);
            if (removeSeatsResult.IsError) return Fail(correlationId, removeSeatsResult.Error);
        }

        // This link goes through the gateway and is filtered for launchability. A read failure
        // yields no link instead of failing the save that has already gone through.
        var pendingLink = await ReadLaunchablePendingLinkAsync(AppUrlResolver.HttpRpcApiUrl).ConfigureAwait(false);
        var paymentLink = pendingLink.IsError ? null : pendingLink.Value;
        // licensed starts from the read taken before the update. A fresh read replaces it when
        // that read succeeds, and otherwise the earlier value is kept.
        var licensed = subscription.Tier == SubscriptionTier.Licensed;
        var latestSubscription = await _bootstrap.Server.GetSubscriptionAsync().ConfigureAwait(false);
        if (!latestSubscription.IsError) licensed = latestSubscription.Value.Item1.Tier == SubscriptionTier.Licensed;
        return Ok(correlationId, new
        {
            saved = true,
            paymentLink,
            paymentState = ClientsV2SubscriptionPaymentLink.ResolveState(licensed, paymentLink)
        });
    }

    public async Task<BridgeInvokeResponse> GetSubscriptionPaymentStatusAsync(string? correlationId, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        // The public entry point adds the initialization and cancellation checks, then fixes the
        // API base URL to AppUrlResolver.HttpRpcApiUrl for the launchability test.
        return await GetSubscriptionPaymentStatusCoreAsync(correlationId, AppUrlResolver.HttpRpcApiUrl)
            .ConfigureAwait(false);
    }

    /// <summary>
    /// Works out the payment state with a fixed order of checks, each of which can end the call. A
    /// Paid tier in the database means "active". A provider that is missing or not ValnoNor means
    /// "pending", since no link or cache applies to it. A launchable pending link resolves the
    /// state from that link. Otherwise a throttled cache refresh decides. Only the subscription
    /// read and the link read can return Fail. The source tag passed to PaymentStatusOk records
    /// which branch answered.
    /// </summary>
    internal async Task<BridgeInvokeResponse> GetSubscriptionPaymentStatusCoreAsync(
        string? correlationId, string apiBaseUrl)
    {
        // Reads through the injected gateway, not through bootstrap.Server, so the gateway alone
        // decides what this poll sees.
        var subResult = await _paymentGateway.GetSubscriptionAsync().ConfigureAwait(false);
        if (subResult.IsError)
        {
            _bootstrap.Logger.LogDebugLazy(
                () => "Subscription payment status could not read the subscription",
                eventName: "clientsv2.settings.subscription.paymentStatus.failed",
                dataLazy: () => new Dictionary<string, object?>
                {
                    ["correlationId"] = correlationId,
                    ["debugCode"] = subResult.DebugCode
                });
            return Fail(correlationId, subResult.Error);
        }

        var subscription = subResult.Value;
        if (subscription.Tier == SubscriptionTier.Licensed)
            return PaymentStatusOk(correlationId, "active", null, "db");
        if (!subscription.PaymentProvider.HasValue ||
            subscription.PaymentProvider.Value != PaymentProvider.StripeGateway)
            return PaymentStatusOk(correlationId, "pending", null, "nonStripe");

        // Here a link read error fails the poll. SaveSubscriptionAsync treats the same error as no
        // link.
        var linkRead = await ReadLaunchablePendingLinkAsync(apiBaseUrl).ConfigureAwait(false);
        if (linkRead.IsError)
        {
            _bootstrap.Logger.LogDebugLazy(
                () => "Subscription payment status could not read the pending payment link",
                eventName: "clientsv2.settings.subscription.paymentStatus.linkRead.failed",
                dataLazy: () => new Dictionary<string, object?>
                {
                    ["correlationId"] = correlationId,
                    ["debugCode"] = linkRead.DebugCode
                });
            return Fail(correlationId, linkRead.Error);
        }

        var paymentLink = linkRead.Value;
        if (paymentLink != null)
        {
            // Recording the link lets the first later poll without a link refresh at once instead
            // of waiting out the interval.
            NotePaymentLinkPresent();
            return PaymentStatusOk(correlationId,
                ClientsV2SubscriptionPaymentLink.ResolveState(false, paymentLink), paymentLink, "link");
        }

        // Reached only with no launchable link for a pending ValnoNor-provider subscription.
        // Concurrent or too-frequent polls answer "pending" without contacting the gateway.
        if (!BeginPaymentStatusRefresh(_utcNow()))
            return PaymentStatusOk(correlationId, "pending", null, "throttled");

        // Both flags start false, so an exception thrown by the refresh reaches the finally as a
        // failed refresh and then propagates to the caller.
        var refreshSucceeded = false;
        var licensed = false;
        try
        {
            var refresh = await _paymentGateway.RefreshStripeCacheAsync().ConfigureAwait(false);
            refreshSucceeded = !refresh.IsError;
            licensed = refreshSucceeded && refresh.Value.Tier == SubscriptionTier.Licensed;
        }
        finally
        {
            // The finally clears the in-flight flag on every exit. Without it, one exception would
            // leave every later poll answering "throttled".
            CompletePaymentStatusRefresh(refreshSucceeded, _utcNow());
        }

        // A failed refresh leaves _lastRefreshUtc unchanged. If there has never been a success,
        // the next poll retries at once. If the last success was 20s ago, polls stay throttled
        // until 50s have passed.
        if (!refreshSucceeded)
            return PaymentStatusOk(correlationId, "pending", null, "refreshFailed");

        return PaymentStatusOk(correlationId,
            ClientsV2SubscriptionPaymentLink.ResolveState(licensed, null), null, "refresh");
    }

    public async Task<BridgeInvokeResponse> OpenSubscriptionPaymentLinkAsync(string? correlationId, string? hostViaTag, CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        // Like SaveSubscriptionAsync, the platform check comes before EnsureInitialized. The link
        // is read from bootstrap.Server and not from the payment gateway.
        if (!ClientsV2IapOrgAttach.AllowsStripeCheckout(_hostCapabilities?.UiPlatform))
            return Fail(correlationId, PaymentSystemNotSupportedMessage());
        _bootstrap.EnsureInitialized();
        var linkResult = await _bootstrap.Server.GetSubscriptionPendingInvoiceUrl().ConfigureAwait(false);
        if (linkResult.IsError)
        {
            _bootstrap.Logger.LogDebugLazy(
                () => "Subscription payment link could not be read",
                eventName: "clientsv2.settings.subscription.paymentLink.open.failed",
                dataLazy: () => new Dictionary<string, object?>
                {
                    ["correlationId"] = correlationId,
                    ["debugCode"] = linkResult.DebugCode
                });
            return Fail(correlationId, linkResult.Error);
        }

        return await LaunchPaymentLinkAsync(correlationId, linkResult.Value, AppUrlResolver.HttpRpcApiUrl, hostViaTag, cancellationToken)
            .ConfigureAwait(false);
    }

    internal async Task<BridgeInvokeResponse> LaunchPaymentLinkAsync(
        string? correlationId, string? link, string apiBaseUrl, string? hostViaTag, CancellationToken cancellationToken)
    {
        // A null link and a link that fails IsLaunchable against the API base URL get the same
        // generic PaymentFailed text. The log records only whether a link existed, not the link
        // itself.
        if (link is null || !ClientsV2SubscriptionPaymentLink.IsLaunchable(link, apiBaseUrl))
        {
            _bootstrap.Logger.LogDebugLazy(
                () => "Subscription payment link was missing or not launchable",
                eventName: "clientsv2.settings.subscription.paymentLink.open.rejected",
                dataLazy: () => new Dictionary<string, object?>
                {
                    ["correlationId"] = correlationId,
                    ["hasLink"] = link is not null
                });
            // Locales is null-checked here, so an English fallback is used when no locale
            // repository is set.
            return Fail(correlationId, _bootstrap.Locales?.Repo.PaymentFailed ?? "Payment failed.");
        }

        var launch = await _urlLauncher.LaunchAsync(link, hostViaTag, cancellationToken).ConfigureAwait(false);
        _bootstrap.Logger.LogDebugLazy(
            () => "Opened subscription payment link",
            eventName: "clientsv2.settings.subscription.paymentLink.open.ok",
            dataLazy: () => new Dictionary<string, object?>
            {
                ["correlationId"] = correlationId,
                ["action"] = launch.Action.ToString()
            });
        return Ok(correlationId, BuildLaunchPayload(link, launch));
    }

    /// <summary>
    /// Worked trace: with the flag already in flight, the result is false. With the last success at
    /// t=0s and no link seen, a poll at t=20s gets false because 20 &lt; 50. If a link was noted at
    /// t=10s, the same poll at t=20s gets true. Returning true claims the in-flight slot, and the
    /// caller must then call CompletePaymentStatusRefresh.
    /// </summary>
    internal bool BeginPaymentStatusRefresh(DateTime nowUtc)
    {
        lock (_paymentStatusGate)
        {
            if (_paymentStatusRefreshInFlight) return false;
            if (!_paymentLinkWasPresent && nowUtc - _lastRefreshUtc < PaymentStatusRefreshInterval) return false;
            _paymentStatusRefreshInFlight = true;
            return true;
        }
    }

    /// <summary>
    /// Always releases the in-flight slot. Only a success stamps the time and clears the link flag,
    /// so failures never push the next allowed refresh further back.
    /// </summary>
    internal void CompletePaymentStatusRefresh(bool succeeded, DateTime nowUtc)
    {
        lock (_paymentStatusGate)
        {
            _paymentStatusRefreshInFlight = false;
            if (succeeded) { _lastRefreshUtc = nowUtc; _paymentLinkWasPresent = false; }
        }
    }

    internal void NotePaymentLinkPresent()
    {
        lock (_paymentStatusGate) _paymentLinkWasPresent = true;
    }

    /// <summary>
    /// Gateway errors are passed on unchanged. A link that is not launchable becomes a null value,
    /// so callers treat it exactly like having no link.
    /// </summary>
    private async Task<Result<string?, string>> ReadLaunchablePendingLinkAsync(string? apiBaseUrl)
    {
        var linkResult = await _paymentGateway.GetPendingInvoiceUrlAsync().ConfigureAwait(false);
        if (linkResult.IsError) return linkResult;
        return Result<string?, string>.AsValue(
            ClientsV2SubscriptionPaymentLink.IsLaunchable(linkResult.Value, apiBaseUrl) ? linkResult.Value : null);
    }

    /// <summary>
    /// The source tag is written only to the debug log. The response carries just the state and the
    /// link.
    /// </summary>
    private BridgeInvokeResponse PaymentStatusOk(
        string? correlationId, string state, string? paymentLink, string source)
    {
        _bootstrap.Logger.LogDebugLazy(
            () => "Subscription payment status resolved",
            eventName: "clientsv2.settings.subscription.paymentStatus.ok",
            dataLazy: () => new Dictionary<string, object?>
            {
                ["correlationId"] = correlationId,
                ["state"] = state,
                ["source"] = source,
                ["hasLink"] = paymentLink is not null
            });
        return Ok(correlationId, new { paymentState = state, paymentLink });
    }

    /// <summary>
    /// Makes no server call and does not call EnsureInitialized. The product id and provider come
    /// only from the host capabilities, and purchaseRequired is the constant true.
    /// </summary>
    public BridgeInvokeResponse BeginIapSubscribe(string? correlationId)
    {
        var mapping = ClientsV2IapOrgAttach.TryResolve(_hostCapabilities);
        if (mapping == null) return Fail(correlationId, PaymentSystemNotSupportedMessage());
        return Ok(correlationId, new
        {
            productId = mapping.Value.ProductId,
            provider = mapping.Value.Provider.ToString(),
            purchaseRequired = true
        });
    }

    public async Task<BridgeInvokeResponse> OpenStoreSubscriptionManagementAsync(string? correlationId, string? hostViaTag, CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        var mapping = ClientsV2IapOrgAttach.TryResolve(_hostCapabilities);
        // Build is called even when mapping is null, so its result is checked together with the
        // mapping. Either one missing gives the unsupported-payment message.
        var url = ClientsV2IapStoreManageUrl.Build(mapping);
        if (!mapping.HasValue || url == null)
        {
            _bootstrap.Logger.LogDebugLazy(
                () => "Store subscription management is not available on this host",
                eventName: "clientsv2.settings.subscription.manageStore.failed",
                dataLazy: () => new Dictionary<string, object?>
                {
                    ["correlationId"] = correlationId,
                    ["uiPlatform"] = _hostCapabilities?.UiPlatform.ToString(),
                    ["osFamily"] = _hostCapabilities?.OsFamily.ToString()
                });
            return Fail(correlationId, PaymentSystemNotSupportedMessage());
        }

        _bootstrap.Logger.LogDebugLazy(
            () => "Opening store subscription management",
            eventName: "clientsv2.settings.subscription.manageStore.start",
            dataLazy: () => new Dictionary<string, object?>
            {
                ["correlationId"] = correlationId,
                ["provider"] = mapping.Value.Provider.ToString(),
                ["productId"] = mapping.Value.ProductId
            });
        var launch = await _urlLauncher.LaunchAsync(url, hostViaTag, cancellationToken).ConfigureAwait(false);
        // Only ExternalLaunched counts as launched. Navigate and OpenExternal both report false,
        // and the URL is returned in every case.
        var launched = launch.Action == UrlLaunchAction.ExternalLaunched;
        _bootstrap.Logger.LogDebugLazy(
            () => "Opened store subscription management",
            eventName: "clientsv2.settings.subscription.manageStore.ok",
            dataLazy: () => new Dictionary<string, object?>
            {
                ["correlationId"] = correlationId,
                ["launched"] = launched,
                ["action"] = launch.Action.ToString()
            });
        return Ok(correlationId, new
        {
            url,
            launched
        });
    }

    public async Task<BridgeInvokeResponse> CancelSubscriptionAsync(string? correlationId, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        var result = await _bootstrap.Server.CancelSubscriptionAsync().ConfigureAwait(false);
        if (result.IsError) return Fail(correlationId, result.Error);
        return Ok(correlationId, new { canceled = true });
    }

    public async Task<BridgeInvokeResponse> LoadStripeStatusAsync(string? correlationId, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        var result = await _bootstrap.Server.CheckStripeConnectOnboardingStatusAsync().ConfigureAwait(false);
        if (result.IsError) return Fail(correlationId, result.Error);
        return Ok(correlationId, new { status = result.Value.ToString() });
    }

    public async Task<BridgeInvokeResponse> BeginStripeOnboardingAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        // Both URLs come from the caller and are required, and GetString expects string values. No
        // defaults are built here, unlike the payment-method flow.
        var refreshUrl = payload?.TryGetProperty("refreshUrl", out var ru) == true ? ru.GetString() : null;
        var returnUrl = payload?.TryGetProperty("returnUrl", out var rt) == true ? rt.GetString() : null;
        if (string.IsNullOrWhiteSpace(refreshUrl) || string.IsNullOrWhiteSpace(returnUrl))
            return Fail(correlationId, "refreshUrl and returnUrl are required.");

        var statusResult = await _bootstrap.Server.CheckStripeConnectOnboardingStatusAsync().ConfigureAwait(false);
        if (statusResult.IsError) return Fail(correlationId, statusResult.Error);
        // A Connect account is created only when the status says one is needed. Onboarding then
        // begins with the caller's URLs, and the response carries the onboarding URL.
        if (statusResult.Value == StripeOnboardStatus.NeedCreateAccount)
        {
            var createResult = await _bootstrap.Server.CreateStripeConnectAccountAsync().ConfigureAwait(false);
            if (createResult.IsError) return Fail(correlationId, createResult.Error);
        }

        var result = await _bootstrap.Server.BeginStripeConnectOnboardingAsync(refreshUrl, returnUrl).ConfigureAwait(false);
        if (result.IsError) return Fail(correlationId, result.Error);
        return Ok(correlationId, new { onboardingUrl = result.Value });
    }

    public async Task<BridgeInvokeResponse> SetStripeApiKeyAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        // The key is forwarded to the server as given, and the response reports only saved=true
        // without echoing it.
        var apiKey = payload?.TryGetProperty("apiKey", out var p) == true ? p.GetString() : null;
        if (string.IsNullOrWhiteSpace(apiKey)) return Fail(correlationId, "apiKey is required.");
        var result = await _bootstrap.Server.SetOrgStripeApiKeyAsync(apiKey).ConfigureAwait(false);
        if (result.IsError) return Fail(correlationId, result.Error);
        return Ok(correlationId, new { saved = true });
    }

    public async Task<BridgeInvokeResponse> LoadLegalInfoAsync(string? correlationId, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        // The allowed-country list is read before any server call, so it is present in both the
        // empty payload and the mapped payload.
        var allowedCountries = AllowedCountryConfiguration.EnabledCountriesList;
        var result = await _bootstrap.Server.GetMetaOrgLegalInformationAsync().ConfigureAwait(false);
        // A failed legal read still returns Ok, with an empty form built by
        // CreateEmptyLegalPayload, so the UI gets blank fields with the allowed countries.
        if (result.IsError) return Ok(correlationId, CreateEmptyLegalPayload(allowedCountries));

        string? vatStatus = null;
        // VAT status is loaded only for countries that ShouldLoadOrgPdpInfo accepts. If that load
        // fails, it is logged and vatStatus goes out as an empty string without failing the call.
        if (ClientsV2EInvoicingComplianceMapper.ShouldLoadOrgPdpInfo(result.Value.RegistrationCountry))
        {
            var pdpResult = await _bootstrap.Server.GetOrgPdpInfoAsync().ConfigureAwait(false);
            if (pdpResult.IsError)
                _bootstrap.Logger.LogDebugLazy(
                    () => "Legal info PDP VAT status load failed; continuing without vatStatus",
                    eventName: "clientsv2.settings.legal.pdp_info.failed",
                    dataLazy: () => new Dictionary<string, object?>
                    {
                        ["ok"] = false,
                        ["error"] = pdpResult.Error
                    });
            else
                vatStatus = pdpResult.Value.VatStatus;
        }

        return Ok(correlationId, MapLegalPayload(result.Value, allowedCountries, vatStatus));
    }

    public async Task<BridgeInvokeResponse> LoadCountrySubentitiesAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        if (payload is not { ValueKind: JsonValueKind.Object } el)
            return Fail(correlationId, "Payload required.");
        // A missing or non-string countryCode is sent to the server as an empty string.
        var countryCode = ReadString(el, "countryCode") ?? string.Empty;
        var result = await _bootstrap.Server.GetCountrySubentitiesAsync(countryCode).ConfigureAwait(false);
        if (result.IsError) return Fail(correlationId, result.Error);
        return Ok(correlationId, new { subentities = result.Value });
    }

    /// <summary>
    /// Makes no server call and runs synchronously despite its name. It only rewrites the
    /// registration number for a country change through
    /// ClientsV2LegalRegistrationNumber.ApplyCountryChange.
    /// </summary>
    public BridgeInvokeResponse ApplyLegalRegistrationCountryAsync(string? correlationId, JsonElement? payload)
    {
        _bootstrap.EnsureInitialized();
        if (payload is not { ValueKind: JsonValueKind.Object } el)
            return Fail(correlationId, "Payload required.");
        var registrationCountry = ReadString(el, "registrationCountry");
        var registrationNumber = ReadString(el, "registrationNumber");
        return Ok(correlationId, new
        {
            registrationNumber = ClientsV2LegalRegistrationNumber.ApplyCountryChange(registrationCountry, registrationNumber)
        });
    }

    public async Task<BridgeInvokeResponse> SaveLegalInfoAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        if (payload is not { ValueKind: JsonValueKind.Object } el)
            return Fail(correlationId, "Payload required.");

        var orgName = ReadString(el, "orgName");
        var registrationCountry = ReadString(el, "registrationCountry");
        // Every value is normalized before validation, so the required-field checks below test the
        // resolved registration number, not the raw text. The siren field feeds
        // ResolveRegistrationNumber.
        var vatStatus = ClientsV2EInvoicingComplianceMapper.NormalizeVatStatus(ReadString(el, "vatStatus"));
        var registrationNumber = ClientsV2LegalRegistrationNumber.ResolveRegistrationNumber(
            registrationCountry,
            ReadString(el, "registrationNumber"),
            ReadString(el, "siren"));
        var vatNumber = ClientsV2LegalRegistrationNumber.ResolveVatNumber(ReadString(el, "vatNumber"));
        var siret = ClientsV2LegalRegistrationNumber.ResolvePrimarySiret(registrationCountry, ReadString(el, "siret"));

        if (string.IsNullOrWhiteSpace(orgName))
            return Fail(correlationId, _bootstrap.Locales.Repo.FormFieldXRequired(_bootstrap.Locales.Repo.PromptOrgName));
        // A registration number that is only a country prefix counts as missing. The checks run in
        // this order: org name, registration number, country, and the first one that fails sets
        // the message.
        if (string.IsNullOrWhiteSpace(registrationNumber) || ClientsV2LegalRegistrationNumber.IsBarePrefix(registrationNumber))
            return Fail(correlationId, _bootstrap.Locales.Repo.FormFieldXRequired(_bootstrap.Locales.Repo.PromptCompanyReg));
        if (string.IsNullOrWhiteSpace(registrationCountry))
            return Fail(correlationId, _bootstrap.Locales.Repo.FormFieldXRequired(_bootstrap.Locales.Repo.PromptCompanyCountry));

        // Read-modify-write: the stored record is loaded so fields the form does not send, such as
        // InformationVerified and other addresses, survive the save. If the read fails, a fresh
        // record is built from the form.
        var existing = await _bootstrap.Server.GetMetaOrgLegalInformationAsync().ConfigureAwait(false);
        var info = existing.IsError
            ? new MetaOrgLegalInformation
            {
                MetaOrgId = _bootstrap.Session.Data.Org?.Id ?? Guid.Empty,
                OrgType = OrgType.Unspecified,
                OrgName = orgName,
                RegistrationNumber = registrationNumber,
                RegistrationCountry = registrationCountry,
                VatNumber = vatNumber,
                Siret = siret,
                Addresses = new List<CustomerAddress>()
            }
            : existing.Value!;

        // These assignments matter for an existing record. For a freshly built one they repeat the
        // values already set.
        info.OrgName = orgName;
        info.RegistrationNumber = registrationNumber;
        info.RegistrationCountry = registrationCountry;
        info.VatNumber = vatNumber;
        info.Siret = siret;

        // orgType changes only when a valid enum name is sent, and Enum.TryParse also accepts
        // numeric strings. Otherwise the stored type is kept, or it stays Unspecified for a fresh
        // record.
        if (el.TryGetProperty("orgType", out var ot) && ot.ValueKind == JsonValueKind.String &&
            Enum.TryParse<OrgType>(ot.GetString(), out var orgType))
            info.OrgType = orgType;

        var addressLine1 = ReadString(el, "addressLine1");
        var addressComplement = ReadString(el, "addressComplement");
        var city = ReadString(el, "city");
        var postalCode = ReadString(el, "postalCode");
        var addressCountry = ReadString(el, "addressCountry");
        var countrySubentity = ReadString(el, "countrySubentity");

        // The address is touched only if at least one field is non-blank. Inside the block, a
        // missing field (null) keeps the old value while an empty string overwrites it. Sending
        // addressLine1 "Main St" with city "" sets the road and clears the city.
        if (!string.IsNullOrWhiteSpace(addressLine1) || !string.IsNullOrWhiteSpace(city) ||
            !string.IsNullOrWhiteSpace(addressComplement) || !string.IsNullOrWhiteSpace(postalCode) ||
            !string.IsNullOrWhiteSpace(addressCountry) || !string.IsNullOrWhiteSpace(countrySubentity))
        {
            // Only the first address is edited. If there is none, a new one with a fresh id is
            // created and added by the Contains check below.
            var primary = info.Addresses.FirstOrDefault() ?? new CustomerAddress { Id = Guid.NewGuid() };
            primary.RoadName = addressLine1 ?? primary.RoadName;
            primary.Complement = addressComplement ?? primary.Complement;
            primary.City = city ?? primary.City;
            primary.ZipCode = postalCode ?? primary.ZipCode;
            primary.Country = addressCountry ?? primary.Country;
            primary.CountrySubentity = countrySubentity ?? primary.CountrySubentity;
            if (!info.Addresses.Contains(primary)) info.Addresses.Add(primary);
        }

        // The registration country picks the save call. Only the e-invoicing path sends vatStatus,
        // so a VAT status sent for other countries is dropped.
        if (ClientsV2EInvoicingComplianceMapper.ShouldLoadOrgPdpInfo(registrationCountry))
        {
            var saved = await _bootstrap.Server.SaveEInvoicingLegalSetupAsync(info, vatStatus).ConfigureAwait(false);
            if (saved.IsError) return Fail(correlationId, saved.Error);
        }
        else
        {
            var saved = await _bootstrap.Server.SetMetaOrgLegalInformationAsync(info).ConfigureAwait(false);
            if (saved.IsError) return Fail(correlationId, saved.Error);
        }

        return Ok(correlationId, new { saved = true });
    }

    /// <summary>
    /// displayName is the trimmed first and last name and may be empty. There is no fallback to
    /// username or email as in LoadMembersAsync.
    /// </summary>
    public async Task<BridgeInvokeResponse> LoadAuditUsersAsync(string? correlationId, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        var result = await _bootstrap.Server.GetProfilesAndUsers().ConfigureAwait(false);
        if (result.IsError) return Fail(correlationId, result.Error);
        return Ok(correlationId, new
        {
            users = result.Value.Select(pair => new
            {
                userId = pair.Item1.Id.ToString(),
                username = pair.Item1.Username,
                displayName = (pair.Item2.FirstName + " " + pair.Item2.LastName).Trim()
            }).ToList()
        });
    }

    public async Task<BridgeInvokeResponse> LoadAuditDateRangeDefaultAsync(string? correlationId, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        // A new date service is configured for this call. If converting now to the configured zone
        // fails, UTC now is used instead.
        var dateService = await CreateDateServiceAsync().ConfigureAwait(false);
        var nowResult = dateService.ConvertUtcToConfigured(DateTime.UtcNow);
        var nowConfigured = nowResult.IsError ? DateTime.UtcNow : nowResult.Value;
        // The default range spans 30 days back from today in the configured zone, with both ends
        // formatted as calendar dates.
        var minDateConfigured = nowConfigured.AddDays(-30);
        return Ok(correlationId, new
        {
            minDate = minDateConfigured.ToString("yyyy-MM-dd"),
            maxDate = nowConfigured.ToString("yyyy-MM-dd")
        });
    }

    public async Task<BridgeInvokeResponse> LoadUserAuditLogsAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        // userId must be a GUID read from the payload object. A missing payload or property gives
        // "User is required."
        if (payload is not { ValueKind: JsonValueKind.Object } el || !el.TryGetProperty("userId", out var userIdEl) ||
            !Guid.TryParse(userIdEl.GetString(), out var userId))
            return Fail(correlationId, "User is required.");
        // The date texts are checked only for presence here. Parsing and conversion to UTC happen
        // in ParseUtcRangeFromConfiguredDatesAsync.
        if (!TryReadConfiguredDateRange(payload, out var minDateText, out var maxDateText, out var rangeError))
            return Fail(correlationId, rangeError ?? "Invalid date range.");

        var rangeResult = await ParseUtcRangeFromConfiguredDatesAsync(minDateText, maxDateText).ConfigureAwait(false);
        if (!rangeResult.ok)
            return Fail(correlationId, rangeResult.error ?? "Invalid date range.");

        var result = await _bootstrap.Server.GetUserAuditLogsAsync(userId, rangeResult.minUtc, rangeResult.maxUtc).ConfigureAwait(false);
        if (result.IsError) return Fail(correlationId, result.Error);
        return Ok(correlationId, new
        {
            logs = result.Value.Select(r => new
            {
                requestId = r.RequestId,
                dateUtc = r.Date.ToString("O"),
                durationMs = r.Duration?.TotalMilliseconds ?? 0,
                title = r.EventTitle ?? string.Empty,
                details = r.DetailedEvents.Select(d => new
                {
                    eventCode = d.EventCode,
                    message = d.DisplayMessage
                }).ToList()
            }).ToList()
        });
    }

    public async Task<BridgeInvokeResponse> GenerateConnectMobileQrAsync(string? correlationId, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        var result = await _bootstrap.Server.GenerateAuthBridgeCodeAsync().ConfigureAwait(false);
        if (result.IsError) return Fail(correlationId, result.Error);
        // The PNG bytes are encoded as plain Base64. qrDataUrl carries no data-URL prefix.
        var pngBytes = await result.Value.GenerateQrCodeAsync().ConfigureAwait(false);
        // When the server gives no expiry, the response uses ten minutes from now. That time is
        // computed on the client, not stored on the server.
        var expiry = result.Value.ExpiryUtc ?? DateTime.UtcNow.AddMinutes(10);
        return Ok(correlationId, new
        {
            qrDataUrl = Convert.ToBase64String(pngBytes),
            bridgeCodeId = result.Value.Id.ToString(),
            expiryUtc = expiry.ToString("O")
        });
    }

    public async Task<BridgeInvokeResponse> CheckConnectMobileBridgeStatusAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        // A missing payload, a missing property or a non-string value all become an empty string,
        // which fails the GUID parse.
        var raw = payload.HasValue ? ReadString(payload.Value, "bridgeCodeId") ?? string.Empty : string.Empty;
        if (!Guid.TryParse(raw, out var codeId))
            return Fail(correlationId, "Invalid pairing code.");
        var result = await _bootstrap.Server.CheckAuthBridgeCodeStatusAsync(codeId).ConfigureAwait(false);
        if (result.IsError) return Fail(correlationId, result.Error);
        return Ok(correlationId, new { status = result.Value });
    }

    /// <summary>
    /// A new ClientDateService is built and configured on every call, so nothing about the
    /// configured zone is cached on this service.
    /// </summary>
    private async Task<ClientDateService> CreateDateServiceAsync()
    {
        var dateService = new ClientDateService(_bootstrap.Server, _bootstrap.Locales, _bootstrap.SharedEvents, _bootstrap.Logger);
        await dateService.ConfigureAsync().ConfigureAwait(false);
        return dateService;
    }

    /// <summary>
    /// Parsing uses the current culture. Only year, month and day are kept, so any time part is
    /// dropped before the start and end of day are resolved in the configured zone.
    /// </summary>
    private async Task<(bool ok, DateTime minUtc, DateTime maxUtc, string? error)> ParseUtcRangeFromConfiguredDatesAsync(string minDate, string maxDate)
    {
        if (!DateTime.TryParse(minDate, out var minConfigured) || !DateTime.TryParse(maxDate, out var maxConfigured))
            return (false, default, default, "Invalid date.");
        var dateService = await CreateDateServiceAsync().ConfigureAwait(false);
        var minUtcResult = dateService.GetStartOfDayAsUtc(minConfigured.Year, minConfigured.Month, minConfigured.Day);
        var maxUtcResult = dateService.GetEndOfDayAsUtc(maxConfigured.Year, maxConfigured.Month, maxConfigured.Day);
        // If either conversion fails, the first non-null error is returned, checking the minimum
        // date first.
        if (minUtcResult.IsError || maxUtcResult.IsError)
            return (false, default, default, minUtcResult.Error ?? maxUtcResult.Error);
        return (true, minUtcResult.Value, maxUtcResult.Value, null);
    }

    public async Task<BridgeInvokeResponse> PairStripeTerminalAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        if (payload is not { ValueKind: JsonValueKind.Object } el) return Fail(correlationId, "Invalid payload.");
        var friendlyName = ReadString(el, "friendlyName") ?? string.Empty;
        var pairingCode = ReadString(el, "pairingCode") ?? string.Empty;
        // locationId is optional and goes to the server as an empty string when absent. The name
        // is checked before the pairing code, so a blank name hides a blank code.
        var locationId = ReadString(el, "locationId") ?? string.Empty;
        if (string.IsNullOrWhiteSpace(friendlyName)) return Fail(correlationId, _bootstrap.Locales.Repo.EnterName);
        if (string.IsNullOrWhiteSpace(pairingCode)) return Fail(correlationId, _bootstrap.Locales.Repo.EnterPairingCode);
        var result = await _bootstrap.Server.PairStripeServerDrivenTerminalAsync(friendlyName, pairingCode, locationId).ConfigureAwait(false);
        if (result.IsError) return Fail(correlationId, result.Error);
        return Ok(correlationId, new
        {
            paired = new
            {
                terminalId = result.Value.Id.ToString(),
                friendlyName = result.Value.FriendlyName,
                providerTerminalId = result.Value.ProviderTerminalId,
                terminalType = result.Value.TerminalType.ToString()
            }
        });
    }

    /// <summary>
    /// The host supplies the log path. A blank path means the host has no log source and gives
    /// Fail.
    /// </summary>
    public BridgeInvokeResponse ExportDebugLogs(string? correlationId, string? exportPath)
    {
        _bootstrap.EnsureInitialized();
        if (string.IsNullOrWhiteSpace(exportPath))
        {
            return Fail(correlationId, "Debug log source is not available on this host.");
        }

        try
        {
            // A missing log file, and its folder, are created empty so that the copy below has a
            // source. The export then holds an empty snapshot.
            if (!File.Exists(exportPath))
            {
                var directory = Path.GetDirectoryName(exportPath);
                if (!Directory.Exists(directory)) Directory.CreateDirectory(directory!);
                File.WriteAllText(exportPath, string.Empty);
            }

            // A unique temporary name per export keeps exports from overwriting each other. The
            // caller gets both a registry handle and the temporary path.
            var tempPath = Path.Combine(
                Path.GetTempPath(),
                $"clientsv2_logs_{Guid.NewGuid():N}.txt");
            // The temporary copy is what gets registered, so writes to the live log after this
            // point do not change the exported snapshot.
            File.Copy(exportPath, tempPath, overwrite: true);
            var handle = _pathHandles.Register(tempPath);
            return Ok(correlationId, new { handle, path = tempPath });
        }
        catch (Exception ex)
        {
            _bootstrap.Logger.LogError(ex, "Failed to export debug logs.", eventName: "clientsv2.settings.debugLogs.export");
            return Fail(correlationId, ex.Message);
        }
    }

    public BridgeInvokeResponse ReadDebugLogs(string? correlationId, string? exportPath)
    {
        _bootstrap.EnsureInitialized();
        // A blank path or a missing file returns success with empty text, not Fail.
        if (string.IsNullOrWhiteSpace(exportPath) || !File.Exists(exportPath))
        {
            return Ok(correlationId, new { logsText = string.Empty });
        }

        var logsText = File.ReadAllText(exportPath);
        return Ok(correlationId, new { logsText });
    }

    /// <summary>
    /// Fills both outputs with empty strings first so they are defined on every return path. The
    /// error message tells a bad payload apart from missing dates.
    /// </summary>
    private static bool TryReadConfiguredDateRange(
        JsonElement? payload,
        out string minDate,
        out string maxDate,
        out string? error)
    {
        minDate = string.Empty;
        maxDate = string.Empty;
        error = null;
        if (payload is not { ValueKind: JsonValueKind.Object })
        {
            error = "Invalid payload.";
            return false;
        }

        var el = payload.Value;
        minDate = ReadString(el, "minDate") ?? string.Empty;
        maxDate = ReadString(el, "maxDate") ?? string.Empty;
        if (string.IsNullOrWhiteSpace(minDate) || string.IsNullOrWhiteSpace(maxDate))
        {
            error = "Date range is required.";
            return false;
        }

        return true;
    }

    /// <summary>
    /// With no stored record, orgName falls back to the selected namespace's display name and every
    /// other field is empty.
    /// </summary>
    private object CreateEmptyLegalPayload(IReadOnlyList<string> allowedCountries) =>
        MapLegalPayload(null, allowedCountries);

    private object MapLegalPayload(MetaOrgLegalInformation? info, IReadOnlyList<string> allowedCountries, string? vatStatus = null)
    {
        var registrationNumber = info?.RegistrationNumber ?? string.Empty;
        var siret = info?.Siret ?? string.Empty;
        // When no SIRET is stored, one is taken from the registration number by
        // ParseLegacySiretDigits. The siren field is always derived from the registration number.
        if (string.IsNullOrWhiteSpace(siret))
        {
            siret = ClientsV2LegalRegistrationNumber.ParseLegacySiretDigits(registrationNumber);
        }

        // Only the first stored address is shown, matching the single address that
        // SaveLegalInfoAsync edits.
        var address = info?.Addresses.FirstOrDefault();
        return new
        {
            orgName = info?.OrgName ?? _bootstrap.Session.Data.SelectedNamespace?.DisplayName ?? string.Empty,
            registrationNumber,
            registrationCountry = info?.RegistrationCountry ?? string.Empty,
            vatNumber = info?.VatNumber ?? string.Empty,
            siren = ClientsV2LegalRegistrationNumber.ParseSirenDigits(registrationNumber),
            siret,
            orgType = (info?.OrgType ?? OrgType.Unspecified).ToString(),
            informationVerified = info?.InformationVerified ?? false,
            addressLine1 = address?.RoadName ?? string.Empty,
            addressComplement = address?.Complement ?? string.Empty,
            city = address?.City ?? string.Empty,
            postalCode = address?.ZipCode ?? string.Empty,
            addressCountry = address?.Country ?? string.Empty,
            countrySubentity = address?.CountrySubentity ?? string.Empty,
            vatStatus = vatStatus ?? string.Empty,
            allowedCountries,
            canManage = true
        };
    }

    /// <summary>
    /// A value that is not a JSON string, such as a number, a boolean or a JSON null, returns null
    /// just like a missing property.
    /// </summary>
    private static string? ReadString(JsonElement el, string property) =>
        el.TryGetProperty(property, out var p) && p.ValueKind == JsonValueKind.String ? p.GetString() : null;

    /// <summary>
    /// Accepts a JSON number or a numeric string. 2 or "2" gives variant 2, while 4, 2.5, "x" or
    /// true give null. A missing or null property also gives null.
    /// </summary>
    private static ValnoNor.Proto.StripeSeatVariant? ReadStripeSeatVariant(JsonElement el)
    {
        if (!el.TryGetProperty("stripeSeatVariant", out var p) || p.ValueKind is JsonValueKind.Undefined or JsonValueKind.Null)
            return null;

        int variantValue;
        // The empty branches exist only so the successful parse fills variantValue. Every other
        // kind of value returns null.
        if (p.ValueKind == JsonValueKind.Number && p.TryGetInt32(out variantValue))
        {
        }
        else if (p.ValueKind == JsonValueKind.String && int.TryParse(p.GetString(), out variantValue))
        {
        }
        else
        {
            return null;
        }

        return variantValue is 1 or 2 or 3
            ? (ValnoNor.Proto.StripeSeatVariant)variantValue
            : null;
    }

    /// <summary>
    /// Providers not listed fall back to their enum name.
    /// </summary>
    private static string FormatPaymentProvider(PaymentProvider provider) => provider switch
    {
        PaymentProvider.StripeGateway => "Stripe",
        PaymentProvider.AppleIap => "Apple IAP",
        PaymentProvider.GoogleIap => "Google IAP",
        PaymentProvider.PayPal => "PayPal",
        _ => provider.ToString()
    };

    /// <summary>
    /// Locales is null-checked, so an English fallback is used when no locale repository is set.
    /// </summary>
    private string PaymentSystemNotSupportedMessage() =>
        _bootstrap.Locales?.Repo.PaymentSystemNotSupported ?? "Payment system not supported.";

    private static BridgeInvokeResponse Ok(string? correlationId, object payload)
    {
        // Payloads are serialized with the shared bridge options, so property naming follows
        // ClientsV2BridgeJson.Options. The null-forgiving operator passes a null correlation id
        // through unchanged.
        var json = JsonSerializer.SerializeToElement(payload, ClientsV2BridgeJson.Options);
        return new BridgeInvokeResponse(correlationId!, true, json, null);
    }

    private static BridgeInvokeResponse Fail(string? correlationId, string error) =>
        new(correlationId!, false, null, error);
}
