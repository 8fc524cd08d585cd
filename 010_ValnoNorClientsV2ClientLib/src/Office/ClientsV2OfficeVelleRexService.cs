/*
 * Exposes the VelleRex server operations to a UI bridge: every public method takes a correlation
 * id (and most a JSON payload), checks sign-in and required fields, calls
 * `_bootstrap.OfficeVelleRex`, and turns the result into an Ok or Fail `BridgeInvokeResponse`
 * tagged with that id. Beyond plain list, get, create, join and search calls, it manages live edge
 * sessions per server. The per-server dictionaries hold connected sessions, pending background
 * connects and background sessions, all keyed by server id with ordinal comparison. Foreground
 * warm-up and connect cancel any background connect for the same server. A background connect
 * backs off while a foreground warm-up for that server holds the warm-up slot.
 */
#nullable enable

using System.Globalization;
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.BusinessCosts;
using ValnoNor.ClientsV2.UiBridge;
using PelvaVo;
using Google.Protobuf.WellKnownTypes;
using VelleRex.Client;
using Grpc.Core;
using ValnoNor.Proto;
using PelvaVo.Types;
using LorviZo;

namespace ValnoNor.ClientsV2.ClientLib.Office;

public sealed partial class ClientsV2OfficeVelleRexService
{
    /// <summary>
    /// Single entry point for the backend client (`OfficeVelleRex`) and the `Logger`; every bridge
    /// call below reaches the server through it.
    /// </summary>
    private readonly ValnoNor.ClientsV2.ClientLib.Bootstrap.ClientsV2ClientBootstrap _bootstrap;
    private readonly IClientsV2ImportFileSourceFactory? _fileSourceFactory;
    /// <summary>
    /// The current foreground warm-up's token source and its server id form a pair;
    /// `ConnectBackgroundEdgeAsync` reads them together under `_warmUpGate` so it never sees one
    /// half updated.
    /// </summary>
    private CancellationTokenSource? _warmUpCts;
    private string? _warmUpServerId;
    private readonly object _warmUpGate = new();
    /// <summary>
    /// Live edge session per server id. `ContainsKey` here short-circuits a background connect, and
    /// `DisconnectBackgroundEdge` removes an entry only when it still holds the exact client that
    /// the background session created.
    /// </summary>
    private readonly System.Collections.Concurrent.ConcurrentDictionary<string, VelleRexEdgeSessionClient> _edgeSessions =
        new(StringComparer.Ordinal);
    private readonly System.Collections.Concurrent.ConcurrentDictionary<string, long> _edgeHubStateTick =
        new(StringComparer.Ordinal);


    internal const int NotifyStateMaxUtf8Bytes = 16 * 1024;

    /// <summary>
    /// At most one pending background connect per server: `TryAdd` rejects a second concurrent
    /// attempt. Each entry is removed and disposed only by the attempt that added it.
    /// </summary>
    private readonly System.Collections.Concurrent.ConcurrentDictionary<string, CancellationTokenSource> _backgroundConnectCts =
        new(StringComparer.Ordinal);

    /// <summary>
    /// Background sessions committed by `TryCommitBackgroundSession`; each carries an `Id` handed
    /// to the caller and the `Client` it wraps, so a disconnect must present the matching id.
    /// </summary>
    private readonly System.Collections.Concurrent.ConcurrentDictionary<string, BackgroundEdgeSession> _backgroundEdgeSessions =
        new(StringComparer.Ordinal);

    public const string LastSelectedServerStorageKey = "clients_v2.chat.lastSelectedServerId";
    public const string TodoListStorageKeyPrefix = "clients_v2.chat.todos.";
    internal const string PresenceSnapshotNotSupportedCode = "notSupported";

    /// <summary>
    /// Sent as a machine-readable code via `FailCode`, and as the failed-progress text, whenever
    /// `IsVelleRexBanned` matches an `RpcException` during an edge connect, instead of a translated
    /// message.
    /// </summary>
    internal const string VelleRexBannedCode = "vellerex_banned";

