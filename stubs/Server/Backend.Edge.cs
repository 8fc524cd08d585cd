// Stand-in for the VelleRex edge's chat rules, over the generic store: messages sent through the chat hub are
// kept (MessageDto, in their channel's organisation: a call sees only its own organisation's; on the server their edge
// token was exchanged for) and listed by ListMessages, deleted ones as tombstones; reactions are per user on their message; read states are per user and
// channel; role and user grants are kept per scope (role or user, channel); reports, bans and each user's blocks are kept and listed; content-filter lists are updated and hold their terms
// (a message holding one is marked blocked); media settings are kept per organisation and shape the media
// configuration, whose other values are the edge's own settings (appsettings.json); a deleted role is gone;
// a deleted channel goes to the trash, from which it is restored as it was, or purged.
using Google.Protobuf;
using Google.Protobuf.Reflection;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Microsoft.AspNetCore.SignalR;
using VelleRex.Proto.Edge.V1;

namespace StandInServer;

public sealed partial class Backend
{
    /// <summary>Deleted channels by id (their listed DeletedChannelDto is kept as an entity), until restored or purged.</summary>
    private readonly Dictionary<string, Stored> _channelTrash = new();
    /// <summary>Content-filter terms by their list's id (a term record does not name its list).</summary>
    private readonly Dictionary<string, List<ContentFilterTermDto>> _filterTerms = new();
    /// <summary>Grants by organisation and scope: role id, user id, channel id.</summary>
    private readonly Dictionary<string, List<PermissionGrantDto>> _permissionGrants = new();
    /// <summary>The server each account read last, and the server each edge token was exchanged for: the program reads a server, then exchanges its bearer at that server's edge.</summary>
    private readonly Dictionary<Account, string> _serverRead = new();
    private readonly Dictionary<string, string> _tokenServers = new();
    /// <summary>The server of each kept message (its sender's edge token's), by message id.</summary>
    private readonly Dictionary<string, string?> _messageServers = new();

    /// <summary>A message sent through the chat hub by the holder of an edge token, kept for ListMessages.</summary>
    public MessageDto KeepMessage(string? token, Guid channelId, string body, Guid? fileId, Guid? replyToMessageId)
    {
        lock (_gate)
        {
            var author = _caller = token is not null && _tokens.TryGetValue(token, out var a) ? a : throw new HubException("Not signed in.");
            var channel = Seen("Channel").FirstOrDefault(e => ((ChannelDto)e.Message).Id == channelId.ToString()) ?? throw new HubException("channel_not_found");
            var message = new MessageDto
            {
                Id = Guid.NewGuid().ToString(), ChannelId = channelId.ToString(), AuthorUserId = author.UserId.ToString(),
                Body = body, CreatedAtUtc = Timestamp.FromDateTime(DateTime.UtcNow),
            };
            if (replyToMessageId is { } replyTo)
            {
                var target = Message(replyTo.ToString()) ?? throw new HubException("reply_target_invalid");
                message.ReplyToMessageId = target.Id;
                message.ReplySnippet = target.Body.Length > 80 ? target.Body[..80] : target.Body;
                message.ReplyAuthorUserId = target.AuthorUserId;
                message.ReplyDeleted = target.DeletedAtUtc is not null;
            }
            if (fileId is { } id && EdgeUploads.TryGetValue(id, out var upload))
                message.Attachment = new MessageAttachmentDto
                {
                    FileId = id.ToString(), FileName = upload.FileName ?? "", MediaType = upload.ContentType ?? "application/octet-stream",
                    ByteLength = upload.ByteLength, InlineViewable = upload.ContentType?.StartsWith("image/") == true,
                };
            // A body holding a term of an enabled content-filter list (of the channel's organisation) is marked blocked by it.
            if (Ours("ContentFilterList", channel.Owner).Select(e => (ContentFilterListDto)e.Message)
                .FirstOrDefault(l => l.IsEnabled && _filterTerms.GetValueOrDefault(l.Id)?.Any(t => body.Contains(t.Term, StringComparison.OrdinalIgnoreCase)) == true) is { } filter)
                (message.FilterBlocked, message.FilterListId, message.FilterListName) = (true, filter.Id, filter.Name);
            KindList("Message").Add(new Stored(message, author, channel.Org ?? channel.Owner?.OrgId));
            _messageServers[message.Id] = _tokenServers.GetValueOrDefault(token!);
            return message;
        }
    }

