/*
 * Defines four Protocol Buffers message types for customer exchanges. The first is a list query
 * carrying a namespace id and optional search terms. The second is a single-item query by id. The
 * last two are response shapes that each pair a meta message with a customer message. Writing and
 * parsing go through the Google.Protobuf buffer API: WriteTo and MergeFrom(CodedInputStream) hand
 * the message to the library, which calls back into InternalWriteTo and InternalMergeFrom. Fields
 * at their default (empty string or null reference) are skipped when writing, sizing and hashing,
 * and tags a type does not handle are kept in _unknownFields and written back after the known
 * fields.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace ValnoNor.Proto;

#region Messages
/// <summary>
/// Query message with a namespace id in field 1 and search terms in field 2. The search terms are
/// held as a string wrapper, so absent terms (null) stay distinct from empty terms ("") through
/// writing, parsing, merging and equality.
/// </summary>
[global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class GetCustomersMessage : pb::IMessage<GetCustomersMessage>
    , pb::IBufferMessage
{
    /// <summary>
    /// Collects wire fields whose tags the switch in InternalMergeFrom does not handle. It stays
    /// null until the first such field arrives, and every member below checks for null before
    /// touching it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    ///     Field number for the "namespaceId" field.
    /// </summary>
    public const int NamespaceIdFieldNumber = 1;

    /// <summary>
    /// Starts as "" and the setter rejects null, so NamespaceId is never null and the Length checks
    /// in hashing, writing, sizing and merging can read it directly.
    /// </summary>
    private string namespaceId_ = "";

    /// <summary>
    ///     Field number for the "searchTerms" field.
    /// </summary>
    public const int SearchTermsFieldNumber = 2;

    /// <summary>
    /// Null means no search terms were sent. Unlike namespaceId_, this field accepts null, and that
    /// null is what every method below tests for presence.
    /// </summary>
    private string searchTerms_;

    /// <summary>
    /// Codec for field 2 as a string wrapper; 18 is the tag for field 2 with the length-delimited
    /// wire type ((2 &lt;&lt; 3) | 2). It writes and reads the value as its own nested message, so
    /// any non-null value, even "", is sent.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_searchTerms_codec = pb::FieldCodec.ForClassWrapper<string>(18);

    /// <summary>
    ///     Parser for this message type.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<GetCustomersMessage> Parser { get; } =
        new pb::MessageParser<GetCustomersMessage>(() => new GetCustomersMessage());

    /// <summary>
    ///     Gets the reflection descriptor for this type.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor => BusinessCustomerExchangeReflection.Descriptor.MessageTypes[16];

    /// <summary>
    ///     Gets the reflection descriptor for this type.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;

    /// <summary>
    ///     Gets or sets the namespace id.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string NamespaceId
    {
        get => namespaceId_;
        // CheckNotNull throws ArgumentNullException on null, which keeps the non-null rule that
        // the Length checks elsewhere depend on; clear the field by assigning "" instead.
        set => namespaceId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }

    /// <summary>
    ///     Gets or sets the optional search terms
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string SearchTerms
    {
        get => searchTerms_;
        // No null check here: assigning null clears the terms, and they then drop out of writing,
        // sizing, hashing and equality with a set value.
        set => searchTerms_ = value;
    }

    /// <summary>
    ///     Creates a new, empty <see cref="GetCustomersMessage" /> instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetCustomersMessage()
    {
    }

    /// <summary>
    ///     Creates a new <see cref="GetCustomersMessage" /> instance from the given one.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetCustomersMessage(GetCustomersMessage other) : this()
    {
        // Strings are immutable, so sharing the references gives an independent copy; only the
        // unknown-field set needs an explicit clone.
        namespaceId_ = other.namespaceId_;
        SearchTerms = other.SearchTerms;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    ///     Creates a deep clone of this object.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetCustomersMessage Clone()
    {
        return new GetCustomersMessage(this);
    }

    /// <summary>
    /// The as cast yields null for any other type, so the typed overload below returns false both
    /// for null and for objects of another class.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as GetCustomersMessage);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(GetCustomersMessage other)
    {
        // Checks run cheapest first: null, then same instance, then each field in field-number
        // order, then unknown fields.
        if (ReferenceEquals(other, null)) return false;
        if (ReferenceEquals(other, this)) return true;
        // String inequality here is ordinal, so ids differing only in letter case make the
        // messages unequal.
        if (NamespaceId != other.NamespaceId) return false;
        // Null and "" compare unequal, so a query without terms is not equal to one with empty
        // terms, matching the separate handling in writing and merging.
        if (SearchTerms != other.SearchTerms) return false;
        // Unknown fields count toward equality, so two messages with the same known values but
        // different extra wire data are unequal.
        return object.Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    ///     Returns a hash code for this object. Get hash code.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        // Starts at 1 and XORs in only fields that differ from their default, so a message with
        // nothing set hashes to 1 and equal messages always hash alike.
        var hash = 1;
        if (NamespaceId.Length != 0) hash ^= NamespaceId.GetHashCode();
        // Tests presence by null, not by length, so empty search terms still add the hash of ""
        // and stay consistent with Equals treating "" and null as different.
        if (searchTerms_ != null) hash ^= SearchTerms.GetHashCode();
        if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    /// <summary>
    ///     Returns a string representation of this object.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString()
    {
        // Produces JSON text for debugging; the DebuggerDisplay attribute on the class shows this
        // string.
        return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    ///     Writes the object into the CodedOutputStream.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output)
    {
        // The library calls back into InternalWriteTo below with a write context over the stream's
        // buffer.
        output.WriteRawMessage(this);
    }

    /// <summary>
    /// Writes field 1, then field 2, then unknown fields. CalculateSize must count exactly these
    /// branches, because enclosing messages prefix this output with the length it reports.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
    {
        // An empty namespace id is skipped. A reader that never sees field 1 keeps its default "",
        // so the value survives the round trip.
        if (NamespaceId.Length != 0)
        {
            // 10 is field 1 with the length-delimited wire type ((1 << 3) | 2); WriteString then
            // writes a varint length and the UTF-8 bytes.
            output.WriteRawTag(10);
            output.WriteString(NamespaceId);
        }

        // Only null is skipped, so "" is written as a present but empty wrapper and parses back as
        // "" rather than null.
        if (searchTerms_ != null) _single_searchTerms_codec.WriteTagAndValue(ref output, SearchTerms);
        // Unknown fields go last, after the known fields, in the form in which they were parsed.
        if (_unknownFields != null) _unknownFields.WriteTo(ref output);
    }

    /// <summary>
    ///     Calculates the size of the serialized data in bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        // Sums the same branches that InternalWriteTo takes, byte for byte.
        var size = 0;
        // One tag byte plus ComputeStringSize, which counts the varint length and the UTF-8 bytes:
        // for "abc" that is 1 + (1 + 3) = 5 bytes.
        if (NamespaceId.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(NamespaceId);
        // The codec counts the tag, the wrapper's length prefix and the inner encoded string,
        // matching what WriteTagAndValue emits.
        if (searchTerms_ != null) size += _single_searchTerms_codec.CalculateSizeWithTag(SearchTerms);
        if (_unknownFields != null) size += _unknownFields.CalculateSize();
        return size;
    }

    /// <summary>
    ///     Merges the given message into this one.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(GetCustomersMessage other)
    {
        // A null source leaves this message unchanged rather than throwing.
        if (other == null) return;
        // Only a non-empty id overwrites, so merging in a message whose namespace id is "" keeps
        // the current value.
        if (other.NamespaceId.Length != 0) NamespaceId = other.NamespaceId;
        // A null source value never changes this message. An empty source value only fills a null
        // target: a target of "shoes" stays "shoes", while a null target becomes "". Any non-empty
        // source value replaces the target.
        if (other.searchTerms_ != null)
            if (searchTerms_ == null || other.SearchTerms != "")
                SearchTerms = other.SearchTerms;

        // Combines both unknown-field sets, so extra wire data from either side is written back by
        // InternalWriteTo.
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input)
    {
        // Parsing merges into the current values rather than resetting them, so call it on a fresh
        // instance to get only what the stream holds.
        input.ReadRawMessage(this);
    }

    /// <summary>
    /// Reads tag after tag and routes each one to a field setter, to the wrapper codec or to the
    /// unknown-field set.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
    {
        uint tag;
        // ReadTag returns 0 at the end of the input or of the enclosing length-limited message,
        // which ends the loop.
        while ((tag = input.ReadTag()) != 0)
        {
            if ((tag & 7) == 4)
                // Abort on any end group tag.
                return;
            switch (tag)
            {
                case 10:
                    // Each occurrence of field 1 replaces the previous one, so the last one wins,
                    // and an empty string read from the wire is stored as "".
                    NamespaceId = input.ReadString();
                    break;
                case 18:
                {
                    var value = _single_searchTerms_codec.Read(ref input);
                    // Follows the same rule as MergeFrom: with field 2 sent twice as "a" and then
                    // "", the result stays "a", but a single "" still changes null to "".
                    if (searchTerms_ == null || value != "") SearchTerms = value;
                    break;
                }
                default:
                    // Any other tag, including fields 1 or 2 sent with another wire type (tag 8
                    // for field 1 as a varint, for example), is stored here and written back
                    // later.
                    _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

/// <summary>
/// Query message carrying a single string id in field 1. It follows the same default-skipping,
/// merge and unknown-field rules as the namespace-id part of GetCustomersMessage.
/// </summary>
[global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class GetCustomerMessage : pb::IMessage<GetCustomerMessage>
    , pb::IBufferMessage
{
    /// <summary>
    /// Holds unrecognized wire fields; it stays null until one is read or merged in.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    ///     Field number for the "id" field.
    /// </summary>
    public const int IdFieldNumber = 1;

    /// <summary>
    /// Defaults to "" and can never be null, because the Id setter rejects null.
    /// </summary>
    private string id_ = "";

    /// <summary>
    ///     Parser for this message type.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<GetCustomerMessage> Parser { get; } =
        new pb::MessageParser<GetCustomerMessage>(() => new GetCustomerMessage());

    /// <summary>
    ///     Gets the reflection descriptor for this type.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor => BusinessCustomerExchangeReflection.Descriptor.MessageTypes[14];

    /// <summary>
    ///     Gets the reflection descriptor for this type.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;

    /// <summary>
    ///     Gets or sets the id.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Id
    {
        get => id_;
        // Throws ArgumentNullException on null; assign "" to clear the id so that it is left out
        // of the output.
        set => id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }

    /// <summary>
    ///     Creates a new, empty <see cref="GetCustomerMessage" /> instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetCustomerMessage()
    {
    }

    /// <summary>
    ///     Creates a new <see cref="GetCustomerMessage" /> instance from the given one.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetCustomerMessage(GetCustomerMessage other) : this()
    {
        // Sharing the immutable id string is enough for an independent copy; only the unknown
        // fields are cloned.
        id_ = other.id_;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    ///     Creates a deep clone of this object.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetCustomerMessage Clone()
    {
        return new GetCustomerMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as GetCustomerMessage);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(GetCustomerMessage other)
    {
        if (ReferenceEquals(other, null)) return false;
        if (ReferenceEquals(other, this)) return true;
        // Ordinal string comparison: "A1" and "a1" make the messages unequal.
        if (Id != other.Id) return false;
        return object.Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    ///     Returns a hash code for this object. Get hash code.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        var hash = 1;
        // An empty id adds nothing, so a default message hashes to 1, the same as an empty
        // GetCustomersMessage.
        if (Id.Length != 0) hash ^= Id.GetHashCode();
        if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    /// <summary>
    ///     Returns a string representation of this object.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString()
    {
        return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    ///     Writes the object into the CodedOutputStream.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
    {
        // An empty id writes no bytes at all, and a message with only defaults serializes to zero
        // bytes.
        if (Id.Length != 0)
        {
            // Tag 10 is field 1, length-delimited, followed by the length prefix and the UTF-8 id.
            output.WriteRawTag(10);
            output.WriteString(Id);
        }

        if (_unknownFields != null) _unknownFields.WriteTo(ref output);
    }

    /// <summary>
    ///     Calculates the size of the serialized data in bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        var size = 0;
        // For id "c-42": 1 tag byte + 1 length byte + 4 bytes = 6 bytes.
        if (Id.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
        if (_unknownFields != null) size += _unknownFields.CalculateSize();
        return size;
    }

    /// <summary>
    ///     Merges the given message into this one.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(GetCustomerMessage other)
    {
        if (other == null) return;
        // An empty source id never erases a non-empty target id.
        if (other.Id.Length != 0) Id = other.Id;
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            if ((tag & 7) == 4)
                // Abort on any end group tag.
                return;
            switch (tag)
            {
                case 10:
                    // Repeated occurrences overwrite, so the last id in the stream is kept.
                    Id = input.ReadString();
                    break;
                default:
                    // Fields other than tag 10 are stored here and written back after Id.
                    _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

/// <summary>
/// Response with two nested messages: meta in field 1 and customer in field 2. Each is null when
/// absent and created on demand while parsing or merging, and CreateCustomerResponse below has the
/// same layout and logic.
/// </summary>
[global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class GetCustomerResponse : pb::IMessage<GetCustomerResponse>
    , pb::IBufferMessage
{
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    ///     Field number for the "meta" field.
    /// </summary>
    public const int MetaFieldNumber = 1;

    /// <summary>
    /// Null means no meta was sent; the getter returns the field as it is, so callers must check
    /// for null.
    /// </summary>
    private CtResponseMeta meta_;

    /// <summary>
    ///     Field number for the "customer" field.
    /// </summary>
    public const int CustomerFieldNumber = 2;

    /// <summary>
    /// Null means no customer was sent. There is no empty default object, so code reading Customer
    /// must handle null.
    /// </summary>
    private BusinessCustomerClass customer_;

    /// <summary>
    ///     Parser for this message type.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<GetCustomerResponse> Parser { get; } =
        new pb::MessageParser<GetCustomerResponse>(() => new GetCustomerResponse());

    /// <summary>
    ///     Gets the reflection descriptor for this type.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor => BusinessCustomerExchangeReflection.Descriptor.MessageTypes[15];

    /// <summary>
    ///     Gets the reflection descriptor for this type.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;

    /// <summary>
    ///     Gets or sets the meta.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CtResponseMeta Meta
    {
        get => meta_;
        // Accepts null, which removes the meta from output, hashing and equality with a set value.
        set => meta_ = value;
    }

    /// <summary>
    ///     Gets or sets the customer.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public BusinessCustomerClass Customer
    {
        get => customer_;
        set => customer_ = value;
    }

    /// <summary>
    ///     Creates a new, empty <see cref="GetCustomerResponse" /> instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetCustomerResponse()
    {
    }

    /// <summary>
    ///     Creates a new <see cref="GetCustomerResponse" /> instance from the given one.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetCustomerResponse(GetCustomerResponse other) : this()
    {
        // Nested messages are copied with their own Clone so that the copy does not share them; a
        // null source stays null.
        meta_ = other.meta_ != null ? other.meta_.Clone() : null;
        customer_ = other.customer_ != null ? other.customer_.Clone() : null;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    ///     Creates a deep clone of this object.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetCustomerResponse Clone()
    {
        return new GetCustomerResponse(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as GetCustomerResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(GetCustomerResponse other)
    {
        if (ReferenceEquals(other, null)) return false;
        if (ReferenceEquals(other, this)) return true;
        // object.Equals treats two nulls as equal and one null as unequal; otherwise it calls the
        // nested type's Equals.
        if (!object.Equals(Meta, other.Meta)) return false;
        if (!object.Equals(Customer, other.Customer)) return false;
        return object.Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    ///     Returns a hash code for this object. Get hash code.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        var hash = 1;
        // A null sub-message adds nothing, so an empty response hashes to 1.
        if (meta_ != null) hash ^= Meta.GetHashCode();
        if (customer_ != null) hash ^= Customer.GetHashCode();
        if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    /// <summary>
    ///     Returns a string representation of this object.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString()
    {
        return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    ///     Writes the object into the CodedOutputStream.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
    {
        // Only a non-null sub-message is written, so an empty but non-null Meta still produces a
        // tag and a zero length.
        if (meta_ != null)
        {
            output.WriteRawTag(10);
            // WriteMessage writes the nested size as a varint and then the nested bytes, so the
            // nested CalculateSize must agree with what it writes.
            output.WriteMessage(Meta);
        }

        if (customer_ != null)
        {
            output.WriteRawTag(18);
            output.WriteMessage(Customer);
        }

        if (_unknownFields != null) _unknownFields.WriteTo(ref output);
    }

    /// <summary>
    ///     Calculates the size of the serialized data in bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        var size = 0;
        // One tag byte plus ComputeMessageSize, which adds the varint length to the nested size: a
        // Meta of 20 bytes counts as 1 + 1 + 20 = 22.
        if (meta_ != null) size += 1 + pb::CodedOutputStream.ComputeMessageSize(Meta);
        if (customer_ != null) size += 1 + pb::CodedOutputStream.ComputeMessageSize(Customer);
        if (_unknownFields != null) size += _unknownFields.CalculateSize();
        return size;
    }

    /// <summary>
    ///     Merges the given message into this one.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(GetCustomerResponse other)
    {
        if (other == null) return;
        // Merges recursively instead of replacing: the target Meta is created if needed and then
        // takes from other.Meta whatever that type's MergeFrom copies.
        if (other.meta_ != null)
        {
            if (meta_ == null) Meta = new CtResponseMeta();
            Meta.MergeFrom(other.Meta);
        }

        if (other.customer_ != null)
        {
            // Creating an empty BusinessCustomerClass first lets MergeFrom fill it without
            // replacing a Customer that already exists.
            if (customer_ == null) Customer = new BusinessCustomerClass();
            Customer.MergeFrom(other.Customer);
        }

        // Keeps extra wire data from both messages.
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            if ((tag & 7) == 4)
                // Abort on any end group tag.
                return;
            switch (tag)
            {
                case 10:
                    // If field 1 occurs more than once, each occurrence merges into the same Meta
                    // instance instead of replacing it, matching MergeFrom above.
                    if (meta_ == null) Meta = new CtResponseMeta();
                    input.ReadMessage(Meta);
                    break;
                case 18:
                    // Same create-then-read step for field 2, so several customer fragments on the
                    // wire merge into one object.
                    if (customer_ == null) Customer = new BusinessCustomerClass();
                    input.ReadMessage(Customer);
                    break;
                default:
                    // Tags other than 10 and 18, or those fields sent with another wire type, are
                    // kept here and written back.
                    _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

/// <summary>
/// Response with the same two nested fields (meta and customer) as GetCustomerResponse and
/// identical behavior, under its own descriptor entry so that the two types stay distinct.
/// </summary>
[global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class CreateCustomerResponse : pb::IMessage<CreateCustomerResponse>
    , pb::IBufferMessage
{
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    ///     Field number for the "meta" field.
    /// </summary>
    public const int MetaFieldNumber = 1;

    /// <summary>
    /// Null when absent; check it before use.
    /// </summary>
    private CtResponseMeta meta_;

    /// <summary>
    ///     Field number for the "customer" field.
    /// </summary>
    public const int CustomerFieldNumber = 2;

    /// <summary>
    /// Null when absent; created during parsing or merging only when field 2 is present.
    /// </summary>
    private BusinessCustomerClass customer_;

    /// <summary>
    ///     Parser for this message type.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<CreateCustomerResponse> Parser { get; } =
        new pb::MessageParser<CreateCustomerResponse>(() => new CreateCustomerResponse());

    /// <summary>
    ///     Gets the reflection descriptor for this type.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor => BusinessCustomerExchangeReflection.Descriptor.MessageTypes[13];

    /// <summary>
    ///     Gets the reflection descriptor for this type.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;

    /// <summary>
    ///     Gets or sets the meta.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CtResponseMeta Meta
    {
        get => meta_;
        set => meta_ = value;
    }

    /// <summary>
    ///     Gets or sets the customer.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public BusinessCustomerClass Customer
    {
        get => customer_;
        set => customer_ = value;
    }

    /// <summary>
    ///     Creates a new, empty <see cref="CreateCustomerResponse" /> instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CreateCustomerResponse()
    {
    }

    /// <summary>
    ///     Creates a new <see cref="CreateCustomerResponse" /> instance from the given one.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CreateCustomerResponse(CreateCustomerResponse other) : this()
    {
        // Clones the nested messages so that the copy and the source can be changed independently.
        meta_ = other.meta_ != null ? other.meta_.Clone() : null;
        customer_ = other.customer_ != null ? other.customer_.Clone() : null;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    ///     Creates a deep clone of this object.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CreateCustomerResponse Clone()
    {
        return new CreateCustomerResponse(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as CreateCustomerResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(CreateCustomerResponse other)
    {
        if (ReferenceEquals(other, null)) return false;
        if (ReferenceEquals(other, this)) return true;
        // Nested equality delegates to the nested types, with null equal only to null.
        if (!object.Equals(Meta, other.Meta)) return false;
        if (!object.Equals(Customer, other.Customer)) return false;
        return object.Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    ///     Returns a hash code for this object. Get hash code.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        var hash = 1;
        // XOR of the nested hash codes, starting from 1.
        if (meta_ != null) hash ^= Meta.GetHashCode();
        if (customer_ != null) hash ^= Customer.GetHashCode();
        if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    /// <summary>
    ///     Returns a string representation of this object.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString()
    {
        return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    ///     Writes the object into the CodedOutputStream.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
    {
        if (meta_ != null)
        {
            // Tag 10, field 1 length-delimited, then the nested size and the bytes of Meta.
            output.WriteRawTag(10);
            output.WriteMessage(Meta);
        }

        if (customer_ != null)
        {
            // Tag 18, field 2 length-delimited, then the nested size and the bytes of Customer.
            output.WriteRawTag(18);
            output.WriteMessage(Customer);
        }

        if (_unknownFields != null) _unknownFields.WriteTo(ref output);
    }

    /// <summary>
    ///     Calculates the size of the serialized data in bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        var size = 0;
        // Each present sub-message costs one tag byte plus its length prefix and nested size,
        // mirroring InternalWriteTo.
        if (meta_ != null) size += 1 + pb::CodedOutputStream.ComputeMessageSize(Meta);
        if (customer_ != null) size += 1 + pb::CodedOutputStream.ComputeMessageSize(Customer);
        if (_unknownFields != null) size += _unknownFields.CalculateSize();
        return size;
    }

    /// <summary>
    ///     Merges the given message into this one.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(CreateCustomerResponse other)
    {
        if (other == null) return;
        // A field that is null in other leaves the target untouched; a non-null one is merged in,
        // not substituted.
        if (other.meta_ != null)
        {
            if (meta_ == null) Meta = new CtResponseMeta();
            Meta.MergeFrom(other.Meta);
        }

        if (other.customer_ != null)
        {
            // Creates an empty customer only when this message has none, so an existing Customer
            // keeps the fields that other does not override.
            if (customer_ == null) Customer = new BusinessCustomerClass();
            Customer.MergeFrom(other.Customer);
        }

        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            if ((tag & 7) == 4)
                // Abort on any end group tag.
                return;
            switch (tag)
            {
                case 10:
                    // Repeated meta fields on the wire merge into one instance.
                    if (meta_ == null) Meta = new CtResponseMeta();
                    input.ReadMessage(Meta);
                    break;
                case 18:
                    if (customer_ == null) Customer = new BusinessCustomerClass();
                    input.ReadMessage(Customer);
                    break;
                default:
                    // Unhandled tags are preserved and written back after the known fields.
                    _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

#endregion
#pragma warning restore 1591, 0612, 3021, 8981
#endregion Designer generated code