    public const string NotifyStateStorageKeyPrefix = "clients_v2.chat.notify.";

    internal const string ServerActivityNotSupportedCode = "not_supported";

    public ClientsV2OfficeVelleRexService(
        ValnoNor.ClientsV2.ClientLib.Bootstrap.ClientsV2ClientBootstrap bootstrap,
        IClientsV2ImportFileSourceFactory? fileSourceFactory = null)
    {
        _bootstrap = bootstrap;
        _fileSourceFactory = fileSourceFactory;
    }

    /// <summary>
    /// Always answers `ok = true`, whether or not a warm-up was actually in flight; the real work
    /// is `CancelInFlightWarmUp`.
    /// </summary>
    public BridgeInvokeResponse CancelWarmUpServer(string correlationId)
    {
        CancelInFlightWarmUp();
        return Ok(correlationId, new { ok = true });
    }

    /// <summary>
    /// Same shape as the other list calls: authenticate, call the backend once, and on success map
    /// each returned item with `MapMembership`; backend errors pass through as `Fail` with the
    /// backend's message.
    /// </summary>
    public async Task<BridgeInvokeResponse> ListMyMembershipsAsync(
        string correlationId,
        CancellationToken cancellationToken)
    {
        if (!TryResolveAuthenticated(correlationId, out var fail))
        {
            return fail!;
        }

        var result = await _bootstrap.OfficeVelleRex.ListMyMembershipsAsync(cancellationToken).ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        return Ok(correlationId, new
        {
            memberships = result.Value.Memberships.Select(MapMembership).ToList()
        });
    }

    /// <summary>
    /// Browsable and owned server lists both project through `MapServer`, so the UI receives one
    /// server shape from either call.
    /// </summary>
    public async Task<BridgeInvokeResponse> ListBrowsableServersAsync(
        string correlationId,
        CancellationToken cancellationToken)
    {
        if (!TryResolveAuthenticated(correlationId, out var fail))
        {
            return fail!;
        }

        var result = await _bootstrap.OfficeVelleRex.ListBrowsableServersAsync(cancellationToken)
            .ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        return Ok(correlationId, new
        {
            servers = result.Value.Servers.Select(MapServer).ToList()
        });
    }

    public async Task<BridgeInvokeResponse> ListLicenseTemplatesAsync(
        string correlationId,
        CancellationToken cancellationToken)
    {
        if (!TryResolveAuthenticated(correlationId, out var fail))
        {
            return fail!;
        }

        var result = await _bootstrap.OfficeVelleRex.ListLicenseTemplatesAsync(cancellationToken)
            .ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        return Ok(correlationId, new
        {
            templates = result.Value.Templates.Select(MapTemplate).ToList()
        });
    }

    public async Task<BridgeInvokeResponse> ListServersAsync(
        string correlationId,
        CancellationToken cancellationToken)
    {
        if (!TryResolveAuthenticated(correlationId, out var fail))
        {
            return fail!;
        }

        var result = await _bootstrap.OfficeVelleRex.ListServersAsync(cancellationToken).ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        return Ok(correlationId, new
        {
            servers = result.Value.Servers.Select(MapServer).ToList()
        });
    }

