#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto {

  /// <summary>Holder for reflection information generated from BillExchange.proto</summary>
  public static partial class BillExchangeReflection {

    #region Descriptor
    /// <summary>File descriptor for BillExchange.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Needs no null check. C# runs the static constructor before the first access to any static
      // member of the class, so the field is already filled when this getter returns. If that
      // constructor threw, every access here throws a TypeInitializationException instead of
      // returning null.
      get { return descriptor; }
    }
    /// <summary>
    /// Written only by the static constructor and never reassigned, so all callers see the same
    /// FileDescriptor instance for the life of the application domain. It is kept private so that
    /// the public property is the only way to read it, and that read forces the type to initialize
    /// first.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, in three steps: decode the bytes, build the descriptor, store it. Each dependency
    /// is read through its own Descriptor property in the array below. That read runs the
    /// dependency's static initializer first, so the wrapper, timestamp, Enums and Models
    /// descriptors all exist before this one is cross-linked against them. Any exception thrown
    /// here, for example from malformed Base64 or a schema that does not resolve, leaves the type
    /// unusable. Later reads of Descriptor then fail with a TypeInitializationException.
    /// </summary>
    static BillExchangeReflection() {
      // The string pieces are joined in order into a single Base64 text and decoded into the
      // serialized descriptor bytes that FromGeneratedCode expects. The pieces must stay unchanged
      // and in this exact order. A dropped, reordered or edited chunk makes the decode throw a
      // FormatException, or yields bytes whose message and field layout no longer matches the CLR
      // types listed below. The content must be changed only together with those type
      // registrations.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChJCaWxsRXhjaGFuZ2UucHJvdG8SCUNhc2hUcmFjaxoeZ29vZ2xlL3Byb3Rv",
            "YnVmL3dyYXBwZXJzLnByb3RvGh9nb29nbGUvcHJvdG9idWYvdGltZXN0YW1w",
            "LnByb3RvGgtFbnVtcy5wcm90bxoMTW9kZWxzLnByb3RvIqsCChxHZXRCaWxs",
            "c0J5UHJvZHVjdE5hbWVNZXNzYWdlEhMKC05hbWVzcGFjZUlkGAEgASgJEhIK",
            "ClNlYXJjaE5hbWUYAiABKAkSKwoHTWluRGF0ZRgDIAEoCzIaLmdvb2dsZS5w",
            "cm90b2J1Zi5UaW1lc3RhbXASKwoHTWF4RGF0ZRgEIAEoCzIaLmdvb2dsZS5w",
            "cm90b2J1Zi5UaW1lc3RhbXASMAoGU3RhdHVzGAUgASgLMhsuZ29vZ2xlLnBy",
            "b3RvYnVmLkludDMyVmFsdWVIAIgBARI4Cg5DaGVja291dE1ldGhvZBgGIAEo",
            "CzIbLmdvb2dsZS5wcm90b2J1Zi5JbnQzMlZhbHVlSAGIAQFCCQoHX1N0YXR1",
            "c0IRCg9fQ2hlY2tvdXRNZXRob2QieQodR2V0QmlsbHNCeVByb2R1Y3ROYW1l",
            "UmVzcG9uc2USJwoETWV0YRgBIAEoCzIZLkNhc2hUcmFjay5DdFJlc3BvbnNl",
            "TWV0YRIvCgVCaWxscxgCIAMoCzIgLkNhc2hUcmFjay5DdXN0b21lckJpbGxM",
            "aXRlQ2xhc3MiugEKF0dldEJpbGxzRnJvbVVzZXJNZXNzYWdlEjAKB01pbkRh",
            "dGUYASABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wSACIAQESMAoH",
            "TWF4RGF0ZRgCIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXBIAYgB",
            "ARIOCgZVc2VySWQYAyABKAkSEwoLTmFtZXNwYWNlSWQYBCABKAlCCgoIX01p",
            "bkRhdGVCCgoIX01heERhdGUieAoYR2V0QmlsbHNGcm9tVXNlclJlc3BvbnNl",
            "EicKBE1ldGEYASABKAsyGS5DYXNoVHJhY2suQ3RSZXNwb25zZU1ldGESMwoJ",
            "QmlsbExpdGVzGAIgAygLMiAuQ2FzaFRyYWNrLkN1c3RvbWVyQmlsbExpdGVD",
            "bGFzcyJZChZHZW5lcmF0ZUJpbGxQZGZNZXNzYWdlEg4KBkJpbGxJZBgBIAEo",
            "CRIvCgZGb3JtYXQYAiABKA4yHy5DYXNoVHJhY2suQmlsbFBkZkZvcm1hdFJl",
            "cXVlc3QijQEKF0dlbmVyYXRlQmlsbFBkZlJlc3BvbnNlEicKBE1ldGEYASAB",
            "KAsyGS5DYXNoVHJhY2suQ3RSZXNwb25zZU1ldGESNwoNRG9jdW1lbnRCeXRl",
            "cxgCIAEoCzIbLmdvb2dsZS5wcm90b2J1Zi5CeXRlc1ZhbHVlSACIAQFCEAoO",
            "X0RvY3VtZW50Qnl0ZXMiZAobR2VuZXJhdGVEdW1teUJpbGxQZGZNZXNzYWdl",
            "Ei8KBkZvcm1hdBgBIAEoDjIfLkNhc2hUcmFjay5CaWxsUGRmRm9ybWF0UmVx",
            "dWVzdBIUCgxKc29uVGVtcGxhdGUYAiABKAkikgEKHEdlbmVyYXRlRHVtbXlC",
            "aWxsUGRmUmVzcG9uc2USJwoETWV0YRgBIAEoCzIZLkNhc2hUcmFjay5DdFJl",
            "c3BvbnNlTWV0YRI3Cg1Eb2N1bWVudEJ5dGVzGAIgASgLMhsuZ29vZ2xlLnBy",
            "b3RvYnVmLkJ5dGVzVmFsdWVIAIgBAUIQCg5fRG9jdW1lbnRCeXRlcyJGChxT",
            "ZXRCaWxsQ2hlY2tvdXRNZXRob2RNZXNzYWdlEg4KBkJpbGxJZBgBIAEoCRIW",
            "Cg5DaGVja291dE1ldGhvZBgCIAEoBSJICh1TZXRCaWxsQ2hlY2tvdXRNZXRo",
            "b2RSZXNwb25zZRInCgRNZXRhGAEgASgLMhkuQ2FzaFRyYWNrLkN0UmVzcG9u",
            "c2VNZXRhIkcKH0FkZENhcnRQcm9kdWN0VmlhQmFyY29kZU1lc3NhZ2USEwoL",
            "TmFtZXNwYWNlSWQYASABKAkSDwoHQmFyY29kZRgCIAEoCSJLCiBBZGRDYXJ0",
            "UHJvZHVjdFZpYUJhcmNvZGVSZXNwb25zZRInCgRNZXRhGAEgASgLMhkuQ2Fz",
            "aFRyYWNrLkN0UmVzcG9uc2VNZXRhIkAKF1BvbGxOZXdDYXJ0SXRlbXNNZXNz",
            "YWdlEhMKC05hbWVzcGFjZUlkGAEgASgJEhAKCENsaWVudElkGAIgASgJIr0B",
            "ChRQb2xsTmV3Q2FydEl0ZW1zUGFydBInCgRNZXRhGAEgASgLMhkuQ2FzaFRy",
            "YWNrLkN0UmVzcG9uc2VNZXRhEjUKB1Byb2R1Y3QYAiABKAsyHy5DYXNoVHJh",
            "Y2suU2hvcFByb2R1Y3RMaXRlQ2xhc3NIAIgBARIvCgVDb3VudBgDIAEoCzIb",
            "Lmdvb2dsZS5wcm90b2J1Zi5JbnQzMlZhbHVlSAGIAQFCCgoIX1Byb2R1Y3RC",
            "CAoGX0NvdW50IiwKFUdldExhdGVzdEJpbGxzTWVzc2FnZRITCgtOYW1lc3Bh",
            "Y2VJZBgBIAEoCSJyChZHZXRMYXRlc3RCaWxsc1Jlc3BvbnNlEicKBE1ldGEY",
            "ASABKAsyGS5DYXNoVHJhY2suQ3RSZXNwb25zZU1ldGESLwoFQmlsbHMYAiAD",
            "KAsyIC5DYXNoVHJhY2suQ3VzdG9tZXJCaWxsTGl0ZUNsYXNzIoUBChtTZXRC",
            "aWxsUGF5bWVudFN0YXR1c01lc3NhZ2USCgoCSWQYASABKAkSDgoGU3RhdHVz",
            "GAIgASgFEjgKDVBheW1lbnRNZXRob2QYAyABKAsyHC5nb29nbGUucHJvdG9i",
            "dWYuU3RyaW5nVmFsdWVIAIgBAUIQCg5fUGF5bWVudE1ldGhvZCKBAQocU2V0",
            "QmlsbFBheW1lbnRTdGF0dXNSZXNwb25zZRInCgRNZXRhGAEgASgLMhkuQ2Fz",
            "aFRyYWNrLkN0UmVzcG9uc2VNZXRhEi8KBEJpbGwYAiABKAsyHC5DYXNoVHJh",
            "Y2suQ3VzdG9tZXJCaWxsQ2xhc3NIAIgBAUIHCgVfQmlsbCLIAQoQRW1haWxC",
            "aWxsTWVzc2FnZRIOCgZCaWxsSWQYASABKAkSDQoFRW1haWwYAiABKAkSNQoK",
            "VGVtcGxhdGVJZBgDIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1",
            "ZUgAiAEBEjoKEE92ZXJyaWRlTGFuZ3VhZ2UYBCABKAsyGy5nb29nbGUucHJv",
            "dG9idWYuSW50MzJWYWx1ZUgBiAEBQg0KC19UZW1wbGF0ZUlkQhMKEV9PdmVy",
            "cmlkZUxhbmd1YWdlIjwKEUVtYWlsQmlsbFJlc3BvbnNlEicKBE1ldGEYASAB",
            "KAsyGS5DYXNoVHJhY2suQ3RSZXNwb25zZU1ldGEiEAoOU21zQmlsbE1lc3Nh",
            "Z2UiOgoPU21zQmlsbFJlc3BvbnNlEicKBE1ldGEYASABKAsyGS5DYXNoVHJh",
            "Y2suQ3RSZXNwb25zZU1ldGEiHAoOR2V0QmlsbE1lc3NhZ2USCgoCSWQYASAB",
            "KAkidAoPR2V0QmlsbFJlc3BvbnNlEicKBE1ldGEYASABKAsyGS5DYXNoVHJh",
            "Y2suQ3RSZXNwb25zZU1ldGESLwoEQmlsbBgCIAEoCzIcLkNhc2hUcmFjay5D",
            "dXN0b21lckJpbGxDbGFzc0gAiAEBQgcKBV9CaWxsIi0KF0dldEN1c3RvbWVy",
            "QmlsbHNNZXNzYWdlEhIKCkN1c3RvbWVySWQYASABKAkieAoYR2V0Q3VzdG9t",
            "ZXJCaWxsc1Jlc3BvbnNlEicKBE1ldGEYASABKAsyGS5DYXNoVHJhY2suQ3RS",
            "ZXNwb25zZU1ldGESMwoJTGl0ZUJpbGxzGAIgAygLMiAuQ2FzaFRyYWNrLkN1",
            "c3RvbWVyQmlsbExpdGVDbGFzcyK2AQoSR2V0QWxsQmlsbHNNZXNzYWdlEisK",
            "B01pbkRhdGUYASABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wEisK",
            "B01heERhdGUYAiABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wEjYK",
            "C1NlYXJjaFRlcm1zGAMgASgLMhwuZ29vZ2xlLnByb3RvYnVmLlN0cmluZ1Zh",
            "bHVlSACIAQFCDgoMX1NlYXJjaFRlcm1zIm8KE0dldEFsbEJpbGxzUmVzcG9u",
            "c2USJwoETWV0YRgBIAEoCzIZLkNhc2hUcmFjay5DdFJlc3BvbnNlTWV0YRIv",
            "CgVCaWxscxgCIAMoCzIgLkNhc2hUcmFjay5DdXN0b21lckJpbGxMaXRlQ2xh",
            "c3MipQIKD0dldEJpbGxzTWVzc2FnZRIrCgdNaW5EYXRlGAEgASgLMhouZ29v",
            "Z2xlLnByb3RvYnVmLlRpbWVzdGFtcBIrCgdNYXhEYXRlGAIgASgLMhouZ29v",
            "Z2xlLnByb3RvYnVmLlRpbWVzdGFtcBI2CgtTZWFyY2hUZXJtcxgDIAEoCzIc",
            "Lmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZUgAiAEBEg4KBlN0YXR1cxgE",
            "IAEoBRITCgtOYW1lc3BhY2VJZBgFIAEoCRI4Cg5DaGVja291dE1ldGhvZBgG",
            "IAEoCzIbLmdvb2dsZS5wcm90b2J1Zi5JbnQzMlZhbHVlSAGIAQFCDgoMX1Nl",
            "YXJjaFRlcm1zQhEKD19DaGVja291dE1ldGhvZCKGAQoVR2V0QmlsbHNSZXNw",
            "b25zZVNoYXJkEicKBE1ldGEYASABKAsyGS5DYXNoVHJhY2suQ3RSZXNwb25z",
            "ZU1ldGESNwoIQmlsbExpdGUYAiABKAsyIC5DYXNoVHJhY2suQ3VzdG9tZXJC",
            "aWxsTGl0ZUNsYXNzSACIAQFCCwoJX0JpbGxMaXRlIkUKEUNyZWF0ZUJpbGxN",
            "ZXNzYWdlEjAKCkJpbGxPYmplY3QYASABKAsyHC5DYXNoVHJhY2suQ3VzdG9t",
            "ZXJCaWxsQ2xhc3MilQEKEkNyZWF0ZUJpbGxSZXNwb25zZRInCgRNZXRhGAEg",
            "ASgLMhkuQ2FzaFRyYWNrLkN0UmVzcG9uc2VNZXRhEi8KBEJpbGwYAiABKAsy",
            "HC5DYXNoVHJhY2suQ3VzdG9tZXJCaWxsQ2xhc3NIAIgBARIcChRNYW51YWxD",
            "aGFyZ2VSZXF1aXJlZBgDIAEoCEIHCgVfQmlsbCI/ChFVcGRhdGVCaWxsTWVz",
            "c2FnZRIqCgRCaWxsGAEgASgLMhwuQ2FzaFRyYWNrLkN1c3RvbWVyQmlsbENs",
            "YXNzIncKElVwZGF0ZUJpbGxSZXNwb25zZRInCgRNZXRhGAEgASgLMhkuQ2Fz",
            "aFRyYWNrLkN0UmVzcG9uc2VNZXRhEi8KBEJpbGwYAiABKAsyHC5DYXNoVHJh",
            "Y2suQ3VzdG9tZXJCaWxsQ2xhc3NIAIgBAUIHCgVfQmlsbCIfChFEZWxldGVC",
            "aWxsTWVzc2FnZRIKCgJJZBgBIAEoCSI9ChJEZWxldGVCaWxsUmVzcG9uc2US",
            "JwoETWV0YRgBIAEoCzIZLkNhc2hUcmFjay5DdFJlc3BvbnNlTWV0YSL+AQod",
            "R2V0SW5jb21pbmdDcmVkaXROb3Rlc01lc3NhZ2USEwoLTmFtZXNwYWNlSWQY",
            "ASABKAkSOQoOQ3JlZGl0ZWRCaWxsSWQYAiABKAsyHC5nb29nbGUucHJvdG9i",
            "dWYuU3RyaW5nVmFsdWVIAIgBARIwCgdNaW5EYXRlGAMgASgLMhouZ29vZ2xl",
            "LnByb3RvYnVmLlRpbWVzdGFtcEgBiAEBEjAKB01heERhdGUYBCABKAsyGi5n",
            "b29nbGUucHJvdG9idWYuVGltZXN0YW1wSAKIAQFCEQoPX0NyZWRpdGVkQmls",
            "bElkQgoKCF9NaW5EYXRlQgoKCF9NYXhEYXRlIoIBCh5HZXRJbmNvbWluZ0Ny",
            "ZWRpdE5vdGVzUmVzcG9uc2USJwoETWV0YRgBIAEoCzIZLkNhc2hUcmFjay5D",
            "dFJlc3BvbnNlTWV0YRI3CgtDcmVkaXROb3RlcxgCIAMoCzIiLkNhc2hUcmFj",
            "ay5JbmNvbWluZ0NyZWRpdE5vdGVDbGFzcyIvCh1HZXRCaWxsTGlmZWN5Y2xl",
            "RXZlbnRzTWVzc2FnZRIOCgZCaWxsSWQYASABKAkipwEKG0FkZEJpbGxNYW51",
            "YWxQYXltZW50TWVzc2FnZRIOCgZCaWxsSWQYASABKAkSDgoGQW1vdW50GAIg",
            "ASgJEi4KCk9jY3VycmVkQXQYAyABKAsyGi5nb29nbGUucHJvdG9idWYuVGlt",
            "ZXN0YW1wEi8KBE5vdGUYBCABKAsyHC5nb29nbGUucHJvdG9idWYuU3RyaW5n",
            "VmFsdWVIAIgBAUIHCgVfTm90ZSJCCh9EZWxldGVCaWxsTGlmZWN5Y2xlRXZl",
            "bnRNZXNzYWdlEg4KBkJpbGxJZBgBIAEoCRIPCgdFdmVudElkGAIgASgJIt4D",
            "ChdCaWxsTGlmZWN5Y2xlRXZlbnRDbGFzcxIKCgJJZBgBIAEoCRIMCgRLaW5k",
            "GAIgASgFEhIKClNvdXJjZUtpbmQYAyABKAUSMQoGQW1vdW50GAQgASgLMhwu",
            "Z29vZ2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVlSACIAQESNQoKVmF0UGVyY2Vu",
            "dBgFIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZUgBiAEBEjcK",
            "DEN1cnJlbmN5Q29kZRgGIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdW",
            "YWx1ZUgCiAEBEi4KCk9jY3VycmVkQXQYByABKAsyGi5nb29nbGUucHJvdG9i",
            "dWYuVGltZXN0YW1wEhQKDE1ldGFkYXRhSnNvbhgIIAEoCRJJCh5NYW5hZ2Vk",
            "UHJvdmlkZXJJbmZvcm1hdGlvbkpzb24YCSABKAsyHC5nb29nbGUucHJvdG9i",
            "dWYuU3RyaW5nVmFsdWVIA4gBARITCgtJc0RlbGV0YWJsZRgKIAEoCEIJCgdf",
            "QW1vdW50Qg0KC19WYXRQZXJjZW50Qg8KDV9DdXJyZW5jeUNvZGVCIQofX01h",
            "bmFnZWRQcm92aWRlckluZm9ybWF0aW9uSnNvbiKcAgobQmlsbExpZmVjeWNs",
            "ZUV2ZW50c1Jlc3BvbnNlEicKBE1ldGEYASABKAsyGS5DYXNoVHJhY2suQ3RS",
            "ZXNwb25zZU1ldGESMgoGRXZlbnRzGAIgAygLMiIuQ2FzaFRyYWNrLkJpbGxM",
            "aWZlY3ljbGVFdmVudENsYXNzEhEKCVRvdGFsUGFpZBgDIAEoCRIUCgxSZW1h",
            "aW5pbmdEdWUYBCABKAkSFQoNTGVkZ2VyUGFpZFN1bRgFIAEoCRI3CgxDdXJy",
            "ZW5jeUNvZGUYBiABKAsyHC5nb29nbGUucHJvdG9idWYuU3RyaW5nVmFsdWVI",
            "AIgBARIWCg5TZXR0bGVtZW50S2luZBgHIAEoBUIPCg1fQ3VycmVuY3lDb2Rl",
            "KigKFEJpbGxQZGZGb3JtYXRSZXF1ZXN0EgcKA1BERhAAEgcKA0lNRxABMrIQ",
            "CgxCaWxsRXhjaGFuZ2USQwoKR2V0QmlsbFJwYxIZLkNhc2hUcmFjay5HZXRC",
            "aWxsTWVzc2FnZRoaLkNhc2hUcmFjay5HZXRCaWxsUmVzcG9uc2USUAoOR2V0",
            "QmlsbHNTdHJlYW0SGi5DYXNoVHJhY2suR2V0QmlsbHNNZXNzYWdlGiAuQ2Fz",
            "aFRyYWNrLkdldEJpbGxzUmVzcG9uc2VTaGFyZDABEkwKC0dldEFsbEJpbGxz",
            "Eh0uQ2FzaFRyYWNrLkdldEFsbEJpbGxzTWVzc2FnZRoeLkNhc2hUcmFjay5H",
            "ZXRBbGxCaWxsc1Jlc3BvbnNlEkwKDUNyZWF0ZUJpbGxScGMSHC5DYXNoVHJh",
            "Y2suQ3JlYXRlQmlsbE1lc3NhZ2UaHS5DYXNoVHJhY2suQ3JlYXRlQmlsbFJl",
            "c3BvbnNlEl4KE0dldEN1c3RvbWVyQmlsbHNScGMSIi5DYXNoVHJhY2suR2V0",
            "Q3VzdG9tZXJCaWxsc01lc3NhZ2UaIy5DYXNoVHJhY2suR2V0Q3VzdG9tZXJC",
            "aWxsc1Jlc3BvbnNlEkwKDVVwZGF0ZUJpbGxScGMSHC5DYXNoVHJhY2suVXBk",
            "YXRlQmlsbE1lc3NhZ2UaHS5DYXNoVHJhY2suVXBkYXRlQmlsbFJlc3BvbnNl",
            "EkkKDEVtYWlsQmlsbFJwYxIbLkNhc2hUcmFjay5FbWFpbEJpbGxNZXNzYWdl",
            "GhwuQ2FzaFRyYWNrLkVtYWlsQmlsbFJlc3BvbnNlEkMKClNtc0JpbGxScGMS",
            "GS5DYXNoVHJhY2suU21zQmlsbE1lc3NhZ2UaGi5DYXNoVHJhY2suU21zQmls",
            "bFJlc3BvbnNlEkwKDURlbGV0ZUJpbGxScGMSHC5DYXNoVHJhY2suRGVsZXRl",
            "QmlsbE1lc3NhZ2UaHS5DYXNoVHJhY2suRGVsZXRlQmlsbFJlc3BvbnNlEmoK",
            "F1NldEJpbGxQYXltZW50U3RhdHVzUnBjEiYuQ2FzaFRyYWNrLlNldEJpbGxQ",
            "YXltZW50U3RhdHVzTWVzc2FnZRonLkNhc2hUcmFjay5TZXRCaWxsUGF5bWVu",
            "dFN0YXR1c1Jlc3BvbnNlEm0KGFNldEJpbGxDaGVja291dE1ldGhvZFJwYxIn",
            "LkNhc2hUcmFjay5TZXRCaWxsQ2hlY2tvdXRNZXRob2RNZXNzYWdlGiguQ2Fz",
            "aFRyYWNrLlNldEJpbGxDaGVja291dE1ldGhvZFJlc3BvbnNlElgKEUdldExh",
            "dGVzdEJpbGxzUnBjEiAuQ2FzaFRyYWNrLkdldExhdGVzdEJpbGxzTWVzc2Fn",
            "ZRohLkNhc2hUcmFjay5HZXRMYXRlc3RCaWxsc1Jlc3BvbnNlEnYKG0FkZENh",
            "cnRQcm9kdWN0VmlhQmFyY29kZVJwYxIqLkNhc2hUcmFjay5BZGRDYXJ0UHJv",
            "ZHVjdFZpYUJhcmNvZGVNZXNzYWdlGisuQ2FzaFRyYWNrLkFkZENhcnRQcm9k",
            "dWN0VmlhQmFyY29kZVJlc3BvbnNlEl8KFlBvbGxOZXdDYXJkSXRlbXNTdHJl",
            "YW0SIi5DYXNoVHJhY2suUG9sbE5ld0NhcnRJdGVtc01lc3NhZ2UaHy5DYXNo",
            "VHJhY2suUG9sbE5ld0NhcnRJdGVtc1BhcnQwARJbChJHZW5lcmF0ZUJpbGxQ",
            "ZGZScGMSIS5DYXNoVHJhY2suR2VuZXJhdGVCaWxsUGRmTWVzc2FnZRoiLkNh",
            "c2hUcmFjay5HZW5lcmF0ZUJpbGxQZGZSZXNwb25zZRJqChdHZW5lcmF0ZUR1",
            "bW15QmlsbFBkZlJwYxImLkNhc2hUcmFjay5HZW5lcmF0ZUR1bW15QmlsbFBk",
            "Zk1lc3NhZ2UaJy5DYXNoVHJhY2suR2VuZXJhdGVEdW1teUJpbGxQZGZSZXNw",
            "b25zZRJeChNHZXRCaWxsc0Zyb21Vc2VyUnBjEiIuQ2FzaFRyYWNrLkdldEJp",
            "bGxzRnJvbVVzZXJNZXNzYWdlGiMuQ2FzaFRyYWNrLkdldEJpbGxzRnJvbVVz",
            "ZXJSZXNwb25zZRJtChhHZXRCaWxsc0J5UHJvZHVjdE5hbWVScGMSJy5DYXNo",
            "VHJhY2suR2V0QmlsbHNCeVByb2R1Y3ROYW1lTWVzc2FnZRooLkNhc2hUcmFj",
            "ay5HZXRCaWxsc0J5UHJvZHVjdE5hbWVSZXNwb25zZRJwChlHZXRJbmNvbWlu",
            "Z0NyZWRpdE5vdGVzUnBjEiguQ2FzaFRyYWNrLkdldEluY29taW5nQ3JlZGl0",
            "Tm90ZXNNZXNzYWdlGikuQ2FzaFRyYWNrLkdldEluY29taW5nQ3JlZGl0Tm90",
            "ZXNSZXNwb25zZRJtChlHZXRCaWxsTGlmZWN5Y2xlRXZlbnRzUnBjEiguQ2Fz",
            "aFRyYWNrLkdldEJpbGxMaWZlY3ljbGVFdmVudHNNZXNzYWdlGiYuQ2FzaFRy",
            "YWNrLkJpbGxMaWZlY3ljbGVFdmVudHNSZXNwb25zZRJpChdBZGRCaWxsTWFu",
            "dWFsUGF5bWVudFJwYxImLkNhc2hUcmFjay5BZGRCaWxsTWFudWFsUGF5bWVu",
            "dE1lc3NhZ2UaJi5DYXNoVHJhY2suQmlsbExpZmVjeWNsZUV2ZW50c1Jlc3Bv",
            "bnNlEnEKG0RlbGV0ZUJpbGxMaWZlY3ljbGVFdmVudFJwYxIqLkNhc2hUcmFj",
            "ay5EZWxldGVCaWxsTGlmZWN5Y2xlRXZlbnRNZXNzYWdlGiYuQ2FzaFRyYWNr",
            "LkJpbGxMaWZlY3ljbGVFdmVudHNSZXNwb25zZUISqgIPQ2FzaFRyYWNrLlBy",
            "b3RvYgZwcm90bzM="));
      // Builds the descriptor from the decoded bytes. It takes four dependency descriptors and a
      // type-info tree whose top level lists one enum, BillPdfFormatRequest, and no extensions
      // (the null). Each of the 43 nested entries pairs a message class with its static Parser and
      // its property names in field order. The fourth argument names oneof groups, which here
      // always repeat property names, as with Status and CheckoutMethod on
      // GetBillsByProductNameMessage. SmsBillMessage passes null property names because it has no
      // fields. The entries are matched to the serialized messages by position, so adding or
      // reordering one here without changing the bytes breaks descriptor loading.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::ValnoNor.Proto.EnumsReflection.Descriptor, global::ValnoNor.Proto.ModelsReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::ValnoNor.Proto.BillPdfFormatRequest), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetBillsByProductNameMessage), global::ValnoNor.Proto.GetBillsByProductNameMessage.Parser, new[]{ "NamespaceId", "SearchName", "MinDate", "MaxDate", "Status", "CheckoutMethod" }, new[]{ "Status", "CheckoutMethod" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetBillsByProductNameResponse), global::ValnoNor.Proto.GetBillsByProductNameResponse.Parser, new[]{ "Meta", "Bills" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetBillsFromUserMessage), global::ValnoNor.Proto.GetBillsFromUserMessage.Parser, new[]{ "MinDate", "MaxDate", "UserId", "NamespaceId" }, new[]{ "MinDate", "MaxDate" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetBillsFromUserResponse), global::ValnoNor.Proto.GetBillsFromUserResponse.Parser, new[]{ "Meta", "BillLites" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GenerateBillPdfMessage), global::ValnoNor.Proto.GenerateBillPdfMessage.Parser, new[]{ "BillId", "Format" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GenerateBillPdfResponse), global::ValnoNor.Proto.GenerateBillPdfResponse.Parser, new[]{ "Meta", "DocumentBytes" }, new[]{ "DocumentBytes" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GenerateDummyBillPdfMessage), global::ValnoNor.Proto.GenerateDummyBillPdfMessage.Parser, new[]{ "Format", "JsonTemplate" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GenerateDummyBillPdfResponse), global::ValnoNor.Proto.GenerateDummyBillPdfResponse.Parser, new[]{ "Meta", "DocumentBytes" }, new[]{ "DocumentBytes" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.SetBillCheckoutMethodMessage), global::ValnoNor.Proto.SetBillCheckoutMethodMessage.Parser, new[]{ "BillId", "CheckoutMethod" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.SetBillCheckoutMethodResponse), global::ValnoNor.Proto.SetBillCheckoutMethodResponse.Parser, new[]{ "Meta" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.AddCartProductViaBarcodeMessage), global::ValnoNor.Proto.AddCartProductViaBarcodeMessage.Parser, new[]{ "NamespaceId", "Barcode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.AddCartProductViaBarcodeResponse), global::ValnoNor.Proto.AddCartProductViaBarcodeResponse.Parser, new[]{ "Meta" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.PollNewCartItemsMessage), global::ValnoNor.Proto.PollNewCartItemsMessage.Parser, new[]{ "NamespaceId", "ClientId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.PollNewCartItemsPart), global::ValnoNor.Proto.PollNewCartItemsPart.Parser, new[]{ "Meta", "Product", "Count" }, new[]{ "Product", "Count" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetLatestBillsMessage), global::ValnoNor.Proto.GetLatestBillsMessage.Parser, new[]{ "NamespaceId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetLatestBillsResponse), global::ValnoNor.Proto.GetLatestBillsResponse.Parser, new[]{ "Meta", "Bills" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.SetBillPaymentStatusMessage), global::ValnoNor.Proto.SetBillPaymentStatusMessage.Parser, new[]{ "Id", "Status", "PaymentMethod" }, new[]{ "PaymentMethod" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.SetBillPaymentStatusResponse), global::ValnoNor.Proto.SetBillPaymentStatusResponse.Parser, new[]{ "Meta", "Bill" }, new[]{ "Bill" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.EmailBillMessage), global::ValnoNor.Proto.EmailBillMessage.Parser, new[]{ "BillId", "Email", "TemplateId", "OverrideLanguage" }, new[]{ "TemplateId", "OverrideLanguage" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.EmailBillResponse), global::ValnoNor.Proto.EmailBillResponse.Parser, new[]{ "Meta" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.SmsBillMessage), global::ValnoNor.Proto.SmsBillMessage.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.SmsBillResponse), global::ValnoNor.Proto.SmsBillResponse.Parser, new[]{ "Meta" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetBillMessage), global::ValnoNor.Proto.GetBillMessage.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetBillResponse), global::ValnoNor.Proto.GetBillResponse.Parser, new[]{ "Meta", "Bill" }, new[]{ "Bill" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetCustomerBillsMessage), global::ValnoNor.Proto.GetCustomerBillsMessage.Parser, new[]{ "CustomerId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetCustomerBillsResponse), global::ValnoNor.Proto.GetCustomerBillsResponse.Parser, new[]{ "Meta", "LiteBills" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetAllBillsMessage), global::ValnoNor.Proto.GetAllBillsMessage.Parser, new[]{ "MinDate", "MaxDate", "SearchTerms" }, new[]{ "SearchTerms" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetAllBillsResponse), global::ValnoNor.Proto.GetAllBillsResponse.Parser, new[]{ "Meta", "Bills" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetBillsMessage), global::ValnoNor.Proto.GetBillsMessage.Parser, new[]{ "MinDate", "MaxDate", "SearchTerms", "Status", "NamespaceId", "CheckoutMethod" }, new[]{ "SearchTerms", "CheckoutMethod" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetBillsResponseShard), global::ValnoNor.Proto.GetBillsResponseShard.Parser, new[]{ "Meta", "BillLite" }, new[]{ "BillLite" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.CreateBillMessage), global::ValnoNor.Proto.CreateBillMessage.Parser, new[]{ "BillObject" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.CreateBillResponse), global::ValnoNor.Proto.CreateBillResponse.Parser, new[]{ "Meta", "Bill", "ManualChargeRequired" }, new[]{ "Bill" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.UpdateBillMessage), global::ValnoNor.Proto.UpdateBillMessage.Parser, new[]{ "Bill" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.UpdateBillResponse), global::ValnoNor.Proto.UpdateBillResponse.Parser, new[]{ "Meta", "Bill" }, new[]{ "Bill" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.DeleteBillMessage), global::ValnoNor.Proto.DeleteBillMessage.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.DeleteBillResponse), global::ValnoNor.Proto.DeleteBillResponse.Parser, new[]{ "Meta" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetIncomingCreditNotesMessage), global::ValnoNor.Proto.GetIncomingCreditNotesMessage.Parser, new[]{ "NamespaceId", "CreditedBillId", "MinDate", "MaxDate" }, new[]{ "CreditedBillId", "MinDate", "MaxDate" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetIncomingCreditNotesResponse), global::ValnoNor.Proto.GetIncomingCreditNotesResponse.Parser, new[]{ "Meta", "CreditNotes" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetBillLifecycleEventsMessage), global::ValnoNor.Proto.GetBillLifecycleEventsMessage.Parser, new[]{ "BillId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.AddBillManualPaymentMessage), global::ValnoNor.Proto.AddBillManualPaymentMessage.Parser, new[]{ "BillId", "Amount", "OccurredAt", "Note" }, new[]{ "Note" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.DeleteBillLifecycleEventMessage), global::ValnoNor.Proto.DeleteBillLifecycleEventMessage.Parser, new[]{ "BillId", "EventId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.BillLifecycleEventClass), global::ValnoNor.Proto.BillLifecycleEventClass.Parser, new[]{ "Id", "Kind", "SourceKind", "Amount", "VatPercent", "CurrencyCode", "OccurredAt", "MetadataJson", "ManagedProviderInformationJson", "IsDeletable" }, new[]{ "Amount", "VatPercent", "CurrencyCode", "ManagedProviderInformationJson" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.BillLifecycleEventsResponse), global::ValnoNor.Proto.BillLifecycleEventsResponse.Parser, new[]{ "Meta", "Events", "TotalPaid", "RemainingDue", "LedgerPaidSum", "CurrencyCode", "SettlementKind" }, new[]{ "CurrencyCode" }, null, null, null)
          }));
    }
    #endregion

  }
  #region Enums
  /// <summary>
  /// Pdf format request
  /// </summary>
  public enum BillPdfFormatRequest {
    /// <summary>
    /// Zero is the proto3 default for an enum, so any field of this type that is never set reads as
    /// Pdf and is left out when the message is serialized. OriginalName keeps the schema spelling
    /// "PDF", which the library's JSON formatter writes out and its parser accepts, while C# code
    /// uses the member name Pdf.
    /// </summary>
    [pbr::OriginalName("PDF")] Pdf = 0,
    /// <summary>
    /// The wire carries the value 1 and JSON carries the name "IMG". When a message is parsed, a
    /// number other than 0 or 1 is not rejected: it is kept as that integer cast to this enum. Any
    /// switch over these values therefore needs a default branch for numbers it does not know.
    /// </summary>
    [pbr::OriginalName("IMG")] Img = 1,
  }

  #endregion

}

#endregion Designer generated code
