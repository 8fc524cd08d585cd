namespace ValnoNor.ClientsV2.ClientLib.Media;

/// <summary>
/// Browser → C#→ Rust live-encoder reconfiguration knobs, carried
/// over the same IPC as open. Each knob rides with a HasX flag so the Rust side can
/// distinguish "absent" from an explicit value without a nullable-of-nullable wire
/// type; a switch sets only the flags/values it carries. Wire-compatible additive.
/// </summary>
public sealed record NativeVideoReconfigure
{
    /// <summary>
    /// Bitrate target in bits/second — the encoder's VBR/CBR bit-rate option is set
    /// per-session by this, so BitrateBoard tiers take effect without rebuilding the
    /// pipeline.
    /// </summary>
    public int BitrateBps { get; init; }

    /// <summary>True when <see cref="BitrateCeilingBps"/> carries a value.</summary>
    public bool HasBitrateCeiling { get; init; }

    /// <summary>
    /// Deployment ceiling in bits/second, or null to clear it (restore the encoder
    /// default VBR target). Ignored when <see cref="HasBitrateCeiling"/> is false.
    /// </summary>
    public int? BitrateCeilingBps { get; init; }

    /// <summary>True when <see cref="PreferredEncoder"/> carries a value.</summary>
    public bool HasPreferredEncoder { get; init; }

    /// <summary>
    /// Encoder name — an MFT friendlyName or ffmpeg encoder string.
    /// Null clears the deployment preference back to the codec-ordering default.
    /// Ignored when <see cref="HasPreferredEncoder"/> is false.
    /// </summary>
    public string? PreferredEncoder { get; init; }

    /// <summary>True when <see cref="VideoMode"/> carries a value.</summary>
    public bool HasVideoMode { get; init; }

    /// <summary>
    /// Encoder cadence-adaptation mode — "smooth" or "static". Ignored
    /// when <see cref="HasVideoMode"/> is false.
    /// </summary>
    public string? VideoMode { get; init; }

    /// <summary>True when <see cref="Resolution"/> carries a value.</summary>
    public bool HasResolution { get; init; }

    /// <summary>
    /// 'hi' capture-resolution tier. Ignored when <see cref="HasResolution"/> is false.
    /// </summary>
    public NativeVideoResolution? Resolution { get; init; }
}
