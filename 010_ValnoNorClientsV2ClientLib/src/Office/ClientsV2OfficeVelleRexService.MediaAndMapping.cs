/*
 * Exposes bridge handlers for an Edge chat session and turns the session's protobuf DTOs into
 * plain JSON-shaped objects for the UI. Each public handler goes through InvokeEdgeAsync, which
 * checks authentication, reads the required serverId, looks up a connected session and turns any
 * leftover exception into a failed response. The reaction and moderation wrappers sit inside that
 * call and catch RpcException (and, for moderation, tokenised HubException) first, so those
 * failures get their own mapping rather than the generic message. The mapping helpers turn empty
 * optional strings into null, render timestamps as round-trip "O" strings and send enums as their
 * names. The parsers accept enum names in any case, with or without underscores.
 */
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.UiBridge;
using Google.Protobuf;
using Grpc.Core;
using Microsoft.AspNetCore.SignalR;
using VelleRex.Client;
using VelleRex.Proto.Edge.V1;

namespace ValnoNor.ClientsV2.ClientLib.Office;

/// <summary>OFFICE bridge for the VelleRex Edge chat client (office.vellerex.*).</summary>
public sealed partial class ClientsV2OfficeVelleRexService
{
    /// <summary>
    /// Runs under the moderation wrapper, so RPC and tokenised hub failures from SendReplyAsync
    /// become structured errors. The channel, the body and the reply target are all required and
    /// are read in that order; the first one missing or malformed returns its early response and
    /// nothing is sent.
    /// </summary>
    public Task<BridgeInvokeResponse> EdgeSendReplyAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
        => InvokeModerationAsync(correlationId, payload, async (session, el) =>
        {
            if (!TryReadChannelId(el, out var channelId, out var early, correlationId)) return early!;
            if (!TryReadRequired(el, "body", out var body, out early, correlationId)) return early!;
            if (!TryReadGuid(el, "replyToMessageId", out var replyTo, out early, correlationId)) return early!;
            // The file id is optional; it is read straight from the payload and echoed back in the
            // response whether or not one was given.
            var fileId = VelleRexEdgeSessionClient.ReadOptionalFileId(el);
            await session.SendReplyAsync(channelId, body, fileId, replyTo, cancellationToken).ConfigureAwait(false);
            return Ok(correlationId, new { sent = true, channelId, replyToMessageId = replyTo, fileId });
        });

    /// <summary>
    /// Adding and removing a reaction share the same validation and error mapping and differ only
    /// in the session call passed in.
    /// </summary>
    public Task<BridgeInvokeResponse> EdgeAddReactionAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
        => InvokeReactionAsync(correlationId, payload, cancellationToken, (session, channelId, messageId, code, ct) =>
            session.AddReactionAsync(channelId, messageId, code, ct));

    public Task<BridgeInvokeResponse> EdgeRemoveReactionAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
        => InvokeReactionAsync(correlationId, payload, cancellationToken, (session, channelId, messageId, code, ct) =>
            session.RemoveReactionAsync(channelId, messageId, code, ct));

