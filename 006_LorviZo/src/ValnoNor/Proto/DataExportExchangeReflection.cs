#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto {

  /// <summary>Holder for reflection information generated from DataExportExchange.proto</summary>
  public static partial class DataExportExchangeReflection {
    #region Descriptor
    /// <summary>File descriptor for DataExportExchange.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this property runs the static constructor first if it has not run yet, so a caller
      // never sees the field before it is assigned. If that constructor threw, this access raises
      // TypeInitializationException instead of returning a value.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned exactly once, at the end of the static constructor, and never changed afterwards.
    /// With no setter, every caller of Descriptor shares this one instance.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this constructor at most once and serializes it across threads, so building
    /// the descriptor needs no locking here. Decoding comes first because FromGeneratedCode needs
    /// the whole byte array up front. A failure in either step leaves the class unusable for the
    /// rest of the application domain, and every later access rethrows the same
    /// TypeInitializationException. Such failures include malformed base64, descriptor bytes the
    /// library rejects, or a dependency it cannot resolve.
    /// </summary>
    static DataExportExchangeReflection() {
      // The chunks are joined with string.Concat before decoding, so they act as one continuous
      // base64 text. Their order and exact characters matter, and padding is only valid at the
      // very end, as in the last chunk. Editing, dropping or reordering any chunk either makes
      // Convert.FromBase64String throw FormatException or yields bytes that no longer line up with
      // the type table passed to FromGeneratedCode below.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChhEYXRhRXhwb3J0RXhjaGFuZ2UucHJvdG8SCUNhc2hUcmFjaxoeZ29vZ2xl",
            "L3Byb3RvYnVmL3dyYXBwZXJzLnByb3RvGh9nb29nbGUvcHJvdG9idWYvdGlt",
            "ZXN0YW1wLnByb3RvGgtFbnVtcy5wcm90bxoMTW9kZWxzLnByb3RvIoIBChdH",
            "ZXRFeHBvcnRSZWNvcmRzTWVzc2FnZRITCgtOYW1lc3BhY2VJZBgBIAEoCRIp",
            "CgVTdGFydBgCIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASJwoD",
            "RW5kGAMgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcCJ2ChhHZXRF",
            "eHBvcnRSZWNvcmRzUmVzcG9uc2USJwoETWV0YRgBIAEoCzIZLkNhc2hUcmFj",
            "ay5DdFJlc3BvbnNlTWV0YRIxCgdSZWNvcmRzGAIgAygLMiAuQ2FzaFRyYWNr",
            "LkRhdGFFeHBvcnRSZWNvcmRDbGFzcyIpChVEb3dubG9hZEV4cG9ydE1lc3Nh",
            "Z2USEAoIUmVwb3J0SWQYASABKAkicwoWRG93bmxvYWRFeHBvcnRSZXNwb25z",
            "ZRInCgRNZXRhGAEgASgLMhkuQ2FzaFRyYWNrLkN0UmVzcG9uc2VNZXRhEhwK",
            "D0ZpbGVEb3dubG9hZFVybBgCIAEoCUgAiAEBQhIKEF9GaWxlRG93bmxvYWRV",
            "cmwimgEKF0dldEV4cG9ydFN1bW1hcnlNZXNzYWdlEhMKC05hbWVzcGFjZUlk",
            "GAEgASgJEisKB01pbkRhdGUYAiABKAsyGi5nb29nbGUucHJvdG9idWYuVGlt",
            "ZXN0YW1wEisKB01heERhdGUYAyABKAsyGi5nb29nbGUucHJvdG9idWYuVGlt",
            "ZXN0YW1wEhAKCFN0YXR1c2VzGAQgAygFIqwKChhHZXRFeHBvcnRTdW1tYXJ5",
            "UmVzcG9uc2USJwoETWV0YRgBIAEoCzIZLkNhc2hUcmFjay5DdFJlc3BvbnNl",
            "TWV0YRIRCglCaWxsQ291bnQYAiABKAMSEQoJSXRlbUNvdW50GAMgASgDEhAK",
            "CFRvdGFsVGF4GAQgASgJEhIKClRvdGFsTm9UYXgYBSABKAkSNwoPU29sZEl0",
            "ZW1SZWNvcmRzGAYgAygLMh4uQ2FzaFRyYWNrLkl0ZW1TYWxlQ291bnRSZWNv",
            "cmQSMwoNQnVzaW5lc3NDb3N0cxgHIAMoCzIcLkNhc2hUcmFjay5CdXNpbmVz",
            "c0Nvc3RDbGFzcxIfChdOZWdhdGl2ZUJhbGFuY2VUb3RhbFRheBgIIAEoCRIh",
            "ChlOZWdhdGl2ZUJhbGFuY2VUb3RhbE5vVGF4GAkgASgJEhkKDFBhaWRUb3Rh",
            "bFRheBgKIAEoCUgAiAEBEhsKDlBhaWRUb3RhbE5vVGF4GAsgASgJSAGIAQES",
            "GwoOVW5wYWlkVG90YWxUYXgYDCABKAlIAogBARIdChBVbnBhaWRUb3RhbE5v",
            "VGF4GA0gASgJSAOIAQESIQoUTm90RmluYWxpemVkVG90YWxUYXgYDiABKAlI",
            "BIgBARIjChZOb3RGaW5hbGl6ZWRUb3RhbE5vVGF4GA8gASgJSAWIAQESJwoa",
            "SW5jb21pbmdDcmVkaXROb3RlVG90YWxUYXgYECABKAlIBogBARIpChxJbmNv",
            "bWluZ0NyZWRpdE5vdGVUb3RhbE5vVGF4GBEgASgJSAeIAQESJAoXSW5jb21p",
            "bmdDcmVkaXROb3RlQ291bnQYEiABKANICIgBARIjChZDb3N0Q3JlZGl0Tm90",
            "ZVRvdGFsVGF4GBMgASgJSAmIAQESJQoYQ29zdENyZWRpdE5vdGVUb3RhbE5v",
            "VGF4GBQgASgJSAqIAQESPwoTSW5jb21pbmdDcmVkaXROb3RlcxgVIAMoCzIi",
            "LkNhc2hUcmFjay5JbmNvbWluZ0NyZWRpdE5vdGVDbGFzcxIjChZDcmVkaXRz",
            "UmVmdW5kc1RvdGFsVGF4GBYgASgJSAuIAQESJQoYQ3JlZGl0c1JlZnVuZHNU",
            "b3RhbE5vVGF4GBcgASgJSAyIAQESJgoZU2FsZXNBZnRlckNyZWRpdHNUb3Rh",
            "bFRheBgYIAEoCUgNiAEBEigKG1NhbGVzQWZ0ZXJDcmVkaXRzVG90YWxOb1Rh",
            "eBgZIAEoCUgOiAEBQg8KDV9QYWlkVG90YWxUYXhCEQoPX1BhaWRUb3RhbE5v",
            "VGF4QhEKD19VbnBhaWRUb3RhbFRheEITChFfVW5wYWlkVG90YWxOb1RheEIX",
            "ChVfTm90RmluYWxpemVkVG90YWxUYXhCGQoXX05vdEZpbmFsaXplZFRvdGFs",
            "Tm9UYXhCHQobX0luY29taW5nQ3JlZGl0Tm90ZVRvdGFsVGF4Qh8KHV9JbmNv",
            "bWluZ0NyZWRpdE5vdGVUb3RhbE5vVGF4QhoKGF9JbmNvbWluZ0NyZWRpdE5v",
            "dGVDb3VudEIZChdfQ29zdENyZWRpdE5vdGVUb3RhbFRheEIbChlfQ29zdENy",
            "ZWRpdE5vdGVUb3RhbE5vVGF4QhkKF19DcmVkaXRzUmVmdW5kc1RvdGFsVGF4",
            "QhsKGV9DcmVkaXRzUmVmdW5kc1RvdGFsTm9UYXhCHAoaX1NhbGVzQWZ0ZXJD",
            "cmVkaXRzVG90YWxUYXhCHgocX1NhbGVzQWZ0ZXJDcmVkaXRzVG90YWxOb1Rh",
            "eCKNAQoQUGFja0JpbGxzTWVzc2FnZRITCgtOYW1lc3BhY2VJZBgBIAEoCRIp",
            "CgVTdGFydBgCIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASJwoD",
            "RW5kGAMgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIQCghTdGF0",
            "dXNlcxgEIAMoBSJpChFQYWNrQmlsbHNSZXNwb25zZRInCgRNZXRhGAEgASgL",
            "MhkuQ2FzaFRyYWNrLkN0UmVzcG9uc2VNZXRhEisKBUJpbGxzGAIgAygLMhwu",
            "Q2FzaFRyYWNrLkN1c3RvbWVyQmlsbENsYXNzIuwCChhHZW5lcmF0ZVppcEV4",
            "cG9ydE1lc3NhZ2USEwoLTmFtZXNwYWNlSWQYASABKAkSHgoWQXR0YWNoQmls",
            "bHNBc0RvY3VtZW50cxgCIAEoCBIiChVHcm91cEJpbGxzQnlUaW1lc3RhbXAY",
            "AyABKAhIAIgBARI2CgxHcm91cGluZ01vZGUYBCABKAsyGy5nb29nbGUucHJv",
            "dG9idWYuSW50MzJWYWx1ZUgBiAEBEhQKDGluY2x1ZGVDb3N0cxgFIAEoCBIt",
            "CglTdGFydERhdGUYBiABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1w",
            "EisKB0VuZERhdGUYByABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1w",
            "EhAKCExhbmd1YWdlGAggASgFEhAKCFN0YXR1c2VzGAkgAygFQhgKFl9Hcm91",
            "cEJpbGxzQnlUaW1lc3RhbXBCDwoNX0dyb3VwaW5nTW9kZSK5AgoeR2VuZXJh",
            "dGVaaXBFeHBvcnRSZXNwb25zZVNoYXJkEicKBE1ldGEYASABKAsyGS5DYXNo",
            "VHJhY2suQ3RSZXNwb25zZU1ldGESDwoHSXNGaW5hbBgCIAEoCBI1CgtaaXBG",
            "aWxlRGF0YRgDIAEoCzIbLmdvb2dsZS5wcm90b2J1Zi5CeXRlc1ZhbHVlSACI",
            "AQESOwoMUHJvZ3Jlc3NJbmZvGAQgASgLMiAuQ2FzaFRyYWNrLlppcEV4cG9y",
            "dFByb2dyZXNzSW5mb0gBiAEBEjcKDEV4cG9ydEZpbGVJZBgFIAEoCzIcLmdv",
            "b2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZUgCiAEBQg4KDF9aaXBGaWxlRGF0",
            "YUIPCg1fUHJvZ3Jlc3NJbmZvQg8KDV9FeHBvcnRGaWxlSWQiNwoVWmlwRXhw",
            "b3J0UHJvZ3Jlc3NJbmZvEg8KB0N1cnJlbnQYASABKAUSDQoFVG90YWwYAiAB",
            "KAUigAEKGVN0YXJ0WmlwRXhwb3J0Sm9iUmVzcG9uc2USJwoETWV0YRgBIAEo",
            "CzIZLkNhc2hUcmFjay5DdFJlc3BvbnNlTWV0YRIwCgVKb2JJZBgCIAEoCzIc",
            "Lmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZUgAiAEBQggKBl9Kb2JJZCIt",
            "ChxHZXRaaXBFeHBvcnRKb2JTdGF0dXNNZXNzYWdlEg0KBUpvYklkGAEgASgJ",
            "Ij0KG1ppcEV4cG9ydEdlbmVyYXRpb25Qcm9ncmVzcxIPCgdDdXJyZW50GAEg",
            "ASgFEg0KBVRvdGFsGAIgASgFIkYKGVppcEV4cG9ydERvd25sb2FkUHJvZ3Jl",
            "c3MSEgoKRG93bmxvYWRlZBgBIAEoAxIVCg1Eb3dubG9hZFRvdGFsGAIgASgD",
            "IpUDCh1HZXRaaXBFeHBvcnRKb2JTdGF0dXNSZXNwb25zZRInCgRNZXRhGAEg",
            "ASgLMhkuQ2FzaFRyYWNrLkN0UmVzcG9uc2VNZXRhEisKBVN0YXRlGAIgASgO",
            "MhwuQ2FzaFRyYWNrLlppcEV4cG9ydEpvYlN0YXRlEj8KCkdlbmVyYXRpb24Y",
            "AyABKAsyJi5DYXNoVHJhY2suWmlwRXhwb3J0R2VuZXJhdGlvblByb2dyZXNz",
            "SACIAQESOwoIRG93bmxvYWQYBCABKAsyJC5DYXNoVHJhY2suWmlwRXhwb3J0",
            "RG93bmxvYWRQcm9ncmVzc0gBiAEBEjcKDEV4cG9ydEZpbGVJZBgFIAEoCzIc",
            "Lmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZUgCiAEBEjAKBUVycm9yGAYg",
            "ASgLMhwuZ29vZ2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVlSAOIAQFCDQoLX0dl",
            "bmVyYXRpb25CCwoJX0Rvd25sb2FkQg8KDV9FeHBvcnRGaWxlSWRCCAoGX0Vy",
            "cm9yIs8BChpHZW5lcmF0ZVNwcmVhZHNoZWV0TWVzc2FnZRITCgtOYW1lc3Bh",
            "Y2VJZBgBIAEoCRIuCgpNaW5VdGNEYXRlGAIgASgLMhouZ29vZ2xlLnByb3Rv",
            "YnVmLlRpbWVzdGFtcBIuCgpNYXhVdGNEYXRlGAMgASgLMhouZ29vZ2xlLnBy",
            "b3RvYnVmLlRpbWVzdGFtcBIUCgxJbmNsdWRlQ29zdHMYBCABKAgSFAoMR3Jv",
            "dXBpbmdNb2RlGAUgASgFEhAKCFN0YXR1c2VzGAYgAygFIpkBChtHZW5lcmF0",
            "ZVNwcmVhZHNoZWV0UmVzcG9uc2USJwoETWV0YRgBIAEoCzIZLkNhc2hUcmFj",
            "ay5DdFJlc3BvbnNlTWV0YRI7ChFTcHJlYWRzaGVldFN0cmVhbRgCIAEoCzIb",
            "Lmdvb2dsZS5wcm90b2J1Zi5CeXRlc1ZhbHVlSACIAQFCFAoSX1NwcmVhZHNo",
            "ZWV0U3RyZWFtKq4BChFaaXBFeHBvcnRKb2JTdGF0ZRIgChxaaXBFeHBvcnRK",
            "b2JTdGF0ZVVuc3BlY2lmaWVkEAASHAoYWmlwRXhwb3J0Sm9iU3RhdGVQZW5k",
            "aW5nEAESHAoYWmlwRXhwb3J0Sm9iU3RhdGVSdW5uaW5nEAISHgoaWmlwRXhw",
            "b3J0Sm9iU3RhdGVDb21wbGV0ZWQQAxIbChdaaXBFeHBvcnRKb2JTdGF0ZUZh",
            "aWxlZBAEMp4GChJEYXRhRXhwb3J0RXhjaGFuZ2USXgoTR2V0RXhwb3J0U3Vt",
            "bWFyeVJwYxIiLkNhc2hUcmFjay5HZXRFeHBvcnRTdW1tYXJ5TWVzc2FnZRoj",
            "LkNhc2hUcmFjay5HZXRFeHBvcnRTdW1tYXJ5UmVzcG9uc2USSQoMUGFja0Jp",
            "bGxzUnBjEhsuQ2FzaFRyYWNrLlBhY2tCaWxsc01lc3NhZ2UaHC5DYXNoVHJh",
            "Y2suUGFja0JpbGxzUmVzcG9uc2USaAoUR2VuZXJhdGVaaXBFeHBvcnRScGMS",
            "Iy5DYXNoVHJhY2suR2VuZXJhdGVaaXBFeHBvcnRNZXNzYWdlGikuQ2FzaFRy",
            "YWNrLkdlbmVyYXRlWmlwRXhwb3J0UmVzcG9uc2VTaGFyZDABEmEKFFN0YXJ0",
            "WmlwRXhwb3J0Sm9iUnBjEiMuQ2FzaFRyYWNrLkdlbmVyYXRlWmlwRXhwb3J0",
            "TWVzc2FnZRokLkNhc2hUcmFjay5TdGFydFppcEV4cG9ydEpvYlJlc3BvbnNl",
            "Em0KGEdldFppcEV4cG9ydEpvYlN0YXR1c1JwYxInLkNhc2hUcmFjay5HZXRa",
            "aXBFeHBvcnRKb2JTdGF0dXNNZXNzYWdlGiguQ2FzaFRyYWNrLkdldFppcEV4",
            "cG9ydEpvYlN0YXR1c1Jlc3BvbnNlElsKEEdldEV4cG9ydFJlY29yZHMSIi5D",
            "YXNoVHJhY2suR2V0RXhwb3J0UmVjb3Jkc01lc3NhZ2UaIy5DYXNoVHJhY2su",
            "R2V0RXhwb3J0UmVjb3Jkc1Jlc3BvbnNlElsKFERvd25sb2FkRXhwb3J0QmFj",
            "a3VwEiAuQ2FzaFRyYWNrLkRvd25sb2FkRXhwb3J0TWVzc2FnZRohLkNhc2hU",
            "cmFjay5Eb3dubG9hZEV4cG9ydFJlc3BvbnNlEmcKFkdlbmVyYXRlU3ByZWFk",
            "c2hlZXRScGMSJS5DYXNoVHJhY2suR2VuZXJhdGVTcHJlYWRzaGVldE1lc3Nh",
            "Z2UaJi5DYXNoVHJhY2suR2VuZXJhdGVTcHJlYWRzaGVldFJlc3BvbnNlQhKq",
            "Ag9DYXNoVHJhY2suUHJvdG9iBnByb3RvMw=="));
      // Reading each dependency's Descriptor runs that class's static constructor before this
      // descriptor is built, so the descriptors it depends on already exist when cross-file
      // references are resolved. The message table is matched to the encoded messages by position,
      // and each name array to fields and oneofs in order, so entries must keep the encoded
      // declaration order. In each entry the first array holds property names and the second, when
      // not null, oneof names. For example, GetExportSummaryResponse lists 25 properties, 15 of
      // which also appear as oneof names, while IncomingCreditNotes and SoldItemRecords appear
      // only as properties.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::ValnoNor.Proto.EnumsReflection.Descriptor, global::ValnoNor.Proto.ModelsReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::ValnoNor.Proto.ZipExportJobState), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetExportRecordsMessage), global::ValnoNor.Proto.GetExportRecordsMessage.Parser, new[]{ "NamespaceId", "Start", "End" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetExportRecordsResponse), global::ValnoNor.Proto.GetExportRecordsResponse.Parser, new[]{ "Meta", "Records" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.DownloadExportMessage), global::ValnoNor.Proto.DownloadExportMessage.Parser, new[]{ "ReportId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.DownloadExportResponse), global::ValnoNor.Proto.DownloadExportResponse.Parser, new[]{ "Meta", "FileDownloadUrl" }, new[]{ "FileDownloadUrl" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetExportSummaryMessage), global::ValnoNor.Proto.GetExportSummaryMessage.Parser, new[]{ "NamespaceId", "MinDate", "MaxDate", "Statuses" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetExportSummaryResponse), global::ValnoNor.Proto.GetExportSummaryResponse.Parser, new[]{ "Meta", "BillCount", "ItemCount", "TotalTax", "TotalNoTax", "SoldItemRecords", "BusinessCosts", "NegativeBalanceTotalTax", "NegativeBalanceTotalNoTax", "PaidTotalTax", "PaidTotalNoTax", "UnpaidTotalTax", "UnpaidTotalNoTax", "NotFinalizedTotalTax", "NotFinalizedTotalNoTax", "IncomingCreditNoteTotalTax", "IncomingCreditNoteTotalNoTax", "IncomingCreditNoteCount", "CostCreditNoteTotalTax", "CostCreditNoteTotalNoTax", "IncomingCreditNotes", "CreditsRefundsTotalTax", "CreditsRefundsTotalNoTax", "SalesAfterCreditsTotalTax", "SalesAfterCreditsTotalNoTax" }, new[]{ "PaidTotalTax", "PaidTotalNoTax", "UnpaidTotalTax", "UnpaidTotalNoTax", "NotFinalizedTotalTax", "NotFinalizedTotalNoTax", "IncomingCreditNoteTotalTax", "IncomingCreditNoteTotalNoTax", "IncomingCreditNoteCount", "CostCreditNoteTotalTax", "CostCreditNoteTotalNoTax", "CreditsRefundsTotalTax", "CreditsRefundsTotalNoTax", "SalesAfterCreditsTotalTax", "SalesAfterCreditsTotalNoTax" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.PackBillsMessage), global::ValnoNor.Proto.PackBillsMessage.Parser, new[]{ "NamespaceId", "Start", "End", "Statuses" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.PackBillsResponse), global::ValnoNor.Proto.PackBillsResponse.Parser, new[]{ "Meta", "Bills" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GenerateZipExportMessage), global::ValnoNor.Proto.GenerateZipExportMessage.Parser, new[]{ "NamespaceId", "AttachBillsAsDocuments", "GroupBillsByTimestamp", "GroupingMode", "IncludeCosts", "StartDate", "EndDate", "Language", "Statuses" }, new[]{ "GroupBillsByTimestamp", "GroupingMode" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GenerateZipExportResponseShard), global::ValnoNor.Proto.GenerateZipExportResponseShard.Parser, new[]{ "Meta", "IsFinal", "ZipFileData", "ProgressInfo", "ExportFileId" }, new[]{ "ZipFileData", "ProgressInfo", "ExportFileId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.ZipExportProgressInfo), global::ValnoNor.Proto.ZipExportProgressInfo.Parser, new[]{ "Current", "Total" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.StartZipExportJobResponse), global::ValnoNor.Proto.StartZipExportJobResponse.Parser, new[]{ "Meta", "JobId" }, new[]{ "JobId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetZipExportJobStatusMessage), global::ValnoNor.Proto.GetZipExportJobStatusMessage.Parser, new[]{ "JobId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.ZipExportGenerationProgress), global::ValnoNor.Proto.ZipExportGenerationProgress.Parser, new[]{ "Current", "Total" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.ZipExportDownloadProgress), global::ValnoNor.Proto.ZipExportDownloadProgress.Parser, new[]{ "Downloaded", "DownloadTotal" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetZipExportJobStatusResponse), global::ValnoNor.Proto.GetZipExportJobStatusResponse.Parser, new[]{ "Meta", "State", "Generation", "Download", "ExportFileId", "Error" }, new[]{ "Generation", "Download", "ExportFileId", "Error" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GenerateSpreadsheetMessage), global::ValnoNor.Proto.GenerateSpreadsheetMessage.Parser, new[]{ "NamespaceId", "MinUtcDate", "MaxUtcDate", "IncludeCosts", "GroupingMode", "Statuses" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GenerateSpreadsheetResponse), global::ValnoNor.Proto.GenerateSpreadsheetResponse.Parser, new[]{ "Meta", "SpreadsheetStream" }, new[]{ "SpreadsheetStream" }, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
