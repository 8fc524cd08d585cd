/*
 * Handles UI bridge requests for the edge session: grants and permissions, channel role overrides,
 * rooms, messages, members, voice state, presence, media settings and file uploads. Each public
 * handler passes its correlation id and optional JSON payload to InvokeEdgeAsync, or to
 * InvokeModerationAsync for sending messages, along with a lambda. The lambda receives the session
 * and the payload element, validates fields, makes one session call and wraps the result with Ok
 * or a failure response. Uploads take two calls: create-upload returns an id and a PUT URI, then
 * put-upload sends a local file or browser source to that id. Put-upload publishes progress events
 * ("uploading", "completed", "failed") along the way, and upload failures go through FailUpload so
 * a failed event always accompanies the error.
 */
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.BusinessCosts;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.Updater;
using ValnoNor.ClientsV2.UiBridge;
using BrivaLor;
using PelvaVo.Types;
using VelleRex.Client;
using VelleRex.Proto.Edge.V1;

namespace ValnoNor.ClientsV2.ClientLib.Office;

public sealed partial class ClientsV2OfficeVelleRexService
{
    public Task<BridgeInvokeResponse> EdgeListGrantsAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
        => InvokeEdgeAsync(correlationId, payload, async (session, el) =>
        {
            // Both ids are read without returning on failure, and the error response from
            // TryReadGuid is discarded, so only the two booleans decide what happens next.
            var hasRole = TryReadGuid(el, "roleId", out var roleId, out var err, correlationId);
            var hasUser = TryReadGuid(el, "userId", out var userId, out err, correlationId);
            // Rejects a payload carrying both ids and one carrying neither. For example, {roleId,
            // userId} fails, {userId} alone passes with roleId sent as null.
            if (hasRole == hasUser) return FailStatic(correlationId, "Exactly one of roleId or userId is required.");
            // The object check means a non-object payload yields a null channel scope instead of
            // TryReadOptionalGuid being called on it.
            var channelId = el.ValueKind == JsonValueKind.Object ? TryReadOptionalGuid(el, "channelId") : null;
            var grants = await session.ListGrantsAsync(hasRole ? roleId : null, hasUser ? userId : null, channelId, cancellationToken).ConfigureAwait(false);
            // Any effect other than PermissionEffect.Deny, not just an explicit allow, is reported
            // as "Allow".
            return Ok(correlationId, new { grants = grants.Select(g => new { permission = g.Permission.ToString(), effect = g.Effect == PermissionEffect.Deny ? "Deny" : "Allow" }).ToList() });
        });

    public Task<BridgeInvokeResponse> EdgeListMyEffectivePermissionsAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
        => InvokeEdgeAsync(correlationId, payload, async (session, el) =>
        {
            // Same object guard as in EdgeListGrantsAsync. An absent or non-object payload passes
            // a null channel id to the session.
            var channelId = el.ValueKind == JsonValueKind.Object ? TryReadOptionalGuid(el, "channelId") : null;
            var permissions = await session.ListMyEffectivePermissionsAsync(channelId, cancellationToken).ConfigureAwait(false);
            return Ok(correlationId, new { permissions = permissions.Select(p => p.ToString()).ToList() });
        });

    public Task<BridgeInvokeResponse> EdgeGetChannelRoleOverridesAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
        => InvokeEdgeAsync(correlationId, payload, async (session, el) =>
        {
            var channelId = el.ValueKind == JsonValueKind.Object ? TryReadOptionalGuid(el, "channelId") : null;
            var overrides = await session.GetChannelRoleOverridesAsync(channelId, cancellationToken).ConfigureAwait(false);
            return Ok(correlationId, new { overrides = overrides.Select(MapChannelRoleOverride).ToList() });
        });

    public Task<BridgeInvokeResponse> EdgeSetChannelRoleOverridesAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
        => InvokeEdgeAsync(correlationId, payload, async (session, el) =>
        {
            // The channel id is required here, unlike the optional id in the getter above. Each
            // Try* helper returns its error response through err, which is non-null whenever it
            // returns false.
            if (!TryReadGuid(el, "channelId", out var channelId, out var err, correlationId)) return err!;
            // The override list is parsed only after the channel id succeeds, so a request missing
            // both reports the channel id error.
            if (!TryReadChannelRoleOverrideInputs(el, out var overrides, out err, correlationId)) return err!;
            var ok = await session.SetChannelRoleOverridesAsync(channelId, overrides!, cancellationToken).ConfigureAwait(false);
            return Ok(correlationId, new { ok });
        });

