/*
 * Carries a versioned snapshot of chat event rows, where the rows default to an empty array.
 */
using VelleRex.Proto.Edge.V1;

namespace VelleRex.Client;

public sealed class PresenceSnapshotDto
{
    public long Version { get; init; }

    public ChatEventDto[] Rows { get; set; } = [];
}
