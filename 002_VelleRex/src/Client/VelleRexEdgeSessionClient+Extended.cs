/*
 * Wraps the edge media and permissions gRPC services and an HTTP upload endpoint for one
 * authenticated session. Each public call builds a protobuf request from its arguments. Guids
 * become "D" strings, and null optionals become either unset fields or empty strings. The request
 * is sent with AuthHeaders metadata through a service client that is created on first use and
 * shares the gRPC channel built by EnsureGrpcClient. Repeated reply fields are copied into new
 * lists, which are empty when the reply holds none. An access token must be set first through
 * ExchangeAsync or SetTokens, because AuthHeaders and CreateUploadAsync throw without one.
 */
using System.Collections.Generic;
using System.IO;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using Google.Protobuf;
using Grpc.Core;
using VelleRex.Proto.Edge.V1;

namespace VelleRex.Client;

/// <summary>Media settings, room config, content filters, and channel-create upload ids.</summary>
public partial class VelleRexEdgeSessionClient
{
    /// <summary>
    /// Relative path used both for the create POST and for the per-upload URI. Its leading slash
    /// means that resolving it against the edge base replaces any path the base already has, rather
    /// than appending to it.
    /// </summary>
    public const string UploadsRelativePath = "/api/uploads";

    /// <summary>
    /// Exposes the absolute base URL given to the constructor, for example so callers can build
    /// per-upload URIs with UploadPutUri.
    /// </summary>
    public Uri EdgeBaseUrl => _edgeBaseUrl;

    /// <summary>Global media settings.</summary>
    public async Task<MediaSettings> GetMediaSettingsAsync(CancellationToken cancellationToken = default)
    {
        ThrowIfDisposed();
        // The media client is created and cached on first use. Any later call on this session
        // reuses it together with the shared channel.
        var client = EnsureMediaClient();
        var request = new GetMediaSettingsRequest();
        // AuthHeaders reads the access token at call time and throws InvalidOperationException
        // when none is set, so no RPC is sent without one.
        var headers = AuthHeaders();
        return await client.GetMediaSettingsAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
    }

    /// <summary>
    /// MaxVideoBitrateKbps is always sent. The voice and video caps are sent only when their flags
    /// are true. For example, hasVoice false with maxVoiceParticipants 8 leaves
    /// MaxVoiceParticipants unset instead of sending 8. Every other nullable option is written only
    /// when it has a value, so null means "leave unset" rather than "send zero".
    /// </summary>
    public async Task<MediaSettings> SetMediaSettingsAsync(
        int maxVideoBitrateKbps,
        bool hasVoice,
        int maxVoiceParticipants,
        bool hasVideo,
        int maxVideoPublishers,
        int? audioBitrateBps = null,
        bool? allowAllFileTypes = null,
        int? mediaRetentionDays = null,
        long? maxUploadBytes = null,
        IReadOnlyList<string>? allowedExtensions = null,
        CancellationToken cancellationToken = default)
    {
        ThrowIfDisposed();
        var request = new SetMediaSettingsRequest { MaxVideoBitrateKbps = maxVideoBitrateKbps };
        if (hasVoice) request.MaxVoiceParticipants = maxVoiceParticipants;
        if (hasVideo) request.MaxVideoPublishers = maxVideoPublishers;
        if (audioBitrateBps is { } ab) request.AudioBitrateBps = ab;
        if (allowAllFileTypes is { } all) request.AllowAllFileTypes = all;
        if (mediaRetentionDays is { } ret) request.MediaRetentionDays = ret;
        if (maxUploadBytes is { } maxUp) request.MaxUploadBytes = maxUp;
        // A null list leaves the AllowedExtensions message unset. A non-null but empty list still
        // sends an empty wrapper, and protobuf message presence keeps those two cases distinct on
        // the wire.
        if (allowedExtensions is not null)
        {
            request.AllowedExtensions = new AllowedExtensionList();
            request.AllowedExtensions.Values.AddRange(allowedExtensions);
        }

        var client = EnsureMediaClient();
        var headers = AuthHeaders();
        return await client.SetMediaSettingsAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
    }

    /// <summary>Per-channel effective media config.</summary>
    public async Task<MediaConfig> GetMediaConfigAsync(
        Guid channelId,
        CancellationToken cancellationToken = default)
    {
        ThrowIfDisposed();
        var client = EnsureMediaClient();
        // Every id in this file is sent in the "D" form: 36 characters, lowercase hex digits
        // grouped by hyphens.
        var request = new GetMediaConfigRequest { ChannelId = channelId.ToString("D") };
        var headers = AuthHeaders();
        return await client.GetMediaConfigAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
    }

