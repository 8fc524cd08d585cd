/*
 * Holds a drive encryption setting as a protobuf message: a flag for new objects, a timestamp, and
 * two optional strings whose presence is tracked separately from their value. Data leaves through
 * WriteTo, which hands the message to the runtime, and the runtime calls InternalWriteTo;
 * CalculateSize must count exactly the bytes InternalWriteTo writes. Data enters through the
 * static Parser or MergeFrom(CodedInputStream), and both end in InternalMergeFrom, while
 * MergeFrom(other) combines two in-memory instances. Fields left at their default, null or unset
 * are skipped on the wire, and unrecognised fields are kept in _unknownFields so they survive a
 * round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto {
#region Messages
[global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class DriveEncryptionSettingMessage : pb::IMessage<DriveEncryptionSettingMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// Each parse builds a fresh, empty instance through this factory and then fills it from the
  /// input.
  /// </summary>
  private static readonly pb::MessageParser<DriveEncryptionSettingMessage> _parser = new pb::MessageParser<DriveEncryptionSettingMessage>(() => new DriveEncryptionSettingMessage());
  /// <summary>
  /// Stays null until an unrecognised field is read or merged; every method that serialises, sizes,
  /// hashes or compares checks for null before using it.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCode]
  public static pb::MessageParser<DriveEncryptionSettingMessage> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public static pbr::MessageDescriptor Descriptor {
    // Looked up by position in the shared file descriptor; the JSON formatting used by ToString
    // works from this descriptor.
    get { return global::ValnoNor.Proto.OfficeDriveModelsReflection.Descriptor.MessageTypes[46]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public DriveEncryptionSettingMessage() {
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public DriveEncryptionSettingMessage(DriveEncryptionSettingMessage other) : this() {
    encryptNewObjects_ = other.encryptNewObjects_;
    // The Timestamp is cloned so the copy and the source never share a mutable nested message; the
    // strings are immutable, so sharing their references is enough.
    enabledAt_ = other.enabledAt_ != null ? other.enabledAt_.Clone() : null;
    enabledByUserId_ = other.enabledByUserId_;
    billingDisclosureVersionAccepted_ = other.billingDisclosureVersionAccepted_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public DriveEncryptionSettingMessage Clone() {
    return new DriveEncryptionSettingMessage(this);
  }

  /// <summary>Field number for the "encrypt_new_objects" field.</summary>
  public const int EncryptNewObjectsFieldNumber = 1;
  /// <summary>
  /// Plain proto3 scalar: false is both the default and the absent state, so false is never written
  /// and never merged over an existing value.
  /// </summary>
  private bool encryptNewObjects_;
  [global::System.Diagnostics.DebuggerNonUserCode]
  public bool EncryptNewObjects {
    get { return encryptNewObjects_; }
    set {
      encryptNewObjects_ = value;
    }
  }

  /// <summary>Field number for the "enabled_at" field.</summary>
  public const int EnabledAtFieldNumber = 2;
  /// <summary>
  /// Null means the timestamp is absent; the getter returns null rather than a default instance, so
  /// callers must check it before reading seconds or nanos.
  /// </summary>
  private global::Google.Protobuf.WellKnownTypes.Timestamp enabledAt_;
  [global::System.Diagnostics.DebuggerNonUserCode]
  public global::Google.Protobuf.WellKnownTypes.Timestamp EnabledAt {
    get { return enabledAt_; }
    set {
      enabledAt_ = value;
    }
  }

  /// <summary>Field number for the "enabled_by_user_id" field.</summary>
  public const int EnabledByUserIdFieldNumber = 3;
  private string enabledByUserId_;
  [global::System.Diagnostics.DebuggerNonUserCode]
  public string EnabledByUserId {
    // Null marks the field as unset and then reads as the empty-string default, so only
    // HasEnabledByUserId can tell unset apart from an explicit empty string.
    get { return enabledByUserId_ ?? EnabledByUserIdDefaultValue; }
    set {
      // Null is rejected here; to unset the field, call ClearEnabledByUserId instead.
      enabledByUserId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>Gets whether the "enabled_by_user_id" field is set</summary>
  [global::System.Diagnostics.DebuggerNonUserCode]
  public bool HasEnabledByUserId {
    get { return enabledByUserId_ != null; }
  }
  /// <summary>Clears the value of the "enabled_by_user_id" field</summary>
  [global::System.Diagnostics.DebuggerNonUserCode]
  public void ClearEnabledByUserId() {
    enabledByUserId_ = null;
  }
  private static readonly string EnabledByUserIdDefaultValue = "";

  /// <summary>Field number for the "billing_disclosure_version_accepted" field.</summary>
  public const int BillingDisclosureVersionAcceptedFieldNumber = 4;
  private string billingDisclosureVersionAccepted_;
  [global::System.Diagnostics.DebuggerNonUserCode]
  public string BillingDisclosureVersionAccepted {
    // Same presence scheme as EnabledByUserId: null means unset, reads as empty, and is restored
    // by the Clear method.
    get { return billingDisclosureVersionAccepted_ ?? BillingDisclosureVersionAcceptedDefaultValue; }
    set {
      billingDisclosureVersionAccepted_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>Gets whether the "billing_disclosure_version_accepted" field is set</summary>
  [global::System.Diagnostics.DebuggerNonUserCode]
  public bool HasBillingDisclosureVersionAccepted {
    get { return billingDisclosureVersionAccepted_ != null; }
  }
  /// <summary>Clears the value of the "billing_disclosure_version_accepted" field</summary>
  [global::System.Diagnostics.DebuggerNonUserCode]
  public void ClearBillingDisclosureVersionAccepted() {
    billingDisclosureVersionAccepted_ = null;
  }
  private static readonly string BillingDisclosureVersionAcceptedDefaultValue = "";

  [global::System.Diagnostics.DebuggerNonUserCode]
  public override bool Equals(object other) {
    return Equals(other as DriveEncryptionSettingMessage);
  }
  [global::System.Diagnostics.DebuggerNonUserCode]
  public bool Equals(DriveEncryptionSettingMessage other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (EncryptNewObjects != other.EncryptNewObjects) return false;
    // object.Equals treats two null timestamps as equal and otherwise defers to the Timestamp's
    // own value comparison.
    if (!object.Equals(EnabledAt, other.EnabledAt)) return false;
    if (EnabledByUserId != other.EnabledByUserId) return false;
    if (BillingDisclosureVersionAccepted != other.BillingDisclosureVersionAccepted) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public override int GetHashCode() {
    int hash = 1;
    // Each present field is XORed in; absent or default fields add nothing, matching the fields
    // InternalWriteTo leaves out.
    if (EncryptNewObjects != false) hash ^= EncryptNewObjects.GetHashCode();
    if (enabledAt_ != null) hash ^= EnabledAt.GetHashCode();
    if (HasEnabledByUserId) hash ^= EnabledByUserId.GetHashCode();
    if (HasBillingDisclosureVersionAccepted) hash ^= BillingDisclosureVersionAccepted.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCode]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (EncryptNewObjects != false) {
      // Tag 8 is field 1 with wire type 0 (varint): (1 << 3) | 0.
      output.WriteRawTag(8);
      output.WriteBool(EncryptNewObjects);
    }
    if (enabledAt_ != null) {
      // Tag 18 is field 2 with wire type 2 (length-delimited): (2 << 3) | 2; WriteMessage puts a
      // length prefix before the nested Timestamp bytes.
      output.WriteRawTag(18);
      output.WriteMessage(EnabledAt);
    }
    if (HasEnabledByUserId) {
      // Presence, not emptiness, decides: a set empty string is still written as tag 26 followed
      // by a zero length.
      output.WriteRawTag(26);
      output.WriteString(EnabledByUserId);
    }
    if (HasBillingDisclosureVersionAccepted) {
      output.WriteRawTag(34);
      output.WriteString(BillingDisclosureVersionAccepted);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public int CalculateSize() {
    int size = 0;
    if (EncryptNewObjects != false) {
      // One tag byte plus one varint byte for the bool, so a true flag costs 2 bytes.
      size += 1 + 1;
    }
    if (enabledAt_ != null) {
      // One byte for tag 18 plus the Timestamp's length prefix and body.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(EnabledAt);
    }
    if (HasEnabledByUserId) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(EnabledByUserId);
    }
    if (HasBillingDisclosureVersionAccepted) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(BillingDisclosureVersionAccepted);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public void MergeFrom(DriveEncryptionSettingMessage other) {
    if (other == null) {
      return;
    }
    // Only true is copied, so merging a message whose flag is false never turns an existing true
    // off.
    if (other.EncryptNewObjects != false) {
      EncryptNewObjects = other.EncryptNewObjects;
    }
    if (other.enabledAt_ != null) {
      // A new Timestamp is created only when this side has none; otherwise the other's timestamp
      // is merged into the existing instance.
      if (enabledAt_ == null) {
        EnabledAt = new global::Google.Protobuf.WellKnownTypes.Timestamp();
      }
      EnabledAt.MergeFrom(other.EnabledAt);
    }
    // Copied whenever the other has it set, even to an empty string, which then replaces a
    // non-empty value here.
    if (other.HasEnabledByUserId) {
      EnabledByUserId = other.EnabledByUserId;
    }
    if (other.HasBillingDisclosureVersionAccepted) {
      BillingDisclosureVersionAccepted = other.BillingDisclosureVersionAccepted;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCode]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input or of the current length-limited nested message,
    // which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    // Wire type 4 is an end-group marker; returning hands control back to whatever is parsing the
    // enclosing group.
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          // Unrecognised tags are stored together with their values instead of being dropped, so
          // InternalWriteTo writes them back out.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          EncryptNewObjects = input.ReadBool();
          break;
        }
        case 18: {
          // If field 2 occurs more than once, later occurrences merge into the same Timestamp
          // rather than replacing it.
          if (enabledAt_ == null) {
            EnabledAt = new global::Google.Protobuf.WellKnownTypes.Timestamp();
          }
          input.ReadMessage(EnabledAt);
          break;
        }
        case 26: {
          // A repeated field 3 simply overwrites, so the last value read wins.
          EnabledByUserId = input.ReadString();
          break;
        }
        case 34: {
          BillingDisclosureVersionAccepted = input.ReadString();
          break;
        }
      }
    }
  }

}
#endregion

}

#endregion Designer generated code
