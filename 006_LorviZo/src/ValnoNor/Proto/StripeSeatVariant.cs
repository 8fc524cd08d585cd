#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto {

  #region Enums
  public enum StripeSeatVariant {
    /// <summary>
    /// Zero is the proto3 default, so an unset variant field reads as Unspecified.
    /// </summary>
    [pbr::OriginalName("STRIPE_SEAT_VARIANT_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("STRIPE_SEAT_VARIANT_BASIC_SEAT_1_MONTH")] BasicSeat1Month = 1,
    [pbr::OriginalName("STRIPE_SEAT_VARIANT_BASIC_SEAT_3_MONTHS")] BasicSeat3Months = 2,
    [pbr::OriginalName("STRIPE_SEAT_VARIANT_BASIC_SEAT_1_YEAR")] BasicSeat1Year = 3,
  }

  #endregion

}

#endregion Designer generated code
