namespace ValnoNor.ClientsV2.UiBridge;

/// <summary>
/// Explicit unsupported WebTransport capability contract. The owning transport is missing,
/// so the capability is frozen to reliable-only (matching the TS local capability manifest)
/// until the host transport is created and tested.
/// </summary>
public static class WebTransportCapabilities
{
    /// <summary>ReliableOnly stream mode value matching the TS contract.</summary>
    public const string StreamMode = "reliable-only";

    /// <summary>No datagram-supported transport exists in ClientsV2 today.</summary>
    public const bool SupportsDatagrams = false;
}
