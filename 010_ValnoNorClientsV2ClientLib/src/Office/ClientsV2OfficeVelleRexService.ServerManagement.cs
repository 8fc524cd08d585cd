using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.UiBridge;
using LorviZo.Services;
using PelvaVo.Types;
using ValnoNor.Proto;
using Google.Protobuf.WellKnownTypes;

namespace ValnoNor.ClientsV2.ClientLib.Office;

/// <summary>
/// Office VelleRex bridge using proto helpers and Result errors.
/// </summary>
public sealed partial class ClientsV2OfficeVelleRexService
{
    /// <summary>
    /// Joins a server by id. A failure whose debug code JoinErrorToken maps becomes that token; any
    /// other failure goes out as the service's text through FailStatic. On success the reply
    /// carries the mapped membership.
    /// </summary>
    public async Task<BridgeInvokeResponse> JoinBrowsableServerAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        // Auth is checked before the payload, so an unauthenticated caller gets the auth failure
        // even when serverId is missing.
        if (!TryResolveAuthenticated(correlationId, out var authFailure))
        {
            return authFailure!;
        }

        // The null-forgiving serverId! below relies on TryReadRequired having set the value
        // whenever it returns true.
        if (!TryReadRequired(payload, "serverId", out var serverId, out var earlyError, correlationId))
        {
            return earlyError!;
        }

        var result = await _bootstrap.OfficeVelleRex.JoinBrowsableServerAsync(
            new JoinBrowsableVelleRexServerMessage { ServerId = serverId! },
            cancellationToken).ConfigureAwait(false);

