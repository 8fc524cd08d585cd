/*
 * Builds the protobuf file descriptor for OfficeBookingsExchange.proto once per process and
 * exposes it through a static property. The static constructor decodes embedded Base64 text into
 * descriptor bytes and links them against the OfficeBookingsModels descriptor, its only declared
 * dependency. No CLR types are registered, so the result holds only what the bytes themselves
 * define.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto {

  /// <summary>Holder for reflection information generated from OfficeBookingsExchange.proto</summary>
  public static class OfficeBookingsExchangeReflection {

    #region Descriptor
    /// <summary>File descriptor for OfficeBookingsExchange.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this property runs the static constructor first, so callers never see the field
      // unset unless construction threw.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor and never written afterwards.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once on first use; reading the dependency's Descriptor below initializes that class
    /// before this one finishes.
    /// </summary>
    static OfficeBookingsExchangeReflection() {
      // The fragments are joined into one string and then decoded to the serialized descriptor.
      // Malformed text would throw FormatException here, which surfaces as a type initialization
      // failure on first access.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChxPZmZpY2VCb29raW5nc0V4Y2hhbmdlLnByb3RvEglDYXNoVHJhY2saGk9m",
            "ZmljZUJvb2tpbmdzTW9kZWxzLnByb3RvMtsIChZPZmZpY2VCb29raW5nc0V4",
            "Y2hhbmdlEm8KGkxpc3RCb29raW5nc0Nvbm5lY3Rpb25zUnBjEikuQ2FzaFRy",
            "YWNrLkxpc3RCb29raW5nc0Nvbm5lY3Rpb25zTWVzc2FnZRomLkNhc2hUcmFj",
            "ay5Cb29raW5nc0Nvbm5lY3Rpb25zUmVzcG9uc2USZAoVQmVnaW5Cb29raW5n",
            "c09BdXRoUnBjEiQuQ2FzaFRyYWNrLkJlZ2luQm9va2luZ3NPQXV0aE1lc3Nh",
            "Z2UaJS5DYXNoVHJhY2suQm9va2luZ3NPQXV0aEJlZ2luUmVzcG9uc2UScgoY",
            "Q29tcGxldGVCb29raW5nc09BdXRoUnBjEicuQ2FzaFRyYWNrLkNvbXBsZXRl",
            "Qm9va2luZ3NPQXV0aE1lc3NhZ2UaLS5DYXNoVHJhY2suQm9va2luZ3NDYWxl",
            "bmRhckNvbm5lY3Rpb25SZXNwb25zZRJ4ChtSZXZva2VCb29raW5nc0Nvbm5l",
            "Y3Rpb25ScGMSKi5DYXNoVHJhY2suUmV2b2tlQm9va2luZ3NDb25uZWN0aW9u",
            "TWVzc2FnZRotLkNhc2hUcmFjay5Cb29raW5nc0NhbGVuZGFyQ29ubmVjdGlv",
            "blJlc3BvbnNlEmkKGExpc3RCb29raW5nc1NjaGVkdWxlc1JwYxInLkNhc2hU",
            "cmFjay5MaXN0Qm9va2luZ3NTY2hlZHVsZXNNZXNzYWdlGiQuQ2FzaFRyYWNr",
            "LkJvb2tpbmdzU2NoZWR1bGVzUmVzcG9uc2USZAoWR2V0Qm9va2luZ3NTY2hl",
            "ZHVsZVJwYxIlLkNhc2hUcmFjay5HZXRCb29raW5nc1NjaGVkdWxlTWVzc2Fn",
            "ZRojLkNhc2hUcmFjay5Cb29raW5nc1NjaGVkdWxlUmVzcG9uc2USagoZQ3Jl",
            "YXRlQm9va2luZ3NTY2hlZHVsZVJwYxIoLkNhc2hUcmFjay5DcmVhdGVCb29r",
            "aW5nc1NjaGVkdWxlTWVzc2FnZRojLkNhc2hUcmFjay5Cb29raW5nc1NjaGVk",
            "dWxlUmVzcG9uc2USagoZVXBkYXRlQm9va2luZ3NTY2hlZHVsZVJwYxIoLkNh",
            "c2hUcmFjay5VcGRhdGVCb29raW5nc1NjaGVkdWxlTWVzc2FnZRojLkNhc2hU",
            "cmFjay5Cb29raW5nc1NjaGVkdWxlUmVzcG9uc2USawoZRGVsZXRlQm9va2lu",
            "Z3NTY2hlZHVsZVJwYxIoLkNhc2hUcmFjay5EZWxldGVCb29raW5nc1NjaGVk",
            "dWxlTWVzc2FnZRokLkNhc2hUcmFjay5Cb29raW5nc09wZXJhdGlvblJlc3Bv",
            "bnNlEmYKF0xpc3RCb29raW5nc0Jvb2tpbmdzUnBjEiYuQ2FzaFRyYWNrLkxp",
            "c3RCb29raW5nc0Jvb2tpbmdzTWVzc2FnZRojLkNhc2hUcmFjay5Cb29raW5n",
            "c0Jvb2tpbmdzUmVzcG9uc2VCEqoCD0Nhc2hUcmFjay5Qcm90b2IGcHJvdG8z"));
      // Parses the bytes and resolves imported names against the listed dependency. The all-null
      // type info maps no enum, extension or message types to this file.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::ValnoNor.Proto.OfficeBookingsModelsReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, null));
    }
    #endregion

  }
}

#endregion Designer generated code