    /// <summary>Marks a kept message deleted (its body kept as deleted_body); null when there is none to delete.</summary>
    public MessageDto? DeleteMessage(string? token, Guid messageId)
    {
        lock (_gate)
        {
            _caller = token is not null && _tokens.TryGetValue(token, out var account) ? account : null;
            if (Message(messageId.ToString()) is not { DeletedAtUtc: null } message)
                return null;
            message.DeletedAtUtc = Timestamp.FromDateTime(DateTime.UtcNow);
            message.DeletedByUserId = UserOf(token)?.ToString() ?? "";
            message.DeletedBody = message.Body;
            message.Body = "";
            foreach (var reply in KindList("Message").Select(e => (MessageDto)e.Message).Where(m => m.ReplyToMessageId == message.Id))
                reply.ReplyDeleted = true;
            return message;
        }
    }

    /// <summary>The edge's rules that the generic store cannot express (records kept per user, scope or list); true when answered here.</summary>
    private bool EdgeRule(IMethod method, IMessage request, IMessage reply, Account? caller)
    {
        if (request is ValnoNor.Proto.GetVelleRexServerMessage read && caller is not null)
            _serverRead[caller] = read.ServerId;
        if (!method.ServiceName.StartsWith("vellerex.edge.", StringComparison.Ordinal))
            return false;
        var now = Timestamp.FromDateTime(DateTime.UtcNow);
        var me = caller?.UserId.ToString() ?? "";
        switch (request)
        {
            // The access token is issued here for the server its holder read last; the generic answer fills the rest.
            case ExchangeRequest when caller is not null && _serverRead.TryGetValue(caller, out var server):
                var token = ((TokenPairResponse)reply).AccessToken = NewToken();
                (_tokens[token], _tokenServers[token]) = (caller, server);
                return false;
            case ListMessagesRequest r:
                var messages = Seen("Message").Select(e => (MessageDto)e.Message).Where(m => m.ChannelId == r.ChannelId).ToList();
                if (messages.FindIndex(m => m.Id == r.BeforeMessageId) is var before and >= 0)
                    messages = messages[..before];
                ((ListMessagesResponse)reply).Messages.AddRange((r.Take > 0 ? messages.TakeLast(r.Take) : messages).Select(m => m.Clone()));
                return true;
            case ReactionRequest r:
                var reacted = Message(r.MessageId) ?? throw new RpcException(new Status(StatusCode.NotFound, "reaction_message_not_found"));
                if (reacted.DeletedAtUtc is not null || r.Code.Trim().Length == 0)
                    throw new RpcException(new Status(StatusCode.FailedPrecondition, reacted.DeletedAtUtc is not null ? "reaction_message_deleted" : "reaction_invalid_code"));
                var row = reacted.Reactions.FirstOrDefault(x => x.UserId == me) ?? new MessageReactionDto { UserId = me };
                if (method.Name.StartsWith("Add", StringComparison.Ordinal) && !row.Codes.Contains(r.Code))
                    row.Codes.Add(r.Code);
                else if (method.Name.StartsWith("Remove", StringComparison.Ordinal))
                    row.Codes.Remove(r.Code);
                reacted.Reactions.Remove(row);
                if (row.Codes.Count > 0)
                    reacted.Reactions.Add(row);
                ((ReactionResponse)reply).Codes.AddRange(row.Codes);
                return true;
            // Read states are each user's own, one per channel; unread counts the live messages after the last read one.
            case MarkChannelReadRequest r:
                KindList("ChannelReadState").RemoveAll(e => e.Owner == caller && ((ChannelReadState)e.Message).ChannelId == r.ChannelId);
                var state = new ChannelReadState { ChannelId = r.ChannelId, LastReadMessageId = r.MessageId, LastReadAt = now };
                KindList("ChannelReadState").Add(new Stored(state, caller));
                ((MarkChannelReadResponse)reply).State = Unread(state);
                return true;
            case ListMyChannelReadStatesRequest:
                ((ListMyChannelReadStatesResponse)reply).Channels.AddRange(KindList("ChannelReadState").Where(e => e.Owner == caller).Select(e => Unread((ChannelReadState)e.Message)));
                return true;
            case DeleteRoleRequest r:
                ((DeleteRoleResponse)reply).Deleted = KindList("Role").RemoveAll(e => Visible(e) && ((RoleDto)e.Message).Id == r.Id) > 0;
                return true;
            case SetRoleGrantsRequest or SetUserOverridesRequest:
                _permissionGrants[GrantScope(request, caller)] = ((IEnumerable<PermissionGrantDto>)Find(request.Descriptor, "grants")!.Accessor.GetValue(request)).Select(g => g.Clone()).ToList();
                ((SetGrantsResponse)reply).Ok = true;
                return true;
            case ListGrantsRequest:
                ((ListGrantsResponse)reply).Grants.AddRange(_permissionGrants.GetValueOrDefault(GrantScope(request, caller)) ?? []);
                return true;
            case ReportMessageRequest r:
                var reported = Message(r.MessageId) ?? throw new RpcException(new Status(StatusCode.NotFound, "Message not found."));
                var report = new ReportDto
                {
                    Id = Guid.NewGuid().ToString(), ChannelId = r.ChannelId, MessageId = r.MessageId, ReportedUserId = reported.AuthorUserId,
                    ReporterUserId = me, ReportedDisplayName = DisplayName(reported.AuthorUserId), ReporterDisplayName = DisplayName(me),
                    Reason = r.Reason, Details = r.Details, MessageExcerpt = reported.DeletedAtUtc is null ? reported.Body : reported.DeletedBody,
                    MessageDeleted = reported.DeletedAtUtc is not null, Status = ReportStatus.Open, CreatedAtUtc = now,
                };
                KindList("Report").Add(new Stored(report, caller));
                ((ReportMessageResponse)reply).ReportId = report.Id;
                return true;
            case ListReportsRequest r:
                // Newest first; a status of Open (0) filters too, so it is read by its presence.
                var reports = Ours("Report", caller).Select(e => (ReportDto)e.Message).Where(x => !r.HasStatus || x.Status == r.Status).Reverse().ToList();
                if (reports.FindIndex(x => x.Id == r.BeforeReportId) is var after and >= 0)
                    reports = reports[(after + 1)..];
                var page = r.Take > 0 ? reports.Take(r.Take).ToList() : reports;
                ((ListReportsResponse)reply).Reports.AddRange(page.Select(x => x.Clone()));
                ((ListReportsResponse)reply).HasMore = page.Count < reports.Count;
                return true;
            case ResolveReportRequest r:
                Resolve(r.ReportId, r.Resolution == ReportResolution.Ignored ? ReportStatus.Ignored : ReportStatus.Actioned, caller, now);
                return true;
            case BanUserRequest r:
                KindList("Ban").RemoveAll(e => ((BanDto)e.Message).UserId == r.UserId && e.Owner?.OrgId == caller?.OrgId);
                KindList("Ban").Add(new Stored(new BanDto
                {
                    UserId = r.UserId, DisplayName = DisplayName(r.UserId), BannedByUserId = me, BannedByDisplayName = DisplayName(me),
                    BannedAtUtc = now, Reason = r.Reason,
                }, caller));
                if (r.ReportId.Length > 0)
                    Resolve(r.ReportId, ReportStatus.Actioned, caller, now);
                return true;
            case UnbanUserRequest r:
                KindList("Ban").RemoveAll(e => ((BanDto)e.Message).UserId == r.UserId && e.Owner?.OrgId == caller?.OrgId);
                return true;
            case ListBansRequest:
                ((ListBansResponse)reply).Bans.AddRange(Ours("Ban", caller).Select(e => ((BanDto)e.Message).Clone()));
                return true;
            // Blocks are each user's own.
            case BlockUserRequest r:
                KindList("BlockedUser").RemoveAll(e => ((BlockedUserDto)e.Message).UserId == r.UserId && e.Owner == caller);
                KindList("BlockedUser").Add(new Stored(new BlockedUserDto { UserId = r.UserId, DisplayName = DisplayName(r.UserId), BlockedAtUtc = now }, caller));
                return true;
            case UnblockUserRequest r:
                KindList("BlockedUser").RemoveAll(e => ((BlockedUserDto)e.Message).UserId == r.UserId && e.Owner == caller);
                return true;
            case ListMyBlocksRequest:
                ((ListMyBlocksResponse)reply).Users.AddRange(KindList("BlockedUser").Where(e => e.Owner == caller).Select(e => ((BlockedUserDto)e.Message).Clone()));
                return true;
            case CreateContentFilterListRequest r:
                var made = new ContentFilterListDto { Id = Guid.NewGuid().ToString(), Name = r.Name, IsEnabled = !r.HasIsEnabled || r.IsEnabled, CreatedAtUtc = now, UpdatedAtUtc = now };
                KindList("ContentFilterList").Add(new Stored(made, caller));
                ReplyAs(reply, made);
                return true;
            case UpdateContentFilterListRequest r:
                var list = FilterList(r.ListId);
                if (r.HasName)
                    list.Name = r.Name;
                if (r.HasIsEnabled)
                    list.IsEnabled = r.IsEnabled;
                list.UpdatedAtUtc = now;
                ReplyAs(reply, Counted(list));
                return true;
            case DeleteContentFilterListRequest r:
                var gone = FilterList(r.ListId);
                KindList("ContentFilterList").RemoveAll(e => e.Message == gone);
                _filterTerms.Remove(r.ListId);
                return true;
            case ListContentFilterListsRequest:
                ((ListContentFilterListsResponse)reply).Lists.AddRange(Ours("ContentFilterList", caller).Select(e => Counted((ContentFilterListDto)e.Message)));
                return true;
            case AddContentFilterTermsRequest r:
                var terms = Terms(r.ListId);
                var added = (AddContentFilterTermsResponse)reply;
                foreach (var term in r.Terms.Select(t => t.Trim()))
                {
                    if (term.Length == 0)
                        added.Rejected.Add(new RejectedContentFilterTerm { Term = term, Reason = "content_filter_term_invalid" });
                    else if (terms.Any(t => Same(t.Term, term)))
                        added.Duplicates++;
                    else
                    {
                        terms.Add(new ContentFilterTermDto { Id = Guid.NewGuid().ToString(), Term = term, CreatedAtUtc = now });
                        added.Added++;
                    }
                }
                return true;
            case ListContentFilterTermsRequest r:
                ((ListContentFilterTermsResponse)reply).Terms.AddRange(Terms(r.ListId).Select(t => t.Clone()));
                return true;
            case RemoveContentFilterTermsRequest r:
                ((RemoveContentFilterTermsResponse)reply).Removed = Terms(r.ListId).RemoveAll(t => r.TermIds.Contains(t.Id));
                return true;
            // The edge's media settings: one record per organisation, each sent value (optional ones by presence) replacing the kept one.
            case SetMediaSettingsRequest r:
                var settings = Ours("MediaSettings", caller).Select(e => (MediaSettings)e.Message).LastOrDefault();
                if (settings is null)
                    KindList("MediaSettings").Add(new Stored(settings = new MediaSettings(), caller));
                foreach (var f in SetMediaSettingsRequest.Descriptor.Fields.InDeclarationOrder().Where(f => f.FieldType != FieldType.Message && (!f.HasPresence || f.Accessor.HasValue(r))))
                    Find(MediaSettings.Descriptor, N(f))!.Accessor.SetValue(settings, f.Accessor.GetValue(r));
                if (r.AllowedExtensions is { } extensions)
                {
                    settings.AllowedExtensions.Clear();
                    settings.AllowedExtensions.AddRange(extensions.Values);
                }
                ReplyAs(reply, settings);
                return true;
            case GetMediaSettingsRequest:
                ReplyAs(reply, Ours("MediaSettings", caller).Select(e => e.Message).LastOrDefault() ?? new MediaSettings());
                return true;
            // The edge's own media parameters, with the organisation's media settings as set, and who is in the voice channel.
            case GetMediaConfigRequest r:
                var config = EdgeMedia.Value.Clone();
                if (Ours("MediaSettings", caller).Select(e => (MediaSettings)e.Message).LastOrDefault() is { } set)
                {
                    config.MaxBitrateKbps = set.MaxVideoBitrateKbps > 0 ? set.MaxVideoBitrateKbps : config.MaxBitrateKbps;
                    config.AudioMaxBitrateBps = set.AudioBitrateBps > 0 ? set.AudioBitrateBps : config.AudioMaxBitrateBps;
                    config.MaxVoiceParticipants = set.HasMaxVoiceParticipants ? set.MaxVoiceParticipants : config.MaxVoiceParticipants;
                    config.MaxVideoPublishers = set.HasMaxVideoPublishers ? set.MaxVideoPublishers : config.MaxVideoPublishers;
                }
                config.VoiceParticipantCount = Presence.Values.Count(p => p.VoiceChannelId?.ToString() == r.ChannelId);
                config.VideoPublisherCount = Presence.Values.Count(p => p.VoiceChannelId?.ToString() == r.ChannelId && p.VideoOn);
                ReplyAs(reply, config);
                return true;
            // A deleted channel is trashed: listed by ListDeletedChannels until restored (as it was) or purged.
            case DeleteChannelRequest r:
                var live = Seen("Channel").FirstOrDefault(e => ((ChannelDto)e.Message).Id == r.Id);
                if (live is not null)
                {
                    var channel = (ChannelDto)live.Message;
                    KindList("Channel").Remove(live);
                    _channelTrash[r.Id] = live;
                    KindList("DeletedChannel").Add(new Stored(new DeletedChannelDto
                    {
                        Id = channel.Id, Name = channel.Name, Kind = channel.Kind, DeletedAtUtc = now, DeletedByUserId = me,
                        PurgeAtUtc = Timestamp.FromDateTime(DateTime.UtcNow.AddDays(30)),
                    }, live.Owner));
                }
                ((DeleteChannelResponse)reply).Deleted = live is not null;
                return true;
            case ListDeletedChannelsRequest:
                ((ListDeletedChannelsResponse)reply).Channels.AddRange(Ours("DeletedChannel", caller).Select(e => ((DeletedChannelDto)e.Message).Clone()));
                return true;
            case RestoreChannelRequest r:
                if (!_channelTrash.TryGetValue(r.ChannelId, out var trashed) || !Visible(trashed) || !_channelTrash.Remove(r.ChannelId))
                    throw new RpcException(new Status(StatusCode.NotFound, Seen("Channel").Any(e => ((ChannelDto)e.Message).Id == r.ChannelId) ? "channel_not_deleted" : "channel_not_found"));
                KindList("DeletedChannel").RemoveAll(e => ((DeletedChannelDto)e.Message).Id == r.ChannelId);
                var restored = (ChannelDto)trashed.Message;
                ((RestoreChannelResponse)reply).NameConflict = Ours("Channel", caller).Any(e => Same(((ChannelDto)e.Message).Name, restored.Name));
                KindList("Channel").Add(trashed);
                ((RestoreChannelResponse)reply).Channel = restored.Clone();
                return true;
            case PurgeDeletedChannelsRequest r:
                var purged = Ours("DeletedChannel", caller).Select(e => ((DeletedChannelDto)e.Message).Id).Where(id => !r.HasChannelId || id == r.ChannelId).ToList();
                foreach (var id in purged)
                {
                    _channelTrash.Remove(id);
                    KindList("Message").RemoveAll(e => ((MessageDto)e.Message).ChannelId == id);
                }
                KindList("DeletedChannel").RemoveAll(e => purged.Contains(((DeletedChannelDto)e.Message).Id));
                ((PurgeDeletedChannelsResponse)reply).Purged = purged.Count;
                return true;
            default:
                return false;
        }
    }

