/*
 * Declares the protobuf enum for the kind of action a Drive payment call returns, with Error at 10
 * and 3 through 9 unassigned.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto {
  public enum DrivePaymentActionTypeMessage {
    /// <summary>
    /// DirectSuccess is zero, so a response that omits this field reads as a direct success.
    /// </summary>
    [pbr::OriginalName("DRIVE_PAYMENT_ACTION_TYPE_DIRECT_SUCCESS")] DrivePaymentActionTypeDirectSuccess = 0,
    [pbr::OriginalName("DRIVE_PAYMENT_ACTION_TYPE_REDIRECT")] DrivePaymentActionTypeRedirect = 1,
    [pbr::OriginalName("DRIVE_PAYMENT_ACTION_TYPE_DEFERRED")] DrivePaymentActionTypeDeferred = 2,
    [pbr::OriginalName("DRIVE_PAYMENT_ACTION_TYPE_ERROR")] DrivePaymentActionTypeError = 10,
  }

}

#endregion Designer generated code