    public Task<BridgeInvokeResponse> EdgeJoinRoomAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
        => InvokeEdgeAsync(correlationId, payload, async (session, el) =>
        {
            if (!TryReadGuid(el, "roomId", out var roomId, out var err, correlationId)) return err!;
            await session.JoinRoomAsync(roomId, cancellationToken).ConfigureAwait(false);
            // The room id is echoed back so the caller can match the response to the room it asked
            // about.
            return Ok(correlationId, new { ok = true, roomId });
        });

    public Task<BridgeInvokeResponse> EdgeLeaveRoomAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
        => InvokeEdgeAsync(correlationId, payload, async (session, el) =>
        {
            if (!TryReadGuid(el, "roomId", out var roomId, out var err, correlationId)) return err!;
            await session.LeaveRoomAsync(roomId, cancellationToken).ConfigureAwait(false);
            return Ok(correlationId, new { ok = true, roomId });
        });

    public Task<BridgeInvokeResponse> EdgeListMessagesAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
        => InvokeEdgeAsync(correlationId, payload, async (session, el) =>
        {
            if (!TryReadChannelId(el, out var channelId, out var chErr, correlationId)) return chErr!;
            // beforeMessageId is optional. When absent, null goes to the session.
            var beforeId = TryReadOptionalGuid(el, "beforeMessageId");
            // A missing or unreadable take becomes 0 and is passed as-is. How 0 is treated is left
            // to ListMessagesAsync.
            var take = TryReadInt32(el, "take") ?? 0;
            var messages = await session.ListMessagesAsync(channelId, beforeId, take, cancellationToken).ConfigureAwait(false);
            return Ok(correlationId, new { messages = messages.Select(MapMessage).ToList() });
        });

    public Task<BridgeInvokeResponse> EdgeSendMessageAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
        => InvokeModerationAsync(correlationId, payload, async (session, el) =>
        {
            if (!TryReadChannelId(el, out var channelId, out var err, correlationId)) return err!;
            if (!TryReadRequired(el, "body", out var body, out err, correlationId)) return err!;
            // The file id is optional and is echoed in the response, so a text-only send returns
            // whatever ReadOptionalFileId gives for an absent id.
            var fileId = VelleRexEdgeSessionClient.ReadOptionalFileId(el);
            await session.SendMessageAsync(channelId, body, fileId, cancellationToken).ConfigureAwait(false);
            return Ok(correlationId, new { ok = true, channelId, fileId });
        });

    public Task<BridgeInvokeResponse> EdgeDeleteMessageAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
        => InvokeEdgeAsync(correlationId, payload, async (session, el) =>
        {
            if (!TryReadGuid(el, "messageId", out var messageId, out var err, correlationId)) return err!;
            await session.DeleteMessageAsync(messageId, cancellationToken).ConfigureAwait(false);
            return Ok(correlationId, new { ok = true, messageId });
        });

    public Task<BridgeInvokeResponse> EdgeListMembersAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
        => InvokeEdgeAsync(correlationId, payload, async (session, _) =>
        {
            var members = await session.ListMembersAsync(cancellationToken).ConfigureAwait(false);
            return Ok(correlationId, new { members = members.Select(MapMember).ToList() });
        });

    public Task<BridgeInvokeResponse> EdgeSetVoiceStateAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
        => InvokeEdgeAsync(correlationId, payload, async (session, el) =>
        {
            // Checked explicitly here because every following line reads properties from the body.
            if (el.ValueKind != JsonValueKind.Object) return Fail(correlationId, "Request body is required.");
            // voiceChannelId wins over channelId. With neither present, null is sent to
            // SetVoiceStateAsync.
            var channelId = TryReadOptionalGuid(el, "voiceChannelId") ?? TryReadOptionalGuid(el, "channelId");
            var muted = ReadBool(el, "muted");
            var deafened = ReadBool(el, "deafened");
            var videoOn = ReadBool(el, "videoOn");
            var screenSharing = ReadBool(el, "screenSharing");
            await session.SetVoiceStateAsync(channelId, muted, deafened, videoOn, screenSharing, cancellationToken).ConfigureAwait(false);
            // The response echoes the values that were sent, not a state read back from the
            // session.
            return Ok(correlationId, new { ok = true, voiceChannelId = channelId, muted, deafened, videoOn, screenSharing });
        });