    /// <summary>The edge's media parameters: the stand-in's own settings (StandIn:EdgeMedia in appsettings.json).</summary>
    private static readonly Lazy<MediaConfig> EdgeMedia = new(() =>
    {
        var config = new MediaConfig();
        new ConfigurationBuilder().SetBasePath(AppContext.BaseDirectory).AddJsonFile("appsettings.json", optional: true).Build().GetSection("StandIn:EdgeMedia").Bind(config);
        return config;
    });

    /// <summary>Kept records of a kind made within the caller's organisation.</summary>
    private IEnumerable<Stored> Ours(string kind, Account? caller) => KindList(kind).Where(e => e.Owner?.OrgId == caller?.OrgId).ToList();

    /// <summary>Kept records of a kind that the call's account sees (its own and its organisation's).</summary>
    private IEnumerable<Stored> Seen(string kind) => KindList(kind).Where(Visible).ToList();

    /// <summary>False for a room that is a channel the token's account does not see (another organisation's).</summary>
    public bool RoomOpen(string? token, Guid roomId)
    {
        lock (_gate)
        {
            _caller = token is not null && _tokens.TryGetValue(token, out var account) ? account : null;
            return !KindList("Channel").Any(e => ((ChannelDto)e.Message).Id == roomId.ToString() && !Visible(e));
        }
    }

