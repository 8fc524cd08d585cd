#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace ValnoNor.Proto {
  /// <summary>
  /// OfficeDrive service — Drive directories, files, shares, billing, and encryption
  /// </summary>
  public static class OfficeDriveExchangeReflection {

    #region Descriptor
    /// <summary>File descriptor for OfficeDriveExchange.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The getter does no work of its own. Any first read of Descriptor first triggers the static
      // constructor below, so this returns the fully linked descriptor, not null. Every later read
      // returns the same instance.
      get { return descriptor; }
    }
    /// <summary>
    /// Written only by the static constructor and never changed afterwards. The runtime runs a
    /// static constructor at most once per application domain, and guards it against concurrent
    /// first use, so all threads share this single descriptor instance.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Builds the descriptor in two steps, which must keep this order: decode the bytes, then link
    /// them against their dependency. If decoding or linking throws, the failure surfaces as a
    /// TypeInitializationException on first use of this class. The class then stays unusable for
    /// the rest of the process, because the runtime does not retry a failed static constructor.
    /// </summary>
    static OfficeDriveExchangeReflection() {
      // The fragments are joined with string.Concat before decoding. Each fragment is only a slice
      // of one continuous base64 text, so none of them can be decoded alone. Splitting, reordering
      // or editing any fragment by hand corrupts the serialized descriptor and makes
      // FromBase64String or the descriptor parser throw. Changes belong in the .proto definition
      // that this data is generated from, not here.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChlPZmZpY2VEcml2ZUV4Y2hhbmdlLnByb3RvEglDYXNoVHJhY2saF09mZmlj",
            "ZURyaXZlTW9kZWxzLnByb3RvMtAmChNPZmZpY2VEcml2ZUV4Y2hhbmdlEmYK",
            "F0xpc3REcml2ZURpcmVjdG9yaWVzUnBjEiYuQ2FzaFRyYWNrLkxpc3REcml2",
            "ZURpcmVjdG9yaWVzTWVzc2FnZRojLkNhc2hUcmFjay5Ecml2ZURpcmVjdG9y",
            "aWVzUmVzcG9uc2USXgoUR2V0RHJpdmVEaXJlY3RvcnlScGMSIy5DYXNoVHJh",
            "Y2suR2V0RHJpdmVEaXJlY3RvcnlNZXNzYWdlGiEuQ2FzaFRyYWNrLkRyaXZl",
            "RGlyZWN0b3J5UmVzcG9uc2USZAoXQ3JlYXRlRHJpdmVEaXJlY3RvcnlScGMS",
            "Ji5DYXNoVHJhY2suQ3JlYXRlRHJpdmVEaXJlY3RvcnlNZXNzYWdlGiEuQ2Fz",
            "aFRyYWNrLkRyaXZlRGlyZWN0b3J5UmVzcG9uc2USZAoXRGVsZXRlRHJpdmVE",
            "aXJlY3RvcnlScGMSJi5DYXNoVHJhY2suRGVsZXRlRHJpdmVEaXJlY3RvcnlN",
            "ZXNzYWdlGiEuQ2FzaFRyYWNrLkRyaXZlT3BlcmF0aW9uUmVzcG9uc2USVAoR",
            "TGlzdERyaXZlRmlsZXNScGMSIC5DYXNoVHJhY2suTGlzdERyaXZlRmlsZXNN",
            "ZXNzYWdlGh0uQ2FzaFRyYWNrLkRyaXZlRmlsZXNSZXNwb25zZRJeChNTZWFy",
            "Y2hEcml2ZUZpbGVzUnBjEiIuQ2FzaFRyYWNrLlNlYXJjaERyaXZlRmlsZXNN",
            "ZXNzYWdlGiMuQ2FzaFRyYWNrLkRyaXZlU2VhcmNoRmlsZXNSZXNwb25zZRJP",
            "Cg9HZXREcml2ZUZpbGVScGMSHi5DYXNoVHJhY2suR2V0RHJpdmVGaWxlTWVz",
            "c2FnZRocLkNhc2hUcmFjay5Ecml2ZUZpbGVSZXNwb25zZRJVChJDcmVhdGVE",
            "cml2ZUZpbGVScGMSIS5DYXNoVHJhY2suQ3JlYXRlRHJpdmVGaWxlTWVzc2Fn",
            "ZRocLkNhc2hUcmFjay5Ecml2ZUZpbGVSZXNwb25zZRJWChBNb3ZlRHJpdmVG",
            "aWxlUnBjEh8uQ2FzaFRyYWNrLk1vdmVEcml2ZUZpbGVNZXNzYWdlGiEuQ2Fz",
            "aFRyYWNrLkRyaXZlT3BlcmF0aW9uUmVzcG9uc2USWAoRTW92ZURyaXZlSXRl",
            "bXNScGMSIC5DYXNoVHJhY2suTW92ZURyaXZlSXRlbXNNZXNzYWdlGiEuQ2Fz",
            "aFRyYWNrLk1vdmVEcml2ZUl0ZW1zUmVzcG9uc2USVQoSUmVuYW1lRHJpdmVG",
            "aWxlUnBjEiEuQ2FzaFRyYWNrLlJlbmFtZURyaXZlRmlsZU1lc3NhZ2UaHC5D",
            "YXNoVHJhY2suRHJpdmVGaWxlUmVzcG9uc2USWgoSRGVsZXRlRHJpdmVGaWxl",
            "UnBjEiEuQ2FzaFRyYWNrLkRlbGV0ZURyaXZlRmlsZU1lc3NhZ2UaIS5DYXNo",
            "VHJhY2suRHJpdmVPcGVyYXRpb25SZXNwb25zZRJiChhMaXN0RHJpdmVUcmFz",
            "aGVkRmlsZXNScGMSJy5DYXNoVHJhY2suTGlzdERyaXZlVHJhc2hlZEZpbGVz",
            "TWVzc2FnZRodLkNhc2hUcmFjay5Ecml2ZUZpbGVzUmVzcG9uc2USXAoTUmVz",
            "dG9yZURyaXZlRmlsZVJwYxIiLkNhc2hUcmFjay5SZXN0b3JlRHJpdmVGaWxl",
            "TWVzc2FnZRohLkNhc2hUcmFjay5Ecml2ZU9wZXJhdGlvblJlc3BvbnNlElgK",
            "EVB1cmdlRHJpdmVGaWxlUnBjEiAuQ2FzaFRyYWNrLlB1cmdlRHJpdmVGaWxl",
            "TWVzc2FnZRohLkNhc2hUcmFjay5Ecml2ZU9wZXJhdGlvblJlc3BvbnNlElwK",
            "GkdldERyaXZlRmlsZURvd25sb2FkVXJsUnBjEiEuQ2FzaFRyYWNrLkdldERy",
            "aXZlRmlsZVVybE1lc3NhZ2UaGy5DYXNoVHJhY2suRHJpdmVVcmxSZXNwb25z",
            "ZRJYChZHZXREcml2ZUZpbGVWaWV3VXJsUnBjEiEuQ2FzaFRyYWNrLkdldERy",
            "aXZlRmlsZVVybE1lc3NhZ2UaGy5DYXNoVHJhY2suRHJpdmVVcmxSZXNwb25z",
            "ZRJbChlHZXREcml2ZUZpbGVQcmV2aWV3VXJsUnBjEiEuQ2FzaFRyYWNrLkdl",
            "dERyaXZlRmlsZVVybE1lc3NhZ2UaGy5DYXNoVHJhY2suRHJpdmVVcmxSZXNw",
            "b25zZRJpCh5TZXREcml2ZUZpbGVBY2Nlc3NPdmVycmlkZXNScGMSKS5DYXNo",
            "VHJhY2suU2V0RHJpdmVBY2Nlc3NPdmVycmlkZXNNZXNzYWdlGhwuQ2FzaFRy",
            "YWNrLkRyaXZlRmlsZVJlc3BvbnNlEnMKI1NldERyaXZlRGlyZWN0b3J5QWNj",
            "ZXNzT3ZlcnJpZGVzUnBjEikuQ2FzaFRyYWNrLlNldERyaXZlQWNjZXNzT3Zl",
            "cnJpZGVzTWVzc2FnZRohLkNhc2hUcmFjay5Ecml2ZURpcmVjdG9yeVJlc3Bv",
            "bnNlElgKE0NyZWF0ZURyaXZlU2hhcmVScGMSIi5DYXNoVHJhY2suQ3JlYXRl",
            "RHJpdmVTaGFyZU1lc3NhZ2UaHS5DYXNoVHJhY2suRHJpdmVTaGFyZVJlc3Bv",
            "bnNlElwKE1Jldm9rZURyaXZlU2hhcmVScGMSIi5DYXNoVHJhY2suUmV2b2tl",
            "RHJpdmVTaGFyZU1lc3NhZ2UaIS5DYXNoVHJhY2suRHJpdmVPcGVyYXRpb25S",
            "ZXNwb25zZRJXChJMaXN0RHJpdmVTaGFyZXNScGMSIS5DYXNoVHJhY2suTGlz",
            "dERyaXZlU2hhcmVzTWVzc2FnZRoeLkNhc2hUcmFjay5Ecml2ZVNoYXJlc1Jl",
            "c3BvbnNlEmIKFFJlc29sdmVEcml2ZVNoYXJlUnBjEiMuQ2FzaFRyYWNrLlJl",
            "c29sdmVEcml2ZVNoYXJlTWVzc2FnZRolLkNhc2hUcmFjay5Ecml2ZVJlc29s",
            "dmVkU2hhcmVSZXNwb25zZRJtChlHZXREcml2ZUJpbGxpbmdTdW1tYXJ5UnBj",
            "EiguQ2FzaFRyYWNrLkdldERyaXZlQmlsbGluZ1N1bW1hcnlNZXNzYWdlGiYu",
            "Q2FzaFRyYWNrLkRyaXZlQmlsbGluZ1N1bW1hcnlSZXNwb25zZRJsChdBY3Rp",
            "dmF0ZURyaXZlQmlsbGluZ1JwYxImLkNhc2hUcmFjay5BY3RpdmF0ZURyaXZl",
            "QmlsbGluZ01lc3NhZ2UaKS5DYXNoVHJhY2suRHJpdmVCaWxsaW5nQWN0aXZh",
            "dGlvblJlc3BvbnNlEnwKI1NjaGVkdWxlRHJpdmVCaWxsaW5nQ2FuY2VsbGF0",
            "aW9uUnBjEjIuQ2FzaFRyYWNrLlNjaGVkdWxlRHJpdmVCaWxsaW5nQ2FuY2Vs",
            "bGF0aW9uTWVzc2FnZRohLkNhc2hUcmFjay5Ecml2ZU9wZXJhdGlvblJlc3Bv",
            "bnNlEnYKHEdldERyaXZlRW5jcnlwdGlvblNldHRpbmdScGMSKy5DYXNoVHJh",
            "Y2suR2V0RHJpdmVFbmNyeXB0aW9uU2V0dGluZ01lc3NhZ2UaKS5DYXNoVHJh",
            "Y2suRHJpdmVFbmNyeXB0aW9uU2V0dGluZ1Jlc3BvbnNlEnYKHFNldERyaXZl",
            "RW5jcnlwdGlvblNldHRpbmdScGMSKy5DYXNoVHJhY2suU2V0RHJpdmVFbmNy",
            "eXB0aW9uU2V0dGluZ01lc3NhZ2UaKS5DYXNoVHJhY2suRHJpdmVFbmNyeXB0",
            "aW9uU2V0dGluZ1Jlc3BvbnNlEnoKGlBvbGxEcml2ZVVwbG9hZFByb2dyZXNz",
            "UnBjEikuQ2FzaFRyYWNrLlBvbGxEcml2ZVVwbG9hZFByb2dyZXNzTWVzc2Fn",
            "ZRovLkNhc2hUcmFjay5Qb2xsRHJpdmVVcGxvYWRQcm9ncmVzc1Jlc3BvbnNl",
            "U2hhcmQwARJqChlDcmVhdGVEcml2ZUZpbGVSZXF1ZXN0UnBjEiguQ2FzaFRy",
            "YWNrLkNyZWF0ZURyaXZlRmlsZVJlcXVlc3RNZXNzYWdlGiMuQ2FzaFRyYWNr",
            "LkRyaXZlRmlsZVJlcXVlc3RSZXNwb25zZRJkChZHZXREcml2ZUZpbGVSZXF1",
            "ZXN0UnBjEiUuQ2FzaFRyYWNrLkdldERyaXZlRmlsZVJlcXVlc3RNZXNzYWdl",
            "GiMuQ2FzaFRyYWNrLkRyaXZlRmlsZVJlcXVlc3RSZXNwb25zZRJpChhMaXN0",
            "RHJpdmVGaWxlUmVxdWVzdHNScGMSJy5DYXNoVHJhY2suTGlzdERyaXZlRmls",
            "ZVJlcXVlc3RzTWVzc2FnZRokLkNhc2hUcmFjay5Ecml2ZUZpbGVSZXF1ZXN0",
            "c1Jlc3BvbnNlEmgKGVJldm9rZURyaXZlRmlsZVJlcXVlc3RScGMSKC5DYXNo",
            "VHJhY2suUmV2b2tlRHJpdmVGaWxlUmVxdWVzdE1lc3NhZ2UaIS5DYXNoVHJh",
            "Y2suRHJpdmVPcGVyYXRpb25SZXNwb25zZRJuChxTZW5kRHJpdmVGaWxlUmVx",
            "dWVzdEVtYWlsUnBjEisuQ2FzaFRyYWNrLlNlbmREcml2ZUZpbGVSZXF1ZXN0",
            "RW1haWxNZXNzYWdlGiEuQ2FzaFRyYWNrLkRyaXZlT3BlcmF0aW9uUmVzcG9u",
            "c2USbQoaQ3JlYXRlRHJpdmVGaWxlVHJhbnNmZXJScGMSKS5DYXNoVHJhY2su",
            "Q3JlYXRlRHJpdmVGaWxlVHJhbnNmZXJNZXNzYWdlGiQuQ2FzaFRyYWNrLkRy",
            "aXZlRmlsZVRyYW5zZmVyUmVzcG9uc2USbgocRGlzY2FyZERyaXZlVGVtcG9y",
            "YXJ5RmlsZVJwYxIrLkNhc2hUcmFjay5EaXNjYXJkRHJpdmVUZW1wb3JhcnlG",
            "aWxlTWVzc2FnZRohLkNhc2hUcmFjay5Ecml2ZU9wZXJhdGlvblJlc3BvbnNl",
            "EmoKF0NyZWF0ZURyaXZlVXBsb2FkSm9iUnBjEiYuQ2FzaFRyYWNrLkNyZWF0",
            "ZURyaXZlVXBsb2FkSm9iTWVzc2FnZRonLkNhc2hUcmFjay5DcmVhdGVEcml2",
            "ZVVwbG9hZEpvYlJlc3BvbnNlEmEKFEdldERyaXZlVXBsb2FkSm9iUnBjEiMu",
            "Q2FzaFRyYWNrLkdldERyaXZlVXBsb2FkSm9iTWVzc2FnZRokLkNhc2hUcmFj",
            "ay5HZXREcml2ZVVwbG9hZEpvYlJlc3BvbnNlEmoKF0NhbmNlbERyaXZlVXBs",
            "b2FkSm9iUnBjEiYuQ2FzaFRyYWNrLkNhbmNlbERyaXZlVXBsb2FkSm9iTWVz",
            "c2FnZRonLkNhc2hUcmFjay5DYW5jZWxEcml2ZVVwbG9hZEpvYlJlc3BvbnNl",
            "ElsKEkNyZWF0ZVhzZG9jRmlsZVJwYxIhLkNhc2hUcmFjay5DcmVhdGVYc2Rv",
            "Y0ZpbGVNZXNzYWdlGiIuQ2FzaFRyYWNrLkNyZWF0ZVhzZG9jRmlsZVJlc3Bv",
            "bnNlEkkKDE9wZW5Yc2RvY1JwYxIbLkNhc2hUcmFjay5PcGVuWHNkb2NNZXNz",
            "YWdlGhwuQ2FzaFRyYWNrLk9wZW5Yc2RvY1Jlc3BvbnNlElUKEEFwcGx5WHNk",
            "b2NPcHNScGMSHy5DYXNoVHJhY2suQXBwbHlYc2RvY09wc01lc3NhZ2UaIC5D",
            "YXNoVHJhY2suQXBwbHlYc2RvY09wc1Jlc3BvbnNlElYKElJlbmV3WHNkb2NM",
            "ZWFzZVJwYxIhLkNhc2hUcmFjay5SZW5ld1hzZG9jTGVhc2VNZXNzYWdlGh0u",
            "Q2FzaFRyYWNrLlhzZG9jTGVhc2VSZXNwb25zZRJeChRSZWxlYXNlWHNkb2NM",
            "ZWFzZVJwYxIjLkNhc2hUcmFjay5SZWxlYXNlWHNkb2NMZWFzZU1lc3NhZ2Ua",
            "IS5DYXNoVHJhY2suWHNkb2NPcGVyYXRpb25SZXNwb25zZRJaChNHZXRYc2Rv",
            "Y09wc1NpbmNlUnBjEiIuQ2FzaFRyYWNrLkdldFhzZG9jT3BzU2luY2VNZXNz",
            "YWdlGh8uQ2FzaFRyYWNrLlhzZG9jT3BzUGFnZVJlc3BvbnNlEk8KD0dldFhz",
            "ZG9jSGVhZFJwYxIeLkNhc2hUcmFjay5HZXRYc2RvY0hlYWRNZXNzYWdlGhwu",
            "Q2FzaFRyYWNrLlhzZG9jSGVhZFJlc3BvbnNlElcKE1dhdGNoWHNkb2NFdmVu",
            "dHNScGMSIi5DYXNoVHJhY2suV2F0Y2hYc2RvY0V2ZW50c01lc3NhZ2UaGi5D",
            "YXNoVHJhY2suWHNkb2NFdmVudFNoYXJkMAESUQoRRXhwb3J0WHNkb2NQZGZS",
            "cGMSIC5DYXNoVHJhY2suRXhwb3J0WHNkb2NQZGZNZXNzYWdlGhguQ2FzaFRy",
            "YWNrLlhzZG9jUGRmU2hhcmQwARJUChJFeHBvcnRYc2RvY0RvY3hScGMSIS5D",
            "YXNoVHJhY2suRXhwb3J0WHNkb2NEb2N4TWVzc2FnZRoZLkNhc2hUcmFjay5Y",
            "c2RvY0RvY3hTaGFyZDABQhKqAg9DYXNoVHJhY2suUHJvdG9iBnByb3RvMw=="));
      // FromGeneratedCode parses the decoded bytes and resolves every type name they mention
      // against the dependency array. That array holds the OfficeDriveModels descriptor, so
      // reading it here also forces that class's own static initialization first. If a referenced
      // type is missing from it, the build fails. The GeneratedClrTypeInfo receives null for its
      // enum, extension and nested-type lists, so no CLR message or enum classes are attached to
      // this file's descriptor; the types it uses come through the dependency instead.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::ValnoNor.Proto.OfficeDriveModelsReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, null));
    }
    #endregion
  }
}

#endregion Designer generated code
