/*
 * Defines two protobuf messages: a bill search request and its response. The request carries a
 * namespace id and a search name, two optional Timestamps used as a date range, and two optional
 * integers (Status, CheckoutMethod). The response carries an optional meta message and a list of
 * bill entries. In each class, InternalWriteTo, CalculateSize and InternalMergeFrom must agree on
 * tags and field presence, because the size is used to prefix nested messages. Equals, GetHashCode
 * and MergeFrom treat empty strings and null references as unset.
 */
#pragma warning disable 0414, 1591, 1573, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto {
  #region Messages
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class GetBillsByProductNameMessage : pb::IMessage<GetBillsByProductNameMessage>
      , pb::IBufferMessage
      {
    /// <summary>
    /// Each message this parser reads starts as a new empty instance from this factory and is then
    /// filled through InternalMergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<GetBillsByProductNameMessage> _parser = new pb::MessageParser<GetBillsByProductNameMessage>(() => new GetBillsByProductNameMessage());
    /// <summary>
    /// Stays null until an unrecognised tag is read. It is written back after the known fields, so
    /// unknown data survives a parse-and-write round trip.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<GetBillsByProductNameMessage> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 ties this class to the first message type in the reflection descriptor. Reordering
      // messages there would point Descriptor at the wrong type.
      get { return global::ValnoNor.Proto.BillExchangeReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetBillsByProductNameMessage() {
      OnConstruction();
    }

    /// <summary>
    /// Hook called by the constructor. With no implementation, the call compiles away.
    /// </summary>
    partial void OnConstruction();

    /// <summary>
    /// Strings are immutable and the nullable ints are value types, so plain assignment copies
    /// them. The Timestamps are cloned so that editing the copy's dates leaves the original
    /// unchanged.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetBillsByProductNameMessage(GetBillsByProductNameMessage other) : this() {
      namespaceId_ = other.namespaceId_;
      searchName_ = other.searchName_;
      minDate_ = other.minDate_ != null ? other.minDate_.Clone() : null;
      maxDate_ = other.maxDate_ != null ? other.maxDate_.Clone() : null;
      status_ = other.status_;
      checkoutMethod_ = other.checkoutMethod_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetBillsByProductNameMessage Clone() {
      return new GetBillsByProductNameMessage(this);
    }

    /// <summary>Field number for the "namespaceId" field.</summary>
    public const int NamespaceIdFieldNumber = 1;
    /// <summary>
    /// Starts as "" rather than null. An empty string counts as unset, so writing, sizing, hashing
    /// and merging all skip it.
    /// </summary>
    private string namespaceId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string NamespaceId {
      get { return namespaceId_; }
      set {
        // CheckNotNull throws on null, which keeps the non-null rule that the Length checks
        // elsewhere rely on. Assign "" to clear the field.
        namespaceId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "searchName" field.</summary>
    public const int SearchNameFieldNumber = 2;
    private string searchName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string SearchName {
      get { return searchName_; }
      set {
        searchName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "minDate" field.</summary>
    public const int MinDateFieldNumber = 3;
    /// <summary>
    /// Null means absent, and the setter accepts null. The write, size and hash paths test this
    /// backing field directly.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp minDate_;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp MinDate {
      get { return minDate_; }
      set {
        minDate_ = value;
      }
    }

    /// <summary>Field number for the "maxDate" field.</summary>
    public const int MaxDateFieldNumber = 4;
    private global::Google.Protobuf.WellKnownTypes.Timestamp maxDate_;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp MaxDate {
      get { return maxDate_; }
      set {
        maxDate_ = value;
      }
    }

    /// <summary>Field number for the "status" field.</summary>
    public const int StatusFieldNumber = 5;
    /// <summary>
    /// Encodes an int? as a wrapped-int sub-message under tag 42 (5 &lt;&lt; 3 | 2). Null means
    /// absent, but 0 counts as present and is still written.
    /// </summary>
    private static readonly pb::FieldCodec<int?> _single_status_codec = pb::FieldCodec.ForStructWrapper<int>(42);
    private int? status_;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int? Status {
      get { return status_; }
      set {
        status_ = value;
      }
    }

    /// <summary>Field number for the "checkoutMethod" field.</summary>
    public const int CheckoutMethodFieldNumber = 6;
    /// <summary>
    /// Uses the same wrapper encoding for field 6; its tag is 50 = 6 &lt;&lt; 3 | 2.
    /// </summary>
    private static readonly pb::FieldCodec<int?> _single_checkoutMethod_codec = pb::FieldCodec.ForStructWrapper<int>(50);
    private int? checkoutMethod_;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int? CheckoutMethod {
      get { return checkoutMethod_; }
      set {
        checkoutMethod_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as GetBillsByProductNameMessage);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(GetBillsByProductNameMessage other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (NamespaceId != other.NamespaceId) return false;
      if (SearchName != other.SearchName) return false;
      // object.Equals handles null on either side: two absent dates compare equal, and an absent
      // date never equals a present one.
      if (!object.Equals(MinDate, other.MinDate)) return false;
      if (!object.Equals(MaxDate, other.MaxDate)) return false;
      // This lifted int? comparison treats null and 0 as different, so an explicitly set zero is
      // not equal to an unset value.
      if (Status != other.Status) return false;
      if (CheckoutMethod != other.CheckoutMethod) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the fields that are set, following the same presence rules as
      // Equals, so equal messages hash equally.
      int hash = 1;
      if (NamespaceId.Length != 0) hash ^= NamespaceId.GetHashCode();
      if (SearchName.Length != 0) hash ^= SearchName.GetHashCode();
      if (minDate_ != null) hash ^= MinDate.GetHashCode();
      if (maxDate_ != null) hash ^= MaxDate.GetHashCode();
      if (status_ != null) hash ^= Status.GetHashCode();
      if (checkoutMethod_ != null) hash ^= CheckoutMethod.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage reaches InternalWriteTo below through the IBufferMessage interface.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag is field number << 3 | 2 (length-delimited), e.g. 10 for NamespaceId and 26 for
      // MinDate. These values must match the case labels in InternalMergeFrom.
      if (NamespaceId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(NamespaceId);
      }
      if (SearchName.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(SearchName);
      }
      if (minDate_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(MinDate);
      }
      if (maxDate_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(MaxDate);
      }
      if (status_ != null) {
        // The codec writes its own tag and the wrapped value. A present 0 is still emitted, unlike
        // an empty string field.
        _single_status_codec.WriteTagAndValue(ref output, Status);
      }
      if (checkoutMethod_ != null) {
        _single_checkoutMethod_codec.WriteTagAndValue(ref output, CheckoutMethod);
      }
      // Unknown fields come last, so they are re-emitted as they were read.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Must mirror InternalWriteTo field for field; a mismatch would give a wrong length prefix
      // when this message is nested inside another.
      int size = 0;
      if (NamespaceId.Length != 0) {
        // The 1 is the single-byte tag, since every tag here is below 128. ComputeStringSize adds
        // the length varint and the UTF-8 bytes, so "abc" costs 1 + 1 + 3 = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(NamespaceId);
      }
      if (SearchName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SearchName);
      }
      if (minDate_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MinDate);
      }
      if (maxDate_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MaxDate);
      }
      if (status_ != null) {
        size += _single_status_codec.CalculateSizeWithTag(Status);
      }
      if (checkoutMethod_ != null) {
        size += _single_checkoutMethod_codec.CalculateSizeWithTag(CheckoutMethod);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(GetBillsByProductNameMessage other) {
      if (other == null) {
        return;
      }
      // Only a non-empty source string overwrites, so merging in an empty SearchName keeps this
      // message's value.
      if (other.NamespaceId.Length != 0) {
        NamespaceId = other.NamespaceId;
      }
      if (other.SearchName.Length != 0) {
        SearchName = other.SearchName;
      }
      if (other.minDate_ != null) {
        // When this side has no date, an empty one is created first. Either way the source date is
        // merged in field by field rather than replacing the reference.
        if (minDate_ == null) {
          MinDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        MinDate.MergeFrom(other.MinDate);
      }
      if (other.maxDate_ != null) {
        if (maxDate_ == null) {
          MaxDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        MaxDate.MergeFrom(other.MaxDate);
      }
      if (other.status_ != null) {
        // A set source value overwrites only when this side is unset or the source is non-zero.
        // With Status 7 here and 0 in other, 7 is kept; with null here and 0 in other, the result
        // is 0.
        if (status_ == null || other.Status != 0) {
          Status = other.Status;
        }
      }
      if (other.checkoutMethod_ != null) {
        if (checkoutMethod_ == null || other.CheckoutMethod != 0) {
          CheckoutMethod = other.CheckoutMethod;
        }
      }
      // Returns the combined unknown-field set, which may be a different instance, so the result
      // is reassigned.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Reads tags until ReadTag returns 0, which happens at the end of the input or at the length
      // limit of this nested message.
      while ((tag = input.ReadTag()) != 0) {
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
          default:
            // Unrecognised tags, including a known field number sent with a different wire type,
            // are kept here rather than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A repeated occurrence of a string field replaces the earlier one, so the last value
            // on the wire wins.
            NamespaceId = input.ReadString();
            break;
          }
          case 18: {
            SearchName = input.ReadString();
            break;
          }
          case 26: {
            // Reusing the existing Timestamp makes a second occurrence of field 3 merge into the
            // first, which matches MergeFrom.
            if (minDate_ == null) {
              MinDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(MinDate);
            break;
          }
          case 34: {
            if (maxDate_ == null) {
              MaxDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(MaxDate);
            break;
          }
          case 42: {
            int? value = _single_status_codec.Read(ref input);
            // Uses the same rule as MergeFrom: a decoded 0 does not overwrite a value set by an
            // earlier occurrence of the field.
            if (status_ == null || value != 0) {
              Status = value;
            }
            break;
          }
          case 50: {
            int? value = _single_checkoutMethod_codec.Read(ref input);
            if (checkoutMethod_ == null || value != 0) {
              CheckoutMethod = value;
            }
            break;
          }
        }
      }
    }
  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class GetBillsByProductNameResponse : pb::IMessage<GetBillsByProductNameResponse>
      , pb::IBufferMessage
      {
    private static readonly pb::MessageParser<GetBillsByProductNameResponse> _parser = new pb::MessageParser<GetBillsByProductNameResponse>(() => new GetBillsByProductNameResponse());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<GetBillsByProductNameResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 is the second message type in the reflection descriptor.
      get { return global::ValnoNor.Proto.BillExchangeReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetBillsByProductNameResponse() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetBillsByProductNameResponse(GetBillsByProductNameResponse other) : this() {
      // Meta is cloned only when present. Bills is copied through RepeatedField.Clone, so the copy
      // gets its own list and adding or removing bills there does not touch the original.
      meta_ = other.meta_ != null ? other.meta_.Clone() : null;
      bills_ = other.bills_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetBillsByProductNameResponse Clone() {
      return new GetBillsByProductNameResponse(this);
    }

    /// <summary>Field number for the "meta" field.</summary>
    public const int MetaFieldNumber = 1;
    /// <summary>
    /// Null means absent. When present, it is written under tag 10 (1 &lt;&lt; 3 | 2).
    /// </summary>
    private global::ValnoNor.Proto.CtResponseMeta meta_;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::ValnoNor.Proto.CtResponseMeta Meta {
      get { return meta_; }
      set {
        meta_ = value;
      }
    }

    /// <summary>Field number for the "bills" field.</summary>
    public const int BillsFieldNumber = 2;
    /// <summary>
    /// Writes each bill as its own sub-message under tag 18 (2 &lt;&lt; 3 | 2), and reads each one
    /// back with the bill class's parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::ValnoNor.Proto.CustomerBillLiteClass> _repeated_bills_codec
        = pb::FieldCodec.ForMessage(18, global::ValnoNor.Proto.CustomerBillLiteClass.Parser);
    /// <summary>
    /// Readonly and never null: Bills has no setter, so callers change the contents in place. An
    /// empty list contributes nothing to the output or the size.
    /// </summary>
    private readonly pbc::RepeatedField<global::ValnoNor.Proto.CustomerBillLiteClass> bills_ = new pbc::RepeatedField<global::ValnoNor.Proto.CustomerBillLiteClass>();
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::ValnoNor.Proto.CustomerBillLiteClass> Bills {
      get { return bills_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as GetBillsByProductNameResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(GetBillsByProductNameResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(Meta, other.Meta)) return false;
      // RepeatedField equality compares the count and the elements in order, so the same bills in
      // a different order are not equal.
      if(!bills_.Equals(other.bills_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (meta_ != null) hash ^= Meta.GetHashCode();
      // The list is always XORed in, even when empty, because it is never null.
      hash ^= bills_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (meta_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Meta);
      }
      // Emits one tag-18 record per bill, and nothing for an empty list.
      bills_.WriteTo(ref output, _repeated_bills_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (meta_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Meta);
      }
      // Counts one tag byte plus a length prefix and body per element, using the same codec as the
      // write.
      size += bills_.CalculateSize(_repeated_bills_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(GetBillsByProductNameResponse other) {
      if (other == null) {
        return;
      }
      if (other.meta_ != null) {
        if (meta_ == null) {
          Meta = new global::ValnoNor.Proto.CtResponseMeta();
        }
        Meta.MergeFrom(other.Meta);
      }
      // Bills are appended, not replaced: merging a source with 2 bills into a message with 3
      // leaves 5.
      bills_.Add(other.bills_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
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
            // When this side has no Meta, an empty one is created first. A repeated field 1 then
            // merges into that same instance instead of replacing it.
            if (meta_ == null) {
              Meta = new global::ValnoNor.Proto.CtResponseMeta();
            }
            input.ReadMessage(Meta);
            break;
          }
          case 18: {
            // Each tag-18 record adds one bill, so bills accumulate across occurrences on the wire
            // and across repeated parses into the same instance.
            bills_.AddEntriesFrom(ref input, _repeated_bills_codec);
            break;
          }
        }
      }
    }
  }

  #endregion
}
#endregion Designer generated code
