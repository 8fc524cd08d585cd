/*
 * Serves bridge requests for the office VelleRex service: listing the caller's server activity,
 * keeping per-server notify state in local storage, and marking or listing channel read states
 * over an edge session. Each handler takes a correlation id and an optional JSON payload. It
 * validates the payload with the Try* readers, which hand back a ready failure response through an
 * out parameter for the handler to return as is. Results are projected into anonymous objects with
 * timestamps in round-trip "O" format. The same part also holds a retry loop for edge exchanges,
 * with capped exponential backoff inside a 60-second budget, plus lenient enum parsers for channel
 * kinds, permissions and effects.
 */
using System.Text.Json;
using Grpc.Core;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Office;
using ValnoNor.ClientsV2.UiBridge;
using PelvaVo.Types;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using ValnoNor.Proto;
using Microsoft.AspNetCore.SignalR;
using VelleRex.Client;
using VelleRex.Proto.Edge.V1;

namespace ValnoNor.ClientsV2.ClientLib.Office;

public sealed partial class ClientsV2OfficeVelleRexService
{
    /// <summary>
    /// Checks authentication before any RPC, so an unauthenticated caller gets the resolver's
    /// failure and no request is sent.
    /// </summary>
    public async Task<BridgeInvokeResponse> ListMyServerActivityAsync(string correlationId, CancellationToken cancellationToken)
    {
        if (!TryResolveAuthenticated(correlationId, out BridgeInvokeResponse? fail))
        {
            return fail!;
        }

        Result<VelleRexServerActivityListResponse, string> result = await _bootstrap.OfficeVelleRex.ListMyServerActivityAsync(cancellationToken).ConfigureAwait(false);
        if (result.IsError)
        {
            // Errors go through MapServerActivityFailure so that the not-implemented case gets its
            // own error code instead of the raw error text.
            return MapServerActivityFailure(correlationId, result);
        }

        return Ok(correlationId, new
        {
            items = result.Value.Items.Select(MapServerActivity).ToList()
        });
    }

    /// <summary>Returns opaque notify-state JSON for a server from local storage (scoped by server Id).</summary>
    public BridgeInvokeResponse GetNotifyState(string correlationId, JsonElement? payload)
    {
        // A missing or malformed serverId returns the reader's failure; the storage lookup is
        // keyed by the parsed Guid, not the raw text.
        if (!TryReadServerId(payload, correlationId, out Guid serverId, out BridgeInvokeResponse? err))
        {
            return err!;
        }

        string? stateJson = null;
        // An empty stored string counts as no state, so the caller gets stateJson null for both a
        // missing key and a cleared value.
        if (_bootstrap.LocalStorage.TryGet(NotifyStateKey(serverId), out string? raw) && raw.Length > 0)
        {
            stateJson = raw;
        }

        return Ok(correlationId, new { stateJson });
    }

    /// <summary>Stores or clears opaque notify-state JSON for a server in local storage.</summary>
    public BridgeInvokeResponse SetNotifyState(string correlationId, JsonElement? payload)
    {
        // The object check comes first so that a missing or non-object body fails with one message
        // before any field is read.
        if (!payload.HasValue || payload.Value.ValueKind != JsonValueKind.Object)
        {
            return Fail(correlationId, "Request body is required.");
        }

        if (!TryReadServerId(payload, correlationId, out Guid serverId, out BridgeInvokeResponse? err))
        {
            return err!;
        }

        JsonElement root = payload.Value;
        // Only a JSON string or an explicit null is accepted. A number, an object or a missing
        // property fails, which keeps a clear request separate from a malformed one.
        if (!root.TryGetProperty("stateJson", out JsonElement stateEl)
            || stateEl.ValueKind is not (JsonValueKind.String or JsonValueKind.Null))
        {
            return Fail(correlationId, "stateJson is required.");
        }

        string? stateJson = stateEl.ValueKind == JsonValueKind.Null ? null : stateEl.GetString();
        // Both null and "" clear the entry by storing null, matching GetNotifyState, which reports
        // either case as no state.
        if (string.IsNullOrEmpty(stateJson))
        {
            _bootstrap.LocalStorage.Set(NotifyStateKey(serverId), (string?)null);
            return Ok(correlationId, new { });
        }

        // The limit is measured in UTF-8 bytes, not characters, so a string of non-ASCII text
        // reaches it sooner; for example each "é" counts as two bytes.
        int utf8Len = System.Text.Encoding.UTF8.GetByteCount(stateJson);
        if (utf8Len > NotifyStateMaxUtf8Bytes)
        {
            return Fail(correlationId, "stateJson exceeds 16 KB.");
        }

        _bootstrap.LocalStorage.Set(NotifyStateKey(serverId), stateJson);
        return Ok(correlationId, new { });
    }

