using pbr = global::Google.Protobuf.Reflection;

namespace ValnoNor.Proto
{

  /// <summary>
  ///  Represents a command as a oneway. ValnoNorApp will send this to a device registered in our system.
  /// </summary>
  public enum WakeUpDeviceCommand {
    /// <summary>
    /// Zero is the protobuf default, so an unset command field reads as OpenQrReader.
    /// </summary>
    [pbr::OriginalName("OpenQrReader")] OpenQrReader = 0,
  }

}
