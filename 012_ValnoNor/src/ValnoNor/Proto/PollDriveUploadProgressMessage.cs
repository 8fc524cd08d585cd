/*
 * Carries three identifier strings in a protobuf message: upload_id as an ordinary proto3 string
 * that is never null, and job_id and shard_key as wrapper-encoded strings where null means absent.
 * The wrapper fields are written, sized and read through static FieldCodec instances, while
 * UploadId uses the plain string routines. Serialisation runs from WriteTo into InternalWriteTo,
 * with CalculateSize counting the same bytes, and parsing runs from Parser or
 * MergeFrom(CodedInputStream) into InternalMergeFrom. Both merge paths apply one rule: an empty
 * wrapper string only fills a field that is absent. Unrecognised fields are preserved in
 * _unknownFields.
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
public sealed class PollDriveUploadProgressMessage : pb::IMessage<PollDriveUploadProgressMessage>
    , pb::IBufferMessage
{
  private static readonly pb::MessageParser<PollDriveUploadProgressMessage> _parser = new pb::MessageParser<PollDriveUploadProgressMessage>(() => new PollDriveUploadProgressMessage());
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCode]
  public static pb::MessageParser<PollDriveUploadProgressMessage> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::ValnoNor.Proto.OfficeDriveModelsReflection.Descriptor.MessageTypes[48]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public PollDriveUploadProgressMessage() {
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public PollDriveUploadProgressMessage(PollDriveUploadProgressMessage other) : this() {
    uploadId_ = other.uploadId_;
    jobId_ = other.jobId_;
    shardKey_ = other.shardKey_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public PollDriveUploadProgressMessage Clone() {
    return new PollDriveUploadProgressMessage(this);
  }

  /// <summary>Field number for the "upload_id" field.</summary>
  public const int UploadIdFieldNumber = 1;
  /// <summary>
  /// Initialised to empty so the getter never returns null; empty counts as absent and is not
  /// written.
  /// </summary>
  private string uploadId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCode]
  public string UploadId {
    get { return uploadId_; }
    set {
      // Null is rejected; assign an empty string to leave the field out of the output.
      uploadId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "job_id" field.</summary>
  public const int JobIdFieldNumber = 2;
  /// <summary>
  /// Codec for a nullable string carried as a google.protobuf.StringValue wrapper message under tag
  /// 18, which is field 2, length-delimited: (2 &lt;&lt; 3) | 2.
  /// </summary>
  private static readonly pb::FieldCodec<string> _single_jobId_codec = pb::FieldCodec.ForClassWrapper<string>(18);
  private string jobId_;
  [global::System.Diagnostics.DebuggerNonUserCode]
  public string JobId {
    get { return jobId_; }
    set {
      // No null check: null means absent, and any string, including an empty one, means present
      // and is written.
      jobId_ = value;
    }
  }

  /// <summary>Field number for the "shard_key" field.</summary>
  public const int ShardKeyFieldNumber = 3;
  /// <summary>
  /// Same wrapper codec for field 3, under tag 26: (3 &lt;&lt; 3) | 2.
  /// </summary>
  private static readonly pb::FieldCodec<string> _single_shardKey_codec = pb::FieldCodec.ForClassWrapper<string>(26);
  private string shardKey_;
  [global::System.Diagnostics.DebuggerNonUserCode]
  public string ShardKey {
    get { return shardKey_; }
    set {
      shardKey_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public override bool Equals(object other) {
    return Equals(other as PollDriveUploadProgressMessage);
  }
  [global::System.Diagnostics.DebuggerNonUserCode]
  public bool Equals(PollDriveUploadProgressMessage other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (UploadId != other.UploadId) return false;
    // String equality treats null and empty as different, so an absent JobId does not equal an
    // empty one.
    if (JobId != other.JobId) return false;
    if (ShardKey != other.ShardKey) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public override int GetHashCode() {
    int hash = 1;
    // UploadId adds to the hash only when non-empty, while the wrappers add whenever they are
    // present, even if empty, which mirrors the distinctions Equals makes.
    if (UploadId.Length != 0) hash ^= UploadId.GetHashCode();
    if (jobId_ != null) hash ^= JobId.GetHashCode();
    if (shardKey_ != null) hash ^= ShardKey.GetHashCode();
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
    // An empty UploadId is skipped; tag 10 is field 1, length-delimited: (1 << 3) | 2.
    if (UploadId.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(UploadId);
    }
    if (jobId_ != null) {
      // The codec writes tag 18 and then a length-prefixed wrapper message holding the string, so
      // a present empty value still produces the tag and the wrapper.
      _single_jobId_codec.WriteTagAndValue(ref output, JobId);
    }
    if (shardKey_ != null) {
      _single_shardKey_codec.WriteTagAndValue(ref output, ShardKey);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public int CalculateSize() {
    int size = 0;
    if (UploadId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(UploadId);
    }
    if (jobId_ != null) {
      // Counts the tag, the wrapper length and the wrapper body, matching what WriteTagAndValue
      // writes.
      size += _single_jobId_codec.CalculateSizeWithTag(JobId);
    }
    if (shardKey_ != null) {
      size += _single_shardKey_codec.CalculateSizeWithTag(ShardKey);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public void MergeFrom(PollDriveUploadProgressMessage other) {
    if (other == null) {
      return;
    }
    // An empty UploadId in the other is treated as unset and never clears this one.
    if (other.UploadId.Length != 0) {
      UploadId = other.UploadId;
    }
    if (other.jobId_ != null) {
      // An empty wrapper only fills an absent field: with this JobId "a" and the other's "", the
      // result stays "a"; with this JobId null and the other's "", it becomes "".
      if (jobId_ == null || other.JobId != "") {
        JobId = other.JobId;
      }
    }
    if (other.shardKey_ != null) {
      if (shardKey_ == null || other.ShardKey != "") {
        ShardKey = other.ShardKey;
      }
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
    while ((tag = input.ReadTag()) != 0) {
    // Wire type 4 ends a group; returning hands control back to the enclosing parse.
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          UploadId = input.ReadString();
          break;
        }
        case 18: {
          // Read unwraps the string from the nested StringValue message, and the same empty-value
          // rule as MergeFrom(other) decides whether it replaces the current JobId.
          string value = _single_jobId_codec.Read(ref input);
          if (jobId_ == null || value != "") {
            JobId = value;
          }
          break;
        }
        case 26: {
          string value = _single_shardKey_codec.Read(ref input);
          // Same rule for shard_key: the value read is taken if it is non-empty or if the field
          // was absent.
          if (shardKey_ == null || value != "") {
            ShardKey = value;
          }
          break;
        }
      }
    }
  }

}
#endregion

}

#endregion Designer generated code