    internal BridgeInvokeResponse MapServerActivityFailure(
        string correlationId,
        Result<VelleRexServerActivityListResponse, string> result)
    {
        // A DebugCode of -1 is treated as the activity RPC being unavailable. It is logged only at
        // debug level and answered with ServerActivityNotSupportedCode, while every other error
        // passes its error text through.
        if (result.DebugCode == -1)
        {
            _bootstrap.Logger.LogDebugLazy(
                () => "Office VelleRex server activity RPC is not implemented",
                dataLazy: () => new Dictionary<string, object?>
                {
                    ["debugCode"] = result.DebugCode,
                    ["errorCode"] = ServerActivityNotSupportedCode
                },
                eventName: "clientsv2.office.vellerex.activity.not_supported");
            return FailCode(correlationId, ServerActivityNotSupportedCode);
        }

        return Fail(correlationId, result.Error);
    }

    /// <summary>
    /// Optional fields become null when unset: lastMessageId uses the message's presence flag, and
    /// a missing timestamp yields null instead of a formatted string.
    /// </summary>
    internal static object MapServerActivity(VelleRexServerActivityMessage item)
    {
        return new
        {
            serverId = item.ServerId,
            lastMessageAtUtc = item.LastMessageAtUtc?.ToDateTimeOffset().ToString("O"),
            lastMessageId = item.HasLastMessageId ? item.LastMessageId : null,
            status = MapServerStatus(item.Status)
        };
    }

    /// <summary>
    /// Format "D" gives the hyphenated 36-character form, so the same server always maps to the
    /// same key whatever casing the payload used.
    /// </summary>
    private static string NotifyStateKey(Guid serverId) => NotifyStateStorageKeyPrefix + serverId.ToString("D");

