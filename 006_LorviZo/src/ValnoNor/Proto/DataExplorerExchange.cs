/*
 * Defines three protobuf message types: two responses that each pair a response meta message with
 * a repeated list of line items, and a request that carries a namespace id and an optional cut-off
 * timestamp. Each class serializes through the IBufferMessage path: WriteTo and
 * MergeFrom(CodedInputStream) hand the stream to the library, which calls back into
 * InternalWriteTo and InternalMergeFrom. CalculateSize must match InternalWriteTo byte for byte,
 * because the library uses it to write length prefixes for nested messages. Tags that a class does
 * not recognise are kept in an UnknownFieldSet and written back after the known fields, so they
 * survive a parse and reserialize round trip.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using Timestamp = Google.Protobuf.WellKnownTypes.Timestamp;

namespace ValnoNor.Proto;

/// <summary>
/// Monthly earning series returned by the exchange.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class GetEarningSeriesResponse : IMessage<GetEarningSeriesResponse>, IEquatable<GetEarningSeriesResponse>, IDeepCloneable<GetEarningSeriesResponse>, IBufferMessage
{
    /// <summary>
    /// The field numbers match the tags used below. A tag is the field number shifted left three
    /// bits plus wire type 2 for length-delimited data, so field 1 gives 10 and field 2 gives 18.
    /// </summary>
    public const int MetaFieldNumber = 1;
    public const int LineItemsFieldNumber = 2;

    /// <summary>
    /// Shared parser whose factory builds an empty instance, which parsing then merges into.
    /// </summary>
    private static readonly MessageParser<GetEarningSeriesResponse> _parser =
        new MessageParser<GetEarningSeriesResponse>(() => new GetEarningSeriesResponse());

    /// <summary>
    /// Codec for the repeated field. Tag 18 (field 2, length-delimited) is written before each
    /// element, and each element is read back with the line item's own parser.
    /// </summary>
    private static readonly FieldCodec<EarningSeriesLineItemClass> _repeated_lineItems_codec =
        FieldCodec.ForMessage(18u, EarningSeriesLineItemClass.Parser);

    /// <summary>
    /// Stays null until a field with an unrecognised tag is parsed or merged in, and every use
    /// below checks for null first.
    /// </summary>
    private UnknownFieldSet _unknownFields;
    /// <summary>
    /// Null means the meta field is absent, so it is not written, not counted in the size and not
    /// hashed.
    /// </summary>
    private CtResponseMeta meta_;
    private readonly RepeatedField<EarningSeriesLineItemClass> lineItems_ = new RepeatedField<EarningSeriesLineItemClass>();

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public static MessageParser<GetEarningSeriesResponse> Parser => _parser;

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor => DataExplorerExchangeReflection.Descriptor.MessageTypes[3];

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor => Descriptor;

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public GetEarningSeriesResponse()
    {
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public GetEarningSeriesResponse(GetEarningSeriesResponse other) : this()
    {
        // Deep copy: meta, list and unknown fields are cloned, so the copy shares no mutable state
        // with the source.
        meta_ = other.meta_ != null ? other.meta_.Clone() : null;
        // Replaces the empty list created by the field initializer. This is allowed despite
        // readonly because it happens inside a constructor.
        lineItems_ = other.lineItems_.Clone();
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public GetEarningSeriesResponse Clone() => new GetEarningSeriesResponse(this);

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public CtResponseMeta Meta
    {
        get => meta_;
        // There is no null check, so assigning null clears the field.
        set => meta_ = value;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public RepeatedField<EarningSeriesLineItemClass> LineItems => lineItems_;

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public override bool Equals(object other) => Equals(other as GetEarningSeriesResponse);

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public bool Equals(GetEarningSeriesResponse other)
    {
        if (other == null)
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        // object.Equals counts two nulls as equal but a null meta and an empty meta as different.
        if (!object.Equals(Meta, other.Meta))
        {
            return false;
        }
        // Lists are compared element by element in order, so the same items in another order are
        // not equal.
        if (!lineItems_.Equals(other.lineItems_))
        {
            return false;
        }
        return object.Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        // Starts at 1 and XORs in each present part. An absent meta adds nothing, which keeps
        // messages that Equals treats as equal on the same hash.
        int hash = 1;
        if (meta_ != null)
        {
            hash ^= Meta.GetHashCode();
        }
        hash ^= lineItems_.GetHashCode();
        if (_unknownFields != null)
        {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public void WriteTo(CodedOutputStream output)
    {
        // The library's raw writer calls InternalWriteTo below.
        output.WriteRawMessage(this);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (meta_ != null)
        {
            // Tag 10 means field 1, wire type 2. WriteMessage then writes the length prefix
            // followed by the meta bytes.
            output.WriteRawTag(10);
            output.WriteMessage(Meta);
        }
        // An empty list writes nothing. Otherwise the codec writes one tag 18 and one
        // length-prefixed entry per item.
        lineItems_.WriteTo(ref output, _repeated_lineItems_codec);
        if (_unknownFields != null)
        {
            // Unknown fields are written last, after all known fields.
            _unknownFields.WriteTo(ref output);
        }
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        if (meta_ != null)
        {
            // One byte for tag 10, which fits in a single varint byte, plus the length prefix and
            // body from ComputeMessageSize.
            size += 1 + CodedOutputStream.ComputeMessageSize(Meta);
        }
        size += lineItems_.CalculateSize(_repeated_lineItems_codec);
        if (_unknownFields != null)
        {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public void MergeFrom(GetEarningSeriesResponse other)
    {
        // Merging null does nothing rather than throwing.
        if (other == null)
        {
            return;
        }
        if (other.meta_ != null)
        {
            // An existing meta is merged into field by field rather than replaced. A fresh one is
            // created when absent, so the source's instance is never shared.
            if (meta_ == null)
            {
                Meta = new CtResponseMeta();
            }
            Meta.MergeFrom(other.Meta);
        }
        // Items are appended: 2 existing items plus 3 from other gives 5, with nothing replaced or
        // deduplicated.
        lineItems_.Add(other.lineItems_);
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public void MergeFrom(CodedInputStream input)
    {
        // The library calls InternalMergeFrom. Parsing into a non-empty instance merges into it
        // instead of resetting it.
        input.ReadRawMessage(this);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        // ReadTag returns 0 at the end of the input, which ends the loop.
        while ((tag = input.ReadTag()) != 0)
        {
            // Wire type 4 marks the end of a group. Returning here lets an enclosing group parse
            // resume at that point.
            if ((tag & 7) == 4)
            {
                return;
            }
            switch (tag)
            {
                case 10:
                    // A second meta on the wire merges into the first instead of replacing it.
                    if (meta_ == null)
                    {
                        Meta = new CtResponseMeta();
                    }
                    input.ReadMessage(Meta);
                    break;
                case 18:
                    // Every occurrence of tag 18 adds to the list, however many times it appears
                    // and wherever it appears in the stream.
                    lineItems_.AddEntriesFrom(ref input, _repeated_lineItems_codec);
                    break;
                default:
                    // Unrecognised tags, including a known field number with an unexpected wire
                    // type, are stored rather than dropped.
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

/// <summary>
/// Request for the monthly customer series of a namespace up to a given date.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class GetCustomerSeriesMessage : IMessage<GetCustomerSeriesMessage>, IEquatable<GetCustomerSeriesMessage>, IDeepCloneable<GetCustomerSeriesMessage>, IBufferMessage
{
    public const int NamespaceIdFieldNumber = 1;
    public const int MaxDateFieldNumber = 2;

    private static readonly MessageParser<GetCustomerSeriesMessage> _parser =
        new MessageParser<GetCustomerSeriesMessage>(() => new GetCustomerSeriesMessage());

    private UnknownFieldSet _unknownFields;
    /// <summary>
    /// Starts as the empty string, so the value is never null and Length can be read without a null
    /// test.
    /// </summary>
    private string namespaceId_ = "";
    /// <summary>
    /// Null means no cut-off date has been set.
    /// </summary>
    private Timestamp maxDate_;

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public static MessageParser<GetCustomerSeriesMessage> Parser => _parser;

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor => DataExplorerExchangeReflection.Descriptor.MessageTypes[4];

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor => Descriptor;

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public GetCustomerSeriesMessage()
    {
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public GetCustomerSeriesMessage(GetCustomerSeriesMessage other) : this()
    {
        // Strings are immutable, so sharing the reference is enough. The timestamp is mutable and
        // is therefore cloned.
        namespaceId_ = other.namespaceId_;
        maxDate_ = other.maxDate_ != null ? other.maxDate_.Clone() : null;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public GetCustomerSeriesMessage Clone() => new GetCustomerSeriesMessage(this);

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public string NamespaceId
    {
        get => namespaceId_;
        // CheckNotNull throws ArgumentNullException on null, so assign the empty string to clear
        // the id.
        set => namespaceId_ = ProtoPreconditions.CheckNotNull(value, "value");
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public Timestamp MaxDate
    {
        get => maxDate_;
        set => maxDate_ = value;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public override bool Equals(object other) => Equals(other as GetCustomerSeriesMessage);

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public bool Equals(GetCustomerSeriesMessage other)
    {
        if (other == null)
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        // The != operator on strings compares them ordinally, character by character.
        if (NamespaceId != other.NamespaceId)
        {
            return false;
        }
        if (!object.Equals(MaxDate, other.MaxDate))
        {
            return false;
        }
        return object.Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        // An empty id is skipped, matching InternalWriteTo, which also leaves it out.
        if (NamespaceId.Length != 0)
        {
            hash ^= NamespaceId.GetHashCode();
        }
        if (maxDate_ != null)
        {
            hash ^= MaxDate.GetHashCode();
        }
        if (_unknownFields != null)
        {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        // An empty id is not written. A reader falls back to the same empty default, so the
        // message round-trips equal.
        if (NamespaceId.Length != 0)
        {
            output.WriteRawTag(10);
            output.WriteString(NamespaceId);
        }
        if (maxDate_ != null)
        {
            output.WriteRawTag(18);
            output.WriteMessage(MaxDate);
        }
        if (_unknownFields != null)
        {
            _unknownFields.WriteTo(ref output);
        }
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        if (NamespaceId.Length != 0)
        {
            // For example, the id "abc" costs 1 tag byte, plus 1 length byte, plus 3 UTF-8 bytes,
            // which totals 5.
            size += 1 + CodedOutputStream.ComputeStringSize(NamespaceId);
        }
        if (maxDate_ != null)
        {
            size += 1 + CodedOutputStream.ComputeMessageSize(MaxDate);
        }
        if (_unknownFields != null)
        {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public void MergeFrom(GetCustomerSeriesMessage other)
    {
        if (other == null)
        {
            return;
        }
        // Only a non-empty id overwrites, so an empty id in other leaves this one intact.
        if (other.NamespaceId.Length != 0)
        {
            NamespaceId = other.NamespaceId;
        }
        if (other.maxDate_ != null)
        {
            // Creates an empty Timestamp before merging, so this message never holds the other
            // message's instance.
            if (maxDate_ == null)
            {
                MaxDate = new Timestamp();
            }
            MaxDate.MergeFrom(other.MaxDate);
        }
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            if ((tag & 7) == 4)
            {
                return;
            }
            switch (tag)
            {
                case 10:
                    // A repeated field 1 on the wire overwrites the earlier value, so the last
                    // occurrence wins.
                    NamespaceId = input.ReadString();
                    break;
                case 18:
                    // As with meta in the responses, repeated timestamps on the wire merge into
                    // one instance.
                    if (maxDate_ == null)
                    {
                        MaxDate = new Timestamp();
                    }
                    input.ReadMessage(MaxDate);
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

/// <summary>
/// Monthly customer series returned by the exchange.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class GetCustomerSeriesResponse : IMessage<GetCustomerSeriesResponse>, IEquatable<GetCustomerSeriesResponse>, IDeepCloneable<GetCustomerSeriesResponse>, IBufferMessage
{
    public const int MetaFieldNumber = 1;
    public const int LineItemsFieldNumber = 2;

    private static readonly MessageParser<GetCustomerSeriesResponse> _parser =
        new MessageParser<GetCustomerSeriesResponse>(() => new GetCustomerSeriesResponse());

    /// <summary>
    /// Same layout as the earning series codec, but elements are parsed with
    /// CustomerSeriesLineItemClass's parser.
    /// </summary>
    private static readonly FieldCodec<CustomerSeriesLineItemClass> _repeated_lineItems_codec =
        FieldCodec.ForMessage(18u, CustomerSeriesLineItemClass.Parser);

    private UnknownFieldSet _unknownFields;
    private CtResponseMeta meta_;
    private readonly RepeatedField<CustomerSeriesLineItemClass> lineItems_ = new RepeatedField<CustomerSeriesLineItemClass>();

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public static MessageParser<GetCustomerSeriesResponse> Parser => _parser;

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor => DataExplorerExchangeReflection.Descriptor.MessageTypes[5];

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor => Descriptor;

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public GetCustomerSeriesResponse()
    {
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public GetCustomerSeriesResponse(GetCustomerSeriesResponse other) : this()
    {
        // Each part is cloned so the copy and the source can be changed independently.
        meta_ = other.meta_ != null ? other.meta_.Clone() : null;
        lineItems_ = other.lineItems_.Clone();
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public GetCustomerSeriesResponse Clone() => new GetCustomerSeriesResponse(this);

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public CtResponseMeta Meta
    {
        get => meta_;
        set => meta_ = value;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public RepeatedField<CustomerSeriesLineItemClass> LineItems => lineItems_;

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public override bool Equals(object other) => Equals(other as GetCustomerSeriesResponse);

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public bool Equals(GetCustomerSeriesResponse other)
    {
        if (other == null)
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        // Null and empty meta compare as different here too.
        if (!object.Equals(Meta, other.Meta))
        {
            return false;
        }
        if (!lineItems_.Equals(other.lineItems_))
        {
            return false;
        }
        return object.Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (meta_ != null)
        {
            hash ^= Meta.GetHashCode();
        }
        // Hashing the list is order-sensitive, in line with the ordered list comparison in Equals.
        hash ^= lineItems_.GetHashCode();
        if (_unknownFields != null)
        {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (meta_ != null)
        {
            output.WriteRawTag(10);
            output.WriteMessage(Meta);
        }
        // Items are written in list order, each after its own tag 18.
        lineItems_.WriteTo(ref output, _repeated_lineItems_codec);
        if (_unknownFields != null)
        {
            _unknownFields.WriteTo(ref output);
        }
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        if (meta_ != null)
        {
            // Keep this sum in step with InternalWriteTo. A mismatch would corrupt the length
            // prefix an enclosing message writes.
            size += 1 + CodedOutputStream.ComputeMessageSize(Meta);
        }
        size += lineItems_.CalculateSize(_repeated_lineItems_codec);
        if (_unknownFields != null)
        {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public void MergeFrom(GetCustomerSeriesResponse other)
    {
        if (other == null)
        {
            return;
        }
        if (other.meta_ != null)
        {
            if (meta_ == null)
            {
                Meta = new CtResponseMeta();
            }
            Meta.MergeFrom(other.Meta);
        }
        // Appends the other list's items after the current ones.
        lineItems_.Add(other.lineItems_);
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            // Stops at an end-group tag instead of treating it as data.
            if ((tag & 7) == 4)
            {
                return;
            }
            switch (tag)
            {
                case 10:
                    if (meta_ == null)
                    {
                        Meta = new CtResponseMeta();
                    }
                    input.ReadMessage(Meta);
                    break;
                case 18:
                    // Unlike the scalar id in the request message, repeated line items accumulate
                    // across occurrences.
                    lineItems_.AddEntriesFrom(ref input, _repeated_lineItems_codec);
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}
