/*
 * Serializes, parses, copies, compares and merges a protobuf progress message for a drive upload.
 * The message carries envelope metadata, identifiers, a status string, byte counts, and optional
 * chunk and error details. Fields 1 to 6 follow plain proto3 rules: each is written only when it
 * differs from its default, so an empty string or a zero is never sent. Fields 7 and 8 track
 * presence with a null backing field, and fields 9 to 15 are wrapper-typed values held as nullable
 * strings or ints and carried by the static codecs at the end of the class. Writing runs WriteTo,
 * then WriteRawMessage, then InternalWriteTo, and reading runs MergeFrom(CodedInputStream), then
 * ReadRawMessage, then InternalMergeFrom, while tags outside the known set are kept in the unknown
 * field set so they survive a round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto {

#region Messages
/// <summary>Holder for upload progress/final response payload.</summary>
[global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class PollDriveUploadProgressResponseShard : pb::IMessage<PollDriveUploadProgressResponseShard>
    , pb::IBufferMessage
{
    /// <summary>
    /// One parser is shared by all callers, and its factory gives each parse a fresh empty message
    /// that the parsed bytes are then merged into.
    /// </summary>
    private static readonly pb::MessageParser<PollDriveUploadProgressResponseShard> _parser = new pb::MessageParser<PollDriveUploadProgressResponseShard>(() => new PollDriveUploadProgressResponseShard());
    /// <summary>
    /// Holds fields read from the wire whose tags this class does not match. It stays null until
    /// the first such tag arrives, and it is copied, compared, hashed, sized and written along with
    /// the known fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<PollDriveUploadProgressResponseShard> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the descriptor up by position 49 in the message list of the generated file
      // descriptor, so the result depends on the order in which messages are declared in that
      // file.
      get { return global::ValnoNor.Proto.OfficeDriveModelsReflection.Descriptor.MessageTypes[49]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PollDriveUploadProgressResponseShard() {
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PollDriveUploadProgressResponseShard(PollDriveUploadProgressResponseShard other) : this() {
      // Meta is the only member that is deep copied; strings are immutable and nullable ints are
      // values, so plain assignment already gives an independent copy of everything else.
      meta_ = other.meta_ != null ? other.meta_.Clone() : null;
      uploadId_ = other.uploadId_;
      fileName_ = other.fileName_;
      status_ = other.status_;
      bytesSent_ = other.bytesSent_;
      totalBytes_ = other.totalBytes_;
      error_ = other.error_;
      phase_ = other.phase_;
      // Fields 9 to 15 are copied through their properties, whose setters do no null checks, so a
      // null in the source stays null here and the field stays unset.
      JobId = other.JobId;
      ChunkIndex = other.ChunkIndex;
      ChunksSaved = other.ChunksSaved;
      ChunksTotal = other.ChunksTotal;
      ErrorCode = other.ErrorCode;
      FileId = other.FileId;
      Attempt = other.Attempt;
      // Unknown fields are cloned as well, so the copy re-serializes the same unknown bytes as the
      // source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PollDriveUploadProgressResponseShard Clone() {
      // Delegates to the copy constructor, so changing the Meta of the clone leaves the Meta of
      // the source unchanged.
      return new PollDriveUploadProgressResponseShard(this);
    }

    /// <summary>Field number for the "meta" field.</summary>
    public const int MetaFieldNumber = 1;
    /// <summary>
    /// Null means the meta field is absent; the setter accepts null, and writing, sizing and
    /// hashing all skip the field in that case.
    /// </summary>
    private global::ValnoNor.Proto.CtResponseMeta meta_;
    /// <summary>
    /// Shard gRPC envelope metadata.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::ValnoNor.Proto.CtResponseMeta Meta {
      get { return meta_; }
      set {
        meta_ = value;
      }
    }

    /// <summary>Field number for the "upload_id" field.</summary>
    public const int UploadIdFieldNumber = 2;
    private string uploadId_ = "";
    /// <summary>
    /// Original upload ID.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string UploadId {
      get { return uploadId_; }
      set {
        // ProtoPreconditions.CheckNotNull throws ArgumentNullException on null, so this field is
        // never null and an empty string plays the part of unset.
        uploadId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "file_name" field.</summary>
    public const int FileNameFieldNumber = 3;
    private string fileName_ = "";
    /// <summary>
    /// Hard-drive file name.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string FileName {
      get { return fileName_; }
      set {
        fileName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "status" field.</summary>
    public const int StatusFieldNumber = 4;
    private string status_ = "";
    /// <summary>
    /// Status string: "in_progress", "complete", "stored", or "error".
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Status {
      get { return status_; }
      set {
        status_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "bytes_sent" field.</summary>
    public const int BytesSentFieldNumber = 5;
    /// <summary>
    /// Both byte counts are int64 varints, and a 0 is left off the wire, so a receiver sees 0
    /// either way; a negative value would still be written, taking ten bytes.
    /// </summary>
    private long bytesSent_;
    /// <summary>
    /// Number of bytes successfully written so far.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long BytesSent {
      get { return bytesSent_; }
      set {
        bytesSent_ = value;
      }
    }

    /// <summary>Field number for the "total_bytes" field.</summary>
    public const int TotalBytesFieldNumber = 6;
    private long totalBytes_;
    /// <summary>
    /// Total expected bytes for the upload (0 if unknown).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long TotalBytes {
      get { return totalBytes_; }
      set {
        totalBytes_ = value;
      }
    }

    /// <summary>Field number for the "error" field.</summary>
    public const int ErrorFieldNumber = 7;
    /// <summary>
    /// Value the Error getter returns while the field is unset; it is never stored in error_
    /// itself.
    /// </summary>
    private static readonly string ErrorDefaultValue = "";
    /// <summary>
    /// Null means unset. Unlike the plain string fields above, an explicitly set empty string
    /// counts as set and is written, so a receiver can tell empty from absent.
    /// </summary>
    private string error_;
    /// <summary>
    /// Error message if status is "error"; otherwise empty.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Error {
      // Unset reads back as the empty default rather than null, so a caller that needs to tell the
      // two apart must check HasError.
      get { return error_ ?? ErrorDefaultValue; }
      set {
        error_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "error" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasError {
      get { return error_ != null; }
    }
    /// <summary>Clears the value of the "error" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearError() {
      // Returning the field to null drops it from the output entirely instead of writing an empty
      // string.
      error_ = null;
    }

    /// <summary>Field number for the "phase" field.</summary>
    public const int PhaseFieldNumber = 8;
    private static readonly string PhaseDefaultValue = "";
    /// <summary>
    /// Tracks presence the same way as error_: null is unset, and any set value, even an empty one,
    /// is written with tag 66.
    /// </summary>
    private string phase_;
    /// <summary>
    /// Copy pipeline phase from hard-drive progress.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Phase {
      get { return phase_ ?? PhaseDefaultValue; }
      set {
        phase_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "phase" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasPhase {
      get { return phase_ != null; }
    }
    /// <summary>Clears the value of the "phase" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearPhase() {
      phase_ = null;
    }

    /// <summary>Field number for the "job_id" field.</summary>
    public const int JobIdFieldNumber = 9;
    /// <summary>
    /// Holds the unwrapped value of a wrapper field, with null meaning absent; unlike UploadId, the
    /// setter takes null, which is how a caller unsets the field.
    /// </summary>
    private string jobId_;
    /// <summary>
    /// Server-assigned job identifier correlated with checkpoints.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string JobId {
      get { return jobId_; }
      set {
        jobId_ = value;
      }
    }

    /// <summary>Field number for the "chunk_index" field.</summary>
    public const int ChunkIndexFieldNumber = 10;
    /// <summary>
    /// Nullable so that an index of 0, the first chunk, can still be sent and told apart from no
    /// index at all; a set 0 is still written under tag 82 by its codec.
    /// </summary>
    private int? chunkIndex_;
    /// <summary>
    /// Zero-based chunk index for chunked frame flow.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int? ChunkIndex {
      get { return chunkIndex_; }
      set {
        chunkIndex_ = value;
      }
    }

    /// <summary>Field number for the "chunks_saved" field.</summary>
    public const int ChunksSavedFieldNumber = 11;
    private int? chunksSaved_;
    /// <summary>
    /// Number of chunks complete.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int? ChunksSaved {
      get { return chunksSaved_; }
      set {
        chunksSaved_ = value;
      }
    }

    /// <summary>Field number for the "chunks_total" field.</summary>
    public const int ChunksTotalFieldNumber = 12;
    private int? chunksTotal_;
    /// <summary>
    /// Total number of chunks if known.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int? ChunksTotal {
      get { return chunksTotal_; }
      set {
        chunksTotal_ = value;
      }
    }

    /// <summary>Field number for the "error_code" field.</summary>
    public const int ErrorCodeFieldNumber = 13;
    private string errorCode_;
    /// <summary>
    /// CtErrorCode value when error is known.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ErrorCode {
      get { return errorCode_; }
      set {
        errorCode_ = value;
      }
    }

    /// <summary>Field number for the "file_id" field.</summary>
    public const int FileIdFieldNumber = 14;
    private string fileId_;
    /// <summary>
    /// Stable incoming file ID when known.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string FileId {
      get { return fileId_; }
      set {
        fileId_ = value;
      }
    }

    /// <summary>Field number for the "attempt" field.</summary>
    public const int AttemptFieldNumber = 15;
    private int? attempt_;
    /// <summary>
    /// Attempt count for this job.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int? Attempt {
      get { return attempt_; }
      set {
        attempt_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // Any object that is not this message type, including null, turns into null through the as
      // cast and so compares unequal.
      return Equals(other as PollDriveUploadProgressResponseShard);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(PollDriveUploadProgressResponseShard other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Meta is compared by value through its own Equals, and object.Equals treats two null metas
      // as equal.
      if (!object.Equals(Meta, other.Meta)) return false;
      if (UploadId != other.UploadId) return false;
      if (FileName != other.FileName) return false;
      if (Status != other.Status) return false;
      if (BytesSent != other.BytesSent) return false;
      if (TotalBytes != other.TotalBytes) return false;
      // Error and Phase are compared through their getters, which map an unset field to the empty
      // string.
      if (Error != other.Error) return false;
      if (Phase != other.Phase) return false;
      // The wrapper fields compare nullable values, so null against 0, or null against an empty
      // string, counts as a difference.
      if (JobId != other.JobId) return false;
      if (ChunkIndex != other.ChunkIndex) return false;
      if (ChunksSaved != other.ChunksSaved) return false;
      if (ChunksTotal != other.ChunksTotal) return false;
      if (ErrorCode != other.ErrorCode) return false;
      if (FileId != other.FileId) return false;
      if (Attempt != other.Attempt) return false;
      // Unknown fields take part in equality, so two messages with the same known values but
      // different unknown tags are unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each field that is present under the same tests the
      // writer uses, so default fields add nothing. For example, with only BytesSent = 5 the
      // result is 1 ^ 5 = 4.
      int hash = 1;
      if (meta_ != null) hash ^= Meta.GetHashCode();
      if (UploadId.Length != 0) hash ^= UploadId.GetHashCode();
      if (FileName.Length != 0) hash ^= FileName.GetHashCode();
      if (Status.Length != 0) hash ^= Status.GetHashCode();
      if (BytesSent != 0L) hash ^= BytesSent.GetHashCode();
      if (TotalBytes != 0L) hash ^= TotalBytes.GetHashCode();
      if (HasError) hash ^= Error.GetHashCode();
      if (HasPhase) hash ^= Phase.GetHashCode();
      if (jobId_ != null) hash ^= JobId.GetHashCode();
      if (chunkIndex_ != null) hash ^= ChunkIndex.GetHashCode();
      if (chunksSaved_ != null) hash ^= ChunksSaved.GetHashCode();
      if (chunksTotal_ != null) hash ^= ChunksTotal.GetHashCode();
      if (errorCode_ != null) hash ^= ErrorCode.GetHashCode();
      if (fileId_ != null) hash ^= FileId.GetHashCode();
      if (attempt_ != null) hash ^= Attempt.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Produces a JSON rendering of the message for debugging, which is also what the
      // DebuggerDisplay attribute on the class shows.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands off to the buffer-based writer, which calls back into InternalWriteTo with a write
      // context over this stream.
      output.WriteRawMessage(this);
    }

    /// <summary>
    /// Writes each present field in field-number order, each preceded by its tag, which is the
    /// field number shifted left three bits plus the wire type.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (meta_ != null) {
        // Tag 10 is field 1 with wire type 2, length-delimited: 1 << 3 | 2 = 10. Meta then follows
        // as a length prefix and its own bytes.
        output.WriteRawTag(10);
        output.WriteMessage(Meta);
      }
      if (UploadId.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(UploadId);
      }
      if (FileName.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(FileName);
      }
      if (Status.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Status);
      }
      if (BytesSent != 0L) {
        // Tag 40 is field 5 with wire type 0, a varint: 5 << 3 | 0 = 40.
        output.WriteRawTag(40);
        output.WriteInt64(BytesSent);
      }
      if (TotalBytes != 0L) {
        output.WriteRawTag(48);
        output.WriteInt64(TotalBytes);
      }
      // Presence, not emptiness, decides here, so a set empty Error is written as tag 58 followed
      // by a zero length.
      if (HasError) {
        output.WriteRawTag(58);
        output.WriteString(Error);
      }
      if (HasPhase) {
        output.WriteRawTag(66);
        output.WriteString(Phase);
      }
      if (jobId_ != null) {
        // The codec writes its own tag, 74 for field 9, and then the value as a length-delimited
        // wrapper message, so no raw tag is written here.
        _single_jobId_codec.WriteTagAndValue(ref output, JobId);
      }
      if (chunkIndex_ != null) {
        _single_chunkIndex_codec.WriteTagAndValue(ref output, ChunkIndex);
      }
      if (chunksSaved_ != null) {
        _single_chunksSaved_codec.WriteTagAndValue(ref output, ChunksSaved);
      }
      if (chunksTotal_ != null) {
        _single_chunksTotal_codec.WriteTagAndValue(ref output, ChunksTotal);
      }
      if (errorCode_ != null) {
        _single_errorCode_codec.WriteTagAndValue(ref output, ErrorCode);
      }
      if (fileId_ != null) {
        _single_fileId_codec.WriteTagAndValue(ref output, FileId);
      }
      if (attempt_ != null) {
        _single_attempt_codec.WriteTagAndValue(ref output, Attempt);
      }
      // Unknown fields are appended after the known ones, so a message that is parsed and written
      // again may place them in a different order from the one they arrived in.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Must count exactly what InternalWriteTo writes, because the length prefix of any enclosing
      // message is taken from this size. The 1 added per field is its tag, which fits in one byte
      // since every tag here is below 128.
      int size = 0;
      if (meta_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Meta);
      }
      if (UploadId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(UploadId);
      }
      if (FileName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FileName);
      }
      if (Status.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Status);
      }
      if (BytesSent != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(BytesSent);
      }
      if (TotalBytes != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(TotalBytes);
      }
      if (HasError) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Error);
      }
      if (HasPhase) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Phase);
      }
      if (jobId_ != null) {
        // The wrapper codecs report a size that already includes their own tag and length prefix,
        // so no 1 is added for these fields.
        size += _single_jobId_codec.CalculateSizeWithTag(JobId);
      }
      if (chunkIndex_ != null) {
        size += _single_chunkIndex_codec.CalculateSizeWithTag(ChunkIndex);
      }
      if (chunksSaved_ != null) {
        size += _single_chunksSaved_codec.CalculateSizeWithTag(ChunksSaved);
      }
      if (chunksTotal_ != null) {
        size += _single_chunksTotal_codec.CalculateSizeWithTag(ChunksTotal);
      }
      if (errorCode_ != null) {
        size += _single_errorCode_codec.CalculateSizeWithTag(ErrorCode);
      }
      if (fileId_ != null) {
        size += _single_fileId_codec.CalculateSizeWithTag(FileId);
      }
      if (attempt_ != null) {
        size += _single_attempt_codec.CalculateSizeWithTag(Attempt);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(PollDriveUploadProgressResponseShard other) {
      // A null source is ignored rather than throwing.
      if (other == null) {
        return;
      }
      // Meta is merged field by field into the existing instance, creating an empty one first when
      // needed, instead of being replaced.
      if (other.meta_ != null) {
        if (meta_ == null) {
          Meta = new global::ValnoNor.Proto.CtResponseMeta();
        }
        Meta.MergeFrom(other.Meta);
      }
      // Plain fields are overwritten only when the source holds a non-default value, so merging in
      // an empty UploadId or a zero BytesSent leaves the current values in place.
      if (other.UploadId.Length != 0) {
        UploadId = other.UploadId;
      }
      if (other.FileName.Length != 0) {
        FileName = other.FileName;
      }
      if (other.Status.Length != 0) {
        Status = other.Status;
      }
      if (other.BytesSent != 0L) {
        BytesSent = other.BytesSent;
      }
      if (other.TotalBytes != 0L) {
        TotalBytes = other.TotalBytes;
      }
      // Presence fields are copied whenever the source has them set, even when they are set to the
      // empty string.
      if (other.HasError) {
        Error = other.Error;
      }
      if (other.HasPhase) {
        Phase = other.Phase;
      }
      // A set wrapper field in the source fills an unset one here, but a set default, an empty
      // string or 0, does not overwrite a value this message already has.
      if (other.jobId_ != null) {
        if (jobId_ == null || other.JobId != "") {
          JobId = other.JobId;
        }
      }
      if (other.chunkIndex_ != null) {
        // For example, with ChunkIndex 3 here and 0 in the source, the result stays 3, while with
        // ChunkIndex unset here, the source's 0 is taken.
        if (chunkIndex_ == null || other.ChunkIndex != 0) {
          ChunkIndex = other.ChunkIndex;
        }
      }
      if (other.chunksSaved_ != null) {
        if (chunksSaved_ == null || other.ChunksSaved != 0) {
          ChunksSaved = other.ChunksSaved;
        }
      }
      if (other.chunksTotal_ != null) {
        if (chunksTotal_ == null || other.ChunksTotal != 0) {
          ChunksTotal = other.ChunksTotal;
        }
      }
      if (other.errorCode_ != null) {
        if (errorCode_ == null || other.ErrorCode != "") {
          ErrorCode = other.ErrorCode;
        }
      }
      if (other.fileId_ != null) {
        if (fileId_ == null || other.FileId != "") {
          FileId = other.FileId;
        }
      }
      if (other.attempt_ != null) {
        if (attempt_ == null || other.Attempt != 0) {
          Attempt = other.Attempt;
        }
      }
      // Unknown fields from both sides are combined, and the set is created if this message had
      // none.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads through the buffer-based parser, which calls InternalMergeFrom; fields already set
      // on this instance are merged with the input, not reset by it.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        // The low three bits of a tag are its wire type, and wire type 4 closes a group, so
        // returning here hands control back to the enclosing reader.
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
          default: {
            // Any tag not matched below, including a known field number sent with an unexpected
            // wire type, is kept in the unknown field set instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          }
          case 10: {
            // A repeated meta field in the input is merged into the instance read so far, not
            // swapped for a new one.
            if (meta_ == null) {
              Meta = new global::ValnoNor.Proto.CtResponseMeta();
            }
            input.ReadMessage(Meta);
            break;
          }
          case 18: {
            // For these scalar fields, a later occurrence of the same tag overwrites the earlier
            // value, so the last one wins.
            UploadId = input.ReadString();
            break;
          }
          case 26: {
            FileName = input.ReadString();
            break;
          }
          case 34: {
            Status = input.ReadString();
            break;
          }
          case 40: {
            BytesSent = input.ReadInt64();
            break;
          }
          case 48: {
            TotalBytes = input.ReadInt64();
            break;
          }
          case 58: {
            Error = input.ReadString();
            break;
          }
          case 66: {
            Phase = input.ReadString();
            break;
          }
          case 74: {
            // Wrapper values follow the same rule as MergeFrom: a default value read here does not
            // replace a value already set, whether by an earlier occurrence in the input or before
            // parsing began.
            string value = _single_jobId_codec.Read(ref input);
            if (jobId_ == null || value != "") {
              JobId = value;
            }
            break;
          }
          case 82: {
            int? value = _single_chunkIndex_codec.Read(ref input);
            if (chunkIndex_ == null || value != 0) {
              ChunkIndex = value;
            }
            break;
          }
          case 90: {
            int? value = _single_chunksSaved_codec.Read(ref input);
            if (chunksSaved_ == null || value != 0) {
              ChunksSaved = value;
            }
            break;
          }
          case 98: {
            int? value = _single_chunksTotal_codec.Read(ref input);
            if (chunksTotal_ == null || value != 0) {
              ChunksTotal = value;
            }
            break;
          }
          case 106: {
            string value = _single_errorCode_codec.Read(ref input);
            if (errorCode_ == null || value != "") {
              ErrorCode = value;
            }
            break;
          }
          case 114: {
            string value = _single_fileId_codec.Read(ref input);
            if (fileId_ == null || value != "") {
              FileId = value;
            }
            break;
          }
          case 122: {
            int? value = _single_attempt_codec.Read(ref input);
            if (attempt_ == null || value != 0) {
              Attempt = value;
            }
            break;
          }
        }
      }
    }
    /// <summary>
    /// Codecs for the wrapper fields, each built with its field's full tag. ForClassWrapper maps
    /// the string wrapper to a nullable string, and ForStructWrapper maps the int wrapper to int?.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_jobId_codec
        = pb::FieldCodec.ForClassWrapper<string>(74);
    private static readonly pb::FieldCodec<int?> _single_chunkIndex_codec
        = pb::FieldCodec.ForStructWrapper<int>(82);
    private static readonly pb::FieldCodec<int?> _single_chunksSaved_codec
        = pb::FieldCodec.ForStructWrapper<int>(90);
    private static readonly pb::FieldCodec<int?> _single_chunksTotal_codec
        = pb::FieldCodec.ForStructWrapper<int>(98);
    private static readonly pb::FieldCodec<string> _single_errorCode_codec
        = pb::FieldCodec.ForClassWrapper<string>(106);
    private static readonly pb::FieldCodec<string> _single_fileId_codec
        = pb::FieldCodec.ForClassWrapper<string>(114);
    private static readonly pb::FieldCodec<int?> _single_attempt_codec
        = pb::FieldCodec.ForStructWrapper<int>(122);
  }

  #endregion
}
#endregion Designer generated code
