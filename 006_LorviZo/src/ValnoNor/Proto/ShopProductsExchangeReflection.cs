#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto {

  public static partial class ShopProductsExchangeReflection {

    #region Descriptor
    /// <summary>
    /// Gives access to the reflection data for every message listed in the static constructor: its
    /// fields, their order and their oneofs. For example, ProductsGetShard is described with three
    /// properties, Status, InfoMessage and ProductLite, and the last two also appear in its oneof
    /// list. If decoding or building the descriptor throws, the type cannot be used afterwards.
    /// Each later access throws a TypeInitializationException rather than returning null.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      // No lock is needed here. The runtime finishes the static constructor before any thread can
      // run this getter, so the field is already set whenever it is read.
      get { return descriptor; }
    }
    /// <summary>
    /// Written only in the static constructor below and never reset, so every caller shares one
    /// FileDescriptor instance. It is not marked readonly, but nothing else in this class assigns
    /// it.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before the first use of any static member, and the runtime makes other threads
    /// wait until it finishes. Each dependency's Descriptor is read inside the argument list, so
    /// those files are built before this one. FromGeneratedCode pairs the table entries with the
    /// descriptor's messages by position, so the table must follow the message order of the source
    /// file. The top-level nulls mean this file declares no enums or extensions of its own, so the
    /// Status fields take their enum type from an imported file. Each entry names C# properties in
    /// field order, then its oneofs, or null when it has none.
    /// </summary>
    static ShopProductsExchangeReflection() {
      // The base64 text is the serialized FileDescriptorProto for ShopProductsExchange.proto,
      // package ValnoNor. It holds every message and the ShopProductsExchange service definition.
      // It is decoded once, in the static constructor, when any member of this class is first
      // touched.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChpTaG9wUHJvZHVjdHNFeGNoYW5nZS5wcm90bxIJQ2FzaFRyYWNrGh5nb29n",
            "bGUvcHJvdG9idWYvd3JhcHBlcnMucHJvdG8aH2dvb2dsZS9wcm90b2J1Zi90",
            "aW1lc3RhbXAucHJvdG8aC0VudW1zLnByb3RvGgxNb2RlbHMucHJvdG8iRgof",
            "Q2xvbmVQcm9kdWN0V2l0aERpc2NvdW50UmVxdWVzdBIRCglQcm9kdWN0SWQY",
            "ASABKAkSEAoITmV3UHJpY2UYAiABKAkirwEKIENsb25lUHJvZHVjdFdpdGhE",
            "aXNjb3VudFJlc3BvbnNlEicKBE1ldGEYASABKAsyGS5DYXNoVHJhY2suQ3RS",
            "ZXNwb25zZU1ldGESNAoLUHJvZHVjdExpdGUYAiABKAsyHy5DYXNoVHJhY2su",
            "U2hvcFByb2R1Y3RMaXRlQ2xhc3MSLAoHUHJvZHVjdBgDIAEoCzIbLkNhc2hU",
            "cmFjay5TaG9wUHJvZHVjdENsYXNzIlUKHVVwZGF0ZVRlbXBvcmFyeVByb2R1",
            "Y3RNZXNzYWdlEhEKCVByb2R1Y3RJZBgBIAEoCRIPCgdOZXdOYW1lGAIgASgJ",
            "EhAKCE5ld1ByaWNlGAMgASgJIq0BCh5VcGRhdGVUZW1wb3JhcnlQcm9kdWN0",
            "UmVzcG9uc2USJwoETWV0YRgBIAEoCzIZLkNhc2hUcmFjay5DdFJlc3BvbnNl",
            "TWV0YRIsCgdQcm9kdWN0GAIgASgLMhsuQ2FzaFRyYWNrLlNob3BQcm9kdWN0",
            "Q2xhc3MSNAoLUHJvZHVjdExpdGUYAyABKAsyHy5DYXNoVHJhY2suU2hvcFBy",
            "b2R1Y3RMaXRlQ2xhc3MiRwofQ2hlY2tCYXJjb2RlQXZhaWxhYmlsaXR5TWVz",
            "c2FnZRITCgtOYW1lc3BhY2VJZBgBIAEoCRIPCgdCYXJjb2RlGAIgASgJImcK",
            "IENoZWNrQmFyY29kZUF2YWlsYWJpbGl0eVJlc3BvbnNlEicKBE1ldGEYASAB",
            "KAsyGS5DYXNoVHJhY2suQ3RSZXNwb25zZU1ldGESGgoSQmFyY29kZUFscmVh",
            "ZHlVc2VkGAIgASgIIkUKHFBvbGxCYXJjb2RlRnJvbVJlYWRlck1lc3NhZ2US",
            "EwoLTmFtZXNwYWNlSWQYASABKAkSEAoIQ2xpZW50SWQYAiABKAkiiAEKHVBv",
            "bGxCYXJjb2RlRnJvbVJlYWRlclJlc3BvbnNlEicKBE1ldGEYASABKAsyGS5D",
            "YXNoVHJhY2suQ3RSZXNwb25zZU1ldGESMgoHQmFyY29kZRgCIAEoCzIcLmdv",
            "b2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZUgAiAEBQgoKCF9CYXJjb2RlIioK",
            "F1NjYW5CYXJjb2RlVG9BcHBNZXNzYWdlEg8KB0JhcmNvZGUYASABKAkiQwoY",
            "U2NhbkJhcmNvZGVUb0FwcFJlc3BvbnNlEicKBE1ldGEYASABKAsyGS5DYXNo",
            "VHJhY2suQ3RSZXNwb25zZU1ldGEiLgoZR2V0UHJvZHVjdEJhcmNvZGVzTWVz",
            "c2FnZRIRCglQcm9kdWN0SWQYASABKAkidwoaR2V0UHJvZHVjdEJhcmNvZGVz",
            "UmVzcG9uc2USJwoETWV0YRgBIAEoCzIZLkNhc2hUcmFjay5DdFJlc3BvbnNl",
            "TWV0YRIwCghCYXJjb2RlcxgCIAMoCzIeLkNhc2hUcmFjay5Qcm9kdWN0QmFy",
            "Y29kZUNsYXNzIkMKG0ZpbmRQcm9kdWN0QnlCYXJjb2RlTWVzc2FnZRITCgtO",
            "YW1lc3BhY2VJZBgBIAEoCRIPCgdCYXJjb2RlGAIgASgJIoYBChxGaW5kUHJv",
            "ZHVjdEJ5QmFyY29kZVJlc3BvbnNlEicKBE1ldGEYASABKAsyGS5DYXNoVHJh",
            "Y2suQ3RSZXNwb25zZU1ldGESMQoHUHJvZHVjdBgCIAEoCzIbLkNhc2hUcmFj",
            "ay5TaG9wUHJvZHVjdENsYXNzSACIAQFCCgoIX1Byb2R1Y3QiWAodUmVnaXN0",
            "ZXJQcm9kdWN0QmFyY29kZU1lc3NhZ2USEwoLTmFtZXNwYWNlSWQYASABKAkS",
            "EQoJUHJvZHVjdElkGAIgASgJEg8KB0JhcmNvZGUYAyABKAkilwEKHlJlZ2lz",
            "dGVyUHJvZHVjdEJhcmNvZGVSZXNwb25zZRInCgRNZXRhGAEgASgLMhkuQ2Fz",
            "aFRyYWNrLkN0UmVzcG9uc2VNZXRhEjoKDUJhcmNvZGVPYmplY3QYAiABKAsy",
            "Hi5DYXNoVHJhY2suUHJvZHVjdEJhcmNvZGVDbGFzc0gAiAEBQhAKDl9CYXJj",
            "b2RlT2JqZWN0Iq0BChtEZWxldGVQcm9kdWN0QmFyY29kZU1lc3NhZ2USNAoJ",
            "QmFyY29kZUlkGAEgASgLMhwuZ29vZ2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVl",
            "SACIAQESOAoNQmFyY29kZVN0cmluZxgCIAEoCzIcLmdvb2dsZS5wcm90b2J1",
            "Zi5TdHJpbmdWYWx1ZUgBiAEBQgwKCl9CYXJjb2RlSWRCEAoOX0JhcmNvZGVT",
            "dHJpbmciRwocRGVsZXRlUHJvZHVjdEJhcmNvZGVSZXNwb25zZRInCgRNZXRh",
            "GAEgASgLMhkuQ2FzaFRyYWNrLkN0UmVzcG9uc2VNZXRhIkAKGEdldFRhZ2dl",
            "ZFByb2R1Y3RzUmVxdWVzdBITCgtOYW1lc3BhY2VJZBgBIAEoCRIPCgdUYWdO",
            "YW1lGAIgASgJIncKGUdldFRhZ2dlZFByb2R1Y3RzUmVzcG9uc2USJwoETWV0",
            "YRgBIAEoCzIZLkNhc2hUcmFjay5DdFJlc3BvbnNlTWV0YRIxCghQcm9kdWN0",
            "cxgCIAMoCzIfLkNhc2hUcmFjay5TaG9wUHJvZHVjdExpdGVDbGFzcyJwChtQ",
            "cm9kdWN0VGFnTWV0YVNlYXJjaE1lc3NhZ2USEwoLTmFtZXNwYWNlSWQYASAB",
            "KAkSMQoGU2VhcmNoGAIgASgLMhwuZ29vZ2xlLnByb3RvYnVmLlN0cmluZ1Zh",
            "bHVlSACIAQFCCQoHX1NlYXJjaCJuChxQcm9kdWN0VGFnTWV0YVNlYXJjaFJl",
            "c3BvbnNlEicKBE1ldGEYASABKAsyGS5DYXNoVHJhY2suQ3RSZXNwb25zZU1l",
            "dGESJQoEVGFncxgCIAMoCzIXLkNhc2hUcmFjay5UYWdNZXRhQ2xhc3MiTQod",
            "Q3JlYXRlVGVtcG9yYXJ5UHJvZHVjdE1lc3NhZ2USLAoHUHJvZHVjdBgBIAEo",
            "CzIbLkNhc2hUcmFjay5TaG9wUHJvZHVjdENsYXNzIq0BCh5DcmVhdGVUZW1w",
            "b3JhcnlQcm9kdWN0UmVzcG9uc2USJwoETWV0YRgBIAEoCzIZLkNhc2hUcmFj",
            "ay5DdFJlc3BvbnNlTWV0YRIsCgdQcm9kdWN0GAIgASgLMhsuQ2FzaFRyYWNr",
            "LlNob3BQcm9kdWN0Q2xhc3MSNAoLUHJvZHVjdExpdGUYAyABKAsyHy5DYXNo",
            "VHJhY2suU2hvcFByb2R1Y3RMaXRlQ2xhc3MiQAocR2V0RGVzaWduYXRlZFBy",
            "b2R1Y3RzTWVzc2FnZRILCgNJZHMYASADKAkSEwoLTmFtZXNwYWNlSWQYAiAB",
            "KAkidwodR2V0RGVzaWduYXRlZFByb2R1Y3RzUmVzcG9uc2USJwoETWV0YRgB",
            "IAEoCzIZLkNhc2hUcmFjay5DdFJlc3BvbnNlTWV0YRItCghQcm9kdWN0cxgC",
            "IAMoCzIbLkNhc2hUcmFjay5TaG9wUHJvZHVjdENsYXNzIkQKIEdldERlc2ln",
            "bmF0ZWRQcm9kdWN0c0xpdGVNZXNzYWdlEgsKA0lkcxgBIAMoCRITCgtOYW1l",
            "c3BhY2VJZBgCIAEoCSJ/CiFHZXREZXNpZ25hdGVkUHJvZHVjdHNMaXRlUmVz",
            "cG9uc2USJwoETWV0YRgBIAEoCzIZLkNhc2hUcmFjay5DdFJlc3BvbnNlTWV0",
            "YRIxCghQcm9kdWN0cxgCIAMoCzIfLkNhc2hUcmFjay5TaG9wUHJvZHVjdExp",
            "dGVDbGFzcyIfChFQcm9kdWN0R2V0TWVzc2FnZRIKCgJJZBgBIAEoCSJ8ChJQ",
            "cm9kdWN0R2V0UmVzcG9uc2USJwoETWV0YRgBIAEoCzIZLkNhc2hUcmFjay5D",
            "dFJlc3BvbnNlTWV0YRIxCgdQcm9kdWN0GAIgASgLMhsuQ2FzaFRyYWNrLlNo",
            "b3BQcm9kdWN0Q2xhc3NIAIgBAUIKCghfUHJvZHVjdCJHChJQcm9kdWN0c0dl",
            "dE1lc3NhZ2USMQoGRmlsdGVyGAEgASgLMiEuQ2FzaFRyYWNrLlNob3BQcm9k",
            "dWN0RmlsdGVyQ2xhc3MizgEKEFByb2R1Y3RzR2V0U2hhcmQSJwoGU3RhdHVz",
            "GAEgASgOMhcuQ2FzaFRyYWNrLkN0U3RhdHVzQ29kZRI2CgtJbmZvTWVzc2Fn",
            "ZRgCIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZUgAiAEBEjkK",
            "C1Byb2R1Y3RMaXRlGAMgASgLMh8uQ2FzaFRyYWNrLlNob3BQcm9kdWN0TGl0",
            "ZUNsYXNzSAGIAQFCDgoMX0luZm9NZXNzYWdlQg4KDF9Qcm9kdWN0TGl0ZSJE",
            "ChRQcm9kdWN0Q3JlYXRlTWVzc2FnZRIsCgdQcm9kdWN0GAEgASgLMhsuQ2Fz",
            "aFRyYWNrLlNob3BQcm9kdWN0Q2xhc3MixwEKFVByb2R1Y3RDcmVhdGVSZXNw",
            "b25zZRInCgZTdGF0dXMYASABKA4yFy5DYXNoVHJhY2suQ3RTdGF0dXNDb2Rl",
            "EjYKC0luZm9NZXNzYWdlGAIgASgLMhwuZ29vZ2xlLnByb3RvYnVmLlN0cmlu",
            "Z1ZhbHVlSACIAQESMQoHUHJvZHVjdBgDIAEoCzIbLkNhc2hUcmFjay5TaG9w",
            "UHJvZHVjdENsYXNzSAGIAQFCDgoMX0luZm9NZXNzYWdlQgoKCF9Qcm9kdWN0",
            "IkQKFFByb2R1Y3RVcGRhdGVNZXNzYWdlEiwKB1Byb2R1Y3QYASABKAsyGy5D",
            "YXNoVHJhY2suU2hvcFByb2R1Y3RDbGFzcyLHAQoVUHJvZHVjdFVwZGF0ZVJl",
            "c3BvbnNlEicKBlN0YXR1cxgBIAEoDjIXLkNhc2hUcmFjay5DdFN0YXR1c0Nv",
            "ZGUSNgoLSW5mb01lc3NhZ2UYAiABKAsyHC5nb29nbGUucHJvdG9idWYuU3Ry",
            "aW5nVmFsdWVIAIgBARIxCgdQcm9kdWN0GAMgASgLMhsuQ2FzaFRyYWNrLlNo",
            "b3BQcm9kdWN0Q2xhc3NIAYgBAUIOCgxfSW5mb01lc3NhZ2VCCgoIX1Byb2R1",
            "Y3QiIgoUUHJvZHVjdERlbGV0ZU1lc3NhZ2USCgoCSWQYASABKAkiiAEKFVBy",
            "b2R1Y3REZWxldGVSZXNwb25zZRInCgZTdGF0dXMYASABKA4yFy5DYXNoVHJh",
            "Y2suQ3RTdGF0dXNDb2RlEjYKC0luZm9NZXNzYWdlGAIgASgLMhwuZ29vZ2xl",
            "LnByb3RvYnVmLlN0cmluZ1ZhbHVlSACIAQFCDgoMX0luZm9NZXNzYWdlMsgP",
            "ChRTaG9wUHJvZHVjdHNFeGNoYW5nZRJtChhHZXREZXNpZ25hdGVkUHJvZHVj",
            "dHNScGMSJy5DYXNoVHJhY2suR2V0RGVzaWduYXRlZFByb2R1Y3RzTWVzc2Fn",
            "ZRooLkNhc2hUcmFjay5HZXREZXNpZ25hdGVkUHJvZHVjdHNSZXNwb25zZRJ5",
            "ChxHZXREZXNpZ25hdGVkUHJvZHVjdHNMaXRlUnBjEisuQ2FzaFRyYWNrLkdl",
            "dERlc2lnbmF0ZWRQcm9kdWN0c0xpdGVNZXNzYWdlGiwuQ2FzaFRyYWNrLkdl",
            "dERlc2lnbmF0ZWRQcm9kdWN0c0xpdGVSZXNwb25zZRJRChFQcm9kdWN0c0dl",
            "dFN0cmVhbRIdLkNhc2hUcmFjay5Qcm9kdWN0c0dldE1lc3NhZ2UaGy5DYXNo",
            "VHJhY2suUHJvZHVjdHNHZXRTaGFyZDABEkwKDVByb2R1Y3RHZXRScGMSHC5D",
            "YXNoVHJhY2suUHJvZHVjdEdldE1lc3NhZ2UaHS5DYXNoVHJhY2suUHJvZHVj",
            "dEdldFJlc3BvbnNlElUKEFByb2R1Y3RDcmVhdGVScGMSHy5DYXNoVHJhY2su",
            "UHJvZHVjdENyZWF0ZU1lc3NhZ2UaIC5DYXNoVHJhY2suUHJvZHVjdENyZWF0",
            "ZVJlc3BvbnNlElUKEFByb2R1Y3RVcGRhdGVScGMSHy5DYXNoVHJhY2suUHJv",
            "ZHVjdFVwZGF0ZU1lc3NhZ2UaIC5DYXNoVHJhY2suUHJvZHVjdFVwZGF0ZVJl",
            "c3BvbnNlElUKEFByb2R1Y3REZWxldGVScGMSHy5DYXNoVHJhY2suUHJvZHVj",
            "dERlbGV0ZU1lc3NhZ2UaIC5DYXNoVHJhY2suUHJvZHVjdERlbGV0ZVJlc3Bv",
            "bnNlEnAKGUNyZWF0ZVRlbXBvcmFyeVByb2R1Y3RScGMSKC5DYXNoVHJhY2su",
            "Q3JlYXRlVGVtcG9yYXJ5UHJvZHVjdE1lc3NhZ2UaKS5DYXNoVHJhY2suQ3Jl",
            "YXRlVGVtcG9yYXJ5UHJvZHVjdFJlc3BvbnNlEmoKF1Byb2R1Y3RUYWdNZXRh",
            "U2VhcmNoUnBjEiYuQ2FzaFRyYWNrLlByb2R1Y3RUYWdNZXRhU2VhcmNoTWVz",
            "c2FnZRonLkNhc2hUcmFjay5Qcm9kdWN0VGFnTWV0YVNlYXJjaFJlc3BvbnNl",
            "EmEKFEdldFRhZ2dlZFByb2R1Y3RzUnBjEiMuQ2FzaFRyYWNrLkdldFRhZ2dl",
            "ZFByb2R1Y3RzUmVxdWVzdBokLkNhc2hUcmFjay5HZXRUYWdnZWRQcm9kdWN0",
            "c1Jlc3BvbnNlEnAKGVJlZ2lzdGVyUHJvZHVjdEJhcmNvZGVScGMSKC5DYXNo",
            "VHJhY2suUmVnaXN0ZXJQcm9kdWN0QmFyY29kZU1lc3NhZ2UaKS5DYXNoVHJh",
            "Y2suUmVnaXN0ZXJQcm9kdWN0QmFyY29kZVJlc3BvbnNlEmoKF0RlbGV0ZVBy",
            "b2R1Y3RCYXJjb2RlUnBjEiYuQ2FzaFRyYWNrLkRlbGV0ZVByb2R1Y3RCYXJj",
            "b2RlTWVzc2FnZRonLkNhc2hUcmFjay5EZWxldGVQcm9kdWN0QmFyY29kZVJl",
            "c3BvbnNlEmoKF0ZpbmRQcm9kdWN0QnlCYXJjb2RlUnBjEiYuQ2FzaFRyYWNr",
            "LkZpbmRQcm9kdWN0QnlCYXJjb2RlTWVzc2FnZRonLkNhc2hUcmFjay5GaW5k",
            "UHJvZHVjdEJ5QmFyY29kZVJlc3BvbnNlEmQKFUdldFByb2R1Y3RCYXJjb2Rl",
            "c1JwYxIkLkNhc2hUcmFjay5HZXRQcm9kdWN0QmFyY29kZXNNZXNzYWdlGiUu",
            "Q2FzaFRyYWNrLkdldFByb2R1Y3RCYXJjb2Rlc1Jlc3BvbnNlEl4KE1NjYW5C",
            "YXJjb2RlVG9BcHBScGMSIi5DYXNoVHJhY2suU2NhbkJhcmNvZGVUb0FwcE1l",
            "c3NhZ2UaIy5DYXNoVHJhY2suU2NhbkJhcmNvZGVUb0FwcFJlc3BvbnNlEm0K",
            "GFBvbGxCYXJjb2RlRnJvbVJlYWRlclJwYxInLkNhc2hUcmFjay5Qb2xsQmFy",
            "Y29kZUZyb21SZWFkZXJNZXNzYWdlGiguQ2FzaFRyYWNrLlBvbGxCYXJjb2Rl",
            "RnJvbVJlYWRlclJlc3BvbnNlEnYKG0NoZWNrQmFyY29kZUF2YWlsYWJpbGl0",
            "eVJwYxIqLkNhc2hUcmFjay5DaGVja0JhcmNvZGVBdmFpbGFiaWxpdHlNZXNz",
            "YWdlGisuQ2FzaFRyYWNrLkNoZWNrQmFyY29kZUF2YWlsYWJpbGl0eVJlc3Bv",
            "bnNlEnAKGVVwZGF0ZVRlbXBvcmFyeVByb2R1Y3RScGMSKC5DYXNoVHJhY2su",
            "VXBkYXRlVGVtcG9yYXJ5UHJvZHVjdE1lc3NhZ2UaKS5DYXNoVHJhY2suVXBk",
            "YXRlVGVtcG9yYXJ5UHJvZHVjdFJlc3BvbnNlEnYKG0Nsb25lUHJvZHVjdFdp",
            "dGhEaXNjb3VudFJwYxIqLkNhc2hUcmFjay5DbG9uZVByb2R1Y3RXaXRoRGlz",
            "Y291bnRSZXF1ZXN0GisuQ2FzaFRyYWNrLkNsb25lUHJvZHVjdFdpdGhEaXNj",
            "b3VudFJlc3BvbnNlQhKqAg9DYXNoVHJhY2suUHJvdG9iBnByb3RvMw=="));
      // The array of dependency descriptors must list every file the serialized descriptor
      // imports: wrappers, timestamp, Enums and Models. FromGeneratedCode resolves the type names
      // used by fields here, such as ValnoNor.CtResponseMeta, ValnoNor.ShopProductLiteClass and
      // google.protobuf.StringValue, against these dependencies. If one is left out, building the
      // descriptor fails when the class is first used.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, EnumsReflection.Descriptor, ModelsReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(CloneProductWithDiscountRequest), CloneProductWithDiscountRequest.Parser, new[]{ "ProductId", "NewPrice" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(CloneProductWithDiscountResponse), CloneProductWithDiscountResponse.Parser, new[]{ "Meta", "ProductLite", "Product" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(UpdateTemporaryProductMessage), UpdateTemporaryProductMessage.Parser, new[]{ "ProductId", "NewName", "NewPrice" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(UpdateTemporaryProductResponse), UpdateTemporaryProductResponse.Parser, new[]{ "Meta", "Product", "ProductLite" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(CheckBarcodeAvailabilityMessage), CheckBarcodeAvailabilityMessage.Parser, new[]{ "NamespaceId", "Barcode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(CheckBarcodeAvailabilityResponse), CheckBarcodeAvailabilityResponse.Parser, new[]{ "Meta", "BarcodeAlreadyUsed" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(PollBarcodeFromReaderMessage), PollBarcodeFromReaderMessage.Parser, new[]{ "NamespaceId", "ClientId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(PollBarcodeFromReaderResponse), PollBarcodeFromReaderResponse.Parser, new[]{ "Meta", "Barcode" }, new[]{ "Barcode" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(ScanBarcodeToAppMessage), ScanBarcodeToAppMessage.Parser, new[]{ "Barcode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(ScanBarcodeToAppResponse), ScanBarcodeToAppResponse.Parser, new[]{ "Meta" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(GetProductBarcodesMessage), GetProductBarcodesMessage.Parser, new[]{ "ProductId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(GetProductBarcodesResponse), GetProductBarcodesResponse.Parser, new[]{ "Meta", "Barcodes" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(FindProductByBarcodeMessage), FindProductByBarcodeMessage.Parser, new[]{ "NamespaceId", "Barcode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(FindProductByBarcodeResponse), FindProductByBarcodeResponse.Parser, new[]{ "Meta", "Product" }, new[]{ "Product" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(RegisterProductBarcodeMessage), RegisterProductBarcodeMessage.Parser, new[]{ "NamespaceId", "ProductId", "Barcode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(RegisterProductBarcodeResponse), RegisterProductBarcodeResponse.Parser, new[]{ "Meta", "BarcodeObject" }, new[]{ "BarcodeObject" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DeleteProductBarcodeMessage), DeleteProductBarcodeMessage.Parser, new[]{ "BarcodeId", "BarcodeString" }, new[]{ "BarcodeId", "BarcodeString" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DeleteProductBarcodeResponse), DeleteProductBarcodeResponse.Parser, new[]{ "Meta" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(GetTaggedProductsRequest), GetTaggedProductsRequest.Parser, new[]{ "NamespaceId", "TagName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(GetTaggedProductsResponse), GetTaggedProductsResponse.Parser, new[]{ "Meta", "Products" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(ProductTagMetaSearchMessage), ProductTagMetaSearchMessage.Parser, new[]{ "NamespaceId", "Search" }, new[]{ "Search" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(ProductTagMetaSearchResponse), ProductTagMetaSearchResponse.Parser, new[]{ "Meta", "Tags" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(CreateTemporaryProductMessage), CreateTemporaryProductMessage.Parser, new[]{ "Product" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(CreateTemporaryProductResponse), CreateTemporaryProductResponse.Parser, new[]{ "Meta", "Product", "ProductLite" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(GetDesignatedProductsMessage), GetDesignatedProductsMessage.Parser, new[]{ "Ids", "NamespaceId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(GetDesignatedProductsResponse), GetDesignatedProductsResponse.Parser, new[]{ "Meta", "Products" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(GetDesignatedProductsLiteMessage), GetDesignatedProductsLiteMessage.Parser, new[]{ "Ids", "NamespaceId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(GetDesignatedProductsLiteResponse), GetDesignatedProductsLiteResponse.Parser, new[]{ "Meta", "Products" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(ProductGetMessage), ProductGetMessage.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(ProductGetResponse), ProductGetResponse.Parser, new[]{ "Meta", "Product" }, new[]{ "Product" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(ProductsGetMessage), ProductsGetMessage.Parser, new[]{ "Filter" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(ProductsGetShard), ProductsGetShard.Parser, new[]{ "Status", "InfoMessage", "ProductLite" }, new[]{ "InfoMessage", "ProductLite" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(ProductCreateMessage), ProductCreateMessage.Parser, new[]{ "Product" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(ProductCreateResponse), ProductCreateResponse.Parser, new[]{ "Status", "InfoMessage", "Product" }, new[]{ "InfoMessage", "Product" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(ProductUpdateMessage), ProductUpdateMessage.Parser, new[]{ "Product" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(ProductUpdateResponse), ProductUpdateResponse.Parser, new[]{ "Status", "InfoMessage", "Product" }, new[]{ "InfoMessage", "Product" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(ProductDeleteMessage), ProductDeleteMessage.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(ProductDeleteResponse), ProductDeleteResponse.Parser, new[]{ "Status", "InfoMessage" }, new[]{ "InfoMessage" }, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
