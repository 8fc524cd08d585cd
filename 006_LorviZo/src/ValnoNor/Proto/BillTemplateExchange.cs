/*
 * Embeds a serialized Protocol Buffers file descriptor and defines two message classes: a request
 * carrying a namespace id, and a response carrying a metadata submessage plus an optional JSON
 * string. The static reflection class decodes the descriptor once and ties each registered CLR
 * type to its message entry. Each message's Descriptor property then reads its entry by index.
 * Each message writes by handing itself to the output stream, which calls back into
 * InternalWriteTo, and reads the same way through InternalMergeFrom. Fields not recognized while
 * reading are kept in an unknown-field set and written back out, so they survive a round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto;

[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
[global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
public static class BillTemplateExchangeReflection {

  #region Descriptor
  /// <summary>
  /// Reading this runs the static constructor first, so callers never see the field before it is
  /// set.
  /// </summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  static BillTemplateExchangeReflection() {
    // The descriptor bytes are held as base64 text and decoded once, when the type is first used.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChpCaWxsVGVtcGxhdGVFeGNoYW5nZS5wcm90bxIJQ2FzaFRyYWNrGh5nb29n",
          "bGUvcHJvdG9idWYvd3JhcHBlcnMucHJvdG8aH2dvb2dsZS9wcm90b2J1Zi90",
          "aW1lc3RhbXAucHJvdG8aC0VudW1zLnByb3RvGgxNb2RlbHMucHJvdG8iKgoT",
          "R2V0VGVtcGxhdGVzTWVzc2FnZRITCgtOYW1lc3BhY2VJZBgBIAEoCSKLAQoU",
          "R2V0VGVtcGxhdGVzUmVzcG9uc2USJwoETWV0YRgBIAEoCzIZLkNhc2hUcmFj",
          "ay5DdFJlc3BvbnNlTWV0YRI4Cg1Kc29uVGVtcGxhdGVzGAIgASgLMhwuZ29v",
          "Z2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVlSACIAQFCEAoOX0pzb25UZW1wbGF0",
          "ZXMiLQoVQ3JlYXRlVGVtcGxhdGVNZXNzYWdlEhQKDEpzb25UZW1wbGF0ZRgB",
          "IAEoCSKLAQoWQ3JlYXRlVGVtcGxhdGVSZXNwb25zZRInCgRNZXRhGAEgASgL",
          "MhkuQ2FzaFRyYWNrLkN0UmVzcG9uc2VNZXRhEjcKDEpzb25UZW1wbGF0ZRgC",
          "IAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZUgAiAEBQg8KDV9K",
          "c29uVGVtcGxhdGUiOQoVVXBkYXRlVGVtcGxhdGVNZXNzYWdlEgoKAklkGAEg",
          "ASgJEhQKDEpzb25UZW1wbGF0ZRgCIAEoCSJBChZVcGRhdGVUZW1wbGF0ZVJl",
          "c3BvbnNlEicKBE1ldGEYASABKAsyGS5DYXNoVHJhY2suQ3RSZXNwb25zZU1l",
          "dGEiIwoVRGVsZXRlVGVtcGxhdGVNZXNzYWdlEgoKAklkGAEgASgJIkEKFkRl",
          "bGV0ZVRlbXBsYXRlUmVzcG9uc2USJwoETWV0YRgBIAEoCzIZLkNhc2hUcmFj",
          "ay5DdFJlc3BvbnNlTWV0YSJEChlTZXREZWZhdWx0VGVtcGxhdGVNZXNzYWdl",
          "EhMKC05hbWVzcGFjZUlkGAEgASgJEhIKClRlbXBsYXRlSWQYAiABKAkiRQoa",
          "U2V0RGVmYXVsdFRlbXBsYXRlUmVzcG9uc2USJwoETWV0YRgBIAEoCzIZLkNh",
          "c2hUcmFjay5DdFJlc3BvbnNlTWV0YSIwChlHZXREZWZhdWx0VGVtcGxhdGVN",
          "ZXNzYWdlEhMKC05hbWVzcGFjZUlkGAEgASgJIlsKGkdldERlZmF1bHRUZW1w",
          "bGF0ZVJlc3BvbnNlEicKBE1ldGEYASABKAsyGS5DYXNoVHJhY2suQ3RSZXNw",
          "b25zZU1ldGESFAoMVGVtcGxhdGVKc29uGAIgASgJMsQEChRCaWxsVGVtcGxh",
          "dGVFeGNoYW5nZRJSCg9HZXRUZW1wbGF0ZXNScGMSHi5DYXNoVHJhY2suR2V0",
          "VGVtcGxhdGVzTWVzc2FnZRofLkNhc2hUcmFjay5HZXRUZW1wbGF0ZXNSZXNw",
          "b25zZRJYChFDcmVhdGVUZW1wbGF0ZVJwYxIgLkNhc2hUcmFjay5DcmVhdGVU",
          "ZW1wbGF0ZU1lc3NhZ2UaIS5DYXNoVHJhY2suQ3JlYXRlVGVtcGxhdGVSZXNw",
          "b25zZRJYChFVcGRhdGVUZW1wbGF0ZVJwYxIgLkNhc2hUcmFjay5VcGRhdGVU",
          "ZW1wbGF0ZU1lc3NhZ2UaIS5DYXNoVHJhY2suVXBkYXRlVGVtcGxhdGVSZXNw",
          "b25zZRJYChFEZWxldGVUZW1wbGF0ZVJwYxIgLkNhc2hUcmFjay5EZWxldGVU",
          "ZW1wbGF0ZU1lc3NhZ2UaIS5DYXNoVHJhY2suRGVsZXRlVGVtcGxhdGVSZXNw",
          "b25zZRJkChVTZXREZWZhdWx0VGVtcGxhdGVScGMSJC5DYXNoVHJhY2suU2V0",
          "RGVmYXVsdFRlbXBsYXRlTWVzc2FnZRolLkNhc2hUcmFjay5TZXREZWZhdWx0",
          "VGVtcGxhdGVSZXNwb25zZRJkChVHZXREZWZhdWx0VGVtcGxhdGVScGMSJC5D",
          "YXNoVHJhY2suR2V0RGVmYXVsdFRlbXBsYXRlTWVzc2FnZRolLkNhc2hUcmFj",
          "ay5HZXREZWZhdWx0VGVtcGxhdGVSZXNwb25zZUISqgIPQ2FzaFRyYWNrLlBy",
          "b3RvYgZwcm90bzM="));
    // Builds the file descriptor against the four imported file descriptors listed here. The order
    // of the type-info entries must match the message order inside the descriptor, because
    // GetTemplatesMessage and GetTemplatesResponse look themselves up as MessageTypes[0] and [1].
    // The second array on an entry holds oneof names; JsonTemplates appears there for the response
    // types.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::ValnoNor.Proto.EnumsReflection.Descriptor, global::ValnoNor.Proto.ModelsReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetTemplatesMessage), global::ValnoNor.Proto.GetTemplatesMessage.Parser, new[]{ "NamespaceId" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetTemplatesResponse), global::ValnoNor.Proto.GetTemplatesResponse.Parser, new[]{ "Meta", "JsonTemplates" }, new[]{ "JsonTemplates" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.CreateTemplateMessage), global::ValnoNor.Proto.CreateTemplateMessage.Parser, new[]{ "JsonTemplate" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.CreateTemplateResponse), global::ValnoNor.Proto.CreateTemplateResponse.Parser, new[]{ "Meta", "JsonTemplate" }, new[]{ "JsonTemplate" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.UpdateTemplateMessage), global::ValnoNor.Proto.UpdateTemplateMessage.Parser, new[]{ "Id", "JsonTemplate" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.UpdateTemplateResponse), global::ValnoNor.Proto.UpdateTemplateResponse.Parser, new[]{ "Meta" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.DeleteTemplateMessage), global::ValnoNor.Proto.DeleteTemplateMessage.Parser, new[]{ "Id" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.DeleteTemplateResponse), global::ValnoNor.Proto.DeleteTemplateResponse.Parser, new[]{ "Meta" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.SetDefaultTemplateMessage), global::ValnoNor.Proto.SetDefaultTemplateMessage.Parser, new[]{ "NamespaceId", "TemplateId" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.SetDefaultTemplateResponse), global::ValnoNor.Proto.SetDefaultTemplateResponse.Parser, new[]{ "Meta" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetDefaultTemplateMessage), global::ValnoNor.Proto.GetDefaultTemplateMessage.Parser, new[]{ "NamespaceId" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ValnoNor.Proto.GetDefaultTemplateResponse), global::ValnoNor.Proto.GetDefaultTemplateResponse.Parser, new[]{ "Meta", "TemplateJson" }, null, null, null, null)
        }));
  }
  #endregion

}
#region Messages
/// <summary>
/// Request message with one string field, NamespaceId, field number 1; an empty string counts as
/// unset and is not written.
/// </summary>
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
[global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
public sealed class GetTemplatesMessage : pb::IMessage<GetTemplatesMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared parser; its factory makes a fresh empty message for each parse, which InternalMergeFrom
  /// then fills.
  /// </summary>
  private static readonly pb::MessageParser<GetTemplatesMessage> _parser = new pb::MessageParser<GetTemplatesMessage>(() => new GetTemplatesMessage());
  /// <summary>
  /// Holds fields read from the wire that this type does not know; stays null until one is seen,
  /// and is compared, hashed, sized and written along with the known fields.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  public static pb::MessageParser<GetTemplatesMessage> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  public static pbr::MessageDescriptor Descriptor {
    // Index 0 must match this type's position in the type-info array built in the static
    // constructor.
    get { return global::ValnoNor.Proto.BillTemplateExchangeReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  public GetTemplatesMessage() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  public GetTemplatesMessage(GetTemplatesMessage other) : this() {
    // Strings are immutable, so sharing the reference is enough; the unknown-field set is cloned
    // rather than shared.
    namespaceId_ = other.namespaceId_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  public GetTemplatesMessage Clone() {
    return new GetTemplatesMessage(this);
  }

  /// <summary>Field number for the "NamespaceId" field.</summary>
  public const int NamespaceIdFieldNumber = 1;
  /// <summary>
  /// Starts as the empty string rather than null, so the Length checks below cannot throw on a
  /// default message.
  /// </summary>
  private string namespaceId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  public string NamespaceId {
    get { return namespaceId_; }
    set {
      // Null is rejected with an exception; to clear the field, assign the empty string instead.
      namespaceId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  public override bool Equals(object other) {
    return Equals(other as GetTemplatesMessage);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  public bool Equals(GetTemplatesMessage other) {
    // Null is never equal, and the same reference is equal without comparing any fields.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (NamespaceId != other.NamespaceId) return false;
    // The static two-argument Equals treats two null unknown-field sets as equal, and a null set
    // against a non-null one as unequal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  public override int GetHashCode() {
    int hash = 1;
    // XOR starting from 1; an empty NamespaceId is skipped, so a default message hashes to 1, in
    // line with Equals treating two empty strings as equal.
    if (NamespaceId.Length != 0) hash ^= NamespaceId.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  public void WriteTo(pb::CodedOutputStream output) {
    // Hands this message to the stream, which calls InternalWriteTo below.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (NamespaceId.Length != 0) {
      // Tag 10 is field 1 with wire type 2, length-delimited: (1 << 3) | 2 = 10.
      output.WriteRawTag(10);
      output.WriteString(NamespaceId);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  public int CalculateSize() {
    int size = 0;
    if (NamespaceId.Length != 0) {
      // One byte for tag 10, plus the length prefix and the UTF-8 bytes; for NamespaceId "ns1"
      // that is 1 + 1 + 3 = 5.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(NamespaceId);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  public void MergeFrom(GetTemplatesMessage other) {
    if (other == null) {
      return;
    }
    // Only a non-empty value overwrites, so merging a default message leaves NamespaceId
    // unchanged; this "a" merged with other "" stays "a".
    if (other.NamespaceId.Length != 0) {
      NamespaceId = other.NamespaceId;
    }
    // Unknown fields from both sides are combined rather than replaced.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    // The low three bits of a tag are its wire type, and 4 is the end-group type.
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          // Any tag without a case, including field 1 sent with another wire type (tag 8, for
          // example), is kept in the unknown-field set instead of failing the parse.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // If field 1 appears more than once, each read overwrites, so the last value wins.
          NamespaceId = input.ReadString();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Response with a CtResponseMeta submessage (field 1) and an optional string JsonTemplates (field
/// 2) sent in wrapper form, so null means absent while an empty string is a present value.
/// </summary>
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
[global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
public sealed class GetTemplatesResponse : pb::IMessage<GetTemplatesResponse>
    , pb::IBufferMessage
{
  private static readonly pb::MessageParser<GetTemplatesResponse> _parser = new pb::MessageParser<GetTemplatesResponse>(() => new GetTemplatesResponse());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  public static pb::MessageParser<GetTemplatesResponse> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::ValnoNor.Proto.BillTemplateExchangeReflection.Descriptor.MessageTypes[1]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  public GetTemplatesResponse() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  public GetTemplatesResponse(GetTemplatesResponse other) : this() {
    // Meta is cloned so the copy can be changed without touching the original; the string is
    // shared since it cannot change.
    meta_ = other.meta_ != null ? other.meta_.Clone() : null;
    jsonTemplates_ = other.jsonTemplates_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  public GetTemplatesResponse Clone() {
    return new GetTemplatesResponse(this);
  }

  /// <summary>Field number for the "Meta" field.</summary>
  public const int MetaFieldNumber = 1;
  private global::ValnoNor.Proto.CtResponseMeta meta_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  public global::ValnoNor.Proto.CtResponseMeta Meta {
    get { return meta_; }
    set {
      // Unlike NamespaceId, Meta accepts null, which means the field is absent and is neither
      // written nor counted in the size.
      meta_ = value;
    }
  }

  /// <summary>Field number for the "JsonTemplates" field.</summary>
  public const int JsonTemplatesFieldNumber = 2;
  /// <summary>
  /// Codec for field 2 in wrapper form: tag 18 is (2 &lt;&lt; 3) | 2, and the value goes out as a
  /// nested message holding the string, so even an empty string takes bytes on the wire.
  /// </summary>
  private static readonly pb::FieldCodec<string> _single_jsonTemplates_codec = pb::FieldCodec.ForClassWrapper<string>(18);
  /// <summary>
  /// Null means absent; there is no empty-string default here, unlike namespaceId_.
  /// </summary>
  private string jsonTemplates_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  public string JsonTemplates {
    get { return jsonTemplates_; }
    set {
      jsonTemplates_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  public override bool Equals(object other) {
    return Equals(other as GetTemplatesResponse);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  public bool Equals(GetTemplatesResponse other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // object.Equals handles a null Meta on either side, and otherwise calls Meta's own Equals.
    if (!object.Equals(Meta, other.Meta)) return false;
    // Null and "" differ here, so an absent JsonTemplates is not equal to an empty one.
    if (JsonTemplates != other.JsonTemplates) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  public override int GetHashCode() {
    int hash = 1;
    if (meta_ != null) hash ^= Meta.GetHashCode();
    // Null fields are skipped, so a default response hashes to 1, while an empty JsonTemplates
    // mixes in the hash of "".
    if (jsonTemplates_ != null) hash ^= JsonTemplates.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (meta_ != null) {
      // Tag 10, then a length-prefixed Meta; only null skips it, so a Meta with no fields set
      // still writes the tag and a zero length.
      output.WriteRawTag(10);
      output.WriteMessage(Meta);
    }
    if (jsonTemplates_ != null) {
      // Writes tag 18 and the wrapper whenever the value is non-null, the empty string included.
      _single_jsonTemplates_codec.WriteTagAndValue(ref output, JsonTemplates);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  public int CalculateSize() {
    int size = 0;
    if (meta_ != null) {
      // One tag byte plus the length-prefixed size of Meta, which ComputeMessageSize gets from
      // Meta's own CalculateSize.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Meta);
    }
    if (jsonTemplates_ != null) {
      // The codec counts its own tag, so no extra byte is added here, unlike the Meta line above.
      size += _single_jsonTemplates_codec.CalculateSizeWithTag(JsonTemplates);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  public void MergeFrom(GetTemplatesResponse other) {
    if (other == null) {
      return;
    }
    if (other.meta_ != null) {
      if (meta_ == null) {
        Meta = new global::ValnoNor.Proto.CtResponseMeta();
      }
      // Meta is merged into rather than replaced: an empty one is created when needed and
      // other.Meta is merged into it, so the result holds its own instance instead of other's.
      Meta.MergeFrom(other.Meta);
    }
    if (other.jsonTemplates_ != null) {
      // A present value overwrites unless it is empty and this side already has a value: this "a"
      // with other "" keeps "a", this null with other "" becomes "", and other null changes
      // nothing.
      if (jsonTemplates_ == null || other.JsonTemplates != "") {
        JsonTemplates = other.JsonTemplates;
      }
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "34.1")]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // A repeated field-1 tag merges into the existing Meta instead of replacing it.
          if (meta_ == null) {
            Meta = new global::ValnoNor.Proto.CtResponseMeta();
          }
          input.ReadMessage(Meta);
          break;
        }
        case 18: {
          string value = _single_jsonTemplates_codec.Read(ref input);
          // Same rule as MergeFrom: an empty wrapper value only fills an absent field, so a later
          // empty occurrence does not erase an earlier non-empty one.
          if (jsonTemplates_ == null || value != "") {
            JsonTemplates = value;
          }
          break;
        }
      }
    }
  }

}

#endregion


#endregion Designer generated code
