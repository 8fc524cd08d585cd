/*
 * Protobuf enum that chooses whether a bill is output as a PDF or as an image.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto {

  #region Enums
  public enum BillPdfFormatRequest {
    /// <summary>
    /// Zero is the proto3 default, so a message that leaves this field unset reads as Pdf.
    /// </summary>
    [pbr::OriginalName("PDF")] Pdf = 0,
    [pbr::OriginalName("IMG")] Img = 1,
  }

  #endregion

}

#endregion Designer generated code
