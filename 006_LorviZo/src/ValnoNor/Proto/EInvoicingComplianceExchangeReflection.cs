/*
 * Decodes a protobuf file descriptor kept in the class as base64 text, links it to the protobuf
 * wrapper types and to the Models descriptor it imports, and exposes the result through the static
 * Descriptor property. The static constructor does all the work. It turns the concatenated text
 * chunks into bytes, then hands the Protobuf runtime three things: those bytes, the two dependency
 * descriptors, and a table of 23 C# message classes with their parsers and property names. The
 * descriptor is built once and never reassigned, so every caller shares one instance.
 * Google.Protobuf's reflection and JSON support can then reach the fields of these request and
 * response messages through it.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto {

  /// <summary>Holder for reflection information generated from EInvoicingComplianceExchange.proto</summary>
  public static class EInvoicingComplianceExchangeReflection {

    #region Descriptor
    /// <summary>File descriptor for EInvoicingComplianceExchange.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this property is what first triggers the static constructor, because the runtime
      // runs a type's static constructor before any of its static members are used, so callers
      // normally get the fully built descriptor. If the constructor throws, for example because
      // the bytes do not decode or the descriptor fails to link, this access throws
      // TypeInitializationException instead. Every later use of the class throws the same
      // exception for the rest of the process, so one bad descriptor disables the whole type
      // rather than returning null.
      get { return descriptor; }
    }
    /// <summary>
    /// The one shared FileDescriptor for this class. It is private, assigned only at the end of the
    /// static constructor and read only through the Descriptor getter, so nothing outside can
    /// replace it after construction.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this body once per process and makes concurrent first callers wait for it
    /// to finish, which is why the field needs no lock. The steps must run in this order: the text
    /// is decoded into bytes first, and only then is FromGeneratedCode called. Reading
    /// WrappersReflection.Descriptor and ModelsReflection.Descriptor inside its argument list
    /// forces those classes' own static initialisation to run first. That way the imported
    /// descriptors already exist when this one is linked against them.
    /// </summary>
    static EInvoicingComplianceExchangeReflection() {
      // The descriptor bytes are written as many short string literals joined with string.Concat,
      // and Convert.FromBase64String then decodes them. The chunks mean nothing on their own; only
      // the joined text is valid base64. Editing, reordering or dropping a chunk can fail in two
      // ways. Convert throws FormatException if the text is no longer valid base64. If it decodes
      // to bytes that are not a well-formed descriptor, the parse in the next statement fails
      // instead. Either failure surfaces at the first use of the class, not at build time.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiJFSW52b2ljaW5nQ29tcGxpYW5jZUV4Y2hhbmdlLnByb3RvEglDYXNoVHJh",
            "Y2saHmdvb2dsZS9wcm90b2J1Zi93cmFwcGVycy5wcm90bxoMTW9kZWxzLnBy",
            "b3RvIiAKHkdldEVJbnZvaWNpbmdDb21wbGlhbmNlTWVzc2FnZSKYAQofR2V0",
            "RUludm9pY2luZ0NvbXBsaWFuY2VSZXNwb25zZRInCgRNZXRhGAEgASgLMhku",
            "Q2FzaFRyYWNrLkN0UmVzcG9uc2VNZXRhEj0KCkNvbXBsaWFuY2UYAiABKAsy",
            "JC5DYXNoVHJhY2suRUludm9pY2luZ0NvbXBsaWFuY2VDbGFzc0gAiAEBQg0K",
            "C19Db21wbGlhbmNlIqEBCh9TYXZlRUludm9pY2luZ0xlZ2FsU2V0dXBNZXNz",
            "YWdlEjoKCUxlZ2FsSW5mbxgBIAEoCzInLkNhc2hUcmFjay5NZXRhT3JnTGVn",
            "YWxJbmZvcm1hdGlvbkNsYXNzEjQKCVZhdFN0YXR1cxgCIAEoCzIcLmdvb2ds",
            "ZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZUgAiAEBQgwKCl9WYXRTdGF0dXMimQEK",
            "IFNhdmVFSW52b2ljaW5nTGVnYWxTZXR1cFJlc3BvbnNlEicKBE1ldGEYASAB",
            "KAsyGS5DYXNoVHJhY2suQ3RSZXNwb25zZU1ldGESPQoKQ29tcGxpYW5jZRgC",
            "IAEoCzIkLkNhc2hUcmFjay5FSW52b2ljaW5nQ29tcGxpYW5jZUNsYXNzSACI",
            "AQFCDQoLX0NvbXBsaWFuY2UiNAoiQ29tcGxldGVFSW52b2ljaW5nU2V0dXBT",
            "dGVwTWVzc2FnZRIOCgZTdGVwSWQYASABKAkinAEKI0NvbXBsZXRlRUludm9p",
            "Y2luZ1NldHVwU3RlcFJlc3BvbnNlEicKBE1ldGEYASABKAsyGS5DYXNoVHJh",
            "Y2suQ3RSZXNwb25zZU1ldGESPQoKQ29tcGxpYW5jZRgCIAEoCzIkLkNhc2hU",
            "cmFjay5FSW52b2ljaW5nQ29tcGxpYW5jZUNsYXNzSACIAQFCDQoLX0NvbXBs",
            "aWFuY2UieAopR2VuZXJhdGVFSW52b2ljaW5nTWFuZGF0ZVJldmlld1BkZk1l",
            "c3NhZ2USEQoJRmlyc3ROYW1lGAEgASgJEhAKCExhc3ROYW1lGAIgASgJEhAK",
            "CEZ1bmN0aW9uGAMgASgJEhQKDENvbnRhY3RFbWFpbBgEIAEoCSLuAQoqR2Vu",
            "ZXJhdGVFSW52b2ljaW5nTWFuZGF0ZVJldmlld1BkZlJlc3BvbnNlEicKBE1l",
            "dGEYASABKAsyGS5DYXNoVHJhY2suQ3RSZXNwb25zZU1ldGESNwoNRG9jdW1l",
            "bnRCeXRlcxgCIAEoCzIbLmdvb2dsZS5wcm90b2J1Zi5CeXRlc1ZhbHVlSACI",
            "AQESPQoKQ29tcGxpYW5jZRgDIAEoCzIkLkNhc2hUcmFjay5FSW52b2ljaW5n",
            "Q29tcGxpYW5jZUNsYXNzSAGIAQFCEAoOX0RvY3VtZW50Qnl0ZXNCDQoLX0Nv",
            "bXBsaWFuY2UijgEKKUdlbmVyYXRlRUludm9pY2luZ01hbmRhdGVTaWduZWRQ",
            "ZGZNZXNzYWdlEhEKCUZpcnN0TmFtZRgBIAEoCRIQCghMYXN0TmFtZRgCIAEo",
            "CRIQCghGdW5jdGlvbhgDIAEoCRIUCgxDb250YWN0RW1haWwYBCABKAkSFAoM",
            "U2lnbmF0dXJlUG5nGAUgASgMIu4BCipHZW5lcmF0ZUVJbnZvaWNpbmdNYW5k",
            "YXRlU2lnbmVkUGRmUmVzcG9uc2USJwoETWV0YRgBIAEoCzIZLkNhc2hUcmFj",
            "ay5DdFJlc3BvbnNlTWV0YRI3Cg1Eb2N1bWVudEJ5dGVzGAIgASgLMhsuZ29v",
            "Z2xlLnByb3RvYnVmLkJ5dGVzVmFsdWVIAIgBARI9CgpDb21wbGlhbmNlGAMg",
            "ASgLMiQuQ2FzaFRyYWNrLkVJbnZvaWNpbmdDb21wbGlhbmNlQ2xhc3NIAYgB",
            "AUIQCg5fRG9jdW1lbnRCeXRlc0INCgtfQ29tcGxpYW5jZSIqCihHZXRFSW52",
            "b2ljaW5nTWFuZGF0ZVNpZ25lclByZWZpbGxNZXNzYWdlIqQBCilHZXRFSW52",
            "b2ljaW5nTWFuZGF0ZVNpZ25lclByZWZpbGxSZXNwb25zZRInCgRNZXRhGAEg",
            "ASgLMhkuQ2FzaFRyYWNrLkN0UmVzcG9uc2VNZXRhEkMKBlNpZ25lchgCIAEo",
            "CzIuLkNhc2hUcmFjay5FSW52b2ljaW5nTWFuZGF0ZVNpZ25lclByZWZpbGxD",
            "bGFzc0gAiAEBQgkKB19TaWduZXIiJwolR2V0RnJhbmNlT3JnQ29tcGxpYW5j",
            "ZVNldHRpbmdzTWVzc2FnZSKiAQomR2V0RnJhbmNlT3JnQ29tcGxpYW5jZVNl",
            "dHRpbmdzUmVzcG9uc2USJwoETWV0YRgBIAEoCzIZLkNhc2hUcmFjay5DdFJl",
            "c3BvbnNlTWV0YRJCCghTZXR0aW5ncxgCIAEoCzIrLkNhc2hUcmFjay5GcmFu",
            "Y2VPcmdDb21wbGlhbmNlU2V0dGluZ3NDbGFzc0gAiAEBQgsKCV9TZXR0aW5n",
            "cyIpCidHZXRFSW52b2ljaW5nTWFuZGF0ZVNpZ25lZFBkZlVybE1lc3NhZ2Ui",
            "iwEKKEdldEVJbnZvaWNpbmdNYW5kYXRlU2lnbmVkUGRmVXJsUmVzcG9uc2US",
            "JwoETWV0YRgBIAEoCzIZLkNhc2hUcmFjay5DdFJlc3BvbnNlTWV0YRIuCgNV",
            "cmwYAiABKAsyHC5nb29nbGUucHJvdG9idWYuU3RyaW5nVmFsdWVIAIgBAUIG",
            "CgRfVXJsIlQKKlN0YXJ0RUludm9pY2luZ0lkZW50aXR5VmVyaWZpY2F0aW9u",
            "TWVzc2FnZRIUCgxSZXR1cm5UYXJnZXQYASABKAkSEAoIUGxhdGZvcm0YAiAB",
            "KAkimAEKK1N0YXJ0RUludm9pY2luZ0lkZW50aXR5VmVyaWZpY2F0aW9uUmVz",
            "cG9uc2USJwoETWV0YRgBIAEoCzIZLkNhc2hUcmFjay5DdFJlc3BvbnNlTWV0",
            "YRIOCgZTdGF0dXMYAiABKAkSHAoPVmVyaWZpY2F0aW9uVXJsGAMgASgJSACI",
            "AQFCEgoQX1ZlcmlmaWNhdGlvblVybCIqCihHZXRFSW52b2ljaW5nSWRlbnRp",
            "dHlWZXJpZmljYXRpb25NZXNzYWdlIrQBCilHZXRFSW52b2ljaW5nSWRlbnRp",
            "dHlWZXJpZmljYXRpb25SZXNwb25zZRInCgRNZXRhGAEgASgLMhkuQ2FzaFRy",
            "YWNrLkN0UmVzcG9uc2VNZXRhEg4KBlN0YXR1cxgCIAEoCRIWCglFcnJvckNv",
            "ZGUYAyABKAlIAIgBARIYCgtFcnJvclJlYXNvbhgEIAEoCUgBiAEBQgwKCl9F",
            "cnJvckNvZGVCDgoMX0Vycm9yUmVhc29uIi0KK1Jlc3VtZUVJbnZvaWNpbmdJ",
            "ZGVudGl0eVZlcmlmaWNhdGlvbk1lc3NhZ2UiFgoUR2V0T3JnUGRwSW5mb01l",
            "c3NhZ2UieAoVR2V0T3JnUGRwSW5mb1Jlc3BvbnNlEicKBE1ldGEYASABKAsy",
            "GS5DYXNoVHJhY2suQ3RSZXNwb25zZU1ldGESLQoESW5mbxgCIAEoCzIaLkNh",
            "c2hUcmFjay5PcmdQZHBJbmZvQ2xhc3NIAIgBAUIHCgVfSW5mbzKLDQocRUlu",
            "dm9pY2luZ0NvbXBsaWFuY2VFeGNoYW5nZRJzChpHZXRFSW52b2ljaW5nQ29t",
            "cGxpYW5jZVJwYxIpLkNhc2hUcmFjay5HZXRFSW52b2ljaW5nQ29tcGxpYW5j",
            "ZU1lc3NhZ2UaKi5DYXNoVHJhY2suR2V0RUludm9pY2luZ0NvbXBsaWFuY2VS",
            "ZXNwb25zZRJ2ChtTYXZlRUludm9pY2luZ0xlZ2FsU2V0dXBScGMSKi5DYXNo",
            "VHJhY2suU2F2ZUVJbnZvaWNpbmdMZWdhbFNldHVwTWVzc2FnZRorLkNhc2hU",
            "cmFjay5TYXZlRUludm9pY2luZ0xlZ2FsU2V0dXBSZXNwb25zZRJ/Ch5Db21w",
            "bGV0ZUVJbnZvaWNpbmdTZXR1cFN0ZXBScGMSLS5DYXNoVHJhY2suQ29tcGxl",
            "dGVFSW52b2ljaW5nU2V0dXBTdGVwTWVzc2FnZRouLkNhc2hUcmFjay5Db21w",
            "bGV0ZUVJbnZvaWNpbmdTZXR1cFN0ZXBSZXNwb25zZRKUAQolR2VuZXJhdGVF",
            "SW52b2ljaW5nTWFuZGF0ZVJldmlld1BkZlJwYxI0LkNhc2hUcmFjay5HZW5l",
            "cmF0ZUVJbnZvaWNpbmdNYW5kYXRlUmV2aWV3UGRmTWVzc2FnZRo1LkNhc2hU",
            "cmFjay5HZW5lcmF0ZUVJbnZvaWNpbmdNYW5kYXRlUmV2aWV3UGRmUmVzcG9u",
            "c2USlAEKJUdlbmVyYXRlRUludm9pY2luZ01hbmRhdGVTaWduZWRQZGZScGMS",
            "NC5DYXNoVHJhY2suR2VuZXJhdGVFSW52b2ljaW5nTWFuZGF0ZVNpZ25lZFBk",
            "Zk1lc3NhZ2UaNS5DYXNoVHJhY2suR2VuZXJhdGVFSW52b2ljaW5nTWFuZGF0",
            "ZVNpZ25lZFBkZlJlc3BvbnNlEpEBCiRHZXRFSW52b2ljaW5nTWFuZGF0ZVNp",
            "Z25lclByZWZpbGxScGMSMy5DYXNoVHJhY2suR2V0RUludm9pY2luZ01hbmRh",
            "dGVTaWduZXJQcmVmaWxsTWVzc2FnZRo0LkNhc2hUcmFjay5HZXRFSW52b2lj",
            "aW5nTWFuZGF0ZVNpZ25lclByZWZpbGxSZXNwb25zZRKIAQohR2V0RnJhbmNl",
            "T3JnQ29tcGxpYW5jZVNldHRpbmdzUnBjEjAuQ2FzaFRyYWNrLkdldEZyYW5j",
            "ZU9yZ0NvbXBsaWFuY2VTZXR0aW5nc01lc3NhZ2UaMS5DYXNoVHJhY2suR2V0",
            "RnJhbmNlT3JnQ29tcGxpYW5jZVNldHRpbmdzUmVzcG9uc2USjgEKI0dldEVJ",
            "bnZvaWNpbmdNYW5kYXRlU2lnbmVkUGRmVXJsUnBjEjIuQ2FzaFRyYWNrLkdl",
            "dEVJbnZvaWNpbmdNYW5kYXRlU2lnbmVkUGRmVXJsTWVzc2FnZRozLkNhc2hU",
            "cmFjay5HZXRFSW52b2ljaW5nTWFuZGF0ZVNpZ25lZFBkZlVybFJlc3BvbnNl",
            "EpcBCiZTdGFydEVJbnZvaWNpbmdJZGVudGl0eVZlcmlmaWNhdGlvblJwYxI1",
            "LkNhc2hUcmFjay5TdGFydEVJbnZvaWNpbmdJZGVudGl0eVZlcmlmaWNhdGlv",
            "bk1lc3NhZ2UaNi5DYXNoVHJhY2suU3RhcnRFSW52b2ljaW5nSWRlbnRpdHlW",
            "ZXJpZmljYXRpb25SZXNwb25zZRKRAQokR2V0RUludm9pY2luZ0lkZW50aXR5",
            "VmVyaWZpY2F0aW9uUnBjEjMuQ2FzaFRyYWNrLkdldEVJbnZvaWNpbmdJZGVu",
            "dGl0eVZlcmlmaWNhdGlvbk1lc3NhZ2UaNC5DYXNoVHJhY2suR2V0RUludm9p",
            "Y2luZ0lkZW50aXR5VmVyaWZpY2F0aW9uUmVzcG9uc2USmQEKJ1Jlc3VtZUVJ",
            "bnZvaWNpbmdJZGVudGl0eVZlcmlmaWNhdGlvblJwYxI2LkNhc2hUcmFjay5S",
            "ZXN1bWVFSW52b2ljaW5nSWRlbnRpdHlWZXJpZmljYXRpb25NZXNzYWdlGjYu",
            "Q2FzaFRyYWNrLlN0YXJ0RUludm9pY2luZ0lkZW50aXR5VmVyaWZpY2F0aW9u",
            "UmVzcG9uc2USVQoQR2V0T3JnUGRwSW5mb1JwYxIfLkNhc2hUcmFjay5HZXRP",
            "cmdQZHBJbmZvTWVzc2FnZRogLkNhc2hUcmFjay5HZXRPcmdQZHBJbmZvUmVz",
            "cG9uc2VCEqoCD0Nhc2hUcmFjay5Qcm90b2IGcHJvdG8z"));
      // FromGeneratedCode parses the bytes, resolves the file's imports against the given
      // dependency array and binds each declared message to a C# type. The outer
      // GeneratedClrTypeInfo passes null for top-level enums and extensions. Its inner array is
      // matched to the descriptor's messages by position, so its order must follow the message
      // order in the descriptor. Each entry supplies the class, its parser, property names matched
      // to fields by index (null when a message has no fields, as for
      // GetEInvoicingComplianceMessage) and its oneof names. For example,
      // GetEInvoicingIdentityVerificationResponse lists four properties but only ErrorCode and
      // ErrorReason as oneofs.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::ValnoNor.Proto.ModelsReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetEInvoicingComplianceMessage), global::ValnoNor.Proto.GetEInvoicingComplianceMessage.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetEInvoicingComplianceResponse), global::ValnoNor.Proto.GetEInvoicingComplianceResponse.Parser, new[]{ "Meta", "Compliance" }, new[]{ "Compliance" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.SaveEInvoicingLegalSetupMessage), global::ValnoNor.Proto.SaveEInvoicingLegalSetupMessage.Parser, new[]{ "LegalInfo", "VatStatus" }, new[]{ "VatStatus" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.SaveEInvoicingLegalSetupResponse), global::ValnoNor.Proto.SaveEInvoicingLegalSetupResponse.Parser, new[]{ "Meta", "Compliance" }, new[]{ "Compliance" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.CompleteEInvoicingSetupStepMessage), global::ValnoNor.Proto.CompleteEInvoicingSetupStepMessage.Parser, new[]{ "StepId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.CompleteEInvoicingSetupStepResponse), global::ValnoNor.Proto.CompleteEInvoicingSetupStepResponse.Parser, new[]{ "Meta", "Compliance" }, new[]{ "Compliance" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GenerateEInvoicingMandateReviewPdfMessage), global::ValnoNor.Proto.GenerateEInvoicingMandateReviewPdfMessage.Parser, new[]{ "FirstName", "LastName", "Function", "ContactEmail" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GenerateEInvoicingMandateReviewPdfResponse), global::ValnoNor.Proto.GenerateEInvoicingMandateReviewPdfResponse.Parser, new[]{ "Meta", "DocumentBytes", "Compliance" }, new[]{ "DocumentBytes", "Compliance" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GenerateEInvoicingMandateSignedPdfMessage), global::ValnoNor.Proto.GenerateEInvoicingMandateSignedPdfMessage.Parser, new[]{ "FirstName", "LastName", "Function", "ContactEmail", "SignaturePng" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GenerateEInvoicingMandateSignedPdfResponse), global::ValnoNor.Proto.GenerateEInvoicingMandateSignedPdfResponse.Parser, new[]{ "Meta", "DocumentBytes", "Compliance" }, new[]{ "DocumentBytes", "Compliance" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetEInvoicingMandateSignerPrefillMessage), global::ValnoNor.Proto.GetEInvoicingMandateSignerPrefillMessage.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetEInvoicingMandateSignerPrefillResponse), global::ValnoNor.Proto.GetEInvoicingMandateSignerPrefillResponse.Parser, new[]{ "Meta", "Signer" }, new[]{ "Signer" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetFranceOrgComplianceSettingsMessage), global::ValnoNor.Proto.GetFranceOrgComplianceSettingsMessage.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetFranceOrgComplianceSettingsResponse), global::ValnoNor.Proto.GetFranceOrgComplianceSettingsResponse.Parser, new[]{ "Meta", "Settings" }, new[]{ "Settings" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetEInvoicingMandateSignedPdfUrlMessage), global::ValnoNor.Proto.GetEInvoicingMandateSignedPdfUrlMessage.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetEInvoicingMandateSignedPdfUrlResponse), global::ValnoNor.Proto.GetEInvoicingMandateSignedPdfUrlResponse.Parser, new[]{ "Meta", "Url" }, new[]{ "Url" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.StartEInvoicingIdentityVerificationMessage), global::ValnoNor.Proto.StartEInvoicingIdentityVerificationMessage.Parser, new[]{ "ReturnTarget", "Platform" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.StartEInvoicingIdentityVerificationResponse), global::ValnoNor.Proto.StartEInvoicingIdentityVerificationResponse.Parser, new[]{ "Meta", "Status", "VerificationUrl" }, new[]{ "VerificationUrl" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetEInvoicingIdentityVerificationMessage), global::ValnoNor.Proto.GetEInvoicingIdentityVerificationMessage.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetEInvoicingIdentityVerificationResponse), global::ValnoNor.Proto.GetEInvoicingIdentityVerificationResponse.Parser, new[]{ "Meta", "Status", "ErrorCode", "ErrorReason" }, new[]{ "ErrorCode", "ErrorReason" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.ResumeEInvoicingIdentityVerificationMessage), global::ValnoNor.Proto.ResumeEInvoicingIdentityVerificationMessage.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetOrgPdpInfoMessage), global::ValnoNor.Proto.GetOrgPdpInfoMessage.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetOrgPdpInfoResponse), global::ValnoNor.Proto.GetOrgPdpInfoResponse.Parser, new[]{ "Meta", "Info" }, new[]{ "Info" }, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