    /// <summary>Unary media join.</summary>
    public async Task<JoinMediaResponse> JoinMediaAsync(
        Guid channelId,
        bool wantAudio,
        bool wantVideo,
        CancellationToken cancellationToken = default)
    {
        ThrowIfDisposed();
        var client = EnsureMediaClient();
        var request = new JoinMediaRequest
        {
            ChannelId = channelId.ToString("D"),
            WantAudio = wantAudio,
            WantVideo = wantVideo
        };
        var headers = AuthHeaders();
        return await client.JoinMediaAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
    }

    /// <summary>Convert an HTTP(S) edge base to a WebSocket URL for the media transport.</summary>
    public static string ToMediaWebSocketUrl(Uri edgeBase, string wsPath)
    {
        ArgumentNullException.ThrowIfNull(edgeBase);
        var path = string.IsNullOrWhiteSpace(wsPath) ? "/media/v1" : wsPath;
        if (!path.StartsWith('/'))
            path = "/" + path;

        // Only an https scheme, in any letter case, becomes wss; http and every other scheme
        // become ws. Any path and query on the base are replaced, not extended.
        var builder = new UriBuilder(edgeBase)
        {
            Scheme = edgeBase.Scheme.Equals("https", StringComparison.OrdinalIgnoreCase) ? "wss" : "ws",
            Path = path,
            Query = string.Empty
        };
        return builder.Uri.ToString();
    }

    /// <summary>
    /// Six reject reasons map to their constants on VelleRexMediaDebugCodes. Any other enum value,
    /// including ones added to the proto later, yields 0.
    /// </summary>
    public static int MediaRejectDebugCode(MediaJoinRejectReason reason) => reason switch
    {
        MediaJoinRejectReason.ChannelFull => VelleRexMediaDebugCodes.ChannelFull,
        MediaJoinRejectReason.VideoPublishersFull => VelleRexMediaDebugCodes.VideoPublishersFull,
        MediaJoinRejectReason.NotVoiceChannel => VelleRexMediaDebugCodes.NotVoiceChannel,
        MediaJoinRejectReason.Forbidden => VelleRexMediaDebugCodes.Forbidden,
        MediaJoinRejectReason.VideoDisabledByTier => VelleRexMediaDebugCodes.VideoDisabledByTier,
        MediaJoinRejectReason.WeeklyBandwidthExhausted => VelleRexMediaDebugCodes.WeeklyBandwidthExhausted,
        _ => 0
    };

    /// <summary>
    /// Creates the media client lazily under _gate and caches it. The nested EnsureGrpcClient call
    /// also locks _gate, which works because Monitor locks are reentrant on the same thread.
    /// </summary>
    private VelleRexEdgeMedia.VelleRexEdgeMediaClient EnsureMediaClient()
    {
        ThrowIfDisposed();
        lock (_gate)
        {
            if (_mediaGrpc is not null)
                return _mediaGrpc;

            EnsureGrpcClient();
            // _channel is non-null here because EnsureGrpcClient sets it in the same step as
            // _grpc, and both happen under this same lock.
            _mediaGrpc = new VelleRexEdgeMedia.VelleRexEdgeMediaClient(_channel!);
            return _mediaGrpc;
        }
    }

    /// <summary>File a moderation report for a message. Returns the server-assigned report id.</summary>
    public async Task<Guid> ReportMessageAsync(
        Guid channelId,
        Guid messageId,
        ReportReason reason,
        string? details,
        CancellationToken cancellationToken = default)
    {
        // The disposed check for this and every other permissions call happens inside
        // EnsurePermissionsClient.
        var client = EnsurePermissionsClient();
        var request = new ReportMessageRequest
        {
            ChannelId = channelId.ToString("D"),
            MessageId = messageId.ToString("D"),
            Reason = reason,
            Details = details ?? string.Empty
        };
        var headers = AuthHeaders();
        var reply = await client.ReportMessageAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
        // A missing or malformed report id in the reply yields Guid.Empty rather than an
        // exception, so callers must treat Guid.Empty as "no id returned".
        return Guid.TryParse(reply.ReportId, out var id) ? id : Guid.Empty;
    }

    /// <summary>
    /// Pages through reports. Take is always sent as given, while the status filter and the
    /// beforeReportId cursor are sent only when supplied.
    /// </summary>
    public async Task<ListReportsResponse> ListReportsAsync(
        ReportStatus? status,
        Guid? beforeReportId,
        int take,
        CancellationToken cancellationToken = default)
    {
        var request = new ListReportsRequest { Take = take };
        if (status is { } s) request.Status = s;
        if (beforeReportId is { } before) request.BeforeReportId = before.ToString("D");

        var client = EnsurePermissionsClient();
        var headers = AuthHeaders();
        return await client.ListReportsAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
    }

