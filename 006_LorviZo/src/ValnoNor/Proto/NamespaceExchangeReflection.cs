/*
 * Builds, once, a protobuf file descriptor covering sixteen request and response message pairs for
 * namespaces, roles, role permissions, role membership, timezone and tax settings, and exposes it
 * through a read-only static property. The static constructor decodes an embedded base64 payload
 * into serialized descriptor bytes. It then hands those bytes, four dependency descriptors and a
 * table binding each message class to its parser and property names to the protobuf runtime.
 * Callers reach the result only through Descriptor, whose first use triggers that constructor, so
 * no explicit initialization call is needed. The directive on this line silences the four listed
 * warning numbers for the whole file.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto {

  /// <summary>Holder for reflection information generated from NamespaceExchange.proto</summary>
  public static class NamespaceExchangeReflection {
    #region Descriptor

    /// <summary>
    /// Holds the descriptor built by the static constructor and is assigned nowhere else. A C#
    /// static constructor runs at most once per type, so concurrent first readers all wait for it
    /// and then see the same instance rather than each building its own. If construction throws,
    /// this field is never set and the type is left unusable for the rest of the application
    /// domain.
    /// </summary>
    private static pbr::FileDescriptor descriptor;
    /// <summary>
    /// Public, read-only way to reach the file descriptor, for example to enumerate its message
    /// types or look one up by name through the FileDescriptor API. Touching this property is what
    /// forces the static constructor to run. If that constructor failed, for instance on malformed
    /// bytes or an unresolvable dependency, every access here raises TypeInitializationException
    /// rather than returning null.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the cached instance without rebuilding it. Repeated calls are therefore cheap, and
      // every caller shares one descriptor object, so results compare equal by reference for the
      // lifetime of the application domain.
      get { return descriptor; }
    }
    /// <summary>
    /// Runs at most once, before the first access to any static member of this class, and does all
    /// of the type's work: it decodes the payload, then builds and stores the descriptor. The order
    /// matters because FromGeneratedCode needs the complete byte array and the dependency
    /// descriptors at the moment it is called. Reading those dependencies' Descriptor properties
    /// here triggers their own static initializers first, so all four are built before this
    /// descriptor links against them.
    /// </summary>
    static NamespaceExchangeReflection() {
      // Joins the quoted chunks into one base64 string and converts it to the serialized
      // descriptor bytes. The chunks must be concatenated in their listed order, because decoding
      // works on the whole string. Any reordered, edited or dropped chunk yields either a
      // FormatException from Convert.FromBase64String or bytes the protobuf parser rejects. Either
      // failure escapes the static constructor and surfaces as TypeInitializationException.
      // Changing the payload means replacing the whole string so that it still matches the type
      // table below.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChdOYW1lc3BhY2VFeGNoYW5nZS5wcm90bxIJQ2FzaFRyYWNrGh5nb29nbGUv",
            "cHJvdG9idWYvd3JhcHBlcnMucHJvdG8aH2dvb2dsZS9wcm90b2J1Zi90aW1l",
            "c3RhbXAucHJvdG8aC0VudW1zLnByb3RvGgxNb2RlbHMucHJvdG8iSQohU2V0",
            "TmFtZXNwYWNlRGVmYXVsdFRheFJhdGVNZXNzYWdlEhMKC05hbWVzcGFjZUlk",
            "GAEgASgJEg8KB1RheFJhdGUYAiABKAkiTQoiU2V0TmFtZXNwYWNlRGVmYXVs",
            "dFRheFJhdGVSZXNwb25zZRInCgRNZXRhGAEgASgLMhkuQ2FzaFRyYWNrLkN0",
            "UmVzcG9uc2VNZXRhIjUKIkdldE5hbWVzcGFjZURlc2lnbmF0ZWRSb2xlc01l",
            "c3NhZ2USDwoHUm9sZUlkcxgBIAMoCSJ8CiNHZXROYW1lc3BhY2VEZXNpZ25h",
            "dGVkUm9sZXNSZXNwb25zZRInCgRNZXRhGAEgASgLMhkuQ2FzaFRyYWNrLkN0",
            "UmVzcG9uc2VNZXRhEiwKBVJvbGVzGAIgAygLMh0uQ2FzaFRyYWNrLk5hbWVz",
            "cGFjZVJvbGVDbGFzcyI6ChpVcGRhdGVOYW1lc3BhY2VSb2xlTWVzc2FnZRIO",
            "CgZSb2xlSWQYASABKAkSDAoETmFtZRgCIAEoCSKBAQobVXBkYXRlTmFtZXNw",
            "YWNlUm9sZVJlc3BvbnNlEicKBE1ldGEYASABKAsyGS5DYXNoVHJhY2suQ3RS",
            "ZXNwb25zZU1ldGESMAoEUm9sZRgCIAEoCzIdLkNhc2hUcmFjay5OYW1lc3Bh",
            "Y2VSb2xlQ2xhc3NIAIgBAUIHCgVfUm9sZSIyChtHZXROYW1lc3BhY2VUaW1l",
            "em9uZU1lc3NhZ2USEwoLTmFtZXNwYWNlSWQYASABKAkiWwocR2V0TmFtZXNw",
            "YWNlVGltZXpvbmVSZXNwb25zZRInCgRNZXRhGAEgASgLMhkuQ2FzaFRyYWNr",
            "LkN0UmVzcG9uc2VNZXRhEhIKClRpbWV6b25lSWQYAiABKAkiRgobU2V0TmFt",
            "ZXNwYWNlVGltZXpvbmVNZXNzYWdlEhMKC05hbWVzcGFjZUlkGAEgASgJEhIK",
            "ClRpbWV6b25lSWQYAiABKAkiRwocU2V0TmFtZXNwYWNlVGltZXpvbmVSZXNw",
            "b25zZRInCgRNZXRhGAEgASgLMhkuQ2FzaFRyYWNrLkN0UmVzcG9uc2VNZXRh",
            "IhYKFEdldE5hbWVzcGFjZXNNZXNzYWdlIm8KFUdldE5hbWVzcGFjZXNSZXNw",
            "b25zZRInCgRNZXRhGAEgASgLMhkuQ2FzaFRyYWNrLkN0UmVzcG9uc2VNZXRh",
            "Ei0KCk5hbWVzcGFjZXMYAiADKAsyGS5DYXNoVHJhY2suTmFtZXNwYWNlQ2xh",
            "c3MiJgoWQ3JlYXRlTmFtZXNwYWNlTWVzc2FnZRIMCgROYW1lGAEgASgJIoMB",
            "ChdDcmVhdGVOYW1lc3BhY2VSZXNwb25zZRInCgRNZXRhGAEgASgLMhkuQ2Fz",
            "aFRyYWNrLkN0UmVzcG9uc2VNZXRhEjEKCU5hbWVzcGFjZRgCIAEoCzIZLkNh",
            "c2hUcmFjay5OYW1lc3BhY2VDbGFzc0gAiAEBQgwKCl9OYW1lc3BhY2UiPgoW",
            "VXBkYXRlTmFtZXNwYWNlTWVzc2FnZRITCgtOYW1lc3BhY2VJZBgBIAEoCRIP",
            "CgdOZXdOYW1lGAIgASgJIoMBChdVcGRhdGVOYW1lc3BhY2VSZXNwb25zZRIn",
            "CgRNZXRhGAEgASgLMhkuQ2FzaFRyYWNrLkN0UmVzcG9uc2VNZXRhEjEKCU5h",
            "bWVzcGFjZRgCIAEoCzIZLkNhc2hUcmFjay5OYW1lc3BhY2VDbGFzc0gAiAEB",
            "QgwKCl9OYW1lc3BhY2UiJAoWRGVsZXRlTmFtZXNwYWNlTWVzc2FnZRIKCgJJ",
            "ZBgBIAEoCSJCChdEZWxldGVOYW1lc3BhY2VSZXNwb25zZRInCgRNZXRhGAEg",
            "ASgLMhkuQ2FzaFRyYWNrLkN0UmVzcG9uc2VNZXRhIi8KGEdldE5hbWVzcGFj",
            "ZVJvbGVzTWVzc2FnZRITCgtOYW1lc3BhY2VJZBgBIAEoCSJyChlHZXROYW1l",
            "c3BhY2VSb2xlc1Jlc3BvbnNlEicKBE1ldGEYASABKAsyGS5DYXNoVHJhY2su",
            "Q3RSZXNwb25zZU1ldGESLAoFUm9sZXMYAiADKAsyHS5DYXNoVHJhY2suTmFt",
            "ZXNwYWNlUm9sZUNsYXNzIj8KGkNyZWF0ZU5hbWVzcGFjZVJvbGVNZXNzYWdl",
            "EgwKBE5hbWUYASABKAkSEwoLTmFtZXNwYWNlSWQYAiABKAkigQEKG0NyZWF0",
            "ZU5hbWVzcGFjZVJvbGVSZXNwb25zZRInCgRNZXRhGAEgASgLMhkuQ2FzaFRy",
            "YWNrLkN0UmVzcG9uc2VNZXRhEjAKBFJvbGUYAiABKAsyHS5DYXNoVHJhY2su",
            "TmFtZXNwYWNlUm9sZUNsYXNzSACIAQFCBwoFX1JvbGUiLAoaRGVsZXRlTmFt",
            "ZXNwYWNlUm9sZU1lc3NhZ2USDgoGUm9sZUlkGAEgASgJIkYKG0RlbGV0ZU5h",
            "bWVzcGFjZVJvbGVSZXNwb25zZRInCgRNZXRhGAEgASgLMhkuQ2FzaFRyYWNr",
            "LkN0UmVzcG9uc2VNZXRhIrABChxVcGRhdGVSb2xlUGVybWlzc2lvbnNNZXNz",
            "YWdlEg4KBlJvbGVJZBgBIAEoCRIWCg5QZXJtaXNzaW9uTmFtZRgCIAEoBRIY",
            "ChBQZXJtaXNzaW9uQWNjZXNzGAMgASgFEjkKEFJlbW92ZVBlcm1pc3Npb24Y",
            "BCABKAsyGi5nb29nbGUucHJvdG9idWYuQm9vbFZhbHVlSACIAQFCEwoRX1Jl",
            "bW92ZVBlcm1pc3Npb24iSAodVXBkYXRlUm9sZVBlcm1pc3Npb25zUmVzcG9u",
            "c2USJwoETWV0YRgBIAEoCzIZLkNhc2hUcmFjay5DdFJlc3BvbnNlTWV0YSI2",
            "ChRBZGRVc2VyVG9Sb2xlTWVzc2FnZRIOCgZSb2xlSWQYASABKAkSDgoGVXNl",
            "cklkGAIgASgJIkAKFUFkZFVzZXJUb1JvbGVSZXNwb25zZRInCgRNZXRhGAEg",
            "ASgLMhkuQ2FzaFRyYWNrLkN0UmVzcG9uc2VNZXRhIjsKGVJlbW92ZVVzZXJG",
            "cm9tUm9sZU1lc3NhZ2USDgoGUm9sZUlkGAEgASgJEg4KBlVzZXJJZBgCIAEo",
            "CSJFChpSZW1vdmVVc2VyRnJvbVJvbGVSZXNwb25zZRInCgRNZXRhGAEgASgL",
            "MhkuQ2FzaFRyYWNrLkN0UmVzcG9uc2VNZXRhIkYKHFNldE5hbWVzcGFjZVRh",
            "eFNjaGVtZU1lc3NhZ2USEwoLTmFtZXNwYWNlSWQYASABKAkSEQoJVGF4U2No",
            "ZW1lGAIgASgFIkgKHVNldE5hbWVzcGFjZVRheFNjaGVtZVJlc3BvbnNlEicK",
            "BE1ldGEYASABKAsyGS5DYXNoVHJhY2suQ3RSZXNwb25zZU1ldGEykA0KEU5h",
            "bWVzcGFjZUV4Y2hhbmdlElUKEEdldE5hbWVzcGFjZXNScGMSHy5DYXNoVHJh",
            "Y2suR2V0TmFtZXNwYWNlc01lc3NhZ2UaIC5DYXNoVHJhY2suR2V0TmFtZXNw",
            "YWNlc1Jlc3BvbnNlElsKEkNyZWF0ZU5hbWVzcGFjZVJwYxIhLkNhc2hUcmFj",
            "ay5DcmVhdGVOYW1lc3BhY2VNZXNzYWdlGiIuQ2FzaFRyYWNrLkNyZWF0ZU5h",
            "bWVzcGFjZVJlc3BvbnNlElsKElVwZGF0ZU5hbWVzcGFjZVJwYxIhLkNhc2hU",
            "cmFjay5VcGRhdGVOYW1lc3BhY2VNZXNzYWdlGiIuQ2FzaFRyYWNrLlVwZGF0",
            "ZU5hbWVzcGFjZVJlc3BvbnNlElsKEkRlbGV0ZU5hbWVzcGFjZVJwYxIhLkNh",
            "c2hUcmFjay5EZWxldGVOYW1lc3BhY2VNZXNzYWdlGiIuQ2FzaFRyYWNrLkRl",
            "bGV0ZU5hbWVzcGFjZVJlc3BvbnNlEmEKFEdldE5hbWVzcGFjZVJvbGVzUnBj",
            "EiMuQ2FzaFRyYWNrLkdldE5hbWVzcGFjZVJvbGVzTWVzc2FnZRokLkNhc2hU",
            "cmFjay5HZXROYW1lc3BhY2VSb2xlc1Jlc3BvbnNlEmcKFkNyZWF0ZU5hbWVz",
            "cGFjZVJvbGVScGMSJS5DYXNoVHJhY2suQ3JlYXRlTmFtZXNwYWNlUm9sZU1l",
            "c3NhZ2UaJi5DYXNoVHJhY2suQ3JlYXRlTmFtZXNwYWNlUm9sZVJlc3BvbnNl",
            "EmcKFlVwZGF0ZU5hbWVzcGFjZVJvbGVScGMSJS5DYXNoVHJhY2suVXBkYXRl",
            "TmFtZXNwYWNlUm9sZU1lc3NhZ2UaJi5DYXNoVHJhY2suVXBkYXRlTmFtZXNw",
            "YWNlUm9sZVJlc3BvbnNlEmcKFkRlbGV0ZU5hbWVzcGFjZVJvbGVScGMSJS5D",
            "YXNoVHJhY2suRGVsZXRlTmFtZXNwYWNlUm9sZU1lc3NhZ2UaJi5DYXNoVHJh",
            "Y2suRGVsZXRlTmFtZXNwYWNlUm9sZVJlc3BvbnNlEmwKF1VwZGF0ZVJvbGVQ",
            "ZXJtaXNzaW9uUnBjEicuQ2FzaFRyYWNrLlVwZGF0ZVJvbGVQZXJtaXNzaW9u",
            "c01lc3NhZ2UaKC5DYXNoVHJhY2suVXBkYXRlUm9sZVBlcm1pc3Npb25zUmVz",
            "cG9uc2USVQoQQWRkVXNlclRvUm9sZVJwYxIfLkNhc2hUcmFjay5BZGRVc2Vy",
            "VG9Sb2xlTWVzc2FnZRogLkNhc2hUcmFjay5BZGRVc2VyVG9Sb2xlUmVzcG9u",
            "c2USZAoVUmVtb3ZlVXNlckZyb21Sb2xlUnBjEiQuQ2FzaFRyYWNrLlJlbW92",
            "ZVVzZXJGcm9tUm9sZU1lc3NhZ2UaJS5DYXNoVHJhY2suUmVtb3ZlVXNlckZy",
            "b21Sb2xlUmVzcG9uc2USagoXR2V0TmFtZXNwYWNlVGltZXpvbmVScGMSJi5D",
            "YXNoVHJhY2suR2V0TmFtZXNwYWNlVGltZXpvbmVNZXNzYWdlGicuQ2FzaFRy",
            "YWNrLkdldE5hbWVzcGFjZVRpbWV6b25lUmVzcG9uc2USagoXU2V0TmFtZXNw",
            "YWNlVGltZXpvbmVScGMSJi5DYXNoVHJhY2suU2V0TmFtZXNwYWNlVGltZXpv",
            "bmVNZXNzYWdlGicuQ2FzaFRyYWNrLlNldE5hbWVzcGFjZVRpbWV6b25lUmVz",
            "cG9uc2USbQoYU2V0TmFtZXNwYWNlVGF4U2NoZW1lUnBjEicuQ2FzaFRyYWNr",
            "LlNldE5hbWVzcGFjZVRheFNjaGVtZU1lc3NhZ2UaKC5DYXNoVHJhY2suU2V0",
            "TmFtZXNwYWNlVGF4U2NoZW1lUmVzcG9uc2USfwoeR2V0TmFtZXNwYWNlRGVz",
            "aWduYXRlZFJvbGVzUnBjEi0uQ2FzaFRyYWNrLkdldE5hbWVzcGFjZURlc2ln",
            "bmF0ZWRSb2xlc01lc3NhZ2UaLi5DYXNoVHJhY2suR2V0TmFtZXNwYWNlRGVz",
            "aWduYXRlZFJvbGVzUmVzcG9uc2USfAodU2V0TmFtZXNwYWNlRGVmYXVsdFRh",
            "eFJhdGVScGMSLC5DYXNoVHJhY2suU2V0TmFtZXNwYWNlRGVmYXVsdFRheFJh",
            "dGVNZXNzYWdlGi0uQ2FzaFRyYWNrLlNldE5hbWVzcGFjZURlZmF1bHRUYXhS",
            "YXRlUmVzcG9uc2VCEqoCD0Nhc2hUcmFjay5Qcm90b2IGcHJvdG8z"));
      // Parses the bytes into a FileDescriptor and cross-links it with the Wrappers, Timestamp,
      // EnumsReflection and ModelsReflection descriptors. The outer GeneratedClrTypeInfo passes
      // null for file-level enums and extensions, then lists thirty-two message entries. The
      // runtime pairs these with the descriptor's message types by position, and pairs each
      // property-name array with fields by position too, so reordering an entry or a name binds
      // the wrong class or property. GetNamespacesMessage passes null names because it has no
      // properties. Every response lists Meta first, and five entries add a oneof name: Role,
      // Namespace or RemovePermission.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::ValnoNor.Proto.EnumsReflection.Descriptor, global::ValnoNor.Proto.ModelsReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.SetNamespaceDefaultTaxRateMessage), global::ValnoNor.Proto.SetNamespaceDefaultTaxRateMessage.Parser, new[]{ "NamespaceId", "TaxRate" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.SetNamespaceDefaultTaxRateResponse), global::ValnoNor.Proto.SetNamespaceDefaultTaxRateResponse.Parser, new[]{ "Meta" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetNamespaceDesignatedRolesMessage), global::ValnoNor.Proto.GetNamespaceDesignatedRolesMessage.Parser, new[]{ "RoleIds" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetNamespaceDesignatedRolesResponse), global::ValnoNor.Proto.GetNamespaceDesignatedRolesResponse.Parser, new[]{ "Meta", "Roles" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.UpdateNamespaceRoleMessage), global::ValnoNor.Proto.UpdateNamespaceRoleMessage.Parser, new[]{ "RoleId", "Name" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.UpdateNamespaceRoleResponse), global::ValnoNor.Proto.UpdateNamespaceRoleResponse.Parser, new[]{ "Meta", "Role" }, new[]{ "Role" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetNamespaceTimezoneMessage), global::ValnoNor.Proto.GetNamespaceTimezoneMessage.Parser, new[]{ "NamespaceId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetNamespaceTimezoneResponse), global::ValnoNor.Proto.GetNamespaceTimezoneResponse.Parser, new[]{ "Meta", "TimezoneId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.SetNamespaceTimezoneMessage), global::ValnoNor.Proto.SetNamespaceTimezoneMessage.Parser, new[]{ "NamespaceId", "TimezoneId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.SetNamespaceTimezoneResponse), global::ValnoNor.Proto.SetNamespaceTimezoneResponse.Parser, new[]{ "Meta" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetNamespacesMessage), global::ValnoNor.Proto.GetNamespacesMessage.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetNamespacesResponse), global::ValnoNor.Proto.GetNamespacesResponse.Parser, new[]{ "Meta", "Namespaces" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.CreateNamespaceMessage), global::ValnoNor.Proto.CreateNamespaceMessage.Parser, new[]{ "Name" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.CreateNamespaceResponse), global::ValnoNor.Proto.CreateNamespaceResponse.Parser, new[]{ "Meta", "Namespace" }, new[]{ "Namespace" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.UpdateNamespaceMessage), global::ValnoNor.Proto.UpdateNamespaceMessage.Parser, new[]{ "NamespaceId", "NewName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.UpdateNamespaceResponse), global::ValnoNor.Proto.UpdateNamespaceResponse.Parser, new[]{ "Meta", "Namespace" }, new[]{ "Namespace" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.DeleteNamespaceMessage), global::ValnoNor.Proto.DeleteNamespaceMessage.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.DeleteNamespaceResponse), global::ValnoNor.Proto.DeleteNamespaceResponse.Parser, new[]{ "Meta" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetNamespaceRolesMessage), global::ValnoNor.Proto.GetNamespaceRolesMessage.Parser, new[]{ "NamespaceId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetNamespaceRolesResponse), global::ValnoNor.Proto.GetNamespaceRolesResponse.Parser, new[]{ "Meta", "Roles" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.CreateNamespaceRoleMessage), global::ValnoNor.Proto.CreateNamespaceRoleMessage.Parser, new[]{ "Name", "NamespaceId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.CreateNamespaceRoleResponse), global::ValnoNor.Proto.CreateNamespaceRoleResponse.Parser, new[]{ "Meta", "Role" }, new[]{ "Role" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.DeleteNamespaceRoleMessage), global::ValnoNor.Proto.DeleteNamespaceRoleMessage.Parser, new[]{ "RoleId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.DeleteNamespaceRoleResponse), global::ValnoNor.Proto.DeleteNamespaceRoleResponse.Parser, new[]{ "Meta" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.UpdateRolePermissionsMessage), global::ValnoNor.Proto.UpdateRolePermissionsMessage.Parser, new[]{ "RoleId", "PermissionName", "PermissionAccess", "RemovePermission" }, new[]{ "RemovePermission" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.UpdateRolePermissionsResponse), global::ValnoNor.Proto.UpdateRolePermissionsResponse.Parser, new[]{ "Meta" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.AddUserToRoleMessage), global::ValnoNor.Proto.AddUserToRoleMessage.Parser, new[]{ "RoleId", "UserId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.AddUserToRoleResponse), global::ValnoNor.Proto.AddUserToRoleResponse.Parser, new[]{ "Meta" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.RemoveUserFromRoleMessage), global::ValnoNor.Proto.RemoveUserFromRoleMessage.Parser, new[]{ "RoleId", "UserId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.RemoveUserFromRoleResponse), global::ValnoNor.Proto.RemoveUserFromRoleResponse.Parser, new[]{ "Meta" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.SetNamespaceTaxSchemeMessage), global::ValnoNor.Proto.SetNamespaceTaxSchemeMessage.Parser, new[]{ "NamespaceId", "TaxScheme" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.SetNamespaceTaxSchemeResponse), global::ValnoNor.Proto.SetNamespaceTaxSchemeResponse.Parser, new[]{ "Meta" }, null, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
