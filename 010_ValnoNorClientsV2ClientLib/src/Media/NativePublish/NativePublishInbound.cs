namespace ValnoNor.ClientsV2.ClientLib.Media.NativePublish;

/// <summary>
/// Inbound commands the encoder page (or test-web) sends over the /publish
/// loopback WebSocket. Came-from-browser JSON; Direction L→R, Kind Command.
/// </summary>
public abstract class NativePublishInbound
{
}