    public Task<BridgeInvokeResponse> EdgeGetPresenceSnapshotAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
        => InvokeEdgeAsync(correlationId, payload, async (session, el) =>
        {
            // Only HubException is caught here. Any other exception from the snapshot call
            // propagates to InvokeEdgeAsync.
            try
            {
                var snapshot = await session.GetPresenceSnapshotAsync(cancellationToken).ConfigureAwait(false);
                // serverId is optional and defaults to an empty string. It is passed to
                // MapEdgeChatEvent for every row.
                var serverId = ReadString(el, "serverId") ?? string.Empty;
                return Ok(correlationId, new
                {
                    version = snapshot.Version,
                    rows = (snapshot.Rows ?? Array.Empty<ChatEventDto>())
                        .Select(row => (object)MapEdgeChatEvent(serverId, row))
                        .ToList(),
                });
            }
            catch (Microsoft.AspNetCore.SignalR.HubException ex)
            {
                // Hub errors are turned into a bridge failure rather than thrown, so a server
                // without the snapshot method gets a recognizable code.
                return MapPresenceSnapshotFailure(correlationId, ex);
            }
        });

    /// <summary>
    /// A HubException whose message matches IsMissingHubMethod returns
    /// PresenceSnapshotNotSupportedCode in both trailing response fields. Any other exception,
    /// including a non-hub one, returns its raw message as the error.
    /// </summary>
    internal static BridgeInvokeResponse MapPresenceSnapshotFailure(string correlationId, Exception ex)
    {
        if (ex is Microsoft.AspNetCore.SignalR.HubException && IsMissingHubMethod(ex.Message))
        {
            return new BridgeInvokeResponse(
                correlationId, false, null,
                PresenceSnapshotNotSupportedCode,
                PresenceSnapshotNotSupportedCode);
        }

        return new BridgeInvokeResponse(correlationId, false, null, ex.Message);
    }

    /// <summary>
    /// Ordinal substring test for "Failed to invoke '". A null message returns false.
    /// </summary>
    internal static bool IsMissingHubMethod(string? message)
        => message is not null
           && message.Contains("Failed to invoke '", StringComparison.Ordinal);

    public Task<BridgeInvokeResponse> EdgeGetMediaSettingsAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
        => InvokeEdgeAsync(correlationId, payload, async (session, _) =>
        {
            var settings = await session.GetMediaSettingsAsync(cancellationToken).ConfigureAwait(false);
            return Ok(correlationId, MapMediaSettings(settings));
        });

    public Task<BridgeInvokeResponse> EdgeSetMediaSettingsAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
        => InvokeEdgeAsync(correlationId, payload, async (session, el) =>
        {
            // A missing bitrate falls back to 3000 kbps, so omitting it still sends a concrete
            // value rather than leaving the setting unchanged.
            var maxVideoBitrateKbps = TryReadInt32(el, "maxVideoBitrateKbps") ?? 3000;
            // The hasMax flags tell the session whether each limit was supplied. When a flag is
            // false, 0 goes in the value slot and should be read as "not provided". A number that
            // does not fit an Int32 makes GetInt32 throw.
            var hasMaxVoice = el.TryGetProperty("maxVoiceParticipants", out var mvpProp) && mvpProp.ValueKind == JsonValueKind.Number;
            var hasMaxVideo = el.TryGetProperty("maxVideoPublishers", out var mvpub) && mvpub.ValueKind == JsonValueKind.Number;
            // When ReadFileUploadSettings returns null, all four upload arguments below are passed
            // as null.
            var uploadSettings = ReadFileUploadSettings(el);
            var settings = await session.SetMediaSettingsAsync(
                    maxVideoBitrateKbps,
                    hasMaxVoice,
                    hasMaxVoice ? mvpProp.GetInt32() : 0,
                    hasMaxVideo,
                    hasMaxVideo ? mvpub.GetInt32() : 0,
                    ReadAudioBitrateBps(el),
                    uploadSettings?.AllowAllFileTypes,
                    uploadSettings?.MediaRetentionDays,
                    uploadSettings?.MaxUploadBytes,
                    uploadSettings?.AllowedExtensions,
                    cancellationToken)
                .ConfigureAwait(false);
            // The response maps the settings returned by the session, not the request values.
            return Ok(correlationId, MapMediaSettings(settings));
        });