    /// <summary>
    /// Returns the unary call's ResponseAsync task directly and drops the response body; RPC
    /// failures surface when the caller awaits. Being non-async, it throws synchronously, before
    /// any task exists, if the session is disposed or has no token.
    /// </summary>
    public Task ResolveReportAsync(Guid reportId, ReportResolution resolution, CancellationToken cancellationToken = default)
    {
        var client = EnsurePermissionsClient();
        var request = new ResolveReportRequest
        {
            ReportId = reportId.ToString("D"),
            Resolution = resolution
        };
        var headers = AuthHeaders();
        return client.ResolveReportAsync(request, headers, cancellationToken: cancellationToken).ResponseAsync;
    }

    public Task BanUserAsync(
        Guid userId,
        string? reason,
        Guid? reportId,
        CancellationToken cancellationToken = default)
    {
        var client = EnsurePermissionsClient();
        // A null report id becomes an empty string, so a ban can be sent without linking it to any
        // report.
        var request = new BanUserRequest
        {
            UserId = userId.ToString("D"),
            Reason = reason ?? string.Empty,
            ReportId = reportId?.ToString("D") ?? string.Empty
        };
        var headers = AuthHeaders();
        return client.BanUserAsync(request, headers, cancellationToken: cancellationToken).ResponseAsync;
    }

    /// <summary>
    /// Same shape as BanUserAsync: a null reason is sent as an empty string and the reply body is
    /// dropped.
    /// </summary>
    public Task KickMemberAsync(Guid userId, string? reason, CancellationToken cancellationToken = default)
    {
        var client = EnsurePermissionsClient();
        var request = new KickMemberRequest { UserId = userId.ToString("D"), Reason = reason ?? string.Empty };
        var headers = AuthHeaders();
        return client.KickMemberAsync(request, headers, cancellationToken: cancellationToken).ResponseAsync;
    }

    /// <summary>Voluntarily leave the current server.</summary>
    public Task LeaveServerAsync(CancellationToken cancellationToken = default)
    {
        var client = EnsurePermissionsClient();
        var request = new LeaveServerRequest();
        var headers = AuthHeaders();
        return client.LeaveServerAsync(request, headers, cancellationToken: cancellationToken).ResponseAsync;
    }

    public Task UnbanUserAsync(Guid userId, CancellationToken cancellationToken = default)
    {
        var client = EnsurePermissionsClient();
        var request = new UnbanUserRequest { UserId = userId.ToString("D") };
        var headers = AuthHeaders();
        return client.UnbanUserAsync(request, headers, cancellationToken: cancellationToken).ResponseAsync;
    }

    public async Task<IReadOnlyList<BanDto>> ListBansAsync(CancellationToken cancellationToken = default)
    {
        var client = EnsurePermissionsClient();
        var request = new ListBansRequest();
        var headers = AuthHeaders();
        var reply = await client.ListBansAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
        // Copies the repeated field into a new collection so callers do not hold the protobuf
        // RepeatedField. A null or empty field gives an empty list, never null.
        return reply.Bans is { Count: > 0 } ? [.. reply.Bans] : [];
    }

    /// <summary>Block another user; use UnblockUserAsync to remove.</summary>
    public Task BlockUserAsync(Guid userId, CancellationToken cancellationToken = default)
    {
        var client = EnsurePermissionsClient();
        var request = new BlockUserRequest { UserId = userId.ToString("D") };
        var headers = AuthHeaders();
        return client.BlockUserAsync(request, headers, cancellationToken: cancellationToken).ResponseAsync;
    }

    /// <summary>Remove a block for the current user.</summary>
    public Task UnblockUserAsync(Guid userId, CancellationToken cancellationToken = default)
    {
        var client = EnsurePermissionsClient();
        var request = new UnblockUserRequest { UserId = userId.ToString("D") };
        var headers = AuthHeaders();
        return client.UnblockUserAsync(request, headers, cancellationToken: cancellationToken).ResponseAsync;
    }

    /// <summary>List users the current identity has blocked on this server.</summary>
    public async Task<IReadOnlyList<BlockedUserDto>> ListMyBlocksAsync(CancellationToken cancellationToken = default)
    {
        var client = EnsurePermissionsClient();
        var request = new ListMyBlocksRequest();
        var headers = AuthHeaders();
        var reply = await client.ListMyBlocksAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
        return reply.Users is { Count: > 0 } ? [.. reply.Users] : [];
    }

    // --- Channels ---

    public async Task<IReadOnlyList<ChannelDto>> ListChannelsAsync(CancellationToken cancellationToken = default)
    {
        var client = EnsurePermissionsClient();
        var request = new ListChannelsRequest();
        var headers = AuthHeaders();
        var reply = await client.ListChannelsAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
        return reply.Channels is { Count: > 0 } ? [.. reply.Channels] : [];
    }

