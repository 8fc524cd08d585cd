/*
 * Handles per-server warm-up cancellation, picks the native gRPC base address, and serves bridge
 * requests for channels, the channel trash, roles and permission grants. Each handler takes a
 * correlation id and an optional JSON payload, checks its fields with the shared readers, calls
 * one session method through InvokeEdgeAsync or InvokeChannelTrashAsync, and turns the result into
 * a response with Ok or one of the fail helpers. The warm-up token and its server id are shared
 * state guarded by _warmUpGate: BeginWarmUpLinkedCts creates or reuses the token, and
 * CancelInFlightWarmUp clears it. Background-connect tokens are kept separately, keyed by server
 * id.
 */
using Google.Protobuf.WellKnownTypes;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.UiBridge;
using BrivaLor.Config;
using VelleRex.Client;
using VelleRex.Client.Hub;
using VelleRex.Proto.Edge.V1;
using System.Collections.Concurrent;
using System.Linq;
using System.Text.Json;

namespace ValnoNor.ClientsV2.ClientLib.Office;

public sealed partial class ClientsV2OfficeVelleRexService
{
    /// <summary>
    /// The reason is "missing" for a null, empty or whitespace URL and "invalid" for anything else.
    /// Message and data are passed as delegates.
    /// </summary>
    private void LogNativeGrpcFallback(string serverId, string nativeGrpcUrl)
    {
        _bootstrap.Logger.LogDebugLazy(
            () => "VelleRex native gRPC URL missing or invalid; using edge hostname",
            dataLazy: () => new Dictionary<string, object?>
            {
                ["serverId"] = serverId,
                ["reason"] = string.IsNullOrWhiteSpace(nativeGrpcUrl) ? "missing" : "invalid"
            },
            eventName: "CV2_VELLEREX_NATIVE_GRPC_FALLBACK");
    }

    /// <summary>
    /// Only the exception's type name is logged, not its message, with the server id.
    /// </summary>
    private void LogEdgeConnectFailed(string serverId, Exception ex)
    {
        _bootstrap.Logger.LogDebugLazy(
            () => "VelleRex edge connect failed",
            dataLazy: () => new Dictionary<string, object?>
            {
                ["serverId"] = serverId,
                ["exceptionType"] = ex.GetType().Name
            },
            eventName: "clientsv2.office.vellerex.edge.connect.failed");
    }

