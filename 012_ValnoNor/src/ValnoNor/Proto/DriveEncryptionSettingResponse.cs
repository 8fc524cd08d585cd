/*
 * Wraps a response meta message and a drive encryption setting into one protobuf response. Both
 * fields are nested messages where null means absent, so every method tests the backing field for
 * null before touching it, and Clone and MergeFrom recurse into the nested types instead of
 * sharing them. Writing goes through WriteTo into InternalWriteTo, whose output CalculateSize must
 * match byte for byte. Reading goes through Parser or MergeFrom(CodedInputStream) into
 * InternalMergeFrom, and unrecognised fields are carried in _unknownFields so they survive a round
 * trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto {
#region Messages
/// <summary>
/// Drive encryption setting response carrying the current setting.
/// </summary>
[global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class DriveEncryptionSettingResponse : pb::IMessage<DriveEncryptionSettingResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// Each parse starts from a new empty response built by this factory.
  /// </summary>
  private static readonly pb::MessageParser<DriveEncryptionSettingResponse> _parser = new pb::MessageParser<DriveEncryptionSettingResponse>(() => new DriveEncryptionSettingResponse());
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCode]
  public static pb::MessageParser<DriveEncryptionSettingResponse> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::ValnoNor.Proto.OfficeDriveModelsReflection.Descriptor.MessageTypes[47]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public DriveEncryptionSettingResponse() {
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public DriveEncryptionSettingResponse(DriveEncryptionSettingResponse other) : this() {
    // Both nested messages are deep-cloned, so editing Setting on the copy leaves the source's
    // Setting untouched.
    meta_ = other.meta_ != null ? other.meta_.Clone() : null;
    setting_ = other.setting_ != null ? other.setting_.Clone() : null;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public DriveEncryptionSettingResponse Clone() {
    return new DriveEncryptionSettingResponse(this);
  }

  /// <summary>Field number for the "meta" field.</summary>
  public const int MetaFieldNumber = 1;
  private global::ValnoNor.Proto.CtResponseMeta meta_;
  [global::System.Diagnostics.DebuggerNonUserCode]
  public global::ValnoNor.Proto.CtResponseMeta Meta {
    // Returns null when the meta is absent; no default instance is substituted.
    get { return meta_; }
    set {
      meta_ = value;
    }
  }

  /// <summary>Field number for the "setting" field.</summary>
  public const int SettingFieldNumber = 2;
  private global::ValnoNor.Proto.DriveEncryptionSettingMessage setting_;
  [global::System.Diagnostics.DebuggerNonUserCode]
  public global::ValnoNor.Proto.DriveEncryptionSettingMessage Setting {
    // Null when no setting was received or assigned, so callers must check it before reading its
    // fields.
    get { return setting_; }
    set {
      setting_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public override bool Equals(object other) {
    return Equals(other as DriveEncryptionSettingResponse);
  }
  [global::System.Diagnostics.DebuggerNonUserCode]
  public bool Equals(DriveEncryptionSettingResponse other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Nested messages compare by value through their own Equals, and two nulls count as equal.
    if (!object.Equals(Meta, other.Meta)) return false;
    if (!object.Equals(Setting, other.Setting)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public override int GetHashCode() {
    int hash = 1;
    // Absent nested messages add nothing to the hash, so an unset field hashes the same as in a
    // fresh instance.
    if (meta_ != null) hash ^= Meta.GetHashCode();
    if (setting_ != null) hash ^= Setting.GetHashCode();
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
    if (meta_ != null) {
      // Tag 10 is field 1, length-delimited: (1 << 3) | 2; WriteMessage puts a length prefix
      // before the nested bytes.
      output.WriteRawTag(10);
      output.WriteMessage(Meta);
    }
    if (setting_ != null) {
      output.WriteRawTag(18);
      // Tag 18 is field 2, length-delimited: (2 << 3) | 2.
      output.WriteMessage(Setting);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public int CalculateSize() {
    int size = 0;
    if (meta_ != null) {
      // One tag byte plus the nested message's length prefix and body, so the total equals what
      // InternalWriteTo emits for this field.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Meta);
    }
    if (setting_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Setting);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public void MergeFrom(DriveEncryptionSettingResponse other) {
    if (other == null) {
      return;
    }
    if (other.meta_ != null) {
      // A missing meta is first created empty so the other's fields can be merged into it; an
      // existing one is updated in place.
      if (meta_ == null) {
        Meta = new global::ValnoNor.Proto.CtResponseMeta();
      }
      Meta.MergeFrom(other.Meta);
    }
    if (other.setting_ != null) {
      if (setting_ == null) {
        // Merging recurses into DriveEncryptionSettingMessage.MergeFrom, so only the setting
        // fields that are set or non-default in the other change this one.
        Setting = new global::ValnoNor.Proto.DriveEncryptionSettingMessage();
      }
      Setting.MergeFrom(other.Setting);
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
    // Stops at tag 0, which means the input or the current nested message's length limit is used
    // up.
    while ((tag = input.ReadTag()) != 0) {
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          // Unknown tags are kept with their values so the next serialisation writes them back.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // A repeated field 1 merges into the meta already read instead of replacing it.
          if (meta_ == null) {
            Meta = new global::ValnoNor.Proto.CtResponseMeta();
          }
          input.ReadMessage(Meta);
          break;
        }
        case 18: {
          // Same rule for the setting: a second occurrence of tag 18 updates the existing
          // instance.
          if (setting_ == null) {
            Setting = new global::ValnoNor.Proto.DriveEncryptionSettingMessage();
          }
          input.ReadMessage(Setting);
          break;
        }
      }
    }
  }

}
#endregion

}

#endregion Designer generated code