    private MessageDto? Message(string id) => Seen("Message").Select(e => (MessageDto)e.Message).FirstOrDefault(m => m.Id == id);

    private string DisplayName(string userId) =>
        _accounts.FirstOrDefault(a => a.UserId.ToString() == userId) is { } a ? (a.Username.Length > 0 ? a.Username : a.Email) : "";

    private ChannelReadState Unread(ChannelReadState state)
    {
        var counted = state.Clone();
        var messages = Seen("Message").Select(e => (MessageDto)e.Message).Where(m => m.ChannelId == state.ChannelId).ToList();
        counted.UnreadCount = messages.Skip(messages.FindIndex(m => m.Id == state.LastReadMessageId) + 1).Count(m => m.DeletedAtUtc is null);
        return counted;
    }

    private static string GrantScope(IMessage request, Account? caller) =>
        string.Join("|", new[] { "role_id", "user_id", "channel_id" }.Select(n => Get<string>(request, n) ?? "").Prepend(caller?.OrgId ?? ""));

    private void Resolve(string reportId, ReportStatus status, Account? caller, Timestamp now)
    {
        var report = Seen("Report").Select(e => (ReportDto)e.Message).FirstOrDefault(x => x.Id == reportId)
            ?? throw new RpcException(new Status(StatusCode.NotFound, "report_not_found"));
        if (report.Status != ReportStatus.Open)
            throw new RpcException(new Status(StatusCode.FailedPrecondition, "report_already_resolved"));
        report.Status = status;
        report.ResolvedAtUtc = now;
        report.ResolverDisplayName = DisplayName(caller?.UserId.ToString() ?? "");
    }

    private ContentFilterListDto FilterList(string id) =>
        Seen("ContentFilterList").Select(e => (ContentFilterListDto)e.Message).FirstOrDefault(l => l.Id == id)
        ?? throw new RpcException(new Status(StatusCode.NotFound, "content_filter_list_not_found"));

    private List<ContentFilterTermDto> Terms(string listId)
    {
        FilterList(listId);
        return _filterTerms.TryGetValue(listId, out var terms) ? terms : _filterTerms[listId] = new();
    }

    private ContentFilterListDto Counted(ContentFilterListDto list)
    {
        var counted = list.Clone();
        counted.TermCount = _filterTerms.GetValueOrDefault(list.Id)?.Count ?? 0;
        return counted;
    }

    /// <summary>Makes the reply exactly the given record (the reply's own type).</summary>
    private static void ReplyAs(IMessage reply, IMessage record)
    {
        foreach (var f in reply.Descriptor.Fields.InDeclarationOrder())
            f.Accessor.Clear(reply);
        reply.MergeFrom(record.ToByteString());
    }
}
