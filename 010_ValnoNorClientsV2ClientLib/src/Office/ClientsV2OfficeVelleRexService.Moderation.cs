/*
 * Turns bridge invoke requests into edge-session calls for setting one's alias, reporting
 * messages, managing reports, bans, kicks, blocks, leaving the server, and content filter lists
 * and terms. Each public method passes the payload to InvokeEdgeAsync or InvokeModerationAsync
 * along with a lambda. The lambda reads and checks its fields, awaits one session call, and shapes
 * the result into an anonymous object through Ok. A missing or malformed field returns an error
 * response before any RPC is made. The static mappers turn an RpcException into a failed
 * BridgeInvokeResponse, using a known token from the status detail as ErrorCode where one matches.
 */
using System;
using System.Linq;
using System.Text.Json;
using Grpc.Core;
using VelleRex.Client;
using VelleRex.Proto.Edge.V1;
using ValnoNor.ClientsV2.UiBridge;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf.WellKnownTypes;

namespace ValnoNor.ClientsV2.ClientLib.Office;

public sealed partial class ClientsV2OfficeVelleRexService
{
    public Task<BridgeInvokeResponse> EdgeSetMyAliasAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        // The RpcException is caught inside the lambda, so the alias-specific mapping below
        // produces the failure response for this call.
        return InvokeEdgeAsync(
            correlationId,
            payload,
            async (session, el) =>
            {
                // A missing alias is sent as an empty string rather than rejected locally, so the
                // server decides whether it is valid and any rejection comes back through
                // MapAliasRpcFailure.
                var alias = ReadString(el, "alias") ?? string.Empty;

                try
                {
                    var member = await session
                        .SetMyAliasAsync(alias, cancellationToken)
                        .ConfigureAwait(false);

                    // The returned member is shaped by MapMember and nested under a member
                    // property.
                    return Ok(correlationId, new { member = MapMember(member) });
                }
                catch (RpcException ex)
                {
                    return MapAliasRpcFailure(correlationId, ex);
                }
            });
    }

    /// <summary>
    /// Maps an alias RPC failure to a response using the gRPC status code first and the detail text
    /// second, so the same detail under a different status code gives no code.
    /// </summary>
    internal static BridgeInvokeResponse MapAliasRpcFailure(string correlationId, RpcException ex)
    {
        // A null detail becomes empty so the Contains checks below cannot throw; the raw, possibly
        // null, detail is still used as the fallback Error text.
        var detail  = ex.Status.Detail ?? string.Empty;
        var code    = (string?)null;

        // InvalidArgument always maps to alias_invalid, whatever the detail says.
        if (ex.StatusCode == StatusCode.InvalidArgument)
        {
            code = "alias_invalid";
        }
        else if (ex.StatusCode == StatusCode.AlreadyExists)
        {
            // alias_matches_username is tested before alias_taken, so a detail containing both
            // yields alias_matches_username. AlreadyExists with neither token, or any other status
            // code, leaves code null.
            if (detail.Contains("alias_matches_username", StringComparison.Ordinal))
            {
                code = "alias_matches_username";
            }
            else if (detail.Contains("alias_taken", StringComparison.Ordinal))
            {
                code = "alias_taken";
            }
        }

        // When we recognise the code, BridgeInvokeResponse.Error == code. When we
        // don't, we keep the server's original detail text on Error and leave
        // ErrorCode empty.
        return new BridgeInvokeResponse(
            correlationId,
            Ok: false,
            Payload: null,
            Error: code ?? ex.Status.Detail,
            ErrorCode: code);
    }

    /// <summary>
    /// Case-sensitive substring test of the status detail for VelleRexBannedCode. A null detail
    /// counts as empty and gives false.
    /// </summary>
    internal static bool IsVelleRexBanned(RpcException ex) =>
        (ex.Status.Detail ?? string.Empty).Contains(VelleRexBannedCode, StringComparison.Ordinal);

    /// <summary>
    /// Maps a moderation RPC failure to a bridge response, surfacing a known error
    /// token (such as ``vellerex_banned``) found in the status detail as the error code.
    /// </summary>
    internal static BridgeInvokeResponse MapModerationRpcFailure(string correlationId, RpcException ex)
    {
        // For example, a detail of "kick_role_too_high: target outranks caller" yields code
        // "kick_role_too_high", and both Error and ErrorCode carry that token.
        var detail = ex.Status.Detail ?? string.Empty;
        var code   = ModerationDetailToken(detail);

        // With no matching token, Error falls back to the full detail text (empty if the status
        // had none) and ErrorCode stays null.
        return new BridgeInvokeResponse(
            correlationId,
            Ok: false,
            Payload: null,
            Error: code ?? detail,
            ErrorCode: code);
    }

    /// <summary>
    /// Reaction failures share the moderation token mapping, except for one status code that gets a
    /// fixed code.
    /// </summary>
    internal static BridgeInvokeResponse MapReactionRpcFailure(string correlationId, RpcException ex)
    {
        // An Unimplemented status is reported as PresenceSnapshotNotSupportedCode in both Error
        // and ErrorCode, without looking at the detail.
        if (ex.StatusCode == StatusCode.Unimplemented)
        {
            return new BridgeInvokeResponse(
                correlationId,
                Ok: false,
                Payload: null,
                Error: PresenceSnapshotNotSupportedCode,
                ErrorCode: PresenceSnapshotNotSupportedCode);
        }

        return MapModerationRpcFailure(correlationId, ex);
    }

    /// <summary>
    /// Wraps a caller-supplied edge operation so that any RpcException it throws becomes a
    /// moderation-mapped failure response instead of propagating.
    /// </summary>
    private Task<BridgeInvokeResponse> InvokeChannelTrashAsync(
        string correlationId,
        JsonElement? payload,
        Func<VelleRexEdgeSessionClient, JsonElement, Task<BridgeInvokeResponse>> invoke)
    {
        return InvokeEdgeAsync(
            correlationId,
            payload,
            async (session, el) =>
            {
                try
                {
                    return await invoke(session, el).ConfigureAwait(false);
                }
                catch (RpcException ex)
                {
                    return MapModerationRpcFailure(correlationId, ex);
                }
            });
    }

    /// <summary>
    /// Returns the first token in the array below that occurs in the detail, using an ordinal,
    /// case-sensitive substring match. It returns null when none match, including for an empty
    /// detail.
    /// </summary>
    private static string? ModerationDetailToken(string detail)
    {
        // Order matters because the first match wins. A detail that contains both "rate_limited"
        // and "ban_owner" returns "rate_limited". Adding a token that is a substring of a later
        // one would hide the later one.
        string[] tokens =
        [
            "rate_limited",
            "report_self",
            "report_not_found",
            "report_already_resolved",
            "block_self",
            "block_target_unknown",
            "ban_self",
            "ban_owner",
            "ban_role_too_high",
            "kick_self",
            "kick_owner",
            "kick_target_not_member",
            "kick_role_too_high",
            "leave_owner",
            "vellerex_removed",
            "moderation_forbidden",
            "action_forbidden",
            "action_not_declared",
            VelleRexBannedCode,
            "reply_target_invalid",
            "mention_limit",
            "reaction_invalid_code",
            "reaction_message_not_found",
            "reaction_message_deleted",
            "reaction_user_cap",
            "reaction_message_cap",
            "content_filter_list_not_found",
            "content_filter_list_limit",
            "content_filter_term_limit",
            "content_filter_name_invalid",
            "content_filter_name_taken",
            "content_filter_term_invalid",
            "channel_not_found",
            "channel_not_deleted",
            "channel_restore_expired",
        ];

        // This is a linear scan over every token for each call. Matching is by containment, so
        // surrounding text in the detail does not prevent a match.
        foreach (var token in tokens)
        {
            if (detail.Contains(token, StringComparison.Ordinal))
            {
                return token;
            }
        }

        return null;
    }

    public Task<BridgeInvokeResponse> EdgeReportMessageAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        return InvokeModerationAsync(
            correlationId,
            payload,
            async (session, el) =>
            {
                // The fields are checked in a fixed order: channel, then message, then reason.
                // Only the first failure is reported. The GUID readers supply a complete error
                // response, while the reason parser supplies only text that Fail wraps.
                if (!TryReadChannelId(el, out var channelId, out var chanErr, correlationId))
                {
                    return chanErr!;
                }

                if (!TryReadGuid(el, "messageId", out var messageId, out var msgErr, correlationId))
                {
                    return msgErr!;
                }

                if (!TryParseReportReason(ReadString(el, "reason"), out var reason, out var reasonError))
                {
                    return Fail(correlationId, reasonError!);
                }

                // details is optional and is forwarded as read, null when absent. The
                // server-issued report id is the only field in the success payload.
                var reportId = await session
                    .ReportMessageAsync(channelId, messageId, reason, ReadString(el, "details"), cancellationToken)
                    .ConfigureAwait(false);

                return Ok(correlationId, new { reportId });
            });
    }

    public Task<BridgeInvokeResponse> EdgeListReportsAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        return InvokeModerationAsync(
            correlationId,
            payload,
            async (session, el) =>
            {
                // Every filter is optional. A missing status or beforeReportId is passed as
                // whatever the optional readers return. A missing take becomes 0, and the server
                // decides what that means.
                var status           = TryParseOptionalReportStatus(ReadString(el, "status"));
                var beforeReportId   = TryReadOptionalGuid(el, "beforeReportId");
                var take             = TryReadInt32(el, "take") ?? 0;

                var response = await session
                    .ListReportsAsync(status, beforeReportId, take, cancellationToken)
                    .ConfigureAwait(false);

                // hasMore is passed through from the server response so the caller can tell
                // whether another page exists. Each report is shaped by MapReport.
                return Ok(correlationId, new
                {
                    reports     = response.Reports.Select(MapReport).ToList(),
                    hasMore     = response.HasMore,
                });
            });
    }

    public Task<BridgeInvokeResponse> EdgeResolveReportAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        return InvokeModerationAsync(
            correlationId,
            payload,
            async (session, el) =>
            {
                // Both reportId and a parseable resolution are required before the resolve RPC is
                // sent.
                if (!TryReadGuid(el, "reportId", out var reportId, out var reportErr, correlationId))
                {
                    return reportErr!;
                }

                if (!TryParseReportResolution(ReadString(el, "resolution"), out var resolution, out var resolutionError))
                {
                    return Fail(correlationId, resolutionError!);
                }

                await session
                    .ResolveReportAsync(reportId, resolution, cancellationToken)
                    .ConfigureAwait(false);

                // The response carries no server data, only an ok flag and the echoed reportId.
                return Ok(correlationId, new { ok = true, reportId });
            });
    }

    public Task<BridgeInvokeResponse> EdgeBanUserAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        return InvokeModerationAsync(
            correlationId,
            payload,
            async (session, el) =>
            {
                // Only userId is required. reason is forwarded as read, possibly null.
                if (!TryReadGuid(el, "userId", out var userId, out var userErr, correlationId))
                {
                    return userErr!;
                }

                // An optional reportId lets the ban reference a report. An absent or unreadable
                // value is passed through from TryReadOptionalGuid rather than failing the call.
                var reportId = TryReadOptionalGuid(el, "reportId");

                await session
                    .BanUserAsync(userId, ReadString(el, "reason"), reportId, cancellationToken)
                    .ConfigureAwait(false);

                return Ok(correlationId, new { ok = true, userId });
            });
    }

    public Task<BridgeInvokeResponse> EdgeKickMemberAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        // Kick follows the same shape as ban but has no report link. The target userId is echoed
        // back on success.
        return InvokeModerationAsync(
            correlationId,
            payload,
            async (session, el) =>
            {
                if (!TryReadGuid(el, "userId", out var userId, out var userErr, correlationId))
                {
                    return userErr!;
                }

                await session
                    .KickMemberAsync(userId, ReadString(el, "reason"), cancellationToken)
                    .ConfigureAwait(false);

                return Ok(correlationId, new { ok = true, userId });
            });
    }

    public Task<BridgeInvokeResponse> EdgeLeaveServerAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        // No payload fields are read. The session identifies who is leaving.
        return InvokeModerationAsync(
            correlationId,
            payload,
            async (session, _) =>
            {
                await session.LeaveServerAsync(cancellationToken).ConfigureAwait(false);
                return Ok(correlationId, new { ok = true });
            });
    }

    public Task<BridgeInvokeResponse> EdgeUnbanUserAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        // Unban only needs the target userId.
        return InvokeModerationAsync(
            correlationId,
            payload,
            async (session, el) =>
            {
                if (!TryReadGuid(el, "userId", out var userId, out var userErr, correlationId))
                {
                    return userErr!;
                }

                await session.UnbanUserAsync(userId, cancellationToken).ConfigureAwait(false);
                return Ok(correlationId, new { ok = true, userId });
            });
    }

    public Task<BridgeInvokeResponse> EdgeListBansAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        return InvokeModerationAsync(
            correlationId,
            payload,
            async (session, _) =>
            {
                // Each ban entry is shaped by MapBan and materialised into a list before
                // serialisation.
                var bans = await session.ListBansAsync(cancellationToken).ConfigureAwait(false);
                return Ok(correlationId, new { bans = bans.Select(MapBan).ToList() });
            });
    }

    public Task<BridgeInvokeResponse> EdgeBlockUserAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        // Blocking needs only the target userId. The server rejects cases such as blocking oneself
        // with tokens that ModerationDetailToken recognises.
        return InvokeModerationAsync(
            correlationId,
            payload,
            async (session, el) =>
            {
                if (!TryReadGuid(el, "userId", out var userId, out var userErr, correlationId))
                {
                    return userErr!;
                }

                await session.BlockUserAsync(userId, cancellationToken).ConfigureAwait(false);
                return Ok(correlationId, new { ok = true, userId });
            });
    }

    public Task<BridgeInvokeResponse> EdgeUnblockUserAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        // Mirrors block: userId is required and echoed back on success.
        return InvokeModerationAsync(
            correlationId,
            payload,
            async (session, el) =>
            {
                if (!TryReadGuid(el, "userId", out var userId, out var userErr, correlationId))
                {
                    return userErr!;
                }

                await session.UnblockUserAsync(userId, cancellationToken).ConfigureAwait(false);
                return Ok(correlationId, new { ok = true, userId });
            });
    }

    public Task<BridgeInvokeResponse> EdgeListMyBlocksAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        // Lists the calling user's own blocks, each shaped by MapBlockedUser.
        return InvokeModerationAsync(
            correlationId,
            payload,
            async (session, _) =>
            {
                var blocks = await session.ListMyBlocksAsync(cancellationToken).ConfigureAwait(false);
                return Ok(correlationId, new { blocks = blocks.Select(MapBlockedUser).ToList() });
            });
    }

    public Task<BridgeInvokeResponse> EdgeListContentFilterListsAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        // Each list is shaped by MapContentFilterList, so timestamps arrive as ISO 8601 strings.
        return InvokeModerationAsync(
            correlationId,
            payload,
            async (session, _) =>
            {
                var lists = await session.ListContentFilterListsAsync(cancellationToken).ConfigureAwait(false);
                return Ok(correlationId, new { lists = lists.Select(MapContentFilterList).ToList() });
            });
    }

    public Task<BridgeInvokeResponse> EdgeCreateContentFilterListAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        return InvokeModerationAsync(
            correlationId,
            payload,
            async (session, el) =>
            {
                // name is required and validated locally. isEnabled is read without being required
                // and is passed on as read.
                if (!TryReadRequired(el, "name", out var name, out var nameError, correlationId))
                {
                    return nameError!;
                }

                var list = await session
                    .CreateContentFilterListAsync(name, TryReadBool(el, "isEnabled"), cancellationToken)
                    .ConfigureAwait(false);

                // Unlike most calls here, the mapped list object is the whole payload rather than
                // being nested under a property.
                return Ok(correlationId, MapContentFilterList(list));
            });
    }

    public Task<BridgeInvokeResponse> EdgeUpdateContentFilterListAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        return InvokeModerationAsync(
            correlationId,
            payload,
            async (session, el) =>
            {
                // Only listId is required. name may be null when it is absent from the payload.
                // Both name and isEnabled are forwarded as read, and the server decides what a
                // missing value means for the update.
                if (!TryReadGuid(el, "listId", out var listId, out var idError, correlationId))
                {
                    return idError!;
                }

                var list = await session
                    .UpdateContentFilterListAsync(
                        listId,
                        ReadString(el, "name"),
                        TryReadBool(el, "isEnabled"),
                        cancellationToken)
                    .ConfigureAwait(false);

                return Ok(correlationId, MapContentFilterList(list));
            });
    }

    public Task<BridgeInvokeResponse> EdgeDeleteContentFilterListAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        return InvokeModerationAsync(
            correlationId,
            payload,
            async (session, el) =>
            {
                // The list id is echoed back, since the delete RPC returns nothing to map.
                if (!TryReadGuid(el, "listId", out var listId, out var idError, correlationId))
                {
                    return idError!;
                }

                await session.DeleteContentFilterListAsync(listId, cancellationToken).ConfigureAwait(false);
                return Ok(correlationId, new { ok = true, listId });
            });
    }

    public Task<BridgeInvokeResponse> EdgeListContentFilterTermsAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        return InvokeModerationAsync(
            correlationId,
            payload,
            async (session, el) =>
            {
                // The terms of one list are fetched by its id and shaped by MapContentFilterTerm.
                if (!TryReadGuid(el, "listId", out var listId, out var idError, correlationId))
                {
                    return idError!;
                }

                var terms = await session.ListContentFilterTermsAsync(listId, cancellationToken).ConfigureAwait(false);
                return Ok(correlationId, new { terms = terms.Select(MapContentFilterTerm).ToList() });
            });
    }

    public Task<BridgeInvokeResponse> EdgeAddContentFilterTermsAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        return InvokeModerationAsync(
            correlationId,
            payload,
            async (session, el) =>
            {
                if (!TryReadGuid(el, "listId", out var listId, out var idError, correlationId))
                {
                    return idError!;
                }

                // A missing or unreadable terms field is rejected here with a plain message before
                // any RPC is made. How the server treats duplicates and invalid entries shows up
                // in the response counts.
                var terms = TryReadStringArray(el, "terms");
                if (terms is null)
                {
                    return Fail(correlationId, "terms is required.");
                }

                var response = await session
                    .AddContentFilterTermsAsync(listId, terms, cancellationToken)
                    .ConfigureAwait(false);

                // added and duplicates are passed through from the server. Each rejected row is
                // flattened to its term text and the reason the server gave for rejecting it.
                return Ok(correlationId, new
                {
                    added = response.Added,
                    duplicates = response.Duplicates,
                    rejected = response.Rejected.Select(row => new { term = row.Term, reason = row.Reason }).ToList(),
                });
            });
    }

    public Task<BridgeInvokeResponse> EdgeRemoveContentFilterTermsAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        return InvokeModerationAsync(
            correlationId,
            payload,
            async (session, el) =>
            {
                if (!TryReadGuid(el, "listId", out var listId, out var idError, correlationId))
                {
                    return idError!;
                }

                // Term ids are sent as strings and are not parsed as GUIDs here, so malformed ids
                // are left for the server to reject.
                var termIds = TryReadStringArray(el, "termIds");
                if (termIds is null)
                {
                    return Fail(correlationId, "termIds is required.");
                }

                var response = await session
                    .RemoveContentFilterTermsAsync(listId, termIds, cancellationToken)
                    .ConfigureAwait(false);

                // Only the server's removed count is returned. The caller can compare it with the
                // number of ids sent.
                return Ok(correlationId, new { removed = response.Removed });
            });
    }

    /// <summary>
    /// Timestamps are converted with ToDateTimeOffset, which yields a zero offset, and formatted
    /// with the round-trip "O" pattern, so they read as ISO 8601 with +00:00. An absent timestamp
    /// becomes null instead of throwing.
    /// </summary>
    private static object MapContentFilterList(
        VelleRex.Proto.Edge.V1.ContentFilterListDto list)
        => new
        {
            id = list.Id,
            name = list.Name,
            isEnabled = list.IsEnabled,
            termCount = list.TermCount,
            createdAtUtc = list.CreatedAtUtc?.ToDateTimeOffset().ToString("O"),
            updatedAtUtc = list.UpdatedAtUtc?.ToDateTimeOffset().ToString("O"),
        };

    /// <summary>
    /// Uses the same timestamp handling as MapContentFilterList. A term has only a creation time,
    /// so no updated field is emitted.
    /// </summary>
    private static object MapContentFilterTerm(
        VelleRex.Proto.Edge.V1.ContentFilterTermDto term)
        => new
        {
            id = term.Id,
            term = term.Term,
            createdAtUtc = term.CreatedAtUtc?.ToDateTimeOffset().ToString("O"),
        };
}
