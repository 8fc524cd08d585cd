#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto {

  /// <summary>Holder for reflection information generated from OfficeDriveModels.proto</summary>
  public static class OfficeDriveModelsReflection {

    #region Descriptor
    /// <summary>File descriptor for OfficeDriveModels.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading Descriptor forces the static constructor to finish first, so callers get the built
      // descriptor. If that construction threw, the runtime raises TypeInitializationException on
      // this access and every later one instead of returning null.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned once, at the end of the static constructor, and nothing shown writes it again.
    /// Every caller therefore shares one descriptor instance for the lifetime of the app domain.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs a static constructor once per type, before the first use of any static
    /// member, and makes other threads wait until it finishes. Concurrent first reads of Descriptor
    /// therefore cannot build two descriptors.
    /// </summary>
    static OfficeDriveModelsReflection() {
      // The descriptor bytes are kept as base64 text split into chunks and joined by string.Concat
      // before decoding. A single altered character either throws FormatException here or yields
      // bytes that no longer match the type table below, so the string and the table must change
      // together.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChdPZmZpY2VEcml2ZU1vZGVscy5wcm90bxIJQ2FzaFRyYWNrGh5nb29nbGUv",
            "cHJvdG9idWYvd3JhcHBlcnMucHJvdG8aH2dvb2dsZS9wcm90b2J1Zi90aW1l",
            "c3RhbXAucHJvdG8aDE1vZGVscy5wcm90byJlChpEcml2ZUFjY2Vzc092ZXJy",
            "aWRlTWVzc2FnZRIOCgZVc2VySWQYASABKAkSNwoGQWNjZXNzGAIgASgOMicu",
            "Q2FzaFRyYWNrLkRyaXZlUGVybWlzc2lvbkFjY2Vzc01lc3NhZ2UiuQMKEURy",
            "aXZlU2hhcmVNZXNzYWdlEg0KBVRva2VuGAEgASgJEhcKD0NyZWF0ZWRCeVVz",
            "ZXJJZBgCIAEoCRItCglDcmVhdGVkQXQYAyABKAsyGi5nb29nbGUucHJvdG9i",
            "dWYuVGltZXN0YW1wEjIKCUV4cGlyZXNBdBgEIAEoCzIaLmdvb2dsZS5wcm90",
            "b2J1Zi5UaW1lc3RhbXBIAIgBARIWCg5BbGxvd0Fub255bW91cxgFIAEoCBI3",
            "CgZBY2Nlc3MYBiABKA4yJy5DYXNoVHJhY2suRHJpdmVQZXJtaXNzaW9uQWNj",
            "ZXNzTWVzc2FnZRIyCglSZXZva2VkQXQYByABKAsyGi5nb29nbGUucHJvdG9i",
            "dWYuVGltZXN0YW1wSAGIAQESOwoITGlua0tpbmQYCCABKA4yJC5DYXNoVHJh",
            "Y2suRHJpdmVTaGFyZUxpbmtLaW5kTWVzc2FnZUgCiAEBEhsKDlB1YmxpY1No",
            "YXJlVXJsGAkgASgJSAOIAQFCDAoKX0V4cGlyZXNBdEIMCgpfUmV2b2tlZEF0",
            "QgsKCV9MaW5rS2luZEIRCg9fUHVibGljU2hhcmVVcmwi2QIKFURyaXZlRGly",
            "ZWN0b3J5TWVzc2FnZRIKCgJJZBgBIAEoCRIRCglBY2NvdW50SWQYAiABKAkS",
            "HgoRUGFyZW50RGlyZWN0b3J5SWQYAyABKAlIAIgBARIMCgROYW1lGAQgASgJ",
            "Ej4KD0FjY2Vzc092ZXJyaWRlcxgFIAMoCzIlLkNhc2hUcmFjay5Ecml2ZUFj",
            "Y2Vzc092ZXJyaWRlTWVzc2FnZRItCglDcmVhdGVkQXQYBiABKAsyGi5nb29n",
            "bGUucHJvdG9idWYuVGltZXN0YW1wEjIKCVVwZGF0ZWRBdBgHIAEoCzIaLmdv",
            "b2dsZS5wcm90b2J1Zi5UaW1lc3RhbXBIAYgBARIsCgZTaGFyZXMYCCADKAsy",
            "HC5DYXNoVHJhY2suRHJpdmVTaGFyZU1lc3NhZ2VCFAoSX1BhcmVudERpcmVj",
            "dG9yeUlkQgwKCl9VcGRhdGVkQXQi6AYKEERyaXZlRmlsZU1lc3NhZ2USCgoC",
            "SWQYASABKAkSEQoJQWNjb3VudElkGAIgASgJEhgKC0RpcmVjdG9yeUlkGAMg",
            "ASgJSACIAQESDAoETmFtZRgEIAEoCRI+Cg9BY2Nlc3NPdmVycmlkZXMYBSAD",
            "KAsyJS5DYXNoVHJhY2suRHJpdmVBY2Nlc3NPdmVycmlkZU1lc3NhZ2USLQoJ",
            "Q3JlYXRlZEF0GAYgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIy",
            "CglVcGRhdGVkQXQYByABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1w",
            "SAGIAQESLAoGU2hhcmVzGAggAygLMhwuQ2FzaFRyYWNrLkRyaXZlU2hhcmVN",
            "ZXNzYWdlEhgKC0NvbnRlbnRUeXBlGAkgASgJSAKIAQESHQoQUHJldmlld09i",
            "amVjdEtleRgKIAEoCUgDiAEBEh8KElByZXZpZXdDb250ZW50VHlwZRgLIAEo",
            "CUgEiAEBEhIKCkhhc1ByZXZpZXcYDCABKAgSFgoJU2l6ZUJ5dGVzGA0gASgD",
            "SAWIAQESFAoHSW5kZXhlZBgOIAEoCEgGiAEBEhYKCUlzSW5UcmFzaBgPIAEo",
            "CEgHiAEBEhgKC0lzRW5jcnlwdGVkGBAgASgISAiIAQESHwoSSXNQcmV2aWV3",
            "RW5jcnlwdGVkGBEgASgISAmIAQESHAoPU3RvcmVkU2l6ZUJ5dGVzGBIgASgD",
            "SAqIAQESHQoQUHJldmlld1NpemVCeXRlcxgTIAEoA0gLiAEBEiMKFlByZXZp",
            "ZXdTdG9yZWRTaXplQnl0ZXMYFCABKANIDIgBAUIOCgxfRGlyZWN0b3J5SWRC",
            "DAoKX1VwZGF0ZWRBdEIOCgxfQ29udGVudFR5cGVCEwoRX1ByZXZpZXdPYmpl",
            "Y3RLZXlCFQoTX1ByZXZpZXdDb250ZW50VHlwZUIMCgpfU2l6ZUJ5dGVzQgoK",
            "CF9JbmRleGVkQgwKCl9Jc0luVHJhc2hCDgoMX0lzRW5jcnlwdGVkQhUKE19J",
            "c1ByZXZpZXdFbmNyeXB0ZWRCEgoQX1N0b3JlZFNpemVCeXRlc0ITChFfUHJl",
            "dmlld1NpemVCeXRlc0IZChdfUHJldmlld1N0b3JlZFNpemVCeXRlcyJoChtM",
            "aXN0RHJpdmVEaXJlY3Rvcmllc01lc3NhZ2USEwoLTmFtZXNwYWNlSWQYASAB",
            "KAkSHgoRUGFyZW50RGlyZWN0b3J5SWQYAiABKAlIAIgBAUIUChJfUGFyZW50",
            "RGlyZWN0b3J5SWQiRAoYR2V0RHJpdmVEaXJlY3RvcnlNZXNzYWdlEhMKC05h",
            "bWVzcGFjZUlkGAEgASgJEhMKC0RpcmVjdG9yeUlkGAIgASgJIkkKG0NyZWF0",
            "ZURyaXZlRGlyZWN0b3J5TWVzc2FnZRITCgtOYW1lc3BhY2VJZBgBIAEoCRIV",
            "Cg1EaXJlY3RvcnlQYXRoGAIgAygJIkcKG0RlbGV0ZURyaXZlRGlyZWN0b3J5",
            "TWVzc2FnZRITCgtOYW1lc3BhY2VJZBgBIAEoCRITCgtEaXJlY3RvcnlJZBgC",
            "IAEoCSJ6ChhEcml2ZURpcmVjdG9yaWVzUmVzcG9uc2USJwoETWV0YRgBIAEo",
            "CzIZLkNhc2hUcmFjay5DdFJlc3BvbnNlTWV0YRI1CgtEaXJlY3RvcmllcxgC",
            "IAMoCzIgLkNhc2hUcmFjay5Ecml2ZURpcmVjdG9yeU1lc3NhZ2UiiQEKFkRy",
            "aXZlRGlyZWN0b3J5UmVzcG9uc2USJwoETWV0YRgBIAEoCzIZLkNhc2hUcmFj",
            "ay5DdFJlc3BvbnNlTWV0YRI4CglEaXJlY3RvcnkYAiABKAsyIC5DYXNoVHJh",
            "Y2suRHJpdmVEaXJlY3RvcnlNZXNzYWdlSACIAQFCDAoKX0RpcmVjdG9yeSJW",
            "ChVMaXN0RHJpdmVGaWxlc01lc3NhZ2USEwoLTmFtZXNwYWNlSWQYASABKAkS",
            "GAoLRGlyZWN0b3J5SWQYAiABKAlIAIgBAUIOCgxfRGlyZWN0b3J5SWQiOgoT",
            "R2V0RHJpdmVGaWxlTWVzc2FnZRITCgtOYW1lc3BhY2VJZBgBIAEoCRIOCgZG",
            "aWxlSWQYAiABKAkikQEKFkNyZWF0ZURyaXZlRmlsZU1lc3NhZ2USEwoLTmFt",
            "ZXNwYWNlSWQYASABKAkSFQoNRGlyZWN0b3J5UGF0aBgCIAMoCRIQCghGaWxl",
            "TmFtZRgDIAEoCRIPCgdDb250ZW50GAQgASgMEhgKC0NvbnRlbnRUeXBlGAUg",
            "ASgJSACIAQFCDgoMX0NvbnRlbnRUeXBlIocBChRNb3ZlRHJpdmVGaWxlTWVz",
            "c2FnZRITCgtOYW1lc3BhY2VJZBgBIAEoCRIOCgZGaWxlSWQYAiABKAkSIAoY",
            "RGVzdGluYXRpb25EaXJlY3RvcnlQYXRoGAMgAygJEhgKC05ld0ZpbGVOYW1l",
            "GAQgASgJSACIAQFCDgoMX05ld0ZpbGVOYW1lIu4BChVNb3ZlRHJpdmVJdGVt",
            "c01lc3NhZ2USEwoLTmFtZXNwYWNlSWQYASABKAkSDwoHRmlsZUlkcxgCIAMo",
            "CRIUCgxEaXJlY3RvcnlJZHMYAyADKAkSIwoWRGVzdGluYXRpb25EaXJlY3Rv",
            "cnlJZBgEIAEoCUgAiAEBEkYKDkNvbmZsaWN0UG9saWN5GAUgASgOMikuQ2Fz",
            "aFRyYWNrLkRyaXZlTW92ZUNvbmZsaWN0UG9saWN5TWVzc2FnZUgBiAEBQhkK",
            "F19EZXN0aW5hdGlvbkRpcmVjdG9yeUlkQhEKD19Db25mbGljdFBvbGljeSL8",
            "AQoaRHJpdmVNb3ZlSXRlbVJlc3VsdE1lc3NhZ2USDgoGSXRlbUlkGAEgASgJ",
            "Ei0KBEtpbmQYAiABKA4yHy5DYXNoVHJhY2suRHJpdmVJdGVtS2luZE1lc3Nh",
            "Z2USNQoGU3RhdHVzGAMgASgOMiUuQ2FzaFRyYWNrLkRyaXZlTW92ZUl0ZW1T",
            "dGF0dXNNZXNzYWdlEhYKCUZpbmFsTmFtZRgEIAEoCUgAiAEBEhIKBUVycm9y",
            "GAUgASgJSAGIAQESFgoJRGVidWdDb2RlGAYgASgFSAKIAQFCDAoKX0ZpbmFs",
            "TmFtZUIICgZfRXJyb3JCDAoKX0RlYnVnQ29kZSKiAQoWTW92ZURyaXZlSXRl",
            "bXNSZXNwb25zZRInCgRNZXRhGAEgASgLMhkuQ2FzaFRyYWNrLkN0UmVzcG9u",
            "c2VNZXRhEjYKB1Jlc3VsdHMYAiADKAsyJS5DYXNoVHJhY2suRHJpdmVNb3Zl",
            "SXRlbVJlc3VsdE1lc3NhZ2USEgoKTW92ZWRDb3VudBgDIAEoBRITCgtGYWls",
            "ZWRDb3VudBgEIAEoBSJSChZSZW5hbWVEcml2ZUZpbGVNZXNzYWdlEhMKC05h",
            "bWVzcGFjZUlkGAEgASgJEg4KBkZpbGVJZBgCIAEoCRITCgtOZXdGaWxlTmFt",
            "ZRgDIAEoCSI9ChZEZWxldGVEcml2ZUZpbGVNZXNzYWdlEhMKC05hbWVzcGFj",
            "ZUlkGAEgASgJEg4KBkZpbGVJZBgCIAEoCSIzChxMaXN0RHJpdmVUcmFzaGVk",
            "RmlsZXNNZXNzYWdlEhMKC05hbWVzcGFjZUlkGAEgASgJIj4KF1Jlc3RvcmVE",
            "cml2ZUZpbGVNZXNzYWdlEhMKC05hbWVzcGFjZUlkGAEgASgJEg4KBkZpbGVJ",
            "ZBgCIAEoCSI8ChVQdXJnZURyaXZlRmlsZU1lc3NhZ2USEwoLTmFtZXNwYWNl",
            "SWQYASABKAkSDgoGRmlsZUlkGAIgASgJIj0KFkdldERyaXZlRmlsZVVybE1l",
            "c3NhZ2USEwoLTmFtZXNwYWNlSWQYASABKAkSDgoGRmlsZUlkGAIgASgJImkK",
            "EkRyaXZlRmlsZXNSZXNwb25zZRInCgRNZXRhGAEgASgLMhkuQ2FzaFRyYWNr",
            "LkN0UmVzcG9uc2VNZXRhEioKBUZpbGVzGAIgAygLMhsuQ2FzaFRyYWNrLkRy",
            "aXZlRmlsZU1lc3NhZ2UiPQoXU2VhcmNoRHJpdmVGaWxlc01lc3NhZ2USEwoL",
            "TmFtZXNwYWNlSWQYASABKAkSDQoFUXVlcnkYAiABKAkikwEKGERyaXZlU2Vh",
            "cmNoRm9sZGVyTWVzc2FnZRIQCghGb2xkZXJJZBgBIAEoCRITCgtEaXNwbGF5",
            "TmFtZRgCIAEoCRIUCgxSZWxhdGl2ZVBhdGgYAyABKAkSKgoFRmlsZXMYBCAD",
            "KAsyGy5DYXNoVHJhY2suRHJpdmVGaWxlTWVzc2FnZRIOCgZJc1Jvb3QYBSAB",
            "KAgijgEKGERyaXZlU2VhcmNoRmlsZXNSZXNwb25zZRInCgRNZXRhGAEgASgL",
            "MhkuQ2FzaFRyYWNrLkN0UmVzcG9uc2VNZXRhEjQKB0ZvbGRlcnMYAiADKAsy",
            "Iy5DYXNoVHJhY2suRHJpdmVTZWFyY2hGb2xkZXJNZXNzYWdlEhMKC0lzVHJ1",
            "bmNhdGVkGAMgASgIInUKEURyaXZlRmlsZVJlc3BvbnNlEicKBE1ldGEYASAB",
            "KAsyGS5DYXNoVHJhY2suQ3RSZXNwb25zZU1ldGESLgoERmlsZRgCIAEoCzIb",
            "LkNhc2hUcmFjay5Ecml2ZUZpbGVNZXNzYWdlSACIAQFCBwoFX0ZpbGUiQQoW",
            "RHJpdmVPcGVyYXRpb25SZXNwb25zZRInCgRNZXRhGAEgASgLMhkuQ2FzaFRy",
            "YWNrLkN0UmVzcG9uc2VNZXRhIlUKEERyaXZlVXJsUmVzcG9uc2USJwoETWV0",
            "YRgBIAEoCzIZLkNhc2hUcmFjay5DdFJlc3BvbnNlTWV0YRIQCgNVcmwYAiAB",
            "KAlIAIgBAUIGCgRfVXJsIocBCh5TZXREcml2ZUFjY2Vzc092ZXJyaWRlc01l",
            "c3NhZ2USEwoLTmFtZXNwYWNlSWQYASABKAkSEAoIVGFyZ2V0SWQYAiABKAkS",
            "PgoPQWNjZXNzT3ZlcnJpZGVzGAMgAygLMiUuQ2FzaFRyYWNrLkRyaXZlQWNj",
            "ZXNzT3ZlcnJpZGVNZXNzYWdlIvECChdDcmVhdGVEcml2ZVNoYXJlTWVzc2Fn",
            "ZRITCgtOYW1lc3BhY2VJZBgBIAEoCRIQCghUYXJnZXRJZBgCIAEoCRI6CgpU",
            "YXJnZXRLaW5kGAMgASgOMiYuQ2FzaFRyYWNrLkRyaXZlU2hhcmVUYXJnZXRL",
            "aW5kTWVzc2FnZRIyCglFeHBpcmVzQXQYBCABKAsyGi5nb29nbGUucHJvdG9i",
            "dWYuVGltZXN0YW1wSACIAQESGwoOQWxsb3dBbm9ueW1vdXMYBSABKAhIAYgB",
            "ARI3CgZBY2Nlc3MYBiABKA4yJy5DYXNoVHJhY2suRHJpdmVQZXJtaXNzaW9u",
            "QWNjZXNzTWVzc2FnZRI7CghMaW5rS2luZBgHIAEoDjIkLkNhc2hUcmFjay5E",
            "cml2ZVNoYXJlTGlua0tpbmRNZXNzYWdlSAKIAQFCDAoKX0V4cGlyZXNBdEIR",
            "Cg9fQWxsb3dBbm9ueW1vdXNCCwoJX0xpbmtLaW5kIosBChdSZXZva2VEcml2",
            "ZVNoYXJlTWVzc2FnZRITCgtOYW1lc3BhY2VJZBgBIAEoCRIQCghUYXJnZXRJ",
            "ZBgCIAEoCRI6CgpUYXJnZXRLaW5kGAMgASgOMiYuQ2FzaFRyYWNrLkRyaXZl",
            "U2hhcmVUYXJnZXRLaW5kTWVzc2FnZRINCgVUb2tlbhgEIAEoCSJ7ChZMaXN0",
            "RHJpdmVTaGFyZXNNZXNzYWdlEhMKC05hbWVzcGFjZUlkGAEgASgJEhAKCFRh",
            "cmdldElkGAIgASgJEjoKClRhcmdldEtpbmQYAyABKA4yJi5DYXNoVHJhY2su",
            "RHJpdmVTaGFyZVRhcmdldEtpbmRNZXNzYWdlIqkBChJEcml2ZVNoYXJlUmVz",
            "cG9uc2USJwoETWV0YRgBIAEoCzIZLkNhc2hUcmFjay5DdFJlc3BvbnNlTWV0",
            "YRIwCgVTaGFyZRgCIAEoCzIcLkNhc2hUcmFjay5Ecml2ZVNoYXJlTWVzc2Fn",
            "ZUgAiAEBEhsKDlB1YmxpY1NoYXJlVXJsGAMgASgJSAGIAQFCCAoGX1NoYXJl",
            "QhEKD19QdWJsaWNTaGFyZVVybCJsChNEcml2ZVNoYXJlc1Jlc3BvbnNlEicK",
            "BE1ldGEYASABKAsyGS5DYXNoVHJhY2suQ3RSZXNwb25zZU1ldGESLAoGU2hh",
            "cmVzGAIgAygLMhwuQ2FzaFRyYWNrLkRyaXZlU2hhcmVNZXNzYWdlInEKGFJl",
            "c29sdmVEcml2ZVNoYXJlTWVzc2FnZRINCgVUb2tlbhgBIAEoCRIYCgtOYW1l",
            "c3BhY2VJZBgCIAEoCUgAiAEBEhIKBU9yZ0lkGAMgASgJSAGIAQFCDgoMX05h",
            "bWVzcGFjZUlkQggKBl9PcmdJZCL9AwoaRHJpdmVSZXNvbHZlZFNoYXJlUmVz",
            "cG9uc2USJwoETWV0YRgBIAEoCzIZLkNhc2hUcmFjay5DdFJlc3BvbnNlTWV0",
            "YRI6CgpUYXJnZXRLaW5kGAIgASgOMiYuQ2FzaFRyYWNrLkRyaXZlU2hhcmVU",
            "YXJnZXRLaW5kTWVzc2FnZRIwCgVTaGFyZRgDIAEoCzIcLkNhc2hUcmFjay5E",
            "cml2ZVNoYXJlTWVzc2FnZUgAiAEBEi4KBEZpbGUYBCABKAsyGy5DYXNoVHJh",
            "Y2suRHJpdmVGaWxlTWVzc2FnZUgBiAEBEjgKCURpcmVjdG9yeRgFIAEoCzIg",
            "LkNhc2hUcmFjay5Ecml2ZURpcmVjdG9yeU1lc3NhZ2VIAogBARIvCgpDaGls",
            "ZEZpbGVzGAYgAygLMhsuQ2FzaFRyYWNrLkRyaXZlRmlsZU1lc3NhZ2USOgoQ",
            "Q2hpbGREaXJlY3RvcmllcxgHIAMoCzIgLkNhc2hUcmFjay5Ecml2ZURpcmVj",
            "dG9yeU1lc3NhZ2USGAoLRG93bmxvYWRVcmwYCCABKAlIA4gBARIXCgpQcmV2",
            "aWV3VXJsGAkgASgJSASIAQFCCAoGX1NoYXJlQgcKBV9GaWxlQgwKCl9EaXJl",
            "Y3RvcnlCDgoMX0Rvd25sb2FkVXJsQg0KC19QcmV2aWV3VXJsIh8KHUdldERy",
            "aXZlQmlsbGluZ1N1bW1hcnlNZXNzYWdlIuYFChpEcml2ZUJpbGxpbmdTdW1t",
            "YXJ5TWVzc2FnZRIyCgVTdGF0ZRgBIAEoDjIjLkNhc2hUcmFjay5Ecml2ZUJp",
            "bGxpbmdTdGF0ZU1lc3NhZ2USOwoSQmlsbGluZ1BlcmlvZFN0YXJ0GAIgASgL",
            "MhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcEgAiAEBEjkKEEJpbGxpbmdQ",
            "ZXJpb2RFbmQYAyABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wSAGI",
            "AQESQAoXQ2FuY2VsbGF0aW9uRWZmZWN0aXZlQXQYBCABKAsyGi5nb29nbGUu",
            "cHJvdG9idWYuVGltZXN0YW1wSAKIAQESHQoQRXh0ZXJuYWxSZXZpc2lvbhgF",
            "IAEoCUgDiAEBEh0KFUNvbW1pdHRlZFN0b3JhZ2VCeXRlcxgGIAEoAxIcChRS",
            "ZXNlcnZlZFN0b3JhZ2VCeXRlcxgHIAEoAxIXCg9FbmNyeXB0aW9uQnl0ZXMY",
            "CCABKAMSFwoPRGVjcnlwdGlvbkJ5dGVzGAkgASgDEhMKC0VncmVzc0J5dGVz",
            "GAogASgDEhwKFEluY2x1ZGVkU3RvcmFnZUJ5dGVzGAsgASgDEh8KF0luY2x1",
            "ZGVkRW5jcnlwdGlvbkJ5dGVzGAwgASgDEhsKE0luY2x1ZGVkRWdyZXNzQnl0",
            "ZXMYDSABKAMSKgodTGljZW5zZU1vbnRobHlVbml0QW1vdW50TWlub3IYDiAB",
            "KANIBIgBARIcCg9MaWNlbnNlQ3VycmVuY3kYDyABKAlIBYgBAUIVChNfQmls",
            "bGluZ1BlcmlvZFN0YXJ0QhMKEV9CaWxsaW5nUGVyaW9kRW5kQhoKGF9DYW5j",
            "ZWxsYXRpb25FZmZlY3RpdmVBdEITChFfRXh0ZXJuYWxSZXZpc2lvbkIgCh5f",
            "TGljZW5zZU1vbnRobHlVbml0QW1vdW50TWlub3JCEgoQX0xpY2Vuc2VDdXJy",
            "ZW5jeSKPAQobRHJpdmVCaWxsaW5nU3VtbWFyeVJlc3BvbnNlEicKBE1ldGEY",
            "ASABKAsyGS5DYXNoVHJhY2suQ3RSZXNwb25zZU1ldGESOwoHU3VtbWFyeRgC",
            "IAEoCzIlLkNhc2hUcmFjay5Ecml2ZUJpbGxpbmdTdW1tYXJ5TWVzc2FnZUgA",
            "iAEBQgoKCF9TdW1tYXJ5Im0KG0FjdGl2YXRlRHJpdmVCaWxsaW5nTWVzc2Fn",
            "ZRIfChJPcmdQYXltZW50TWV0aG9kSWQYASABKAlIAIgBARIWCg5JZGVtcG90",
            "ZW5jeUtleRgCIAEoCUIVChNfT3JnUGF5bWVudE1ldGhvZElkIqsCCh5Ecml2",
            "ZUJpbGxpbmdBY3RpdmF0aW9uUmVzcG9uc2USJwoETWV0YRgBIAEoCzIZLkNh",
            "c2hUcmFjay5DdFJlc3BvbnNlTWV0YRI7CgdTdW1tYXJ5GAIgASgLMiUuQ2Fz",
            "aFRyYWNrLkRyaXZlQmlsbGluZ1N1bW1hcnlNZXNzYWdlSACIAQESQwoRUGF5",
            "bWVudEFjdGlvblR5cGUYAyABKA4yKC5DYXNoVHJhY2suRHJpdmVQYXltZW50",
            "QWN0aW9uVHlwZU1lc3NhZ2USGAoLUmVkaXJlY3RVcmwYBCABKAlIAYgBARIY",
            "CgtJbmZvTWVzc2FnZRgFIAEoCUgCiAEBQgoKCF9TdW1tYXJ5Qg4KDF9SZWRp",
            "cmVjdFVybEIOCgxfSW5mb01lc3NhZ2UiQQonU2NoZWR1bGVEcml2ZUJpbGxp",
            "bmdDYW5jZWxsYXRpb25NZXNzYWdlEhYKDklkZW1wb3RlbmN5S2V5GAEgASgJ",
            "IiIKIEdldERyaXZlRW5jcnlwdGlvblNldHRpbmdNZXNzYWdlIoEBCiBTZXRE",
            "cml2ZUVuY3J5cHRpb25TZXR0aW5nTWVzc2FnZRIZChFFbmNyeXB0TmV3T2Jq",
            "ZWN0cxgBIAEoCBIlChhCaWxsaW5nRGlzY2xvc3VyZVZlcnNpb24YAiABKAlI",
            "AIgBAUIbChlfQmlsbGluZ0Rpc2Nsb3N1cmVWZXJzaW9uIoICCh1Ecml2ZUVu",
            "Y3J5cHRpb25TZXR0aW5nTWVzc2FnZRIZChFFbmNyeXB0TmV3T2JqZWN0cxgB",
            "IAEoCBIyCglFbmFibGVkQXQYAiABKAsyGi5nb29nbGUucHJvdG9idWYuVGlt",
            "ZXN0YW1wSACIAQESHAoPRW5hYmxlZEJ5VXNlcklkGAMgASgJSAGIAQESLQog",
            "QmlsbGluZ0Rpc2Nsb3N1cmVWZXJzaW9uQWNjZXB0ZWQYBCABKAlIAogBAUIM",
            "CgpfRW5hYmxlZEF0QhIKEF9FbmFibGVkQnlVc2VySWRCIwohX0JpbGxpbmdE",
            "aXNjbG9zdXJlVmVyc2lvbkFjY2VwdGVkIpUBCh5Ecml2ZUVuY3J5cHRpb25T",
            "ZXR0aW5nUmVzcG9uc2USJwoETWV0YRgBIAEoCzIZLkNhc2hUcmFjay5DdFJl",
            "c3BvbnNlTWV0YRI+CgdTZXR0aW5nGAIgASgLMiguQ2FzaFRyYWNrLkRyaXZl",
            "RW5jcnlwdGlvblNldHRpbmdNZXNzYWdlSACIAQFCCgoIX1NldHRpbmcisAEK",
            "HlBvbGxEcml2ZVVwbG9hZFByb2dyZXNzTWVzc2FnZRIQCghVcGxvYWRJZBgB",
            "IAEoCRIwCgVKb2JJZBgCIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdW",
            "YWx1ZUgAiAEBEjMKCFNoYXJkS2V5GAMgASgLMhwuZ29vZ2xlLnByb3RvYnVm",
            "LlN0cmluZ1ZhbHVlSAGIAQFCCAoGX0pvYklkQgsKCV9TaGFyZEtleSK2BQok",
            "UG9sbERyaXZlVXBsb2FkUHJvZ3Jlc3NSZXNwb25zZVNoYXJkEicKBE1ldGEY",
            "ASABKAsyGS5DYXNoVHJhY2suQ3RSZXNwb25zZU1ldGESEAoIVXBsb2FkSWQY",
            "AiABKAkSEAoIRmlsZU5hbWUYAyABKAkSDgoGU3RhdHVzGAQgASgJEhEKCUJ5",
            "dGVzU2VudBgFIAEoAxISCgpUb3RhbEJ5dGVzGAYgASgDEhIKBUVycm9yGAcg",
            "ASgJSACIAQESEgoFUGhhc2UYCCABKAlIAYgBARIwCgVKb2JJZBgJIAEoCzIc",
            "Lmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZUgCiAEBEjQKCkNodW5rSW5k",
            "ZXgYCiABKAsyGy5nb29nbGUucHJvdG9idWYuSW50MzJWYWx1ZUgDiAEBEjUK",
            "C0NodW5rc1NhdmVkGAsgASgLMhsuZ29vZ2xlLnByb3RvYnVmLkludDMyVmFs",
            "dWVIBIgBARI1CgtDaHVua3NUb3RhbBgMIAEoCzIbLmdvb2dsZS5wcm90b2J1",
            "Zi5JbnQzMlZhbHVlSAWIAQESNAoJRXJyb3JDb2RlGA0gASgLMhwuZ29vZ2xl",
            "LnByb3RvYnVmLlN0cmluZ1ZhbHVlSAaIAQESMQoGRmlsZUlkGA4gASgLMhwu",
            "Z29vZ2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVlSAeIAQESMQoHQXR0ZW1wdBgP",
            "IAEoCzIbLmdvb2dsZS5wcm90b2J1Zi5JbnQzMlZhbHVlSAiIAQFCCAoGX0Vy",
            "cm9yQggKBl9QaGFzZUIICgZfSm9iSWRCDQoLX0NodW5rSW5kZXhCDgoMX0No",
            "dW5rc1NhdmVkQg4KDF9DaHVua3NUb3RhbEIMCgpfRXJyb3JDb2RlQgkKB19G",
            "aWxlSWRCCgoIX0F0dGVtcHQi7AQKG0NyZWF0ZURyaXZlVXBsb2FkSm9iTWVz",
            "c2FnZRITCgtOYW1lc3BhY2VJZBgBIAEoCRIQCghGaWxlTmFtZRgCIAEoCRIS",
            "CgpUb3RhbEJ5dGVzGAMgASgDEjgKDkNodW5rU2l6ZUJ5dGVzGAQgASgLMhsu",
            "Z29vZ2xlLnByb3RvYnVmLkludDMyVmFsdWVIAIgBARI2CgtDb250ZW50VHlw",
            "ZRgFIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZUgBiAEBEjYK",
            "C0RpcmVjdG9yeUlkGAYgASgLMhwuZ29vZ2xlLnByb3RvYnVmLlN0cmluZ1Zh",
            "bHVlSAKIAQESFQoNRGlyZWN0b3J5UGF0aBgHIAMoCRIyCglUZW1wb3JhcnkY",
            "CCABKAsyGi5nb29nbGUucHJvdG9idWYuQm9vbFZhbHVlSAOIAQESNgoLVGFz",
            "a3NDYXJkSWQYCSABKAsyHC5nb29nbGUucHJvdG9idWYuU3RyaW5nVmFsdWVI",
            "BIgBARI6Cg9DbGllbnRSZXF1ZXN0SWQYCiABKAsyHC5nb29nbGUucHJvdG9i",
            "dWYuU3RyaW5nVmFsdWVIBYgBARI1CgpDbGllbnRLaW5kGAsgASgLMhwuZ29v",
            "Z2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVlSAaIAQFCEQoPX0NodW5rU2l6ZUJ5",
            "dGVzQg4KDF9Db250ZW50VHlwZUIOCgxfRGlyZWN0b3J5SWRCDAoKX1RlbXBv",
            "cmFyeUIOCgxfVGFza3NDYXJkSWRCEgoQX0NsaWVudFJlcXVlc3RJZEINCgtf",
            "Q2xpZW50S2luZCL0AQocQ3JlYXRlRHJpdmVVcGxvYWRKb2JSZXNwb25zZRIn",
            "CgRNZXRhGAEgASgLMhkuQ2FzaFRyYWNrLkN0UmVzcG9uc2VNZXRhEg0KBUpv",
            "YklkGAIgASgJEhAKCFVwbG9hZElkGAMgASgJEhAKCFNoYXJkS2V5GAQgASgJ",
            "EhYKDkNodW5rU2l6ZUJ5dGVzGAUgASgFEhoKEkV4cGVjdGVkQ2h1bmtDb3Vu",
            "dBgGIAEoBRIVCg1NYXhDaHVua0J5dGVzGAcgASgFEi0KCUV4cGlyZXNBdBgI",
            "IAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXAiOwoYR2V0RHJpdmVV",
            "cGxvYWRKb2JNZXNzYWdlEg0KBUpvYklkGAEgASgJEhAKCFNoYXJkS2V5GAIg",
            "ASgJIoQDChlHZXREcml2ZVVwbG9hZEpvYlJlc3BvbnNlEicKBE1ldGEYASAB",
            "KAsyGS5DYXNoVHJhY2suQ3RSZXNwb25zZU1ldGESDQoFU3RhdGUYAiABKAkS",
            "FwoPU2F2ZWRDaHVua0NvdW50GAMgASgFEhoKEkV4cGVjdGVkQ2h1bmtDb3Vu",
            "dBgEIAEoBRIeChZGaXJzdE1pc3NpbmdDaHVua0luZGV4GAUgASgFEhUKDVJl",
            "Y2VpdmVkQnl0ZXMYBiABKAMSEgoKVG90YWxCeXRlcxgHIAEoAxI0CglFcnJv",
            "ckNvZGUYCCABKAsyHC5nb29nbGUucHJvdG9idWYuU3RyaW5nVmFsdWVIAIgB",
            "ARIxCgZGaWxlSWQYCSABKAsyHC5nb29nbGUucHJvdG9idWYuU3RyaW5nVmFs",
            "dWVIAYgBARItCglFeHBpcmVzQXQYCiABKAsyGi5nb29nbGUucHJvdG9idWYu",
            "VGltZXN0YW1wQgwKCl9FcnJvckNvZGVCCQoHX0ZpbGVJZCI+ChtDYW5jZWxE",
            "cml2ZVVwbG9hZEpvYk1lc3NhZ2USDQoFSm9iSWQYASABKAkSEAoIU2hhcmRL",
            "ZXkYAiABKAkiVgocQ2FuY2VsRHJpdmVVcGxvYWRKb2JSZXNwb25zZRInCgRN",
            "ZXRhGAEgASgLMhkuQ2FzaFRyYWNrLkN0UmVzcG9uc2VNZXRhEg0KBVN0YXRl",
            "GAIgASgJImYKHERyaXZlRmlsZVJlcXVlc3RGaWVsZE1lc3NhZ2USDwoHRmll",
            "bGRJZBgBIAEoCRIMCgROYW1lGAIgASgJEhAKCFJlcXVpcmVkGAMgASgIEhUK",
            "DUFsbG93TXVsdGlwbGUYBCABKAgiWwoiRHJpdmVGaWxlUmVxdWVzdEZpZWxk",
            "Q3JlYXRlTWVzc2FnZRIMCgROYW1lGAEgASgJEhAKCFJlcXVpcmVkGAIgASgI",
            "EhUKDUFsbG93TXVsdGlwbGUYAyABKAgi/AQKF0RyaXZlRmlsZVJlcXVlc3RN",
            "ZXNzYWdlEg4KBkZvcm1JZBgBIAEoCRIRCglBY2NvdW50SWQYAiABKAkSEwoL",
            "TmFtZXNwYWNlSWQYAyABKAkSEgoKQ3VzdG9tZXJJZBgEIAEoCRINCgVUaXRs",
            "ZRgFIAEoCRIZChFUYXJnZXREaXJlY3RvcnlJZBgGIAEoCRIXCg9DcmVhdGVk",
            "QnlVc2VySWQYByABKAkSLQoJQ3JlYXRlZEF0GAggASgLMhouZ29vZ2xlLnBy",
            "b3RvYnVmLlRpbWVzdGFtcBIyCglVcGRhdGVkQXQYCSABKAsyGi5nb29nbGUu",
            "cHJvdG9idWYuVGltZXN0YW1wSACIAQESOAoGU3RhdHVzGAogASgOMiguQ2Fz",
            "aFRyYWNrLkRyaXZlRmlsZVJlcXVlc3RTdGF0dXNNZXNzYWdlEjcKBkZpZWxk",
            "cxgLIAMoCzInLkNhc2hUcmFjay5Ecml2ZUZpbGVSZXF1ZXN0RmllbGRNZXNz",
            "YWdlEjQKC1N1Ym1pdHRlZEF0GAwgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRp",
            "bWVzdGFtcEgBiAEBEh0KEFN1Ym1pdHRlckNvbW1lbnQYDSABKAlIAogBARIg",
            "ChNDcmVhdG9ySW5zdHJ1Y3Rpb25zGA4gASgJSAOIAQESIQoUUmVjZWl2ZUVt",
            "YWlsT25TdWJtaXQYDyABKAhIBIgBAUIMCgpfVXBkYXRlZEF0Qg4KDF9TdWJt",
            "aXR0ZWRBdEITChFfU3VibWl0dGVyQ29tbWVudEIWChRfQ3JlYXRvckluc3Ry",
            "dWN0aW9uc0IXChVfUmVjZWl2ZUVtYWlsT25TdWJtaXQipwIKHUNyZWF0ZURy",
            "aXZlRmlsZVJlcXVlc3RNZXNzYWdlEhMKC05hbWVzcGFjZUlkGAEgASgJEhIK",
            "CkN1c3RvbWVySWQYAiABKAkSDQoFVGl0bGUYAyABKAkSGQoRVGFyZ2V0RGly",
            "ZWN0b3J5SWQYBCABKAkSPQoGRmllbGRzGAUgAygLMi0uQ2FzaFRyYWNrLkRy",
            "aXZlRmlsZVJlcXVlc3RGaWVsZENyZWF0ZU1lc3NhZ2USIAoTQ3JlYXRvcklu",
            "c3RydWN0aW9ucxgGIAEoCUgAiAEBEiEKFFJlY2VpdmVFbWFpbE9uU3VibWl0",
            "GAcgASgISAGIAQFCFgoUX0NyZWF0b3JJbnN0cnVjdGlvbnNCFwoVX1JlY2Vp",
            "dmVFbWFpbE9uU3VibWl0IkEKGkdldERyaXZlRmlsZVJlcXVlc3RNZXNzYWdl",
            "EhMKC05hbWVzcGFjZUlkGAEgASgJEg4KBkZvcm1JZBgCIAEoCSIzChxMaXN0",
            "RHJpdmVGaWxlUmVxdWVzdHNNZXNzYWdlEhMKC05hbWVzcGFjZUlkGAEgASgJ",
            "IkQKHVJldm9rZURyaXZlRmlsZVJlcXVlc3RNZXNzYWdlEhMKC05hbWVzcGFj",
            "ZUlkGAEgASgJEg4KBkZvcm1JZBgCIAEoCSJlCiBTZW5kRHJpdmVGaWxlUmVx",
            "dWVzdEVtYWlsTWVzc2FnZRITCgtOYW1lc3BhY2VJZBgBIAEoCRIOCgZGb3Jt",
            "SWQYAiABKAkSEgoFRW1haWwYAyABKAlIAIgBAUIICgZfRW1haWwikQEKGERy",
            "aXZlRmlsZVJlcXVlc3RSZXNwb25zZRInCgRNZXRhGAEgASgLMhkuQ2FzaFRy",
            "YWNrLkN0UmVzcG9uc2VNZXRhEjwKC0ZpbGVSZXF1ZXN0GAIgASgLMiIuQ2Fz",
            "aFRyYWNrLkRyaXZlRmlsZVJlcXVlc3RNZXNzYWdlSACIAQFCDgoMX0ZpbGVS",
            "ZXF1ZXN0In4KGURyaXZlRmlsZVJlcXVlc3RzUmVzcG9uc2USJwoETWV0YRgB",
            "IAEoCzIZLkNhc2hUcmFjay5DdFJlc3BvbnNlTWV0YRI4CgxGaWxlUmVxdWVz",
            "dHMYAiADKAsyIi5DYXNoVHJhY2suRHJpdmVGaWxlUmVxdWVzdE1lc3NhZ2Ui",
            "qAEKHkNyZWF0ZURyaXZlRmlsZVRyYW5zZmVyTWVzc2FnZRITCgtOYW1lc3Bh",
            "Y2VJZBgBIAEoCRIPCgdGaWxlSWRzGAIgAygJEj4KClJlY2lwaWVudHMYAyAD",
            "KAsyKi5DYXNoVHJhY2suRHJpdmVGaWxlVHJhbnNmZXJSZWNpcGllbnRJbnB1",
            "dBIUCgdNZXNzYWdlGAQgASgJSACIAQFCCgoIX01lc3NhZ2UiZwofRHJpdmVG",
            "aWxlVHJhbnNmZXJSZWNpcGllbnRJbnB1dBISCgVFbWFpbBgBIAEoCUgAiAEB",
            "EhcKCkN1c3RvbWVySWQYAiABKAlIAYgBAUIICgZfRW1haWxCDQoLX0N1c3Rv",
            "bWVySWQiqQEKGERyaXZlRmlsZVRyYW5zZmVyTWVzc2FnZRIKCgJJZBgBIAEo",
            "CRItCglFeHBpcmVzQXQYAiABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0",
            "YW1wEhEKCUZpbGVDb3VudBgDIAEoBRI/CgpSZWNpcGllbnRzGAQgAygLMisu",
            "Q2FzaFRyYWNrLkRyaXZlRmlsZVRyYW5zZmVyUmVjaXBpZW50UmVzdWx0IpIB",
            "CiBEcml2ZUZpbGVUcmFuc2ZlclJlY2lwaWVudFJlc3VsdBINCgVFbWFpbBgB",
            "IAEoCRIRCglFbWFpbFNlbnQYAiABKAgSFgoJRXJyb3JDb2RlGAMgASgJSACI",
            "AQESFwoKQ3VzdG9tZXJJZBgEIAEoCUgBiAEBQgwKCl9FcnJvckNvZGVCDQoL",
            "X0N1c3RvbWVySWQijQEKGURyaXZlRmlsZVRyYW5zZmVyUmVzcG9uc2USJwoE",
            "TWV0YRgBIAEoCzIZLkNhc2hUcmFjay5DdFJlc3BvbnNlTWV0YRI6CghUcmFu",
            "c2ZlchgCIAEoCzIjLkNhc2hUcmFjay5Ecml2ZUZpbGVUcmFuc2Zlck1lc3Nh",
            "Z2VIAIgBAUILCglfVHJhbnNmZXIiRwogRGlzY2FyZERyaXZlVGVtcG9yYXJ5",
            "RmlsZU1lc3NhZ2USEwoLTmFtZXNwYWNlSWQYASABKAkSDgoGRmlsZUlkGAIg",
            "ASgJIkEKFVhzZG9jVGV4dERlbHRhTWVzc2FnZRIMCgRGcm9tGAEgASgFEgoK",
            "AlRvGAIgASgFEg4KBkluc2VydBgDIAEoCSJfChZYc2RvY0RpYWdub3N0aWNN",
            "ZXNzYWdlEgwKBENvZGUYASABKAkSDAoEUnVsZRgCIAEoCRIPCgdNZXNzYWdl",
            "GAMgASgJEgwKBEZyb20YBCABKAUSCgoCVG8YBSABKAUisQEKEVhzZG9jTGVh",
            "c2VNZXNzYWdlEg8KB0xlYXNlSWQYASABKAkSFAoMSG9sZGVyVXNlcklkGAIg",
            "ASgJEhYKDkhvbGRlckNsaWVudElkGAMgASgJEi4KCkFjcXVpcmVkQXQYBCAB",
            "KAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wEi0KCUV4cGlyZXNBdBgF",
            "IAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXAi4wEKEVhzZG9jRXJy",
            "b3JNZXNzYWdlEgwKBENvZGUYASABKAkSDwoHTWVzc2FnZRgCIAEoCRI6CgpE",
            "aWFnbm9zdGljGAMgASgLMiEuQ2FzaFRyYWNrLlhzZG9jRGlhZ25vc3RpY01l",
            "c3NhZ2VIAIgBARIwCgVMZWFzZRgEIAEoCzIcLkNhc2hUcmFjay5Yc2RvY0xl",
            "YXNlTWVzc2FnZUgBiAEBEhgKC0hlYWRWZXJzaW9uGAUgASgDSAKIAQFCDQoL",
            "X0RpYWdub3N0aWNCCAoGX0xlYXNlQg4KDF9IZWFkVmVyc2lvbiLlAQoOWHNk",
            "b2NPcE1lc3NhZ2USDwoHVmVyc2lvbhgBIAEoAxItCgNPcHMYAiADKAsyIC5D",
            "YXNoVHJhY2suWHNkb2NUZXh0RGVsdGFNZXNzYWdlEhIKCkNsaWVudE9wSWQY",
            "AyABKAkSEwoLQWN0b3JVc2VySWQYBCABKAkSGgoNQWN0b3JDbGllbnRJZBgF",
            "IAEoCUgAiAEBEhQKDFNvdXJjZVNoYTI1NhgGIAEoCRImCgJBdBgHIAEoCzIa",
            "Lmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXBCEAoOX0FjdG9yQ2xpZW50SWQi",
            "owEKFkNyZWF0ZVhzZG9jRmlsZU1lc3NhZ2USEwoLTmFtZXNwYWNlSWQYASAB",
            "KAkSGAoLRGlyZWN0b3J5SWQYAiABKAlIAIgBARIVCg1EaXJlY3RvcnlQYXRo",
            "GAMgAygJEhEKBFN0ZW0YBCABKAlIAYgBARIXCg9Qcm90b2NvbFZlcnNpb24Y",
            "BSABKAVCDgoMX0RpcmVjdG9yeUlkQgcKBV9TdGVtIsgBChdDcmVhdGVYc2Rv",
            "Y0ZpbGVSZXNwb25zZRInCgRNZXRhGAEgASgLMhkuQ2FzaFRyYWNrLkN0UmVz",
            "cG9uc2VNZXRhEi4KBEZpbGUYAiABKAsyGy5DYXNoVHJhY2suRHJpdmVGaWxl",
            "TWVzc2FnZUgAiAEBEg8KB1ZlcnNpb24YAyABKAMSMAoFRXJyb3IYBCABKAsy",
            "HC5DYXNoVHJhY2suWHNkb2NFcnJvck1lc3NhZ2VIAYgBAUIHCgVfRmlsZUII",
            "CgZfRXJyb3IikQEKEE9wZW5Yc2RvY01lc3NhZ2USEwoLTmFtZXNwYWNlSWQY",
            "ASABKAkSDgoGRmlsZUlkGAIgASgJEi0KBE1vZGUYAyABKA4yHy5DYXNoVHJh",
            "Y2suWHNkb2NPcGVuTW9kZU1lc3NhZ2USEAoIQ2xpZW50SWQYBCABKAkSFwoP",
            "UHJvdG9jb2xWZXJzaW9uGAUgASgFItUDChFPcGVuWHNkb2NSZXNwb25zZRIn",
            "CgRNZXRhGAEgASgLMhkuQ2FzaFRyYWNrLkN0UmVzcG9uc2VNZXRhEi4KBEZp",
            "bGUYAiABKAsyGy5DYXNoVHJhY2suRHJpdmVGaWxlTWVzc2FnZUgAiAEBEg4K",
            "BlNvdXJjZRgDIAEoCRIPCgdWZXJzaW9uGAQgASgDEhQKDFNvdXJjZVNoYTI1",
            "NhgFIAEoCRIQCghSZWFkT25seRgGIAEoCBIwCgVMZWFzZRgHIAEoCzIcLkNh",
            "c2hUcmFjay5Yc2RvY0xlYXNlTWVzc2FnZUgBiAEBEhkKEUxlYXNlSGVsZEJ5",
            "Q2FsbGVyGAggASgIEjYKC0RpYWdub3N0aWNzGAkgAygLMiEuQ2FzaFRyYWNr",
            "LlhzZG9jRGlhZ25vc3RpY01lc3NhZ2USFQoNRm9ybWF0VmVyc2lvbhgKIAEo",
            "BRIXCg9Qcm90b2NvbFZlcnNpb24YCyABKAUSMAoFRXJyb3IYDCABKAsyHC5D",
            "YXNoVHJhY2suWHNkb2NFcnJvck1lc3NhZ2VIAogBARIaChJQZGZFeHBvcnRB",
            "dmFpbGFibGUYDSABKAhCBwoFX0ZpbGVCCAoGX0xlYXNlQggKBl9FcnJvciLP",
            "AQoUQXBwbHlYc2RvY09wc01lc3NhZ2USEwoLTmFtZXNwYWNlSWQYASABKAkS",
            "DgoGRmlsZUlkGAIgASgJEg8KB0xlYXNlSWQYAyABKAkSEwoLQmFzZVZlcnNp",
            "b24YBCABKAMSEgoKQ2xpZW50T3BJZBgFIAEoCRIQCghDbGllbnRJZBgGIAEo",
            "CRItCgNPcHMYByADKAsyIC5DYXNoVHJhY2suWHNkb2NUZXh0RGVsdGFNZXNz",
            "YWdlEhcKD1Byb3RvY29sVmVyc2lvbhgIIAEoBSK2AQoVQXBwbHlYc2RvY09w",
            "c1Jlc3BvbnNlEicKBE1ldGEYASABKAsyGS5DYXNoVHJhY2suQ3RSZXNwb25z",
            "ZU1ldGESDwoHVmVyc2lvbhgCIAEoAxIUCgxTb3VyY2VTaGEyNTYYAyABKAkS",
            "EQoJRHVwbGljYXRlGAQgASgIEjAKBUVycm9yGAUgASgLMhwuQ2FzaFRyYWNr",
            "LlhzZG9jRXJyb3JNZXNzYWdlSACIAQFCCAoGX0Vycm9yIk4KFlJlbmV3WHNk",
            "b2NMZWFzZU1lc3NhZ2USEwoLTmFtZXNwYWNlSWQYASABKAkSDgoGRmlsZUlk",
            "GAIgASgJEg8KB0xlYXNlSWQYAyABKAkitQEKElhzZG9jTGVhc2VSZXNwb25z",
            "ZRInCgRNZXRhGAEgASgLMhkuQ2FzaFRyYWNrLkN0UmVzcG9uc2VNZXRhEjAK",
            "BUxlYXNlGAIgASgLMhwuQ2FzaFRyYWNrLlhzZG9jTGVhc2VNZXNzYWdlSACI",
            "AQESMAoFRXJyb3IYAyABKAsyHC5DYXNoVHJhY2suWHNkb2NFcnJvck1lc3Nh",
            "Z2VIAYgBAUIICgZfTGVhc2VCCAoGX0Vycm9yIlAKGFJlbGVhc2VYc2RvY0xl",
            "YXNlTWVzc2FnZRITCgtOYW1lc3BhY2VJZBgBIAEoCRIOCgZGaWxlSWQYAiAB",
            "KAkSDwoHTGVhc2VJZBgDIAEoCSJ9ChZYc2RvY09wZXJhdGlvblJlc3BvbnNl",
            "EicKBE1ldGEYASABKAsyGS5DYXNoVHJhY2suQ3RSZXNwb25zZU1ldGESMAoF",
            "RXJyb3IYAiABKAsyHC5DYXNoVHJhY2suWHNkb2NFcnJvck1lc3NhZ2VIAIgB",
            "AUIICgZfRXJyb3IiVAoXR2V0WHNkb2NPcHNTaW5jZU1lc3NhZ2USEwoLTmFt",
            "ZXNwYWNlSWQYASABKAkSDgoGRmlsZUlkGAIgASgJEhQKDFNpbmNlVmVyc2lv",
            "bhgDIAEoAyLSAQoUWHNkb2NPcHNQYWdlUmVzcG9uc2USJwoETWV0YRgBIAEo",
            "CzIZLkNhc2hUcmFjay5DdFJlc3BvbnNlTWV0YRITCgtIZWFkVmVyc2lvbhgC",
            "IAEoAxImCgNPcHMYAyADKAsyGS5DYXNoVHJhY2suWHNkb2NPcE1lc3NhZ2US",
            "GAoQU25hcHNob3RSZXF1aXJlZBgEIAEoCBIwCgVFcnJvchgFIAEoCzIcLkNh",
            "c2hUcmFjay5Yc2RvY0Vycm9yTWVzc2FnZUgAiAEBQggKBl9FcnJvciJRChNH",
            "ZXRYc2RvY0hlYWRNZXNzYWdlEhMKC05hbWVzcGFjZUlkGAEgASgJEg4KBkZp",
            "bGVJZBgCIAEoCRIVCg1TbmFwc2hvdEZpcnN0GAMgASgIIugBChFYc2RvY0hl",
            "YWRSZXNwb25zZRInCgRNZXRhGAEgASgLMhkuQ2FzaFRyYWNrLkN0UmVzcG9u",
            "c2VNZXRhEi4KBEZpbGUYAiABKAsyGy5DYXNoVHJhY2suRHJpdmVGaWxlTWVz",
            "c2FnZUgAiAEBEg4KBlNvdXJjZRgDIAEoCRIPCgdWZXJzaW9uGAQgASgDEhQK",
            "DFNvdXJjZVNoYTI1NhgFIAEoCRIwCgVFcnJvchgGIAEoCzIcLkNhc2hUcmFj",
            "ay5Yc2RvY0Vycm9yTWVzc2FnZUgBiAEBQgcKBV9GaWxlQggKBl9FcnJvciJU",
            "ChdXYXRjaFhzZG9jRXZlbnRzTWVzc2FnZRITCgtOYW1lc3BhY2VJZBgBIAEo",
            "CRIOCgZGaWxlSWQYAiABKAkSFAoMU2luY2VWZXJzaW9uGAMgASgDIjwKFUV4",
            "cG9ydFhzZG9jUGRmTWVzc2FnZRITCgtOYW1lc3BhY2VJZBgBIAEoCRIOCgZG",
            "aWxlSWQYAiABKAkilgEKDVhzZG9jUGRmU2hhcmQSJwoETWV0YRgBIAEoCzIZ",
            "LkNhc2hUcmFjay5DdFJlc3BvbnNlTWV0YRIwCgVFcnJvchgCIAEoCzIcLkNh",
            "c2hUcmFjay5Yc2RvY0Vycm9yTWVzc2FnZUgAiAEBEhIKClRvdGFsQnl0ZXMY",
            "AyABKAMSDAoERGF0YRgEIAEoDEIICgZfRXJyb3IiPQoWRXhwb3J0WHNkb2NE",
            "b2N4TWVzc2FnZRITCgtOYW1lc3BhY2VJZBgBIAEoCRIOCgZGaWxlSWQYAiAB",
            "KAkiqQEKDlhzZG9jRG9jeFNoYXJkEicKBE1ldGEYASABKAsyGS5DYXNoVHJh",
            "Y2suQ3RSZXNwb25zZU1ldGESMAoFRXJyb3IYAiABKAsyHC5DYXNoVHJhY2su",
            "WHNkb2NFcnJvck1lc3NhZ2VIAIgBARISCgpUb3RhbEJ5dGVzGAMgASgDEgwK",
            "BERhdGEYBCABKAwSEAoIV2FybmluZ3MYBSADKAlCCAoGX0Vycm9yIr0DCg9Y",
            "c2RvY0V2ZW50U2hhcmQSJwoETWV0YRgBIAEoCzIZLkNhc2hUcmFjay5DdFJl",
            "c3BvbnNlTWV0YRIOCgZGaWxlSWQYAiABKAkSDAoES2luZBgDIAEoCRIPCgdW",
            "ZXJzaW9uGAQgASgDEhgKC0FjdG9yVXNlcklkGAUgASgJSACIAQESGgoNQWN0",
            "b3JDbGllbnRJZBgGIAEoCUgBiAEBEioKAk9wGAcgASgLMhkuQ2FzaFRyYWNr",
            "LlhzZG9jT3BNZXNzYWdlSAKIAQESMAoFTGVhc2UYCCABKAsyHC5DYXNoVHJh",
            "Y2suWHNkb2NMZWFzZU1lc3NhZ2VIA4gBARISCgpPcHNPbWl0dGVkGAkgASgI",
            "EhUKCEZpbGVOYW1lGAogASgJSASIAQESFwoPUHJvdG9jb2xWZXJzaW9uGAsg",
            "ASgFEjAKBUVycm9yGAwgASgLMhwuQ2FzaFRyYWNrLlhzZG9jRXJyb3JNZXNz",
            "YWdlSAWIAQFCDgoMX0FjdG9yVXNlcklkQhAKDl9BY3RvckNsaWVudElkQgUK",
            "A19PcEIICgZfTGVhc2VCCwoJX0ZpbGVOYW1lQggKBl9FcnJvcipjChxEcml2",
            "ZVBlcm1pc3Npb25BY2Nlc3NNZXNzYWdlEiAKHERSSVZFX1BFUk1JU1NJT05f",
            "QUNDRVNTX1JFQUQQABIhCh1EUklWRV9QRVJNSVNTSU9OX0FDQ0VTU19XUklU",
            "RRABKmYKG0RyaXZlU2hhcmVUYXJnZXRLaW5kTWVzc2FnZRIgChxEUklWRV9T",
            "SEFSRV9UQVJHRVRfS0lORF9GSUxFEAASJQohRFJJVkVfU0hBUkVfVEFSR0VU",
            "X0tJTkRfRElSRUNUT1JZEAEqZAoZRHJpdmVTaGFyZUxpbmtLaW5kTWVzc2Fn",
            "ZRIiCh5EUklWRV9TSEFSRV9MSU5LX0tJTkRfRE9XTkxPQUQQABIjCh9EUklW",
            "RV9TSEFSRV9MSU5LX0tJTkRfUkVGRVJFTkNFEAEqTwoURHJpdmVJdGVtS2lu",
            "ZE1lc3NhZ2USGAoURFJJVkVfSVRFTV9LSU5EX0ZJTEUQABIdChlEUklWRV9J",
            "VEVNX0tJTkRfRElSRUNUT1JZEAEqcQoeRHJpdmVNb3ZlQ29uZmxpY3RQb2xp",
            "Y3lNZXNzYWdlEiMKH0RSSVZFX01PVkVfQ09ORkxJQ1RfUE9MSUNZX0ZBSUwQ",
            "ABIqCiZEUklWRV9NT1ZFX0NPTkZMSUNUX1BPTElDWV9BVVRPX1JFTkFNRRAB",
            "KocBChpEcml2ZU1vdmVJdGVtU3RhdHVzTWVzc2FnZRIgChxEUklWRV9NT1ZF",
            "X0lURU1fU1RBVFVTX01PVkVEEAASJAogRFJJVkVfTU9WRV9JVEVNX1NUQVRV",
            "U19VTkNIQU5HRUQQARIhCh1EUklWRV9NT1ZFX0lURU1fU1RBVFVTX0ZBSUxF",
            "RBACKokCChhEcml2ZUJpbGxpbmdTdGF0ZU1lc3NhZ2USHAoYRFJJVkVfQklM",
            "TElOR19TVEFURV9GUkVFEAASIgoeRFJJVkVfQklMTElOR19TVEFURV9BQ1RJ",
            "VkFUSU5HEAESHgoaRFJJVkVfQklMTElOR19TVEFURV9BQ1RJVkUQAhIoCiRE",
            "UklWRV9CSUxMSU5HX1NUQVRFX0NBTkNFTF9TQ0hFRFVMRUQQAxIgChxEUklW",
            "RV9CSUxMSU5HX1NUQVRFX1BBU1RfRFVFEAQSIAocRFJJVkVfQklMTElOR19T",
            "VEFURV9DQU5DRUxFRBAFEh0KGURSSVZFX0JJTExJTkdfU1RBVEVfRVJST1IQ",
            "CirCAQodRHJpdmVQYXltZW50QWN0aW9uVHlwZU1lc3NhZ2USLAooRFJJVkVf",
            "UEFZTUVOVF9BQ1RJT05fVFlQRV9ESVJFQ1RfU1VDQ0VTUxAAEiYKIkRSSVZF",
            "X1BBWU1FTlRfQUNUSU9OX1RZUEVfUkVESVJFQ1QQARImCiJEUklWRV9QQVlN",
            "RU5UX0FDVElPTl9UWVBFX0RFRkVSUkVEEAISIwofRFJJVkVfUEFZTUVOVF9B",
            "Q1RJT05fVFlQRV9FUlJPUhAKKr0BCh1Ecml2ZUZpbGVSZXF1ZXN0U3RhdHVz",
            "TWVzc2FnZRIiCh5EUklWRV9GSUxFX1JFUVVFU1RfU1RBVFVTX09QRU4QABIn",
            "CiNEUklWRV9GSUxFX1JFUVVFU1RfU1RBVFVTX1NVQk1JVFRFRBABEiUKIURS",
            "SVZFX0ZJTEVfUkVRVUVTVF9TVEFUVVNfUkVWT0tFRBACEigKJERSSVZFX0ZJ",
            "TEVfUkVRVUVTVF9TVEFUVVNfU1VCTUlUVElORxADKksKFFhzZG9jT3Blbk1v",
            "ZGVNZXNzYWdlEhgKFFhTRE9DX09QRU5fTU9ERV9SRUFEEAASGQoVWFNET0Nf",
            "T1BFTl9NT0RFX1dSSVRFEAFCEqoCD0Nhc2hUcmFjay5Qcm90b2IGcHJvdG8z"));
      // FromGeneratedCode links the decoded descriptor to its imports: the wrapper and timestamp
      // well-known types and ModelsReflection, whose Descriptor reads run their own type
      // initializers first. Enums and messages are matched to the descriptor by position, so
      // reordering or inserting an entry without changing the bytes binds parsers and property
      // names to the wrong message. In each entry the second name array lists proto3 optional
      // fields, which get presence tracking. Other scalar and enum fields do not write default
      // values, so a default and a never-set value read back the same.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, ModelsReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(DrivePermissionAccessMessage), typeof(DriveShareTargetKindMessage), typeof(DriveShareLinkKindMessage), typeof(DriveItemKindMessage), typeof(DriveMoveConflictPolicyMessage), typeof(DriveMoveItemStatusMessage), typeof(DriveBillingStateMessage), typeof(DrivePaymentActionTypeMessage), typeof(DriveFileRequestStatusMessage), typeof(XsdocOpenModeMessage), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(DriveAccessOverrideMessage), DriveAccessOverrideMessage.Parser, new[]{ "UserId", "Access" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DriveShareMessage), DriveShareMessage.Parser, new[]{ "Token", "CreatedByUserId", "CreatedAt", "ExpiresAt", "AllowAnonymous", "Access", "RevokedAt", "LinkKind", "PublicShareUrl" }, new[]{ "ExpiresAt", "RevokedAt", "LinkKind", "PublicShareUrl" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DriveDirectoryMessage), DriveDirectoryMessage.Parser, new[]{ "Id", "AccountId", "ParentDirectoryId", "Name", "AccessOverrides", "CreatedAt", "UpdatedAt", "Shares" }, new[]{ "ParentDirectoryId", "UpdatedAt" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DriveFileMessage), DriveFileMessage.Parser, new[]{ "Id", "AccountId", "DirectoryId", "Name", "AccessOverrides", "CreatedAt", "UpdatedAt", "Shares", "ContentType", "PreviewObjectKey", "PreviewContentType", "HasPreview", "SizeBytes", "Indexed", "IsInTrash", "IsEncrypted", "IsPreviewEncrypted", "StoredSizeBytes", "PreviewSizeBytes", "PreviewStoredSizeBytes" }, new[]{ "DirectoryId", "UpdatedAt", "ContentType", "PreviewObjectKey", "PreviewContentType", "SizeBytes", "Indexed", "IsInTrash", "IsEncrypted", "IsPreviewEncrypted", "StoredSizeBytes", "PreviewSizeBytes", "PreviewStoredSizeBytes" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(ListDriveDirectoriesMessage), ListDriveDirectoriesMessage.Parser, new[]{ "NamespaceId", "ParentDirectoryId" }, new[]{ "ParentDirectoryId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(GetDriveDirectoryMessage), GetDriveDirectoryMessage.Parser, new[]{ "NamespaceId", "DirectoryId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(CreateDriveDirectoryMessage), CreateDriveDirectoryMessage.Parser, new[]{ "NamespaceId", "DirectoryPath" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DeleteDriveDirectoryMessage), DeleteDriveDirectoryMessage.Parser, new[]{ "NamespaceId", "DirectoryId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DriveDirectoriesResponse), DriveDirectoriesResponse.Parser, new[]{ "Meta", "Directories" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DriveDirectoryResponse), DriveDirectoryResponse.Parser, new[]{ "Meta", "Directory" }, new[]{ "Directory" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(ListDriveFilesMessage), ListDriveFilesMessage.Parser, new[]{ "NamespaceId", "DirectoryId" }, new[]{ "DirectoryId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(GetDriveFileMessage), GetDriveFileMessage.Parser, new[]{ "NamespaceId", "FileId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(CreateDriveFileMessage), CreateDriveFileMessage.Parser, new[]{ "NamespaceId", "DirectoryPath", "FileName", "Content", "ContentType" }, new[]{ "ContentType" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(MoveDriveFileMessage), MoveDriveFileMessage.Parser, new[]{ "NamespaceId", "FileId", "DestinationDirectoryPath", "NewFileName" }, new[]{ "NewFileName" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(MoveDriveItemsMessage), MoveDriveItemsMessage.Parser, new[]{ "NamespaceId", "FileIds", "DirectoryIds", "DestinationDirectoryId", "ConflictPolicy" }, new[]{ "DestinationDirectoryId", "ConflictPolicy" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DriveMoveItemResultMessage), DriveMoveItemResultMessage.Parser, new[]{ "ItemId", "Kind", "Status", "FinalName", "Error", "DebugCode" }, new[]{ "FinalName", "Error", "DebugCode" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(MoveDriveItemsResponse), MoveDriveItemsResponse.Parser, new[]{ "Meta", "Results", "MovedCount", "FailedCount" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(RenameDriveFileMessage), RenameDriveFileMessage.Parser, new[]{ "NamespaceId", "FileId", "NewFileName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DeleteDriveFileMessage), DeleteDriveFileMessage.Parser, new[]{ "NamespaceId", "FileId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(ListDriveTrashedFilesMessage), ListDriveTrashedFilesMessage.Parser, new[]{ "NamespaceId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(RestoreDriveFileMessage), RestoreDriveFileMessage.Parser, new[]{ "NamespaceId", "FileId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(PurgeDriveFileMessage), PurgeDriveFileMessage.Parser, new[]{ "NamespaceId", "FileId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(GetDriveFileUrlMessage), GetDriveFileUrlMessage.Parser, new[]{ "NamespaceId", "FileId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DriveFilesResponse), DriveFilesResponse.Parser, new[]{ "Meta", "Files" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(SearchDriveFilesMessage), SearchDriveFilesMessage.Parser, new[]{ "NamespaceId", "Query" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DriveSearchFolderMessage), DriveSearchFolderMessage.Parser, new[]{ "FolderId", "DisplayName", "RelativePath", "Files", "IsRoot" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DriveSearchFilesResponse), DriveSearchFilesResponse.Parser, new[]{ "Meta", "Folders", "IsTruncated" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DriveFileResponse), DriveFileResponse.Parser, new[]{ "Meta", "File" }, new[]{ "File" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DriveOperationResponse), DriveOperationResponse.Parser, new[]{ "Meta" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DriveUrlResponse), DriveUrlResponse.Parser, new[]{ "Meta", "Url" }, new[]{ "Url" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(SetDriveAccessOverridesMessage), SetDriveAccessOverridesMessage.Parser, new[]{ "NamespaceId", "TargetId", "AccessOverrides" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(CreateDriveShareMessage), CreateDriveShareMessage.Parser, new[]{ "NamespaceId", "TargetId", "TargetKind", "ExpiresAt", "AllowAnonymous", "Access", "LinkKind" }, new[]{ "ExpiresAt", "AllowAnonymous", "LinkKind" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(RevokeDriveShareMessage), RevokeDriveShareMessage.Parser, new[]{ "NamespaceId", "TargetId", "TargetKind", "Token" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(ListDriveSharesMessage), ListDriveSharesMessage.Parser, new[]{ "NamespaceId", "TargetId", "TargetKind" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DriveShareResponse), DriveShareResponse.Parser, new[]{ "Meta", "Share", "PublicShareUrl" }, new[]{ "Share", "PublicShareUrl" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DriveSharesResponse), DriveSharesResponse.Parser, new[]{ "Meta", "Shares" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(ResolveDriveShareMessage), ResolveDriveShareMessage.Parser, new[]{ "Token", "NamespaceId", "OrgId" }, new[]{ "NamespaceId", "OrgId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DriveResolvedShareResponse), DriveResolvedShareResponse.Parser, new[]{ "Meta", "TargetKind", "Share", "File", "Directory", "ChildFiles", "ChildDirectories", "DownloadUrl", "PreviewUrl" }, new[]{ "Share", "File", "Directory", "DownloadUrl", "PreviewUrl" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(GetDriveBillingSummaryMessage), GetDriveBillingSummaryMessage.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DriveBillingSummaryMessage), DriveBillingSummaryMessage.Parser, new[]{ "State", "BillingPeriodStart", "BillingPeriodEnd", "CancellationEffectiveAt", "ExternalRevision", "CommittedStorageBytes", "ReservedStorageBytes", "EncryptionBytes", "DecryptionBytes", "EgressBytes", "IncludedStorageBytes", "IncludedEncryptionBytes", "IncludedEgressBytes", "LicenseMonthlyUnitAmountMinor", "LicenseCurrency" }, new[]{ "BillingPeriodStart", "BillingPeriodEnd", "CancellationEffectiveAt", "ExternalRevision", "LicenseMonthlyUnitAmountMinor", "LicenseCurrency" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DriveBillingSummaryResponse), DriveBillingSummaryResponse.Parser, new[]{ "Meta", "Summary" }, new[]{ "Summary" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(ActivateDriveBillingMessage), ActivateDriveBillingMessage.Parser, new[]{ "OrgPaymentMethodId", "IdempotencyKey" }, new[]{ "OrgPaymentMethodId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DriveBillingActivationResponse), DriveBillingActivationResponse.Parser, new[]{ "Meta", "Summary", "PaymentActionType", "RedirectUrl", "InfoMessage" }, new[]{ "Summary", "RedirectUrl", "InfoMessage" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(ScheduleDriveBillingCancellationMessage), ScheduleDriveBillingCancellationMessage.Parser, new[]{ "IdempotencyKey" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(GetDriveEncryptionSettingMessage), GetDriveEncryptionSettingMessage.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(SetDriveEncryptionSettingMessage), SetDriveEncryptionSettingMessage.Parser, new[]{ "EncryptNewObjects", "BillingDisclosureVersion" }, new[]{ "BillingDisclosureVersion" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DriveEncryptionSettingMessage), DriveEncryptionSettingMessage.Parser, new[]{ "EncryptNewObjects", "EnabledAt", "EnabledByUserId", "BillingDisclosureVersionAccepted" }, new[]{ "EnabledAt", "EnabledByUserId", "BillingDisclosureVersionAccepted" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DriveEncryptionSettingResponse), DriveEncryptionSettingResponse.Parser, new[]{ "Meta", "Setting" }, new[]{ "Setting" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(PollDriveUploadProgressMessage), PollDriveUploadProgressMessage.Parser, new[]{ "UploadId", "JobId", "ShardKey" }, new[]{ "JobId", "ShardKey" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(PollDriveUploadProgressResponseShard), PollDriveUploadProgressResponseShard.Parser, new[]{ "Meta", "UploadId", "FileName", "Status", "BytesSent", "TotalBytes", "Error", "Phase", "JobId", "ChunkIndex", "ChunksSaved", "ChunksTotal", "ErrorCode", "FileId", "Attempt" }, new[]{ "Error", "Phase", "JobId", "ChunkIndex", "ChunksSaved", "ChunksTotal", "ErrorCode", "FileId", "Attempt" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(CreateDriveUploadJobMessage), CreateDriveUploadJobMessage.Parser, new[]{ "NamespaceId", "FileName", "TotalBytes", "ChunkSizeBytes", "ContentType", "DirectoryId", "DirectoryPath", "Temporary", "TasksCardId", "ClientRequestId", "ClientKind" }, new[]{ "ChunkSizeBytes", "ContentType", "DirectoryId", "Temporary", "TasksCardId", "ClientRequestId", "ClientKind" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(CreateDriveUploadJobResponse), CreateDriveUploadJobResponse.Parser, new[]{ "Meta", "JobId", "UploadId", "ShardKey", "ChunkSizeBytes", "ExpectedChunkCount", "MaxChunkBytes", "ExpiresAt" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(GetDriveUploadJobMessage), GetDriveUploadJobMessage.Parser, new[]{ "JobId", "ShardKey" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(GetDriveUploadJobResponse), GetDriveUploadJobResponse.Parser, new[]{ "Meta", "State", "SavedChunkCount", "ExpectedChunkCount", "FirstMissingChunkIndex", "ReceivedBytes", "TotalBytes", "ErrorCode", "FileId", "ExpiresAt" }, new[]{ "ErrorCode", "FileId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(CancelDriveUploadJobMessage), CancelDriveUploadJobMessage.Parser, new[]{ "JobId", "ShardKey" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(CancelDriveUploadJobResponse), CancelDriveUploadJobResponse.Parser, new[]{ "Meta", "State" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DriveFileRequestFieldMessage), DriveFileRequestFieldMessage.Parser, new[]{ "FieldId", "Name", "Required", "AllowMultiple" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DriveFileRequestFieldCreateMessage), DriveFileRequestFieldCreateMessage.Parser, new[]{ "Name", "Required", "AllowMultiple" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DriveFileRequestMessage), DriveFileRequestMessage.Parser, new[]{ "FormId", "AccountId", "NamespaceId", "CustomerId", "Title", "TargetDirectoryId", "CreatedByUserId", "CreatedAt", "UpdatedAt", "Status", "Fields", "SubmittedAt", "SubmitterComment", "CreatorInstructions", "ReceiveEmailOnSubmit" }, new[]{ "UpdatedAt", "SubmittedAt", "SubmitterComment", "CreatorInstructions", "ReceiveEmailOnSubmit" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(CreateDriveFileRequestMessage), CreateDriveFileRequestMessage.Parser, new[]{ "NamespaceId", "CustomerId", "Title", "TargetDirectoryId", "Fields", "CreatorInstructions", "ReceiveEmailOnSubmit" }, new[]{ "CreatorInstructions", "ReceiveEmailOnSubmit" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(GetDriveFileRequestMessage), GetDriveFileRequestMessage.Parser, new[]{ "NamespaceId", "FormId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(ListDriveFileRequestsMessage), ListDriveFileRequestsMessage.Parser, new[]{ "NamespaceId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(RevokeDriveFileRequestMessage), RevokeDriveFileRequestMessage.Parser, new[]{ "NamespaceId", "FormId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(SendDriveFileRequestEmailMessage), SendDriveFileRequestEmailMessage.Parser, new[]{ "NamespaceId", "FormId", "Email" }, new[]{ "Email" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DriveFileRequestResponse), DriveFileRequestResponse.Parser, new[]{ "Meta", "FileRequest" }, new[]{ "FileRequest" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DriveFileRequestsResponse), DriveFileRequestsResponse.Parser, new[]{ "Meta", "FileRequests" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(CreateDriveFileTransferMessage), CreateDriveFileTransferMessage.Parser, new[]{ "NamespaceId", "FileIds", "Recipients", "Message" }, new[]{ "Message" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DriveFileTransferRecipientInput), DriveFileTransferRecipientInput.Parser, new[]{ "Email", "CustomerId" }, new[]{ "Email", "CustomerId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DriveFileTransferMessage), DriveFileTransferMessage.Parser, new[]{ "Id", "ExpiresAt", "FileCount", "Recipients" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DriveFileTransferRecipientResult), DriveFileTransferRecipientResult.Parser, new[]{ "Email", "EmailSent", "ErrorCode", "CustomerId" }, new[]{ "ErrorCode", "CustomerId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DriveFileTransferResponse), DriveFileTransferResponse.Parser, new[]{ "Meta", "Transfer" }, new[]{ "Transfer" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DiscardDriveTemporaryFileMessage), DiscardDriveTemporaryFileMessage.Parser, new[]{ "NamespaceId", "FileId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(XsdocTextDeltaMessage), XsdocTextDeltaMessage.Parser, new[]{ "From", "To", "Insert" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(XsdocDiagnosticMessage), XsdocDiagnosticMessage.Parser, new[]{ "Code", "Rule", "Message", "From", "To" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(XsdocLeaseMessage), XsdocLeaseMessage.Parser, new[]{ "LeaseId", "HolderUserId", "HolderClientId", "AcquiredAt", "ExpiresAt" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(XsdocErrorMessage), XsdocErrorMessage.Parser, new[]{ "Code", "Message", "Diagnostic", "Lease", "HeadVersion" }, new[]{ "Diagnostic", "Lease", "HeadVersion" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(XsdocOpMessage), XsdocOpMessage.Parser, new[]{ "Version", "Ops", "ClientOpId", "ActorUserId", "ActorClientId", "SourceSha256", "At" }, new[]{ "ActorClientId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(CreateXsdocFileMessage), CreateXsdocFileMessage.Parser, new[]{ "NamespaceId", "DirectoryId", "DirectoryPath", "Stem", "ProtocolVersion" }, new[]{ "DirectoryId", "Stem" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(CreateXsdocFileResponse), CreateXsdocFileResponse.Parser, new[]{ "Meta", "File", "Version", "Error" }, new[]{ "File", "Error" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(OpenXsdocMessage), OpenXsdocMessage.Parser, new[]{ "NamespaceId", "FileId", "Mode", "ClientId", "ProtocolVersion" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(OpenXsdocResponse), OpenXsdocResponse.Parser, new[]{ "Meta", "File", "Source", "Version", "SourceSha256", "ReadOnly", "Lease", "LeaseHeldByCaller", "Diagnostics", "FormatVersion", "ProtocolVersion", "Error", "PdfExportAvailable" }, new[]{ "File", "Lease", "Error" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(ApplyXsdocOpsMessage), ApplyXsdocOpsMessage.Parser, new[]{ "NamespaceId", "FileId", "LeaseId", "BaseVersion", "ClientOpId", "ClientId", "Ops", "ProtocolVersion" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(ApplyXsdocOpsResponse), ApplyXsdocOpsResponse.Parser, new[]{ "Meta", "Version", "SourceSha256", "Duplicate", "Error" }, new[]{ "Error" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(RenewXsdocLeaseMessage), RenewXsdocLeaseMessage.Parser, new[]{ "NamespaceId", "FileId", "LeaseId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(XsdocLeaseResponse), XsdocLeaseResponse.Parser, new[]{ "Meta", "Lease", "Error" }, new[]{ "Lease", "Error" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(ReleaseXsdocLeaseMessage), ReleaseXsdocLeaseMessage.Parser, new[]{ "NamespaceId", "FileId", "LeaseId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(XsdocOperationResponse), XsdocOperationResponse.Parser, new[]{ "Meta", "Error" }, new[]{ "Error" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(GetXsdocOpsSinceMessage), GetXsdocOpsSinceMessage.Parser, new[]{ "NamespaceId", "FileId", "SinceVersion" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(XsdocOpsPageResponse), XsdocOpsPageResponse.Parser, new[]{ "Meta", "HeadVersion", "Ops", "SnapshotRequired", "Error" }, new[]{ "Error" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(GetXsdocHeadMessage), GetXsdocHeadMessage.Parser, new[]{ "NamespaceId", "FileId", "SnapshotFirst" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(XsdocHeadResponse), XsdocHeadResponse.Parser, new[]{ "Meta", "File", "Source", "Version", "SourceSha256", "Error" }, new[]{ "File", "Error" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(WatchXsdocEventsMessage), WatchXsdocEventsMessage.Parser, new[]{ "NamespaceId", "FileId", "SinceVersion" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(ExportXsdocPdfMessage), ExportXsdocPdfMessage.Parser, new[]{ "NamespaceId", "FileId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(XsdocPdfShard), XsdocPdfShard.Parser, new[]{ "Meta", "Error", "TotalBytes", "Data" }, new[]{ "Error" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(ExportXsdocDocxMessage), ExportXsdocDocxMessage.Parser, new[]{ "NamespaceId", "FileId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(XsdocDocxShard), XsdocDocxShard.Parser, new[]{ "Meta", "Error", "TotalBytes", "Data", "Warnings" }, new[]{ "Error" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(XsdocEventShard), XsdocEventShard.Parser, new[]{ "Meta", "FileId", "Kind", "Version", "ActorUserId", "ActorClientId", "Op", "Lease", "OpsOmitted", "FileName", "ProtocolVersion", "Error" }, new[]{ "ActorUserId", "ActorClientId", "Op", "Lease", "FileName", "Error" }, null, null, null)
          }));
    }
    #endregion

  }
