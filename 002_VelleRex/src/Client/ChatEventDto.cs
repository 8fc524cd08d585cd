/*
 * Carries every chat hub event in one flat shape: each event fills only the fields for its
 * EventType. Unset Guid, string and list fields stay null, while unset bool fields read false, so
 * a false flag cannot be told apart from one the event never sent.
 */
using VelleRex.Client.Hub;

namespace VelleRex.Client;

/// <summary>
/// Payload of the chat hub's <c>ReceiveChatEvent</c> (SignalR JSON, not protobuf). EventType is one
/// of <see cref="ChatEventTypes"/>; fields that do not apply to an event stay unset.
/// </summary>
public sealed class ChatEventDto
{
    /// <summary>
    /// Defaults to an empty string, not null, when the payload has no event type.
    /// </summary>
    public string EventType { get; init; } = string.Empty;
    public Guid? RoomId { get; init; }
    public DateTimeOffset OccurredUtc { get; init; }

    public Guid? MessageId { get; init; }
    public Guid? AuthorUserId { get; init; }
    public string? Body { get; init; }

    public Guid? UserId { get; init; }
    public bool Online { get; init; }
    public Guid? VoiceChannelId { get; init; }
    public bool Muted { get; init; }
    public bool Deafened { get; init; }
    public bool VideoOn { get; init; }
    public bool ScreenSharing { get; init; }
    public long PresenceVersion { get; init; }
    public bool Reconnecting { get; init; }
    public string? Alias { get; init; }

    public Guid? ReplyToMessageId { get; init; }
    public string? ReplySnippet { get; init; }
    public Guid? ReplyAuthorUserId { get; init; }
    public bool ReplyDeleted { get; init; }
    public bool ReplyBlocked { get; init; }

    /// <summary>
    /// A missing list stays null rather than empty, so readers must check for null before
    /// enumerating.
    /// </summary>
    public IReadOnlyList<string>? ReactionCodes { get; init; }
    public IReadOnlyList<ReactionCountDto>? ReactionCounts { get; init; }
    public IReadOnlyList<Guid>? MentionedUserIds { get; init; }
    public IReadOnlyList<Guid>? MentionedRoleIds { get; init; }
    public bool MentionsEveryone { get; init; }
    public bool FilterBlocked { get; init; }

    public Guid? FileId { get; init; }
    public string? FileName { get; init; }
    public string? MediaType { get; init; }
    /// <summary>
    /// Nullable here, unlike PresenceVersion, so a missing length stays distinct from a zero
    /// length.
    /// </summary>
    public long? ByteLength { get; init; }
    public bool InlineViewable { get; init; }

    public IReadOnlyList<Guid>? ExpiredMessageIds { get; init; }
    public DateTimeOffset? ExpiredAtUtc { get; init; }
    public string? ExpiryReason { get; init; }
}