    /// <summary>
    /// Position is sent only when supplied. The returned Channel is whatever the reply carries and
    /// is null if the reply has no channel message.
    /// </summary>
    public async Task<ChannelDto> CreateChannelAsync(
        string name,
        ChannelKind kind,
        int? position = null,
        CancellationToken cancellationToken = default)
    {
        var request = new CreateChannelRequest { Name = name, Kind = kind };
        if (position.HasValue) request.Position = position.Value;

        var client = EnsurePermissionsClient();
        var headers = AuthHeaders();
        var reply = await client.CreateChannelAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
        return reply.Channel;
    }

    /// <summary>
    /// Partial update: each null argument leaves its field unset. The voice and video caps are sent
    /// only when applyMediaOverrides is true. For example, applyMediaOverrides false with
    /// maxVoiceParticipants 10 sends no cap at all. The storage limit is sent independently of that
    /// flag.
    /// </summary>
    public async Task<ChannelDto> UpdateChannelAsync(
        Guid channelId,
        string? name = null,
        ChannelKind? kind = null,
        int? position = null,
        bool applyMediaOverrides = false,
        int? maxVoiceParticipants = null,
        int? maxVideoPublishers = null,
        long? mediaStorageLimitBytes = null,
        CancellationToken cancellationToken = default)
    {
        var request = new UpdateChannelRequest { Id = channelId.ToString("D") };
        if (name is not null) request.Name = name;
        if (kind is { } k) request.Kind = k;
        if (position is { } pos) request.Position = pos;
        if (applyMediaOverrides)
        {
            request.ApplyMediaOverrides = true;
            if (maxVoiceParticipants is { } mvp) request.MaxVoiceParticipants = mvp;
            if (maxVideoPublishers is { } mvp2) request.MaxVideoPublishers = mvp2;
        }
        if (mediaStorageLimitBytes is { } qb) request.MediaStorageLimitBytes = qb;

        var client = EnsurePermissionsClient();
        var headers = AuthHeaders();
        var reply = await client.UpdateChannelAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
        return reply.Channel;
    }

    /// <summary>
    /// Returns the server's Deleted flag as-is; this method does not turn a false result into an
    /// exception.
    /// </summary>
    public async Task<bool> DeleteChannelAsync(Guid channelId, CancellationToken cancellationToken = default)
    {
        var client = EnsurePermissionsClient();
        var request = new DeleteChannelRequest { Id = channelId.ToString("D") };
        var headers = AuthHeaders();
        var reply = await client.DeleteChannelAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
        return reply.Deleted;
    }

    public async Task<IReadOnlyList<DeletedChannelDto>> ListDeletedChannelsAsync(CancellationToken cancellationToken = default)
    {
        var client = EnsurePermissionsClient();
        var request = new ListDeletedChannelsRequest();
        var headers = AuthHeaders();
        var reply = await client.ListDeletedChannelsAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
        return reply.Channels is { Count: > 0 } ? [.. reply.Channels] : [];
    }

    public async Task<RestoreChannelResponse> RestoreChannelAsync(Guid channelId, CancellationToken cancellationToken = default)
    {
        var client = EnsurePermissionsClient();
        var request = new RestoreChannelRequest { ChannelId = channelId.ToString("D") };
        var headers = AuthHeaders();
        return await client.RestoreChannelAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
    }

    /// <summary>
    /// Without a channel id the ChannelId field stays unset. Returns the purged count reported in
    /// the reply.
    /// </summary>
    public async Task<int> PurgeDeletedChannelsAsync(
        Guid? channelId = null,
        CancellationToken cancellationToken = default)
    {
        var request = new PurgeDeletedChannelsRequest();
        if (channelId is { } id)
            request.ChannelId = id.ToString("D");

        var client = EnsurePermissionsClient();
        var headers = AuthHeaders();
        var reply = await client.PurgeDeletedChannelsAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
        return reply.Purged;
    }

    public async Task<ChannelMediaStorageDto> GetChannelMediaStorageAsync(
        Guid channelId,
        CancellationToken cancellationToken = default)
    {
        var client = EnsurePermissionsClient();
        var request = new GetChannelMediaStorageRequest { ChannelId = channelId.ToString("D") };
        var headers = AuthHeaders();
        return await client.GetChannelMediaStorageAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
    }

    // --- Roles / grants ---

    public async Task<IReadOnlyList<RoleDto>> ListRolesAsync(CancellationToken cancellationToken = default)
    {
        var client = EnsurePermissionsClient();
        var request = new ListRolesRequest();
        var headers = AuthHeaders();
        var reply = await client.ListRolesAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
        return reply.Roles is { Count: > 0 } ? [.. reply.Roles] : [];
    }