    private static bool TryReadServerId(
        JsonElement? payload,
        string correlationId,
        out Guid serverId,
        out BridgeInvokeResponse? fail)
    {
        serverId = Guid.Empty;
        if (!TryReadRequired(payload, "serverId", out string? raw, out fail, correlationId))
        {
            return false;
        }

        // A present but unparsable serverId gets a message that differs from the missing-field
        // failure produced by TryReadRequired.
        if (!Guid.TryParse(raw, out serverId))
        {
            fail = FailStatic(correlationId, "serverId is not a valid guid.");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Retry tuning for ExchangeWithRetryAsync: the total time allowed for retrying, the ceiling on
    /// a single backoff wait, and how often the optional server status probe may run.
    /// </summary>
    internal static readonly TimeSpan EdgeExchangeRetryBudget = TimeSpan.FromSeconds(60);
    private static readonly TimeSpan EdgeExchangeMaxBackoff = TimeSpan.FromSeconds(5);
    private static readonly TimeSpan EdgeStatusProbeInterval = TimeSpan.FromSeconds(3);

    /// <summary>
    /// Runs the exchange until it succeeds. Transient failures are retried and others propagate at
    /// once. With a budget in hand the waits go 250 ms, 500 ms, 1 s, 2 s, 4 s, and then stay at 5
    /// s. A failure after 60 seconds since the start rethrows the last exception. The delay
    /// function is injected, so tests can avoid real sleeping.
    /// </summary>
    internal static async Task ExchangeWithRetryAsync(
        Func<CancellationToken, Task> exchange,
        Func<TimeSpan, CancellationToken, Task> delay,
        ICtLogger logger,
        string serverId,
        CancellationToken cancellationToken,
        Func<CancellationToken, Task<string>?>? readServerStatus = null)
    {
        TimeSpan backoff = TimeSpan.FromMilliseconds(250);
        DateTimeOffset startedAt = DateTimeOffset.UtcNow;
        // Starting at MinValue makes the first pass probe the server status at once; later passes
        // probe at most every 3 seconds.
        DateTimeOffset lastStatusProbeAt = DateTimeOffset.MinValue;

        while (true)
        {
            cancellationToken.ThrowIfCancellationRequested();

            if (readServerStatus is not null
                && DateTimeOffset.UtcNow - lastStatusProbeAt >= EdgeStatusProbeInterval)
            {
                lastStatusProbeAt = DateTimeOffset.UtcNow;
                string? status = await readServerStatus(cancellationToken).ConfigureAwait(false);
                // A server reported as stopping ends the loop with the not-running error instead
                // of spending the rest of the budget; the comparison ignores case.
                if (string.Equals(status, "stopping", StringComparison.OrdinalIgnoreCase))
                {
                    throw new InvalidOperationException(VelleRexEdgeSessionClient.ServerNotRunningMessage);
                }
            }

            try
            {
                await exchange(cancellationToken).ConfigureAwait(false);
                return;
            }
            catch (Exception ex) when (IsTransientEdgeFailure(ex))
            {
                // The budget is checked only after a failure, so an exchange attempt is never cut
                // short; it only decides whether another attempt starts.
                if (DateTimeOffset.UtcNow - startedAt >= EdgeExchangeRetryBudget)
                {
                    logger.LogWarning(
                        "Edge session exchange retry budget exhausted",
                        data: new Dictionary<string, object?> { ["serverId"] = serverId },
                        eventName: "clientsv2.edge.exchange.retry_exhausted");
                    throw;
                }

                logger.LogWarning(
                    "Edge session exchange failed; retrying",
                    data: new Dictionary<string, object?>
                    {
                        ["serverId"] = serverId,
                        ["errorType"] = ex.GetType().FullName,
                        ["message"] = ex.Message
                    },
                    eventName: "clientsv2.edge.exchange.retry");

                TimeSpan remaining = EdgeExchangeRetryBudget - (DateTimeOffset.UtcNow - startedAt);
                // The wait is clamped to the remaining budget. With 0.4 s left and a 2 s backoff,
                // it waits 0.4 s and then tries once more.
                TimeSpan wait = backoff <= remaining ? backoff : remaining;
                if (wait > TimeSpan.Zero)
                {
                    await delay(wait, cancellationToken).ConfigureAwait(false);
                }

                // Doubling works on ticks and is capped at EdgeExchangeMaxBackoff, so the backoff
                // stops growing at 5 seconds.
                long nextTicks = Math.Min(backoff.Ticks * 2, EdgeExchangeMaxBackoff.Ticks);
                backoff = TimeSpan.FromTicks(nextTicks);
            }
        }
    }

    /// <summary>
    /// Cancellation is never transient, so a cancelled token ends the retry loop at once.
    /// Unavailable RPC statuses always retry. Unknown and Internal retry only when an
    /// HttpRequestException appears in the exception chain or in the status debug exception.
    /// Non-RPC exceptions retry only if an HttpRequestException is somewhere in their inner chain.
    /// </summary>
    internal static bool IsTransientEdgeFailure(Exception ex)
    {
        if (ex is OperationCanceledException)
        {
            return false;
        }

        if (ex is not RpcException rpc)
        {
            return HasHttpRequestCause(ex);
        }

        return rpc.StatusCode switch
        {
            StatusCode.Unavailable => true,
            StatusCode.Unknown or StatusCode.Internal => HasHttpRequestCause(rpc) || HasHttpRequestCause(rpc.Status.DebugException),
            _ => false
        };
    }

    /// <summary>
    /// Walks the whole InnerException chain, so an HttpRequestException nested at any depth counts;
    /// a null start returns false.
    /// </summary>
    private static bool HasHttpRequestCause(Exception? ex)
    {
        for (Exception? current = ex; current is not null; current = current.InnerException)
        {
            if (current is HttpRequestException)
            {
                return true;
            }
        }

        return false;
    }

    public Task<BridgeInvokeResponse> EdgeMarkChannelReadAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        // Both ids must be valid Guids before the session is called. Only RpcException is turned
        // into a failure response here; other exceptions leave the lambda.
        return InvokeEdgeAsync(correlationId, payload, async (session, el) =>
        {
            if (!TryReadGuid(el, "channelId", out Guid channelId, out BridgeInvokeResponse? fail, correlationId))
            {
                return fail!;
            }

            if (!TryReadGuid(el, "messageId", out Guid messageId, out fail, correlationId))
            {
                return fail!;
            }

            try
            {
                ChannelReadState state = await session.MarkChannelReadAsync(channelId, messageId, cancellationToken).ConfigureAwait(false);
                return Ok(correlationId, new { state = MapChannelReadState(state) });
            }
            catch (RpcException ex)
            {
                return MapReactionRpcFailure(correlationId, ex);
            }
        });
    }

    public Task<BridgeInvokeResponse> EdgeListMyChannelReadStatesAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        return InvokeEdgeAsync(correlationId, payload, async (session, _) =>
        {
            try
            {
                IReadOnlyList<ChannelReadState> states = await session.ListMyChannelReadStatesAsync(cancellationToken).ConfigureAwait(false);
                return Ok(correlationId, new { states = states.Select(MapChannelReadState).ToList() });
            }
            catch (RpcException ex)
            {
                return MapReactionRpcFailure(correlationId, ex);
            }
        });
    }

