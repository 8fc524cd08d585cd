/*
 * Protobuf enum of billing frame codes, with OriginalName keeping each value's schema name for
 * JSON formatting and reflection lookups.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto {

  #region Enums
  public enum FrancePdpBillingFrame {
    /// <summary>
    /// Unspecified is the zero value, so a message that leaves this field unset reads as
    /// Unspecified rather than as a real frame such as B1.
    /// </summary>
    [pbr::OriginalName("FRANCE_PDP_BILLING_FRAME_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("FRANCE_PDP_BILLING_FRAME_B1")] B1 = 1,
    [pbr::OriginalName("FRANCE_PDP_BILLING_FRAME_S1")] S1 = 2,
    [pbr::OriginalName("FRANCE_PDP_BILLING_FRAME_S2")] S2 = 3,
    [pbr::OriginalName("FRANCE_PDP_BILLING_FRAME_M1")] M1 = 4,
    [pbr::OriginalName("FRANCE_PDP_BILLING_FRAME_M2")] M2 = 5,
    [pbr::OriginalName("FRANCE_PDP_BILLING_FRAME_B2")] B2 = 6,
  }

  #endregion

}

#endregion Designer generated code
