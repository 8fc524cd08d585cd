/*
 * Bridges UI calls for Office Bookings to the bootstrap's OfficeBookings client, covering calendar
 * connections, schedules, bookings and the calendar OAuth flow. Each public handler first checks
 * for a signed-in session with a selected namespace, then reads fields from the optional JSON
 * payload. It sends one request message and maps the reply into an anonymous object, which is
 * serialized into a BridgeInvokeResponse. The OAuth pair shares state across the browser hop:
 * BeginOAuthAsync saves provider and state to local storage before launching the authorize URL,
 * and CompleteOAuthAsync reads that entry back when the return page sends no provider, then clears
 * it. Validation failures and server errors come back as failed responses carrying a message.
 */
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Launch;
using ValnoNor.Proto;
using ValnoNor.ClientsV2.UiBridge;
using BrivaLor.Config;
using Google.Protobuf.WellKnownTypes;

namespace ValnoNor.ClientsV2.ClientLib.Office;

/// <summary>ValnoNor Bookings gRPC bridge handlers (schedules, connections, OAuth).</summary>
public sealed class ClientsV2OfficeBookingsService
{
    /// <summary>Route in Maui/Photino UI assets the Office redirects to after OAuth (loopback host).</summary>
    public const string NativeOAuthReturnPath = "/bookings-oauth-return";

    /// <summary>Absolute loopback callback URL for native hosts — base comes from <see cref="ClientsV2NativeLoopback.Port"/>.</summary>
    public static string NativeOAuthReturnUrl => NativeOAuthReturnUrlFor(ClientsV2NativeLoopback.Port);

    /// <summary>Build the native loopback OAuth return URL for a specific resolved loopback port.</summary>
    public static string NativeOAuthReturnUrlFor(int port)
        => ClientsV2NativeLoopback.BaseUrlFor(port) + NativeOAuthReturnPath;

    /// <summary>
    /// Supplies the session, locales, logger, local storage and OfficeBookings client that every
    /// handler uses; it is initialized on demand by TryResolveNamespace before each request.
    /// </summary>
    private readonly ClientsV2ClientBootstrap _bootstrap;
    /// <summary>
    /// Used only by BeginOAuthAsync to open the provider's consent page for the calling host kind.
    /// </summary>
    private readonly IUrlLauncher _urlLauncher;

    public ClientsV2OfficeBookingsService(
        ClientsV2ClientBootstrap bootstrap,
        IUrlLauncher? urlLauncher = null)
    {
        _bootstrap = bootstrap;
        // With no launcher injected, a ClientsV2HostUrlLauncher is created, so callers only need
        // to pass one to substitute the launch behaviour.
        _urlLauncher = urlLauncher ?? new ClientsV2HostUrlLauncher();
    }

    /// <summary>
    /// Takes no payload: the namespace from the session is the only input, and each returned
    /// connection goes through MapConnection.
    /// </summary>
    public async Task<BridgeInvokeResponse> ListConnectionsAsync(
        string? correlationId,
        CancellationToken cancellationToken)
    {
        // Every handler starts with this guard, so a missing bearer or namespace is reported
        // before any payload field is read.
        if (!TryResolveNamespace(correlationId, out var ns, out var fail))
            return fail!;

        var list = await _bootstrap.OfficeBookings.ListConnectionsAsync(
            new ListBookingsConnectionsMessage { NamespaceId = ns.ToString() },
            cancellationToken).ConfigureAwait(false);
        if (list.IsError)
            return Fail(correlationId, list.Error!);

        return Ok(correlationId, new
        {
            connections = list.Value!.Connections.Select(MapConnection).ToList()
        });
    }