    /// <summary>
    /// Unread and ping lists come with capped flags, which the output keeps beside the counts so
    /// the UI can tell a truncated value from an exact one.
    /// </summary>
    internal static object MapChannelReadState(ChannelReadState state)
    {
        return new
        {
            channelId = state.ChannelId,
            lastReadMessageId = state.HasLastReadMessageId ? state.LastReadMessageId : null,
            lastReadAt = state.LastReadAt?.ToDateTimeOffset().ToString("O"),
            unreadCount = state.UnreadCount,
            unreadCapped = state.UnreadCapped,
            pings = state.Pings.Select(static ping => new
            {
                messageId = ping.MessageId,
                createdAt = ping.CreatedAt?.ToDateTimeOffset().ToString("O")
            }).ToList(),
            pingsCapped = state.PingsCapped
        };
    }

    /// <summary>
    /// Returns null for a missing timestamp. Otherwise it returns the round-trip "O" string of the
    /// UTC instant, which carries a +00:00 offset.
    /// </summary>
    internal static string? FormatTimestamp(Timestamp? ts)
    {
        if (ts is null)
        {
            return null;
        }

        return ts.ToDateTimeOffset().ToString("O");
    }

    internal static string? FormatOptionalTimestamp(Timestamp? ts)
    {
        if (ts is null)
        {
            return null;
        }

        return ts.ToDateTimeOffset().ToString("O");
    }

    /// <summary>
    /// Tries channelId first and then roomId as a fallback name. If neither holds a Guid, the
    /// earlier per-property failure is replaced by a message naming both.
    /// </summary>
    private static bool TryReadChannelId(JsonElement el, out Guid channelId, out BridgeInvokeResponse? fail, string correlationId)
    {
        if (TryReadGuid(el, "channelId", out channelId, out fail, correlationId))
        {
            return true;
        }

        if (TryReadGuid(el, "roomId", out channelId, out fail, correlationId))
        {
            return true;
        }

        fail = FailStatic(correlationId, "channelId (or roomId) is required.");
        return false;
    }

    /// <summary>
    /// Only a literal JSON true counts. A missing property, false, the string "true" or a
    /// non-object element all read as false.
    /// </summary>
    private static bool ReadBool(JsonElement el, string property) =>
        el.ValueKind == JsonValueKind.Object
        && el.TryGetProperty(property, out JsonElement value)
        && value.ValueKind == JsonValueKind.True;