    /// <summary>
    /// Position is optional and sent only when given. Returns the reply's Role message.
    /// </summary>
    public async Task<RoleDto> CreateRoleAsync(
        string name,
        int? position = null,
        CancellationToken cancellationToken = default)
    {
        var request = new CreateRoleRequest { Name = name };
        if (position is { } pos) request.Position = pos;

        var client = EnsurePermissionsClient();
        var headers = AuthHeaders();
        var reply = await client.CreateRoleAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
        return reply.Role;
    }

    /// <summary>
    /// Partial update keyed by role id; a null name or position leaves that field unset.
    /// </summary>
    public async Task<RoleDto> UpdateRoleAsync(
        Guid roleId,
        string? name = null,
        int? position = null,
        CancellationToken cancellationToken = default)
    {
        var request = new UpdateRoleRequest { Id = roleId.ToString("D") };
        if (name is not null) request.Name = name;
        if (position is { } pos) request.Position = pos;

        var client = EnsurePermissionsClient();
        var headers = AuthHeaders();
        var reply = await client.UpdateRoleAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
        return reply.Role;
    }

    public async Task<bool> DeleteRoleAsync(Guid roleId, CancellationToken cancellationToken = default)
    {
        var client = EnsurePermissionsClient();
        var request = new DeleteRoleRequest { Id = roleId.ToString("D") };
        var headers = AuthHeaders();
        var reply = await client.DeleteRoleAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
        return reply.Deleted;
    }

    /// <summary>Replaces grants for (role, channelScope). Null channelId targets server-global scope.</summary>
    public async Task<bool> SetRoleGrantsAsync(
        Guid roleId,
        Guid? channelId,
        IEnumerable<PermissionGrantDto> grants,
        CancellationToken cancellationToken = default)
    {
        // The global scope is encoded as an empty ChannelId string. The grants sequence is
        // enumerated once, by AddRange, into the request's repeated field.
        var request = new SetRoleGrantsRequest { RoleId = roleId.ToString("D") };
        request.ChannelId = channelId?.ToString("D") ?? string.Empty;
        request.Grants.AddRange(grants);

        var client = EnsurePermissionsClient();
        var headers = AuthHeaders();
        var reply = await client.SetRoleGrantsAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
        return reply.Ok;
    }

    /// <summary>
    /// Same scope encoding and grant copying as SetRoleGrantsAsync, but keyed by the target user
    /// instead of a role.
    /// </summary>
    public async Task<bool> SetUserOverridesAsync(
        Guid targetUserId,
        Guid? channelId,
        IEnumerable<PermissionGrantDto> grants,
        CancellationToken cancellationToken = default)
    {
        var request = new SetUserOverridesRequest { UserId = targetUserId.ToString("D") };
        request.ChannelId = channelId?.ToString("D") ?? string.Empty;
        request.Grants.AddRange(grants);

        var client = EnsurePermissionsClient();
        var headers = AuthHeaders();
        var reply = await client.SetUserOverridesAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
        return reply.Ok;
    }

    public async Task<IReadOnlyList<PermissionGrantDto>> ListGrantsAsync(
        Guid? roleId,
        Guid? userId,
        Guid? channelId,
        CancellationToken cancellationToken = default)
    {
        // Each null filter is sent as an empty string. With all three null, the request carries no
        // filters at all.
        var request = new ListGrantsRequest
        {
            RoleId = roleId?.ToString("D") ?? string.Empty,
            UserId = userId?.ToString("D") ?? string.Empty,
            ChannelId = channelId?.ToString("D") ?? string.Empty
        };

        var client = EnsurePermissionsClient();
        var headers = AuthHeaders();
        var reply = await client.ListGrantsAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
        return reply.Grants is { Count: > 0 } ? [.. reply.Grants] : [];
    }

    /// <summary>Effective permissions for the calling user, optionally scoped to a channel.</summary>
    public async Task<IReadOnlyList<Permission>> ListMyEffectivePermissionsAsync(
        Guid? channelId = null,
        CancellationToken cancellationToken = default)
    {
        var client = EnsurePermissionsClient();
        // A null channelId sends an empty string, the same encoding used for the global scope in
        // the grant methods.
        var request = new ListMyEffectivePermissionsRequest
        {
            ChannelId = channelId?.ToString("D") ?? string.Empty
        };
        var headers = AuthHeaders();
        var reply = await client.ListMyEffectivePermissionsAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
        return reply.Permissions is { Count: > 0 } ? [.. reply.Permissions] : [];
    }

    // --- Members / messages ---

    public async Task<IReadOnlyList<MemberDto>> ListMembersAsync(CancellationToken cancellationToken = default)
    {
        var client = EnsurePermissionsClient();
        var request = new ListMembersRequest();
        var headers = AuthHeaders();
        var reply = await client.ListMembersAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
        return reply.Members is { Count: > 0 } ? [.. reply.Members] : [];
    }

