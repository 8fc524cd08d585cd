/*
 * Declares the VelleRex billing lifecycle protobuf enum; its C# members spell the prefix Vellerex
 * while the OriginalName strings keep VELLEREX, which is what JSON output uses.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto {
  public enum VelleRexBillingStateMessage {
    /// <summary>
    /// Free is zero, so an unset field reads as Free; Error at 10 leaves 6 through 9 unassigned.
    /// </summary>
    [pbr::OriginalName("VELLEREX_BILLING_STATE_FREE")] VellerexBillingStateFree = 0,
    [pbr::OriginalName("VELLEREX_BILLING_STATE_ACTIVATING")] VellerexBillingStateActivating = 1,
    [pbr::OriginalName("VELLEREX_BILLING_STATE_ACTIVE")] VellerexBillingStateActive = 2,
    [pbr::OriginalName("VELLEREX_BILLING_STATE_CANCEL_SCHEDULED")] VellerexBillingStateCancelScheduled = 3,
    [pbr::OriginalName("VELLEREX_BILLING_STATE_PAST_DUE")] VellerexBillingStatePastDue = 4,
    [pbr::OriginalName("VELLEREX_BILLING_STATE_CANCELED")] VellerexBillingStateCanceled = 5,
    [pbr::OriginalName("VELLEREX_BILLING_STATE_ERROR")] VellerexBillingStateError = 10,
  }

}

#endregion Designer generated code
