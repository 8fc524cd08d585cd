using pbr = global::Google.Protobuf.Reflection;

namespace ValnoNor.Proto
{

  /// <summary>
  /// Values are protobuf wire numbers; renumbering breaks already persisted and transmitted orders,
  /// so append new states instead.
  /// </summary>
  public enum PlayStoreOrderStatus {
    /// <summary>
    ///  Order is saved and pending for completion, job will last for about 1hour, currently used only for Bill Components / Subscripitons
    /// </summary>
    [pbr::OriginalName("PENDING")] Pending = 0,
    /// <summary>
    ///  Client don't have this currently
    /// </summary>
    [pbr::OriginalName("PAID")] Paid = 1,
    /// <summary>
    ///  Order was checked and payment made upon google servers, used to finalize the orders and unlock our system 
    /// </summary>
    [pbr::OriginalName("COMPLETED")] Completed = 2,
  }

}