    /// <summary>List messages in a channel. Pass <paramref name="beforeMessageId"/> for pagination.</summary>
    public async Task<IReadOnlyList<MessageDto>> ListMessagesAsync(
        Guid channelId,
        Guid? beforeMessageId = null,
        int take = 0,
        CancellationToken cancellationToken = default)
    {
        var client = EnsurePermissionsClient();
        // The first page passes a null cursor, which is sent as an empty string. Take defaults to
        // 0 and is forwarded unchanged, leaving any page size to the server.
        var request = new ListMessagesRequest
        {
            ChannelId = channelId.ToString("D"),
            BeforeMessageId = beforeMessageId?.ToString("D") ?? string.Empty,
            Take = take,
        };
        var headers = AuthHeaders();
        var reply = await client.ListMessagesAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
        return reply.Messages is { Count: > 0 } ? [.. reply.Messages] : [];
    }

    /// <summary>
    /// Returns the code list from the reply, as a fresh list that is empty when the reply has none.
    /// </summary>
    public async Task<IReadOnlyList<string>> AddReactionAsync(
        Guid channelId,
        Guid messageId,
        string code,
        CancellationToken cancellationToken = default)
    {
        var client = EnsurePermissionsClient();
        var request = ReactionRequest(channelId, messageId, code);
        var headers = AuthHeaders();
        var reply = await client.AddReactionAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
        return reply.Codes is { Count: > 0 } ? [.. reply.Codes] : [];
    }

    /// <summary>
    /// Built from the same ReactionRequest as AddReactionAsync; only the RPC called differs.
    /// </summary>
    public async Task<IReadOnlyList<string>> RemoveReactionAsync(
        Guid channelId,
        Guid messageId,
        string code,
        CancellationToken cancellationToken = default)
    {
        var client = EnsurePermissionsClient();
        var request = ReactionRequest(channelId, messageId, code);
        var headers = AuthHeaders();
        var reply = await client.RemoveReactionAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
        return reply.Codes is { Count: > 0 } ? [.. reply.Codes] : [];
    }

    /// <summary>
    /// Returns the State message from the reply, which is null if the reply carries none.
    /// </summary>
    public async Task<ChannelReadState> MarkChannelReadAsync(
        Guid channelId,
        Guid messageId,
        CancellationToken cancellationToken = default)
    {
        var client = EnsurePermissionsClient();
        var request = new MarkChannelReadRequest
        {
            ChannelId = channelId.ToString("D"),
            MessageId = messageId.ToString("D")
        };
        var headers = AuthHeaders();
        var reply = await client.MarkChannelReadAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
        return reply.State;
    }

    public async Task<IReadOnlyList<ChannelReadState>> ListMyChannelReadStatesAsync(
        CancellationToken cancellationToken = default)
    {
        var client = EnsurePermissionsClient();
        var request = new ListMyChannelReadStatesRequest();
        var headers = AuthHeaders();
        var reply = await client.ListMyChannelReadStatesAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
        return reply.Channels is { Count: > 0 } ? [.. reply.Channels] : [];
    }

    /// <summary>
    /// Shared by both reaction calls. A null code is sent as an empty string even though the
    /// parameter type is non-nullable.
    /// </summary>
    private static ReactionRequest ReactionRequest(Guid channelId, Guid messageId, string code) =>
        new()
        {
            ChannelId = channelId.ToString("D"),
            MessageId = messageId.ToString("D"),
            Code = code ?? string.Empty
        };

    /// <summary>
    /// A null channelId sends an empty string and does not pick any channel on the client side.
    /// </summary>
    public async Task<IReadOnlyList<ChannelRoleOverrideDto>> GetChannelRoleOverridesAsync(
        Guid? channelId = null,
        CancellationToken cancellationToken = default)
    {
        var client = EnsurePermissionsClient();
        var request = new GetChannelRoleOverridesRequest
        {
            ChannelId = channelId?.ToString("D") ?? string.Empty,
        };
        var headers = AuthHeaders();
        var reply = await client.GetChannelRoleOverridesAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
        return reply.Overrides is { Count: > 0 } ? [.. reply.Overrides] : [];
    }

    public async Task<bool> SetChannelRoleOverridesAsync(
        Guid channelId,
        IEnumerable<ChannelRoleOverrideInput> overrides,
        CancellationToken cancellationToken = default)
    {
        var request = new SetChannelRoleOverridesRequest { ChannelId = channelId.ToString("D") };
        // The overrides sequence is enumerated once into the request. Returns the reply's Ok flag.
        request.Overrides.AddRange(overrides);

        var client = EnsurePermissionsClient();
        var headers = AuthHeaders();
        var reply = await client.SetChannelRoleOverridesAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
        return reply.Ok;
    }