    /// <summary>
    /// Accepts enum names in any case, with underscores removed first, so "channel_kind_voice"
    /// becomes "channelkindvoice". When Enum.TryParse does not match, short forms such as "TEXT"
    /// and prefixed forms are mapped by hand. Unspecified is never returned as a success.
    /// </summary>
    private static bool TryParseChannelKind(string? raw, out ChannelKind kind, out string? error)
    {
        kind = ChannelKind.Unspecified;
        error = null;
        if (string.IsNullOrWhiteSpace(raw))
        {
            error = "kind is required.";
            return false;
        }

        string normalized = raw.Trim().Replace("_", string.Empty, StringComparison.Ordinal);
        if (System.Enum.TryParse(normalized, ignoreCase: true, out kind) && kind != ChannelKind.Unspecified)
        {
            return true;
        }

        switch (normalized.ToUpperInvariant())
        {
            case "TEXT":
            case "CHANNELKINDTEXT":
                kind = ChannelKind.Text;
                break;
            case "VOICE":
            case "CHANNELKINDVOICE":
                kind = ChannelKind.Voice;
                break;
            default:
                kind = ChannelKind.Unspecified;
                break;
        }

        if (kind == ChannelKind.Unspecified)
        {
            error = "kind is invalid.";
            return false;
        }

        return true;
    }

