/*
 * Declares the protobuf enum for opening an xsdoc as read or write; Read is zero, so a request
 * that omits the mode carries Read.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto {
  public enum XsdocOpenModeMessage {
    [pbr::OriginalName("XSDOC_OPEN_MODE_READ")] XsdocOpenModeRead = 0,
    [pbr::OriginalName("XSDOC_OPEN_MODE_WRITE")] XsdocOpenModeWrite = 1,
  }

}

#endregion Designer generated code
