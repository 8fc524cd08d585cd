#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto {

#region Messages
/// <summary>
/// Static holder with no instances, acting as the single reflection entry point for the 20 message
/// classes listed in its constructor; its only state is the one descriptor built when the type is
/// first used.
/// </summary>
public static class BusinessCostExchangeReflection {
  #region Descriptor
  /// <summary>File descriptor for BusinessCostExchange.proto</summary>
  public static pbr::FileDescriptor Descriptor {
    // Returns the cached field without building anything; the runtime guarantees the static
    // constructor has completed before this getter first runs, so a caller never observes the
    // field as null while initialization is in progress.
    get { return descriptor; }
  }
  /// <summary>
  /// Assigned only once, at the end of the static constructor, and never reassigned in this class;
  /// every read goes through the Descriptor property.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// Runs exactly once, under the runtime's type-initialization lock. If decoding or descriptor
  /// building throws, the runtime rethrows it as a TypeInitializationException on this and every
  /// later access, and the type stays unusable for the rest of the process.
  /// </summary>
  static BusinessCostExchangeReflection() {
    // The descriptor bytes are stored as base64 text split into fixed-width literals, which
    // string.Concat rejoins before decoding. Every chunk must stay exactly as written: a character
    // that is not valid base64 makes FromBase64String throw a FormatException, and a valid but
    // altered character yields bytes that descriptor building then rejects or misreads.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChpCdXNpbmVzc0Nvc3RFeGNoYW5nZS5wcm90bxIJQ2FzaFRyYWNrGh5nb29n",
          "bGUvcHJvdG9idWYvd3JhcHBlcnMucHJvdG8aH2dvb2dsZS9wcm90b2J1Zi90",
          "aW1lc3RhbXAucHJvdG8aC0VudW1zLnByb3RvGgxNb2RlbHMucHJvdG8iLQoW",
          "R2V0UGVuZGluZ0Nvc3RzTWVzc2FnZRITCgtOYW1lc3BhY2VJZBgBIAEoCSJv",
          "ChdHZXRQZW5kaW5nQ29zdHNSZXNwb25zZRInCgRNZXRhGAEgASgLMhkuQ2Fz",
          "aFRyYWNrLkN0UmVzcG9uc2VNZXRhEisKBUNvc3RzGAIgAygLMhwuQ2FzaFRy",
          "YWNrLkJ1c2luZXNzQ29zdENsYXNzImwKGlZhbGlkYXRlUGVuZGluZ0Nvc3RN",
          "ZXNzYWdlEg4KBkNvc3RJZBgBIAEoCRIyCgdOZXdDb3N0GAIgASgLMhwuQ2Fz",
          "aFRyYWNrLkJ1c2luZXNzQ29zdENsYXNzSACIAQFCCgoIX05ld0Nvc3QiRgob",
          "VmFsaWRhdGVQZW5kaW5nQ29zdFJlc3BvbnNlEicKBE1ldGEYASABKAsyGS5D",
          "YXNoVHJhY2suQ3RSZXNwb25zZU1ldGEiygEKElNjYW5CYXRjaEJpbGxzUHVz",
          "aBITCgtOYW1lc3BhY2VJZBgBIAEoCRIzCglJbWFnZURhdGEYAiABKAsyGy5n",
          "b29nbGUucHJvdG9idWYuQnl0ZXNWYWx1ZUgAiAEBEjEKB1BkZkRhdGEYAyAB",
          "KAsyGy5nb29nbGUucHJvdG9idWYuQnl0ZXNWYWx1ZUgBiAEBEg4KBkZpbGVJ",
          "ZBgEIAEoCRINCgVKb2JJZBgFIAEoBUIMCgpfSW1hZ2VEYXRhQgoKCF9QZGZE",
          "YXRhIpIBChNTY2FuQmF0Y2hCaWxsc1NoYXJkEicKBE1ldGEYASABKAsyGS5D",
          "YXNoVHJhY2suQ3RSZXNwb25zZU1ldGESMQoLQ29zdE9iamVjdHMYAiADKAsy",
          "HC5DYXNoVHJhY2suQnVzaW5lc3NDb3N0Q2xhc3MSDQoFSm9iSWQYAyABKAUS",
          "EAoIQ29tcGxldGUYBCABKAgipwEKD1NjYW5CaWxsTWVzc2FnZRITCgtOYW1l",
          "c3BhY2VJZBgBIAEoCRIzCglJbWFnZURhdGEYAiABKAsyGy5nb29nbGUucHJv",
          "dG9idWYuQnl0ZXNWYWx1ZUgAiAEBEjEKBkZpbGVJZBgDIAEoCzIcLmdvb2ds",
          "ZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZUgBiAEBQgwKCl9JbWFnZURhdGFCCQoH",
          "X0ZpbGVJZCJuChBTY2FuQmlsbFJlc3BvbnNlEicKBE1ldGEYASABKAsyGS5D",
          "YXNoVHJhY2suQ3RSZXNwb25zZU1ldGESMQoLQ29zdE9iamVjdHMYAiADKAsy",
          "HC5DYXNoVHJhY2suQnVzaW5lc3NDb3N0Q2xhc3MiuwEKFlNjYW5CaWxsVjJN",
          "ZXNzYWdlU2hhcmQSEwoLTmFtZXNwYWNlSWQYASABKAkSNQoLSW5wdXRGb3Jt",
          "YXQYAiABKAsyGy5nb29nbGUucHJvdG9idWYuSW50MzJWYWx1ZUgAiAEBEjUK",
          "C1N0cmVhbUNodW5rGAMgASgLMhsuZ29vZ2xlLnByb3RvYnVmLkJ5dGVzVmFs",
          "dWVIAYgBAUIOCgxfSW5wdXRGb3JtYXRCDgoMX1N0cmVhbUNodW5rInAKElNj",
          "YW5CaWxsVjJSZXNwb25zZRInCgRNZXRhGAEgASgLMhkuQ2FzaFRyYWNrLkN0",
          "UmVzcG9uc2VNZXRhEjEKC0Nvc3RPYmplY3RzGAIgAygLMhwuQ2FzaFRyYWNr",
          "LkJ1c2luZXNzQ29zdENsYXNzIogBChdHZXRCdXNpbmVzc0Nvc3RzTWVzc2Fn",
          "ZRITCgtOYW1lc3BhY2VJZBgBIAEoCRIrCgdNaW5EYXRlGAIgASgLMhouZ29vZ",
          "2xlLnByb3RvYnVmLlRpbWVzdGFtcBIrCgdNYXhEYXRlGAMgASgLMhouZ29vZ",
          "2xlLnByb3RvYnVmLlRpbWVzdGFtcCJwChhHZXRCdXNpbmVzc0Nvc3RzUmVz",
          "cG9uc2USJwoETWV0YRgBIAEoCzIZLkNhc2hUcmFjay5DdFJlc3BvbnNlTWV0",
          "YRIrCgVDb3N0cxgCIAMoCzIcLkNhc2hUcmFjay5CdXNpbmVzc0Nvc3RDbGFz",
          "cyLgAQoWQWRkQnVzaW5lc3NDb3N0TWVzc2FnZRITCgtOYW1lc3BhY2VJZBgB",
          "IAEoCRIxCg1FZmZlY3RpdmVEYXRlGAIgASgLMhouZ29vZ2xlLnByb3RvYnVm",
          "LlRpbWVzdGFtcBISCgpDb3N0QW1vdW50GAMgASgJEhkKEUNvc3RUYXhQZXJj",
          "ZW50YWdlGAQgASgJEhEKCVRheFNjaGVtZRgFIAEoBRIxCgZGaWxlSWQYBiAB",
          "KAsyHC5nb29nbGUucHJvdG9idWYuU3RyaW5nVmFsdWVIAIgBAUIJCgdfRmls",
          "ZUlkIkIKF0FkZEJ1c2luZXNzQ29zdFJlc3BvbnNlEicKBE1ldGEYASABKAsy",
          "GS5DYXNoVHJhY2suQ3RSZXNwb25zZU1ldGEiMQoZUmVtb3ZlQnVzaW5lc3ND",
          "b3N0TWVzc2FnZRIUCgxDb3N0UmVjb3JkSWQYASABKAkiRQoaUmVtb3ZlQnVz",
          "aW5lc3NDb3N0UmVzcG9uc2USJwoETWV0YRgBIAEoCzIZLkNhc2hUcmFjay5D",
          "dFJlc3BvbnNlTWV0YSIwCh5HZW5lcmF0ZUJ1c2luZXNzQ29zdFBkZk1lc3Nh",
          "Z2USDgoGQ29zdElkGAEgASgJIvgBCh9HZW5lcmF0ZUJ1c2luZXNzQ29zdFBk",
          "ZlJlc3BvbnNlEicKBE1ldGEYASABKAsyGS5DYXNoVHJhY2suQ3RSZXNwb25z",
          "ZU1ldGESNwoNRG9jdW1lbnRCeXRlcxgCIAEoCzIbLmdvb2dsZS5wcm90b2J1",
          "Zi5CeXRlc1ZhbHVlSACIAQESFwoPSXNSZWNvbnN0cnVjdGVkGAMgASgIEjcK",
          "DFN0b3JlZEZpbGVJZBgEIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdW",
          "YWx1ZUgBiAEBQhAKDl9Eb2N1bWVudEJ5dGVzQg8KDV9TdG9yZWRGaWxlSWQi",
          "wwEKI1NldEJ1c2luZXNzQ29zdFBheW1lbnRTdGF0dXNNZXNzYWdlEg4KBkNv",
          "c3RJZBgBIAEoCRIOCgZTdGF0dXMYAiABKAUSMwoKT2NjdXJyZWRBdBgDIAEo",
          "CzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXBIAIgBARIvCgROb3RlGAQg",
          "ASgLMhwuZ29vZ2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVlSAGIAQFCDQoLX09j",
          "Y3VycmVkQXRCBwoFX05vdGUiewokU2V0QnVzaW5lc3NDb3N0UGF5bWVudFN0",
          "YXR1c1Jlc3BvbnNlEicKBE1ldGEYASABKAsyGS5DYXNoVHJhY2suQ3RSZXNw",
          "b25zZU1ldGESKgoEQ29zdBgCIAEoCzIcLkNhc2hUcmFjay5CdXNpbmVzc0Nv",
          "c3RDbGFzczLxBwoUQnVzaW5lc3NDb3N0RXhjaGFuZ2USXgoTR2V0QnVzaW5l",
          "c3NDb3N0c1JwYxIiLkNhc2hUcmFjay5HZXRCdXNpbmVzc0Nvc3RzTWVzc2Fn",
          "ZRojLkNhc2hUcmFjay5HZXRCdXNpbmVzc0Nvc3RzUmVzcG9uc2USWwoSQWRk",
          "QnVzaW5lc3NDb3N0UnBjEiEuQ2FzaFRyYWNrLkFkZEJ1c2luZXNzQ29zdE1l",
          "c3NhZ2UaIi5DYXNoVHJhY2suQWRkQnVzaW5lc3NDb3N0UmVzcG9uc2USZAoV",
          "UmVtb3ZlQnVzaW5lc3NDb3N0UnBjEiQuQ2FzaFRyYWNrLlJlbW92ZUJ1c2lu",
          "ZXNzQ29zdE1lc3NhZ2UaJS5DYXNoVHJhY2suUmVtb3ZlQnVzaW5lc3NDb3N0",
          "UmVzcG9uc2USRgoLU2NhbkJpbGxScGMSGi5DYXNoVHJhY2suU2NhbkJpbGxN",
          "ZXNzYWdlGhsuQ2FzaFRyYWNrLlNjYW5CaWxsUmVzcG9uc2USUwoNU2NhbkJp",
          "bGxWMlJwYxIhLkNhc2hUcmFjay5TY2FuQmlsbFYyTWVzc2FnZVNoYXJkGh0u",
          "Q2FzaFRyYWNrLlNjYW5CaWxsVjJSZXNwb25zZSgBElkKFFNjYW5CYXRjaEJp",
          "bGxzU3RyZWFtEh0uQ2FzaFRyYWNrLlNjYW5CYXRjaEJpbGxzUHVzaBoeLkNh",
          "c2hUcmFjay5TY2FuQmF0Y2hCaWxsc1NoYXJkKAEwARJbChJHZXRQZW5kaW5n",
          "Q29zdHNScGMSIS5DYXNoVHJhY2suR2V0UGVuZGluZ0Nvc3RzTWVzc2FnZRoi",
          "LkNhc2hUcmFjay5HZXRQZW5kaW5nQ29zdHNSZXNwb25zZRJnChZWYWxpZGF0",
          "ZVBlbmRpbmdDb3N0UnBjEiUuQ2FzaFRyYWNrLlZhbGlkYXRlUGVuZGluZ0Nv",
          "c3RNZXNzYWdlGiYuQ2FzaFRyYWNrLlZhbGlkYXRlUGVuZGluZ0Nvc3RSZXNw",
          "b25zZRJzChpHZW5lcmF0ZUJ1c2luZXNzQ29zdFBkZlJwYxIpLkNhc2hUcmFj",
          "ay5HZW5lcmF0ZUJ1c2luZXNzQ29zdFBkZk1lc3NhZ2UaKi5DYXNoVHJhY2su",
          "R2VuZXJhdGVCdXNpbmVzc0Nvc3RQZGZSZXNwb25zZRKCAQofU2V0QnVzaW5l",
          "c3NDb3N0UGF5bWVudFN0YXR1c1JwYxIuLkNhc2hUcmFjay5TZXRCdXNpbmVz",
          "c0Nvc3RQYXltZW50U3RhdHVzTWVzc2FnZRovLkNhc2hUcmFjay5TZXRCdXNp",
          "bmVzc0Nvc3RQYXltZW50U3RhdHVzUmVzcG9uc2VCEqoCD0Nhc2hUcmFjay5Q",
          "cm90b2IGcHJvdG8z"));
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::ValnoNor.Proto.EnumsReflection.Descriptor, global::ValnoNor.Proto.ModelsReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetPendingCostsMessage), global::ValnoNor.Proto.GetPendingCostsMessage.Parser, new[]{ "NamespaceId" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetPendingCostsResponse), global::ValnoNor.Proto.GetPendingCostsResponse.Parser, new[]{ "Meta", "Costs" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.ValidatePendingCostMessage), global::ValnoNor.Proto.ValidatePendingCostMessage.Parser, new[]{ "CostId", "NewCost" }, new[]{ "NewCost" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.ValidatePendingCostResponse), global::ValnoNor.Proto.ValidatePendingCostResponse.Parser, new[]{ "Meta" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.ScanBatchBillsPush), global::ValnoNor.Proto.ScanBatchBillsPush.Parser, new[]{ "NamespaceId", "ImageData", "PdfData", "FileId", "JobId" }, new[]{ "ImageData", "PdfData" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.ScanBatchBillsShard), global::ValnoNor.Proto.ScanBatchBillsShard.Parser, new[]{ "Meta", "CostObjects", "JobId", "Complete" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.ScanBillMessage), global::ValnoNor.Proto.ScanBillMessage.Parser, new[]{ "NamespaceId", "ImageData", "FileId" }, new[]{ "ImageData", "FileId" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.ScanBillResponse), global::ValnoNor.Proto.ScanBillResponse.Parser, new[]{ "Meta", "CostObjects" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.ScanBillV2MessageShard), global::ValnoNor.Proto.ScanBillV2MessageShard.Parser, new[]{ "NamespaceId", "InputFormat", "StreamChunk" }, new[]{ "InputFormat", "StreamChunk" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.ScanBillV2Response), global::ValnoNor.Proto.ScanBillV2Response.Parser, new[]{ "Meta", "CostObjects" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetBusinessCostsMessage), global::ValnoNor.Proto.GetBusinessCostsMessage.Parser, new[]{ "NamespaceId", "MinDate", "MaxDate" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetBusinessCostsResponse), global::ValnoNor.Proto.GetBusinessCostsResponse.Parser, new[]{ "Meta", "Costs" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.AddBusinessCostMessage), global::ValnoNor.Proto.AddBusinessCostMessage.Parser, new[]{ "NamespaceId", "EffectiveDate", "CostAmount", "CostTaxPercentage", "TaxScheme", "FileId" }, new[]{ "FileId" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.AddBusinessCostResponse), global::ValnoNor.Proto.AddBusinessCostResponse.Parser, new[]{ "Meta" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.RemoveBusinessCostMessage), global::ValnoNor.Proto.RemoveBusinessCostMessage.Parser, new[]{ "CostRecordId" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.RemoveBusinessCostResponse), global::ValnoNor.Proto.RemoveBusinessCostResponse.Parser, new[]{ "Meta" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GenerateBusinessCostPdfMessage), global::ValnoNor.Proto.GenerateBusinessCostPdfMessage.Parser, new[]{ "CostId" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GenerateBusinessCostPdfResponse), global::ValnoNor.Proto.GenerateBusinessCostPdfResponse.Parser, new[]{ "Meta", "DocumentBytes", "IsReconstructed", "StoredFileId" }, new[]{ "DocumentBytes", "StoredFileId" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.SetBusinessCostPaymentStatusMessage), global::ValnoNor.Proto.SetBusinessCostPaymentStatusMessage.Parser, new[]{ "CostId", "Status", "OccurredAt", "Note" }, new[]{ "OccurredAt", "Note" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.SetBusinessCostPaymentStatusResponse), global::ValnoNor.Proto.SetBusinessCostPaymentStatusResponse.Parser, new[]{ "Meta", "Cost" }, null, null, null, null)
        }));
  }
  #endregion

}
#endregion

}

#endregion Designer generated code