#region Enums
/// <summary>
/// Permission access levels.
/// </summary>
public enum DrivePermissionAccessMessage {
  /// <summary>
  /// Zero is the proto3 default, so any field of this type that was never set reads back as Read.
  /// For a field without optional presence, Read is also never written on the wire. The
  /// OriginalName attribute keeps the schema-side name for JSON and reflection.
  /// </summary>
  [pbr::OriginalName("DRIVE_PERMISSION_ACCESS_READ")] Read = 0,
  /// <summary>
  /// Write holds the only nonzero value of this enum, so it is the only access level that produces
  /// an explicit wire entry in a field without presence.
  /// </summary>
  [pbr::OriginalName("DRIVE_PERMISSION_ACCESS_WRITE")] Write = 1,
}

/// <summary>
/// Targets that may be granted over an effective Drive file or directory path.
/// </summary>
public enum DriveShareTargetKindMessage {
  /// <summary>
  /// File is the zero value, so a target kind left unset reads as File; a directory target has to
  /// be set to Directory explicitly.
  /// </summary>
  [pbr::OriginalName("DRIVE_SHARE_TARGET_KIND_FILE")] File = 0,
  /// <summary>
  /// Directory is 1, the same number Directory has in DriveItemKindMessage. The two are still
  /// distinct C# types, so converting between them needs an explicit cast.
  /// </summary>
  [pbr::OriginalName("DRIVE_SHARE_TARGET_KIND_DIRECTORY")] Directory = 1,
}

