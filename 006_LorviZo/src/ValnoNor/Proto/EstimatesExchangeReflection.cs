/*
 * Builds the protobuf reflection descriptor for the estimates exchange messages once per process
 * and exposes it, so the message classes and any reflection-based code can look up field and type
 * metadata. The static constructor turns an embedded Base64 block into descriptor bytes. It then
 * resolves those bytes against the descriptors of the wrapper, timestamp, Enums and Models files,
 * and binds each described type to its C# class, parser and property names. Callers only read the
 * Descriptor property, and the runtime runs the constructor before that first read, so no separate
 * initialisation call is needed.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto {
  /// <summary>
  /// Static holder with no instances; the one field below is its only state, set once during type
  /// initialisation and only read after that.
  /// </summary>
  public static class EstimatesExchangeReflection {

    #region Descriptor
    /// <summary>
    /// Reading this property first makes the static constructor finish, so it returns a fully built
    /// descriptor rather than null, and every later read returns that same instance.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the field directly with no lazy check, because the runtime has already run the
      // static constructor before this getter can execute.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor. If that constructor throws, for example because the
    /// bytes do not parse, the type fails to initialise and every later access to Descriptor throws
    /// TypeInitializationException instead of returning a partial value.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The CLR runs this at most once and holds other threads until it finishes, so concurrent
    /// first reads of Descriptor share one descriptor without any locking here. Its two steps must
    /// run in this order: the bytes are decoded first, then parsed and linked with the descriptors
    /// of the wrapper, timestamp, Enums and Models files, whose own Descriptor getters initialise
    /// those types along the way.
    /// </summary>
    static EstimatesExchangeReflection() {
      // The serialized descriptor is kept as Base64 text split across string literals and joined
      // by string.Concat, and Convert.FromBase64String turns it back into bytes. Any edit to these
      // literals changes the schema the runtime sees. Text that breaks Base64 length or padding
      // rules makes the conversion throw FormatException during type initialisation.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChdFc3RpbWF0ZXNFeGNoYW5nZS5wcm90bxIJQ2FzaFRyYWNrGh5nb29nbGUv",
            "cHJvdG9idWYvd3JhcHBlcnMucHJvdG8aH2dvb2dsZS9wcm90b2J1Zi90aW1l",
            "c3RhbXAucHJvdG8aC0VudW1zLnByb3RvGgxNb2RlbHMucHJvdG8iqQEKHkdl",
            "bmVyYXRlRXN0aW1hdGVQcmV2aWV3TWVzc2FnZRIzCgZGb3JtYXQYASABKA4y",
            "Iy5DYXNoVHJhY2suRXN0aW1hdGVQZGZGb3JtYXRSZXF1ZXN0EhQKDEpzb25U",
            "ZW1wbGF0ZRgCIAEoCRIZCgxKc29uRXN0aW1hdGUYAyABKAlIAIgBARIQCghM",
            "YW5ndWFnZRgEIAEoBUIPCg1fSnNvbkVzdGltYXRlIpUBCh9HZW5lcmF0ZUVz",
            "dGltYXRlUHJldmlld1Jlc3BvbnNlEicKBE1ldGEYASABKAsyGS5DYXNoVHJh",
            "Y2suQ3RSZXNwb25zZU1ldGESNwoNRG9jdW1lbnRCeXRlcxgCIAEoCzIbLmdv",
            "b2dsZS5wcm90b2J1Zi5CeXRlc1ZhbHVlSACIAQFCEAoOX0RvY3VtZW50Qnl0",
            "ZXMiYwoYU2VuZEVtYWlsRXN0aW1hdGVNZXNzYWdlEg0KBUVtYWlsGAEgASgJ",
            "EhIKCkVzdGltYXRlSWQYAiABKAkSEgoKVGVtcGxhdGVJZBgDIAEoCRIQCghM",
            "YW5ndWFnZRgEIAEoBSJEChlTZW5kRW1haWxFc3RpbWF0ZVJlc3BvbnNlEicK",
            "BE1ldGEYASABKAsyGS5DYXNoVHJhY2suQ3RSZXNwb25zZU1ldGEiIwoVRGVs",
            "ZXRlRXN0aW1hdGVNZXNzYWdlEgoKAklkGAEgASgJIkEKFkRlbGV0ZUVzdGlt",
            "YXRlUmVzcG9uc2USJwoETWV0YRgBIAEoCzIZLkNhc2hUcmFjay5DdFJlc3Bv",
            "bnNlTWV0YSIzCh1EZWxldGVFc3RpbWF0ZVRlbXBsYXRlTWVzc2FnZRISCgpF",
            "c3RpbWF0ZUlkGAEgASgJIkkKHkRlbGV0ZUVzdGltYXRlVGVtcGxhdGVSZXNw",
            "b25zZRInCgRNZXRhGAEgASgLMhkuQ2FzaFRyYWNrLkN0UmVzcG9uc2VNZXRh",
            "IlsKHVVwZGF0ZUVzdGltYXRlVGVtcGxhdGVNZXNzYWdlEjoKCFRlbXBsYXRl",
            "GAEgASgLMiguQ2FzaFRyYWNrLkN1c3RvbWVyRXN0aW1hdGVUZW1wbGF0ZUNs",
            "YXNzIpcBCh5VcGRhdGVFc3RpbWF0ZVRlbXBsYXRlUmVzcG9uc2USJwoETWV0",
            "YRgBIAEoCzIZLkNhc2hUcmFjay5DdFJlc3BvbnNlTWV0YRI/CghUZW1wbGF0",
            "ZRgCIAEoCzIoLkNhc2hUcmFjay5DdXN0b21lckVzdGltYXRlVGVtcGxhdGVD",
            "bGFzc0gAiAEBQgsKCV9UZW1wbGF0ZSIyChtHZXRFc3RpbWF0ZVRlbXBsYXRl",
            "c01lc3NhZ2USEwoLTmFtZXNwYWNlSWQYASABKAkihAEKHEdldEVzdGltYXRl",
            "VGVtcGxhdGVzUmVzcG9uc2USJwoETWV0YRgBIAEoCzIZLkNhc2hUcmFjay5D",
            "dFJlc3BvbnNlTWV0YRI7CglUZW1wbGF0ZXMYAiADKAsyKC5DYXNoVHJhY2su",
            "Q3VzdG9tZXJFc3RpbWF0ZVRlbXBsYXRlQ2xhc3MiWwodQ3JlYXRlRXN0aW1h",
            "dGVUZW1wbGF0ZU1lc3NhZ2USOgoIVGVtcGxhdGUYASABKAsyKC5DYXNoVHJh",
            "Y2suQ3VzdG9tZXJFc3RpbWF0ZVRlbXBsYXRlQ2xhc3MilwEKHkNyZWF0ZUVz",
            "dGltYXRlVGVtcGxhdGVSZXNwb25zZRInCgRNZXRhGAEgASgLMhkuQ2FzaFRy",
            "YWNrLkN0UmVzcG9uc2VNZXRhEj8KCFRlbXBsYXRlGAIgASgLMiguQ2FzaFRy",
            "YWNrLkN1c3RvbWVyRXN0aW1hdGVUZW1wbGF0ZUNsYXNzSACIAQFCCwoJX1Rl",
            "bXBsYXRlIiAKEkdldEVzdGltYXRlTWVzc2FnZRIKCgJJZBgBIAEoCSKEAQoT",
            "R2V0RXN0aW1hdGVSZXNwb25zZRInCgRNZXRhGAEgASgLMhkuQ2FzaFRyYWNr",
            "LkN0UmVzcG9uc2VNZXRhEjcKCEVzdGltYXRlGAIgASgLMiAuQ2FzaFRyYWNr",
            "LkN1c3RvbWVyRXN0aW1hdGVDbGFzc0gAiAEBQgsKCV9Fc3RpbWF0ZSKEAQoT",
            "R2V0RXN0aW1hdGVzTWVzc2FnZRITCgtOYW1lc3BhY2VJZBgBIAEoCRIrCgdN",
            "aW5EYXRlGAIgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIrCgdN",
            "YXhEYXRlGAMgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcCJ0ChRH",
            "ZXRFc3RpbWF0ZXNSZXNwb25zZRInCgRNZXRhGAEgASgLMhkuQ2FzaFRyYWNr",
            "LkN0UmVzcG9uc2VNZXRhEjMKCUVzdGltYXRlcxgCIAMoCzIgLkNhc2hUcmFj",
            "ay5DdXN0b21lckVzdGltYXRlQ2xhc3MiSwoVQ3JlYXRlRXN0aW1hdGVNZXNz",
            "YWdlEjIKCEVzdGltYXRlGAEgASgLMiAuQ2FzaFRyYWNrLkN1c3RvbWVyRXN0",
            "aW1hdGVDbGFzcyKHAQoWQ3JlYXRlRXN0aW1hdGVSZXNwb25zZRInCgRNZXRh",
            "GAEgASgLMhkuQ2FzaFRyYWNrLkN0UmVzcG9uc2VNZXRhEjcKCEVzdGltYXRl",
            "GAIgASgLMiAuQ2FzaFRyYWNrLkN1c3RvbWVyRXN0aW1hdGVDbGFzc0gAiAEB",
            "QgsKCV9Fc3RpbWF0ZSo+ChhFc3RpbWF0ZVBkZkZvcm1hdFJlcXVlc3QSEAoM",
            "RVNUSU1BVEVfUERGEAASEAoMRVNUSU1BVEVfSU1HEAEy9gcKEUVzdGltYXRl",
            "c0V4Y2hhbmdlEnAKGURlbGV0ZUVzdGltYXRlVGVtcGxhdGVScGMSKC5DYXNo",
            "VHJhY2suRGVsZXRlRXN0aW1hdGVUZW1wbGF0ZU1lc3NhZ2UaKS5DYXNoVHJh",
            "Y2suRGVsZXRlRXN0aW1hdGVUZW1wbGF0ZVJlc3BvbnNlEmIKD0dldFRlbXBs",
            "YXRlc1JwYxImLkNhc2hUcmFjay5HZXRFc3RpbWF0ZVRlbXBsYXRlc01lc3Nh",
            "Z2UaJy5DYXNoVHJhY2suR2V0RXN0aW1hdGVUZW1wbGF0ZXNSZXNwb25zZRJo",
            "ChFDcmVhdGVUZW1wbGF0ZVJwYxIoLkNhc2hUcmFjay5DcmVhdGVFc3RpbWF0",
            "ZVRlbXBsYXRlTWVzc2FnZRopLkNhc2hUcmFjay5DcmVhdGVFc3RpbWF0ZVRl",
            "bXBsYXRlUmVzcG9uc2UScAoZVXBkYXRlRXN0aW1hdGVUZW1wbGF0ZVJwYxIo",
            "LkNhc2hUcmFjay5VcGRhdGVFc3RpbWF0ZVRlbXBsYXRlTWVzc2FnZRopLkNh",
            "c2hUcmFjay5VcGRhdGVFc3RpbWF0ZVRlbXBsYXRlUmVzcG9uc2USTwoOR2V0",
            "RXN0aW1hdGVScGMSHS5DYXNoVHJhY2suR2V0RXN0aW1hdGVNZXNzYWdlGh4u",
            "Q2FzaFRyYWNrLkdldEVzdGltYXRlUmVzcG9uc2USUgoPR2V0RXN0aW1hdGVz",
            "UnBjEh4uQ2FzaFRyYWNrLkdldEVzdGltYXRlc01lc3NhZ2UaHy5DYXNoVHJh",
            "Y2suR2V0RXN0aW1hdGVzUmVzcG9uc2USWAoRQ3JlYXRlRXN0aW1hdGVScGMS",
            "IC5DYXNoVHJhY2suQ3JlYXRlRXN0aW1hdGVNZXNzYWdlGiEuQ2FzaFRyYWNr",
            "LkNyZWF0ZUVzdGltYXRlUmVzcG9uc2USWAoRRGVsZXRlRXN0aW1hdGVScGMS",
            "IC5DYXNoVHJhY2suRGVsZXRlRXN0aW1hdGVNZXNzYWdlGiEuQ2FzaFRyYWNr",
            "LkRlbGV0ZUVzdGltYXRlUmVzcG9uc2USYQoUU2VuZEVtYWlsRXN0aW1hdGVS",
            "cGMSIy5DYXNoVHJhY2suU2VuZEVtYWlsRXN0aW1hdGVNZXNzYWdlGiQuQ2Fz",
            "aFRyYWNrLlNlbmRFbWFpbEVzdGltYXRlUmVzcG9uc2UScwoaR2VuZXJhdGVF",
            "c3RpbWF0ZVByZXZpZXdScGMSKS5DYXNoVHJhY2suR2VuZXJhdGVFc3RpbWF0",
            "ZVByZXZpZXdNZXNzYWdlGiouQ2FzaFRyYWNrLkdlbmVyYXRlRXN0aW1hdGVQ",
            "cmV2aWV3UmVzcG9uc2VCEqoCD0Nhc2hUcmFjay5Qcm90b2IGcHJvdG8z"));
      // FromGeneratedCode checks the four dependencies against the imports recorded in the bytes,
      // in order. It then pairs type info with the described types by position: the one enum,
      // EstimatePdfFormatRequest, and twenty message entries, each with its CLR type, parser and
      // property names in field order. For example, GetEstimatesMessage lists NamespaceId, MinDate
      // and MaxDate, matching its field numbers 1, 2 and 3. Six entries also pass a oneof name
      // list, such as JsonEstimate for GenerateEstimatePreviewMessage, each naming one of that
      // message's own properties. Reordering, adding or dropping entries without changing the
      // bytes can misbind accessors or make this call throw.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] {
            global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor,
            global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor,
            global::ValnoNor.Proto.EnumsReflection.Descriptor,
            global::ValnoNor.Proto.ModelsReflection.Descriptor,
          },
          new pbr::GeneratedClrTypeInfo(new[] { typeof(global::ValnoNor.Proto.EstimatePdfFormatRequest), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GenerateEstimatePreviewMessage), global::ValnoNor.Proto.GenerateEstimatePreviewMessage.Parser, new[] { "Format", "JsonTemplate", "JsonEstimate", "Language" }, new[] { "JsonEstimate" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GenerateEstimatePreviewResponse), global::ValnoNor.Proto.GenerateEstimatePreviewResponse.Parser, new[] { "Meta", "DocumentBytes" }, new[] { "DocumentBytes" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.SendEmailEstimateMessage), global::ValnoNor.Proto.SendEmailEstimateMessage.Parser, new[] { "Email", "EstimateId", "TemplateId", "Language" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.SendEmailEstimateResponse), global::ValnoNor.Proto.SendEmailEstimateResponse.Parser, new[] { "Meta" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.DeleteEstimateMessage), global::ValnoNor.Proto.DeleteEstimateMessage.Parser, new[] { "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.DeleteEstimateResponse), global::ValnoNor.Proto.DeleteEstimateResponse.Parser, new[] { "Meta" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.DeleteEstimateTemplateMessage), global::ValnoNor.Proto.DeleteEstimateTemplateMessage.Parser, new[] { "EstimateId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.DeleteEstimateTemplateResponse), global::ValnoNor.Proto.DeleteEstimateTemplateResponse.Parser, new[] { "Meta" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.UpdateEstimateTemplateMessage), global::ValnoNor.Proto.UpdateEstimateTemplateMessage.Parser, new[] { "Template" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.UpdateEstimateTemplateResponse), global::ValnoNor.Proto.UpdateEstimateTemplateResponse.Parser, new[] { "Meta", "Template" }, new[] { "Template" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetEstimateTemplatesMessage), global::ValnoNor.Proto.GetEstimateTemplatesMessage.Parser, new[] { "NamespaceId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetEstimateTemplatesResponse), global::ValnoNor.Proto.GetEstimateTemplatesResponse.Parser, new[] { "Meta", "Templates" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.CreateEstimateTemplateMessage), global::ValnoNor.Proto.CreateEstimateTemplateMessage.Parser, new[] { "Template" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.CreateEstimateTemplateResponse), global::ValnoNor.Proto.CreateEstimateTemplateResponse.Parser, new[] { "Meta", "Template" }, new[] { "Template" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetEstimateMessage), global::ValnoNor.Proto.GetEstimateMessage.Parser, new[] { "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetEstimateResponse), global::ValnoNor.Proto.GetEstimateResponse.Parser, new[] { "Meta", "Estimate" }, new[] { "Estimate" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetEstimatesMessage), global::ValnoNor.Proto.GetEstimatesMessage.Parser, new[] { "NamespaceId", "MinDate", "MaxDate" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetEstimatesResponse), global::ValnoNor.Proto.GetEstimatesResponse.Parser, new[] { "Meta", "Estimates" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.CreateEstimateMessage), global::ValnoNor.Proto.CreateEstimateMessage.Parser, new[] { "Estimate" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.CreateEstimateResponse), global::ValnoNor.Proto.CreateEstimateResponse.Parser, new[] { "Meta", "Estimate" }, new[] { "Estimate" }, null, null, null)
          }));
    }
    #endregion

  }

}

#endregion Designer generated code
