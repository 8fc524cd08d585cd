/*
 * Defines string names for chat event types, the three hub connection states, and integer debug
 * codes for media conditions such as a full channel or an exhausted weekly bandwidth.
 */
namespace VelleRex.Client;

public static class ChatEventTypes
{
    /// <summary>
    /// Each value is the identifier's own name through nameof, so renaming a constant also changes
    /// its string value.
    /// </summary>
    public const string RoomJoined = nameof(RoomJoined);
    public const string MessageCreated = nameof(MessageCreated);
    public const string MessageDeleted = nameof(MessageDeleted);
    public const string PresenceChanged = nameof(PresenceChanged);
    public const string ServerStopping = nameof(ServerStopping);
    public const string CallQuotaExceeded = nameof(CallQuotaExceeded);
    public const string AliasChanged = nameof(AliasChanged);
    public const string PermissionsChanged = nameof(PermissionsChanged);
    public const string MemberBanned = nameof(MemberBanned);
    public const string MemberRemoved = nameof(MemberRemoved);
    public const string ReactionChanged = nameof(ReactionChanged);
    public const string MentionCreated = nameof(MentionCreated);
    public const string ChannelActivity = nameof(ChannelActivity);
    public const string ChannelDeleted = nameof(ChannelDeleted);
    public const string ChannelRestored = nameof(ChannelRestored);
    public const string MediaExpired = nameof(MediaExpired);
}

/// <summary>
/// VelleRexHubStateMap.FromCallback produces these states from the callback names with the same
/// spelling.
/// </summary>
public enum VelleRexHubState
{
    Reconnecting,
    Reconnected,
    Closed
}

public static class VelleRexMediaDebugCodes
{
    /// <summary>
    /// The codes are consecutive from 16230 through 16236, one for each condition.
    /// </summary>
    public const int ChannelFull = 16230;
    public const int VideoPublishersFull = 16231;
    public const int NotVoiceChannel = 16232;
    public const int Forbidden = 16233;
    public const int VideoDisabledByTier = 16234;
    public const int NoVideoEncoder = 16235;
    public const int WeeklyBandwidthExhausted = 16236;
}