/// <summary>
/// Link route kind for a share resolved by the server.
/// </summary>
public enum DriveShareLinkKindMessage {
  /// <summary>
  /// Download is the zero value. Where a field of this type is declared optional, presence tells
  /// whether it was sent, but the value still reads as Download when it was not.
  /// </summary>
  [pbr::OriginalName("DRIVE_SHARE_LINK_KIND_DOWNLOAD")] Download = 0,
  [pbr::OriginalName("DRIVE_SHARE_LINK_KIND_REFERENCE")] Reference = 1,
}

/// <summary>
/// File is 0 and Directory is 1, mirroring DriveShareTargetKindMessage. Values of one type cannot
/// be assigned to the other without a cast.
/// </summary>
public enum DriveItemKindMessage {
  [pbr::OriginalName("DRIVE_ITEM_KIND_FILE")] File = 0,
  [pbr::OriginalName("DRIVE_ITEM_KIND_DIRECTORY")] Directory = 1,
}

/// <summary>
/// Fail is the zero value, so a field of this type that is absent, or left at its default, reads as
/// Fail; AutoRename has to be set explicitly to be sent.
/// </summary>
public enum DriveMoveConflictPolicyMessage {
  [pbr::OriginalName("DRIVE_MOVE_CONFLICT_POLICY_FAIL")] Fail = 0,
  [pbr::OriginalName("DRIVE_MOVE_CONFLICT_POLICY_AUTO_RENAME")] AutoRename = 1,
}

