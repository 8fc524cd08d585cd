// Stand-in for the VelleRex edge chat hub (SignalR, /hubs/chat): rooms are SignalR groups, sent (to a live channel) and
// deleted messages and voice states go to the room (or all) as ReceiveChatEvent, presence is the set of
// connected users. Sent messages are kept (Backend.Edge: listed by ListMessages), deletes mark them deleted.
using Microsoft.AspNetCore.SignalR;
using VelleRex.Client;

namespace StandInServer;

public sealed class ChatHub(Backend backend) : Hub
{
    // Browsers send the token as ?access_token=, the .NET client as an Authorization bearer.
    private string? Token => Context.GetHttpContext()?.Request is { } request
        ? request.Query.TryGetValue("access_token", out var token) ? token.ToString() : request.Headers.Authorization.ToString().Split(' ').Last()
        : null;

    private Guid? UserId => backend.UserOf(Token);

    public override async Task OnConnectedAsync()
    {
        await SetPresenceAsync(null, false, false, false, false, online: true);
        await base.OnConnectedAsync();
    }

    public override async Task OnDisconnectedAsync(Exception? exception)
    {
        backend.Presence.TryRemove(Context.ConnectionId, out _);
        await Clients.Others.SendAsync(VelleRexEdgeSessionClient.ReceiveChatEventMethod, new ChatEventDto
        {
            EventType = ChatEventTypes.PresenceChanged, UserId = UserId, Online = false,
            OccurredUtc = DateTimeOffset.UtcNow, PresenceVersion = Interlocked.Increment(ref backend.PresenceVersion),
        });
        await base.OnDisconnectedAsync(exception);
    }

    public async Task JoinRoomAsync(Guid roomId)
    {
        if (!backend.RoomOpen(Token, roomId))
            throw new HubException("channel_not_found");
        await Groups.AddToGroupAsync(Context.ConnectionId, roomId.ToString());
        await Clients.Caller.SendAsync(VelleRexEdgeSessionClient.ReceiveChatEventMethod, new ChatEventDto
        {
            EventType = ChatEventTypes.RoomJoined, RoomId = roomId, UserId = UserId, OccurredUtc = DateTimeOffset.UtcNow,
        });
    }

    public Task LeaveRoomAsync(Guid roomId) => Groups.RemoveFromGroupAsync(Context.ConnectionId, roomId.ToString());

    public Task PingAsync() => Task.CompletedTask;

    public Task SendMessageAsync(Guid channelId, string body) => SendAsync(channelId, body, null, null);

    public Task SendMessageWithFileAsync(Guid channelId, string body, Guid? fileId) => SendAsync(channelId, body, fileId, null);

    public Task SendReplyAsync(Guid channelId, string body, Guid? fileId, Guid replyToMessageId) => SendAsync(channelId, body, fileId, replyToMessageId);

    public Task DeleteMessageAsync(Guid messageId)
    {
        var message = backend.DeleteMessage(Token, messageId) ?? throw new HubException("Message not found.");
        return Clients.Group(message.ChannelId).SendAsync(VelleRexEdgeSessionClient.ReceiveChatEventMethod, new ChatEventDto
        {
            EventType = ChatEventTypes.MessageDeleted, RoomId = Guid.Parse(message.ChannelId), MessageId = messageId, OccurredUtc = DateTimeOffset.UtcNow,
        });
    }

    public Task SetVoiceStateAsync(Guid? voiceChannelId, bool muted, bool deafened, bool videoOn, bool screenSharing) =>
        SetPresenceAsync(voiceChannelId, muted, deafened, videoOn, screenSharing, online: true);

    public PresenceSnapshotDto GetPresenceSnapshotAsync() =>
        new() { Version = Interlocked.Read(ref backend.PresenceVersion), Rows = backend.Presence.Values.ToArray() };

    private Task SendAsync(Guid channelId, string body, Guid? fileId, Guid? replyToMessageId)
    {
        var message = backend.KeepMessage(Token, channelId, body, fileId, replyToMessageId);
        var file = message.Attachment;
        return Clients.Group(channelId.ToString()).SendAsync(VelleRexEdgeSessionClient.ReceiveChatEventMethod, new ChatEventDto
        {
            EventType = ChatEventTypes.MessageCreated, RoomId = channelId, MessageId = Guid.Parse(message.Id), AuthorUserId = Guid.Parse(message.AuthorUserId),
            Body = body, OccurredUtc = message.CreatedAtUtc.ToDateTimeOffset(), ReplyToMessageId = replyToMessageId,
            ReplySnippet = message.ReplySnippet, ReplyAuthorUserId = Guid.TryParse(message.ReplyAuthorUserId, out var replyAuthor) ? replyAuthor : null,
            ReplyDeleted = message.ReplyDeleted, FileId = fileId, FileName = file?.FileName, MediaType = file?.MediaType, ByteLength = file?.ByteLength,
            InlineViewable = file?.InlineViewable == true, FilterBlocked = message.FilterBlocked,
        });
    }

    private Task SetPresenceAsync(Guid? voiceChannelId, bool muted, bool deafened, bool videoOn, bool screenSharing, bool online)
    {
        var row = new ChatEventDto
        {
            EventType = ChatEventTypes.PresenceChanged, UserId = UserId, Online = online, VoiceChannelId = voiceChannelId,
            Muted = muted, Deafened = deafened, VideoOn = videoOn, ScreenSharing = screenSharing,
            OccurredUtc = DateTimeOffset.UtcNow, PresenceVersion = Interlocked.Increment(ref backend.PresenceVersion),
        };
        backend.Presence[Context.ConnectionId] = row;
        return Clients.All.SendAsync(VelleRexEdgeSessionClient.ReceiveChatEventMethod, row);
    }
}