    /// <summary>
    /// Reads the required `serverId` only after authentication; a missing or invalid id returns the
    /// failure built by `TryReadRequired` without contacting the backend.
    /// </summary>
    public async Task<BridgeInvokeResponse> GetServerAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveAuthenticated(correlationId, out var fail))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "serverId", out var serverId, out fail, correlationId))
        {
            return fail!;
        }

        var result = await _bootstrap.OfficeVelleRex.GetServerAsync(
            new GetVelleRexServerMessage { ServerId = serverId },
            cancellationToken).ConfigureAwait(false);

        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        return Ok(correlationId, new
        {
            server = MapServer(result.Value.Server)
        });
    }

    /// <summary>
    /// Drives a full warm-up for one server and then opens its edge session. Progress events are
    /// forwarded to the UI via `PublishWarmUpProgress` as they arrive. The call succeeds only when
    /// a terminal Ready phase was seen, the server has a hostname and the edge connect completes.
    /// </summary>
    public async Task<BridgeInvokeResponse> WarmUpServerAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveAuthenticated(correlationId, out var fail))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "serverId", out var serverId, out fail, correlationId))
        {
            return fail!;
        }

        // Stops any background connect for this server first, so it cannot race the foreground
        // connect that follows the warm-up.
        CancelBackgroundConnect(serverId);

        // Link framework cancellation for disposal/navigation, but primarily rely on
        // Disconnect to cancel/wait (otherwise user-cancel returns status=cancelled
        // while the in-flight warm-up finishes; last-status-wins then falsely shows "ready").
        var cts = BeginWarmUpLinkedCts(cancellationToken, serverId);
        var ct = cts.Token;

        // Written by the progress callback and read after the await; each new event overwrites
        // them, so only the latest phase and the latest reported error survive.
        string? lastPhaseId = null;
        string? lastError = null;
        var ready = false;

        var progress = await _bootstrap.OfficeVelleRex.WarmUpServerAsync(
            serverId,
            async progress =>
            {
                lastPhaseId = progress.PhaseId;
                if (progress.HasErrorMessage)
                {
                    lastError = progress.ErrorMessage;
                }

                PublishWarmUpProgress(
                    serverId,
                    progress.PhaseId,
                    progress.ServerStatus.ToString(),
                    progress.IsTerminal,
                    progress.HasErrorMessage ? progress.ErrorMessage : null);

                // Both conditions are needed: a non-terminal Ready event does not count. For
                // example, events (Ready, IsTerminal=false) then (Failed, IsTerminal=true) leave
                // `ready` false.
                if (progress.Phase == VelleRexWarmUpPhaseMessage.VellerexWarmUpPhaseReady && progress.IsTerminal)
                {
                    ready = true;
                }
            },
            ct).ConfigureAwait(false);

        // Checked before `progress.IsError`, so a cancelled warm-up reports `cancelled = true`
        // even if the backend also returned an error.
        if (ct.IsCancellationRequested)
        {
            return Ok(correlationId, new { cancelled = true, serverId });
        }

        if (progress.IsError)
        {
            return Fail(correlationId, progress.Error);
        }

        if (!ready)
        {
            // Falls back to a fixed message only when no progress event carried a non-blank error;
            // otherwise the last reported error text is returned.
            return Fail(correlationId, string.IsNullOrWhiteSpace(lastError)
                ? "Warm-up ended without Ready."
                : lastError);
        }

        // Self-host warm-up: after load_blocks, connect the Edge session here so the next
        // ConnectEdge reuses a warmed WS (closer to one-click browser speed).
        var serverResponse = await _bootstrap.OfficeVelleRex.GetServerAsync(
            new GetVelleRexServerMessage { ServerId = serverId },
            ct).ConfigureAwait(false);
        if (serverResponse.IsError)
        {
            return Fail(correlationId, serverResponse.Error);
        }

        // Only the hostname is required; `edgeUrl` may be null and is passed through unchecked to
        // the connect call.
        var hostname = serverResponse.Value.Server?.Hostname;
        var edgeUrl = serverResponse.Value.Server?.NativeGrpcUrl;
        if (string.IsNullOrWhiteSpace(hostname))
        {
            return Fail(correlationId, "Server hostname is missing; cannot connect to edge.");
        }

        // Non-terminal phase published between warm-up Ready and the final "ready", so the UI can
        // show the edge step separately.
        PublishWarmUpProgress(serverId, "connecting_edge", "Running", false, null);
        try
        {
            await ConnectEdgeSessionAsync(serverId, hostname, edgeUrl, ct)
                .ConfigureAwait(false);
        }
        catch (OperationCanceledException) when (ct.IsCancellationRequested)
        {
            // User cancel: no done/failed — Disconnect publishes cancelled.
            return Ok(correlationId, new { cancelled = true, serverId });
        }
        catch (EdgeServerStoppingException ex)
        {
            // The exception's `Token` is used both as the terminal progress error and as the
            // failure message.
            PublishWarmUpProgress(serverId, "failed", "Running", true, ex.Token);
            return Fail(correlationId, ex.Token);
        }
        catch (RpcException ex) when (IsVelleRexBanned(ex))
        {
            PublishWarmUpProgress(serverId, "failed", "Running", true, VelleRexBannedCode);
            return FailCode(correlationId, VelleRexBannedCode);
        }
        catch (Exception ex)
        {
            // Any other failure, including a cancellation not caused by `ct`, is logged and
            // converted to user-facing text once; the same text goes to the progress event and to
            // the response.
            LogEdgeConnectFailed(serverId, ex);
            var edgeMessage = ValnoNor.ClientsV2.ClientLib.Bridge.ClientsV2BridgeUserFacingErrors.FromEdgeConnectException(ex);
            PublishWarmUpProgress(serverId, "failed", "Running", true, edgeMessage);
            return Fail(correlationId, edgeMessage);
        }

        // Terminal success event, published only after the edge session connected.
        PublishWarmUpProgress(serverId, "ready", "Running", true, null);

        return Ok(correlationId, new
        {
            serverId,
            hostname,
            status = "ready",
            edgeConnected = true
        });
    }

    /// <summary>
    /// Connects the edge session without a warm-up. With `background` true it delegates entirely to
    /// `ConnectBackgroundEdgeAsync`. Otherwise it cancels that server's background connect and
    /// takes the same `BeginWarmUpLinkedCts` path as `WarmUpServerAsync`, but publishes no progress
    /// events.
    /// </summary>
    public async Task<BridgeInvokeResponse> ConnectEdgeAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveAuthenticated(correlationId, out var fail))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "serverId", out var serverId, out fail, correlationId))
        {
            return fail!;
        }

        // Parsed with `ReadOptionalBool`; only a true result selects the background path.
        var background = ReadOptionalBool(payload, "background");
        if (background)
        {
            return await ConnectBackgroundEdgeAsync(correlationId, serverId, cancellationToken)
                .ConfigureAwait(false);
        }

        CancelBackgroundConnect(serverId);

        var cts = BeginWarmUpLinkedCts(cancellationToken, serverId);
        var ct = cts.Token;

        var serverResponse = await _bootstrap.OfficeVelleRex.GetServerAsync(
            new GetVelleRexServerMessage { ServerId = serverId },
            ct).ConfigureAwait(false);
        if (serverResponse.IsError)
        {
            return Fail(correlationId, serverResponse.Error);
        }

        var hostname = serverResponse.Value.Server?.Hostname;
        var edgeUrl = serverResponse.Value.Server?.NativeGrpcUrl;
        if (string.IsNullOrWhiteSpace(hostname))
        {
            return Fail(correlationId, "Server hostname is missing; cannot connect to edge.");
        }

        try
        {
            await ConnectEdgeSessionAsync(serverId, hostname, edgeUrl, ct)
                .ConfigureAwait(false);
        }
        catch (OperationCanceledException) when (ct.IsCancellationRequested)
        {
            return Ok(correlationId, new { cancelled = true, serverId });
        }
        catch (EdgeServerStoppingException ex)
        {
            return Fail(correlationId, ex.Token);
        }
        catch (RpcException ex) when (IsVelleRexBanned(ex))
        {
            return FailCode(correlationId, VelleRexBannedCode);
        }
        catch (Exception ex)
        {
            LogEdgeConnectFailed(serverId, ex);
            return Fail(correlationId, ValnoNor.ClientsV2.ClientLib.Bridge.ClientsV2BridgeUserFacingErrors.FromEdgeConnectException(ex));
        }

        return Ok(correlationId, new
        {
            serverId,
            hostname,
            edgeConnected = true
        });
    }

    /// <summary>
    /// Opportunistic connect that yields to foreground work. It returns `cancelled` if a warm-up
    /// for the same server is in flight or another background connect for it is pending. It reports
    /// `existing = true` without connecting when a session is already open. A new session is kept
    /// only if `TryCommitBackgroundSession` returns an id.
    /// </summary>
    private async Task<BridgeInvokeResponse> ConnectBackgroundEdgeAsync(
        string correlationId,
        string serverId,
        CancellationToken cancellationToken)
    {
        lock (_warmUpGate)
        {
            // The lock only makes the pair read consistent; the slot is not held after this block.
            if (_warmUpCts != null && string.Equals(_warmUpServerId, serverId, StringComparison.Ordinal))
            {
                return Ok(correlationId, new { cancelled = true, serverId });
            }
        }

        if (_edgeSessions.ContainsKey(serverId))
        {
            return Ok(correlationId, new
            {
                serverId,
                background = true,
                edgeConnected = true,
                existing = true
            });
        }

        // Owned by this call alone, linked to the caller's token so caller cancellation also stops
        // the connect, and separately cancellable through `_backgroundConnectCts`.
        var owned = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
        if (!_backgroundConnectCts.TryAdd(serverId, owned))
        {
            // Another background connect for this server already registered; this source was never
            // shared, so it is disposed here.
            owned.Dispose();
            return Ok(correlationId, new { cancelled = true, serverId });
        }

        var ct = owned.Token;
        try
        {
            var serverResponse = await _bootstrap.OfficeVelleRex.GetServerAsync(
                new GetVelleRexServerMessage { ServerId = serverId },
                ct).ConfigureAwait(false);
            if (serverResponse.IsError)
            {
                return Fail(correlationId, serverResponse.Error);
            }

            var hostname = serverResponse.Value.Server?.Hostname;
            var edgeUrl = serverResponse.Value.Server?.NativeGrpcUrl;
            if (string.IsNullOrWhiteSpace(hostname))
            {
                return Fail(correlationId, "Server hostname is missing; cannot connect to edge.");
            }

            VelleRexEdgeSessionClient session;
            try
            {
                session = await ConnectEdgeSessionClientAsync(
                    serverId,
                    hostname,
                    edgeUrl,
                    ct,
                    true).ConfigureAwait(false);
            }
            catch (OperationCanceledException) when (ct.IsCancellationRequested)
            {
                return Ok(correlationId, new { cancelled = true, serverId });
            }
            catch (EdgeServerStoppingException ex)
            {
                return Fail(correlationId, ex.Token);
            }
            catch (RpcException ex) when (IsVelleRexBanned(ex))
            {
                return FailCode(correlationId, VelleRexBannedCode);
            }
            catch (Exception ex)
            {
                LogEdgeConnectFailed(serverId, ex);
                return Fail(correlationId, ValnoNor.ClientsV2.ClientLib.Bridge.ClientsV2BridgeUserFacingErrors.FromEdgeConnectException(ex));
            }

            // A null id means the session was not committed, so it is closed via
            // `ScheduleClosedDispose` and the caller is told the attempt was cancelled.
            var backgroundSessionId = TryCommitBackgroundSession(serverId, session);
            if (backgroundSessionId is null)
            {
                ScheduleClosedDispose(session);
                return Ok(correlationId, new { cancelled = true, serverId });
            }

            return Ok(correlationId, new
            {
                serverId,
                hostname,
                background = true,
                edgeConnected = true,
                existing = false,
                backgroundSessionId
            });
        }
        finally
        {
            // The key/value overload removes the entry only if it still maps to this same `owned`
            // source. An entry registered later by another attempt is left alone, and disposal
            // happens only when this call removed its own entry.
            if (_backgroundConnectCts.TryRemove(new KeyValuePair<string, CancellationTokenSource>(serverId, owned)))
            {
                try
                {
                    owned.Dispose();
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }
    }

    /// <summary>
    /// Needs no sign-in check, only both ids. The `backgroundSessionId` returned by
    /// `ConnectBackgroundEdgeAsync` must match, so a stale id cannot close a session created later
    /// for the same server.
    /// </summary>
    public BridgeInvokeResponse DisconnectBackgroundEdge(
        string correlationId,
        JsonElement? payload)
    {
        if (!TryReadRequired(payload, "serverId", out var serverId, out var fail, correlationId))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "backgroundSessionId", out var backgroundSessionId, out fail, correlationId))
        {
            return fail!;
        }

        var disconnected = false;
        // Requires all three in order: an entry exists, its `Id` matches, and the key/value
        // removal succeeds, which fails if another thread replaced or removed the entry meanwhile.
        if (_backgroundEdgeSessions.TryGetValue(serverId, out var background)
            && string.Equals(background.Id, backgroundSessionId, StringComparison.Ordinal)
            && _backgroundEdgeSessions.TryRemove(
                new KeyValuePair<string, BackgroundEdgeSession>(serverId, background)))
        {
            // The edge session is removed and disposed only when the dictionary still holds this
            // background client; if a foreground connect installed another client, that client
            // stays and `disconnected` stays false.
            if (_edgeSessions.TryRemove(
                    new KeyValuePair<string, VelleRexEdgeSessionClient>(serverId, background.Client)))
            {
                ScheduleClosedDispose(background.Client);
                disconnected = true;
            }
        }

        return Ok(correlationId, new { disconnected });
    }

    /// <summary>
    /// Validates the body, region and `idempotencyKey` before authenticating, so malformed requests
    /// are rejected without a sign-in check. It then builds the create message, copying only the
    /// optional fields that are present and non-blank.
    /// </summary>
    public async Task<BridgeInvokeResponse> CreateServerAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (payload is null || payload.Value.ValueKind != JsonValueKind.Object)
        {
            return Fail(correlationId, "Request body is required.");
        }

        // The region string goes through `TryParseGeographicRegion`; its parse error text becomes
        // the failure message unchanged.
        if (!TryParseGeographicRegion(ReadString(payload.Value, "geographicRegion"), out var region, out var parseError))
        {
            return Fail(correlationId, parseError!);
        }

        // Trimmed before the blank check, so a key of only spaces is rejected and surrounding
        // whitespace never reaches the backend.
        var idempotencyKey = ReadString(payload.Value, "idempotencyKey")?.Trim();
        if (string.IsNullOrWhiteSpace(idempotencyKey))
        {
            return Fail(correlationId, "idempotencyKey is required.");
        }

        if (!TryResolveAuthenticated(correlationId, out var fail))
        {
            return fail!;
        }

        var create = new CreateVelleRexServerMessage
        {
            GeographicRegion = region,
            IdempotencyKey = idempotencyKey
        };

        var name = ReadString(payload.Value, "name")?.Trim();
        if (!string.IsNullOrWhiteSpace(name))
        {
            create.Name = name;
        }

        var templateCodeName = ReadString(payload.Value, "templateCodeName")?.Trim();
        if (!string.IsNullOrWhiteSpace(templateCodeName))
        {
            create.TemplateCodeName = templateCodeName;
        }

        var orgPaymentMethodId = ReadString(payload.Value, "orgPaymentMethodId")?.Trim();
        if (!string.IsNullOrWhiteSpace(orgPaymentMethodId))
        {
            create.OrgPaymentMethodId = orgPaymentMethodId;
        }

        // Each optional flag is copied only when the JSON value is literally true or false; a
        // missing property, null, string or number leaves the message field unassigned.
        if (payload.Value.TryGetProperty("isBrowsable", out var isBrowsableEl)
            && isBrowsableEl.ValueKind is JsonValueKind.True or JsonValueKind.False)
        {
            create.IsBrowsable = isBrowsableEl.ValueKind == JsonValueKind.True;
        }

        if (payload.Value.TryGetProperty("allowPublicJoin", out var allowPublicJoinEl)
            && allowPublicJoinEl.ValueKind is JsonValueKind.True or JsonValueKind.False)
        {
            create.AllowPublicJoin = allowPublicJoinEl.ValueKind == JsonValueKind.True;
        }

        if (payload.Value.TryGetProperty("autoScaleBlockVolume", out var autoScaleBlockVolumeEl)
            && autoScaleBlockVolumeEl.ValueKind is JsonValueKind.True or JsonValueKind.False)
        {
            create.AutoScaleBlockVolume = autoScaleBlockVolumeEl.ValueKind == JsonValueKind.True;
        }

        var result = await _bootstrap.OfficeVelleRex.CreateServerAsync(create, cancellationToken)
            .ConfigureAwait(false);
        if (result.IsError)
        {
            // `CreateFailureResponse` may turn the backend debug code into a specific bridge
            // error; when it does, both codes are logged lazily and that response is returned
            // instead of the generic backend message.
            var mapped = CreateFailureResponse(correlationId, result.DebugCode);
            if (mapped is not null)
            {
                _bootstrap.Logger.LogDebugLazy(
                    () => "Office VelleRex create failed",
                    args: null,
                    dataLazy: () => new Dictionary<string, object?>
                    {
                        ["debugCode"] = result.DebugCode,
                        ["errorCode"] = mapped.ErrorCode
                    },
                    eventName: "clientsv2.office.vellerex.create.failed");
                return mapped;
            }

            return Fail(correlationId, result.Error);
        }

        var paymentAction = MapPaymentAction(result.Value);
        // Omit paymentAction when catalog/admin did not request any out-of-band step.
        if (paymentAction is null)
        {
            return Ok(correlationId, new
            {
                server = MapServer(result.Value.Server)
            });
        }

        return Ok(correlationId, new
        {
            server = MapServer(result.Value.Server),
            paymentAction
        });
    }

    /// <summary>
    /// Like `CreateServerAsync` but with no region, template, payment method or block-volume
    /// option, and backend errors are always returned as the plain message.
    /// </summary>
    public async Task<BridgeInvokeResponse> CreateLocalServerAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (payload is null || payload.Value.ValueKind != JsonValueKind.Object)
        {
            return Fail(correlationId, "Request body is required.");
        }

        var idempotencyKey = ReadString(payload.Value, "idempotencyKey")?.Trim();
        if (string.IsNullOrWhiteSpace(idempotencyKey))
        {
            return Fail(correlationId, "idempotencyKey is required.");
        }

        if (!TryResolveAuthenticated(correlationId, out var fail))
        {
            return fail!;
        }

        var request = new CreateLocalVelleRexServerMessage
        {
            IdempotencyKey = idempotencyKey
        };

        var name = ReadString(payload.Value, "name")?.Trim();
        if (!string.IsNullOrWhiteSpace(name))
        {
            request.Name = name;
        }

        if (payload.Value.TryGetProperty("isBrowsable", out var isBrowsableEl)
            && isBrowsableEl.ValueKind is JsonValueKind.True or JsonValueKind.False)
        {
            request.IsBrowsable = isBrowsableEl.ValueKind == JsonValueKind.True;
        }

        if (payload.Value.TryGetProperty("allowPublicJoin", out var allowPublicJoinEl)
            && allowPublicJoinEl.ValueKind is JsonValueKind.True or JsonValueKind.False)
        {
            request.AllowPublicJoin = allowPublicJoinEl.ValueKind == JsonValueKind.True;
        }

        var result = await _bootstrap.OfficeVelleRex.CreateLocalServerAsync(request, cancellationToken)
            .ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        return Ok(correlationId, new
        {
            server = MapServer(result.Value.Server)
        });
    }

    public async Task<BridgeInvokeResponse> DevImagePublishAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        // The `start` flag defaults to false: an absent payload, a non-object payload or a missing
        // or null `start` all yield false, while a string or number is rejected before
        // authentication.
        var start = false;
        if (payload.HasValue && payload.Value.ValueKind == JsonValueKind.Object
                              && payload.Value.TryGetProperty("start", out var startEl))
        {
            if (startEl.ValueKind is JsonValueKind.True or JsonValueKind.False or JsonValueKind.Null)
            {
                start = startEl.ValueKind == JsonValueKind.True;
            }
            else
            {
                return Fail(correlationId, "start must be a boolean.");
            }
        }

        if (!TryResolveAuthenticated(correlationId, out var fail))
        {
            return fail!;
        }

        var result = await _bootstrap.OfficeVelleRex
            .EnsureVelleRexDevImagePublishRpcAsync(new EnsureVelleRexDevImagePublishMessage { Start = start }, cancellationToken)
            .ConfigureAwait(false);

        // On success the backend response is reshaped by `MapDevImagePublish`.
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, MapDevImagePublish(result.Value));
    }

    /// <summary>
    /// Any state outside the three listed values, including unset, maps to "Idle". Present
    /// timestamps become ISO 8601 round-trip strings using invariant culture, for example an offset
    /// like "+00:00"; absent timestamps become null.
    /// </summary>
    internal static object MapDevImagePublish(VelleRexDevImagePublishResponse response)
    {
        var state = response.State switch
        {
            VelleRexDevImagePublishStateMessage.VellerexDevImagePublishStateRunning => "Running",
            VelleRexDevImagePublishStateMessage.VellerexDevImagePublishStateSucceeded => "Succeeded",
            VelleRexDevImagePublishStateMessage.VellerexDevImagePublishStateFailed => "Failed",
            _ => "Idle"
        };

        return new
        {
            state,
            startedAtUtc = response.StartedAtUtc?.ToDateTimeOffset().ToString("O", CultureInfo.InvariantCulture),
            finishedAtUtc = response.FinishedAtUtc?.ToDateTimeOffset().ToString("O", CultureInfo.InvariantCulture),
            outputTail = response.OutputTail,
            tag = response.Tag
        };
    }

    /// <summary>
    /// Requires sign-in and an invite `code`. Backend failures go through `JoinFailureOrGeneric`
    /// with the debug code, so known join problems can produce a specific error rather than the raw
    /// message.
    /// </summary>
    public async Task<BridgeInvokeResponse> JoinByInviteAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveAuthenticated(correlationId, out var fail))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "code", out var code, out fail, correlationId))
        {
            return fail!;
        }

        var result = await _bootstrap.OfficeVelleRex.JoinByInviteAsync(
            new JoinVelleRexByInviteMessage { Code = code },
            cancellationToken).ConfigureAwait(false);

        if (result.IsError)
        {
            return JoinFailureOrGeneric(correlationId, result.DebugCode, result.Error);
        }

        return Ok(correlationId, new
        {
            membership = MapMembership(result.Value.Membership)
        });
    }

    /// <summary>
    /// Requires a `query` string and passes it to the backend as is. Each hit is reduced to
    /// `serverId` and `displayName`, so no other server fields reach the UI from a public search.
    /// </summary>
    public async Task<BridgeInvokeResponse> SearchPublicServersAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveAuthenticated(correlationId, out var fail))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "query", out var query, out fail, correlationId))
        {
            return fail!;
        }

        var result = await _bootstrap.OfficeVelleRex.SearchPublicServersAsync(
            new SearchPublicVelleRexServersMessage { Query = query },
            cancellationToken).ConfigureAwait(false);

        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        return Ok(correlationId, new
        {
            servers = result.Value.Servers
                .Select(s => new { serverId = s.ServerId, displayName = s.DisplayName })
                .ToList()
        });
    }

    /// <summary>
    /// Preview of an invite code without joining; the answer carries whether joining is allowed and
    /// whether the server is full.
    /// </summary>
    public async Task<BridgeInvokeResponse> PreviewInviteAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveAuthenticated(correlationId, out var fail))
        {
            return fail!;
        }

        if (!TryReadRequired(payload, "code", out var code, out fail, correlationId))
        {
            return fail!;
        }

        var result = await _bootstrap.OfficeVelleRex.PreviewInviteAsync(
            new PreviewVelleRexInviteMessage { Code = code },
            cancellationToken).ConfigureAwait(false);

        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        // The display name is revealed only when joining is allowed and the backend set one; for
        // example `CanJoin = false` yields null even if a name was sent.
        return Ok(correlationId, new
        {
            canJoin = result.Value.CanJoin,
            serverDisplayName = result.Value.CanJoin && result.Value.HasServerDisplayName
                ? result.Value.ServerDisplayName
                : null,
            serverFull = result.Value.ServerFull
        });
    }
}