    // --- Content filters ---

    public async Task<IReadOnlyList<ContentFilterListDto>> ListContentFilterListsAsync(CancellationToken cancellationToken = default)
    {
        var client = EnsurePermissionsClient();
        var request = new ListContentFilterListsRequest();
        var headers = AuthHeaders();
        var reply = await client.ListContentFilterListsAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
        return reply.Lists is { Count: > 0 } ? [.. reply.Lists] : [];
    }

    /// <summary>
    /// IsEnabled is sent only when supplied, so null leaves the choice to the server. The reply
    /// message is returned directly through ResponseAsync.
    /// </summary>
    public Task<ContentFilterListDto> CreateContentFilterListAsync(
        string name,
        bool? isEnabled = null,
        CancellationToken cancellationToken = default)
    {
        var request = new CreateContentFilterListRequest { Name = name };
        if (isEnabled.HasValue) request.IsEnabled = isEnabled.Value;

        var client = EnsurePermissionsClient();
        var headers = AuthHeaders();
        return client.CreateContentFilterListAsync(request, headers, cancellationToken: cancellationToken).ResponseAsync;
    }

    /// <summary>
    /// Partial update: a null name or isEnabled leaves that field unset.
    /// </summary>
    public Task<ContentFilterListDto> UpdateContentFilterListAsync(
        Guid listId,
        string? name,
        bool? isEnabled,
        CancellationToken cancellationToken = default)
    {
        var request = new UpdateContentFilterListRequest { ListId = listId.ToString("D") };
        if (name is not null) request.Name = name;
        if (isEnabled.HasValue) request.IsEnabled = isEnabled.Value;

        var client = EnsurePermissionsClient();
        var headers = AuthHeaders();
        return client.UpdateContentFilterListAsync(request, headers, cancellationToken: cancellationToken).ResponseAsync;
    }

    public Task DeleteContentFilterListAsync(Guid listId, CancellationToken cancellationToken = default)
    {
        var client = EnsurePermissionsClient();
        var request = new DeleteContentFilterListRequest { ListId = listId.ToString("D") };
        var headers = AuthHeaders();
        return client.DeleteContentFilterListAsync(request, headers, cancellationToken: cancellationToken).ResponseAsync;
    }

    public async Task<IReadOnlyList<ContentFilterTermDto>> ListContentFilterTermsAsync(
        Guid listId,
        CancellationToken cancellationToken = default)
    {
        var client = EnsurePermissionsClient();
        var request = new ListContentFilterTermsRequest { ListId = listId.ToString("D") };
        var headers = AuthHeaders();
        var reply = await client.ListContentFilterTermsAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
        return reply.Terms is { Count: > 0 } ? [.. reply.Terms] : [];
    }

    /// <summary>
    /// Copies the given terms into the request in order. The full reply is returned unchanged.
    /// </summary>
    public Task<AddContentFilterTermsResponse> AddContentFilterTermsAsync(
        Guid listId,
        IReadOnlyList<string> terms,
        CancellationToken cancellationToken = default)
    {
        var request = new AddContentFilterTermsRequest { ListId = listId.ToString("D") };
        request.Terms.AddRange(terms);

        var client = EnsurePermissionsClient();
        var headers = AuthHeaders();
        return client.AddContentFilterTermsAsync(request, headers, cancellationToken: cancellationToken).ResponseAsync;
    }

    /// <summary>
    /// Terms are removed by their string ids, not by their text.
    /// </summary>
    public Task<RemoveContentFilterTermsResponse> RemoveContentFilterTermsAsync(
        Guid listId,
        IReadOnlyList<string> termIds,
        CancellationToken cancellationToken = default)
    {
        var request = new RemoveContentFilterTermsRequest { ListId = listId.ToString("D") };
        request.TermIds.AddRange(termIds);

        var client = EnsurePermissionsClient();
        var headers = AuthHeaders();
        return client.RemoveContentFilterTermsAsync(request, headers, cancellationToken: cancellationToken).ResponseAsync;
    }

    /// <summary>
    /// Same lazy, lock-protected caching as EnsureMediaClient. Both clients share the single
    /// channel built by EnsureGrpcClient.
    /// </summary>
    private VelleRexEdgePermissions.VelleRexEdgePermissionsClient EnsurePermissionsClient()
    {
        ThrowIfDisposed();
        lock (_gate)
        {
            if (_permissionsGrpc is not null)
                return _permissionsGrpc;

            EnsureGrpcClient();
            _permissionsGrpc = new VelleRexEdgePermissions.VelleRexEdgePermissionsClient(_channel!);
            return _permissionsGrpc;
        }
    }

