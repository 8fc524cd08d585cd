/*
 * Defines two protobuf message classes for the ValnoNor.Proto models. The first carries two string
 * fields. The second carries one int32 and six bool flags. Each class writes itself through
 * InternalWriteTo, sizes itself through CalculateSize and reads itself through InternalMergeFrom,
 * and these three must agree on tags and on which values count as default. A field holding its
 * default ("" or 0 or false) is skipped on write and on merge. Fields this code does not recognise
 * are kept in _unknownFields, so they survive a read followed by a write.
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
/// A message with two string fields, numbers 1 and 2. Both start as the empty string, and an empty
/// value is treated as unset, so it is neither serialized nor copied by MergeFrom.
/// </summary>
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
public sealed class BatchBillScanJobWorkItemLiteClass : pb::IMessage<BatchBillScanJobWorkItemLiteClass>
    , pb::IBufferMessage
{
    /// <summary>
    /// One shared parser for all callers; its factory builds an empty instance that parsing then
    /// fills through MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<BatchBillScanJobWorkItemLiteClass> _parser = new pb::MessageParser<BatchBillScanJobWorkItemLiteClass>(() => new BatchBillScanJobWorkItemLiteClass());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<BatchBillScanJobWorkItemLiteClass> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Descriptors are looked up by position in the generated file descriptor. This index must
      // match where the message sits in that descriptor's message list, or reflection and JSON
      // formatting will describe the wrong type.
      get { return global::ValnoNor.Proto.ModelsReflection.Descriptor.MessageTypes[67]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Holds fields read from the wire that match no case in InternalMergeFrom. It stays null until
    /// the first such field arrives, which is why every use below checks for null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public BatchBillScanJobWorkItemLiteClass() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public BatchBillScanJobWorkItemLiteClass(BatchBillScanJobWorkItemLiteClass other) : this() {
      // Strings are immutable, so copying the references is enough. The unknown-field set is
      // cloned so that later merges into one copy do not show up in the other.
      id_ = other.id_;
      previewFileId_ = other.previewFileId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public BatchBillScanJobWorkItemLiteClass Clone() {
      return new BatchBillScanJobWorkItemLiteClass(this);
    }

    /// <summary>Field number for the "Id" field.</summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// Starts as "" rather than null, so Length checks elsewhere never meet a null string.
    /// </summary>
    private string id_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Id {
      get { return id_; }
      set {
        // Null is rejected with ArgumentNullException, which keeps the never-null rule that the
        // Length checks and ReadString callers depend on.
        id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "PreviewFileId" field.</summary>
    public const int PreviewFileIdFieldNumber = 2;
    private string previewFileId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string PreviewFileId {
      get { return previewFileId_; }
      set {
        previewFileId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as BatchBillScanJobWorkItemLiteClass);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(BatchBillScanJobWorkItemLiteClass other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String inequality here compares values, not references, so two separately parsed messages
      // with the same text compare equal.
      if (Id != other.Id) return false;
      if (PreviewFileId != other.PreviewFileId) return false;
      // The static object.Equals treats two null sets as equal, so messages without unknown fields
      // do not fail this check.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Only non-default fields are XORed in, matching the write path. Equal messages produce
      // equal hashes, because Equals compares the same values.
      int hash = 1;
      if (Id.Length != 0) hash ^= Id.GetHashCode();
      if (PreviewFileId.Length != 0) hash ^= PreviewFileId.GetHashCode();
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
      // WriteRawMessage calls back into InternalWriteTo below, so the field layout lives in one
      // place.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // The tag is (field number << 3) | wire type. For field 1 with length-delimited type 2 that
      // gives (1 << 3) | 2 = 10.
      if (Id.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Id);
      }
      if (PreviewFileId.Length != 0) {
        // For field 2 with wire type 2 the tag is (2 << 3) | 2 = 18. This value must match case 18
        // in InternalMergeFrom.
        output.WriteRawTag(18);
        output.WriteString(PreviewFileId);
      }
      // Unknown fields are written after the known ones, in the order they were read, so a message
      // passed through this code keeps data it does not understand.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (Id.Length != 0) {
        // One byte for the tag, since both tags fit in a single varint byte, plus the length
        // prefix and the UTF-8 bytes. For Id "abc" that is 1 + 1 + 3 = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
      }
      if (PreviewFileId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PreviewFileId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(BatchBillScanJobWorkItemLiteClass other) {
      if (other == null) {
        return;
      }
      // Only non-empty values overwrite. If this Id is "a" and other.Id is "", the result stays
      // "a", so a merge can never clear a string field.
      if (other.Id.Length != 0) {
        Id = other.Id;
      }
      if (other.PreviewFileId.Length != 0) {
        PreviewFileId = other.PreviewFileId;
      }
      // Unknown fields from both messages are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage drives the InternalMergeFrom loop below. Values already set here remain
      // unless the input supplies them again.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. Fields may arrive in any
      // order.
      while ((tag = input.ReadTag()) != 0)
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      } else {
      switch(tag) {
          default:
            // Any tag not listed below, including a known field number sent with an unexpected
            // wire type, is stored as an unknown field instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A repeated occurrence of the same field overwrites the earlier one, so the last
            // value in the input wins.
            Id = input.ReadString();
            break;
          }
          case 18: {
            PreviewFileId = input.ReadString();
            break;
          }
        }
      }

    }
  }

  /// <summary>
  /// A message of one int32 field (number 1) followed by six bool flags (numbers 2 to 7), all
  /// defaulting to 0 or false and all handled the same way as the string fields above.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
public sealed class NotificationSubscriptionGroupsClass : pb::IMessage<NotificationSubscriptionGroupsClass>
    , pb::IBufferMessage
{
    private static readonly pb::MessageParser<NotificationSubscriptionGroupsClass> _parser = new pb::MessageParser<NotificationSubscriptionGroupsClass>(() => new NotificationSubscriptionGroupsClass());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<NotificationSubscriptionGroupsClass> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::ValnoNor.Proto.ModelsReflection.Descriptor.MessageTypes[68]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public NotificationSubscriptionGroupsClass() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public NotificationSubscriptionGroupsClass(NotificationSubscriptionGroupsClass other) : this() {
      // Every known field is a value type, so plain assignment makes an independent copy; only the
      // unknown-field set needs cloning.
      requestedLanguage_ = other.requestedLanguage_;
      frequentUsageReminders_ = other.frequentUsageReminders_;
      infrequentUsageReminders_ = other.infrequentUsageReminders_;
      tipsAndTricks_ = other.tipsAndTricks_;
      remotePayments_ = other.remotePayments_;
      unpaidBillsReminders_ = other.unpaidBillsReminders_;
      endOfMonthReportsReminders_ = other.endOfMonthReportsReminders_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public NotificationSubscriptionGroupsClass Clone() {
      return new NotificationSubscriptionGroupsClass(this);
    }

    /// <summary>Field number for the "RequestedLanguage" field.</summary>
    public const int RequestedLanguageFieldNumber = 1;
    /// <summary>
    /// No range check is made on this int. Any int32 value, negative ones included, is accepted,
    /// stored and serialized.
    /// </summary>
    private int requestedLanguage_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int RequestedLanguage {
      get { return requestedLanguage_; }
      set {
        // Unlike the string setters, there is no null check here, since an int cannot be null.
        requestedLanguage_ = value;
      }
    }

    /// <summary>Field number for the "FrequentUsageReminders" field.</summary>
    public const int FrequentUsageRemindersFieldNumber = 2;
    private bool frequentUsageReminders_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool FrequentUsageReminders {
      get { return frequentUsageReminders_; }
      set {
        frequentUsageReminders_ = value;
      }
    }

    /// <summary>Field number for the "InfrequentUsageReminders" field.</summary>
    public const int InfrequentUsageRemindersFieldNumber = 3;
    private bool infrequentUsageReminders_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool InfrequentUsageReminders {
      get { return infrequentUsageReminders_; }
      set {
        infrequentUsageReminders_ = value;
      }
    }

    /// <summary>Field number for the "TipsAndTricks" field.</summary>
    public const int TipsAndTricksFieldNumber = 4;
    private bool tipsAndTricks_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool TipsAndTricks {
      get { return tipsAndTricks_; }
      set {
        tipsAndTricks_ = value;
      }
    }

    /// <summary>Field number for the "RemotePayments" field.</summary>
    public const int RemotePaymentsFieldNumber = 5;
    private bool remotePayments_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool RemotePayments {
      get { return remotePayments_; }
      set {
        remotePayments_ = value;
      }
    }

    /// <summary>Field number for the "UnpaidBillsReminders" field.</summary>
    public const int UnpaidBillsRemindersFieldNumber = 6;
    private bool unpaidBillsReminders_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool UnpaidBillsReminders {
      get { return unpaidBillsReminders_; }
      set {
        unpaidBillsReminders_ = value;
      }
    }

    /// <summary>Field number for the "EndOfMonthReportsReminders" field.</summary>
    public const int EndOfMonthReportsRemindersFieldNumber = 7;
    private bool endOfMonthReportsReminders_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool EndOfMonthReportsReminders {
      get { return endOfMonthReportsReminders_; }
      set {
        endOfMonthReportsReminders_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as NotificationSubscriptionGroupsClass);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(NotificationSubscriptionGroupsClass other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Each field is compared in field-number order, and the first difference returns false
      // before the unknown fields are looked at.
      if (RequestedLanguage != other.RequestedLanguage) return false;
      if (FrequentUsageReminders != other.FrequentUsageReminders) return false;
      if (InfrequentUsageReminders != other.InfrequentUsageReminders) return false;
      if (TipsAndTricks != other.TipsAndTricks) return false;
      if (RemotePayments != other.RemotePayments) return false;
      if (UnpaidBillsReminders != other.UnpaidBillsReminders) return false;
      if (EndOfMonthReportsReminders != other.EndOfMonthReportsReminders) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // The default value 0 and false flags add nothing to the hash. For example, a message with
      // only TipsAndTricks set hashes as 1 ^ true.GetHashCode().
      if (RequestedLanguage != 0) hash ^= RequestedLanguage.GetHashCode();
      if (FrequentUsageReminders != false) hash ^= FrequentUsageReminders.GetHashCode();
      if (InfrequentUsageReminders != false) hash ^= InfrequentUsageReminders.GetHashCode();
      if (TipsAndTricks != false) hash ^= TipsAndTricks.GetHashCode();
      if (RemotePayments != false) hash ^= RemotePayments.GetHashCode();
      if (UnpaidBillsReminders != false) hash ^= UnpaidBillsReminders.GetHashCode();
      if (EndOfMonthReportsReminders != false) hash ^= EndOfMonthReportsReminders.GetHashCode();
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
      // For field 1 as a varint (wire type 0) the tag is (1 << 3) | 0 = 8.
      if (RequestedLanguage != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(RequestedLanguage);
      }
      if (FrequentUsageReminders != false) {
        // The bool tags follow the same rule with wire type 0: field 2 gives 16, and so on up to
        // field 7, which gives 56. Each must match its case in InternalMergeFrom.
        output.WriteRawTag(16);
        output.WriteBool(FrequentUsageReminders);
      }
      if (InfrequentUsageReminders != false) {
        output.WriteRawTag(24);
        output.WriteBool(InfrequentUsageReminders);
      }
      if (TipsAndTricks != false) {
        output.WriteRawTag(32);
        output.WriteBool(TipsAndTricks);
      }
      if (RemotePayments != false) {
        output.WriteRawTag(40);
        output.WriteBool(RemotePayments);
      }
      if (UnpaidBillsReminders != false) {
        output.WriteRawTag(48);
        output.WriteBool(UnpaidBillsReminders);
      }
      if (EndOfMonthReportsReminders != false) {
        output.WriteRawTag(56);
        output.WriteBool(EndOfMonthReportsReminders);
      }
      // Unknown fields again go last, after all seven known fields.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (RequestedLanguage != 0) {
        // ComputeInt32Size sign-extends negative values. A value of 5 costs 1 + 1 = 2 bytes, but
        // -1 costs 1 + 10 = 11 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RequestedLanguage);
      }
      if (FrequentUsageReminders != false) {
        // A true bool is written as the single varint byte 1, so each set flag costs one tag byte
        // plus one value byte.
        size += 1 + 1;
      }
      if (InfrequentUsageReminders != false) {
        size += 1 + 1;
      }
      if (TipsAndTricks != false) {
        size += 1 + 1;
      }
      if (RemotePayments != false) {
        size += 1 + 1;
      }
      if (UnpaidBillsReminders != false) {
        size += 1 + 1;
      }
      if (EndOfMonthReportsReminders != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(NotificationSubscriptionGroupsClass other) {
      if (other == null) {
        return;
      }
      // Only a non-zero language or a true flag is copied. Merging a message whose flag is false
      // leaves a true flag here unchanged, so MergeFrom cannot switch a flag off; assign the
      // property directly to do that.
      if (other.RequestedLanguage != 0) {
        RequestedLanguage = other.RequestedLanguage;
      }
      if (other.FrequentUsageReminders != false) {
        FrequentUsageReminders = other.FrequentUsageReminders;
      }
      if (other.InfrequentUsageReminders != false) {
        InfrequentUsageReminders = other.InfrequentUsageReminders;
      }
      if (other.TipsAndTricks != false) {
        TipsAndTricks = other.TipsAndTricks;
      }
      if (other.RemotePayments != false) {
        RemotePayments = other.RemotePayments;
      }
      if (other.UnpaidBillsReminders != false) {
        UnpaidBillsReminders = other.UnpaidBillsReminders;
      }
      if (other.EndOfMonthReportsReminders != false) {
        EndOfMonthReportsReminders = other.EndOfMonthReportsReminders;
      }
      // As in the first message, unknown fields from both sides are combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // This is the stream entry point. Parsing fills the current instance rather than a fresh
      // one, so callers who want a clean result should use Parser or start from a new object.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // The loop reads until ReadTag reports the end of the input with 0.
      while ((tag = input.ReadTag()) != 0)
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      } else {
      switch(tag) {
          default:
            // Tags for field numbers 8 and above, or known numbers with another wire type, end up
            // here and are kept for rewriting.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // ReadInt32 reads a varint and keeps its low 32 bits, which reverses the sign
            // extension done on write for negative values.
            RequestedLanguage = input.ReadInt32();
            break;
          }
          case 16: {
            // ReadBool treats any non-zero varint as true, so input from another writer that
            // encodes true as 2 still reads as true.
            FrequentUsageReminders = input.ReadBool();
            break;
          }
          case 24: {
            InfrequentUsageReminders = input.ReadBool();
            break;
          }
          case 32: {
            TipsAndTricks = input.ReadBool();
            break;
          }
          case 40: {
            RemotePayments = input.ReadBool();
            break;
          }
          case 48: {
            UnpaidBillsReminders = input.ReadBool();
            break;
          }
          case 56: {
            EndOfMonthReportsReminders = input.ReadBool();
            break;
          }
        }
      }

    }
  }

  #endregion
}

#endregion Designer generated code
