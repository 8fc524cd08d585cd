namespace ValnoNor.ClientsV2.Media.Capture;

/// <summary>
/// One capture group's availability.
/// </summary>
public sealed class CaptureGroupState
{
    /// <summary>
    /// Group and State must be set when constructing; Reason may stay null.
    /// </summary>
    public required string Group { get; init; }
    public required string State { get; init; }
    public string? Reason { get; init; }
}