    /// <summary>
    /// Builds fresh metadata for each call, so a token stored by RefreshAsync is used by the next
    /// call. No refresh is attempted here, even if the token has expired.
    /// </summary>
    private Metadata AuthHeaders()
    {
        var headers = new Metadata();
        var token = RequireAccessToken();
        headers.Add("Authorization", $"Bearer {token}");
        if (_options.Passive)
            headers.Add(PassiveMetadataKey, "1");
        return headers;
    }

    // --- Media upload (Bearer) ---

    public static Uri UploadPutUri(Uri edgeBaseUrl, Guid uploadId)
    {
        // Appends the upload id in "D" form to the uploads path. The result is resolved against
        // the base, so any path the base already has is replaced.
        ArgumentNullException.ThrowIfNull(edgeBaseUrl);
        return new Uri(edgeBaseUrl, $"{UploadsRelativePath}/{uploadId:D}");
    }

    /// <summary>
    /// POST /api/uploads with an explicit channel id. Returns the registered upload id.
    /// </summary>
    public async Task<Guid> CreateUploadAsync(
        Guid channelId,
        string fileName,
        long byteLength,
        string? contentType,
        CancellationToken cancellationToken = default)
    {
        // The token is read once, up front, and sent as a Bearer header on this single HTTP
        // request.
        var token = RequireAccessToken();
        using var request = new HttpRequestMessage(HttpMethod.Post, new Uri(_edgeBaseUrl, UploadsRelativePath));
        request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
        // JsonContent uses web serializer defaults, so the body has camelCase keys: channelId,
        // byteLength, fileName and contentType. A null contentType is written as JSON null rather
        // than left out.
        request.Content = JsonContent.Create(new
        {
            channelId,
            byteLength,
            fileName,
            contentType
        });
        // A new HttpClient is made for each call and disposed afterwards. A handler supplied
        // through the options survives this, because the client is not told to dispose it.
        using var http = CreateUploadHttp();
        using var response = await http.SendAsync(request, cancellationToken).ConfigureAwait(false);
        // Only status 200 counts as success; 201 and every other code throw. The message is the
        // raw response body, or "Upload create failed (413)." when the body is blank and the
        // status is 413.
        if (response.StatusCode != System.Net.HttpStatusCode.OK)
        {
            var body = await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);
            throw new InvalidOperationException(string.IsNullOrWhiteSpace(body)
                ? $"Upload create failed ({(int)response.StatusCode})."
                : body);
        }

        await using var stream = await response.Content.ReadAsStreamAsync(cancellationToken).ConfigureAwait(false);
        using var doc = await JsonDocument.ParseAsync(stream, cancellationToken: cancellationToken).ConfigureAwait(false);
        // The reply root must be an object whose "id" is a JSON string that parses as a Guid. A
        // null or unparsable id throws "Upload create returned no id.", while a non-string id
        // makes GetString throw first.
        if (!doc.RootElement.TryGetProperty("id", out var idEl) || !Guid.TryParse(idEl.GetString(), out var id))
            throw new InvalidOperationException("Upload create returned no id.");
        return id;
    }

    public async Task<MemberDto> SetMyAliasAsync(string? alias, CancellationToken cancellationToken = default)
    {
        var client = EnsurePermissionsClient();
        // A null alias is sent as an empty string. Returns the member record from the reply.
        var request = new SetMyAliasRequest { Alias = alias ?? string.Empty };
        var headers = AuthHeaders();
        return await client.SetMyAliasAsync(request, headers, cancellationToken: cancellationToken)
            .ConfigureAwait(false);
    }

    /// <summary>Reads optional <c>fileId</c> from a SendMessage broadcast payload.</summary>
    public static Guid? ReadOptionalFileId(JsonElement payload)
    {
        // Each check returns null instead of throwing. A non-object payload, a missing key, a
        // non-string value such as {"fileId": 42}, an unparsable string or Guid.Empty all give
        // null.
        if (payload.ValueKind != JsonValueKind.Object)
            return null;
        if (!payload.TryGetProperty("fileId", out var el))
            return null;
        if (el.ValueKind != JsonValueKind.String)
            return null;
        return Guid.TryParse(el.GetString(), out var id) && id != Guid.Empty ? id : null;
    }

    /// <summary>
    /// The caller owns the returned client and must dispose it.
    /// </summary>
    public HttpClient CreateUploadHttpClient() => CreateUploadHttp();

    /// <summary>
    /// The handler is disposed with the client only when this method created it itself. A handler
    /// supplied through the options is shared and left alive.
    /// </summary>
    private HttpClient CreateUploadHttp()
    {
        var handler = _options.HttpMessageHandler ?? new HttpClientHandler();
        var disposeHandler = _options.HttpMessageHandler is null;
        return new HttpClient(handler, disposeHandler);
    }
}
