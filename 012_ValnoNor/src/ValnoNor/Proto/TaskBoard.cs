/*
 * Declares the task board's payment action and billing state protobuf enums, which use the same
 * numbers as the Drive and VelleRex enums with matching names, so a value keeps its number when
 * read as the counterpart enum.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto {
  public enum TasksPaymentActionTypeMessage {
    /// <summary>
    /// Matches the Drive and VelleRex payment action numbering, Error included at 10.
    /// </summary>
    [pbr::OriginalName("TASKS_PAYMENT_ACTION_TYPE_DIRECT_SUCCESS")] TasksPaymentActionTypeDirectSuccess = 0,
    [pbr::OriginalName("TASKS_PAYMENT_ACTION_TYPE_REDIRECT")] TasksPaymentActionTypeRedirect = 1,
    [pbr::OriginalName("TASKS_PAYMENT_ACTION_TYPE_DEFERRED")] TasksPaymentActionTypeDeferred = 2,
    /// <summary>
    /// Error sits at 10; a failure test must compare with this value, not with anything above
    /// Deferred.
    /// </summary>
    [pbr::OriginalName("TASKS_PAYMENT_ACTION_TYPE_ERROR")] TasksPaymentActionTypeError = 10,
  }

  /// <summary>
  /// Free is zero and Error is 10 with 6 through 9 unassigned, the same layout as
  /// DriveBillingStateMessage and VelleRexBillingStateMessage.
  /// </summary>
  public enum TasksBillingStateMessage {
    [pbr::OriginalName("TASKS_BILLING_STATE_FREE")] TasksBillingStateFree = 0,
    [pbr::OriginalName("TASKS_BILLING_STATE_ACTIVATING")] TasksBillingStateActivating = 1,
    [pbr::OriginalName("TASKS_BILLING_STATE_ACTIVE")] TasksBillingStateActive = 2,
    [pbr::OriginalName("TASKS_BILLING_STATE_CANCEL_SCHEDULED")] TasksBillingStateCancelScheduled = 3,
    [pbr::OriginalName("TASKS_BILLING_STATE_PAST_DUE")] TasksBillingStatePastDue = 4,
    [pbr::OriginalName("TASKS_BILLING_STATE_CANCELED")] TasksBillingStateCanceled = 5,
    [pbr::OriginalName("TASKS_BILLING_STATE_ERROR")] TasksBillingStateError = 10,
  }

}

#endregion Designer generated code
