/*
 * Exposes one shared artifact store, created once and returned by Instance to every caller.
 */
namespace ValnoNor.ClientsV2.ClientLib.Bridge;

public static class BridgeBinaryArtifacts
{
    public static BridgeBinaryArtifactStore Instance { get; } = new();
}