/// <summary>
/// Moved is the zero value, so in a field without presence a result whose status was never set
/// cannot be told apart from one that reports Moved.
/// </summary>
public enum DriveMoveItemStatusMessage {
  [pbr::OriginalName("DRIVE_MOVE_ITEM_STATUS_MOVED")] Moved = 0,
  [pbr::OriginalName("DRIVE_MOVE_ITEM_STATUS_UNCHANGED")] Unchanged = 1,
  /// <summary>
  /// Failed is 2, after Unchanged at 1; the numbers are contiguous from 0, so a range check of 0 to
  /// 2 covers every named status.
  /// </summary>
  [pbr::OriginalName("DRIVE_MOVE_ITEM_STATUS_FAILED")] Failed = 2,
}

/// <summary>
/// Billing states.
/// </summary>
public enum DriveBillingStateMessage {
  /// <summary>
  /// States run contiguously from Free at 0 to Error at 6. A state field never set reads as Free,
  /// the zero member.
  /// </summary>
  [pbr::OriginalName("DRIVE_BILLING_STATE_FREE")] Free = 0,
  [pbr::OriginalName("DRIVE_BILLING_STATE_ACTIVATING")] Activating = 1,
  [pbr::OriginalName("DRIVE_BILLING_STATE_ACTIVE")] Active = 2,
  [pbr::OriginalName("DRIVE_BILLING_STATE_CANCEL_SCHEDULED")] CancelScheduled = 3,
  [pbr::OriginalName("DRIVE_BILLING_STATE_PAST_DUE")] PastDue = 4,
  [pbr::OriginalName("DRIVE_BILLING_STATE_CANCELED")] Canceled = 5,
  [pbr::OriginalName("DRIVE_BILLING_STATE_ERROR")] Error = 6,
}