    /// <summary>
    /// A missing, blank or unparsable value gives the same "is required" message. The empty Guid is
    /// accepted here, unlike in the strict optional reader.
    /// </summary>
    private static bool TryReadGuid(JsonElement el, string property, out Guid value, out BridgeInvokeResponse? fail, string correlationId)
    {
        value = Guid.Empty;
        fail = null;
        if (el.ValueKind != JsonValueKind.Object)
        {
            fail = FailStatic(correlationId, "Request body is required.");
            return false;
        }

        string? raw = ReadString(el, property);
        if (string.IsNullOrWhiteSpace(raw) || !Guid.TryParse(raw, out value))
        {
            fail = FailStatic(correlationId, $"{property} is required.");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Yields null for a missing or unparsable value, with no failure reported.
    /// </summary>
    private static Guid? TryReadOptionalGuid(JsonElement el, string property)
    {
        return Guid.TryParse(ReadString(el, property), out Guid value) ? value : null;
    }

    /// <summary>
    /// Uses the fixed correlation id "purge" so a caller can check the strict reader without
    /// building a request.
    /// </summary>
    internal static bool TryReadOptionalGuidStrictForTest(
        JsonElement el,
        string property,
        out Guid? value,
        out BridgeInvokeResponse? fail)
        => TryReadOptionalGuidStrict(el, property, out value, out fail, "purge");

    /// <summary>
    /// Absence and explicit null both succeed with a null value. A present value must be a
    /// non-blank Guid string other than the empty Guid, or the field is reported as invalid, so a
    /// wrong value is never silently dropped.
    /// </summary>
    private static bool TryReadOptionalGuidStrict(
        JsonElement el,
        string property,
        out Guid? value,
        out BridgeInvokeResponse? fail,
        string correlationId)
    {
        value = null;
        fail = null;
        if (el.ValueKind != JsonValueKind.Object || !el.TryGetProperty(property, out JsonElement raw))
        {
            return true;
        }

        if (raw.ValueKind is JsonValueKind.Undefined or JsonValueKind.Null)
        {
            return true;
        }

        if (raw.ValueKind != JsonValueKind.String)
        {
            fail = FailStatic(correlationId, $"{property} is invalid.");
            return false;
        }

        string? text = raw.GetString();
        if (string.IsNullOrWhiteSpace(text) || !Guid.TryParse(text, out Guid parsed) || parsed == Guid.Empty)
        {
            fail = FailStatic(correlationId, $"{property} is invalid.");
            return false;
        }

        value = parsed;
        return true;
    }

    /// <summary>
    /// Absence and null succeed with null. A string such as "5", a fraction such as 1.5 or a number
    /// outside the long range fails as invalid.
    /// </summary>
    private static bool TryReadOptionalInt64Strict(
        JsonElement el,
        string property,
        out long? value,
        out BridgeInvokeResponse? fail,
        string correlationId)
    {
        value = null;
        fail = null;
        if (el.ValueKind != JsonValueKind.Object || !el.TryGetProperty(property, out JsonElement raw))
        {
            return true;
        }

        if (raw.ValueKind is JsonValueKind.Undefined or JsonValueKind.Null)
        {
            return true;
        }

        if (raw.ValueKind != JsonValueKind.Number || !raw.TryGetInt64(out long parsed))
        {
            fail = FailStatic(correlationId, $"{property} is invalid.");
            return false;
        }

        value = parsed;
        return true;
    }

    internal static int? ReadAudioBitrateBps(JsonElement payload)
    {
        return TryReadInt32(payload, "audioBitrateBps");
    }

    /// <summary>
    /// Returns null when none of the four settings is present with the right JSON type, meaning no
    /// change was requested. Otherwise missing fields get defaults: false, 180 days, 10,000,000
    /// bytes and no extensions. A field of the wrong type is treated as missing.
    /// </summary>
    internal static VelleRexFileUploadSettings? ReadFileUploadSettings(JsonElement payload)
    {
        if (payload.ValueKind != JsonValueKind.Object)
        {
            return null;
        }

        bool? allowAllFileTypes = TryReadBool(payload, "allowAllFileTypes");
        int? mediaRetentionDays = TryReadInt32(payload, "mediaRetentionDays");
        long? maxUploadBytes = TryReadInt64(payload, "maxUploadBytes");
        string[]? allowedExtensions = TryReadStringArray(payload, "allowedExtensions");
        if (allowAllFileTypes is null
            && mediaRetentionDays is null
            && maxUploadBytes is null
            && allowedExtensions is null)
        {
            return null;
        }

        return new VelleRexFileUploadSettings(
            allowAllFileTypes ?? false,
            mediaRetentionDays ?? 180,
            maxUploadBytes ?? 10_000_000L,
            allowedExtensions ?? Array.Empty<string>());
    }

    private static bool? TryReadBool(JsonElement el, string property)
    {
        if (el.ValueKind != JsonValueKind.Object || !el.TryGetProperty(property, out JsonElement value))
        {
            return null;
        }

        return value.ValueKind is JsonValueKind.True or JsonValueKind.False
            ? value.GetBoolean()
            : null;
    }

    /// <summary>
    /// Non-string entries are dropped without error, so ["png", 3, "jpg"] reads as ["png", "jpg"];
    /// a non-array value reads as null.
    /// </summary>
    private static string[]? TryReadStringArray(JsonElement el, string property)
    {
        if (el.ValueKind != JsonValueKind.Object || !el.TryGetProperty(property, out JsonElement value) || value.ValueKind != JsonValueKind.Array)
        {
            return null;
        }

        return value.EnumerateArray()
            .Where(item => item.ValueKind == JsonValueKind.String)
            .Select(item => item.GetString() ?? string.Empty)
            .ToArray();
    }

    /// <summary>
    /// Fractional numbers and values outside the int range read as null, as a wrong type does.
    /// </summary>
    private static int? TryReadInt32(JsonElement el, string property)
    {
        if (el.ValueKind != JsonValueKind.Object || !el.TryGetProperty(property, out JsonElement value) || value.ValueKind != JsonValueKind.Number || !value.TryGetInt32(out int parsed))
        {
            return null;
        }

        return parsed;
    }

    /// <summary>
    /// Integers are read exactly. Other numbers fall back to a double that is cast, which truncates
    /// toward zero, so 12.9 reads as 12.
    /// </summary>
    private static long? TryReadInt64(JsonElement el, string property)
    {
        if (el.ValueKind != JsonValueKind.Object || !el.TryGetProperty(property, out JsonElement value))
        {
            return null;
        }

        if (value.ValueKind == JsonValueKind.Number && value.TryGetInt64(out long parsed))
        {
            return parsed;
        }

        if (value.ValueKind != JsonValueKind.Number || !value.TryGetDouble(out double floating))
        {
            return null;
        }

        return (long)floating;
    }

    /// <summary>
    /// Non-object entries are skipped. The first entry with a bad permission or effect fails the
    /// whole request, so a partial grant list is never returned.
    /// </summary>
    private static bool TryReadGrants(
        JsonElement el,
        out IReadOnlyList<PermissionGrantDto> grants,
        out BridgeInvokeResponse? fail,
        string correlationId)
    {
        grants = Array.Empty<PermissionGrantDto>();
        fail = null;
        if (el.ValueKind != JsonValueKind.Object || !el.TryGetProperty("grants", out JsonElement arr) || arr.ValueKind != JsonValueKind.Array)
        {
            fail = FailStatic(correlationId, "grants array is required.");
            return false;
        }

        List<PermissionGrantDto> list = new();
        foreach (JsonElement item in arr.EnumerateArray())
        {
            if (item.ValueKind != JsonValueKind.Object)
            {
                continue;
            }

            if (!TryParsePermission(ReadString(item, "permission"), out Permission permission))
            {
                fail = FailStatic(correlationId, "grants[].permission is invalid.");
                return false;
            }

            if (!TryParsePermissionEffect(ReadString(item, "effect"), out PermissionEffect effect))
            {
                fail = FailStatic(correlationId, "grants[].effect is invalid.");
                return false;
            }

            list.Add(new PermissionGrantDto { Permission = permission, Effect = effect });
        }

        grants = list;
        return true;
    }

    /// <summary>
    /// Unlike grants, a non-object entry fails the request. Each entry needs a roleId Guid and all
    /// three boolean flags. The role id is stored in "D" form whatever form the input used.
    /// </summary>
    private static bool TryReadChannelRoleOverrideInputs(
        JsonElement el,
        out IReadOnlyList<ChannelRoleOverrideInput> overrides,
        out BridgeInvokeResponse? fail,
        string correlationId)
    {
        overrides = Array.Empty<ChannelRoleOverrideInput>();
        fail = null;
        if (el.ValueKind != JsonValueKind.Object || !el.TryGetProperty("overrides", out JsonElement arr) || arr.ValueKind != JsonValueKind.Array)
        {
            fail = FailStatic(correlationId, "overrides array is required.");
            return false;
        }

        List<ChannelRoleOverrideInput> list = new();
        foreach (JsonElement item in arr.EnumerateArray())
        {
            if (item.ValueKind != JsonValueKind.Object)
            {
                fail = FailStatic(correlationId, "overrides[] must be an object.");
                return false;
            }

            if (!TryReadGuid(item, "roleId", out Guid roleId, out fail, correlationId))
            {
                return false;
            }

            if (!TryReadRequiredBool(item, "canReadMessages", out bool canRead, out fail, correlationId)
                || !TryReadRequiredBool(item, "canPostMessages", out bool canPost, out fail, correlationId)
                || !TryReadRequiredBool(item, "canPostMedia", out bool canMedia, out fail, correlationId))
            {
                return false;
            }

            list.Add(new ChannelRoleOverrideInput
            {
                RoleId = roleId.ToString("D"),
                CanReadMessages = canRead,
                CanPostMessages = canPost,
                CanPostMedia = canMedia
            });
        }

        overrides = list;
        return true;
    }

    /// <summary>
    /// Only JSON true or false is accepted; strings such as "true" and a missing property both fail
    /// as required.
    /// </summary>
    private static bool TryReadRequiredBool(
        JsonElement el,
        string property,
        out bool value,
        out BridgeInvokeResponse? fail,
        string correlationId)
    {
        value = false;
        fail = null;
        if (el.ValueKind != JsonValueKind.Object || !el.TryGetProperty(property, out JsonElement raw)
            || raw.ValueKind is not (JsonValueKind.True or JsonValueKind.False))
        {
            fail = FailStatic(correlationId, $"{property} is required.");
            return false;
        }

        value = raw.ValueKind == JsonValueKind.True;
        return true;
    }

    /// <summary>
    /// When ModerationDetailToken finds a token, the token replaces the hub message and is also
    /// passed as the last argument. Otherwise the raw hub message is passed and the last argument
    /// is null.
    /// </summary>
    internal static BridgeInvokeResponse MapModerationHubFailureForTest(string correlationId, HubException ex)
    {
        string? detail = ModerationDetailToken(ex.Message);
        return detail is null
            ? new BridgeInvokeResponse(correlationId, false, null, ex.Message, null)
            : new BridgeInvokeResponse(correlationId, false, null, detail, detail);
    }

    /// <summary>
    /// Uses the same normalization as TryParseChannelKind. For example "PERMISSION_CHANNEL_READ"
    /// becomes "PERMISSIONCHANNELREAD", and if the enum parse does not match, the switch maps it to
    /// ChannelRead.
    /// </summary>
    internal static bool TryParsePermission(string? raw, out Permission permission)
    {
        permission = Permission.Unspecified;
        if (string.IsNullOrWhiteSpace(raw))
        {
            return false;
        }

        string normalized = raw.Trim().Replace("_", string.Empty, StringComparison.Ordinal);
        if (System.Enum.TryParse(normalized, ignoreCase: true, out permission) && permission != Permission.Unspecified)
        {
            return true;
        }

        permission = normalized.ToUpperInvariant() switch
        {
            "CHANNELSADMIN" or "PERMISSIONCHANNELSADMIN" => Permission.ChannelsAdmin,
            "CHANNELREAD" or "PERMISSIONCHANNELREAD" => Permission.ChannelRead,
            "CHANNELWRITE" or "PERMISSIONCHANNELWRITE" => Permission.ChannelWrite,
            "FILEUPLOAD" or "PERMISSIONFILEUPLOAD" => Permission.FileUpload,
            "PASTEFILES" or "PERMISSIONPASTEFILES" => Permission.PasteFiles,
            "PINGUSER" or "PERMISSIONPINGUSER" => Permission.PingUser,
            "PINGROLES" or "PERMISSIONPINGROLES" => Permission.PingRoles,
            "VOICECONNECT" or "PERMISSIONVOICECONNECT" => Permission.VoiceConnect,
            "VOICESPEAK" or "PERMISSIONVOICESPEAK" => Permission.VoiceSpeak,
            "VIDEOPUBLISH" or "PERMISSIONVIDEOPUBLISH" => Permission.VideoPublish,
            "SCREENSHARE" or "PERMISSIONSCREENSHARE" => Permission.ScreenShare,
            "MODERATIONREVIEW" or "PERMISSIONMODERATIONREVIEW" => Permission.ModerationReview,
            _ => Permission.Unspecified,
        };
        return permission != Permission.Unspecified;
    }

    /// <summary>
    /// Beyond the enum names, "UNSET" is also taken to mean Clear. Blank input and unknown text
    /// both return false with Unspecified.
    /// </summary>
    internal static bool TryParsePermissionEffect(string? raw, out PermissionEffect effect)
    {
        effect = PermissionEffect.Unspecified;
        if (string.IsNullOrWhiteSpace(raw))
        {
            return false;
        }

        string normalized = raw.Trim().Replace("_", string.Empty, StringComparison.Ordinal);
        if (System.Enum.TryParse(normalized, ignoreCase: true, out effect) && effect != PermissionEffect.Unspecified)
        {
            return true;
        }

        effect = normalized.ToUpperInvariant() switch
        {
            "ALLOW" or "PERMISSIONEFFECTALLOW" => PermissionEffect.Allow,
            "DENY" or "PERMISSIONEFFECTDENY" => PermissionEffect.Deny,
            "CLEAR" or "UNSET" or "PERMISSIONEFFECTCLEAR" => PermissionEffect.Clear,
            _ => PermissionEffect.Unspecified,
        };
        return effect != PermissionEffect.Unspecified;
    }

    private readonly partial record struct BackgroundEdgeSession(string Id, VelleRexEdgeSessionClient Client);
}
