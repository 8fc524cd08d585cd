/*
 * Defines three protobuf messages: a query with a namespace id and an optional Timestamp range, a
 * response with an optional CtResponseMeta and a list of MeteredSessionClass entries, and an
 * update with a plan id, optional UpdateSessionData and an optional wrapped boolean delete flag.
 * Each class follows one cycle: the static Parser builds an empty instance and fills it through
 * InternalMergeFrom, WriteTo reaches InternalWriteTo, and CalculateSize has to predict exactly the
 * bytes InternalWriteTo emits. Fields at their default (empty string, null message, null flag,
 * empty list) are skipped on write, and unrecognized tags are kept in _unknownFields so they are
 * written back out. Equality, hashing, cloning, merging, writing and parsing each walk the same
 * fields, so a new field must be added to all of them.
 */
namespace ValnoNor.Proto;

/// <summary>
/// The debugger shows the JSON text from ToString instead of the type name.
/// </summary>
[System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class GetMeteredSessionsMessage : Google.Protobuf.IMessage<GetMeteredSessionsMessage>
    , Google.Protobuf.IMessage
    , System.IEquatable<GetMeteredSessionsMessage>
    , Google.Protobuf.IDeepCloneable<GetMeteredSessionsMessage>
    , Google.Protobuf.IBufferMessage
{
    /// <summary>
    /// The shared parser's factory hands out a fresh empty message for each parse, which is then
    /// filled through InternalMergeFrom.
    /// </summary>
    private static readonly Google.Protobuf.MessageParser<GetMeteredSessionsMessage> _parser
        = new Google.Protobuf.MessageParser<GetMeteredSessionsMessage>(() => new GetMeteredSessionsMessage());
    /// <summary>
    /// Holds fields read from the wire whose tag this class does not handle. It stays null until
    /// one appears and is written after the known fields, so unrecognized data survives a read,
    /// modify and write round trip.
    /// </summary>
    private Google.Protobuf.UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static Google.Protobuf.MessageParser<GetMeteredSessionsMessage> Parser
    {
        get
        {
            return _parser;
        }
    }

    /// <summary>
    /// Returns the entry at index 6 of the message types listed by
    /// MeteredSessionsExchangeReflection. Reflection-based features such as JsonFormatter read this
    /// message's fields through it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static Google.Protobuf.Reflection.MessageDescriptor Descriptor
    {
        get
        {
            return MeteredSessionsExchangeReflection.Descriptor.MessageTypes[6];
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor
    {
        get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetMeteredSessionsMessage()
    {
    }

    /// <summary>
    /// This constructor backs Clone. The string is shared because strings are immutable, and each
    /// Timestamp is cloned so edits to the copy do not touch the original. A null Timestamp stays
    /// null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetMeteredSessionsMessage(GetMeteredSessionsMessage other) : this()
    {
        namespaceId_ = other.namespaceId_;
        minDate_ = other.minDate_ != null ? other.minDate_.Clone() : null;
        maxDate_ = other.maxDate_ != null ? other.maxDate_.Clone() : null;
        _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetMeteredSessionsMessage Clone()
    {
        return new GetMeteredSessionsMessage(this);
    }

    /// <summary>Field number for the "namespace_id" field.</summary>
    public const int NamespaceIdFieldNumber = 1;
    /// <summary>
    /// Defaults to the empty string, not null, and the setter rejects null. Other code can
    /// therefore read NamespaceId.Length without a null check. An empty value counts as unset and
    /// is never written.
    /// </summary>
    private string namespaceId_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string NamespaceId
    {
        get
        {
            return namespaceId_;
        }
        set
        {
            // CheckNotNull throws ArgumentNullException for null; any other value is stored as
            // given.
            namespaceId_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
        }
    }

    /// <summary>Field number for the "min_date" field.</summary>
    public const int MinDateFieldNumber = 2;
    /// <summary>
    /// Null means the field is absent. Unlike NamespaceId, the setter accepts null, which clears
    /// the field so it is left out of the encoding.
    /// </summary>
    private Google.Protobuf.WellKnownTypes.Timestamp minDate_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Google.Protobuf.WellKnownTypes.Timestamp MinDate
    {
        get
        {
            return minDate_;
        }
        set
        {
            minDate_ = value;
        }
    }

    /// <summary>Field number for the "max_date" field.</summary>
    public const int MaxDateFieldNumber = 3;
    /// <summary>
    /// Same rules as MinDate: null is absent and is not written.
    /// </summary>
    private Google.Protobuf.WellKnownTypes.Timestamp maxDate_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Google.Protobuf.WellKnownTypes.Timestamp MaxDate
    {
        get
        {
            return maxDate_;
        }
        set
        {
            maxDate_ = value;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as GetMeteredSessionsMessage);
    }

    /// <summary>
    /// Compares field by field after the reference checks. NamespaceId is compared as an ordinal
    /// string, and object.Equals on each Timestamp is true when both are null, otherwise it
    /// compares contents. Unknown fields count too, so messages that differ only in unrecognized
    /// data are not equal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(GetMeteredSessionsMessage other)
    {
        if (ReferenceEquals(other, null))
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        if (NamespaceId != other.NamespaceId) return false;
        if (!object.Equals(MinDate, other.MinDate)) return false;
        if (!object.Equals(MaxDate, other.MaxDate)) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        // Starts at 1 and XORs in each set field's hash. Defaults are skipped, so an empty
        // NamespaceId or a null Timestamp hashes like an untouched message, which keeps hashing in
        // step with Equals.
        int hash = 1;
        if (NamespaceId.Length != 0) hash ^= NamespaceId.GetHashCode();
        if (minDate_ != null) hash ^= MinDate.GetHashCode();
        if (maxDate_ != null) hash ^= MaxDate.GetHashCode();
        if (_unknownFields != null)
        {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString()
    {
        // Renders the message as JSON for diagnostics; this is also what the debugger display
        // shows.
        return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(Google.Protobuf.CodedOutputStream output)
    {
        // Hands this message to the stream, which calls back into InternalWriteTo below.
        output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output)
    {
      // Fields go out in ascending field number. Tag 10 is field 1 with wire type 2 (1 << 3 | 2 =
      // 10), which is length-delimited, so the string's byte length precedes its UTF-8 bytes.
      if (NamespaceId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(NamespaceId);
      }
      if (minDate_ != null) {
        // Tag 18 is field 2, length-delimited (2 << 3 | 2 = 18). WriteMessage prefixes the
        // Timestamp's own encoded size.
        output.WriteRawTag(18);
        output.WriteMessage(MinDate);
      }
      if (maxDate_ != null) {
        // Tag 26 is field 3, length-delimited (3 << 3 | 2 = 26).
        output.WriteRawTag(26);
        output.WriteMessage(MaxDate);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        // Has to count exactly the bytes InternalWriteTo produces. Each 1 is the one-byte tag,
        // since field numbers 1 to 15 fit in one tag byte, and the Compute helpers add the length
        // prefix plus the content. For example, a NamespaceId of "abc" adds 1 + 1 + 3 = 5 bytes.
        int size = 0;
        if (NamespaceId.Length != 0) {
          size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(NamespaceId);
        }
        if (minDate_ != null) {
          size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(MinDate);
        }
        if (maxDate_ != null) {
          size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(MaxDate);
        }
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(GetMeteredSessionsMessage other)
    {
        // A null source is a no-op, not an error.
        if (other == null) {
          return;
        }
        // A non-empty source string replaces this one, while an empty source leaves the current
        // value. Merging therefore never clears NamespaceId.
        if (other.NamespaceId.Length != 0) {
          NamespaceId = other.NamespaceId;
        }
        // The source Timestamp is merged into this one field by field rather than assigned. A
        // target is created first when absent, so this message never holds the source's own
        // Timestamp object.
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
        // Unknown fields from both sides are combined. The helper returns the set to keep, which
        // may be new when this side had none.
        _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(Google.Protobuf.CodedInputStream input)
    {
      // Reading into an existing message merges into it: fields already set stay unless the input
      // overrides them. The stream calls back into InternalMergeFrom.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input)
    {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length-limited message, which
      // ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        // The low three bits of a tag are the wire type, e.g. 18 & 7 = 2; the value 4 marks the
        // end of a group.
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
          default:
            // Any tag not matched below goes into _unknownFields rather than being rejected. This
            // includes a known field number sent with a different wire type, such as tag 8 for
            // field 1.
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once, each occurrence overwrites the last, so the final
            // one on the wire wins.
            NamespaceId = input.ReadString();
            break;
          }
          case 18: {
            // A repeated field 2 merges into the Timestamp already read instead of replacing it,
            // matching MergeFrom.
            if (minDate_ == null) {
              MinDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(MinDate);
            break;
          }
          case 26: {
            if (maxDate_ == null) {
              MaxDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(MaxDate);
            break;
          }
        }
      }
    }
}

[System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class GetMeteredSessionsResponse : Google.Protobuf.IMessage<GetMeteredSessionsResponse>
    , Google.Protobuf.IMessage
    , System.IEquatable<GetMeteredSessionsResponse>
    , Google.Protobuf.IDeepCloneable<GetMeteredSessionsResponse>
    , Google.Protobuf.IBufferMessage
{
    private static readonly Google.Protobuf.MessageParser<GetMeteredSessionsResponse> _parser
        = new Google.Protobuf.MessageParser<GetMeteredSessionsResponse>(() => new GetMeteredSessionsResponse());
    private Google.Protobuf.UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static Google.Protobuf.MessageParser<GetMeteredSessionsResponse> Parser
    {
        get
        {
            return _parser;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static Google.Protobuf.Reflection.MessageDescriptor Descriptor
    {
        get
        {
            // Index 7 in the same descriptor list; reflection and JSON formatting use it for this
            // message.
            return MeteredSessionsExchangeReflection.Descriptor.MessageTypes[7];
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor
    {
        get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetMeteredSessionsResponse()
    {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetMeteredSessionsResponse(GetMeteredSessionsResponse other) : this()
    {
        // Meta is cloned when present. The sessions go through RepeatedField.Clone into a new
        // list, so adding or removing entries on the copy leaves the original list as it was.
        meta_ = other.meta_ != null ? other.meta_.Clone() : null;
        sessions_ = other.sessions_.Clone();
        _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetMeteredSessionsResponse Clone()
    {
        return new GetMeteredSessionsResponse(this);
    }

    /// <summary>Field number for the "meta" field.</summary>
    public const int MetaFieldNumber = 1;
    /// <summary>
    /// Null means no meta; the setter accepts null, and a null meta is not written.
    /// </summary>
    private CtResponseMeta meta_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CtResponseMeta Meta
    {
        get
        {
            return meta_;
        }
        set
        {
            meta_ = value;
        }
    }

    /// <summary>Field number for the "sessions" field.</summary>
    public const int SessionsFieldNumber = 2;
    /// <summary>
    /// Ties the session entries to tag 18 (field 2, length-delimited) and parses each one with
    /// MeteredSessionClass.Parser. Writing, sizing and reading the list all use this codec, so they
    /// agree on the tag.
    /// </summary>
    private static readonly Google.Protobuf.FieldCodec<MeteredSessionClass> _repeated_sessions_codec
        = Google.Protobuf.FieldCodec.ForMessage(18, MeteredSessionClass.Parser);
    /// <summary>
    /// Created once and never replaced. Sessions has no setter, so callers add, remove or clear
    /// entries in place, and an empty list writes nothing.
    /// </summary>
    private readonly Google.Protobuf.Collections.RepeatedField<MeteredSessionClass> sessions_ = [];

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Google.Protobuf.Collections.RepeatedField<MeteredSessionClass> Sessions
    {
        get
        {
            return sessions_;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as GetMeteredSessionsResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(GetMeteredSessionsResponse other)
    {
        if (ReferenceEquals(other, null))
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        if (!object.Equals(Meta, other.Meta)) return false;
        // RepeatedField equality compares the count and each element in order, so the same
        // sessions in a different order make two responses unequal.
        if(!sessions_.Equals(other.sessions_)) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (meta_ != null) hash ^= Meta.GetHashCode();
        // The list's hash is mixed in even when empty, just as Equals always compares the list.
        hash ^= sessions_.GetHashCode();
        if (_unknownFields != null)
        {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString()
    {
        return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(Google.Protobuf.CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output)
    {
      // Meta goes out first under tag 10 (field 1, length-delimited), ahead of the sessions.
      if (meta_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Meta);
      }
      // Writes each entry as its own tag-18 record with a length prefix, in list order.
      sessions_.WriteTo(ref output, _repeated_sessions_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        if (meta_ != null) {
          size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(Meta);
        }
        // The list's size covers a tag byte, a length prefix and the body for every entry.
        size += sessions_.CalculateSize(_repeated_sessions_codec);
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(GetMeteredSessionsResponse other)
    {
        if (other == null) {
          return;
        }
        if (other.meta_ != null) {
          // Meta merges into an existing or newly created instance, so the source's object is
          // never shared.
          if (meta_ == null) {
            Meta = new CtResponseMeta();
          }
          Meta.MergeFrom(other.Meta);
        }
        // Repeated fields merge by appending the source's sessions after the current ones. For
        // example, 2 entries merged with 3 give 5, with the same instances shared between both
        // lists.
        sessions_.Add(other.sessions_);
        _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(Google.Protobuf.CodedInputStream input)
    {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input)
    {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
          default:
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            if (meta_ == null) {
              Meta = new CtResponseMeta();
            }
            input.ReadMessage(Meta);
            break;
          }
          case 18: {
            // Each tag-18 record appends one session. Entries spread across the input are
            // collected in wire order, and parsing into a message that already has sessions adds
            // to them rather than replacing them.
            sessions_.AddEntriesFrom(ref input, _repeated_sessions_codec);
            break;
          }
        }
      }
    }
}

[System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class UpdateMeteredSessionMessage : Google.Protobuf.IMessage<UpdateMeteredSessionMessage>
    , Google.Protobuf.IMessage
    , System.IEquatable<UpdateMeteredSessionMessage>
    , Google.Protobuf.IDeepCloneable<UpdateMeteredSessionMessage>
    , Google.Protobuf.IBufferMessage
{
    private static readonly Google.Protobuf.MessageParser<UpdateMeteredSessionMessage> _parser
        = new Google.Protobuf.MessageParser<UpdateMeteredSessionMessage>(() => new UpdateMeteredSessionMessage());
    /// <summary>
    /// Encodes the delete flag as a wrapped bool on tag 26 (field 3, length-delimited). The value
    /// travels inside a small nested message, which lets a nullable bool tell "not sent" apart from
    /// false.
    /// </summary>
    private static readonly Google.Protobuf.FieldCodec<bool?> _single_delete_codec = Google.Protobuf.FieldCodec.ForStructWrapper<bool>(26);
    private Google.Protobuf.UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static Google.Protobuf.MessageParser<UpdateMeteredSessionMessage> Parser
    {
        get
        {
            return _parser;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static Google.Protobuf.Reflection.MessageDescriptor Descriptor
    {
        get
        {
            return MeteredSessionsExchangeReflection.Descriptor.MessageTypes[8];
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor
    {
        get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public UpdateMeteredSessionMessage()
    {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public UpdateMeteredSessionMessage(UpdateMeteredSessionMessage other) : this()
    {
        // Delete is a nullable value type, so assigning it copies the flag; UpdateData is cloned
        // when present.
        planId_ = other.planId_;
        updateData_ = other.updateData_ != null ? other.updateData_.Clone() : null;
        Delete = other.Delete;
        _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public UpdateMeteredSessionMessage Clone()
    {
        return new UpdateMeteredSessionMessage(this);
    }

    /// <summary>Field number for the "plan_id" field.</summary>
    public const int PlanIdFieldNumber = 1;
    /// <summary>
    /// Same rules as NamespaceId: never null, and empty means unset and is not written.
    /// </summary>
    private string planId_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string PlanId
    {
        get
        {
            return planId_;
        }
        set
        {
            planId_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
        }
    }

    /// <summary>Field number for the "update_data" field.</summary>
    public const int UpdateDataFieldNumber = 2;
    /// <summary>
    /// Null means no update data; the setter accepts null.
    /// </summary>
    private UpdateSessionData updateData_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public UpdateSessionData UpdateData
    {
        get
        {
            return updateData_;
        }
        set
        {
            updateData_ = value;
        }
    }

    /// <summary>Field number for the "delete" field.</summary>
    public const int DeleteFieldNumber = 3;
    /// <summary>
    /// Has three states. Null leaves the field off the wire, while true and false are both written,
    /// because the wrapper encoding keeps an explicit false distinct from absence.
    /// </summary>
    private bool? delete_;
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool? Delete
    {
        get { return delete_; }
        set { delete_ = value; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as UpdateMeteredSessionMessage);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(UpdateMeteredSessionMessage other)
    {
        if (ReferenceEquals(other, null))
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        if (PlanId != other.PlanId) return false;
        if (!object.Equals(UpdateData, other.UpdateData)) return false;
        // Null equals only null, so an unset flag and an explicit false make the messages differ.
        if (Delete != other.Delete) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (PlanId.Length != 0) hash ^= PlanId.GetHashCode();
        if (updateData_ != null) hash ^= UpdateData.GetHashCode();
        // The flag's hash is mixed in only when it is set, so an unset flag hashes like an
        // untouched message.
        if (delete_ != null) hash ^= Delete.GetHashCode();
        if (_unknownFields != null)
        {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString()
    {
        return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(Google.Protobuf.CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output)
    {
      // The fields go out in order: plan id under tag 10, update data under tag 18, then the flag
      // through its codec.
      if (PlanId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(PlanId);
      }
      if (updateData_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(UpdateData);
      }
      if (delete_ != null) {
        // The codec writes tag 26 and then the wrapper message holding the bool.
        _single_delete_codec.WriteTagAndValue(ref output, Delete);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        if (PlanId.Length != 0) {
          size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(PlanId);
        }
        if (updateData_ != null) {
          size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(UpdateData);
        }
        if (delete_ != null) {
          // Covers the tag byte plus the wrapper's length and contents, matching what
          // WriteTagAndValue emits.
          size += _single_delete_codec.CalculateSizeWithTag(Delete);
        }
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(UpdateMeteredSessionMessage other)
    {
        if (other == null) {
          return;
        }
        // A non-empty source plan id replaces this one; an empty one leaves it unchanged.
        if (other.PlanId.Length != 0) {
          PlanId = other.PlanId;
        }
        if (other.updateData_ != null) {
          if (updateData_ == null) {
            UpdateData = new UpdateSessionData();
          }
          UpdateData.MergeFrom(other.UpdateData);
        }
        if (other.delete_ != null) {
          // A set source flag replaces this one unless it is false and this side already has a
          // value. For example, true merged with false stays true, null merged with false becomes
          // false, and any value merged with true becomes true.
          if (delete_ == null || other.Delete != false) {
            Delete = other.Delete;
          }
        }
        _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(Google.Protobuf.CodedInputStream input)
    {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input)
    {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
          default:
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once, the last plan id on the wire wins.
            PlanId = input.ReadString();
            break;
          }
          case 18: {
            // Repeated occurrences merge into one UpdateSessionData instead of replacing it.
            if (updateData_ == null) {
              UpdateData = new UpdateSessionData();
            }
            input.ReadMessage(UpdateData);
            break;
          }
          case 26: {
            // The codec reads the wrapper message and yields its bool. The same rule as MergeFrom
            // then applies, so a false read later does not overwrite a value already held.
            bool? value = _single_delete_codec.Read(ref input);
            if (delete_ == null || value != false) {
              Delete = value;
            }
            break;
          }
        }
      }
    }
}
