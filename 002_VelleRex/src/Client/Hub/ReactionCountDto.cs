namespace VelleRex.Client.Hub;

/// <summary>
/// One reaction code and how many users reacted with it, as carried by a chat hub event.
/// </summary>
public sealed class ReactionCountDto
{
    public string Code { get; init; } = string.Empty;

    public int Count { get; init; }
}