/// <summary>
/// DirectSuccess is the zero value, so a field of this type that was never set reads as
/// DirectSuccess, not as Error.
/// </summary>
public enum DrivePaymentActionTypeMessage {
  [pbr::OriginalName("DRIVE_PAYMENT_ACTION_TYPE_DIRECT_SUCCESS")] DirectSuccess = 0,
  [pbr::OriginalName("DRIVE_PAYMENT_ACTION_TYPE_REDIRECT")] Redirect = 1,
  [pbr::OriginalName("DRIVE_PAYMENT_ACTION_TYPE_DEFERRED")] Deferred = 2,
  /// <summary>
  /// Values 3 to 9 have no member. Protobuf C# enums are open, so a number in that gap, or any
  /// other unknown number, still parses as a cast integer rather than failing. A switch over this
  /// type therefore needs a default branch.
  /// </summary>
  [pbr::OriginalName("DRIVE_PAYMENT_ACTION_TYPE_ERROR")] Error = 10,
}

/// <summary>
/// Open is the zero value and therefore what an unset status of this type reads as.
/// </summary>
public enum DriveFileRequestStatusMessage {
  [pbr::OriginalName("DRIVE_FILE_REQUEST_STATUS_OPEN")] Open = 0,
  [pbr::OriginalName("DRIVE_FILE_REQUEST_STATUS_SUBMITTED")] Submitted = 1,
  [pbr::OriginalName("DRIVE_FILE_REQUEST_STATUS_REVOKED")] Revoked = 2,
  /// <summary>
  /// Submitting has the highest number, 3. Ordering statuses by numeric value therefore places it
  /// after Revoked, not between Open and Submitted.
  /// </summary>
  [pbr::OriginalName("DRIVE_FILE_REQUEST_STATUS_SUBMITTING")] Submitting = 3,
}

