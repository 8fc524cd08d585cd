/*
 * Holds a parsed reconfigure request: a clamped bitrate plus optional settings, each paired with a
 * flag saying whether its key appeared. A flag can be true while its value is null, when the key
 * was present but its value was rejected, so readers check both.
 */
namespace ValnoNor.ClientsV2.ClientLib.Media.NativePublish;

public sealed class NativePublishReconfigureInbound : NativePublishInbound
{
    /// <summary>
    /// The resolution parameters have defaults, so a caller that omits them gets HasResolution
    /// false with a null Resolution.
    /// </summary>
    public NativePublishReconfigureInbound(int bitrateBps, bool hasPreferredEncoder, string? preferredEncoder, bool hasVideoMode, string? videoMode, bool hasBitrateCeiling, int? bitrateCeilingBps, bool hasResolution = false, NativeVideoResolution? resolution = null)
    {
        BitrateBps = bitrateBps;
        HasPreferredEncoder = hasPreferredEncoder;
        PreferredEncoder = preferredEncoder;
        HasVideoMode = hasVideoMode;
        VideoMode = videoMode;
        HasBitrateCeiling = hasBitrateCeiling;
        BitrateCeilingBps = bitrateCeilingBps;
        HasResolution = hasResolution;
        Resolution = resolution;
    }

    public int BitrateBps { get; }
    public bool HasPreferredEncoder { get; }
    public string? PreferredEncoder { get; }
    public bool HasVideoMode { get; }
    public string? VideoMode { get; }
    public bool HasBitrateCeiling { get; }
    public int? BitrateCeilingBps { get; }
    public bool HasResolution { get; }
    public NativeVideoResolution? Resolution { get; }
}
