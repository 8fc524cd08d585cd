#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pbr = global::Google.Protobuf.Reflection;

namespace ValnoNor.Proto {
  #region Enums

  public enum CtShopProductStreamType {
    [pbr::OriginalName("ADD")] Add = 0,
    [pbr::OriginalName("UPDATE")] Update = 1,
    [pbr::OriginalName("DELETE")] Delete = 2,
  }

  public enum CtStatusCode {
    [pbr::OriginalName("OK")] Ok = 0,
    [pbr::OriginalName("WARN")] Warn = 1,
    [pbr::OriginalName("FAIL")] Fail = 2,
    [pbr::OriginalName("RETRY")] Retry = 3,
    [pbr::OriginalName("NOTFOUND")] Notfound = 4,
    [pbr::OriginalName("UNAUTHORIZED")] Unauthorized = 5,
  }
  #endregion

}

#endregion Designer generated code