    /// <summary>
    /// Starts a calendar OAuth flow: validates the provider, picks the redirect URI, asks the
    /// server for an authorize URL and state, stores the state for the return page and launches the
    /// URL.
    /// </summary>
    public async Task<BridgeInvokeResponse> BeginOAuthAsync(
        string? correlationId,
        JsonElement? payload,
        string? hostKind,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var ns, out var fail))
            return fail!;

        // The property pattern also rejects a null payload, so a missing body, a missing provider
        // and a non-string provider all produce the same message.
        if (payload is not { } el || !el.TryGetProperty("provider", out var providerEl)
            || providerEl.ValueKind != JsonValueKind.String)
            return Fail(correlationId, "provider is required.");

        // Parsing trims and lower-cases the value, so " Microsoft " is accepted while any name
        // other than the two known ones is rejected.
        if (!TryParseProvider(providerEl.GetString(), out var provider))
            return Fail(correlationId, "Unsupported calendar provider.");

        // An explicit redirectUri in the payload takes precedence; otherwise the host kind decides
        // between the loopback return URL and the origin-based settings page.
        var redirectUri = ResolveOAuthRedirectUri(
            hostKind,
            ReadOptionalString(payload, "origin"),
            ReadOptionalString(payload, "redirectUri"));

        // Diagnose which redirect_uri the host resolved and is about to hand to
        // the calendar-connection-service. The Google authorize URL embeds the
        // same string, and Google rejects the authorization code at
        // /token:exchange with redirect_uri_mismatch when it doesn't match the
        // one registered on the OAuth client — so a stale WinUI build that
        // hardcodes "http://127.0.0.1:5288" (instead of the resolved loopback
        // port) shows up here as a port mismatch the moment you grep the log.
        // debug-level so it stays out of info traces in production.
        _bootstrap.Logger.LogDebugLazy(
            () => "Office Bookings OAuth redirect resolved",
            eventName: "clientsv2.office.bookings.oauth.redirect",
            dataLazy: () => new Dictionary<string, object?>
            {
                ["hostKind"] = hostKind,
                ["redirectUri"] = redirectUri,
                ["nativeHost"] = IsNativeHost(hostKind),
            });

        var begin = new BeginBookingsOAuthMessage
        {
            NamespaceId = ns.ToString(),
            Provider = provider,
            RedirectUri = redirectUri,
        };
        // A connectionId is sent only when it is non-blank; otherwise the field on the begin
        // message stays unset.
        var explicitConnectionId = ReadOptionalString(payload, "connectionId");
        if (!string.IsNullOrWhiteSpace(explicitConnectionId))
            begin.ConnectionId = explicitConnectionId;

        // The pending-state entry is written only after this call succeeds, because the state it
        // records comes from the server's reply.
        var result = await _bootstrap.OfficeBookings
            .BeginOAuthAsync(begin, cancellationToken)
            .ConfigureAwait(false);
        if (result.IsError)
            return Fail(correlationId, result.Error!);

        // Remember which provider this state belongs to so the return page —
        // which un-refers to us across the external browser hop and only sees
        // code + state on the query string — can still drive CompleteOAuthAsync.
        ClientsV2BookingsOAuthPendingStore.Save(
            _bootstrap.LocalStorage, ProviderToWire(provider), result.Value!.State);

        // The response's launch object is built from whatever the launcher reports, not from the
        // authorize URL itself.
        var authorizeUrl = result.Value!.AuthorizeUrl;
        var launch = await _urlLauncher.LaunchAsync(authorizeUrl, hostKind, cancellationToken).ConfigureAwait(false);
        // ExternalLaunched and OpenExternal both report "external", and Navigate or any other
        // action reports "navigate"; the separate externalLaunched flag below is true only for
        // ExternalLaunched, which keeps those two external cases apart.
        var launchKind = launch.Action switch
        {
            UrlLaunchAction.Navigate => "navigate",
            UrlLaunchAction.ExternalLaunched => "external",
            UrlLaunchAction.OpenExternal => "external",
            _ => "navigate",
        };

        // The state and redirectUri are echoed back so the UI sees exactly the values the server
        // embedded in the authorize URL.
        return Ok(correlationId, new
        {
            provider = ProviderToWire(provider),
            authorizeUrl,
            state = result.Value.State,
            redirectUri,
            launch = new { kind = launchKind, url = launch.Url, externalLaunched = launch.Action == UrlLaunchAction.ExternalLaunched },
        });
    }

    /// <summary>
    /// Finishes the OAuth flow by exchanging code and state for a connection; the provider may come
    /// from the payload or from the entry BeginOAuthAsync stored.
    /// </summary>
    public async Task<BridgeInvokeResponse> CompleteOAuthAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var ns, out var fail))
            return fail!;

        // All three values are read as optional strings, so non-string JSON values count as
        // missing.
        var providerRaw = ReadOptionalString(payload, "provider");
        var code = ReadOptionalString(payload, "code");
        var state = ReadOptionalString(payload, "state");

        // Code and state are required before the provider because the stored-provider lookup below
        // is keyed by state.
        if (string.IsNullOrWhiteSpace(code) || string.IsNullOrWhiteSpace(state))
            return Fail(correlationId, "code and state are required.");

        // The calendar providers bounce the browser back to the host without the
        // provider on the query string (we deliberately omit it from the authorize
        // request — Office routes by the opaque state instead). Recover it from
        // the pending-state stash ClientsV2BookingsOAuthPendingStore wrote when
        // BeginOAuthAsync launched the consent page.
        if (string.IsNullOrWhiteSpace(providerRaw)
            && ClientsV2BookingsOAuthPendingStore.TryLoadProviderForState(
                _bootstrap.LocalStorage, state, out var storedProvider))
        {
            // An explicit provider in the payload is never overridden; the stored value is used
            // only when the payload has none.
            providerRaw = storedProvider;
        }

        // Reached when neither the payload nor the store produced a provider, for example when the
        // stored state does not match.
        if (string.IsNullOrWhiteSpace(providerRaw))
            return Fail(correlationId, "provider, code, and state are required.");

        if (!TryParseProvider(providerRaw, out var provider))
            return Fail(correlationId, "Unsupported calendar provider.");

        var complete = await _bootstrap.OfficeBookings.CompleteOAuthAsync(
            new CompleteBookingsOAuthMessage
            {
                NamespaceId = ns.ToString(),
                Provider = provider,
                Code = code,
                State = state,
            },
            cancellationToken).ConfigureAwait(false);
        // Best-effort cleanup — the state and code were single-use either way, so
        // even after a server-side failure the user has to restart the embedded
        // flow and we don't want stale state lingering.
        ClientsV2BookingsOAuthPendingStore.Clear(_bootstrap.LocalStorage);

        if (complete.IsError)
            return Fail(correlationId, complete.Error!);

        // The connection returned by the server is mapped the same way as in ListConnectionsAsync.
        return Ok(correlationId, new { connection = MapConnection(complete.Value!.Connection) });
    }

    /// <summary>
    /// Requires a connectionId and returns the connection as the server reports it after the
    /// revoke.
    /// </summary>
    public async Task<BridgeInvokeResponse> RevokeConnectionAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var ns, out var fail))
            return fail!;

        // Blank or non-string values are rejected here rather than sent to the server.
        var connectionId = ReadOptionalString(payload, "connectionId");
        if (string.IsNullOrWhiteSpace(connectionId))
            return Fail(correlationId, "connectionId is required.");

        var revoke = await _bootstrap.OfficeBookings.RevokeConnectionAsync(
            new RevokeBookingsConnectionMessage
            {
                NamespaceId = ns.ToString(),
                ConnectionId = connectionId,
            },
            cancellationToken).ConfigureAwait(false);
        if (revoke.IsError)
            return Fail(correlationId, revoke.Error!);

        return Ok(correlationId, new { connection = MapConnection(revoke.Value!.Connection) });
    }

    /// <summary>
    /// Lists schedules for the namespace; boundUserIdFilter is optional and set on the message only
    /// when non-blank.
    /// </summary>
    public async Task<BridgeInvokeResponse> ListSchedulesAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var ns, out var fail))
            return fail!;

        var message = new ListBookingsSchedulesMessage { NamespaceId = ns.ToString() };
        var boundUserFilter = ReadOptionalString(payload, "boundUserIdFilter");
        if (!string.IsNullOrWhiteSpace(boundUserFilter))
            message.BoundUserIdFilter = boundUserFilter;

        var list = await _bootstrap.OfficeBookings.ListSchedulesAsync(
            message,
            cancellationToken).ConfigureAwait(false);
        if (list.IsError)
            return Fail(correlationId, list.Error!);

        return Ok(correlationId, new { schedules = list.Value!.Schedules.Select(MapSchedule).ToList() });
    }

    /// <summary>
    /// Fetches a single schedule by id; a blank id fails before any server call.
    /// </summary>
    public async Task<BridgeInvokeResponse> GetScheduleAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var ns, out var fail))
            return fail!;

        var scheduleId = ReadOptionalString(payload, "scheduleId");
        if (string.IsNullOrWhiteSpace(scheduleId))
            return Fail(correlationId, "scheduleId is required.");

        var get = await _bootstrap.OfficeBookings.GetScheduleAsync(
            new GetBookingsScheduleMessage
            {
                NamespaceId = ns.ToString(),
                ScheduleId = scheduleId,
            },
            cancellationToken).ConfigureAwait(false);
        if (get.IsError)
            return Fail(correlationId, get.Error!);

        return Ok(correlationId, new { schedule = MapSchedule(get.Value!.Schedule) });
    }

    /// <summary>
    /// Creates a schedule from the payload using the shared write-message builder, then adds the
    /// namespace, which the builder does not know.
    /// </summary>
    public async Task<BridgeInvokeResponse> CreateScheduleAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var ns, out var fail))
            return fail!;

        if (!TryBuildWriteMessage(payload, out var create, out var badRequest, correlationId, update: false))
            return badRequest!;
        // The builder returned true, so create is non-null here.
        create!.NamespaceId = ns.ToString();

        var result = await _bootstrap.OfficeBookings.CreateScheduleAsync(create, cancellationToken).ConfigureAwait(false);
        if (result.IsError)
            return Fail(correlationId, result.Error!);

        return Ok(correlationId, new { schedule = MapSchedule(result.Value!.Schedule) });
    }

    /// <summary>
    /// Checks scheduleId before the body, so a request missing both reports the missing id first.
    /// </summary>
    public async Task<BridgeInvokeResponse> UpdateScheduleAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var ns, out var fail))
            return fail!;

        var scheduleId = ReadOptionalString(payload, "scheduleId");
        if (string.IsNullOrWhiteSpace(scheduleId))
            return Fail(correlationId, "scheduleId is required.");

        // Body validation and defaults are the same as for create, so an update must resend name,
        // calendarConnectionId and the full day and holiday lists.
        if (!TryBuildUpdateMessage(payload, scheduleId, out var update, out var badRequest, correlationId))
            return badRequest!;

        update!.NamespaceId = ns.ToString();

        var result = await _bootstrap.OfficeBookings.UpdateScheduleAsync(update, cancellationToken).ConfigureAwait(false);
        if (result.IsError)
            return Fail(correlationId, result.Error!);

        return Ok(correlationId, new { schedule = MapSchedule(result.Value!.Schedule) });
    }

    /// <summary>
    /// Needs only the scheduleId; on success the response echoes the requested id with a success
    /// flag and reads no fields from the server reply.
    /// </summary>
    public async Task<BridgeInvokeResponse> DeleteScheduleAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var ns, out var fail))
            return fail!;

        var scheduleId = ReadOptionalString(payload, "scheduleId");
        if (string.IsNullOrWhiteSpace(scheduleId))
            return Fail(correlationId, "scheduleId is required.");

        var result = await _bootstrap.OfficeBookings.DeleteScheduleAsync(
            new DeleteBookingsScheduleMessage
            {
                NamespaceId = ns.ToString(),
                ScheduleId = scheduleId,
            },
            cancellationToken).ConfigureAwait(false);
        if (result.IsError)
            return Fail(correlationId, result.Error!);

        return Ok(correlationId, new { success = true, scheduleId });
    }

    /// <summary>
    /// Lists bookings for one schedule within a time range; all three fields are required as
    /// strings.
    /// </summary>
    public async Task<BridgeInvokeResponse> ListBookingsAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var ns, out var fail))
            return fail!;

        var scheduleId = ReadOptionalString(payload, "scheduleId");
        var rangeStartRaw = ReadOptionalString(payload, "rangeStartUtc");
        var rangeEndRaw = ReadOptionalString(payload, "rangeEndUtc");

        if (string.IsNullOrWhiteSpace(scheduleId)
            || string.IsNullOrWhiteSpace(rangeStartRaw)
            || string.IsNullOrWhiteSpace(rangeEndRaw))
        {
            return Fail(correlationId, "scheduleId, rangeStartUtc, and rangeEndUtc are required.");
        }

        // Both bounds must parse as timestamps; Timestamp.FromDateTimeOffset then turns each into
        // a UTC instant, so a value with a +02:00 offset is sent two hours earlier on the UTC
        // clock.
        if (!TryParseRoundTrip(rangeStartRaw, out var rangeStart)
            || !TryParseRoundTrip(rangeEndRaw, out var rangeEnd))
        {
            return Fail(correlationId, "rangeStartUtc and rangeEndUtc must be round-trip ISO timestamps.");
        }

        var list = await _bootstrap.OfficeBookings.ListBookingsAsync(
            new ListBookingsBookingsMessage
            {
                NamespaceId = ns.ToString(),
                ScheduleId = scheduleId,
                RangeStartUtc = Timestamp.FromDateTimeOffset(rangeStart),
                RangeEndUtc = Timestamp.FromDateTimeOffset(rangeEnd),
            },
            cancellationToken).ConfigureAwait(false);
        if (list.IsError)
            return Fail(correlationId, list.Error!);

        // Each booking goes through MapBooking, which assumes non-null entries.
        return Ok(correlationId, new { bookings = list.Value!.Bookings.Select(MapBooking).ToList() });
    }

    /// <summary>
    /// Builds and validates the shared create/update body: it requires an object with name and
    /// calendarConnectionId, and every other field is optional with a default.
    /// </summary>
    private bool TryBuildWriteMessage(
        JsonElement? payload,
        out CreateBookingsScheduleMessage? write,
        out BridgeInvokeResponse? fail,
        string? correlationId,
        bool update)
    {
        // The message is allocated before validation, so write is non-null even when the method
        // returns false.
        write = new CreateBookingsScheduleMessage();
        fail = null;

        // A payload that is an array or a primitive fails here, as does a missing one.
        if (payload is not { } el || el.ValueKind != JsonValueKind.Object)
        {
            fail = Fail(correlationId, "Request body is required.");
            return false;
        }

        var name = ReadOptionalString(payload, "name");
        var connectionId = ReadOptionalString(payload, "calendarConnectionId");
        if (string.IsNullOrWhiteSpace(name) || string.IsNullOrWhiteSpace(connectionId))
        {
            fail = Fail(correlationId, "name and calendarConnectionId are required.");
            return false;
        }

        // BoundUserId and TimeZoneId are assigned only when non-blank, so the message's Has flags
        // stay false for missing or blank values.
        write.Name = name;
        write.CalendarConnectionId = connectionId;
        var boundUser = ReadOptionalString(payload, "boundUserId");
        if (!string.IsNullOrWhiteSpace(boundUser))
            write.BoundUserId = boundUser;
        var timeZone = ReadOptionalString(payload, "timeZoneId");
        if (!string.IsNullOrWhiteSpace(timeZone))
            write.TimeZoneId = timeZone;

        // ReadInt accepts numbers and numeric strings: "45" gives 45, while 45.5 fails TryGetInt32
        // and yields the default 30; the per-slot limit defaults to 1.
        write.MaxLookaheadDays = ReadInt(el, "maxLookaheadDays", 30);
        write.MeetingDurationMinutes = ReadInt(el, "meetingDurationMinutes", 30);
        write.MaxMeetingsPerSlot = ReadInt(el, "maxMeetingsPerSlot", 1);

        // Both readers are lazy iterators, so AddRange is where the JSON arrays are actually
        // walked; a missing or non-array property adds nothing.
        write.WeeklyDays.AddRange(ReadWeeklyDays(el));
        write.Holidays.AddRange(ReadHolidays(el));

        return true;
    }

    /// <summary>
    /// Reuses TryBuildWriteMessage for validation and defaults, then copies each field into the
    /// update message together with the scheduleId.
    /// </summary>
    private bool TryBuildUpdateMessage(
        JsonElement? payload,
        string scheduleId,
        out UpdateBookingsScheduleMessage? write,
        out BridgeInvokeResponse? fail,
        string? correlationId)
    {
        write = new UpdateBookingsScheduleMessage();
        // fail is assigned by the inner builder, so a validation failure there is returned
        // unchanged.
        if (!TryBuildWriteMessage(payload, out var createBase, out fail, correlationId, update: true))
            return false;

        write.ScheduleId = scheduleId;
        write.Name = createBase!.Name;
        write.CalendarConnectionId = createBase.CalendarConnectionId;
        // The Has checks carry over "unset" rather than writing empty values into the update
        // message.
        if (createBase.HasBoundUserId)
            write.BoundUserId = createBase.BoundUserId;
        if (createBase.HasTimeZoneId)
            write.TimeZoneId = createBase.TimeZoneId;
        write.MaxLookaheadDays = createBase.MaxLookaheadDays;
        write.MeetingDurationMinutes = createBase.MeetingDurationMinutes;
        write.MaxMeetingsPerSlot = createBase.MaxMeetingsPerSlot;
        write.WeeklyDays.AddRange(createBase.WeeklyDays);
        write.Holidays.AddRange(createBase.Holidays);
        return true;
    }

    /// <summary>
    /// Turns each weeklyDays element into one day message; missing numbers become 0, and isOpen is
    /// true only for a JSON literal true, so the string "true" counts as closed.
    /// </summary>
    private static IEnumerable<BookingsWeeklyDayMessage> ReadWeeklyDays(JsonElement el)
    {
        if (!el.TryGetProperty("weeklyDays", out var days) || days.ValueKind != JsonValueKind.Array)
            yield break;

        foreach (var day in days.EnumerateArray())
        {
            var message = new BookingsWeeklyDayMessage
            {
                DayOfWeek = ReadInt(day, "dayOfWeek", 0),
                IsOpen = day.TryGetProperty("isOpen", out var isOpen) && isOpen.ValueKind == JsonValueKind.True,
                OpenStartMinutes = ReadInt(day, "openStartMinutes", 0),
                OpenEndMinutes = ReadInt(day, "openEndMinutes", 0),
            };
            // A breaks value that is missing or not an array leaves the day with no breaks; each
            // break's missing bounds become 0.
            if (day.TryGetProperty("breaks", out var breaks) && breaks.ValueKind == JsonValueKind.Array)
            {
                foreach (var brk in breaks.EnumerateArray())
                {
                    message.Breaks.Add(new BookingsBreakMessage
                    {
                        StartMinutes = ReadInt(brk, "startMinutes", 0),
                        EndMinutes = ReadInt(brk, "endMinutes", 0),
                    });
                }
            }
            yield return message;
        }
    }

    /// <summary>
    /// Turns each holidays element into one holiday message; missing year, month or day become 0
    /// with no date validation here.
    /// </summary>
    private static IEnumerable<BookingsHolidayMessage> ReadHolidays(JsonElement el)
    {
        if (!el.TryGetProperty("holidays", out var holidays) || holidays.ValueKind != JsonValueKind.Array)
            yield break;

        foreach (var holiday in holidays.EnumerateArray())
        {
            var message = new BookingsHolidayMessage
            {
                Year = ReadInt(holiday, "year", 0),
                Month = ReadInt(holiday, "month", 0),
                Day = ReadInt(holiday, "day", 0),
            };
            // The name is kept only when it is a non-blank string, so HasName stays false
            // otherwise and MapSchedule later reports it as null.
            var name = holiday.TryGetProperty("name", out var nameEl) && nameEl.ValueKind == JsonValueKind.String
                ? nameEl.GetString()
                : null;
            if (!string.IsNullOrWhiteSpace(name))
                message.Name = name;
            yield return message;
        }
    }

    /// <summary>
    /// Shared precondition for every handler: ensures the bootstrap is initialized, requires a
    /// bearer token, then requires a selected namespace with a non-empty Guid.
    /// </summary>
    private bool TryResolveNamespace(
        string? correlationId,
        out Guid namespaceId,
        out BridgeInvokeResponse? fail)
    {
        namespaceId = default;
        fail = null;

        _bootstrap.EnsureInitialized();
        if (_bootstrap.Session.Bearer is null)
        {
            // This is the only message taken from the locales; all other validation messages in
            // this class are fixed English strings.
            fail = Fail(correlationId, _bootstrap.Locales.Repo.NotLoggedIn);
            return false;
        }

        // A missing selected namespace and Guid.Empty are both rejected, so the Guid handed back
        // is always non-empty.
        var nsId = _bootstrap.Session.Data.SelectedNamespace?.Id;
        if (nsId is null || nsId == Guid.Empty)
        {
            fail = Fail(correlationId, "Selected namespace is required.");
            return false;
        }

        namespaceId = nsId.Value;
        return true;
    }

    /// <summary>
    /// Returns null for a null connection so single-object responses can carry a null connection;
    /// optional proto fields become null through their Has flags.
    /// </summary>
    private static object? MapConnection(BookingsCalendarConnectionMessage? connection)
    {
        if (connection is null)
            return null;

        // Timestamps use the "O" round-trip format; ToDateTimeOffset yields a zero offset, so
        // values end in +00:00.
        return new
        {
            connectionId = connection.ConnectionId,
            provider = ProviderToWire(connection.Provider),
            status = StatusToWire(connection.Status),
            externalSubjectId = connection.HasExternalSubjectId ? connection.ExternalSubjectId : null,
            externalEmail = connection.HasExternalEmail ? connection.ExternalEmail : null,
            scopes = connection.Scopes.ToList(),
            connectedAt = connection.ConnectedAt?.ToDateTimeOffset().ToString("O"),
            updatedAt = connection.UpdatedAt?.ToDateTimeOffset().ToString("O"),
            lastError = connection.HasLastError ? connection.LastError : null,
        };
    }

    /// <summary>
    /// Flattens a schedule, including nested days, breaks and holidays, into the JSON shape the UI
    /// reads; the schedule shape and the one TryBuildWriteMessage reads use the same field names.
    /// </summary>
    private static object? MapSchedule(BookingsScheduleMessage? schedule)
    {
        if (schedule is null)
            return null;

        return new
        {
            scheduleId = schedule.ScheduleId,
            accountId = schedule.AccountId,
            namespaceId = schedule.NamespaceId,
            name = schedule.Name,
            calendarConnectionId = schedule.CalendarConnectionId,
            boundUserId = schedule.HasBoundUserId ? schedule.BoundUserId : null,
            timeZoneId = schedule.TimeZoneId,
            maxLookaheadDays = schedule.MaxLookaheadDays,
            meetingDurationMinutes = schedule.MeetingDurationMinutes,
            maxMeetingsPerSlot = schedule.MaxMeetingsPerSlot,
            publicToken = schedule.PublicToken,
            publicBookingUrl = schedule.PublicBookingUrl,
            weeklyDays = schedule.WeeklyDays.Select(d => new
            {
                dayOfWeek = d.DayOfWeek,
                isOpen = d.IsOpen,
                openStartMinutes = d.OpenStartMinutes,
                openEndMinutes = d.OpenEndMinutes,
                breaks = d.Breaks.Select(b => new
                {
                    startMinutes = b.StartMinutes,
                    endMinutes = b.EndMinutes,
                }).ToList(),
            }).ToList(),
            holidays = schedule.Holidays.Select(h => new
            {
                year = h.Year,
                month = h.Month,
                day = h.Day,
                name = h.HasName ? h.Name : null,
            }).ToList(),
            createdAt = schedule.CreatedAt?.ToDateTimeOffset().ToString("O"),
            updatedAt = schedule.UpdatedAt?.ToDateTimeOffset().ToString("O"),
        };
    }

    /// <summary>
    /// Maps one booking; unlike the other mappers it has no null check on its argument.
    /// </summary>
    private static object MapBooking(BookingsBookingMessage booking) => new
    {
        bookingId = booking.BookingId,
        scheduleId = booking.ScheduleId,
        customerId = booking.CustomerId,
        firstName = booking.FirstName,
        lastName = booking.LastName,
        email = booking.Email,
        // Server emits empty string for "customer didn't give a phone"; convert to
        // null so the Clients side mirrors the schedule-box UI (og-common.js
        // normalises `booking.phoneNumber || null`) and the webapp Home renderer's
        // truthiness check actually catches it for the "No phone" pill.
        phoneNumber = string.IsNullOrEmpty(booking.PhoneNumber) ? null : booking.PhoneNumber,
        startUtc = booking.StartUtc?.ToDateTimeOffset().ToString("O"),
        endUtc = booking.EndUtc?.ToDateTimeOffset().ToString("O"),
        createdAt = booking.CreatedAt?.ToDateTimeOffset().ToString("O"),
    };

    /// <summary>
    /// Parses with the invariant culture and round-trip handling, so the result does not depend on
    /// the host's regional settings; a null or blank input returns false.
    /// </summary>
    private static bool TryParseRoundTrip(string? raw, out DateTimeOffset value)
        => DateTimeOffset.TryParse(
            raw,
            System.Globalization.CultureInfo.InvariantCulture,
            System.Globalization.DateTimeStyles.RoundtripKind,
            out value);

    /// <summary>
    /// Maps a wire name to the provider enum; on failure the out value stays Unknown.
    /// </summary>
    private static bool TryParseProvider(string? raw, out BookingsCalendarProviderKindMessage provider)
    {
        provider = BookingsCalendarProviderKindMessage.BookingsCalendarProviderUnknown;
        if (string.IsNullOrWhiteSpace(raw))
            return false;

        // raw is known to be non-blank here because the check above already returned for blank
        // input.
        switch (raw!.Trim().ToLowerInvariant())
        {
            case "google":
                provider = BookingsCalendarProviderKindMessage.BookingsCalendarProviderGoogle;
                return true;
            case "microsoft":
                provider = BookingsCalendarProviderKindMessage.BookingsCalendarProviderMicrosoft;
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Inverse of TryParseProvider for the two known kinds; any other value becomes "unknown",
    /// which TryParseProvider would reject if it were sent back.
    /// </summary>
    private static string ProviderToWire(BookingsCalendarProviderKindMessage provider) => provider switch
    {
        BookingsCalendarProviderKindMessage.BookingsCalendarProviderGoogle => "google",
        BookingsCalendarProviderKindMessage.BookingsCalendarProviderMicrosoft => "microsoft",
        _ => "unknown",
    };

    /// <summary>
    /// Any status outside the three named ones, including the default enum value, is reported as
    /// "unknown".
    /// </summary>
    private static string StatusToWire(BookingsCalendarConnectionStatusMessage status) => status switch
    {
        BookingsCalendarConnectionStatusMessage.BookingsCalendarConnectionStatusActive => "active",
        BookingsCalendarConnectionStatusMessage.BookingsCalendarConnectionStatusRevoked => "revoked",
        BookingsCalendarConnectionStatusMessage.BookingsCalendarConnectionStatusError => "error",
        _ => "unknown",
    };

    /// <summary>
    /// Builds the redirect for browser hosts from the page origin, trimming whitespace and a
    /// trailing slash, so an origin ending in "/" still yields a single "/app/bookings/settings"
    /// path.
    /// </summary>
    private static string BuildWasmSettingsRedirectUri(string? origin)
    {
        // A blank origin falls back to the fixed loopback origin written here.
        var root = string.IsNullOrWhiteSpace(origin)
            ? "http://127.0.0.1:5288"
            : origin.Trim().TrimEnd('/');
        return $"{root}/app/bookings/settings";
    }

    /// <summary>True for native hosts (Maui/Photino) — they receive the OAuth return on the loopback listener.</summary>
    internal static bool IsNativeHost(string? hostKind)
    {
        // A null or blank host kind counts as non-native, which sends ResolveOAuthRedirectUri down
        // the browser path.
        if (string.IsNullOrWhiteSpace(hostKind))
            return false;
        // These are case-insensitive substring tests, so a host kind such as "PhotinoDesktop" or
        // "native-maui" matches.
        return hostKind.Contains("native", StringComparison.OrdinalIgnoreCase)
            || hostKind.Contains("photino", StringComparison.OrdinalIgnoreCase)
            || hostKind.Contains("maui", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Resolve the OAuth redirect_uri. Explicit value wins. Native hosts use the
    /// loopback listener URL; WASM uses the app's /app/bookings/settings path on
    /// the current origin and falls back to the stable localhost browser URL.
    /// </summary>
    internal static string ResolveOAuthRedirectUri(string? hostKind, string? origin, string? explicitRedirectUri)
    {
        // An explicit value is returned trimmed and otherwise unchanged, without any check against
        // the host kind.
        if (!string.IsNullOrWhiteSpace(explicitRedirectUri))
            return explicitRedirectUri.Trim();
        if (!IsNativeHost(hostKind))
            return BuildWasmSettingsRedirectUri(origin);
        // The property reads ClientsV2NativeLoopback.Port on each call, so the URL follows the
        // port currently resolved.
        return NativeOAuthReturnUrl;
    }

    /// <summary>
    /// Returns null when the payload is null, is not an object, lacks the property, or holds a
    /// non-string value; numbers are not converted to strings.
    /// </summary>
    private static string? ReadOptionalString(JsonElement? payload, string property)
    {
        if (payload is not { } el || el.ValueKind != JsonValueKind.Object)
            return null;
        return el.TryGetProperty(property, out var v) && v.ValueKind == JsonValueKind.String
            ? v.GetString()
            : null;
    }

    /// <summary>
    /// Falls back when the property is missing, when a number does not fit an int, or when a string
    /// is not an integer.
    /// </summary>
    private static int ReadInt(JsonElement el, string property, int fallback)
    {
        if (!el.TryGetProperty(property, out var v))
            return fallback;
        if (v.ValueKind == JsonValueKind.Number && v.TryGetInt32(out var n))
            return n;
        if (v.ValueKind == JsonValueKind.String && int.TryParse(v.GetString(), out var s))
            return s;
        return fallback;
    }

    /// <summary>
    /// Every success goes through the shared bridge serializer options, so property naming follows
    /// ClientsV2BridgeJson.Options.
    /// </summary>
    private static BridgeInvokeResponse Ok(string? correlationId, object payload)
        => new(correlationId, true, System.Text.Json.JsonSerializer.SerializeToElement(payload, ClientsV2BridgeJson.Options));

    /// <summary>
    /// Builds every failure response; when the message mentions Unauthorized or Unauthenticated, it
    /// also logs the configured Office server URL and whether a bearer is present, at debug level.
    /// </summary>
    private BridgeInvokeResponse Fail(string? correlationId, string error)
    {
        if (error.Contains("Unauthorized", StringComparison.OrdinalIgnoreCase)
            || error.Contains("Unauthenticated", StringComparison.OrdinalIgnoreCase))
        {
            _bootstrap.Logger.LogDebugLazy(
                () => "Office Bookings Unauthorized",
                eventName: "clientsv2.office.bookings.unauthorized",
                dataLazy: () => new Dictionary<string, object?>
                {
                    ["officeServerUrl"] = OfficeConfigurationProvider.OfficeServerUrl,
                    ["bearerPresent"] = _bootstrap.Session.Bearer is not null,
                });
        }

        // Logging does not change the result: the error text is passed through as received.
        return new BridgeInvokeResponse(correlationId, false, Error: error);
    }
}