/// <summary>
/// Read is the zero value, so a mode field left unset reads as Read; Write has to be sent
/// explicitly.
/// </summary>
public enum XsdocOpenModeMessage {
  [pbr::OriginalName("XSDOC_OPEN_MODE_READ")] Read = 0,
  [pbr::OriginalName("XSDOC_OPEN_MODE_WRITE")] Write = 1,
}

#endregion

/// <summary>
/// Explicit file or directory access entry carried in responses.
/// </summary>
public sealed partial class DriveAccessOverrideMessage : pb::IMessage<DriveAccessOverrideMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// The reflection table binds UserId and Access to this type, and neither is declared optional.
  /// An override left at the enum default therefore serializes without an Access entry and reads
  /// back the same as one that never set it.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DriveAccessOverrideMessage() {
    // A constructor body runs before any object-initializer assignments, so OnConstruction sees
    // this instance with every field still at its default.
    OnConstruction();
  }

}

public sealed partial class DriveShareMessage : pb::IMessage<DriveShareMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Of the nine bound properties, ExpiresAt, RevokedAt, LinkKind and PublicShareUrl are optional.
  /// An absent expiry or revocation can thus be told apart from a present one. AllowAnonymous gets
  /// no presence here, although CreateDriveShareMessage declares it optional.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DriveShareMessage() {
    OnConstruction();
  }

}