    public Task<BridgeInvokeResponse> EdgeCreateUploadAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
        => InvokeEdgeAsync(correlationId, payload, async (session, el) =>
        {
            if (!TryReadChannelId(el, out var channelId, out var chErr, correlationId)) return chErr!;
            if (!TryReadRequired(el, "fileName", out var fileName, out var nameErr, correlationId)) return nameErr!;
            var byteLength = TryReadInt64(el, "byteLength");
            // Missing, zero and negative lengths all fail with the same message. For example,
            // byteLength 0 is rejected before any session call.
            if (!byteLength.HasValue || byteLength.Value <= 0)
                return Fail(correlationId, "byteLength is required.");
            var contentType = ReadString(el, "contentType");
            var uploadId = await session
                .CreateUploadAsync(channelId, fileName, byteLength.Value, contentType, cancellationToken)
                .ConfigureAwait(false);
            // Built with the same UploadPutUri helper that PutUploadViaBrowserAsync uses, so both
            // calls target the same URI for a given upload id.
            var putUri = VelleRexEdgeSessionClient.UploadPutUri(session.EdgeBaseUrl, uploadId);
            return Ok(correlationId, new { uploadId, putUri = putUri.AbsoluteUri });
        });

    public Task<BridgeInvokeResponse> EdgePutUploadAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
        => InvokeEdgeAsync(correlationId, payload, async (session, el) =>
        {
            if (!TryReadGuid(el, "uploadId", out var uploadId, out var err, correlationId)) return err!;

            var localPath = ReadString(el, "localPath");
            var sourceId = ReadString(el, "sourceId");
            // Whitespace-only strings count as absent.
            var hasLocalPath = !string.IsNullOrWhiteSpace(localPath);
            var hasSourceId = !string.IsNullOrWhiteSpace(sourceId);
            // Both present or neither present fails, before any file or source is opened.
            if (hasLocalPath == hasSourceId)
                return Fail(correlationId, "Exactly one of localPath or sourceId is required.");

            Stream source;
            long total;
            if (hasLocalPath)
            {
                // A missing file goes through FailUpload, so a "failed" progress event with total
                // 0 is published as well as the error.
                if (!File.Exists(localPath))
                    return FailUpload(correlationId, uploadId, 0, "localPath was not found.");

                try
                {
                    // The length is taken from FileInfo before opening the stream and is later
                    // used as the progress total.
                    total = new FileInfo(localPath!).Length;
                    // Opened for async reads with an 81920-byte buffer. FileShare.Read lets other
                    // readers open the file at the same time.
                    source = new FileStream(
                        localPath!,
                        FileMode.Open,
                        FileAccess.Read,
                        FileShare.Read,
                        bufferSize: 81920,
                        useAsync: true);
                }
                catch (Exception ex) when (ex is IOException or UnauthorizedAccessException
                    or System.Security.SecurityException or NotSupportedException or ArgumentException)
                {
                    // Only the listed exception types are caught. They are logged, and the caller
                    // gets the fixed code "file_unreadable" rather than the exception message.
                    LogEdgeUploadFailed(uploadId, ex);
                    return FailUpload(correlationId, uploadId, 0, "file_unreadable");
                }
            }
            else
            {
                // Unlike the local-path failures, this and the next two failures use Fail rather
                // than FailUpload, so no "failed" progress event is published.
                if (_fileSourceFactory is null)
                    return Fail(correlationId, "Browser file source is not available on this host.");

                try
                {
                    source = _fileSourceFactory.OpenBrowserSource(sourceId!, correlationId);
                }
                catch (Exception ex)
                {
                    return Fail(correlationId, "Browser file source could not be opened: " + ex.Message);
                }

                try
                {
                    // Stream.Length throws for streams that cannot report a length, so that case
                    // is caught here.
                    total = source.Length;
                }
                catch (Exception ex)
                {
                    // The source was opened above and would otherwise be left open, so it is
                    // disposed before returning.
                    await source.DisposeAsync().ConfigureAwait(false);
                    return Fail(correlationId, "Browser file source has no length: " + ex.Message);
                }

                // When the factory can also PUT by source id, the opened stream is only needed for
                // its length. It is disposed when this block exits, and the transfer is done by
                // PutUploadViaBrowserAsync using sourceId.
                if (_fileSourceFactory is IClientsV2BrowserFilePutTransport)
                {
                    await using var ownedSource = source.ConfigureAwait(false);
                    return await PutUploadViaBrowserAsync(
                            correlationId,
                            session,
                            uploadId,
                            sourceId!,
                            total,
                            cancellationToken)
                        .ConfigureAwait(false);
                }
            }

            // For local files, and for browser sources without the put transport, the open stream
            // is handed to PutUploadStreamAsync. This method does not dispose it afterwards.
            return await PutUploadStreamAsync(
                    correlationId,
                    session,
                    uploadId,
                    source,
                    total,
                    cancellationToken)
                .ConfigureAwait(false);
        });

