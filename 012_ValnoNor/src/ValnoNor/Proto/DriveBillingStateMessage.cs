/*
 * Declares the Drive billing lifecycle as a protobuf enum, numbered 0 to 5 for the ordinary states
 * with Error set apart at 10.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto {
  public enum DriveBillingStateMessage {
    /// <summary>
    /// Free is zero, so a message that leaves this field unset decodes as Free.
    /// </summary>
    [pbr::OriginalName("DRIVE_BILLING_STATE_FREE")] DriveBillingStateFree = 0,
    [pbr::OriginalName("DRIVE_BILLING_STATE_ACTIVATING")] DriveBillingStateActivating = 1,
    [pbr::OriginalName("DRIVE_BILLING_STATE_ACTIVE")] DriveBillingStateActive = 2,
    [pbr::OriginalName("DRIVE_BILLING_STATE_CANCEL_SCHEDULED")] DriveBillingStateCancelScheduled = 3,
    [pbr::OriginalName("DRIVE_BILLING_STATE_PAST_DUE")] DriveBillingStatePastDue = 4,
    [pbr::OriginalName("DRIVE_BILLING_STATE_CANCELED")] DriveBillingStateCanceled = 5,
    /// <summary>
    /// Values 6 through 9 are unassigned, so a test for Error must compare with 10, not with the
    /// number after Canceled.
    /// </summary>
    [pbr::OriginalName("DRIVE_BILLING_STATE_ERROR")] DriveBillingStateError = 10,
  }

}

#endregion Designer generated code
