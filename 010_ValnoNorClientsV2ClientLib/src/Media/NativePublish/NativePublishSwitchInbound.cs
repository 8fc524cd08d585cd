using PelvaVo.Models;

namespace ValnoNor.ClientsV2.ClientLib.Media.NativePublish;

/// <summary>
/// Inbound event requesting a camera switch for a compositor source while the publish
/// session keeps running.
/// </summary>
/// <param name="sourceId">The compositor source id whose camera switch was requested.</param>
public sealed class NativePublishSwitchInbound(string sourceId) : NativePublishInbound
{
    /// <summary>
    /// The compositor source id whose camera switch was requested.
    /// </summary>
    public string SourceId { get; } = sourceId;
}