        return result.IsError
            ? JoinFailureOrGeneric(correlationId, result.DebugCode, result.Error)
            : Ok(correlationId, new { membership = MapMembership(result.Value.Membership) });
    }

    /// <summary>
    /// Creates an invite for a server. Only serverId is required; expiresAtUtc and maxUses are
    /// optional and never make the request fail.
    /// </summary>
    public async Task<BridgeInvokeResponse> CreateInviteAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveAuthenticated(correlationId, out var authFailure))
        {
            return authFailure!;
        }

        if (!TryReadRequired(payload, "serverId", out var serverId, out var earlyError, correlationId))
        {
            return earlyError!;
        }

        var message = new CreateVelleRexInviteMessage { ServerId = serverId! };

        // Optional fields are read only when the payload is a JSON object, because only an object
        // has properties to look up.
        if (payload is { ValueKind: JsonValueKind.Object } json)
        {
            // An expiresAtUtc that is missing or rejected by TryParseTimestamp leaves ExpiresAtUtc
            // unset instead of returning an error.
            if (TryParseTimestamp(ReadString(json, "expiresAtUtc"), out var expiresAt))
            {
                message.ExpiresAtUtc = expiresAt;
            }

            // maxUses is used only when it is a JSON number that fits Int32. "5" as a string, 2.5
            // or 3000000000 are all dropped silently, whereas usdCents in SetStorageSpendCapAsync
            // rejects such values.
            if (json.TryGetProperty("maxUses", out var maxUses)
                && maxUses.ValueKind == JsonValueKind.Number
                && maxUses.TryGetInt32(out var maxUsesValue))
            {
                message.MaxUses = maxUsesValue;
            }
        }

        var result = await _bootstrap.OfficeVelleRex.CreateInviteAsync(message, cancellationToken).ConfigureAwait(false);

        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new
            {
                invite = MapInvite(result.Value.Invite),
            });
    }

    /// <summary>
    /// Revokes an invite by inviteId rather than by serverId. Success returns only a success flag.
    /// </summary>
    public async Task<BridgeInvokeResponse> RevokeInviteAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveAuthenticated(correlationId, out var authFailure))
        {
            return authFailure!;
        }

        if (!TryReadRequired(payload, "inviteId", out var inviteId, out var earlyError, correlationId))
        {
            return earlyError!;
        }

        var result = await _bootstrap.OfficeVelleRex.RevokeInviteAsync(
            new RevokeVelleRexInviteMessage { InviteId = inviteId! },
            cancellationToken).ConfigureAwait(false);

        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { success = true });
    }

    public async Task<BridgeInvokeResponse> ListInvitesAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveAuthenticated(correlationId, out var authFailure))
        {
            return authFailure!;
        }

        if (!TryReadRequired(payload, "serverId", out var serverId, out var earlyError, correlationId))
        {
            return earlyError!;
        }

        var result = await _bootstrap.OfficeVelleRex.ListInvitesAsync(
            new ListVelleRexInvitesMessage { ServerId = serverId! },
            cancellationToken).ConfigureAwait(false);

        // Each invite returned by the service goes through MapInvite, and the results are
        // collected into a list for the reply.
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { invites = result.Value.Invites.Select(MapInvite).ToList() });
    }

    /// <summary>
    /// Changes a server's plan. serverId, templateCodeName and idempotencyKey are required and
    /// orgPaymentMethodId is optional. Success returns the billing summary together with a payment
    /// action.
    /// </summary>
    public async Task<BridgeInvokeResponse> ChangeServerPlanAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveAuthenticated(correlationId, out var authFailure))
        {
            return authFailure!;
        }

        // The object check gives the json variable that the ReadString calls below need;
        // TryReadRequired works on the nullable payload and yields no element to read from.
        if (payload is not { ValueKind: JsonValueKind.Object } json)
        {
            return Fail(correlationId, "Request body is required.");
        }

        if (!TryReadRequired(payload, "serverId", out var serverId, out var earlyError, correlationId))
        {
            return earlyError!;
        }

        if (!TryReadRequired(payload, "templateCodeName", out var templateCodeName, out earlyError, correlationId))
        {
            return earlyError!;
        }

        // The key is trimmed before the blank check, so "   " is rejected and " k1 " is sent as
        // "k1".
        var idempotencyKey = ReadString(json, "idempotencyKey")?.Trim();
        if (string.IsNullOrWhiteSpace(idempotencyKey))
        {
            return Fail(correlationId, "idempotencyKey is required.");
        }

        var message = new ChangeVelleRexServerPlanMessage
        {
            ServerId = serverId!,
            TemplateCodeName = templateCodeName!,
            IdempotencyKey = idempotencyKey,
        };

        // A blank or whitespace payment method id leaves the field unset instead of sending an
        // empty string.
        var orgPaymentMethodId = ReadString(json, "orgPaymentMethodId")?.Trim();
        if (!string.IsNullOrWhiteSpace(orgPaymentMethodId))
        {
            message.OrgPaymentMethodId = orgPaymentMethodId;
        }

        var result = await _bootstrap.OfficeVelleRex.ChangeServerPlanAsync(message, cancellationToken).ConfigureAwait(false);

        // MapPaymentAction receives the whole response, not just the summary, alongside
        // MapBillingSummary.
        if (!result.IsError)
        {
            return Ok(correlationId, new
            {
                summary = MapBillingSummary(result.Value.Summary),
                paymentAction = MapPaymentAction(result.Value),
            });
        }

        // Known plan debug codes become tokens through FailCode; any other code keeps the
        // service's error text.
        var planCode = ChangePlanErrorToken(result.DebugCode);
        return planCode is null
            ? Fail(correlationId, result.Error)
            : FailCode(correlationId, planCode);
    }

    /// <summary>
    /// Completes a plan change using only serverId. It returns the same reply shape and uses the
    /// same error mapping as ChangeServerPlanAsync.
    /// </summary>
    public async Task<BridgeInvokeResponse> FinishServerPlanChangeAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveAuthenticated(correlationId, out var authFailure))
        {
            return authFailure!;
        }

        if (!TryReadRequired(payload, "serverId", out var serverId, out var earlyError, correlationId))
        {
            return earlyError!;
        }

        var result = await _bootstrap.OfficeVelleRex.FinishServerPlanChangeAsync(
            new FinishVelleRexServerPlanChangeMessage { ServerId = serverId! },
            cancellationToken).ConfigureAwait(false);

        if (!result.IsError)
        {
            return Ok(correlationId, new
            {
                summary = MapBillingSummary(result.Value.Summary),
                paymentAction = MapPaymentAction(result.Value),
            });
        }

        var planCode = ChangePlanErrorToken(result.DebugCode);
        return planCode is null
            ? Fail(correlationId, result.Error)
            : FailCode(correlationId, planCode);
    }

    /// <summary>
    /// Turns block-volume auto-scaling on or off for a server. The flag is mandatory here, unlike
    /// in IncreaseBlockVolumeAsync.
    /// </summary>
    public async Task<BridgeInvokeResponse> SetBlockVolumeAutoScaleAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveAuthenticated(correlationId, out var authFailure))
        {
            return authFailure!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object } json)
        {
            return Fail(correlationId, "Request body is required.");
        }

        if (!TryReadRequired(payload, "serverId", out var serverId, out var earlyError, correlationId))
        {
            return earlyError!;
        }

        // Only a JSON true or false is accepted: a missing property, the string "true" or the
        // number 1 all return this error.
        if (!json.TryGetProperty("autoScaleBlockVolume", out var autoScaleElement)
            || autoScaleElement.ValueKind is not (JsonValueKind.True or JsonValueKind.False))
        {
            return Fail(correlationId, "autoScaleBlockVolume must be a boolean.");
        }

        var result = await _bootstrap.OfficeVelleRex.SetBlockVolumeAutoScaleAsync(
            new SetVelleRexBlockVolumeAutoScaleMessage
            {
                ServerId = serverId!,
                AutoScaleBlockVolume = autoScaleElement.GetBoolean(),
            },
            cancellationToken).ConfigureAwait(false);

        // The response may carry no server, in which case the reply holds server: null instead of
        // calling MapServer.
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { server = result.Value.Server is null ? null : MapServer(result.Value.Server) });
    }

    /// <summary>
    /// Raises a server's allocated block volume to a target size and can change the auto-scale flag
    /// in the same call.
    /// </summary>
    public async Task<BridgeInvokeResponse> IncreaseBlockVolumeAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveAuthenticated(correlationId, out var authFailure))
        {
            return authFailure!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object } json)
        {
            return Fail(correlationId, "Request body is required.");
        }

        if (!TryReadRequired(payload, "serverId", out var serverId, out var earlyError, correlationId))
        {
            return earlyError!;
        }

        // Traced values: 100 passes; 0 and -5 fail the lower bound; 10.5 and "100" fail the number
        // and integer checks; a value beyond Int64 fails TryGetInt64.
        if (!json.TryGetProperty("targetAllocatedGiB", out var targetElement)
            || targetElement.ValueKind != JsonValueKind.Number
            || !targetElement.TryGetInt64(out var targetAllocatedGiB)
            || targetAllocatedGiB < 1)
        {
            return Fail(correlationId, "targetAllocatedGiB must be a positive integer.");
        }

        var message = new IncreaseVelleRexBlockVolumeMessage
        {
            ServerId = serverId!,
            TargetAllocatedGiB = targetAllocatedGiB,
        };

        // The optional flag is set only for a JSON boolean; any other kind is ignored rather than
        // rejected.
        if (json.TryGetProperty("autoScaleBlockVolume", out var autoScaleElement)
            && autoScaleElement.ValueKind is JsonValueKind.True or JsonValueKind.False)
        {
            message.AutoScaleBlockVolume = autoScaleElement.GetBoolean();
        }

        var result = await _bootstrap.OfficeVelleRex.IncreaseBlockVolumeAsync(message, cancellationToken).ConfigureAwait(false);

        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { server = result.Value.Server is null ? null : MapServer(result.Value.Server) });
    }

    /// <summary>
    /// Partial update: only properties that are present and of an accepted kind are copied, and
    /// everything else stays unset in the message.
    /// </summary>
    public async Task<BridgeInvokeResponse> UpdateServerAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveAuthenticated(correlationId, out var authFailure))
        {
            return authFailure!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object } json)
        {
            return Fail(correlationId, "Request body is required.");
        }

        if (!TryReadRequired(payload, "serverId", out var serverId, out var earlyError, correlationId))
        {
            return earlyError!;
        }

        var message = new UpdateVelleRexServerMessage { ServerId = serverId! };

        // name accepts a string or JSON null. "  Ops  " is sent as "Ops", and null is sent as an
        // empty string. A missing name or a name of any other kind leaves Name unset.
        if (json.TryGetProperty("name", out var nameElement)
            && nameElement.ValueKind is JsonValueKind.String or JsonValueKind.Null)
        {
            message.Name = (nameElement.ValueKind == JsonValueKind.String
                ? nameElement.GetString()?.Trim()
                : null) ?? string.Empty;
        }

        // A missing or non-boolean isBrowsable leaves the field unset.
        if (json.TryGetProperty("isBrowsable", out var browsableElement)
            && browsableElement.ValueKind is JsonValueKind.True or JsonValueKind.False)
        {
            message.IsBrowsable = browsableElement.ValueKind == JsonValueKind.True;
        }

        // allowPublicJoin follows the same rule as isBrowsable.
        if (json.TryGetProperty("allowPublicJoin", out var publicJoinElement)
            && publicJoinElement.ValueKind is JsonValueKind.True or JsonValueKind.False)
        {
            message.AllowPublicJoin = publicJoinElement.ValueKind == JsonValueKind.True;
        }

        var result = await _bootstrap.OfficeVelleRex.UpdateServerAsync(message, cancellationToken).ConfigureAwait(false);

        // Here result.Value.Server is passed straight to MapServer, without the null check used in
        // the block-volume handlers.
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { server = MapServer(result.Value.Server) });
    }

    /// <summary>
    /// Deletes a server by purging it and requires confirmName. The payload is validated before
    /// auth, so a malformed request gets a validation message whether or not the caller is signed
    /// in.
    /// </summary>
    public async Task<BridgeInvokeResponse> DeleteServerAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (payload is not { ValueKind: JsonValueKind.Object } json)
        {
            return Fail(correlationId, "Request body is required.");
        }

        if (!TryReadRequired(payload, "serverId", out var serverId, out var earlyError, correlationId))
        {
            return earlyError!;
        }

        // confirmName is trimmed and must not be blank before the service is called; the service
        // itself compares it with the server.
        var confirmName = ReadString(json, "confirmName")?.Trim();
        if (string.IsNullOrWhiteSpace(confirmName))
        {
            return Fail(correlationId, "confirmName is required.");
        }

        if (!TryResolveAuthenticated(correlationId, out var authFailure))
        {
            return authFailure!;
        }

        // Deletion goes through PurgeServerAsync, and success returns only a success flag.
        var purge = await _bootstrap.OfficeVelleRex.PurgeServerAsync(
            new PurgeVelleRexServerMessage { ServerId = serverId!, ConfirmName = confirmName },
            cancellationToken).ConfigureAwait(false);

        if (!purge.IsError)
        {
            return Ok(correlationId, new { success = true });
        }

        // The token is worked out here so that it can be logged next to the raw debug code and
        // error text.
        var deleteErrorToken = DeleteErrorToken(purge.DebugCode);
        // The message and the fields are passed as delegates, so they are built only if
        // LogDebugLazy invokes them.
        _bootstrap.Logger.LogDebugLazy(
            () => "Office VelleRex delete failed",
            null,
            () => new Dictionary<string, object?>
            {
                ["debugCode"] = purge.DebugCode,
                ["error"] = purge.Error,
                ["errorCode"] = deleteErrorToken,
            },
            "clientsv2.office.vellerex.delete.failed");

        // Deletion always fails with a coded error. Unknown debug codes become
        // vellerex_delete_failed rather than the server's text.
        return DeleteFailureResponse(correlationId, purge.DebugCode);
    }

    /// <summary>
    /// Maps server-creation debug codes to tokens. Any other code returns null so that callers can
    /// fall back to a generic failure.
    /// </summary>
    internal static string? CreateErrorToken(int debugCode) => debugCode switch
    {
        16226 => "vellerex_create_denied",
        16227 => "vellerex_create_limit_reached",
        16228 => "vellerex_create_rate_limited",
        _ => null,
    };

    /// <summary>
    /// Only one join debug code has a token; every other code returns null, and
    /// JoinFailureOrGeneric then uses the service text.
    /// </summary>
    internal static string? JoinErrorToken(int debugCode) => debugCode switch
    {
        16229 => "vellerex_join_server_full",
        _ => null,
    };

    /// <summary>
    /// Four plan-change debug codes map to tokens. Any other code, including 0, returns null, which
    /// both plan handlers take as a signal to use the service's error text.
    /// </summary>
    internal static string? ChangePlanErrorToken(int debugCode) => debugCode switch
    {
        16230 => "vellerex_change_plan_member_limit",
        16237 =>
            "vellerex_plan_pooled_blocked_after_dedicated",
        16238 =>
            "vellerex_plan_free_blocked_after_paid",
        16239 =>
            "vellerex_plan_lower_paid_blocked",
        _ => null,
    };

    /// <summary>
    /// Maps one storage debug code to a token and returns null for all others.
    /// </summary>
    internal static string? StorageErrorToken(int debugCode) => debugCode switch
    {
        16231 => "vellerex_storage_quota_reached",
        _ => null,
    };

    /// <summary>
    /// Used by SetStorageSpendCapAsync: two debug codes map to tokens and every other code returns
    /// null.
    /// </summary>
    internal static string? StorageSpendCapErrorToken(int debugCode) => debugCode switch
    {
        16244 => "vellerex_storage_spend_cap_not_owner",
        16245 => "vellerex_storage_spend_cap_out_of_range",
        _ => null,
    };

    /// <summary>
    /// A mapped join code goes out through FailCode; otherwise the service's error text is passed
    /// to FailStatic.
    /// </summary>
    private static BridgeInvokeResponse JoinFailureOrGeneric(string correlationId, int debugCode, string error)
    {
        var code = JoinErrorToken(debugCode);
        if (code is not null)
        {
            return FailCode(correlationId, code);
        }

        return FailStatic(correlationId, error);
    }

    /// <summary>
    /// Returns null when the debug code has no creation token, so the caller must build its own
    /// failure. When the code is mapped, the token fills both Error and ErrorCode.
    /// </summary>
    internal static BridgeInvokeResponse? CreateFailureResponse(string correlationId, int debugCode)
    {
        var code = CreateErrorToken(debugCode);
        if (code is null)
        {
            return null;
        }

        return new BridgeInvokeResponse(correlationId, Ok: false, Payload: null, Error: code, ErrorCode: code);
    }

    /// <summary>
    /// Never returns null: any unmapped code, including 0, becomes the generic delete token, so a
    /// delete failure always carries a code.
    /// </summary>
    internal static string DeleteErrorToken(int debugCode) => debugCode switch
    {
        16221 => "vellerex_delete_not_found",
        16222 => "vellerex_delete_denied",
        16223 => "vellerex_delete_confirm_mismatch",
        16224 => "vellerex_delete_busy",
        _ => "vellerex_delete_failed",
    };

    /// <summary>
    /// Always builds a failed response that has no payload and uses the delete token as both Error
    /// and ErrorCode.
    /// </summary>
    internal static BridgeInvokeResponse DeleteFailureResponse(string correlationId, int debugCode)
    {
        var code = DeleteErrorToken(debugCode);
        return new BridgeInvokeResponse(correlationId, Ok: false, Payload: null, Error: code, ErrorCode: code);
    }

    /// <summary>
    /// Fetches the billing summary. serverId is optional, and a non-object payload is accepted and
    /// treated as having no serverId.
    /// </summary>
    public async Task<BridgeInvokeResponse> GetBillingAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveAuthenticated(correlationId, out var authFailure))
        {
            return authFailure!;
        }

        string? serverId = null;
        if (payload is { ValueKind: JsonValueKind.Object } json)
        {
            serverId = ReadString(json, "serverId")?.Trim();
        }

        var request = new GetVelleRexBillingSummaryMessage();
        // A missing, blank or whitespace serverId leaves ServerId unset, so the summary request is
        // sent without a server.
        if (!string.IsNullOrWhiteSpace(serverId))
        {
            request.ServerId = serverId;
        }

        var result = await _bootstrap.OfficeVelleRex.GetBillingSummaryAsync(request, cancellationToken).ConfigureAwait(false);

        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { summary = MapBillingSummary(result.Value.Summary) });
    }

    /// <summary>
    /// Sets or clears a server's storage spend cap. Known debug codes on failure become spend-cap
    /// tokens.
    /// </summary>
    public async Task<BridgeInvokeResponse> SetStorageSpendCapAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveAuthenticated(correlationId, out var authFailure))
        {
            return authFailure!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object } json)
        {
            return Fail(correlationId, "Request body is required.");
        }

        if (!TryReadRequired(payload, "serverId", out var serverId, out var earlyError, correlationId))
        {
            return earlyError!;
        }

        var message = new SetVelleRexStorageSpendCapMessage { ServerId = serverId! };

        // A missing usdCents or a JSON null leaves UsdCents unset. Otherwise the value must be an
        // integer that fits Int32: 500 is sent, while 12.5, "500" or 3000000000 return the error
        // below.
        if (json.TryGetProperty("usdCents", out var usdCentsElement) && usdCentsElement.ValueKind != JsonValueKind.Null)
        {
            if (usdCentsElement.ValueKind != JsonValueKind.Number || !usdCentsElement.TryGetInt32(out var usdCentsValue))
            {
                return Fail(correlationId, "usdCents must be an integer or null.");
            }

            message.UsdCents = usdCentsValue;
        }

        var result = await _bootstrap.OfficeVelleRex.SetStorageSpendCapAsync(message, cancellationToken).ConfigureAwait(false);

        if (!result.IsError)
        {
            return Ok(correlationId, new { summary = MapBillingSummary(result.Value.Summary) });
        }

        var token = StorageSpendCapErrorToken(result.DebugCode);
        return token is null ? Fail(correlationId, result.Error) : FailCode(correlationId, token);
    }

    /// <summary>
    /// Asks the service to schedule a billing cancellation for a server. serverId and a trimmed,
    /// non-blank idempotencyKey are required.
    /// </summary>
    public async Task<BridgeInvokeResponse> CancelBillingAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveAuthenticated(correlationId, out var authFailure))
        {
            return authFailure!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object } json)
        {
            return Fail(correlationId, "Request body is required.");
        }

        if (!TryReadRequired(payload, "serverId", out var serverId, out var earlyError, correlationId))
        {
            return earlyError!;
        }

        var idempotencyKey = ReadString(json, "idempotencyKey")?.Trim();
        if (string.IsNullOrWhiteSpace(idempotencyKey))
        {
            return Fail(correlationId, "idempotencyKey is required.");
        }

        var message = new ScheduleVelleRexBillingCancellationMessage
        {
            ServerId = serverId!,
            IdempotencyKey = idempotencyKey,
        };

        // A successful call returns only a success flag and no billing summary.
        var result = await _bootstrap.OfficeVelleRex.ScheduleBillingCancellationAsync(message, cancellationToken).ConfigureAwait(false);

        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { success = true });
    }

    /// <summary>
    /// Development only — creates a fresh local VelleRex server.
    /// </summary>
    public async Task<BridgeInvokeResponse> ResetLocalServerAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        // The environment check runs before auth, so outside Dev every call fails with this
        // message whether or not the caller is signed in.
        if (LorviZo.Config.ConfigurationProvider.AppEnvMode != PelvaVo.StaticLib.AppEnvMode.Dev)
        {
            return Fail(correlationId, "office.vellerex.resetLocalServer is only available in Development.");
        }

        if (!TryResolveAuthenticated(correlationId, out var authFailure))
        {
            return authFailure!;
        }

        // The default key is a version 7 GUID written as 32 hex digits without hyphens, so each
        // call gets a new key. A non-blank idempotencyKey in the payload replaces it, which lets
        // repeated calls share one key.
        var idempotencyKey = Guid.CreateVersion7().ToString("N");
        // The nullable locals record whether the payload supplied each value, so only supplied
        // values are copied into the message.
        string? name = null;
        bool? isBrowsable = null;
        bool? allowPublicJoin = null;
        if (payload is { ValueKind: JsonValueKind.Object } json)
        {
            var keyOverride = ReadString(json, "idempotencyKey")?.Trim();
            if (!string.IsNullOrWhiteSpace(keyOverride))
            {
                idempotencyKey = keyOverride;
            }

            // The name is trimmed here; a blank result is left out of the message further down.
            name = ReadString(json, "name")?.Trim();
            if (json.TryGetProperty("isBrowsable", out var browsableElement)
                && browsableElement.ValueKind is JsonValueKind.True or JsonValueKind.False)
            {
                isBrowsable = browsableElement.ValueKind == JsonValueKind.True;
            }

            if (json.TryGetProperty("allowPublicJoin", out var publicJoinElement)
                && publicJoinElement.ValueKind is JsonValueKind.True or JsonValueKind.False)
            {
                allowPublicJoin = publicJoinElement.ValueKind == JsonValueKind.True;
            }
        }

        var message = new CreateLocalVelleRexServerMessage { IdempotencyKey = idempotencyKey };
        if (!string.IsNullOrWhiteSpace(name))
        {
            message.Name = name;
        }

        if (isBrowsable.HasValue)
        {
            message.IsBrowsable = isBrowsable.Value;
        }

        if (allowPublicJoin.HasValue)
        {
            message.AllowPublicJoin = allowPublicJoin.Value;
        }

        var result = await _bootstrap.OfficeVelleRex.CreateLocalServerAsync(message, cancellationToken).ConfigureAwait(false);

        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { server = MapServer(result.Value.Server) });
    }

    /// <summary>
    /// Reads the stored last-selected server id without an auth check. A missing, empty or
    /// whitespace value is reported as a null serverId, and a stored value is trimmed.
    /// </summary>
    public BridgeInvokeResponse GetLastSelectedServer(string correlationId)
    {
        string? serverId = null;
        if (_bootstrap.LocalStorage.TryGet(LastSelectedServerStorageKey, out var raw)
            && !string.IsNullOrWhiteSpace(raw))
        {
            serverId = raw.Trim();
        }

        return Ok(correlationId, new { serverId });
    }

    public BridgeInvokeResponse SetLastSelectedServer(string correlationId, JsonElement? payload)
    {
        if (payload is not { ValueKind: JsonValueKind.Object } json)
        {
            return Fail(correlationId, "Request body is required.");
        }

        // A serverId that is missing or empty after trimming clears the stored value by writing
        // null; otherwise the trimmed id is stored and echoed back.
        var serverId = ReadString(json, "serverId")?.Trim();
        if (string.IsNullOrEmpty(serverId))
        {
            _bootstrap.LocalStorage.Set(LastSelectedServerStorageKey, (string?)null);
            return Ok(correlationId, new { serverId = (string?)null });
        }

        _bootstrap.LocalStorage.Set(LastSelectedServerStorageKey, serverId);
        return Ok(correlationId, new { serverId });
    }

    public BridgeInvokeResponse GetTodoList(string correlationId, JsonElement? payload)
    {
        if (!TryReadRequired(payload, "serverId", out var serverId, out var earlyError, correlationId))
        {
            return earlyError!;
        }

        var todos = ReadStoredTodos(serverId!);
        return Ok(correlationId, new { todos });
    }

    public BridgeInvokeResponse SetTodoList(string correlationId, JsonElement? payload)
    {
        if (payload is not { ValueKind: JsonValueKind.Object } json)
        {
            return Fail(correlationId, "Request body is required.");
        }

        if (!TryReadRequired(payload, "serverId", out var serverId, out var earlyError, correlationId))
        {
            return earlyError!;
        }

        if (!json.TryGetProperty("todos", out var todosElement) || todosElement.ValueKind != JsonValueKind.Array)
        {
            return Fail(correlationId, "todos array is required.");
        }

        // Example: [{"id":" a ","done":"yes"}, 5, {"id":""}] becomes a single entry {id:"a",
        // text:"", done:false}, because the number and the blank id are skipped.
        var normalized = new List<object>();
        foreach (var item in todosElement.EnumerateArray())
        {
            if (item.ValueKind != JsonValueKind.Object)
            {
                continue;
            }

            // Ids are trimmed, and items with no id or a blank id are dropped. Duplicate ids are
            // kept as they are.
            var id = ReadString(item, "id")?.Trim() ?? string.Empty;
            if (id.Length == 0)
            {
                continue;
            }

            // text is stored untrimmed and defaults to an empty string. done is true only for a
            // JSON true, so "true" or 1 count as false.
            normalized.Add(new
            {
                id,
                text = ReadString(item, "text") ?? string.Empty,
                done = item.TryGetProperty("done", out var doneElement) && doneElement.ValueKind == JsonValueKind.True,
            });
        }

        _bootstrap.LocalStorage.Set(TodoListStorageKeyPrefix + serverId!, JsonSerializer.Serialize(normalized));

        // The reply returns the normalized list, so the caller can see which items were dropped or
        // changed.
        return Ok(correlationId, new { todos = normalized });
    }
}