    /// <summary>
    /// Picks the base URI for the native HTTP/2 data plane. Accepts absolute URLs
    /// (http:// or https://) and host-only values such as "10.1.0.2:50081".
    /// </summary>
    internal static Uri? SelectNativeGrpcBase(string? nativeGrpcUrl, bool useGrpcWeb)
    {
        // In gRPC-Web mode there is never a native base. A null return means the caller gets no
        // native address.
        if (useGrpcWeb || string.IsNullOrWhiteSpace(nativeGrpcUrl))
        {
            return null;
        }

        // The trimmed value is used for every later check and is also what gets handed to
        // BuildEdgeBaseUrl.
        var trimmed = nativeGrpcUrl.Trim();
        if (trimmed.StartsWith("http://", StringComparison.OrdinalIgnoreCase) ||
            trimmed.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
        {
            if (!Uri.TryCreate(trimmed, UriKind.Absolute, out var absolute) || string.IsNullOrEmpty(absolute.Host))
            {
                return null;
            }

            // The http or https scheme given by the caller is kept, and a trailing slash is
            // stripped.
            return BuildEdgeBaseUrl(trimmed);
        }

        if (trimmed.Contains("://", StringComparison.Ordinal) || trimmed.Contains(' '))
        {
            return null;
        }

        if (!Uri.TryCreate("https://" + trimmed.TrimEnd('/'), UriKind.Absolute, out var candidate) ||
            string.IsNullOrEmpty(candidate.Host))
        {
            return null;
        }

        // Host-only input always comes back with the https scheme.
        return BuildEdgeBaseUrl(trimmed);
    }

    /// <summary>
    /// Assumes its input already parsed in SelectNativeGrpcBase, because the Uri constructor throws
    /// where TryCreate would only return false. It trims again and removes trailing slashes, then
    /// adds https only when no http or https prefix is present.
    /// </summary>
    private static Uri BuildEdgeBaseUrl(string hostname)
    {
        var host = hostname.Trim().TrimEnd('/');
        if (host.StartsWith("http://", StringComparison.OrdinalIgnoreCase) ||
            host.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
        {
            return new Uri(host, UriKind.Absolute);
        }

        return new Uri("https://" + host, UriKind.Absolute);
    }

    /// <summary>Test seam: simulate concurrent Connect/Restore/Sync for the same server.</summary>
    internal CancellationTokenSource BeginWarmUpForTest(CancellationToken external, string serverId)
        => BeginWarmUpLinkedCts(external, serverId);

    /// <summary>Test seam: register a background-connect token keyed by serverId.</summary>
    internal void RegisterBackgroundConnectCtsForTest(string serverId, CancellationTokenSource cts)
        => _backgroundConnectCts[serverId] = cts;

    /// <summary>Test seam: cancel the background-connect token for a specific server.</summary>
    internal void CancelBackgroundConnectForTest(string serverId) => CancelBackgroundConnect(serverId);

    /// <summary>
    /// The entry is removed before it is cancelled, so when two callers race for the same server
    /// only one of them gets the source and cancels and disposes it. A server with no entry is a
    /// no-op.
    /// </summary>
    private void CancelBackgroundConnect(string serverId)
    {
        if (!_backgroundConnectCts.TryRemove(serverId, out var prior))
        {
            return;
        }

        try
        {
            // Cancel runs before Dispose so that anything listening on the token sees the
            // cancellation. ObjectDisposedException is swallowed in case another holder has
            // already disposed the source.
            prior.Cancel();
        }
        catch (ObjectDisposedException)
        {
        }

        try
        {
            prior.Dispose();
        }
        catch (ObjectDisposedException)
        {
        }
    }

    /// <summary>
    /// Per-server warm-up token. When a Connect/Restore/Sync for the *same* server is
    /// already in flight, returns its token instead of replacing it, so two concurrent
    /// calls do not race on the same connection.
    /// A request for a *different* server cancels the prior token and supersedes it.
    /// </summary>
    private CancellationTokenSource BeginWarmUpLinkedCts(CancellationToken external, string serverId)
    {
        // The superseded source is captured under the lock but only cancelled after the lock is
        // released, so its cancellation callbacks never run while _warmUpGate is held.
        CancellationTokenSource? priorFromOtherServer = null;
        CancellationTokenSource cts;
        bool reusedInFlight;
        lock (_warmUpGate)
        {
            // The server id is compared ordinally and case-sensitively, so ids that differ only in
            // case count as different servers and supersede each other.
            if (_warmUpCts is not null && string.Equals(_warmUpServerId, serverId, StringComparison.Ordinal))
            {
                // Reuse the in-flight work instead of replacing its token.
                cts = _warmUpCts;
                // Reuse returns the very same source object, so every caller joined to one warm-up
                // cancels or observes one token.
                reusedInFlight = true;
            }
            else
            {
                // Only the caller that starts the warm-up is linked to the new source at creation.
                // Later callers for the same server are joined through the registration below.
                cts = CancellationTokenSource.CreateLinkedTokenSource(external);
                priorFromOtherServer = _warmUpCts;
                _warmUpCts = cts;
                _warmUpServerId = serverId;
                reusedInFlight = false;
            }
        }

        if (reusedInFlight)
        {
            // The shared token is not linked to this caller's token, so link it here.
            external.Register(state => {
                var linked = (CancellationTokenSource)state!;
                try
                {
                    linked.Cancel();
                }
                catch (ObjectDisposedException)
                {
                    // Disposed after the caller's call returned — ignore.
                }
            }, cts);
            return cts;
        }

        // The warm-up it replaces belonged to a different server, so it is cancelled and disposed.
        // Any caller still holding that source will see ObjectDisposedException, which the
        // callbacks here tolerate.
        if (priorFromOtherServer is not null)
        {
            try
            {
                priorFromOtherServer.Cancel();
            }
            catch (ObjectDisposedException)
            {
            }

            try
            {
                priorFromOtherServer.Dispose();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        return cts;
    }

    /// <summary>
    /// Both fields are cleared under the lock, so the next BeginWarmUpLinkedCts creates a fresh
    /// source even for the same server id.
    /// </summary>
    private void CancelInFlightWarmUp()
    {
        CancellationTokenSource? prior;
        lock (_warmUpGate)
        {
            prior = _warmUpCts;
            _warmUpCts = null;
            _warmUpServerId = null;
        }

        // No warm-up in flight means there is nothing to cancel.
        if (prior is null)
        {
            return;
        }

        try
        {
            prior.Cancel();
        }
        catch (ObjectDisposedException)
        {
        }

        try
        {
            prior.Dispose();
        }
        catch (ObjectDisposedException)
        {
        }
    }

    /// <summary>
    /// The hub message carries the server id both in the payload and as its correlation id, so
    /// progress can be matched to a server. isTerminal marks the last update of a run.
    /// </summary>
    private void PublishWarmUpProgress(string serverId, string phaseId, string serverStatus, bool isTerminal, string? error)
    {
        _bootstrap.Hub.Publish(new BridgePushMessage(
            "office.vellerex.warmup.progress",
            JsonSerializer.SerializeToElement(new
            {
                serverId,
                phaseId,
                serverStatus,
                isTerminal,
                error
            }, ClientsV2BridgeJson.Options),
            CorrelationId: serverId));
    }

    /// <summary>
    /// Fails with "Request body is required." when the payload is missing or is not a JSON object,
    /// and with "&lt;property&gt; is required." when the property is absent, not a string, or only
    /// whitespace. On success the value is trimmed, so {"name":"  General "} yields "General".
    /// </summary>
    private static bool TryReadRequired(JsonElement? payload, string property, out string value, out BridgeInvokeResponse? fail, string correlationId)
    {
        value = string.Empty;
        fail = null;
        if (payload is not { ValueKind: JsonValueKind.Object } el)
        {
            fail = FailStatic(correlationId, "Request body is required.");
            return false;
        }

        var raw = ReadString(el, property);
        if (string.IsNullOrWhiteSpace(raw))
        {
            fail = FailStatic(correlationId, $"{property} is required.");
            return false;
        }

        value = raw.Trim();
        return true;
    }

    /// <summary>
    /// Empty input and unparseable text both return false with a null timestamp. Parsing uses
    /// DateTimeOffset.TryParse with the current culture, and the result becomes a protobuf
    /// Timestamp in UTC.
    /// </summary>
    private static bool TryParseTimestamp(string raw, out Timestamp? timestamp)
    {
        timestamp = null;
        if (string.IsNullOrWhiteSpace(raw))
        {
            return false;
        }

        if (!DateTimeOffset.TryParse(raw, out var parsedDate))
        {
            return false;
        }

        timestamp = Timestamp.FromDateTimeOffset(parsedDate);
        return true;
    }

    /// <summary>
    /// Non-string JSON values give null, so {"name":5} is treated the same as a missing name.
    /// </summary>
    private static string? ReadString(JsonElement el, string property)
        => el.TryGetProperty(property, out var value) && value.ValueKind == JsonValueKind.String
            ? value.GetString()
            : null;

    /// <summary>
    /// Only the JSON literal true gives true. The string "true", the number 1, a missing property
    /// or a non-object payload all give false.
    /// </summary>
    private static bool ReadOptionalBool(JsonElement? payload, string property)
    {
        if (payload is { ValueKind: JsonValueKind.Object } el &&
            el.TryGetProperty(property, out var value))
        {
            return value.ValueKind == JsonValueKind.True;
        }

        return false;
    }

    private static BridgeInvokeResponse FailStatic(string correlationId, string error)
        => new(correlationId, false, null, error);

    /// <summary>
    /// The code string is passed both as the error text and as the extra final field of the
    /// response.
    /// </summary>
    private static BridgeInvokeResponse FailCode(string correlationId, string code)
        => new(correlationId, false, null, code, code);

    private static BridgeInvokeResponse Ok(string correlationId, object payload)
        => new(correlationId, true, JsonSerializer.SerializeToElement(payload, ClientsV2BridgeJson.Options));

    /// <summary>
    /// Errors whose text mentions Unauthorized or Unauthenticated, ignoring case, trigger a debug
    /// log of the configured office server URL and of whether a bearer is present. The bearer value
    /// itself is not logged. The failed response is returned either way.
    /// </summary>
    private BridgeInvokeResponse Fail(string correlationId, string error)
    {
        if (error.Contains("Unauthorized", StringComparison.OrdinalIgnoreCase) ||
            error.Contains("Unauthenticated", StringComparison.OrdinalIgnoreCase))
        {
            _bootstrap.Logger.LogDebugLazy(
                () => "Office VelleRex Unauthorized",
                dataLazy: () => new Dictionary<string, object?>
                {
                    ["officeServerUrl"] = OfficeConfigurationProvider.OfficeServerUrl,
                    ["bearerPresent"] = _bootstrap.Session.Bearer is not null
                },
                eventName: "clientsv2.office.vellerex.unauthorized");
        }

        return new(correlationId, false, null, error);
    }

    /// <summary>
    /// Uses the two-delegate form of InvokeEdgeAsync: the first delegate fetches the channels and
    /// ignores the payload, and the second maps each one with MapChannel.
    /// </summary>
    public Task<BridgeInvokeResponse> EdgeListChannelsAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
        => InvokeEdgeAsync(
            correlationId,
            payload,
            (session, _) => session.ListChannelsAsync(cancellationToken),
            channels => Ok(correlationId, new
            {
                channels = channels.Select(MapChannel).ToList()
            }));

    public Task<BridgeInvokeResponse> EdgeCreateChannelAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
        => InvokeEdgeAsync(correlationId, payload, async (session, el) =>
        {
            if (!TryReadRequired(el, "name", out var name, out var fail, correlationId))
            {
                return fail!;
            }

            // A kind parse error goes through Fail, carrying the message supplied by
            // TryParseChannelKind.
            if (!TryParseChannelKind(ReadString(el, "kind"), out var kind, out var kindError))
            {
                return Fail(correlationId, kindError!);
            }

            var position = TryReadInt32(el, "position");
            var channel = await session.CreateChannelAsync(name, kind, position, cancellationToken).ConfigureAwait(false);
            return Ok(correlationId, new { channel = MapChannel(channel) });
        });

    public Task<BridgeInvokeResponse> EdgeUpdateChannelAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
        => InvokeEdgeAsync(correlationId, payload, async (session, el) =>
        {
            if (!TryReadGuid(el, "channelId", out var channelId, out var fail, correlationId))
            {
                return fail!;
            }

            // A missing or non-string name becomes null, while a whitespace-only name is trimmed
            // to an empty string rather than null.
            string? name = ReadString(el, "name")?.Trim();
            ChannelKind? kind = null;
            // Kind is parsed only when the property is present. A present but non-string kind
            // reaches TryParseChannelKind as null.
            if (el.TryGetProperty("kind", out _))
            {
                if (!TryParseChannelKind(ReadString(el, "kind"), out var parsedKind, out var kindError))
                {
                    return Fail(correlationId, kindError!);
                }

                kind = parsedKind;
            }

            var position = TryReadInt32(el, "position");
            var applyMediaOverrides = ReadBool(el, "applyMediaOverrides");
            // The media limit is read whether or not applyMediaOverrides is set. Strict means a
            // value that is present but malformed fails the whole request.
            if (!TryReadOptionalInt64Strict(el, "mediaStorageLimitBytes", out var mediaLimit, out var mediaFail, correlationId))
            {
                return mediaFail!;
            }

            // The participant and publisher limits are read only when applyMediaOverrides is true;
            // otherwise null is passed for both.
            var channel = await session.UpdateChannelAsync(
                    channelId,
                    name,
                    kind,
                    position,
                    applyMediaOverrides,
                    applyMediaOverrides ? TryReadInt32(el, "maxVoiceParticipants") : null,
                    applyMediaOverrides ? TryReadInt32(el, "maxVideoPublishers") : null,
                    mediaLimit,
                    cancellationToken)
                .ConfigureAwait(false);
            return Ok(correlationId, new { channel = MapChannel(channel) });
        });

    public Task<BridgeInvokeResponse> EdgeDeleteChannelAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
        => InvokeEdgeAsync(correlationId, payload, async (session, el) =>
        {
            if (!TryReadGuid(el, "channelId", out var channelId, out var fail, correlationId))
            {
                return fail!;
            }

            var deleted = await session.DeleteChannelAsync(channelId, cancellationToken).ConfigureAwait(false);
            return Ok(correlationId, new { deleted });
        });

    public Task<BridgeInvokeResponse> EdgeGetChannelMediaStorageAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
        => InvokeEdgeAsync(correlationId, payload, async (session, el) =>
        {
            if (!TryReadGuid(el, "channelId", out var channelId, out var fail, correlationId))
            {
                return fail!;
            }

            var report = await session.GetChannelMediaStorageAsync(channelId, cancellationToken).ConfigureAwait(false);
            // serverQuotaBytes is null when the report has no quota set, so an unset quota stays
            // distinct from a zero quota. All other fields pass through unchanged.
            return Ok(correlationId, new
            {
                channelId = report.ChannelId,
                limitBytes = report.LimitBytes,
                usedBytes = report.UsedBytes,
                storedFileCount = report.StoredFileCount,
                minLimitBytes = report.MinLimitBytes,
                maxLimitBytes = report.MaxLimitBytes,
                defaultLimitBytes = report.DefaultLimitBytes,
                serverQuotaBytes = report.HasServerQuotaBytes ? report.ServerQuotaBytes : (long?)null,
                allChannelsLimitSumBytes = report.AllChannelsLimitSumBytes
            });
        });

    /// <summary>
    /// The trash handlers go through InvokeChannelTrashAsync instead of InvokeEdgeAsync.
    /// </summary>
    public Task<BridgeInvokeResponse> EdgeListDeletedChannelsAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
        => InvokeChannelTrashAsync(correlationId, payload, async (session, _) =>
        {
            var deleted = await session.ListDeletedChannelsAsync(cancellationToken).ConfigureAwait(false);
            return Ok(correlationId, new { channels = deleted.Select(MapDeletedChannel).ToList() });
        });

    public Task<BridgeInvokeResponse> EdgeRestoreChannelAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
        => InvokeChannelTrashAsync(correlationId, payload, async (session, el) =>
        {
            if (!TryReadGuid(el, "channelId", out var channelId, out var fail, correlationId))
            {
                return fail!;
            }

            var restored = await session.RestoreChannelAsync(channelId, cancellationToken).ConfigureAwait(false);
            // channel is null when the restore returned no channel. nameConflict is passed through
            // as reported by the session.
            return Ok(correlationId, new
            {
                channel = restored.Channel is not null ? MapChannel(restored.Channel) : null,
                nameConflict = restored.NameConflict
            });
        });

    public Task<BridgeInvokeResponse> EdgePurgeDeletedChannelsAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
        => InvokeChannelTrashAsync(correlationId, payload, async (session, el) =>
        {
            // A missing channelId becomes null and is passed to PurgeDeletedChannelsAsync as is. A
            // present but malformed id fails before any purge is attempted.
            if (!TryReadOptionalGuidStrict(el, "channelId", out var channelId, out var fail, correlationId))
            {
                return fail!;
            }

            var purged = await session.PurgeDeletedChannelsAsync(channelId, cancellationToken).ConfigureAwait(false);
            return Ok(correlationId, new { purged });
        });

    public Task<BridgeInvokeResponse> EdgeListRolesAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
        => InvokeEdgeAsync(correlationId, payload, (session, _) => session.ListRolesAsync(cancellationToken), roles =>
            Ok(correlationId, new { roles = roles.Select(MapRole).ToList() }));

    /// <summary>
    /// Role creation needs only a trimmed non-blank name. position is passed on exactly as
    /// TryReadInt32 reads it.
    /// </summary>
    public Task<BridgeInvokeResponse> EdgeCreateRoleAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
        => InvokeEdgeAsync(correlationId, payload, async (session, el) =>
        {
            if (!TryReadRequired(el, "name", out var name, out var fail, correlationId))
            {
                return fail!;
            }

            var position = TryReadInt32(el, "position");
            var role = await session.CreateRoleAsync(name, position, cancellationToken).ConfigureAwait(false);
            return Ok(correlationId, new { role = MapRole(role) });
        });

    public Task<BridgeInvokeResponse> EdgeUpdateRoleAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
        => InvokeEdgeAsync(correlationId, payload, async (session, el) =>
        {
            if (!TryReadGuid(el, "roleId", out var roleId, out var fail, correlationId))
            {
                return fail!;
            }

            // As with channels, a whitespace-only role name becomes an empty string while a
            // missing name stays null.
            string? name = ReadString(el, "name")?.Trim();
            var position = TryReadInt32(el, "position");
            var role = await session.UpdateRoleAsync(roleId, name, position, cancellationToken).ConfigureAwait(false);
            return Ok(correlationId, new { role = MapRole(role) });
        });

    public Task<BridgeInvokeResponse> EdgeDeleteRoleAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
        => InvokeEdgeAsync(correlationId, payload, async (session, el) =>
        {
            if (!TryReadGuid(el, "roleId", out var roleId, out var fail, correlationId))
            {
                return fail!;
            }

            var deleted = await session.DeleteRoleAsync(roleId, cancellationToken).ConfigureAwait(false);
            return Ok(correlationId, new { deleted });
        });

    public Task<BridgeInvokeResponse> EdgeSetRoleGrantsAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
        => InvokeEdgeAsync(correlationId, payload, async (session, el) =>
        {
            if (!TryReadGuid(el, "roleId", out var roleId, out var fail, correlationId))
            {
                return fail!;
            }

            // The roleId is checked before the grants, so when both are bad the roleId error is
            // the one reported. The same fail variable is reused for each check.
            if (!TryReadGrants(el, out var grants, out fail, correlationId))
            {
                return fail!;
            }

            // A missing channelId is read as null, so the grants go to the session with no
            // channel; a value that is present but malformed fails the request.
            if (!TryReadOptionalGuidStrict(el, "channelId", out var channelId, out fail, correlationId))
            {
                return fail!;
            }

            // grants is non-null here because TryReadGrants succeeded. The session returns whether
            // it accepted them.
            var accepted = await session.SetRoleGrantsAsync(roleId, channelId, grants!, cancellationToken).ConfigureAwait(false);
            return Ok(correlationId, new { accepted });
        });

    public Task<BridgeInvokeResponse> EdgeSetUserOverridesAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
        => InvokeEdgeAsync(correlationId, payload, async (session, el) =>
        {
            if (!TryReadGuid(el, "userId", out var userId, out var fail, correlationId))
            {
                return fail!;
            }

            if (!TryReadGrants(el, out var grants, out fail, correlationId))
            {
                return fail!;
            }

            // User overrides follow the same checks in the same order as role grants, keyed by
            // userId instead of roleId.
            if (!TryReadOptionalGuidStrict(el, "channelId", out var channelId, out fail, correlationId))
            {
                return fail!;
            }

            var accepted = await session.SetUserOverridesAsync(userId, channelId, grants!, cancellationToken).ConfigureAwait(false);
            return Ok(correlationId, new { accepted });
        });
}
