/*
 * Protobuf enum that chooses an estimate's output format, either a PDF or an image.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto {

  #region Enums
  public enum EstimatePdfFormatRequest {
    /// <summary>
    /// As the zero value, EstimatePdf is what an unset field decodes to, and OriginalName keeps the
    /// schema spelling for JSON.
    /// </summary>
    [pbr::OriginalName("ESTIMATE_PDF")] EstimatePdf = 0,
    [pbr::OriginalName("ESTIMATE_IMG")] EstimateImg = 1,
  }

  #endregion

}

#endregion Designer generated code
