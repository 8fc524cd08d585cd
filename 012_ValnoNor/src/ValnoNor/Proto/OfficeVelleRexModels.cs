/*
 * Defines three Protocol Buffers message types. The first is an empty request for listing server
 * activity. The second is a per-server activity record holding a server id, a last-message
 * timestamp, an optional last-message id and a status enum. The third is a response holding
 * metadata plus a repeated list of those records. Writing goes through WriteTo, then
 * WriteRawMessage, then the explicit InternalWriteTo, and CalculateSize must predict the same byte
 * count. Reading goes through Parser or MergeFrom(CodedInputStream), then ReadRawMessage, then
 * InternalMergeFrom, which dispatches on each wire tag. Fields that the code does not recognise
 * are kept in _unknownFields and written back out, so they survive a parse and re-serialise round
 * trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto;
#region Messages
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
public sealed partial class ListMyVelleRexServerActivityMessage : pb::IMessage<ListMyVelleRexServerActivityMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared parser whose factory builds an empty instance; parsing then fills that instance through
  /// InternalMergeFrom.
  /// </summary>
  private static readonly pb::MessageParser<ListMyVelleRexServerActivityMessage> _parser = new pb::MessageParser<ListMyVelleRexServerActivityMessage>(() => new ListMyVelleRexServerActivityMessage());
  /// <summary>
  /// Stays null until an unrecognised field is read or merged in; afterwards it holds those raw
  /// fields so they can be written back unchanged.
  /// </summary>
  private pb::UnknownFieldSet? _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public ListMyVelleRexServerActivityMessage() {
  }

  /// <summary>
  /// Parser to use for deserializing Protocol Buffers messages.
  /// A static instance of the parser can conventionally be created in the message type,
  /// so that a message can be parsed with:
  /// <code><![CDATA[var message = MessageType.Parser.ParseFrom(byteSequence);]]></code>
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("ApiDesign", "RS0030:Do not used banned APIs", Justification = "This is the implementation of the public API.")]
  public static pb::MessageParser<ListMyVelleRexServerActivityMessage> Parser { get { return _parser; } }

  /// <summary>
  /// Descriptor for this message type.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("ApiDesign", "RS0030:Do not used banned APIs", Justification = "This is the implementation of the public API.")]
  public static pbr::MessageDescriptor Descriptor {
    // Index 51 into the shared file descriptor's message list; all three classes read from the
    // same descriptor at consecutive indexes, so the order there must match.
    get { return global::ValnoNor.Proto.OfficeVelleRexModelsReflection.Descriptor.MessageTypes[51]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("ApiDesign", "RS0030:Do not used banned APIs", Justification = "This is the implementation of the public API.")]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public ListMyVelleRexServerActivityMessage(ListMyVelleRexServerActivityMessage other) : this() {
    // The copy constructor copies only unknown fields, because this message declares no fields of
    // its own.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public ListMyVelleRexServerActivityMessage Clone() {
    return new ListMyVelleRexServerActivityMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("ApiDesign", "RS0030:Do not used banned APIs", Justification = "This is the implementation of the public API.")]
  public override bool Equals(object other) {
    // The `as` cast turns an object of any other type into null, which the typed overload then
    // rejects.
    return Equals(other as ListMyVelleRexServerActivityMessage);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(ListMyVelleRexServerActivityMessage? other) {
    // The checks run in order: a null argument is unequal, the same reference is equal, and
    // otherwise only the unknown fields decide, with object.Equals treating two null sets as
    // equal.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (!object.Equals(_unknownFields, other._unknownFields)) {
      return false;
    }
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("ApiDesign", "RS0030:Do not used banned APIs", Justification = "This is the implementation of the public API.")]
  public override int GetHashCode() {
    // Hashing starts at 1 and XORs in each part; with no unknown fields every instance hashes to
    // 1, which agrees with Equals treating all such instances as equal.
    int hash = 1;
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override string ToString() {
    // Gives a JSON rendering for debugging, which the DebuggerDisplay attribute on the class also
    // uses.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage calls back into the explicit IBufferMessage.InternalWriteTo below, so this
    // method contains no encoding logic itself.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("ApiDesign", "RS0030:Do not used banned APIs", Justification = "This is the implementation of the public API.")]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Only the preserved unknown fields are emitted, so a freshly built instance serialises to
    // zero bytes.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    // This must match exactly what InternalWriteTo writes, because an enclosing message uses the
    // result as this message's length prefix.
    int size = 0;
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(ListMyVelleRexServerActivityMessage? other) {
    // Merging null is a no-op and does not throw.
    if (other == null) {
      return;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("ApiDesign", "RS0030:Do not used banned APIs", Justification = "This is the implementation of the public API.")]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input or the current length limit, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag are the wire type, and 4 marks an end-group; returning here
      // hands control back to a caller reading this message as a group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      // No field numbers are declared here, so every field that arrives is stored as unknown
      // rather than dropped.
      _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
    }
  }
}

[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
public sealed partial class VelleRexServerActivityMessage : pb::IMessage<VelleRexServerActivityMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared parser; its factory creates a blank record for the merge-based parse to populate.
  /// </summary>
  private static readonly pb::MessageParser<VelleRexServerActivityMessage> _parser = new pb::MessageParser<VelleRexServerActivityMessage>(() => new VelleRexServerActivityMessage());
  /// <summary>
  /// The getter returns this value when last_message_id was never set, so unset reads as an empty
  /// string; HasLastMessageId tells the two cases apart.
  /// </summary>
  private static readonly string LastMessageIdDefaultValue = "";
  private pb::UnknownFieldSet? _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public VelleRexServerActivityMessage() {
  }

  /// <summary>
  /// Parser to use for deserializing Protocol Buffers messages.
  /// A static instance of the parser can conventionally be created in the message type,
  /// so that a message can be parsed with:
  /// <code><![CDATA[var message = MessageType.Parser.ParseFrom(byteSequence);]]></code>
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("ApiDesign", "RS0030:Do not used banned APIs", Justification = "This is the implementation of the public API.")]
  public static pb::MessageParser<VelleRexServerActivityMessage> Parser { get { return _parser; } }

  /// <summary>
  /// Descriptor for this message type.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("ApiDesign", "RS0030:Do not used banned APIs", Justification = "This is the implementation of the public API.")]
  public static pbr::MessageDescriptor Descriptor {
    // Index 52 in the shared descriptor's message list.
    get { return global::ValnoNor.Proto.OfficeVelleRexModelsReflection.Descriptor.MessageTypes[52]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("ApiDesign", "RS0030:Do not used banned APIs", Justification = "This is the implementation of the public API.")]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public VelleRexServerActivityMessage(VelleRexServerActivityMessage other) : this() {
    // Strings are immutable and can be shared; the Timestamp is cloned so that changing the copy's
    // timestamp leaves the original untouched, and lastMessageId_ is copied even when null so that
    // presence carries over.
    serverId_ = other.serverId_;
    lastMessageAtUtc_ = other.lastMessageAtUtc_ != null ? other.lastMessageAtUtc_.Clone() : null;
    lastMessageId_ = other.lastMessageId_;
    status_ = other.status_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public VelleRexServerActivityMessage Clone() {
    return new VelleRexServerActivityMessage(this);
  }

  /// <summary>Field number for the "server_id" field.</summary>
  public const int ServerIdFieldNumber = 1;
  /// <summary>
  /// Implicit presence: an empty string counts as unset and is neither written nor merged over
  /// another value.
  /// </summary>
  private string serverId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("ApiDesign", "RS0030:Do not used banned APIs", Justification = "This is the implementation of the public API.")]
  public string ServerId {
    get { return serverId_; }
    set {
      // A null value is rejected with an exception, so serverId_ is never null.
      serverId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "last_message_at_utc" field.</summary>
  public const int LastMessageAtUtcFieldNumber = 2;
  /// <summary>
  /// A null value means the timestamp is absent; the public getter then returns null even though
  /// the property type is not marked nullable.
  /// </summary>
  private global::Google.Protobuf.WellKnownTypes.Timestamp? lastMessageAtUtc_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("ApiDesign", "RS0030:Do not used banned APIs", Justification = "This is the implementation of the public API.")]
  public global::Google.Protobuf.WellKnownTypes.Timestamp LastMessageAtUtc {
    get { return lastMessageAtUtc_; }
    set {
      lastMessageAtUtc_ = value;
    }
  }

  /// <summary>Field number for the "last_message_id" field.</summary>
  public const int LastMessageIdFieldNumber = 3;
  /// <summary>
  /// Explicit presence: null means not set, and any non-null string, including an empty one, counts
  /// as set and is serialised.
  /// </summary>
  private string? lastMessageId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("ApiDesign", "RS0030:Do not used banned APIs", Justification = "This is the implementation of the public API.")]
  public string LastMessageId {
    get { return lastMessageId_ ?? LastMessageIdDefaultValue; }
    set {
      // Assigning a value, even an empty string, makes HasLastMessageId true; only
      // ClearLastMessageId makes it false again.
      lastMessageId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>Gets whether the "last_message_id" field is set</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("ApiDesign", "RS0030:Do not used banned APIs", Justification = "This is the implementation of the public API.")]
  public bool HasLastMessageId {
    get { return lastMessageId_ != null; }
  }
  /// <summary>Clears the value of the "last_message_id" field</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void ClearLastMessageId() {
    // Resets presence, so the field is omitted from output and the getter falls back to the
    // default value.
    lastMessageId_ = null;
  }

  /// <summary>Field number for the "status" field.</summary>
  public const int StatusFieldNumber = 4;
  /// <summary>
  /// Starts at the enum's Unknown value; a status equal to it counts as unset and is never written.
  /// </summary>
  private global::ValnoNor.Proto.VelleRexServerStatusMessage status_ = global::ValnoNor.Proto.VelleRexServerStatusMessage.VellerexServerStatusUnknown;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("ApiDesign", "RS0030:Do not used banned APIs", Justification = "This is the implementation of the public API.")]
  public global::ValnoNor.Proto.VelleRexServerStatusMessage Status {
    get { return status_; }
    set {
      // Any integer cast to the enum is accepted, including numbers the enum does not name,
      // because parsing casts the raw value.
      status_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("ApiDesign", "RS0030:Do not used banned APIs", Justification = "This is the implementation of the public API.")]
  public override bool Equals(object other) {
    return Equals(other as VelleRexServerActivityMessage);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(VelleRexServerActivityMessage? other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Fields are compared one at a time through their getters; object.Equals lets two absent
    // timestamps compare equal.
    if (ServerId != other.ServerId) return false;
    if (!object.Equals(LastMessageAtUtc, other.LastMessageAtUtc)) return false;
    if (LastMessageId != other.LastMessageId) return false;
    if (Status != other.Status) return false;
    if (!object.Equals(_unknownFields, other._unknownFields)) {
      return false;
    }
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("ApiDesign", "RS0030:Do not used banned APIs", Justification = "This is the implementation of the public API.")]
  public override int GetHashCode() {
    int hash = 1;
    // Fields left at their default value are skipped, so a blank record hashes to 1 plus whatever
    // its unknown fields add.
    if (ServerId.Length != 0) hash ^= ServerId.GetHashCode();
    if (lastMessageAtUtc_ != null) hash ^= LastMessageAtUtc.GetHashCode();
    if (HasLastMessageId) hash ^= LastMessageId.GetHashCode();
    if (Status != global::ValnoNor.Proto.VelleRexServerStatusMessage.VellerexServerStatusUnknown) hash ^= Status.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("ApiDesign", "RS0030:Do not used banned APIs", Justification = "This is the implementation of the public API.")]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Each tag byte is the field number shifted left by 3, ORed with the wire type; server_id is
    // field 1 and length-delimited (type 2), so 1<<3|2 = 10.
    if (ServerId.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(ServerId);
    }
    if (lastMessageAtUtc_ != null) {
      // Field 2 is length-delimited: 2<<3|2 = 18, followed by the Timestamp's length and bytes.
      output.WriteRawTag(18);
      output.WriteMessage(LastMessageAtUtc);
    }
    if (HasLastMessageId) {
      // Field 3 is length-delimited: 3<<3|2 = 26. It is written whenever it is set, even as an
      // empty string.
      output.WriteRawTag(26);
      output.WriteString(LastMessageId);
    }
    if (Status != global::ValnoNor.Proto.VelleRexServerStatusMessage.VellerexServerStatusUnknown) {
      // Field 4 is a varint (type 0): 4<<3|0 = 32, followed by the enum's integer value as a
      // varint.
      output.WriteRawTag(32);
      output.WriteEnum((int) Status);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (ServerId.Length != 0) {
      // One byte for the tag plus the string size, which counts the length prefix and the UTF-8
      // bytes; for example, ServerId "ab" gives 1 + (1 + 2) = 4.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ServerId);
    }
    if (lastMessageAtUtc_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(LastMessageAtUtc);
    }
    if (HasLastMessageId) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(LastMessageId);
    }
    if (Status != global::ValnoNor.Proto.VelleRexServerStatusMessage.VellerexServerStatusUnknown) {
      // The enum is sized as a varint of its int value, and under the standard encoding a negative
      // value takes ten bytes.
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Status);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(VelleRexServerActivityMessage? other) {
    if (other == null) {
      return;
    }
    // Scalars from other overwrite only when they are non-default, so an empty ServerId in other
    // leaves this one unchanged.
    if (other.ServerId.Length != 0) {
      ServerId = other.ServerId;
    }
    // The timestamp is merged field by field into the existing instance, or into a new one if
    // absent, rather than replaced by reference.
    if (other.lastMessageAtUtc_ != null) {
      if (lastMessageAtUtc_ == null) {
        LastMessageAtUtc = new global::Google.Protobuf.WellKnownTypes.Timestamp();
      }
      LastMessageAtUtc.MergeFrom(other.LastMessageAtUtc);
    }
    // Copies based on presence, so a set-but-empty id in other does overwrite this one.
    if (other.HasLastMessageId) {
      LastMessageId = other.LastMessageId;
    }
    if (other.Status != global::ValnoNor.Proto.VelleRexServerStatusMessage.VellerexServerStatusUnknown) {
      Status = other.Status;
    }
    // Unknown fields from both sides are combined instead of being replaced.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("ApiDesign", "RS0030:Do not used banned APIs", Justification = "This is the implementation of the public API.")]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      // The switch matches the whole tag, field number and wire type together, so a known field
      // sent with an unexpected wire type falls to default and is kept as unknown.
      switch(tag) {
        default: {
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        }
        case 10: {
          // If field 1 appears more than once, the last value read wins.
          ServerId = input.ReadString();
          break;
        }
        case 18: {
          // Repeated occurrences of field 2 merge into the same Timestamp instead of replacing it,
          // matching MergeFrom(other).
          if (lastMessageAtUtc_ == null) {
            LastMessageAtUtc = new global::Google.Protobuf.WellKnownTypes.Timestamp();
          }
          input.ReadMessage(LastMessageAtUtc);
          break;
        }
        case 26: {
          LastMessageId = input.ReadString();
          break;
        }
        case 32: {
          // The cast is unchecked, so a status number unknown to this build is kept as its raw
          // value and written back unchanged.
          Status = (global::ValnoNor.Proto.VelleRexServerStatusMessage) input.ReadEnum();
          break;
        }
      }
    }
  }
}

[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
public sealed partial class VelleRexServerActivityListResponse : pb::IMessage<VelleRexServerActivityListResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared parser that creates an empty response for the merge-based parse to fill.
  /// </summary>
  private static readonly pb::MessageParser<VelleRexServerActivityListResponse> _parser = new pb::MessageParser<VelleRexServerActivityListResponse>(() => new VelleRexServerActivityListResponse());
  private pb::UnknownFieldSet? _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public VelleRexServerActivityListResponse() {
  }

  /// <summary>
  /// Parser to use for deserializing Protocol Buffers messages.
  /// A static instance of the parser can conventionally be created in the message type,
  /// so that a message can be parsed with:
  /// <code><![CDATA[var message = MessageType.Parser.ParseFrom(byteSequence);]]></code>
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("ApiDesign", "RS0030:Do not used banned APIs", Justification = "This is the implementation of the public API.")]
  public static pb::MessageParser<VelleRexServerActivityListResponse> Parser { get { return _parser; } }

  /// <summary>
  /// Descriptor for this message type.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("ApiDesign", "RS0030:Do not used banned APIs", Justification = "This is the implementation of the public API.")]
  public static pbr::MessageDescriptor Descriptor {
    // Index 53 in the shared descriptor's message list.
    get { return global::ValnoNor.Proto.OfficeVelleRexModelsReflection.Descriptor.MessageTypes[53]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("ApiDesign", "RS0030:Do not used banned APIs", Justification = "This is the implementation of the public API.")]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public VelleRexServerActivityListResponse(VelleRexServerActivityListResponse other) : this() {
    // Meta is cloned when present, and items_.Clone clones each contained record, so the copy
    // shares no mutable message objects with the original.
    meta_ = other.meta_ != null ? other.meta_.Clone() : null;
    items_ = other.items_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public VelleRexServerActivityListResponse Clone() {
    return new VelleRexServerActivityListResponse(this);
  }

  /// <summary>Field number for the "meta" field.</summary>
  public const int MetaFieldNumber = 1;
  /// <summary>
  /// A null value means no metadata was sent; the getter can return null despite the non-nullable
  /// property type.
  /// </summary>
  private global::ValnoNor.Proto.CtResponseMeta? meta_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("ApiDesign", "RS0030:Do not used banned APIs", Justification = "This is the implementation of the public API.")]
  public global::ValnoNor.Proto.CtResponseMeta Meta {
    get { return meta_; }
    set {
      meta_ = value;
    }
  }

  /// <summary>Field number for the "items" field.</summary>
  public const int ItemsFieldNumber = 2;
  /// <summary>
  /// Codec for field 2 as length-delimited messages (2&lt;&lt;3|2 = 18); it is used for writing,
  /// sizing and reading each element.
  /// </summary>
  private static readonly pb::FieldCodec<global::ValnoNor.Proto.VelleRexServerActivityMessage> _repeated_items_codec
      = pb::FieldCodec.ForMessage(18, global::ValnoNor.Proto.VelleRexServerActivityMessage.Parser);
  /// <summary>
  /// Read-only and created once, so Items is never null; callers add or remove records in place
  /// because there is no setter.
  /// </summary>
  private readonly pbc::RepeatedField<global::ValnoNor.Proto.VelleRexServerActivityMessage> items_ = new pbc::RepeatedField<global::ValnoNor.Proto.VelleRexServerActivityMessage>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("ApiDesign", "RS0030:Do not used banned APIs", Justification = "This is the implementation of the public API.")]
  public pbc::RepeatedField<global::ValnoNor.Proto.VelleRexServerActivityMessage> Items {
    get { return items_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("ApiDesign", "RS0030:Do not used banned APIs", Justification = "This is the implementation of the public API.")]
  public override bool Equals(object other) {
    return Equals(other as VelleRexServerActivityListResponse);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(VelleRexServerActivityListResponse? other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Both metadata objects must be absent or equal, and then the lists must match element by
    // element in order.
    if (!object.Equals(Meta, other.Meta)) return false;
    if(!items_.Equals(other.items_)) return false;
    if (!object.Equals(_unknownFields, other._unknownFields)) {
      return false;
    }
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("ApiDesign", "RS0030:Do not used banned APIs", Justification = "This is the implementation of the public API.")]
  public override int GetHashCode() {
    int hash = 1;
    if (meta_ != null) hash ^= Meta.GetHashCode();
    // The list's hash is always mixed in, even when the list is empty.
    hash ^= items_.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("ApiDesign", "RS0030:Do not used banned APIs", Justification = "This is the implementation of the public API.")]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (meta_ != null) {
      // Field 1 is length-delimited: 1<<3|2 = 10.
      output.WriteRawTag(10);
      output.WriteMessage(Meta);
    }
    // Each record is written as its own tag 18, a length and the record's bytes; an empty list
    // writes nothing.
    items_.WriteTo(ref output, _repeated_items_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (meta_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Meta);
    }
    // Sums the tag, length prefix and body size of every record, using the same codec as the write
    // path so the two agree.
    size += items_.CalculateSize(_repeated_items_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(VelleRexServerActivityListResponse? other) {
    if (other == null) {
      return;
    }
    // Metadata is merged into the existing object, or into a new one if absent, rather than
    // replaced.
    if (other.meta_ != null) {
      if (meta_ == null) {
        Meta = new global::ValnoNor.Proto.CtResponseMeta();
      }
      Meta.MergeFrom(other.Meta);
    }
    // Records from other are appended after the existing ones; nothing is deduplicated or matched
    // by server id.
    items_.Add(other.items_);
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("ApiDesign", "RS0030:Do not used banned APIs", Justification = "This is the implementation of the public API.")]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
        default: {
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        }
        case 10: {
          // Repeated occurrences of field 1 merge into the same metadata object.
          if (meta_ == null) {
            Meta = new global::ValnoNor.Proto.CtResponseMeta();
          }
          input.ReadMessage(Meta);
          break;
        }
        case 18: {
          // Each tag-18 occurrence reads one record and appends it, so records spread through the
          // stream build up in the order they arrive.
          items_.AddEntriesFrom(ref input, _repeated_items_codec);
          break;
        }
      }
    }
  }
}

#endregion

#endregion Designer generated code
