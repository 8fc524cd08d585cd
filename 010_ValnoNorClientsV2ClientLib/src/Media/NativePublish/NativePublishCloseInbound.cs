/*
 * Empty sealed inbound command: its type alone is the message, with no payload.
 */
namespace ValnoNor.ClientsV2.ClientLib.Media.NativePublish;

public sealed class NativePublishCloseInbound : NativePublishInbound
{
}
