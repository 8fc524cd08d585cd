/*
 * Two protocol buffer message classes for a zip export exchange. GenerateZipExportMessage holds
 * the request parameters: namespace, bill options, grouping, cost flag, date range, language and a
 * status filter. GenerateZipExportResponseShard holds one piece of a response: metadata, a final
 * flag, zip bytes, progress and a file id. In each class, CalculateSize, InternalWriteTo and
 * InternalMergeFrom walk the same private backing fields in field-number order. Fields at their
 * default value are skipped on write, so a message with only default fields and no unknown data
 * serializes to zero bytes. Both descriptors are looked up by position in
 * DataExportExchangeReflection's message list.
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
  /// Request → Response for export generation and retrieval
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class GenerateZipExportMessage : pb::IMessage<GenerateZipExportMessage>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One shared parser for the type; its factory builds a fresh empty message for each parse,
    /// which is then filled by InternalMergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<GenerateZipExportMessage> _parser = new pb::MessageParser<GenerateZipExportMessage>(() => new GenerateZipExportMessage());
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// Presence bits; only mask 1 is used, and it records whether GroupBillsByTimestamp was
    /// explicitly set, including set to false.
    /// </summary>
    private int _hasBits0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<GenerateZipExportMessage> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Position 8 in the file descriptor's message list ties this class to its schema entry;
      // reordering that list without changing this index would return the wrong descriptor.
      get { return global::ValnoNor.Proto.DataExportExchangeReflection.Descriptor.MessageTypes[8]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GenerateZipExportMessage() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GenerateZipExportMessage(GenerateZipExportMessage other) : this() {
      // Copying the presence bits keeps an explicit false in GroupBillsByTimestamp distinct from
      // unset in the copy; the Timestamps and the status list are cloned so the copy shares no
      // mutable sub-objects with the source, while strings are immutable and can be shared.
      _hasBits0 = other._hasBits0;
      namespaceId_ = other.namespaceId_;
      attachBillsAsDocuments_ = other.attachBillsAsDocuments_;
      groupBillsByTimestamp_ = other.groupBillsByTimestamp_;
      GroupingMode = other.GroupingMode;
      includeCosts_ = other.includeCosts_;
      startDate_ = other.startDate_ != null ? other.startDate_.Clone() : null;
      endDate_ = other.endDate_ != null ? other.endDate_.Clone() : null;
      language_ = other.language_;
      statuses_ = other.statuses_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GenerateZipExportMessage Clone() {
      return new GenerateZipExportMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int NamespaceIdFieldNumber = 1;
    private string namespaceId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string NamespaceId {
      get { return namespaceId_; }
      set {
        // A null assignment throws ArgumentNullException, so namespaceId_ is never null and the
        // Length checks in hashing, sizing and writing need no null test.
        namespaceId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int AttachBillsAsDocumentsFieldNumber = 2;
    private bool attachBillsAsDocuments_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool AttachBillsAsDocuments {
      get { return attachBillsAsDocuments_; }
      set {
        attachBillsAsDocuments_ = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int GroupBillsByTimestampFieldNumber = 3;
    private readonly static bool GroupBillsByTimestampDefaultValue = false;

    private bool groupBillsByTimestamp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool GroupBillsByTimestamp {
      // When the presence bit is clear, this returns the default false even if the backing field
      // still holds true from before ClearGroupBillsByTimestamp.
      get { if ((_hasBits0 & 1) != 0) { return groupBillsByTimestamp_; } else { return GroupBillsByTimestampDefaultValue; } }
      set {
        _hasBits0 |= 1;
        groupBillsByTimestamp_ = value;
      }
    }
    /// <summary>Gets whether the "group_bills_by_timestamp" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasGroupBillsByTimestamp {
      get { return (_hasBits0 & 1) != 0; }
    }
    /// <summary>Clears the value of the "group_bills_by_timestamp" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearGroupBillsByTimestamp() {
      // Only the presence bit is dropped; the stale backing value stays but cannot be read through
      // the getter until the field is set again.
      _hasBits0 &= ~1;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int GroupingModeFieldNumber = 4;
    /// <summary>
    /// Tag 34 is field 4 shifted left by 3 with wire type 2, because the int is sent inside a
    /// nested wrapper message; an explicit 0 is written as an empty wrapper, so it stays distinct
    /// from null, which writes nothing.
    /// </summary>
    private static readonly pb::FieldCodec<int?> _single_groupingMode_codec = pb::FieldCodec.ForStructWrapper<int>(34);
    private int? groupingMode_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int? GroupingMode {
      get { return groupingMode_; }
      set {
        groupingMode_ = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int IncludeCostsFieldNumber = 5;
    private bool includeCosts_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool IncludeCosts {
      get { return includeCosts_; }
      set {
        includeCosts_ = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int StartDateFieldNumber = 6;
    /// <summary>
    /// Null means no start date was given; this class does not check that StartDate comes before
    /// EndDate.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp startDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp StartDate {
      get { return startDate_; }
      set {
        startDate_ = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int EndDateFieldNumber = 7;
    private global::Google.Protobuf.WellKnownTypes.Timestamp endDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp EndDate {
      get { return endDate_; }
      set {
        endDate_ = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int LanguageFieldNumber = 8;
    private int language_;
    /// <summary>
    /// Language of the export
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int Language {
      get { return language_; }
      set {
        language_ = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int StatusesFieldNumber = 9;
    /// <summary>
    /// Tag 74 is field 9 with wire type 2, so writes use the packed form: one tag, a byte length,
    /// then all values as varints.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_statuses_codec
        = pb::FieldCodec.ForInt32(74);
    /// <summary>
    /// Readonly with a getter-only property: callers add and remove statuses on this one list and
    /// cannot replace it.
    /// </summary>
    private readonly pbc::RepeatedField<int> statuses_ = new pbc::RepeatedField<int>();
    /// <summary>
    /// Which bill statuses to include
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<int> Statuses {
      get { return statuses_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as GenerateZipExportMessage);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(GenerateZipExportMessage other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared in field order and the first mismatch returns false; comparisons go
      // through the properties, so an unset GroupBillsByTimestamp compares as false.
      if (NamespaceId != other.NamespaceId) return false;
      if (AttachBillsAsDocuments != other.AttachBillsAsDocuments) return false;
      if (GroupBillsByTimestamp != other.GroupBillsByTimestamp) return false;
      // Nullable comparison: an absent GroupingMode and an explicit 0 are unequal.
      if (GroupingMode != other.GroupingMode) return false;
      if (IncludeCosts != other.IncludeCosts) return false;
      // object.Equals treats two null Timestamps as equal and one null against a set Timestamp as
      // unequal.
      if (!object.Equals(StartDate, other.StartDate)) return false;
      if (!object.Equals(EndDate, other.EndDate)) return false;
      if (Language != other.Language) return false;
      // Status lists are equal only with the same values in the same order, so [1,2] and [2,1]
      // differ.
      if(!statuses_.Equals(other.statuses_)) return false;
      // Unknown fields take part in equality, so two messages that differ only in unrecognized
      // data are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each field that is set or non-default; the status list
      // is always mixed in, even when empty.
      int hash = 1;
      if (NamespaceId.Length != 0) hash ^= NamespaceId.GetHashCode();
      if (AttachBillsAsDocuments != false) hash ^= AttachBillsAsDocuments.GetHashCode();
      if (HasGroupBillsByTimestamp) hash ^= GroupBillsByTimestamp.GetHashCode();
      if (groupingMode_ != null) hash ^= GroupingMode.GetHashCode();
      if (IncludeCosts != false) hash ^= IncludeCosts.GetHashCode();
      if (startDate_ != null) hash ^= StartDate.GetHashCode();
      if (endDate_ != null) hash ^= EndDate.GetHashCode();
      if (Language != 0) hash ^= Language.GetHashCode();
      hash ^= statuses_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage sends control to InternalWriteTo below, which does the field-by-field
      // encoding.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 10 is field 1 with wire type 2, a length-prefixed string; an empty namespace writes
      // nothing.
      if (NamespaceId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(NamespaceId);
      }
      if (AttachBillsAsDocuments != false) {
        output.WriteRawTag(16);
        output.WriteBool(AttachBillsAsDocuments);
      }
      if (HasGroupBillsByTimestamp) {
        // Guarded by the presence bit rather than the value, so an explicit false is still sent as
        // tag 24 followed by a 0 byte.
        output.WriteRawTag(24);
        output.WriteBool(GroupBillsByTimestamp);
      }
      if (groupingMode_ != null) {
        // The codec writes tag 34, a length, and the inner wrapper that holds the int.
        _single_groupingMode_codec.WriteTagAndValue(ref output, GroupingMode);
      }
      if (IncludeCosts != false) {
        output.WriteRawTag(40);
        output.WriteBool(IncludeCosts);
      }
      if (startDate_ != null) {
        // Tag 50 is field 6 with wire type 2; the Timestamp is written length-prefixed.
        output.WriteRawTag(50);
        output.WriteMessage(StartDate);
      }
      if (endDate_ != null) {
        output.WriteRawTag(58);
        output.WriteMessage(EndDate);
      }
      if (Language != 0) {
        // Tag 64 is field 8 with wire type 0, a plain varint.
        output.WriteRawTag(64);
        output.WriteInt32(Language);
      }
      // An empty list writes nothing; [1,2] writes 74, a length of 2, then bytes 1 and 2, four
      // bytes in all.
      statuses_.WriteTo(ref output, _repeated_statuses_codec);
      if (_unknownFields != null) {
        // Unknown fields are written last, so data this class does not recognize survives a parse
        // and write round trip.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // The conditions here must mirror InternalWriteTo exactly, or the buffer sized from this
      // result will not match the bytes written; for example, NamespaceId "abc" adds 1 tag byte, 1
      // length byte and 3 data bytes, which is 5.
      int size = 0;
      if (NamespaceId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(NamespaceId);
      }
      if (AttachBillsAsDocuments != false) {
        // One tag byte plus one byte for the bool value.
        size += 1 + 1;
      }
      if (HasGroupBillsByTimestamp) {
        size += 1 + 1;
      }
      if (groupingMode_ != null) {
        size += _single_groupingMode_codec.CalculateSizeWithTag(GroupingMode);
      }
      if (IncludeCosts != false) {
        size += 1 + 1;
      }
      if (startDate_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(StartDate);
      }
      if (endDate_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(EndDate);
      }
      if (Language != 0) {
        // Example: Language 300 needs a 2-byte varint, so this adds 3; a negative int32 is encoded
        // as a 10-byte varint, so it adds 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Language);
      }
      size += statuses_.CalculateSize(_repeated_statuses_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(GenerateZipExportMessage other) {
      // Merging from null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Plain scalars are copied only when non-default, so a merge can never reset a field to "",
      // false or 0.
      if (other.NamespaceId.Length != 0) {
        NamespaceId = other.NamespaceId;
      }
      if (other.AttachBillsAsDocuments != false) {
        AttachBillsAsDocuments = other.AttachBillsAsDocuments;
      }
      // Unlike the other bools, this copies an explicit false, because the source's presence bit
      // is checked instead of its value.
      if (other.HasGroupBillsByTimestamp) {
        GroupBillsByTimestamp = other.GroupBillsByTimestamp;
      }
      if (other.groupingMode_ != null) {
        // The value is copied when the other message has one and this one is absent or the
        // incoming value is non-zero; this at 2 merged with 0 stays 2, while this unset merged
        // with 0 becomes 0.
        if (groupingMode_ == null || other.GroupingMode != 0) {
          GroupingMode = other.GroupingMode;
        }
      }
      if (other.IncludeCosts != false) {
        IncludeCosts = other.IncludeCosts;
      }
      if (other.startDate_ != null) {
        // An empty Timestamp is created and merged into, rather than taking the other message's
        // instance, so the two messages never share a mutable Timestamp.
        if (startDate_ == null) {
          StartDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        StartDate.MergeFrom(other.StartDate);
      }
      if (other.endDate_ != null) {
        if (endDate_ == null) {
          EndDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        EndDate.MergeFrom(other.EndDate);
      }
      if (other.Language != 0) {
        Language = other.Language;
      }
      // Appends rather than replaces: [1] merged with [1,2] becomes [1,1,2].
      statuses_.Add(other.statuses_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage sends control to InternalMergeFrom; parsing into an existing instance
      // merges into its current values rather than clearing them.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or the current length limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 marks the end of a group, which means this message was read as a group and its
      // data stops here.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognized tags are kept in _unknownFields so they can be written back out
            // unchanged.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // When a field appears more than once in the input, the last occurrence wins.
            NamespaceId = input.ReadString();
            break;
          }
          case 16: {
            AttachBillsAsDocuments = input.ReadBool();
            break;
          }
          case 24: {
            // Assigning through the property sets the presence bit, so a false read from the wire
            // still counts as set.
            GroupBillsByTimestamp = input.ReadBool();
            break;
          }
          case 34: {
            int? value = _single_groupingMode_codec.Read(ref input);
            // Applies the same rule as MergeFrom: an incoming 0 does not replace a value that is
            // already present.
            if (groupingMode_ == null || value != 0) {
              GroupingMode = value;
            }
            break;
          }
          case 40: {
            IncludeCosts = input.ReadBool();
            break;
          }
          case 50: {
            // Repeated occurrences of field 6 merge into the same Timestamp instead of replacing
            // it.
            if (startDate_ == null) {
              StartDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(StartDate);
            break;
          }
          case 58: {
            if (endDate_ == null) {
              EndDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(EndDate);
            break;
          }
          case 64: {
            Language = input.ReadInt32();
            break;
          }
          // Both encodings are accepted: 74 is the packed form, and 72, field 9 with wire type 0,
          // carries one unpacked varint per tag.
          case 74:
          case 72: {
            statuses_.AddEntriesFrom(ref input, _repeated_statuses_codec);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Response shard (streamed)
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class GenerateZipExportResponseShard : pb::IMessage<GenerateZipExportResponseShard>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser for the shard type; each parse starts from a new empty instance.
    /// </summary>
    private static readonly pb::MessageParser<GenerateZipExportResponseShard> _parser = new pb::MessageParser<GenerateZipExportResponseShard>(() => new GenerateZipExportResponseShard());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<GenerateZipExportResponseShard> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Position 9 in the same descriptor message list identifies this shard type.
      get { return global::ValnoNor.Proto.DataExportExchangeReflection.Descriptor.MessageTypes[9]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GenerateZipExportResponseShard() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GenerateZipExportResponseShard(GenerateZipExportResponseShard other) : this() {
      // Meta and ProgressInfo are cloned so the copy owns its sub-messages; the zip bytes and file
      // id are immutable and can be shared.
      meta_ = other.meta_ != null ? other.meta_.Clone() : null;
      isFinal_ = other.isFinal_;
      zipFileData_ = other.zipFileData_;
      progressInfo_ = other.progressInfo_ != null ? other.progressInfo_.Clone() : null;
      exportFileId_ = other.exportFileId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GenerateZipExportResponseShard Clone() {
      return new GenerateZipExportResponseShard(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int MetaFieldNumber = 1;
    /// <summary>
    /// Null means the shard carries no metadata; it is not written at all.
    /// </summary>
    private global::ValnoNor.Proto.CtResponseMeta meta_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::ValnoNor.Proto.CtResponseMeta Meta {
      get { return meta_; }
      set {
        meta_ = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int IsFinalFieldNumber = 2;
    private bool isFinal_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool IsFinal {
      get { return isFinal_; }
      set {
        isFinal_ = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int ZipFileDataFieldNumber = 3;
    /// <summary>
    /// Tag 26 is field 3 with wire type 2; the bytes travel inside a wrapper message, so null means
    /// absent while an empty ByteString is still sent.
    /// </summary>
    private static readonly pb::FieldCodec<pb::ByteString> _single_zipFileData_codec
        = pb::FieldCodec.ForClassWrapper<pb::ByteString>(26);
    private pb::ByteString zipFileData_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pb::ByteString ZipFileData {
      get { return zipFileData_; }
      set {
        zipFileData_ = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int ProgressInfoFieldNumber = 4;
    private global::ValnoNor.Proto.ZipExportProgressInfo progressInfo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::ValnoNor.Proto.ZipExportProgressInfo ProgressInfo {
      get { return progressInfo_; }
      set {
        progressInfo_ = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int ExportFileIdFieldNumber = 5;
    /// <summary>
    /// Tag 42 is field 5 with wire type 2; as a wrapped string, null and "" are distinct on the
    /// wire.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_exportFileId_codec
        = pb::FieldCodec.ForClassWrapper<string>(42);
    private string exportFileId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ExportFileId {
      get { return exportFileId_; }
      set {
        exportFileId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as GenerateZipExportResponseShard);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(GenerateZipExportResponseShard other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(Meta, other.Meta)) return false;
      if (IsFinal != other.IsFinal) return false;
      // ByteString and string compare by content here; null against an empty value counts as
      // unequal.
      if (ZipFileData != other.ZipFileData) return false;
      if (!object.Equals(ProgressInfo, other.ProgressInfo)) return false;
      if (ExportFileId != other.ExportFileId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // As in the request class, only fields that are set contribute to the XOR hash.
      if (meta_ != null) hash ^= Meta.GetHashCode();
      if (IsFinal != false) hash ^= IsFinal.GetHashCode();
      if (zipFileData_ != null) hash ^= ZipFileData.GetHashCode();
      if (progressInfo_ != null) hash ^= ProgressInfo.GetHashCode();
      if (exportFileId_ != null) hash ^= ExportFileId.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (meta_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Meta);
      }
      if (IsFinal != false) {
        output.WriteRawTag(16);
        output.WriteBool(IsFinal);
      }
      if (zipFileData_ != null) {
        // Writes tag 26, a length, and a wrapper around the bytes; CalculateSizeWithTag below has
        // to account for both length prefixes.
        _single_zipFileData_codec.WriteTagAndValue(ref output, ZipFileData);
      }
      if (progressInfo_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(ProgressInfo);
      }
      if (exportFileId_ != null) {
        // Only a non-null ExportFileId is written; "" still produces a tag and an empty wrapper.
        _single_exportFileId_codec.WriteTagAndValue(ref output, ExportFileId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (meta_ != null) {
        // One tag byte plus the metadata's length prefix and body, computed by ComputeMessageSize.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Meta);
      }
      if (IsFinal != false) {
        size += 1 + 1;
      }
      if (zipFileData_ != null) {
        size += _single_zipFileData_codec.CalculateSizeWithTag(ZipFileData);
      }
      if (progressInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ProgressInfo);
      }
      if (exportFileId_ != null) {
        size += _single_exportFileId_codec.CalculateSizeWithTag(ExportFileId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(GenerateZipExportResponseShard other) {
      if (other == null) {
        return;
      }
      if (other.meta_ != null) {
        if (meta_ == null) {
          Meta = new global::ValnoNor.Proto.CtResponseMeta();
        }
        // Metadata is merged into this shard's own instance, which is created first if missing.
        Meta.MergeFrom(other.Meta);
      }
      if (other.IsFinal != false) {
        IsFinal = other.IsFinal;
      }
      if (other.zipFileData_ != null) {
        // Zip bytes replace rather than concatenate: the incoming value is taken when this shard
        // has none or the incoming bytes are non-empty, so merging an empty payload never erases
        // existing data.
        if (zipFileData_ == null || other.ZipFileData != pb::ByteString.Empty) {
          ZipFileData = other.ZipFileData;
        }
      }
      if (other.progressInfo_ != null) {
        if (progressInfo_ == null) {
          ProgressInfo = new global::ValnoNor.Proto.ZipExportProgressInfo();
        }
        ProgressInfo.MergeFrom(other.ProgressInfo);
      }
      if (other.exportFileId_ != null) {
        // Same rule as the zip bytes: an incoming "" only fills a missing id and does not
        // overwrite one already present.
        if (exportFileId_ == null || other.ExportFileId != "") {
          ExportFileId = other.ExportFileId;
        }
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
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
            // Field 1 is read into the existing metadata instance, so repeated occurrences merge.
            if (meta_ == null) {
              Meta = new global::ValnoNor.Proto.CtResponseMeta();
            }
            input.ReadMessage(Meta);
            break;
          }
          case 16: {
            IsFinal = input.ReadBool();
            break;
          }
          case 26: {
            pb::ByteString value = _single_zipFileData_codec.Read(ref input);
            // A wrapped value read from the wire follows the MergeFrom rule: empty bytes do not
            // replace data that is already present.
            if (zipFileData_ == null || value != pb::ByteString.Empty) {
              ZipFileData = value;
            }
            break;
          }
          case 34: {
            if (progressInfo_ == null) {
              ProgressInfo = new global::ValnoNor.Proto.ZipExportProgressInfo();
            }
            input.ReadMessage(ProgressInfo);
            break;
          }
          case 42: {
            string value = _single_exportFileId_codec.Read(ref input);
            // An empty id read from the wire only fills a missing ExportFileId and does not
            // overwrite an existing one.
            if (exportFileId_ == null || value != "") {
              ExportFileId = value;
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
