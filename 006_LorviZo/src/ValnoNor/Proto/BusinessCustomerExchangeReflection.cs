#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto {

  /// <summary>Holder for reflection information generated from BusinessCustomerExchange.proto</summary>
  public static partial class BusinessCustomerExchangeReflection {

    #region Descriptor
    /// <summary>File descriptor for BusinessCustomerExchange.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the cached descriptor without building anything. The static constructor has
      // finished before this getter can run, and the field is assigned only there, so every caller
      // sees the same instance.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned once, inside the static constructor. If that constructor throws, for example
    /// because the payload does not decode or the dependencies do not match, the CLR marks the
    /// class as failed. Every later access to Descriptor then throws a TypeInitializationException
    /// instead of returning null.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs exactly once, under the CLR's type-initialization lock, so concurrent first readers of
    /// Descriptor do not build the descriptor twice. Reading the four dependency Descriptor
    /// properties inside it first triggers their own static constructors. Those descriptors
    /// therefore exist before this file's descriptor is built from them.
    /// </summary>
    static BusinessCustomerExchangeReflection() {
      // The pieces are joined in order into one base64 string and then decoded to the raw
      // descriptor bytes; the split into many literals only keeps lines short. Any change to a
      // piece's content or order alters the bytes. That makes decoding or descriptor parsing fail
      // when the class initializes, so the payload should only be replaced as a whole together
      // with the type list below.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ch5CdXNpbmVzc0N1c3RvbWVyRXhjaGFuZ2UucHJvdG8SCUNhc2hUcmFjaxoe",
            "Z29vZ2xlL3Byb3RvYnVmL3dyYXBwZXJzLnByb3RvGh9nb29nbGUvcHJvdG9i",
            "dWYvdGltZXN0YW1wLnByb3RvGgtFbnVtcy5wcm90bxoMTW9kZWxzLnByb3Rv",
            "IjcKIEV4cG9ydEN1c3RvbWVySW5mb3JtYXRpb25NZXNzYWdlEhMKC05hbWVz",
            "cGFjZUlkGAEgASgJItsCCh5FeHBvcnRDdXN0b21lckluZm9ybWF0aW9uU2hh",
            "cmQSJwoETWV0YRgBIAEoCzIZLkNhc2hUcmFjay5DdFJlc3BvbnNlTWV0YRIS",
            "CgpDdXN0b21lcklkGAIgASgJEjQKCUZpcnN0TmFtZRgDIAEoCzIcLmdvb2ds",
            "ZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZUgAiAEBEjMKCExhc3ROYW1lGAQgASgL",
            "MhwuZ29vZ2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVlSAGIAQESMAoFRW1haWwY",
            "BSABKAsyHC5nb29nbGUucHJvdG9idWYuU3RyaW5nVmFsdWVIAogBARIwCgVQ",
            "aG9uZRgGIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZUgDiAEB",
            "QgwKCl9GaXJzdE5hbWVCCwoJX0xhc3ROYW1lQggKBl9FbWFpbEIICgZfUGhv",
            "bmUiMgocQ2hlY2tDdXN0b21lcldhcm5pbmdzTWVzc2FnZRISCgpDdXN0b21l",
            "cklkGAEgASgJInwKHUNoZWNrQ3VzdG9tZXJXYXJuaW5nc1Jlc3BvbnNlEicK",
            "BE1ldGEYASABKAsyGS5DYXNoVHJhY2suQ3RSZXNwb25zZU1ldGESMgoIV2Fy",
            "bmluZ3MYAiADKAsyIC5DYXNoVHJhY2suQ3VzdG9tZXJXYXJuaW5nT2JqZWN0",
            "Ii4KF0dldEd1ZXN0Q3VzdG9tZXJNZXNzYWdlEhMKC05hbWVzcGFjZUlkGAEg",
            "ASgJIokBChhHZXRHdWVzdEN1c3RvbWVyUmVzcG9uc2USJwoETWV0YRgBIAEo",
            "CzIZLkNhc2hUcmFjay5DdFJlc3BvbnNlTWV0YRI3CghDdXN0b21lchgCIAEo",
            "CzIgLkNhc2hUcmFjay5CdXNpbmVzc0N1c3RvbWVyQ2xhc3NIAIgBAUILCglf",
            "Q3VzdG9tZXIiSwoVQWRkQ3VzdG9tZXJMb2dNZXNzYWdlEhIKCkN1c3RvbWVy",
            "SWQYASABKAkSDwoHTWVzc2FnZRgCIAEoCRINCgVGaWxlcxgDIAMoCSJ4ChZB",
            "ZGRDdXN0b21lckxvZ1Jlc3BvbnNlEicKBE1ldGEYASABKAsyGS5DYXNoVHJh",
            "Y2suQ3RSZXNwb25zZU1ldGESLQoDTG9nGAIgASgLMhsuQ2FzaFRyYWNrLkN1",
            "c3RvbWVyTG9nQ2xhc3NIAIgBAUIGCgRfTG9nIkIKGFJlbW92ZUN1c3RvbWVy",
            "TG9nTWVzc2FnZRINCgVMb2dJZBgBIAEoCRIXCg9EZWxldGVGcm9tRHJpdmUY",
            "AiABKAgiRAoZUmVtb3ZlQ3VzdG9tZXJMb2dSZXNwb25zZRInCgRNZXRhGAEg",
            "ASgLMhkuQ2FzaFRyYWNrLkN0UmVzcG9uc2VNZXRhImoKFkdldEN1c3RvbWVy",
            "TG9nc01lc3NhZ2USEgoKQ3VzdG9tZXJJZBgBIAEoCRIwCgdNYXhEYXRlGAIg",
            "ASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcEgAiAEBQgoKCF9NYXhE",
            "YXRlInYKFEdldEN1c3RvbWVyTG9nc1NoYXJkEicKBE1ldGEYASABKAsyGS5D",
            "YXNoVHJhY2suQ3RSZXNwb25zZU1ldGESLQoDTG9nGAIgASgLMhsuQ2FzaFRy",
            "YWNrLkN1c3RvbWVyTG9nQ2xhc3NIAIgBAUIGCgRfTG9nIksKFUNyZWF0ZUN1",
            "c3RvbWVyTWVzc2FnZRIyCghDdXN0b21lchgBIAEoCzIgLkNhc2hUcmFjay5C",
            "dXNpbmVzc0N1c3RvbWVyQ2xhc3MihwEKFkNyZWF0ZUN1c3RvbWVyUmVzcG9u",
            "c2USJwoETWV0YRgBIAEoCzIZLkNhc2hUcmFjay5DdFJlc3BvbnNlTWV0YRI3",
            "CghDdXN0b21lchgCIAEoCzIgLkNhc2hUcmFjay5CdXNpbmVzc0N1c3RvbWVy",
            "Q2xhc3NIAIgBAUILCglfQ3VzdG9tZXIiIAoSR2V0Q3VzdG9tZXJNZXNzYWdl",
            "EgoKAklkGAEgASgJIoQBChNHZXRDdXN0b21lclJlc3BvbnNlEicKBE1ldGEY",
            "ASABKAsyGS5DYXNoVHJhY2suQ3RSZXNwb25zZU1ldGESNwoIQ3VzdG9tZXIY",
            "AiABKAsyIC5DYXNoVHJhY2suQnVzaW5lc3NDdXN0b21lckNsYXNzSACIAQFC",
            "CwoJX0N1c3RvbWVyInIKE0dldEN1c3RvbWVyc01lc3NhZ2USEwoLTmFtZXNw",
            "YWNlSWQYASABKAkSNgoLU2VhcmNoVGVybXMYAiABKAsyHC5nb29nbGUucHJv",
            "dG9idWYuU3RyaW5nVmFsdWVIAIgBAUIOCgxfU2VhcmNoVGVybXMihgEKEUdl",
            "dEN1c3RvbWVyc1NoYXJkEicKBE1ldGEYASABKAsyGS5DYXNoVHJhY2suQ3RS",
            "ZXNwb25zZU1ldGESOwoIQ3VzdG9tZXIYAiABKAsyJC5DYXNoVHJhY2suQnVz",
            "aW5lc3NDdXN0b21lckxpdGVDbGFzc0gAiAEBQgsKCV9DdXN0b21lciJiChVV",
            "cGRhdGVDdXN0b21lck1lc3NhZ2USEgoKQ3VzdG9tZXJJZBgBIAEoCRI1CgtO",
            "ZXdDdXN0b21lchgCIAEoCzIgLkNhc2hUcmFjay5CdXNpbmVzc0N1c3RvbWVy",
            "Q2xhc3MihwEKFlVwZGF0ZUN1c3RvbWVyUmVzcG9uc2USJwoETWV0YRgBIAEo",
            "CzIZLkNhc2hUcmFjay5DdFJlc3BvbnNlTWV0YRI3CghDdXN0b21lchgCIAEo",
            "CzIgLkNhc2hUcmFjay5CdXNpbmVzc0N1c3RvbWVyQ2xhc3NIAIgBAUILCglf",
            "Q3VzdG9tZXIiKwoVRGVsZXRlQ3VzdG9tZXJNZXNzYWdlEhIKCkN1c3RvbWVy",
            "SWQYASABKAkiQQoWRGVsZXRlQ3VzdG9tZXJSZXNwb25zZRInCgRNZXRhGAEg",
            "ASgLMhkuQ2FzaFRyYWNrLkN0UmVzcG9uc2VNZXRhMrcIChhCdXNpbmVzc0N1",
            "c3RvbWVyRXhjaGFuZ2USWAoRQ3JlYXRlQ3VzdG9tZXJScGMSIC5DYXNoVHJh",
            "Y2suQ3JlYXRlQ3VzdG9tZXJNZXNzYWdlGiEuQ2FzaFRyYWNrLkNyZWF0ZUN1",
            "c3RvbWVyUmVzcG9uc2USTwoOR2V0Q3VzdG9tZXJScGMSHS5DYXNoVHJhY2su",
            "R2V0Q3VzdG9tZXJNZXNzYWdlGh4uQ2FzaFRyYWNrLkdldEN1c3RvbWVyUmVz",
            "cG9uc2USVAoSR2V0Q3VzdG9tZXJzU3RyZWFtEh4uQ2FzaFRyYWNrLkdldEN1",
            "c3RvbWVyc01lc3NhZ2UaHC5DYXNoVHJhY2suR2V0Q3VzdG9tZXJzU2hhcmQw",
            "ARJYChFVcGRhdGVDdXN0b21lclJwYxIgLkNhc2hUcmFjay5VcGRhdGVDdXN0",
            "b21lck1lc3NhZ2UaIS5DYXNoVHJhY2suVXBkYXRlQ3VzdG9tZXJSZXNwb25z",
            "ZRJYChFEZWxldGVDdXN0b21lclJwYxIgLkNhc2hUcmFjay5EZWxldGVDdXN0",
            "b21lck1lc3NhZ2UaIS5DYXNoVHJhY2suRGVsZXRlQ3VzdG9tZXJSZXNwb25z",
            "ZRJeChNHZXRHdWVzdEN1c3RvbWVyUnBjEiIuQ2FzaFRyYWNrLkdldEd1ZXN0",
            "Q3VzdG9tZXJNZXNzYWdlGiMuQ2FzaFRyYWNrLkdldEd1ZXN0Q3VzdG9tZXJS",
            "ZXNwb25zZRJYChFBZGRDdXN0b21lckxvZ1JwYxIgLkNhc2hUcmFjay5BZGRD",
            "dXN0b21lckxvZ01lc3NhZ2UaIS5DYXNoVHJhY2suQWRkQ3VzdG9tZXJMb2dS",
            "ZXNwb25zZRJhChRSZW1vdmVDdXN0b21lckxvZ1JwYxIjLkNhc2hUcmFjay5S",
            "ZW1vdmVDdXN0b21lckxvZ01lc3NhZ2UaJC5DYXNoVHJhY2suUmVtb3ZlQ3Vz",
            "dG9tZXJMb2dSZXNwb25zZRJdChVHZXRDdXN0b21lckxvZ3NTdHJlYW0SIS5D",
            "YXNoVHJhY2suR2V0Q3VzdG9tZXJMb2dzTWVzc2FnZRofLkNhc2hUcmFjay5H",
            "ZXRDdXN0b21lckxvZ3NTaGFyZDABEm0KGENoZWNrQ3VzdG9tZXJXYXJuaW5n",
            "c1JwYxInLkNhc2hUcmFjay5DaGVja0N1c3RvbWVyV2FybmluZ3NNZXNzYWdl",
            "GiguQ2FzaFRyYWNrLkNoZWNrQ3VzdG9tZXJXYXJuaW5nc1Jlc3BvbnNlEnsK",
            "H0V4cG9ydEN1c3RvbWVySW5mb3JtYXRpb25TdHJlYW0SKy5DYXNoVHJhY2su",
            "RXhwb3J0Q3VzdG9tZXJJbmZvcm1hdGlvbk1lc3NhZ2UaKS5DYXNoVHJhY2su",
            "RXhwb3J0Q3VzdG9tZXJJbmZvcm1hdGlvblNoYXJkMAFCEqoCD0Nhc2hUcmFj",
            "ay5Qcm90b2IGcHJvdG8z"));
      // FromGeneratedCode parses the bytes and resolves references against the dependency array,
      // which is ordered wrappers, timestamp, the project enums and then the project models. The
      // runtime compares these dependencies with the imports recorded in the bytes. The outer
      // GeneratedClrTypeInfo registers no top-level enums and no extensions, plus twenty-two
      // message entries that are paired with the described messages by position, so inserting or
      // reordering one misaligns every later pairing. Each entry gives the CLR type, its static
      // parser, its property names in field order, and its oneof names. For example,
      // ExportCustomerInformationShard lists six properties, from Meta to Phone, and four oneof
      // names, FirstName, LastName, Email and Phone, while Meta and CustomerId have none. Entries
      // with null oneof names, such as AddCustomerLogMessage with CustomerId, Message and Files,
      // declare no oneofs. The three trailing nulls mean no nested enums, extensions or nested
      // message types for any entry.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::ValnoNor.Proto.EnumsReflection.Descriptor, global::ValnoNor.Proto.ModelsReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.ExportCustomerInformationMessage), global::ValnoNor.Proto.ExportCustomerInformationMessage.Parser, new[]{ "NamespaceId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.ExportCustomerInformationShard), global::ValnoNor.Proto.ExportCustomerInformationShard.Parser, new[]{ "Meta", "CustomerId", "FirstName", "LastName", "Email", "Phone" }, new[]{ "FirstName", "LastName", "Email", "Phone" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.CheckCustomerWarningsMessage), global::ValnoNor.Proto.CheckCustomerWarningsMessage.Parser, new[]{ "CustomerId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.CheckCustomerWarningsResponse), global::ValnoNor.Proto.CheckCustomerWarningsResponse.Parser, new[]{ "Meta", "Warnings" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetGuestCustomerMessage), global::ValnoNor.Proto.GetGuestCustomerMessage.Parser, new[]{ "NamespaceId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetGuestCustomerResponse), global::ValnoNor.Proto.GetGuestCustomerResponse.Parser, new[]{ "Meta", "Customer" }, new[]{ "Customer" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.AddCustomerLogMessage), global::ValnoNor.Proto.AddCustomerLogMessage.Parser, new[]{ "CustomerId", "Message", "Files" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.AddCustomerLogResponse), global::ValnoNor.Proto.AddCustomerLogResponse.Parser, new[]{ "Meta", "Log" }, new[]{ "Log" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.RemoveCustomerLogMessage), global::ValnoNor.Proto.RemoveCustomerLogMessage.Parser, new[]{ "LogId", "DeleteFromDrive" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.RemoveCustomerLogResponse), global::ValnoNor.Proto.RemoveCustomerLogResponse.Parser, new[]{ "Meta" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetCustomerLogsMessage), global::ValnoNor.Proto.GetCustomerLogsMessage.Parser, new[]{ "CustomerId", "MaxDate" }, new[]{ "MaxDate" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetCustomerLogsShard), global::ValnoNor.Proto.GetCustomerLogsShard.Parser, new[]{ "Meta", "Log" }, new[]{ "Log" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.CreateCustomerMessage), global::ValnoNor.Proto.CreateCustomerMessage.Parser, new[]{ "Customer" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.CreateCustomerResponse), global::ValnoNor.Proto.CreateCustomerResponse.Parser, new[]{ "Meta", "Customer" }, new[]{ "Customer" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetCustomerMessage), global::ValnoNor.Proto.GetCustomerMessage.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetCustomerResponse), global::ValnoNor.Proto.GetCustomerResponse.Parser, new[]{ "Meta", "Customer" }, new[]{ "Customer" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetCustomersMessage), global::ValnoNor.Proto.GetCustomersMessage.Parser, new[]{ "NamespaceId", "SearchTerms" }, new[]{ "SearchTerms" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetCustomersShard), global::ValnoNor.Proto.GetCustomersShard.Parser, new[]{ "Meta", "Customer" }, new[]{ "Customer" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.UpdateCustomerMessage), global::ValnoNor.Proto.UpdateCustomerMessage.Parser, new[]{ "CustomerId", "NewCustomer" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.UpdateCustomerResponse), global::ValnoNor.Proto.UpdateCustomerResponse.Parser, new[]{ "Meta", "Customer" }, new[]{ "Customer" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.DeleteCustomerMessage), global::ValnoNor.Proto.DeleteCustomerMessage.Parser, new[]{ "CustomerId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.DeleteCustomerResponse), global::ValnoNor.Proto.DeleteCustomerResponse.Parser, new[]{ "Meta" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