    /// <summary>
    /// Requires channelId, messageId and code before calling the session. The delegate returns the
    /// message's reaction codes after the change, and those are echoed back next to the message id.
    /// </summary>
    private Task<BridgeInvokeResponse> InvokeReactionAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken,
        Func<VelleRexEdgeSessionClient, Guid, Guid, string, CancellationToken, Task<IReadOnlyList<string>>> invoke)
        => InvokeEdgeAsync(correlationId, payload, async (session, el) =>
        {
            if (!TryReadChannelId(el, out var channelId, out var early, correlationId)) return early!;
            if (!TryReadGuid(el, "messageId", out var messageId, out early, correlationId)) return early!;
            if (!TryReadRequired(el, "code", out var code, out early, correlationId)) return early!;

            try
            {
                var codes = await invoke(session, channelId, messageId, code, cancellationToken).ConfigureAwait(false);
                return Ok(correlationId, new { messageId, codes });
            }
            catch (RpcException rpc)
            {
                return MapReactionRpcFailure(correlationId, rpc);
            }
        });

    /// <summary>
    /// Wraps handlers whose failures carry moderation meaning. Any exception not caught here falls
    /// through to InvokeEdgeAsync and is returned as a plain failure with its message.
    /// </summary>
    private Task<BridgeInvokeResponse> InvokeModerationAsync(
        string? correlationId,
        JsonElement? payload,
        Func<VelleRexEdgeSessionClient, JsonElement, Task<BridgeInvokeResponse>> invoke)
        => InvokeEdgeAsync(correlationId, payload, async (session, el) =>
        {
            try
            {
                return await invoke(session, el).ConfigureAwait(false);
            }
            catch (RpcException rpc)
            {
                return MapModerationRpcFailure(correlationId, rpc);
            }
            catch (HubException hubEx) when (ModerationDetailToken(hubEx.Message) is { } token)
            {
                // The same token fills both the error text and the error code.
                return new BridgeInvokeResponse(correlationId, false, null, token, token);
            }
        });

    /// <summary>
    /// Reason and status are sent as enum names. Details, excerpt and resolver name become null
    /// when empty, and a missing timestamp becomes null rather than a formatted default.
    /// </summary>
    private static object MapReport(ReportDto report) => new
    {
        id = report.Id,
        channelId = report.ChannelId,
        messageId = report.MessageId,
        reportedUserId = report.ReportedUserId,
        reporterUserId = report.ReporterUserId,
        reportedDisplayName = report.ReportedDisplayName,
        reporterDisplayName = report.ReporterDisplayName,
        reason = report.Reason.ToString(),
        details = string.IsNullOrEmpty(report.Details) ? null : report.Details,
        messageExcerpt = string.IsNullOrEmpty(report.MessageExcerpt) ? null : report.MessageExcerpt,
        messageDeleted = report.MessageDeleted,
        status = report.Status.ToString(),
        createdAtUtc = report.CreatedAtUtc?.ToDateTimeOffset().ToString("O"),
        resolvedAtUtc = report.ResolvedAtUtc?.ToDateTimeOffset().ToString("O"),
        resolverDisplayName = string.IsNullOrEmpty(report.ResolverDisplayName) ? null : report.ResolverDisplayName,
    };

    private static object MapBan(BanDto ban) => new
    {
        userId = ban.UserId,
        displayName = ban.DisplayName,
        bannedByUserId = ban.BannedByUserId,
        bannedByDisplayName = ban.BannedByDisplayName,
        bannedAtUtc = ban.BannedAtUtc?.ToDateTimeOffset().ToString("O"),
        reason = string.IsNullOrEmpty(ban.Reason) ? null : ban.Reason,
    };

    /// <summary>
    /// Unlike the other string fields, the alias is dropped when it is only whitespace, not just
    /// when it is empty.
    /// </summary>
    private static object MapBlockedUser(BlockedUserDto user) => new
    {
        userId = user.UserId,
        displayName = user.DisplayName,
        alias = string.IsNullOrWhiteSpace(user.Alias) ? null : user.Alias,
        blockedAtUtc = user.BlockedAtUtc?.ToDateTimeOffset().ToString("O"),
    };

    /// <summary>
    /// Normalises by trimming and removing underscores, then tries a case-insensitive enum parse.
    /// If that fails, it matches the upper-cased text against both short names and prefixed names,
    /// so "hate_speech", "HateSpeech" and "REPORT_REASON_HATE_SPEECH" all give HateSpeech.
    /// </summary>
    private static bool TryParseReportReason(string raw, out ReportReason reason, out string? error)
    {
        reason = ReportReason.Unspecified;
        error = null;
        if (string.IsNullOrWhiteSpace(raw))
        {
            error = "reason is required.";
            return false;
        }

        var normalized = raw.Trim().Replace("_", string.Empty, StringComparison.Ordinal);
        // A successful parse to Unspecified is not accepted here. It falls into the switch, which
        // also yields Unspecified, so "unspecified" ends as "reason is invalid."
        if (Enum.TryParse(normalized, ignoreCase: true, out reason) && reason != ReportReason.Unspecified)
            return true;

        reason = normalized.ToUpperInvariant() switch
        {
            "SPAM" or "REPORTREASONSPAM" => ReportReason.Spam,
            "HARASSMENT" or "REPORTREASONHARASSMENT" => ReportReason.Harassment,
            "HATESPEECH" or "REPORTREASONHATESPEECH" => ReportReason.HateSpeech,
            "SEXUALCONTENT" or "REPORTREASONSEXUALCONTENT" => ReportReason.SexualContent,
            "VIOLENCE" or "REPORTREASONVIOLENCE" => ReportReason.Violence,
            "ILLEGALCONTENT" or "REPORTREASONILLEGALCONTENT" => ReportReason.IllegalContent,
            "OTHER" or "REPORTREASONOTHER" => ReportReason.Other,
            _ => ReportReason.Unspecified,
        };

        if (reason == ReportReason.Unspecified)
        {
            error = "reason is invalid.";
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns null both for blank input and for text that matches no status, so callers cannot
    /// tell an absent filter from an unknown one. Unlike the reason and resolution parsers, this
    /// one does not reject an Unspecified parse result.
    /// </summary>
    private static ReportStatus? TryParseOptionalReportStatus(string? raw)
    {
        if (string.IsNullOrWhiteSpace(raw))
            return null;

        var normalized = raw.Trim().Replace("_", string.Empty, StringComparison.Ordinal);
        if (Enum.TryParse(normalized, ignoreCase: true, out ReportStatus status))
            return status;

        return normalized.ToUpperInvariant() switch
        {
            "OPEN" or "REPORTSTATUSOPEN" => ReportStatus.Open,
            "IGNORED" or "REPORTSTATUSIGNORED" => ReportStatus.Ignored,
            "ACTIONED" or "REPORTSTATUSACTIONED" => ReportStatus.Actioned,
            _ => null,
        };
    }

    /// <summary>
    /// Follows the same normalisation as the reason parser. The fallback switch only knows the
    /// Ignored spellings, so any other resolution has to match an enum name directly.
    /// </summary>
    private static bool TryParseReportResolution(string raw, out ReportResolution resolution, out string? error)
    {
        resolution = ReportResolution.Unspecified;
        error = null;
        if (string.IsNullOrWhiteSpace(raw))
        {
            error = "resolution is required.";
            return false;
        }

        var normalized = raw.Trim().Replace("_", string.Empty, StringComparison.Ordinal);
        if (Enum.TryParse(normalized, ignoreCase: true, out resolution) && resolution != ReportResolution.Unspecified)
            return true;

        resolution = normalized.ToUpperInvariant() switch
        {
            "IGNORED" or "REPORTRESOLUTIONIGNORED" => ReportResolution.Ignored,
            _ => ReportResolution.Unspecified,
        };

        if (resolution == ReportResolution.Unspecified)
        {
            error = "resolution is invalid.";
            return false;
        }

        return true;
    }

    /// <summary>
    /// Pushes a progress event to the hub, with the upload id in hyphenated "D" form as the
    /// message's third argument.
    /// </summary>
    private void PublishUploadProgress(Guid uploadId, string status, long bytesSent, long totalBytes, string? error = null, string? mediaType = null)
    {
        _bootstrap.Hub.Publish(new BridgePushMessage(
            "office.vellerex.edge.uploadProgress",
            JsonSerializer.SerializeToElement(new
            {
                uploadId,
                bytesSent,
                totalBytes,
                status,
                error,
                mediaType,
                percent = totalBytes <= 0 ? 0 : (int)Math.Min(100, bytesSent * 100 / totalBytes),
            }, ClientsV2BridgeJson.Options),
            uploadId.ToString("D")));
    }

    /// <summary>
    /// Needs only serverId and channelId; the session's media config is returned under a "config"
    /// key.
    /// </summary>
    public Task<BridgeInvokeResponse> EdgeGetMediaConfigAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
        => InvokeEdgeAsync(correlationId, payload, async (session, el) =>
        {
            if (!TryReadGuid(el, "channelId", out var channelId, out var early, correlationId)) return early!;
            var config = await session.GetMediaConfigAsync(channelId, cancellationToken).ConfigureAwait(false);
            return Ok(correlationId, new { config = MapMediaConfig(config) });
        });

    public Task<BridgeInvokeResponse> EdgeJoinMediaAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
        => InvokeEdgeAsync(correlationId, payload, async (session, el) =>
        {
            if (!TryReadGuid(el, "channelId", out var channelId, out var early, correlationId)) return early!;
            // Audio is on unless wantAudio is literally JSON false; video is off unless wantVideo
            // is literally JSON true. So an empty payload asks for audio only, and a string
            // "false" still asks for audio.
            var wantAudio = !(el.TryGetProperty("wantAudio", out var wa) && wa.ValueKind == JsonValueKind.False);
            var wantVideo = el.TryGetProperty("wantVideo", out var wv) && wv.ValueKind == JsonValueKind.True;
            var joined = await session.JoinMediaAsync(channelId, wantAudio, wantVideo, cancellationToken).ConfigureAwait(false);
            // Build the absolute WebSocket URL here so the front end always sees a full URL.
            var webSocketUrl = VelleRexEdgeSessionClient.ToMediaWebSocketUrl(session.EdgeBaseUrl, joined.WsPath);
            var mapped = MapMediaJoin(joined, webSocketUrl);
            // A rejected join still returns the full mapped join object as payload, so the UI gets
            // the reason name and debug code together with the token.
            if (joined.RejectReason != MediaJoinRejectReason.None)
            {
                // A rejection: surface the structured reason together with a stable token
                // in both error and detail so the UI can branch on a single value.
                var rejectToken = MediaRejectToken(joined.RejectReason);
                return new BridgeInvokeResponse(
                    correlationId,
                    Ok: false,
                    Payload: JsonSerializer.SerializeToElement(mapped, ClientsV2BridgeJson.Options),
                    Error: rejectToken,
                    ErrorCode: rejectToken);
            }

            return Ok(correlationId, mapped);
        });

    /// <summary>Maps a media join/capacity rejection reason onto the stable UI token.</summary>
    internal static string MediaRejectToken(MediaJoinRejectReason reason) => reason switch
    {
        MediaJoinRejectReason.ChannelFull => "vellerex_media_channel_full",
        MediaJoinRejectReason.VideoPublishersFull => "vellerex_media_publishers_full",
        MediaJoinRejectReason.NotVoiceChannel => "vellerex_media_not_voice",
        MediaJoinRejectReason.Forbidden => "vellerex_media_forbidden",
        MediaJoinRejectReason.VideoDisabledByTier => "vellerex_media_video_off",
        MediaJoinRejectReason.WeeklyBandwidthExhausted => "vellerex_media_bandwidth_exhausted",
        _ => "vellerex_media_join_failed",
    };

    /// <summary>
    /// The participant and publisher limits use the protobuf presence flags, so an unset limit is
    /// sent as null and kept apart from an explicit 0.
    /// </summary>
    internal static object MapMediaSettings(MediaSettings settings) => new
    {
        maxVideoBitrateKbps = settings.MaxVideoBitrateKbps,
        maxVoiceParticipants = settings.HasMaxVoiceParticipants ? settings.MaxVoiceParticipants : (int?)null,
        maxVideoPublishers = settings.HasMaxVideoPublishers ? settings.MaxVideoPublishers : (int?)null,
        voiceCeiling = settings.VoiceCeiling,
        videoCeiling = settings.VideoCeiling,
        audioBitrateBps = settings.AudioBitrateBps,
        allowAllFileTypes = settings.AllowAllFileTypes,
        mediaRetentionDays = settings.MediaRetentionDays,
        maxUploadBytes = settings.MaxUploadBytes,
        allowedExtensions = settings.AllowedExtensions.ToArray(),
    };

    /// <summary>
    /// Codecs are sent as their numeric enum values, not names, unlike the other enum fields in
    /// this file.
    /// </summary>
    internal static object MapMediaConfig(MediaConfig config) => new
    {
        protocolVersion = config.ProtocolVersion,
        audioSampleRateHz = config.AudioSampleRateHz,
        audioChannels = config.AudioChannels,
        audioFrameMs = config.AudioFrameMs,
        audioMaxBitrateBps = config.AudioMaxBitrateBps,
        allowedCodecs = config.AllowedCodecs.Select(codec => (int)codec).ToList(),
        maxBitrateKbps = config.MaxBitrateKbps,
        maxWidth = config.MaxWidth,
        maxHeight = config.MaxHeight,
        maxFps = config.MaxFps,
        keyframeIntervalMaxS = config.KeyframeIntervalMaxS,
        voiceParticipantCount = config.VoiceParticipantCount,
        videoPublisherCount = config.VideoPublisherCount,
        maxVoiceParticipants = config.MaxVoiceParticipants,
        maxVideoPublishers = config.MaxVideoPublishers,
    };

    /// <summary>
    /// Carries both the relative wsPath and the absolute URL built by the caller. A missing nested
    /// config is sent as null.
    /// </summary>
    internal static object MapMediaJoin(JoinMediaResponse joined, string webSocketUrl) => new
    {
        rejectReason = joined.RejectReason.ToString(),
        debugCode = VelleRexEdgeSessionClient.MediaRejectDebugCode(joined.RejectReason),
        mediaTicket = string.IsNullOrEmpty(joined.MediaTicket) ? null : joined.MediaTicket,
        wsPath = joined.WsPath,
        webSocketUrl,
        grantedAudio = joined.GrantedAudio,
        grantedVideo = joined.GrantedVideo,
        grantedScreenShare = joined.GrantedScreenShare,
        config = joined.Config is null ? null : MapMediaConfig(joined.Config),
    };

    /// <summary>
    /// Checks run in a fixed order: authentication, then serverId, then a session under that id.
    /// Each one that fails returns before the next runs, and the callback runs only when all three
    /// pass.
    /// </summary>
    private async Task<BridgeInvokeResponse> InvokeEdgeAsync(
        string? correlationId,
        JsonElement? payload,
        Func<VelleRexEdgeSessionClient, JsonElement, Task<BridgeInvokeResponse>> invoke)
    {
        if (!TryResolveAuthenticated(correlationId, out var early)) return early!;

        if (!TryReadRequired(payload, "serverId", out var serverId, out early, correlationId)) return early!;

        if (!_edgeSessions.TryGetValue(serverId!, out var session))
            return Fail(correlationId, "Edge session is not connected. Call office.vellerex.connectEdge first.");

        // A payload that is not a JSON object gives the callback a default JsonElement, so field
        // readers inside see no properties rather than the raw value.
        var el = payload is { ValueKind: JsonValueKind.Object } ? payload.Value : default;
        try
        {
            return await invoke(session, el).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            return Fail(correlationId, ex.Message);
        }
    }

    /// <summary>
    /// Splits a handler into a session call and a pure mapping step. Exceptions from either step
    /// reach the catch in the non-generic overload.
    /// </summary>
    private Task<BridgeInvokeResponse> InvokeEdgeAsync<T>(
        string? correlationId,
        JsonElement? payload,
        Func<VelleRexEdgeSessionClient, JsonElement, Task<T>> invoke,
        Func<T, BridgeInvokeResponse> map)
        => InvokeEdgeAsync(correlationId, payload, async (session, el) =>
        {
            T result = await invoke(session, el).ConfigureAwait(false);
            return map(result);
        });

    /// <summary>
    /// Internal pass-through so tests can reach the private mapper.
    /// </summary>
    internal static object MapDeletedChannelForTest(DeletedChannelDto channel) => MapDeletedChannel(channel);

    private static object MapDeletedChannel(DeletedChannelDto channel) => new
    {
        id = channel.Id,
        name = channel.Name,
        kind = channel.Kind.ToString(),
        deletedAtUtc = channel.DeletedAtUtc?.ToDateTimeOffset().ToString("O"),
        deletedByUserId = string.IsNullOrEmpty(channel.DeletedByUserId) ? null : channel.DeletedByUserId,
        purgeAtUtc = channel.PurgeAtUtc?.ToDateTimeOffset().ToString("O"),
    };

    /// <summary>
    /// Channel limits follow the same presence rule as media settings: null when the field is
    /// unset.
    /// </summary>
    private static object MapChannel(ChannelDto channel) => new
    {
        id = channel.Id,
        name = channel.Name,
        kind = channel.Kind.ToString(),
        position = channel.Position,
        createdAtUtc = channel.CreatedAtUtc?.ToDateTimeOffset().ToString("O"),
        maxVoiceParticipants = channel.HasMaxVoiceParticipants ? channel.MaxVoiceParticipants : (int?)null,
        maxVideoPublishers = channel.HasMaxVideoPublishers ? channel.MaxVideoPublishers : (int?)null,
    };

    /// <summary>
    /// The system key is passed through as is, unlike the override mapper below, which turns a
    /// blank key into null.
    /// </summary>
    private static object MapRole(RoleDto role) => new
    {
        id = role.Id,
        name = role.Name,
        position = role.Position,
        isSystem = role.IsSystem,
        systemKey = role.SystemKey,
    };

    /// <summary>
    /// The three permission settings are sent as enum names, and the computed effective flags as
    /// booleans next to them.
    /// </summary>
    private static object MapChannelRoleOverride(ChannelRoleOverrideDto row) => new
    {
        roleId = row.RoleId,
        roleName = row.RoleName,
        isSystem = row.IsSystem,
        systemKey = string.IsNullOrWhiteSpace(row.SystemKey) ? null : row.SystemKey,
        readMessages = row.ReadMessages.ToString(),
        postMessages = row.PostMessages.ToString(),
        postMedia = row.PostMedia.ToString(),
        effectiveCanReadMessages = row.EffectiveCanReadMessages,
        effectiveCanPostMessages = row.EffectiveCanPostMessages,
        effectiveCanPostMedia = row.EffectiveCanPostMedia,
    };

    internal static object MapMessageForTest(MessageDto message) => MapMessage(message);

    /// <summary>
    /// Empty reply, deletion and filter strings become null. PingsMe and FilterBlocked use presence
    /// flags, so an unset value is sent as null rather than false.
    /// </summary>
    private static object MapMessage(MessageDto message) => new
    {
        id = message.Id,
        channelId = message.ChannelId,
        authorUserId = message.AuthorUserId,
        body = message.Body,
        createdAtUtc = message.CreatedAtUtc?.ToDateTimeOffset().ToString("O"),
        editedAtUtc = message.EditedAtUtc?.ToDateTimeOffset().ToString("O"),
        deletedAtUtc = message.DeletedAtUtc?.ToDateTimeOffset().ToString("O"),
        deletedBody = string.IsNullOrEmpty(message.DeletedBody) ? null : message.DeletedBody,
        deletedByUserId = string.IsNullOrEmpty(message.DeletedByUserId) ? null : message.DeletedByUserId,
        replyToMessageId = string.IsNullOrEmpty(message.ReplyToMessageId) ? null : message.ReplyToMessageId,
        replySnippet = string.IsNullOrEmpty(message.ReplySnippet) ? null : message.ReplySnippet,
        replyAuthorUserId = string.IsNullOrEmpty(message.ReplyAuthorUserId) ? null : message.ReplyAuthorUserId,
        replyDeleted = message.ReplyDeleted,
        replyBlocked = message.ReplyBlocked,
        reactions = message.Reactions.Select(row => new
        {
            userId = row.UserId ?? string.Empty,
            emoji = row.Codes.ToArray(),
        }).ToArray(),
        mentionedUserIds = message.MentionedUserIds.ToArray(),
        mentionedRoleIds = message.MentionedRoleIds.ToArray(),
        mentionsEveryone = message.MentionsEveryone,
        pingsMe = message.HasPingsMe ? message.PingsMe : (bool?)null,
        filterBlocked = message.HasFilterBlocked ? message.FilterBlocked : (bool?)null,
        filterListId = string.IsNullOrEmpty(message.FilterListId) ? null : message.FilterListId,
        filterListName = string.IsNullOrEmpty(message.FilterListName) ? null : message.FilterListName,
        file = MapFile(message),
    };

    /// <summary>
    /// Returns null when the message has no attachment. The thumbnail field is always null from
    /// this mapper.
    /// </summary>
    private static object? MapFile(MessageDto message)
    {
        var file = message.Attachment;
        if (file is null)
            return null;

        return new
        {
            fileId = file.FileId,
            fileName = file.FileName,
            mediaType = file.MediaType,
            byteLength = file.ByteLength,
            inlineViewable = file.InlineViewable,
            expiredAtUtc = file.ExpiredAtUtc?.ToDateTimeOffset().ToString("O"),
            expiryReason = string.IsNullOrEmpty(file.ExpiryReason) ? null : file.ExpiryReason,
            thumbnail = (string?)null,
        };
    }

    /// <summary>
    /// Picture URL and alias become null when blank or whitespace; the alias-conflict flag is
    /// passed through unchanged.
    /// </summary>
    private static object MapMember(MemberDto member) => new
    {
        userId = member.UserId,
        displayName = member.DisplayName,
        profilePictureUrl = string.IsNullOrWhiteSpace(member.ProfilePictureUrl) ? null : member.ProfilePictureUrl,
        alias = string.IsNullOrWhiteSpace(member.Alias) ? null : member.Alias,
        aliasConflict = member.AliasConflict,
    };
}