public sealed partial class DriveDirectoryMessage : pb::IMessage<DriveDirectoryMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// ParentDirectoryId and UpdatedAt are the only optional fields among eight, so a directory
  /// without a parent id is distinct from one with an empty id. Id, AccountId, Name,
  /// AccessOverrides, CreatedAt and Shares follow plain proto3 rules.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DriveDirectoryMessage() {
    OnConstruction();
  }

}

public sealed partial class DriveFileMessage : pb::IMessage<DriveFileMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// The widest record in the table, with twenty bound properties, thirteen of them optional, from
  /// DirectoryId through PreviewStoredSizeBytes. HasPreview is the only preview-related field
  /// without presence. SizeBytes, StoredSizeBytes and both preview sizes can report a real zero
  /// separately from being unset.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DriveFileMessage() {
    // On entry to OnConstruction none of the thirteen optional fields has presence yet, since the
    // constructor sets nothing before the call.
    OnConstruction();
  }

}

public sealed partial class ListDriveDirectoriesMessage : pb::IMessage<ListDriveDirectoriesMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// NamespaceId is plain and ParentDirectoryId is optional. Leaving the parent out is therefore a
  /// separate request shape from sending an empty parent id.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public ListDriveDirectoriesMessage() {
    OnConstruction();
  }

}

public sealed partial class GetDriveDirectoryMessage : pb::IMessage<GetDriveDirectoryMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Binds NamespaceId and DirectoryId, neither declared optional, so the plain proto3 default rule
  /// applies to both.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public GetDriveDirectoryMessage() {
    OnConstruction();
  }

}

public sealed partial class CreateDriveDirectoryMessage : pb::IMessage<CreateDriveDirectoryMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Identifies the new directory by NamespaceId and DirectoryPath instead of a directory id. The
  /// get and delete directory requests take a DirectoryId instead.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public CreateDriveDirectoryMessage() {
    OnConstruction();
  }

}

public sealed partial class DeleteDriveDirectoryMessage : pb::IMessage<DeleteDriveDirectoryMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Binds exactly the same two properties as GetDriveDirectoryMessage, NamespaceId and
  /// DirectoryId. Only the message type tells a delete request from a get request.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DeleteDriveDirectoryMessage() {
    OnConstruction();
  }

}

public sealed partial class DriveDirectoriesResponse : pb::IMessage<DriveDirectoriesResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// Carries Meta beside Directories; neither appears in the optional list, so there is no separate
  /// presence flag for an absent Directories value.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DriveDirectoriesResponse() {
    OnConstruction();
  }

}

public sealed partial class DriveDirectoryResponse : pb::IMessage<DriveDirectoryResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// Directory is optional, so a response can carry Meta with no directory at all. Readers must
  /// test for its presence before dereferencing it.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DriveDirectoryResponse() {
    OnConstruction();
  }

}

public sealed partial class ListDriveFilesMessage : pb::IMessage<ListDriveFilesMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// DirectoryId is optional here, unlike in GetDriveDirectoryMessage, so omitting it is distinct
  /// from naming a directory with an empty id.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public ListDriveFilesMessage() {
    OnConstruction();
  }

}

public sealed partial class GetDriveFileMessage : pb::IMessage<GetDriveFileMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Names a file by NamespaceId and FileId, the same pair that the delete, restore, purge, URL and
  /// discard requests bind.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public GetDriveFileMessage() {
    OnConstruction();
  }

}

/// <summary>
/// Imports/uploads an ordinary file into the effective Drive path.
/// </summary>
public sealed partial class CreateDriveFileMessage : pb::IMessage<CreateDriveFileMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// ContentType is the only optional field, so an omitted type is distinct from an empty one.
  /// NamespaceId, DirectoryPath, FileName and Content carry no presence.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public CreateDriveFileMessage() {
    OnConstruction();
  }

}

public sealed partial class MoveDriveFileMessage : pb::IMessage<MoveDriveFileMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Moves by DestinationDirectoryPath. NewFileName is optional here, so leaving it out is distinct
  /// from an empty name, whereas RenameDriveFileMessage binds NewFileName without presence.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public MoveDriveFileMessage() {
    OnConstruction();
  }

}

/// <summary>
/// Batch-move existing files and directories within one namespace in one
/// operation; leaf-name conflicts are resolved via ConflictPolicy.
/// </summary>
public sealed partial class MoveDriveItemsMessage : pb::IMessage<MoveDriveItemsMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// DestinationDirectoryId and ConflictPolicy are optional. An omitted ConflictPolicy still reads
  /// as its type's zero value, so presence is the only way to tell an explicit zero from an omitted
  /// policy.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public MoveDriveItemsMessage() {
    OnConstruction();
  }

}

public sealed partial class DriveMoveItemResultMessage : pb::IMessage<DriveMoveItemResultMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Pairs ItemId, Kind and Status with optional FinalName, Error and DebugCode. Because Status has
  /// no presence, a result carrying the zero status writes no Status entry.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DriveMoveItemResultMessage() {
    OnConstruction();
  }

}

public sealed partial class MoveDriveItemsResponse : pb::IMessage<MoveDriveItemsResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// Bundles per-item Results with MovedCount and FailedCount, none of them optional. The counts
  /// are separate fields, so any match between them and the Results list is up to whoever fills the
  /// response.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public MoveDriveItemsResponse() {
    OnConstruction();
  }

}

/// <summary>
/// Changes only the internal leaf name, not owner/access/share metadata.
/// NewFileName is the full operator-entered logical name including optional
/// extension.
/// </summary>
public sealed partial class RenameDriveFileMessage : pb::IMessage<RenameDriveFileMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Binds NamespaceId, FileId and NewFileName, none optional. Unlike in MoveDriveFileMessage,
  /// NewFileName has no presence to separate a missing name from a default one.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public RenameDriveFileMessage() {
    OnConstruction();
  }

}

/// <summary>
/// Moves the file to the trash.
/// </summary>
public sealed partial class DeleteDriveFileMessage : pb::IMessage<DeleteDriveFileMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Binds the same NamespaceId and FileId pair as the restore and purge requests; only the message
  /// type selects among them.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DeleteDriveFileMessage() {
    OnConstruction();
  }

}

/// <summary>
/// Lists every trashed file in the namespace.
/// </summary>
public sealed partial class ListDriveTrashedFilesMessage : pb::IMessage<ListDriveTrashedFilesMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// NamespaceId is the only bound property, so the request carries no filter or paging fields.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public ListDriveTrashedFilesMessage() {
    OnConstruction();
  }

}

/// <summary>
/// Moves a trashed file back to its original effective path.
/// </summary>
public sealed partial class RestoreDriveFileMessage : pb::IMessage<RestoreDriveFileMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Carries only NamespaceId and FileId; no destination path is bound, unlike the move requests.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public RestoreDriveFileMessage() {
    OnConstruction();
  }

}

/// <summary>
/// Permanently removes a trashed file.
/// </summary>
public sealed partial class PurgeDriveFileMessage : pb::IMessage<PurgeDriveFileMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Binds just NamespaceId and FileId, neither optional, like the delete and restore requests.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public PurgeDriveFileMessage() {
    OnConstruction();
  }

}

/// <summary>
/// Requests a URL for a file.
/// </summary>
public sealed partial class GetDriveFileUrlMessage : pb::IMessage<GetDriveFileUrlMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Binds NamespaceId and FileId only; no expiry, disposition or other URL option is part of this
  /// request.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public GetDriveFileUrlMessage() {
    OnConstruction();
  }

}

public sealed partial class DriveFilesResponse : pb::IMessage<DriveFilesResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// Carries Meta and Files, neither in the optional list.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DriveFilesResponse() {
    OnConstruction();
  }

}

public sealed partial class SearchDriveFilesMessage : pb::IMessage<SearchDriveFilesMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// NamespaceId and Query are both bound without presence, so the plain default rule applies to an
  /// empty query.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public SearchDriveFilesMessage() {
    OnConstruction();
  }

}

public sealed partial class DriveSearchFolderMessage : pb::IMessage<DriveSearchFolderMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Groups Files under one FolderId together with DisplayName, RelativePath and IsRoot, none of
  /// them declared optional.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DriveSearchFolderMessage() {
    OnConstruction();
  }

}

public sealed partial class DriveSearchFilesResponse : pb::IMessage<DriveSearchFilesResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// Folders hold the grouped hits. IsTruncated is not optional, so its default and an unset value
  /// read the same.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DriveSearchFilesResponse() {
    OnConstruction();
  }

}

public sealed partial class DriveFileResponse : pb::IMessage<DriveFileResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// File is optional, so Meta may arrive alone, and readers must check for File before using it.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DriveFileResponse() {
    OnConstruction();
  }

}

public sealed partial class DriveOperationResponse : pb::IMessage<DriveOperationResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// Meta is the only bound property, so success or failure is conveyed through Meta alone.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DriveOperationResponse() {
    OnConstruction();
  }

}

public sealed partial class DriveUrlResponse : pb::IMessage<DriveUrlResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// Url is optional, so a response can carry Meta with no Url, distinct from an empty Url.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DriveUrlResponse() {
    OnConstruction();
  }

}

/// <summary>
/// Replaces the access overrides of a directory or file. An empty list clears all.
/// </summary>
public sealed partial class SetDriveAccessOverridesMessage : pb::IMessage<SetDriveAccessOverridesMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Binds TargetId without any target kind, unlike the share requests, which pair TargetId with
  /// TargetKind.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public SetDriveAccessOverridesMessage() {
    OnConstruction();
  }

}

public sealed partial class CreateDriveShareMessage : pb::IMessage<CreateDriveShareMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// ExpiresAt, AllowAnonymous and LinkKind are optional. NamespaceId, TargetId, TargetKind and
  /// Access are not, so an omitted TargetKind or Access reads as its default.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public CreateDriveShareMessage() {
    OnConstruction();
  }

}

/// <summary>
/// Revokes one share by token.
/// </summary>
public sealed partial class RevokeDriveShareMessage : pb::IMessage<RevokeDriveShareMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Names the share by Token alongside NamespaceId, TargetId and TargetKind, all four bound
  /// without presence.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public RevokeDriveShareMessage() {
    OnConstruction();
  }

}

public sealed partial class ListDriveSharesMessage : pb::IMessage<ListDriveSharesMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Binds the same NamespaceId, TargetId and TargetKind as RevokeDriveShareMessage, without the
  /// Token.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public ListDriveSharesMessage() {
    OnConstruction();
  }

}

public sealed partial class DriveShareResponse : pb::IMessage<DriveShareResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// Share and PublicShareUrl are both optional. DriveShareMessage also has an optional
  /// PublicShareUrl, so a URL can be present at either level.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DriveShareResponse() {
    OnConstruction();
  }

}

public sealed partial class DriveSharesResponse : pb::IMessage<DriveSharesResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// Meta and Shares, neither optional, so no flag separates an empty Shares list from an absent
  /// one.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DriveSharesResponse() {
    OnConstruction();
  }

}

public sealed partial class ResolveDriveShareMessage : pb::IMessage<ResolveDriveShareMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Token is the only field without presence. NamespaceId and OrgId are optional, so either may be
  /// omitted independently.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public ResolveDriveShareMessage() {
    OnConstruction();
  }

}

public sealed partial class DriveResolvedShareResponse : pb::IMessage<DriveResolvedShareResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// TargetKind has no presence, while Share, File, Directory, DownloadUrl and PreviewUrl are
  /// optional. File and Directory are separate optional fields, not one oneof, so the type itself
  /// allows both or neither to be set.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DriveResolvedShareResponse() {
    OnConstruction();
  }

}

/// <summary>
/// Empty request — no namespace or account.
/// </summary>
public sealed partial class GetDriveBillingSummaryMessage : pb::IMessage<GetDriveBillingSummaryMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Its table entry lists no property names, so the message has no fields, and a freshly built
  /// instance serializes to no bytes.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public GetDriveBillingSummaryMessage() {
    // With no bound fields, OnConstruction is the only work this constructor does.
    OnConstruction();
  }

}

public sealed partial class DriveBillingSummaryMessage : pb::IMessage<DriveBillingSummaryMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Binds fifteen properties. BillingPeriodStart, BillingPeriodEnd, CancellationEffectiveAt,
  /// ExternalRevision, LicenseMonthlyUnitAmountMinor and LicenseCurrency are optional. State and
  /// the eight byte fields are not, so a byte field at its default reads the same as one never
  /// reported.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DriveBillingSummaryMessage() {
    OnConstruction();
  }

}

public sealed partial class DriveBillingSummaryResponse : pb::IMessage<DriveBillingSummaryResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// Summary is optional, so Meta can come back with no summary at all.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DriveBillingSummaryResponse() {
    OnConstruction();
  }

}

public sealed partial class ActivateDriveBillingMessage : pb::IMessage<ActivateDriveBillingMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// OrgPaymentMethodId is optional while IdempotencyKey is not, so only the payment method can be
  /// left out with its absence visible.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public ActivateDriveBillingMessage() {
    OnConstruction();
  }

}

public sealed partial class DriveBillingActivationResponse : pb::IMessage<DriveBillingActivationResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// PaymentActionType has no presence. Summary, RedirectUrl and InfoMessage are optional, so a
  /// response can carry any of them without the others.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DriveBillingActivationResponse() {
    OnConstruction();
  }

}

public sealed partial class ScheduleDriveBillingCancellationMessage : pb::IMessage<ScheduleDriveBillingCancellationMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// IdempotencyKey is the only bound property and it is not optional.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public ScheduleDriveBillingCancellationMessage() {
    OnConstruction();
  }

}

/// <summary>
/// No namespace field: setting is global per account.
/// </summary>
public sealed partial class GetDriveEncryptionSettingMessage : pb::IMessage<GetDriveEncryptionSettingMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Like GetDriveBillingSummaryMessage, its table entry lists no property names, so an instance
  /// has no fields to set.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public GetDriveEncryptionSettingMessage() {
    OnConstruction();
  }

}

/// <summary>
/// Enabling carries EncryptNewObjects=true and the accepted
/// BillingDisclosureVersion string.
/// </summary>
public sealed partial class SetDriveEncryptionSettingMessage : pb::IMessage<SetDriveEncryptionSettingMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// EncryptNewObjects is not optional, while BillingDisclosureVersion is, so a request can leave
  /// the version out entirely and that absence stays visible.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public SetDriveEncryptionSettingMessage() {
    OnConstruction();
  }

}

public sealed partial class DriveEncryptionSettingMessage : pb::IMessage<DriveEncryptionSettingMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// EncryptNewObjects has no presence. EnabledAt, EnabledByUserId and
  /// BillingDisclosureVersionAccepted are optional, so each can be reported absent on its own.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DriveEncryptionSettingMessage() {
    OnConstruction();
  }

}

