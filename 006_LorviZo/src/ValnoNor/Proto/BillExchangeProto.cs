/*
 * Defines three protocol buffer message types for exchanging bills. GetBillsMessage is a bill
 * query with an optional date range, optional search text and checkout method, a status and a
 * namespace. GetBillsResponseShard pairs response metadata with one lite bill, and
 * CreateBillMessage carries one full bill object. Each type runs the same cycle: a static parser
 * makes empty instances, InternalMergeFrom reads tagged fields from the wire, and InternalWriteTo
 * writes only the fields that are set. CalculateSize has to predict exactly the bytes that
 * InternalWriteTo emits. Tags that a type does not recognise are kept in _unknownFields, so they
 * survive a read-then-write round trip.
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
  /// Bill query. MinDate, MaxDate, SearchTerms and CheckoutMethod use null to mean "not set", so an
  /// explicit empty string or zero can still be sent for the last two. Status and NamespaceId count
  /// 0 and "" as unset and never put them on the wire.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class GetBillsMessage : pb::IMessage<GetBillsMessage>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared by every parse of this type; its factory hands each parse a fresh empty instance to
    /// merge into.
    /// </summary>
    private static readonly pb::MessageParser<GetBillsMessage> _parser = new pb::MessageParser<GetBillsMessage>(() => new GetBillsMessage());
    /// <summary>
    /// Stays null until an unrecognised tag is read; every method that touches it checks for null
    /// first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<GetBillsMessage> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The index must match this message's position in the BillExchangeReflection file
      // descriptor. Otherwise descriptor-driven code, such as the JSON formatting behind ToString,
      // would describe the wrong message type.
      get { return global::ValnoNor.Proto.BillExchangeReflection.Descriptor.MessageTypes[28]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetBillsMessage() {
    }

    /// <summary>
    /// Makes a deep copy. The Timestamp submessages are cloned so the copy and the source never
    /// share them. Strings are immutable and int? is a value type, so both are assigned directly.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetBillsMessage(GetBillsMessage other) : this() {
      minDate_ = other.minDate_ != null ? other.minDate_.Clone() : null;
      maxDate_ = other.maxDate_ != null ? other.maxDate_.Clone() : null;
      searchTerms_ = other.searchTerms_;
      status_ = other.status_;
      namespaceId_ = other.namespaceId_;
      checkoutMethod_ = other.checkoutMethod_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetBillsMessage Clone() {
      return new GetBillsMessage(this);
    }

    /// <summary>Field number for the "min_date" field.</summary>
    public const int MinDateFieldNumber = 1;
    /// <summary>
    /// Null means the field is absent and nothing is written. When present it goes out under tag
    /// 10, which is field 1 shifted left three bits with wire type 2 (length-delimited):
    /// (1&lt;&lt;3)|2 = 10.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp minDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp MinDate {
      get { return minDate_; }
      set {
        minDate_ = value;
      }
    }

    /// <summary>Field number for the "max_date" field.</summary>
    public const int MaxDateFieldNumber = 2;
    private global::Google.Protobuf.WellKnownTypes.Timestamp maxDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp MaxDate {
      get { return maxDate_; }
      set {
        maxDate_ = value;
      }
    }

    /// <summary>Field number for the "search_terms" field.</summary>
    public const int SearchTermsFieldNumber = 3;
    /// <summary>
    /// The wrapper codec writes the string inside a nested StringValue message under tag 26 =
    /// (3&lt;&lt;3)|2. This is what lets a reader tell "not sent" (null) apart from an explicit
    /// empty string.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_searchTerms_codec = pb::FieldCodec.ForClassWrapper<string>(26);
    /// <summary>
    /// Null means unset; "" is a distinct value that is present and written.
    /// </summary>
    private string searchTerms_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string SearchTerms {
      get { return searchTerms_; }
      set {
        searchTerms_ = value;
      }
    }

    /// <summary>Field number for the "status" field.</summary>
    public const int StatusFieldNumber = 4;
    /// <summary>
    /// Plain int32 where 0 counts as unset and is never written. On the wire it uses tag 32 =
    /// (4&lt;&lt;3)|0, a varint.
    /// </summary>
    private int status_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int Status {
      get { return status_; }
      set {
        status_ = value;
      }
    }

    /// <summary>Field number for the "namespace_id" field.</summary>
    public const int NamespaceIdFieldNumber = 5;
    /// <summary>
    /// Starts as "" and can never become null, because the setter rejects null with an
    /// ArgumentNullException. It is written under tag 42 = (5&lt;&lt;3)|2 only when non-empty.
    /// </summary>
    private string namespaceId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string NamespaceId {
      get { return namespaceId_; }
      set {
        namespaceId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "checkout_method" field.</summary>
    public const int CheckoutMethodFieldNumber = 6;
    /// <summary>
    /// Encodes the value as an Int32Value wrapper under tag 50 = (6&lt;&lt;3)|2. Null therefore
    /// means absent, while an explicit 0 is still sent and read back as 0.
    /// </summary>
    private static readonly pb::FieldCodec<int?> _single_checkoutMethod_codec = pb::FieldCodec.ForStructWrapper<int>(50);
    private int? checkoutMethod_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int? CheckoutMethod {
      get { return checkoutMethod_; }
      set {
        checkoutMethod_ = value;
      }
    }

    /// <summary>
    /// A non-GetBillsMessage argument becomes null through the as cast, so the typed overload
    /// returns false.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as GetBillsMessage);
    }

    /// <summary>
    /// Compares every field, including unknown fields. The nullable comparison treats null and 0 as
    /// different, so an unset CheckoutMethod never equals an explicit 0. Timestamps are compared by
    /// value through their own Equals.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(GetBillsMessage other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(MinDate, other.MinDate)) return false;
      if (!object.Equals(MaxDate, other.MaxDate)) return false;
      if (SearchTerms != other.SearchTerms) return false;
      if (Status != other.Status) return false;
      if (NamespaceId != other.NamespaceId) return false;
      if (CheckoutMethod != other.CheckoutMethod) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Starts at 1 and XORs in the hash of each set field, skipping unset ones so that equal
    /// messages hash alike. A message with every field unset and no unknown fields hashes to 1.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (minDate_ != null) hash ^= MinDate.GetHashCode();
      if (maxDate_ != null) hash ^= MaxDate.GetHashCode();
      if (searchTerms_ != null) hash ^= SearchTerms.GetHashCode();
      if (Status != 0) hash ^= Status.GetHashCode();
      if (NamespaceId.Length != 0) hash ^= NamespaceId.GetHashCode();
      if (checkoutMethod_ != null) hash ^= CheckoutMethod.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Produces a JSON-style diagnostic text of the set fields; this is also what the debugger
    /// display shows.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Routes into InternalWriteTo through the buffer-based writer.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    /// <summary>
    /// Writes the fields in ascending field-number order, each tag immediately before its payload.
    /// Any change here needs the matching change in CalculateSize, or the sizes used for length
    /// prefixes will be wrong.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (minDate_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(MinDate);
      }
      if (maxDate_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(MaxDate);
      }
      // The codec writes its own tag, length and inner wrapper message, so no raw tag is written
      // before it.
      if (searchTerms_ != null) {
        _single_searchTerms_codec.WriteTagAndValue(ref output, SearchTerms);
      }
      // A zero Status is omitted; a reader that finds no field 4 sees 0 anyway, so the value still
      // round-trips.
      if (Status != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Status);
      }
      if (NamespaceId.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(NamespaceId);
      }
      if (checkoutMethod_ != null) {
        _single_checkoutMethod_codec.WriteTagAndValue(ref output, CheckoutMethod);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Each "1 +" counts a one-byte tag, which holds because every tag in this message is below 128
    /// and fits a single varint byte. For example, Status 5 adds 1 + 1 = 2 bytes. Status -1 adds 1
    /// + 10 = 11, because negative int32 values are sign-extended to a ten-byte varint.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (minDate_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MinDate);
      }
      if (maxDate_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MaxDate);
      }
      if (searchTerms_ != null) {
        size += _single_searchTerms_codec.CalculateSizeWithTag(SearchTerms);
      }
      if (Status != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Status);
      }
      if (NamespaceId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(NamespaceId);
      }
      if (checkoutMethod_ != null) {
        size += _single_checkoutMethod_codec.CalculateSizeWithTag(CheckoutMethod);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Fields set in other overwrite or extend this instance, and unset fields in other leave this
    /// one untouched. A null other is a no-op.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(GetBillsMessage other) {
      if (other == null) {
        return;
      }
      // Merges into an existing Timestamp instead of replacing it, and allocates a new one first
      // rather than holding other's reference.
      if (other.minDate_ != null) {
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
      if (other.searchTerms_ != null) {
        // Takes other's string if ours is unset or if other's is non-empty. So if ours is "abc"
        // and other's is "", "abc" stays, but if ours is null the "" is taken and the field
        // becomes present.
        if (searchTerms_ == null || other.SearchTerms != "") {
          SearchTerms = other.SearchTerms;
        }
      }
      // Only a non-zero Status overwrites, so merging can never reset Status back to 0.
      if (other.Status != 0) {
        Status = other.Status;
      }
      if (other.NamespaceId.Length != 0) {
        NamespaceId = other.NamespaceId;
      }
      if (other.checkoutMethod_ != null) {
        // Same rule as the search terms. An explicit 0 from other only fills an unset value and
        // never overwrites an existing non-zero one.
        if (checkoutMethod_ == null || other.CheckoutMethod != 0) {
          CheckoutMethod = other.CheckoutMethod;
        }
      }
      // Combines other's unknown fields with ours so neither set is lost.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Reads until the input ends and merges into the current values rather than clearing them
    /// first, so call it on a fresh instance to get a pure parse.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // A tag of 0 means the input, or the current length limit, is exhausted and the loop ends.
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag hold the wire type, and 4 marks the end of a group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          // Catches any tag this message does not know, including a known field number that
          // arrives with an unexpected wire type. For example, field 4 sent length-delimited
          // arrives as (4<<3)|2 = 34 and is stored as an unknown field.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Reuses an existing Timestamp so that repeated occurrences of field 1 merge into one
            // value instead of the last one replacing it.
            if (minDate_ == null) {
              MinDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(MinDate);
            break;
          }
          case 18: {
            if (maxDate_ == null) {
              MaxDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(MaxDate);
            break;
          }
          case 26: {
            string value = _single_searchTerms_codec.Read(ref input);
            // Mirrors MergeFrom: a read "" only takes effect when no value is present yet.
            if (searchTerms_ == null || value != "") {
              SearchTerms = value;
            }
            break;
          }
          case 32: {
            // Scalars follow last-one-wins, so a later field 4 replaces an earlier one, zero
            // included.
            Status = input.ReadInt32();
            break;
          }
          case 42: {
            // The value read is never null, so the setter's null check always passes here.
            NamespaceId = input.ReadString();
            break;
          }
          case 50: {
            int? value = _single_checkoutMethod_codec.Read(ref input);
            // An explicit 0 read from the wire sets the field only if it was unset, matching the
            // merge rule for this field.
            if (checkoutMethod_ == null || value != 0) {
              CheckoutMethod = value;
            }
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Pairs a CtResponseMeta with one CustomerBillLiteClass. Both are optional submessages, and null
  /// means absent.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class GetBillsResponseShard : pb::IMessage<GetBillsResponseShard>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<GetBillsResponseShard> _parser = new pb::MessageParser<GetBillsResponseShard>(() => new GetBillsResponseShard());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<GetBillsResponseShard> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Must stay aligned with this message's position in the file descriptor, one past
      // GetBillsMessage.
      get { return global::ValnoNor.Proto.BillExchangeReflection.Descriptor.MessageTypes[29]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetBillsResponseShard() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetBillsResponseShard(GetBillsResponseShard other) : this() {
      // Deep-copies both submessages through their Clone, so the copy can be changed without
      // affecting the source.
      meta_ = other.meta_ != null ? other.meta_.Clone() : null;
      billLite_ = other.billLite_ != null ? other.billLite_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetBillsResponseShard Clone() {
      return new GetBillsResponseShard(this);
    }

    /// <summary>Field number for the "meta" field.</summary>
    public const int MetaFieldNumber = 1;
    private global::ValnoNor.Proto.CtResponseMeta meta_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::ValnoNor.Proto.CtResponseMeta Meta {
      get { return meta_; }
      set {
        meta_ = value;
      }
    }

    /// <summary>Field number for the "bill_lite" field.</summary>
    public const int BillLiteFieldNumber = 2;
    private global::ValnoNor.Proto.CustomerBillLiteClass billLite_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::ValnoNor.Proto.CustomerBillLiteClass BillLite {
      get { return billLite_; }
      set {
        billLite_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as GetBillsResponseShard);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(GetBillsResponseShard other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Submessages are compared by value, and a null one only equals another null.
      if (!object.Equals(Meta, other.Meta)) return false;
      if (!object.Equals(BillLite, other.BillLite)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (meta_ != null) hash ^= Meta.GetHashCode();
      if (billLite_ != null) hash ^= BillLite.GetHashCode();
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
      // Meta goes out as field 1 under tag 10 and BillLite as field 2 under tag 18 = (2<<3)|2,
      // each followed by a length prefix and its body.
      if (meta_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Meta);
      }
      if (billLite_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(BillLite);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// For each submessage: one tag byte plus the length prefix and body size reported by
    /// ComputeMessageSize.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (meta_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Meta);
      }
      if (billLite_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BillLite);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(GetBillsResponseShard other) {
      if (other == null) {
        return;
      }
      // Allocates an empty submessage before merging when ours is null, instead of storing other's
      // reference directly.
      if (other.meta_ != null) {
        if (meta_ == null) {
          Meta = new global::ValnoNor.Proto.CtResponseMeta();
        }
        Meta.MergeFrom(other.Meta);
      }
      if (other.billLite_ != null) {
        if (billLite_ == null) {
          BillLite = new global::ValnoNor.Proto.CustomerBillLiteClass();
        }
        BillLite.MergeFrom(other.BillLite);
      }
      // Keeps unknown fields from both sides.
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
      // Stops at an end-group tag, identified by wire type 4 in the low three bits.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          // Anything other than tags 10 and 18 is preserved as an unknown field rather than
          // dropped.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Repeated occurrences of field 1 merge into the same Meta instance.
            if (meta_ == null) {
              Meta = new global::ValnoNor.Proto.CtResponseMeta();
            }
            input.ReadMessage(Meta);
            break;
          }
          case 18: {
            // As with Meta, a second field 2 merges into the existing lite bill instead of
            // replacing it.
            if (billLite_ == null) {
              BillLite = new global::ValnoNor.Proto.CustomerBillLiteClass();
            }
            input.ReadMessage(BillLite);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Carries a single optional CustomerBillClass; when it is null the message serialises to zero
  /// bytes, apart from any unknown fields.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class CreateBillMessage : pb::IMessage<CreateBillMessage>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<CreateBillMessage> _parser = new pb::MessageParser<CreateBillMessage>(() => new CreateBillMessage());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<CreateBillMessage> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Must stay aligned with this message's position in the file descriptor.
      get { return global::ValnoNor.Proto.BillExchangeReflection.Descriptor.MessageTypes[30]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CreateBillMessage() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CreateBillMessage(CreateBillMessage other) : this() {
      // Clones the bill so the new message owns its own copy.
      billObject_ = other.billObject_ != null ? other.billObject_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CreateBillMessage Clone() {
      return new CreateBillMessage(this);
    }

    /// <summary>Field number for the "billObject" field.</summary>
    public const int BillObjectFieldNumber = 1;
    private global::ValnoNor.Proto.CustomerBillClass billObject_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::ValnoNor.Proto.CustomerBillClass BillObject {
      get { return billObject_; }
      set {
        billObject_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as CreateBillMessage);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(CreateBillMessage other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Equality depends on the bill's own value comparison and on the unknown fields.
      if (!object.Equals(BillObject, other.BillObject)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // With no bill and no unknown fields the hash stays 1.
      if (billObject_ != null) hash ^= BillObject.GetHashCode();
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
      // Writes the bill as field 1, tag 10, with a length prefix before its bytes.
      if (billObject_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(BillObject);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // One tag byte plus the bill's length-prefixed size, mirroring InternalWriteTo.
      if (billObject_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BillObject);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(CreateBillMessage other) {
      if (other == null) {
        return;
      }
      // Merges into our bill, creating an empty one first when needed, so fields set in both take
      // other's set values.
      if (other.billObject_ != null) {
        if (billObject_ == null) {
          BillObject = new global::ValnoNor.Proto.CustomerBillClass();
        }
        BillObject.MergeFrom(other.BillObject);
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
      // Loops until a zero tag or an end-group tag ends the message.
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Every tag except 10 is kept as an unknown field so it is written back out unchanged.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Several field 1 occurrences in one input merge into a single bill object.
            if (billObject_ == null) {
              BillObject = new global::ValnoNor.Proto.CustomerBillClass();
            }
            input.ReadMessage(BillObject);
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