    /// <summary>
    /// Called only after the type check in EdgePutUploadAsync, which makes the cast below valid.
    /// </summary>
    private async Task<BridgeInvokeResponse> PutUploadViaBrowserAsync(
        string correlationId,
        VelleRexEdgeSessionClient session,
        Guid uploadId,
        string sourceId,
        long total,
        CancellationToken cancellationToken)
    {
        var accessToken = session.AccessToken;
        // A null or empty token fails through FailUpload before any progress is published.
        if (accessToken is not { Length: > 0 })
            return FailUpload(correlationId, uploadId, total, "Edge access token is missing.");

        var browserTransport = (IClientsV2BrowserFilePutTransport)_fileSourceFactory!;
        var putUrl = VelleRexEdgeSessionClient.UploadPutUri(session.EdgeBaseUrl, uploadId);
        // A 0-byte "uploading" event is sent first, so listeners see the upload start before the
        // first byte callback.
        PublishUploadProgress(uploadId, "uploading", 0, total);

        // Each byte-count callback from the transport is republished as an "uploading" event
        // against the same total.
        var putResult = await browserTransport.PutAsync(
                sourceId,
                putUrl,
                accessToken,
                bytes => PublishUploadProgress(uploadId, "uploading", bytes, total),
                cancellationToken)
            .ConfigureAwait(false);
        // A transport error result uses its Error text as the failure message. Otherwise the HTTP
        // status and body are judged by CompleteUpload.
        if (putResult.IsError)
            return FailUpload(correlationId, uploadId, total, putResult.Error);

        return CompleteUpload(
            correlationId,
            uploadId,
            total,
            putResult.Value.StatusCode,
            putResult.Value.Body);
    }

    /// <summary>
    /// Logs at debug level. Message and fields are passed as factories rather than values, and only
    /// the exception's type name is recorded, not its message.
    /// </summary>
    private void LogEdgeUploadFailed(Guid uploadId, Exception ex)
    {
        _bootstrap.Logger.LogDebugLazy(
            () => "VelleRex edge upload failed",
            null,
            () => new Dictionary<string, object?>
            {
                ["uploadId"] = uploadId,
                ["exceptionType"] = ex.GetType().Name,
            },
            "clientsv2.vellerex.edge.upload.failed");
    }

    private BridgeInvokeResponse CompleteUpload(
        string correlationId,
        Guid uploadId,
        long total,
        int statusCode,
        string responseBody)
    {
        // Any status outside 200–299 counts as failure.
        if (statusCode < 200 || statusCode > 299)
        {
            var trimmed = responseBody.Trim();
            // The trimmed body becomes the error only if it is 1–512 characters and does not start
            // with '<'. For example, a 413 with an HTML page gives "Upload failed (413).", while a
            // 400 with a short text body passes that text through.
            var fail = trimmed.Length > 0 && trimmed.Length <= 512 && !trimmed.StartsWith('<')
                ? trimmed
                : "Upload failed (" + statusCode + ").";
            return FailUpload(correlationId, uploadId, total, fail);
        }

        string? mediaType = null;
        // A blank success body leaves mediaType null without trying to parse it.
        if (!string.IsNullOrWhiteSpace(responseBody))
        {
            try
            {
                using var json = JsonDocument.Parse(responseBody);
                if (json.RootElement.TryGetProperty("mediaType", out var mediaProp) &&
                    mediaProp.ValueKind == JsonValueKind.String)
                    mediaType = mediaProp.GetString();
            }
            catch (JsonException)
            {
                // Unparseable JSON is not treated as a failed upload, because the status was
                // already 2xx. The media type is just reported as unknown.
                mediaType = null;
            }
        }

        // The completed event reports total as both bytes sent and total, marking 100%.
        PublishUploadProgress(uploadId, "completed", total, total, mediaType: mediaType);
        return Ok(correlationId, new { ok = true, uploadId, mediaType });
    }

    /// <summary>
    /// Every failure path that goes through here publishes a "failed" event with 0 bytes and the
    /// error text, then returns the same text as the bridge error.
    /// </summary>
    private BridgeInvokeResponse FailUpload(
        string correlationId,
        Guid uploadId,
        long total,
        string error)
    {
        PublishUploadProgress(uploadId, "failed", 0, total, error);
        return Fail(correlationId, error);
    }
}