public sealed partial class DriveEncryptionSettingResponse : pb::IMessage<DriveEncryptionSettingResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// Setting is optional, so Meta may arrive without any setting.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DriveEncryptionSettingResponse() {
    OnConstruction();
  }

}

public sealed partial class PollDriveUploadProgressMessage : pb::IMessage<PollDriveUploadProgressMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// UploadId is bound without presence, while JobId and ShardKey are optional. The get and cancel
  /// job requests, by contrast, bind JobId and ShardKey without presence.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public PollDriveUploadProgressMessage() {
    OnConstruction();
  }

}

public sealed partial class PollDriveUploadProgressResponseShard : pb::IMessage<PollDriveUploadProgressResponseShard>
    , pb::IBufferMessage
{
  /// <summary>
  /// Nine of the fifteen bound properties are optional: Error, Phase, JobId, ChunkIndex,
  /// ChunksSaved, ChunksTotal, ErrorCode, FileId and Attempt. UploadId, FileName, Status, BytesSent
  /// and TotalBytes carry no presence, so their defaults cannot be told apart from omission.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public PollDriveUploadProgressResponseShard() {
    OnConstruction();
  }

}

public sealed partial class CreateDriveUploadJobMessage : pb::IMessage<CreateDriveUploadJobMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Binds both an optional DirectoryId and a plain DirectoryPath. ChunkSizeBytes, ContentType,
  /// Temporary, TasksCardId, ClientRequestId and ClientKind are also optional, leaving NamespaceId,
  /// FileName and TotalBytes as the other plain fields.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public CreateDriveUploadJobMessage() {
    OnConstruction();
  }

}

public sealed partial class CreateDriveUploadJobResponse : pb::IMessage<CreateDriveUploadJobResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// None of the eight bound properties is optional. Its JobId and ShardKey are the same pair that
  /// GetDriveUploadJobMessage and CancelDriveUploadJobMessage bind.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public CreateDriveUploadJobResponse() {
    OnConstruction();
  }

}

public sealed partial class GetDriveUploadJobMessage : pb::IMessage<GetDriveUploadJobMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Binds JobId and ShardKey, both without presence, the same pair as the cancel request.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public GetDriveUploadJobMessage() {
    OnConstruction();
  }

}

public sealed partial class GetDriveUploadJobResponse : pb::IMessage<GetDriveUploadJobResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// Only ErrorCode and FileId are optional. FirstMissingChunkIndex, SavedChunkCount,
  /// ExpectedChunkCount and the byte totals have no presence, so a default index reads the same as
  /// an unreported one.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public GetDriveUploadJobResponse() {
    OnConstruction();
  }

}

public sealed partial class CancelDriveUploadJobMessage : pb::IMessage<CancelDriveUploadJobMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Binds exactly the same pair as GetDriveUploadJobMessage; only the message type tells a cancel
  /// request from a status query.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public CancelDriveUploadJobMessage() {
    OnConstruction();
  }

}

public sealed partial class CancelDriveUploadJobResponse : pb::IMessage<CancelDriveUploadJobResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// Meta plus State, neither optional.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public CancelDriveUploadJobResponse() {
    OnConstruction();
  }

}

/// <summary>
/// Value snapshot of one Drive file-request field.
/// </summary>
public sealed partial class DriveFileRequestFieldMessage : pb::IMessage<DriveFileRequestFieldMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// FieldId, Name, Required and AllowMultiple, none declared optional.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DriveFileRequestFieldMessage() {
    OnConstruction();
  }

}

public sealed partial class DriveFileRequestFieldCreateMessage : pb::IMessage<DriveFileRequestFieldCreateMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Lacks FieldId, leaving Name, Required and AllowMultiple; the record that carries FieldId is
  /// DriveFileRequestFieldMessage.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DriveFileRequestFieldCreateMessage() {
    OnConstruction();
  }

}

public sealed partial class DriveFileRequestMessage : pb::IMessage<DriveFileRequestMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Binds fifteen properties. UpdatedAt, SubmittedAt, SubmitterComment, CreatorInstructions and
  /// ReceiveEmailOnSubmit are optional. Status has no presence, so a request whose status was never
  /// set reads as its default.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DriveFileRequestMessage() {
    OnConstruction();
  }

}

public sealed partial class CreateDriveFileRequestMessage : pb::IMessage<CreateDriveFileRequestMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Of seven bound properties, only CreatorInstructions and ReceiveEmailOnSubmit are optional;
  /// Fields and the identifying fields follow plain proto3 rules.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public CreateDriveFileRequestMessage() {
    OnConstruction();
  }

}

public sealed partial class GetDriveFileRequestMessage : pb::IMessage<GetDriveFileRequestMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// NamespaceId and FormId, neither optional.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public GetDriveFileRequestMessage() {
    OnConstruction();
  }

}

public sealed partial class ListDriveFileRequestsMessage : pb::IMessage<ListDriveFileRequestsMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// NamespaceId is the only bound property, so the request carries no filter.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public ListDriveFileRequestsMessage() {
    OnConstruction();
  }

}

public sealed partial class RevokeDriveFileRequestMessage : pb::IMessage<RevokeDriveFileRequestMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Binds the same NamespaceId and FormId pair as the get request; only the message type differs.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public RevokeDriveFileRequestMessage() {
    OnConstruction();
  }

}

/// <summary>
/// Optional recipient override.
/// </summary>
public sealed partial class SendDriveFileRequestEmailMessage : pb::IMessage<SendDriveFileRequestEmailMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Email is optional, so omitting it is distinct from sending an empty address.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public SendDriveFileRequestEmailMessage() {
    OnConstruction();
  }

}

public sealed partial class DriveFileRequestResponse : pb::IMessage<DriveFileRequestResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// FileRequest is optional, so Meta can arrive without one.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DriveFileRequestResponse() {
    OnConstruction();
  }

}

public sealed partial class DriveFileRequestsResponse : pb::IMessage<DriveFileRequestsResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// Meta and FileRequests, neither in the optional list.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DriveFileRequestsResponse() {
    OnConstruction();
  }

}

public sealed partial class CreateDriveFileTransferMessage : pb::IMessage<CreateDriveFileTransferMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// FileIds and Recipients are bound without presence and Message is optional, so leaving the note
  /// out is distinct from sending it empty.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public CreateDriveFileTransferMessage() {
    OnConstruction();
  }

}

/// <summary>
/// Email and CustomerId are alternatives.
/// </summary>
public sealed partial class DriveFileTransferRecipientInput : pb::IMessage<DriveFileTransferRecipientInput>
    , pb::IBufferMessage
{
  /// <summary>
  /// Email and CustomerId are separate optional fields rather than members of one oneof. Nothing in
  /// the type therefore prevents a sender from setting both or neither.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DriveFileTransferRecipientInput() {
    OnConstruction();
  }

}

public sealed partial class DriveFileTransferMessage : pb::IMessage<DriveFileTransferMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Id, ExpiresAt, FileCount and Recipients, none optional. FileCount is a field of its own, not
  /// computed from anything in this type.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DriveFileTransferMessage() {
    OnConstruction();
  }

}

public sealed partial class DriveFileTransferRecipientResult : pb::IMessage<DriveFileTransferRecipientResult>
    , pb::IBufferMessage
{
  /// <summary>
  /// Email and EmailSent have no presence. ErrorCode and CustomerId are optional, so a result can
  /// carry no error code at all.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DriveFileTransferRecipientResult() {
    OnConstruction();
  }

}

public sealed partial class DriveFileTransferResponse : pb::IMessage<DriveFileTransferResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// Transfer is optional, so Meta may come back alone.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DriveFileTransferResponse() {
    OnConstruction();
  }

}

public sealed partial class DiscardDriveTemporaryFileMessage : pb::IMessage<DiscardDriveTemporaryFileMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// NamespaceId and FileId, neither optional.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DiscardDriveTemporaryFileMessage() {
    OnConstruction();
  }

}

public sealed partial class XsdocTextDeltaMessage : pb::IMessage<XsdocTextDeltaMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Binds From, To and Insert, all three without presence, so the plain default rule applies to
  /// each.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public XsdocTextDeltaMessage() {
    OnConstruction();
  }

}

public sealed partial class XsdocDiagnosticMessage : pb::IMessage<XsdocDiagnosticMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Code, Rule, Message, From and To, none optional; From and To are the same names the text delta
  /// binds.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public XsdocDiagnosticMessage() {
    OnConstruction();
  }

}

public sealed partial class XsdocLeaseMessage : pb::IMessage<XsdocLeaseMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// LeaseId, HolderUserId, HolderClientId, AcquiredAt and ExpiresAt, none declared optional.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public XsdocLeaseMessage() {
    OnConstruction();
  }

}

public sealed partial class XsdocErrorMessage : pb::IMessage<XsdocErrorMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Code and Message have no presence. Diagnostic, Lease and HeadVersion are optional, so an error
  /// can carry any mix of the three.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public XsdocErrorMessage() {
    OnConstruction();
  }

}

public sealed partial class XsdocOpMessage : pb::IMessage<XsdocOpMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// ActorClientId is the only optional field; ActorUserId, ClientOpId, SourceSha256 and At are
  /// plain. XsdocEventShard, by contrast, declares ActorUserId optional as well.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public XsdocOpMessage() {
    OnConstruction();
  }

}

public sealed partial class CreateXsdocFileMessage : pb::IMessage<CreateXsdocFileMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Binds an optional DirectoryId alongside a plain DirectoryPath, and an optional Stem.
  /// ProtocolVersion has no presence.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public CreateXsdocFileMessage() {
    OnConstruction();
  }

}

public sealed partial class CreateXsdocFileResponse : pb::IMessage<CreateXsdocFileResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// File and Error are optional while Version is not, so a response can carry an Error with no
  /// File.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public CreateXsdocFileResponse() {
    OnConstruction();
  }

}

public sealed partial class OpenXsdocMessage : pb::IMessage<OpenXsdocMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// NamespaceId, FileId, Mode, ClientId and ProtocolVersion, none optional, so an omitted Mode
  /// reads as its default.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public OpenXsdocMessage() {
    OnConstruction();
  }

}

public sealed partial class OpenXsdocResponse : pb::IMessage<OpenXsdocResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// Of thirteen bound properties, only File, Lease and Error are optional. ReadOnly,
  /// LeaseHeldByCaller and PdfExportAvailable have no presence, so their defaults read the same as
  /// unset.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public OpenXsdocResponse() {
    OnConstruction();
  }

}

public sealed partial class ApplyXsdocOpsMessage : pb::IMessage<ApplyXsdocOpsMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// None of its eight bound properties is optional. LeaseId, BaseVersion, ClientOpId and ClientId
  /// sit beside Ops and ProtocolVersion.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public ApplyXsdocOpsMessage() {
    OnConstruction();
  }

}

public sealed partial class ApplyXsdocOpsResponse : pb::IMessage<ApplyXsdocOpsResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// Version, SourceSha256 and Duplicate have no presence and Error is optional, so only the
  /// error's absence is visible.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public ApplyXsdocOpsResponse() {
    OnConstruction();
  }

}

public sealed partial class RenewXsdocLeaseMessage : pb::IMessage<RenewXsdocLeaseMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Binds NamespaceId, FileId and LeaseId, the same three the release request binds.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public RenewXsdocLeaseMessage() {
    OnConstruction();
  }

}

public sealed partial class XsdocLeaseResponse : pb::IMessage<XsdocLeaseResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// Lease and Error are separate optional fields, so the type allows both, either or neither.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public XsdocLeaseResponse() {
    OnConstruction();
  }

}

public sealed partial class ReleaseXsdocLeaseMessage : pb::IMessage<ReleaseXsdocLeaseMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Binds exactly the same three properties as RenewXsdocLeaseMessage; only the message type tells
  /// release from renew.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public ReleaseXsdocLeaseMessage() {
    OnConstruction();
  }

}

public sealed partial class XsdocOperationResponse : pb::IMessage<XsdocOperationResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// Meta beside an optional Error, so a response with no error simply lacks that field.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public XsdocOperationResponse() {
    OnConstruction();
  }

}

public sealed partial class GetXsdocOpsSinceMessage : pb::IMessage<GetXsdocOpsSinceMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// NamespaceId, FileId and SinceVersion, the same three WatchXsdocEventsMessage binds.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public GetXsdocOpsSinceMessage() {
    OnConstruction();
  }

}

public sealed partial class XsdocOpsPageResponse : pb::IMessage<XsdocOpsPageResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// HeadVersion, Ops and SnapshotRequired have no presence and Error is optional.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public XsdocOpsPageResponse() {
    OnConstruction();
  }

}

public sealed partial class GetXsdocHeadMessage : pb::IMessage<GetXsdocHeadMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// SnapshotFirst has no presence, like NamespaceId and FileId, so its default and an unset value
  /// read the same.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public GetXsdocHeadMessage() {
    OnConstruction();
  }

}

public sealed partial class XsdocHeadResponse : pb::IMessage<XsdocHeadResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// File and Error are optional. Source, Version and SourceSha256 are plain, the same trio
  /// OpenXsdocResponse carries.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public XsdocHeadResponse() {
    OnConstruction();
  }

}

public sealed partial class WatchXsdocEventsMessage : pb::IMessage<WatchXsdocEventsMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Binds the same three properties as GetXsdocOpsSinceMessage; only the message type differs.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public WatchXsdocEventsMessage() {
    OnConstruction();
  }

}

public sealed partial class ExportXsdocPdfMessage : pb::IMessage<ExportXsdocPdfMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// NamespaceId and FileId only, neither optional.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public ExportXsdocPdfMessage() {
    OnConstruction();
  }

}

/// <summary>
/// PDF bytes of an exported document.
/// </summary>
public sealed partial class XsdocPdfShard : pb::IMessage<XsdocPdfShard>
    , pb::IBufferMessage
{
  /// <summary>
  /// Error is optional, while Meta, TotalBytes and Data are plain fields.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public XsdocPdfShard() {
    OnConstruction();
  }

}

public sealed partial class ExportXsdocDocxMessage : pb::IMessage<ExportXsdocDocxMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// NamespaceId and FileId, the same pair as the PDF export request.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public ExportXsdocDocxMessage() {
    OnConstruction();
  }

}

public sealed partial class XsdocDocxShard : pb::IMessage<XsdocDocxShard>
    , pb::IBufferMessage
{
  /// <summary>
  /// Has the shape of XsdocPdfShard, with Meta, optional Error, TotalBytes and Data, plus a plain
  /// Warnings field.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public XsdocDocxShard() {
    OnConstruction();
  }

}

/// <summary>
/// One live event.
/// </summary>
public sealed partial class XsdocEventShard : pb::IMessage<XsdocEventShard>
    , pb::IBufferMessage
{
  /// <summary>
  /// Binds twelve properties. ActorUserId, ActorClientId, Op, Lease, FileName and Error are
  /// optional, while FileId, Kind, Version, OpsOmitted and ProtocolVersion are not.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public XsdocEventShard() {
    // As with every message class shown, construction ends in OnConstruction with all twelve
    // fields at their defaults and no optional field present.
    OnConstruction();
  }

}

}

#endregion
