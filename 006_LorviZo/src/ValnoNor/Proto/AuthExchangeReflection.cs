#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto {

  /// <summary>Holder for reflection information generated from AuthExchange.proto</summary>
  public static partial class AuthExchangeReflection {

    #region Descriptor
    /// <summary>File descriptor for AuthExchange.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this property first forces the static constructor to finish, so callers always get
      // a fully built descriptor. If building it threw, every later access raises
      // TypeInitializationException rather than returning null.
      get { return descriptor; }
    }
    /// <summary>
    /// Only the static constructor below writes this field, and nothing else in the class assigns
    /// it. After initialization it behaves as read-only and is shared by all threads.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this initializer once, before the first access to Descriptor, and makes
    /// other threads wait until it finishes. It reads the Descriptor properties of the wrapper,
    /// timestamp, Enums and Models holders, so those classes initialize before this one.
    /// Descriptors are therefore built from the bottom up, and a failure in any dependency stops
    /// this one from being built.
    /// </summary>
    static AuthExchangeReflection() {
      // The string pieces are joined in the order written and then decoded as a single base64
      // text. Splitting the text into pieces does not change the decoded bytes. Editing, dropping
      // or reordering any piece corrupts the serialized descriptor. Malformed base64 throws
      // FormatException, which callers see as a type initialization failure.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChJBdXRoRXhjaGFuZ2UucHJvdG8SCUNhc2hUcmFjaxoeZ29vZ2xlL3Byb3Rv",
            "YnVmL3dyYXBwZXJzLnByb3RvGh9nb29nbGUvcHJvdG9idWYvdGltZXN0YW1w",
            "LnByb3RvGgtFbnVtcy5wcm90bxoMTW9kZWxzLnByb3RvIlMKHENvbXBsZXRl",
            "UmVzZXRQYXNzd29yZE1lc3NhZ2USDQoFT3RwSWQYASABKAkSDwoHT3RwQ29k",
            "ZRgCIAEoCRITCgtOZXdQYXNzd29yZBgDIAEoCSJICh1Db21wbGV0ZVJlc2V0",
            "UGFzc3dvcmRSZXNwb25zZRInCgRNZXRhGAEgASgLMhkuQ2FzaFRyYWNrLkN0",
            "UmVzcG9uc2VNZXRhIjQKGUJlZ2luUmVzZXRQYXNzd29yZE1lc3NhZ2USFwoP",
            "TG9naW5DcmVkZW50aWFsGAEgASgJIoEBChpCZWdpblJlc2V0UGFzc3dvcmRS",
            "ZXNwb25zZRInCgRNZXRhGAEgASgLMhkuQ2FzaFRyYWNrLkN0UmVzcG9uc2VN",
            "ZXRhEjAKBU90cElkGAIgASgLMhwuZ29vZ2xlLnByb3RvYnVmLlN0cmluZ1Zh",
            "bHVlSACIAQFCCAoGX090cElkIjcKDUxvZ291dE1lc3NhZ2USJgoGQmVhcmVy",
            "GAEgASgLMhYuQ2FzaFRyYWNrLkJlYXJlckNsYXNzIjkKDkxvZ291dFJlc3Bv",
            "bnNlEicKBE1ldGEYASABKAsyGS5DYXNoVHJhY2suQ3RSZXNwb25zZU1ldGEi",
            "ZwoUUmVmcmVzaEJlYXJlck1lc3NhZ2USEgoKUmVmcmVzaE9yZxgBIAEoCBIw",
            "CgZTdWJBcHAYAiABKAsyGy5nb29nbGUucHJvdG9idWYuSW50MzJWYWx1ZUgA",
            "iAEBQgkKB19TdWJBcHAieAoVUmVmcmVzaEJlYXJlclJlc3BvbnNlEicKBE1l",
            "dGEYASABKAsyGS5DYXNoVHJhY2suQ3RSZXNwb25zZU1ldGESKwoGQmVhcmVy",
            "GAIgASgLMhYuQ2FzaFRyYWNrLkJlYXJlckNsYXNzSACIAQFCCQoHX0JlYXJl",
            "ciI9ChNWZXJpZnlCZWFyZXJNZXNzYWdlEiYKBkJlYXJlchgBIAEoCzIWLkNh",
            "c2hUcmFjay5CZWFyZXJDbGFzcyIlChRWZXJpZnlCZWFyZXJSZXNwb25zZRIN",
            "CgVWYWxpZBgBIAEoCCIiChFDaGVja0VtYWlsTWVzc2FnZRINCgVFbWFpbBgB",
            "IAEoCSJUChJDaGVja0VtYWlsUmVzcG9uc2USEQoJQXZhaWxhYmxlGAEgASgI",
            "EisKClN0YXR1c0NvZGUYAiABKA4yFy5DYXNoVHJhY2suQ3RTdGF0dXNDb2Rl",
            "IigKFENoZWNrVXNlcm5hbWVNZXNzYWdlEhAKCFVzZXJuYW1lGAEgASgJIlcK",
            "FUNoZWNrVXNlcm5hbWVSZXNwb25zZRIRCglBdmFpbGFibGUYASABKAgSKwoK",
            "U3RhdHVzQ29kZRgCIAEoDjIXLkNhc2hUcmFjay5DdFN0YXR1c0NvZGUiRAoP",
            "UmVnaXN0ZXJNZXNzYWdlEg0KBUVtYWlsGAEgASgJEhAKCFVzZXJuYW1lGAIg",
            "ASgJEhAKCFBhc3N3b3JkGAMgASgJIq0BChBSZWdpc3RlclJlc3BvbnNlEg8K",
            "B1N1Y2Nlc3MYASABKAgSNgoLSW5mb01lc3NhZ2UYAiABKAsyHC5nb29nbGUu",
            "cHJvdG9idWYuU3RyaW5nVmFsdWVIAIgBARIzCghVc2VybmFtZRgDIAEoCzIc",
            "Lmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZUgBiAEBQg4KDF9JbmZvTWVz",
            "c2FnZUILCglfVXNlcm5hbWUiLwoMTG9naW5NZXNzYWdlEg0KBUxvZ2luGAEg",
            "ASgJEhAKCFBhc3N3b3JkGAIgASgJIqQBCg1Mb2dpblJlc3BvbnNlEg8KB1N1",
            "Y2Nlc3MYASABKAgSNgoLSW5mb01lc3NhZ2UYAiABKAsyHC5nb29nbGUucHJv",
            "dG9idWYuU3RyaW5nVmFsdWVIAIgBARIwCgVPdHBJZBgDIAEoCzIcLmdvb2ds",
            "ZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZUgBiAEBQg4KDF9JbmZvTWVzc2FnZUII",
            "CgZfT3RwSWQibgoPTG9naW4yRkFNZXNzYWdlEg0KBU90cElkGAEgASgJEg8K",
            "B090cENvZGUYAiABKAkSMAoGU3ViQXBwGAMgASgLMhsuZ29vZ2xlLnByb3Rv",
            "YnVmLkludDMyVmFsdWVIAIgBAUIJCgdfU3ViQXBwIqMBChBMb2dpbjJGQVJl",
            "c3BvbnNlEg8KB1N1Y2Nlc3MYASABKAgSNgoLSW5mb01lc3NhZ2UYAiABKAsy",
            "HC5nb29nbGUucHJvdG9idWYuU3RyaW5nVmFsdWVIAIgBARIrCgZCZWFyZXIY",
            "AyABKAsyFi5DYXNoVHJhY2suQmVhcmVyQ2xhc3NIAYgBAUIOCgxfSW5mb01l",
            "c3NhZ2VCCQoHX0JlYXJlciImChVSZXNlbmRMb2dpbjJGYU1lc3NhZ2USDQoF",
            "T3RwSWQYASABKAkiUAoWUmVzZW5kTG9naW4yRmFSZXNwb25zZRInCgRNZXRh",
            "GAEgASgLMhkuQ2FzaFRyYWNrLkN0UmVzcG9uc2VNZXRhEg0KBU90cElkGAIg",
            "ASgJIh8KHUdlbmVyYXRlQXV0aEJyaWRnZUNvZGVNZXNzYWdlItcBCh5HZW5l",
            "cmF0ZUF1dGhCcmlkZ2VDb2RlUmVzcG9uc2USJwoETWV0YRgBIAEoCzIZLkNh",
            "c2hUcmFjay5DdFJlc3BvbnNlTWV0YRITCgZDb2RlSWQYAiABKAlIAIgBARIW",
            "CglDb2RlVmFsdWUYAyABKAlIAYgBARI1CgxFeHBpcmVzQXRVdGMYBCABKAsy",
            "Gi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wSAKIAQFCCQoHX0NvZGVJZEIM",
            "CgpfQ29kZVZhbHVlQg8KDV9FeHBpcmVzQXRVdGMiMgogQ2hlY2tBdXRoQnJp",
            "ZGdlQ29kZVN0YXR1c01lc3NhZ2USDgoGQ29kZUlkGAEgASgJImwKIUNoZWNr",
            "QXV0aEJyaWRnZUNvZGVTdGF0dXNSZXNwb25zZRInCgRNZXRhGAEgASgLMhku",
            "Q2FzaFRyYWNrLkN0UmVzcG9uc2VNZXRhEhMKBlN0YXR1cxgCIAEoCUgAiAEB",
            "QgkKB19TdGF0dXMifQobVmVyaWZ5QXV0aEJyaWRnZUNvZGVNZXNzYWdlEg4K",
            "BkNvZGVJZBgBIAEoCRIRCglDb2RlVmFsdWUYAiABKAkSMAoGU3ViQXBwGAMg",
            "ASgLMhsuZ29vZ2xlLnByb3RvYnVmLkludDMyVmFsdWVIAIgBAUIJCgdfU3Vi",
            "QXBwIn8KHFZlcmlmeUF1dGhCcmlkZ2VDb2RlUmVzcG9uc2USJwoETWV0YRgB",
            "IAEoCzIZLkNhc2hUcmFjay5DdFJlc3BvbnNlTWV0YRIrCgZCZWFyZXIYAiAB",
            "KAsyFi5DYXNoVHJhY2suQmVhcmVyQ2xhc3NIAIgBAUIJCgdfQmVhcmVyMv8B",
            "ChBSZWdpc3RlckV4Y2hhbmdlEkwKDUNoZWNrRW1haWxScGMSHC5DYXNoVHJh",
            "Y2suQ2hlY2tFbWFpbE1lc3NhZ2UaHS5DYXNoVHJhY2suQ2hlY2tFbWFpbFJl",
            "c3BvbnNlElUKEENoZWNrVXNlcm5hbWVScGMSHy5DYXNoVHJhY2suQ2hlY2tV",
            "c2VybmFtZU1lc3NhZ2UaIC5DYXNoVHJhY2suQ2hlY2tVc2VybmFtZVJlc3Bv",
            "bnNlEkYKC1JlZ2lzdGVyUnBjEhouQ2FzaFRyYWNrLlJlZ2lzdGVyTWVzc2Fn",
            "ZRobLkNhc2hUcmFjay5SZWdpc3RlclJlc3BvbnNlMosICg1Mb2dpbkV4Y2hh",
            "bmdlEj0KCExvZ2luUnBjEhcuQ2FzaFRyYWNrLkxvZ2luTWVzc2FnZRoYLkNh",
            "c2hUcmFjay5Mb2dpblJlc3BvbnNlEkYKC0xvZ2luMkZBUnBjEhouQ2FzaFRy",
            "YWNrLkxvZ2luMkZBTWVzc2FnZRobLkNhc2hUcmFjay5Mb2dpbjJGQVJlc3Bv",
            "bnNlElIKD1ZlcmlmeUJlYXJlclJwYxIeLkNhc2hUcmFjay5WZXJpZnlCZWFy",
            "ZXJNZXNzYWdlGh8uQ2FzaFRyYWNrLlZlcmlmeUJlYXJlclJlc3BvbnNlElgK",
            "EVJlc2VuZExvZ2luMkZhUnBjEiAuQ2FzaFRyYWNrLlJlc2VuZExvZ2luMkZh",
            "TWVzc2FnZRohLkNhc2hUcmFjay5SZXNlbmRMb2dpbjJGYVJlc3BvbnNlElUK",
            "EFJlZnJlc2hCZWFyZXJScGMSHy5DYXNoVHJhY2suUmVmcmVzaEJlYXJlck1l",
            "c3NhZ2UaIC5DYXNoVHJhY2suUmVmcmVzaEJlYXJlclJlc3BvbnNlEnAKGUdl",
            "bmVyYXRlQXV0aEJyaWRnZUNvZGVScGMSKC5DYXNoVHJhY2suR2VuZXJhdGVB",
            "dXRoQnJpZGdlQ29kZU1lc3NhZ2UaKS5DYXNoVHJhY2suR2VuZXJhdGVBdXRo",
            "QnJpZGdlQ29kZVJlc3BvbnNlEmoKF1ZlcmlmeUF1dGhCcmlkZ2VDb2RlUnBj",
            "EiYuQ2FzaFRyYWNrLlZlcmlmeUF1dGhCcmlkZ2VDb2RlTWVzc2FnZRonLkNh",
            "c2hUcmFjay5WZXJpZnlBdXRoQnJpZGdlQ29kZVJlc3BvbnNlEnkKHENoZWNr",
            "QXV0aEJyaWRnZUNvZGVTdGF0dXNScGMSKy5DYXNoVHJhY2suQ2hlY2tBdXRo",
            "QnJpZGdlQ29kZVN0YXR1c01lc3NhZ2UaLC5DYXNoVHJhY2suQ2hlY2tBdXRo",
            "QnJpZGdlQ29kZVN0YXR1c1Jlc3BvbnNlEkAKCUxvZ291dFJwYxIYLkNhc2hU",
            "cmFjay5Mb2dvdXRNZXNzYWdlGhkuQ2FzaFRyYWNrLkxvZ291dFJlc3BvbnNl",
            "EmQKFUJlZ2luUmVzZXRQYXNzd29yZFJwYxIkLkNhc2hUcmFjay5CZWdpblJl",
            "c2V0UGFzc3dvcmRNZXNzYWdlGiUuQ2FzaFRyYWNrLkJlZ2luUmVzZXRQYXNz",
            "d29yZFJlc3BvbnNlEm0KGENvbXBsZXRlUmVzZXRQYXNzd29yZFJwYxInLkNh",
            "c2hUcmFjay5Db21wbGV0ZVJlc2V0UGFzc3dvcmRNZXNzYWdlGiguQ2FzaFRy",
            "YWNrLkNvbXBsZXRlUmVzZXRQYXNzd29yZFJlc3BvbnNlQhKqAg9DYXNoVHJh",
            "Y2suUHJvdG9iBnByb3RvMw=="));
      // FromGeneratedCode parses the bytes, links them to the four dependency descriptors and
      // binds each declared message to a CLR type. The dependency array must match the imports
      // recorded in the bytes, in both count and order. The inner array is matched to the file's
      // messages by position, and each property-name list is matched to that message's fields in
      // the same way, so a mismatch fails at startup or binds the wrong property. For example,
      // BeginResetPasswordResponse lists Meta then OtpId as properties and OtpId again as its
      // oneof name. GenerateAuthBridgeCodeMessage passes null, so no field accessors are bound for
      // it.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::ValnoNor.Proto.EnumsReflection.Descriptor, global::ValnoNor.Proto.ModelsReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.CompleteResetPasswordMessage), global::ValnoNor.Proto.CompleteResetPasswordMessage.Parser, new[]{ "OtpId", "OtpCode", "NewPassword" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.CompleteResetPasswordResponse), global::ValnoNor.Proto.CompleteResetPasswordResponse.Parser, new[]{ "Meta" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.BeginResetPasswordMessage), global::ValnoNor.Proto.BeginResetPasswordMessage.Parser, new[]{ "LoginCredential" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.BeginResetPasswordResponse), global::ValnoNor.Proto.BeginResetPasswordResponse.Parser, new[]{ "Meta", "OtpId" }, new[]{ "OtpId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.LogoutMessage), global::ValnoNor.Proto.LogoutMessage.Parser, new[]{ "Bearer" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.LogoutResponse), global::ValnoNor.Proto.LogoutResponse.Parser, new[]{ "Meta" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.RefreshBearerMessage), global::ValnoNor.Proto.RefreshBearerMessage.Parser, new[]{ "RefreshOrg", "SubApp" }, new[]{ "SubApp" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.RefreshBearerResponse), global::ValnoNor.Proto.RefreshBearerResponse.Parser, new[]{ "Meta", "Bearer" }, new[]{ "Bearer" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.VerifyBearerMessage), global::ValnoNor.Proto.VerifyBearerMessage.Parser, new[]{ "Bearer" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.VerifyBearerResponse), global::ValnoNor.Proto.VerifyBearerResponse.Parser, new[]{ "Valid" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.CheckEmailMessage), global::ValnoNor.Proto.CheckEmailMessage.Parser, new[]{ "Email" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.CheckEmailResponse), global::ValnoNor.Proto.CheckEmailResponse.Parser, new[]{ "Available", "StatusCode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.CheckUsernameMessage), global::ValnoNor.Proto.CheckUsernameMessage.Parser, new[]{ "Username" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.CheckUsernameResponse), global::ValnoNor.Proto.CheckUsernameResponse.Parser, new[]{ "Available", "StatusCode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.RegisterMessage), global::ValnoNor.Proto.RegisterMessage.Parser, new[]{ "Email", "Username", "Password" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.RegisterResponse), global::ValnoNor.Proto.RegisterResponse.Parser, new[]{ "Success", "InfoMessage", "Username" }, new[]{ "InfoMessage", "Username" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.LoginMessage), global::ValnoNor.Proto.LoginMessage.Parser, new[]{ "Login", "Password" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.LoginResponse), global::ValnoNor.Proto.LoginResponse.Parser, new[]{ "Success", "InfoMessage", "OtpId" }, new[]{ "InfoMessage", "OtpId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.Login2FAMessage), global::ValnoNor.Proto.Login2FAMessage.Parser, new[]{ "OtpId", "OtpCode", "SubApp" }, new[]{ "SubApp" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.Login2FAResponse), global::ValnoNor.Proto.Login2FAResponse.Parser, new[]{ "Success", "InfoMessage", "Bearer" }, new[]{ "InfoMessage", "Bearer" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.ResendLogin2FaMessage), global::ValnoNor.Proto.ResendLogin2FaMessage.Parser, new[]{ "OtpId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.ResendLogin2FaResponse), global::ValnoNor.Proto.ResendLogin2FaResponse.Parser, new[]{ "Meta", "OtpId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GenerateAuthBridgeCodeMessage), global::ValnoNor.Proto.GenerateAuthBridgeCodeMessage.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GenerateAuthBridgeCodeResponse), global::ValnoNor.Proto.GenerateAuthBridgeCodeResponse.Parser, new[]{ "Meta", "CodeId", "CodeValue", "ExpiresAtUtc" }, new[]{ "CodeId", "CodeValue", "ExpiresAtUtc" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.CheckAuthBridgeCodeStatusMessage), global::ValnoNor.Proto.CheckAuthBridgeCodeStatusMessage.Parser, new[]{ "CodeId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.CheckAuthBridgeCodeStatusResponse), global::ValnoNor.Proto.CheckAuthBridgeCodeStatusResponse.Parser, new[]{ "Meta", "Status" }, new[]{ "Status" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.VerifyAuthBridgeCodeMessage), global::ValnoNor.Proto.VerifyAuthBridgeCodeMessage.Parser, new[]{ "CodeId", "CodeValue", "SubApp" }, new[]{ "SubApp" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.VerifyAuthBridgeCodeResponse), global::ValnoNor.Proto.VerifyAuthBridgeCodeResponse.Parser, new[]{ "Meta", "Bearer" }, new[]{ "Bearer" }, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
