/*
 * Payload-free sealed inbound command, distinguished from other inbound commands only by its type.
 */
namespace ValnoNor.ClientsV2.ClientLib.Media.NativePublish;

public sealed class NativePublishKeyframeInbound : NativePublishInbound
{
}
