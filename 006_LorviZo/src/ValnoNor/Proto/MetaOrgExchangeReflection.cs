/*
 * Builds one protobuf file descriptor that Google.Protobuf reflection uses for 29 message types:
 * request, response and record messages for organization membership, invites, legal information,
 * bill id prefixes and country subentities. The static constructor decodes an embedded base64
 * payload into bytes. It passes those bytes to FileDescriptor.FromGeneratedCode together with four
 * dependency descriptors and a table that maps each message to its CLR type, parser, property
 * names and optional-field names. The result is stored in a private static field, and the public
 * Descriptor property returns it. The warning numbers switched off here are C# compiler
 * diagnostics: missing XML documentation, use of obsolete members, redundant CLS-compliance
 * attributes and all-lowercase type names.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto {

  /// <summary>Holder for reflection information generated from MetaOrgExchange.proto</summary>
  public static partial class MetaOrgExchangeReflection {

    #region Descriptor
    /// <summary>File descriptor for MetaOrgExchange.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this getter makes the CLR run the static constructor first, so callers outside the
      // class never see the field before it is assigned. The same instance is returned on every
      // call, so descriptor comparisons by reference stay consistent across the program.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only once, inside the static constructor, and never reassigned afterwards. If
    /// building the descriptor throws, this field is never set. The whole class then fails with a
    /// TypeInitializationException on this access and on every later access in the same application
    /// domain.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The CLR runs this constructor at most once and guards it against concurrent first access, so
    /// no explicit locking is needed. It reads the Descriptor properties of its dependencies, which
    /// triggers their own static constructors first. This ordering means every referenced
    /// descriptor is fully built before this file's descriptor is linked against it.
    /// </summary>
    static MetaOrgExchangeReflection() {
      // The string chunks are joined with string.Concat and then decoded as base64;
      // Convert.FromBase64String throws FormatException on malformed input. FromGeneratedCode
      // expects the decoded bytes to be a serialized FileDescriptorProto. Editing any chunk by
      // hand changes or breaks that serialized form, and the type table below must still match the
      // result.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChVNZXRhT3JnRXhjaGFuZ2UucHJvdG8SCUNhc2hUcmFjaxoeZ29vZ2xlL3By",
            "b3RvYnVmL3dyYXBwZXJzLnByb3RvGh9nb29nbGUvcHJvdG9idWYvdGltZXN0",
            "YW1wLnByb3RvGgtFbnVtcy5wcm90bxoMTW9kZWxzLnByb3RvIhwKGkdldExl",
            "Z2FsSW5mb3JtYXRpb25NZXNzYWdlIpkBChtHZXRMZWdhbEluZm9ybWF0aW9u",
            "UmVzcG9uc2USJwoETWV0YRgBIAEoCzIZLkNhc2hUcmFjay5DdFJlc3BvbnNl",
            "TWV0YRJBCgtJbmZvcm1hdGlvbhgCIAEoCzInLkNhc2hUcmFjay5NZXRhT3Jn",
            "TGVnYWxJbmZvcm1hdGlvbkNsYXNzSACIAQFCDgoMX0luZm9ybWF0aW9uIlYK",
            "GlNldExlZ2FsSW5mb3JtYXRpb25NZXNzYWdlEjgKB05ld0luZm8YASABKAsy",
            "Jy5DYXNoVHJhY2suTWV0YU9yZ0xlZ2FsSW5mb3JtYXRpb25DbGFzcyJGChtT",
            "ZXRMZWdhbEluZm9ybWF0aW9uUmVzcG9uc2USJwoETWV0YRgBIAEoCzIZLkNh",
            "c2hUcmFjay5DdFJlc3BvbnNlTWV0YSJlChlTZXRPcmdCaWxsSWRQcmVmaXhN",
            "ZXNzYWdlEjcKDEJpbGxJZFByZWZpeBgBIAEoCzIcLmdvb2dsZS5wcm90b2J1",
            "Zi5TdHJpbmdWYWx1ZUgAiAEBQg8KDV9CaWxsSWRQcmVmaXgilQEKGlNldE9y",
            "Z0JpbGxJZFByZWZpeFJlc3BvbnNlEicKBE1ldGEYASABKAsyGS5DYXNoVHJh",
            "Y2suQ3RSZXNwb25zZU1ldGESOgoPRWZmZWN0aXZlUHJlZml4GAIgASgLMhwu",
            "Z29vZ2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVlSACIAQFCEgoQX0VmZmVjdGl2",
            "ZVByZWZpeCIzChxHZXRDb3VudHJ5U3ViZW50aXRpZXNNZXNzYWdlEhMKC0Nv",
            "dW50cnlDb2RlGAEgASgJIl0KHUdldENvdW50cnlTdWJlbnRpdGllc1Jlc3Bv",
            "bnNlEicKBE1ldGEYASABKAsyGS5DYXNoVHJhY2suQ3RSZXNwb25zZU1ldGES",
            "EwoLTmF0aXZlTmFtZXMYAiADKAkiIgoRR2V0T3JnTmFtZU1lc3NhZ2USDQoF",
            "T3JnSWQYASABKAkidwoSR2V0T3JnTmFtZVJlc3BvbnNlEicKBE1ldGEYASAB",
            "KAsyGS5DYXNoVHJhY2suQ3RSZXNwb25zZU1ldGESLwoETmFtZRgCIAEoCzIc",
            "Lmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZUgAiAEBQgcKBV9OYW1lImcK",
            "Fkludml0ZU9yZ01lbWJlck1lc3NhZ2USDQoFRW1haWwYASABKAkSMgoHTWVz",
            "c2FnZRgCIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZUgAiAEB",
            "QgoKCF9NZXNzYWdlIkIKF0ludml0ZU9yZ01lbWJlclJlc3BvbnNlEicKBE1l",
            "dGEYASABKAsyGS5DYXNoVHJhY2suQ3RSZXNwb25zZU1ldGEiKAoWUmVtb3Zl",
            "T3JnTWVtYmVyTWVzc2FnZRIOCgZVc2VySWQYASABKAkiQgoXUmVtb3ZlT3Jn",
            "TWVtYmVyUmVzcG9uc2USJwoETWV0YRgBIAEoCzIZLkNhc2hUcmFjay5DdFJl",
            "c3BvbnNlTWV0YSIWChRHZXRPcmdNZW1iZXJzTWVzc2FnZSKpAQoVR2V0T3Jn",
            "TWVtYmVyc1Jlc3BvbnNlEicKBE1ldGEYASABKAsyGS5DYXNoVHJhY2suQ3RS",
            "ZXNwb25zZU1ldGESJwoFVXNlcnMYAiADKAsyGC5DYXNoVHJhY2suVXNlckxp",
            "dGVDbGFzcxIuCgdJbnZpdGVzGAMgAygLMh0uQ2FzaFRyYWNrLk1ldGFPcmdJ",
            "bnZpdGVDbGFzcxIOCgZBZG1pbnMYBCADKAkiEQoPR2V0TXlPcmdNZXNzYWdl",
            "IsgBChBHZXRNeU9yZ1Jlc3BvbnNlEicKBlN0YXR1cxgBIAEoDjIXLkNhc2hU",
            "cmFjay5DdFN0YXR1c0NvZGUSLwoESW5mbxgCIAEoCzIcLmdvb2dsZS5wcm90",
            "b2J1Zi5TdHJpbmdWYWx1ZUgAiAEBEhMKBkhhc09yZxgDIAEoCEgBiAEBEikK",
            "A09yZxgEIAEoCzIXLkNhc2hUcmFjay5NZXRhT3JnQ2xhc3NIAogBAUIHCgVf",
            "SW5mb0IJCgdfSGFzT3JnQgYKBF9PcmciEgoQQ3JlYXRlT3JnTWVzc2FnZSKp",
            "AQoRQ3JlYXRlT3JnUmVzcG9uc2USJwoGU3RhdHVzGAEgASgOMhcuQ2FzaFRy",
            "YWNrLkN0U3RhdHVzQ29kZRIvCgRJbmZvGAIgASgLMhwuZ29vZ2xlLnByb3Rv",
            "YnVmLlN0cmluZ1ZhbHVlSACIAQESKQoDT3JnGAMgASgLMhcuQ2FzaFRyYWNr",
            "Lk1ldGFPcmdDbGFzc0gBiAEBQgcKBV9JbmZvQgYKBF9PcmciFgoUR2V0T3Jn",
            "SW52aXRlc01lc3NhZ2UiRwoVR2V0T3JnSW52aXRlc1Jlc3BvbnNlEi4KB0lu",
            "dml0ZXMYASADKAsyHS5DYXNoVHJhY2suTWV0YU9yZ0ludml0ZUNsYXNzIioK",
            "FkFjY2VwdE9yZ0ludml0ZU1lc3NhZ2USEAoISW52aXRlSWQYASABKAkirwEK",
            "F0FjY2VwdE9yZ0ludml0ZVJlc3BvbnNlEicKBlN0YXR1cxgBIAEoDjIXLkNh",
            "c2hUcmFjay5DdFN0YXR1c0NvZGUSLwoESW5mbxgCIAEoCzIcLmdvb2dsZS5w",
            "cm90b2J1Zi5TdHJpbmdWYWx1ZUgAiAEBEikKA09yZxgDIAEoCzIXLkNhc2hU",
            "cmFjay5NZXRhT3JnQ2xhc3NIAYgBAUIHCgVfSW5mb0IGCgRfT3JnIioKFlJl",
            "ZnVzZU9yZ0ludml0ZU1lc3NhZ2USEAoISW52aXRlSWQYASABKAkiGQoXUmVm",
            "dXNlT3JnSW52aXRlUmVzcG9uc2UiLQoaR2V0VXNlcnNBZG1pblN0YXR1c01l",
            "c3NhZ2USDwoHVXNlcklkcxgBIAMoCSJ5ChtHZXRVc2Vyc0FkbWluU3RhdHVz",
            "UmVzcG9uc2USJwoETWV0YRgBIAEoCzIZLkNhc2hUcmFjay5DdFJlc3BvbnNl",
            "TWV0YRIxCgdSZWNvcmRzGAIgAygLMiAuQ2FzaFRyYWNrLlVzZXJBZG1pblN0",
            "YXR1c1JlY29yZCI4ChVVc2VyQWRtaW5TdGF0dXNSZWNvcmQSDgoGVXNlcklk",
            "GAEgASgJEg8KB0lzQWRtaW4YAiABKAgywQkKD01ldGFPcmdFeGNoYW5nZRJG",
            "CgtHZXRNeU9yZ1JwYxIaLkNhc2hUcmFjay5HZXRNeU9yZ01lc3NhZ2UaGy5D",
            "YXNoVHJhY2suR2V0TXlPcmdSZXNwb25zZRJVChBHZXRPcmdJbnZpdGVzUnBj",
            "Eh8uQ2FzaFRyYWNrLkdldE9yZ0ludml0ZXNNZXNzYWdlGiAuQ2FzaFRyYWNr",
            "LkdldE9yZ0ludml0ZXNSZXNwb25zZRJMCg1HZXRPcmdOYW1lUnBjEhwuQ2Fz",
            "aFRyYWNrLkdldE9yZ05hbWVNZXNzYWdlGh0uQ2FzaFRyYWNrLkdldE9yZ05h",
            "bWVSZXNwb25zZRJJCgxDcmVhdGVPcmdScGMSGy5DYXNoVHJhY2suQ3JlYXRl",
            "T3JnTWVzc2FnZRocLkNhc2hUcmFjay5DcmVhdGVPcmdSZXNwb25zZRJYCg9B",
            "Y2NlcHRJbnZpdGVScGMSIS5DYXNoVHJhY2suQWNjZXB0T3JnSW52aXRlTWVz",
            "c2FnZRoiLkNhc2hUcmFjay5BY2NlcHRPcmdJbnZpdGVSZXNwb25zZRJYCg9S",
            "ZWZ1c2VJbnZpdGVScGMSIS5DYXNoVHJhY2suUmVmdXNlT3JnSW52aXRlTWVz",
            "c2FnZRoiLkNhc2hUcmFjay5SZWZ1c2VPcmdJbnZpdGVSZXNwb25zZRJbChJJ",
            "bnZpdGVPcmdNZW1iZXJScGMSIS5DYXNoVHJhY2suSW52aXRlT3JnTWVtYmVy",
            "TWVzc2FnZRoiLkNhc2hUcmFjay5JbnZpdGVPcmdNZW1iZXJSZXNwb25zZRJV",
            "ChBHZXRPcmdNZW1iZXJzUnBjEh8uQ2FzaFRyYWNrLkdldE9yZ01lbWJlcnNN",
            "ZXNzYWdlGiAuQ2FzaFRyYWNrLkdldE9yZ01lbWJlcnNSZXNwb25zZRJnChZH",
            "ZXRVc2Vyc0FkbWluU3RhdHVzUnBjEiUuQ2FzaFRyYWNrLkdldFVzZXJzQWRt",
            "aW5TdGF0dXNNZXNzYWdlGiYuQ2FzaFRyYWNrLkdldFVzZXJzQWRtaW5TdGF0",
            "dXNSZXNwb25zZRJnChZHZXRMZWdhbEluZm9ybWF0aW9uUnBjEiUuQ2FzaFRy",
            "YWNrLkdldExlZ2FsSW5mb3JtYXRpb25NZXNzYWdlGiYuQ2FzaFRyYWNrLkdl",
            "dExlZ2FsSW5mb3JtYXRpb25SZXNwb25zZRJnChZTZXRMZWdhbEluZm9ybWF0",
            "aW9uUnBjEiUuQ2FzaFRyYWNrLlNldExlZ2FsSW5mb3JtYXRpb25NZXNzYWdl",
            "GiYuQ2FzaFRyYWNrLlNldExlZ2FsSW5mb3JtYXRpb25SZXNwb25zZRJtChhH",
            "ZXRDb3VudHJ5U3ViZW50aXRpZXNScGMSJy5DYXNoVHJhY2suR2V0Q291bnRy",
            "eVN1YmVudGl0aWVzTWVzc2FnZRooLkNhc2hUcmFjay5HZXRDb3VudHJ5U3Vi",
            "ZW50aXRpZXNSZXNwb25zZRJkChVTZXRPcmdCaWxsSWRQcmVmaXhScGMSJC5D",
            "YXNoVHJhY2suU2V0T3JnQmlsbElkUHJlZml4TWVzc2FnZRolLkNhc2hUcmFj",
            "ay5TZXRPcmdCaWxsSWRQcmVmaXhSZXNwb25zZUISqgIPQ2FzaFRyYWNrLlBy",
            "b3RvYgZwcm90bzM="));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::ValnoNor.Proto.EnumsReflection.Descriptor, global::ValnoNor.Proto.ModelsReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetLegalInformationMessage), global::ValnoNor.Proto.GetLegalInformationMessage.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetLegalInformationResponse), global::ValnoNor.Proto.GetLegalInformationResponse.Parser, new[]{ "Meta", "Information" }, new[]{ "Information" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.SetLegalInformationMessage), global::ValnoNor.Proto.SetLegalInformationMessage.Parser, new[]{ "NewInfo" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.SetLegalInformationResponse), global::ValnoNor.Proto.SetLegalInformationResponse.Parser, new[]{ "Meta" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.SetOrgBillIdPrefixMessage), global::ValnoNor.Proto.SetOrgBillIdPrefixMessage.Parser, new[]{ "BillIdPrefix" }, new[]{ "BillIdPrefix" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.SetOrgBillIdPrefixResponse), global::ValnoNor.Proto.SetOrgBillIdPrefixResponse.Parser, new[]{ "Meta", "EffectivePrefix" }, new[]{ "EffectivePrefix" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetCountrySubentitiesMessage), global::ValnoNor.Proto.GetCountrySubentitiesMessage.Parser, new[]{ "CountryCode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetCountrySubentitiesResponse), global::ValnoNor.Proto.GetCountrySubentitiesResponse.Parser, new[]{ "Meta", "NativeNames" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetOrgNameMessage), global::ValnoNor.Proto.GetOrgNameMessage.Parser, new[]{ "OrgId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetOrgNameResponse), global::ValnoNor.Proto.GetOrgNameResponse.Parser, new[]{ "Meta", "Name" }, new[]{ "Name" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.InviteOrgMemberMessage), global::ValnoNor.Proto.InviteOrgMemberMessage.Parser, new[]{ "Email", "Message" }, new[]{ "Message" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.InviteOrgMemberResponse), global::ValnoNor.Proto.InviteOrgMemberResponse.Parser, new[]{ "Meta" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.RemoveOrgMemberMessage), global::ValnoNor.Proto.RemoveOrgMemberMessage.Parser, new[]{ "UserId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.RemoveOrgMemberResponse), global::ValnoNor.Proto.RemoveOrgMemberResponse.Parser, new[]{ "Meta" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetOrgMembersMessage), global::ValnoNor.Proto.GetOrgMembersMessage.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetOrgMembersResponse), global::ValnoNor.Proto.GetOrgMembersResponse.Parser, new[]{ "Meta", "Users", "Invites", "Admins" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetMyOrgMessage), global::ValnoNor.Proto.GetMyOrgMessage.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetMyOrgResponse), global::ValnoNor.Proto.GetMyOrgResponse.Parser, new[]{ "Status", "Info", "HasOrg", "Org" }, new[]{ "Info", "HasOrg", "Org" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.CreateOrgMessage), global::ValnoNor.Proto.CreateOrgMessage.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.CreateOrgResponse), global::ValnoNor.Proto.CreateOrgResponse.Parser, new[]{ "Status", "Info", "Org" }, new[]{ "Info", "Org" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetOrgInvitesMessage), global::ValnoNor.Proto.GetOrgInvitesMessage.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetOrgInvitesResponse), global::ValnoNor.Proto.GetOrgInvitesResponse.Parser, new[]{ "Invites" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.AcceptOrgInviteMessage), global::ValnoNor.Proto.AcceptOrgInviteMessage.Parser, new[]{ "InviteId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.AcceptOrgInviteResponse), global::ValnoNor.Proto.AcceptOrgInviteResponse.Parser, new[]{ "Status", "Info", "Org" }, new[]{ "Info", "Org" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.RefuseOrgInviteMessage), global::ValnoNor.Proto.RefuseOrgInviteMessage.Parser, new[]{ "InviteId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.RefuseOrgInviteResponse), global::ValnoNor.Proto.RefuseOrgInviteResponse.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetUsersAdminStatusMessage), global::ValnoNor.Proto.GetUsersAdminStatusMessage.Parser, new[]{ "UserIds" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetUsersAdminStatusResponse), global::ValnoNor.Proto.GetUsersAdminStatusResponse.Parser, new[]{ "Meta", "Records" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.UserAdminStatusRecord), global::ValnoNor.Proto.UserAdminStatusRecord.Parser, new[]{ "UserId", "IsAdmin" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
