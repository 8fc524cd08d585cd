/*
 * Defines three protobuf messages for the subscription exchange: a seat price quote, the response
 * listing such quotes, and the request that sets a default payment method with optional seat, plan
 * and term changes. Each class writes itself through InternalWriteTo, sizes itself in
 * CalculateSize with the same presence checks, and reads through InternalMergeFrom, which keeps
 * any unrecognized tag in _unknownFields so it is written back out. Plain fields equal to their
 * default are skipped on the wire, while SetDefaultMethodMessage tracks presence for its seat
 * count, plan and term so an explicit zero or empty value can still be sent. The client's
 * GetStripeSeatPrices copies Quotes out of the response, and SetDefaultPaymentMethod sets only the
 * optional fields it was given.
 */
#nullable disable
using System.CodeDom.Compiler;
using System.Diagnostics;
using pb = Google.Protobuf;
using pbc = Google.Protobuf.Collections;
using pbr = Google.Protobuf.Reflection;

namespace ValnoNor.Proto;

/// <summary>
/// A pricing quote for a seat-based subscription term.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class StripeSeatPriceQuote : pb::IMessage<StripeSeatPriceQuote>, pb::IBufferMessage
{
    /// <summary>
    /// Null until parsing meets a tag this class does not recognize; the serializer, size, equality
    /// and hash paths all treat null as having no unknown fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    public const int VariantFieldNumber = 1;
    /// <summary>
    /// Field 1, sent under tag 8 as a varint only when it is not StripeSeatVariant.Unspecified.
    /// </summary>
    private StripeSeatVariant variant_;

    public const int UnitAmountFieldNumber = 2;
    /// <summary>
    /// The amount travels as text rather than as a number; an empty string counts as unset and is
    /// omitted on the wire.
    /// </summary>
    private string unitAmount_ = "";

    public const int CurrencyFieldNumber = 3;
    private string currency_ = "";

    public const int IntervalFieldNumber = 4;
    private string interval_ = "";

    public const int IntervalCountFieldNumber = 5;
    /// <summary>
    /// Written as a varint under tag 40 only when non-zero, so a count of 0 and an absent count
    /// read back the same.
    /// </summary>
    private int intervalCount_;

    /// <summary>
    /// Factory behind Parser; each parse starts from a fresh empty instance.
    /// </summary>
    private static readonly pb::MessageParser<StripeSeatPriceQuote> _parser = new(() => new StripeSeatPriceQuote());

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public static pb::MessageParser<StripeSeatPriceQuote> Parser => _parser;

    /// <summary>
    /// Index 11 is zero-based, so this is the twelfth message type in that descriptor; the next two
    /// classes use 12 and 13, and these indexes must stay in step with the descriptor's order.
    /// </summary>
    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor => SubscriptionExchangeReflection.Descriptor.MessageTypes[11];

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public StripeSeatPriceQuote()
    {
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public StripeSeatPriceQuote(StripeSeatPriceQuote other) : this()
    {
        // Strings are immutable, so copying their references is enough; only the unknown field set
        // gets its own clone.
        variant_ = other.variant_;
        unitAmount_ = other.unitAmount_;
        currency_ = other.currency_;
        interval_ = other.interval_;
        intervalCount_ = other.intervalCount_;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public StripeSeatPriceQuote Clone() => new StripeSeatPriceQuote(this);

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public StripeSeatVariant Variant
    {
        get => variant_;
        set => variant_ = value;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public string UnitAmount
    {
        get => unitAmount_;
        set => unitAmount_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public string Currency
    {
        get => currency_;
        set => currency_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public string Interval
    {
        get => interval_;
        set => interval_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public int IntervalCount
    {
        get => intervalCount_;
        set => intervalCount_ = value;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public override bool Equals(object other) => Equals(other as StripeSeatPriceQuote);

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public bool Equals(StripeSeatPriceQuote other)
    {
        if (ReferenceEquals(other, null)) return false;
        if (ReferenceEquals(other, this)) return true;
        // Fields compare by value, so two quotes parsed from identical bytes are equal; unknown
        // fields take part too, so one extra unrecognized tag makes otherwise equal quotes differ.
        if (Variant != other.Variant) return false;
        if (UnitAmount != other.UnitAmount) return false;
        if (Currency != other.Currency) return false;
        if (Interval != other.Interval) return false;
        if (IntervalCount != other.IntervalCount) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        // Only non-default fields are mixed in, in line with what serialization skips, so a quote
        // with every field at its default and no unknown fields hashes to 1.
        int hash = 1;
        if (Variant != StripeSeatVariant.Unspecified) hash ^= Variant.GetHashCode();
        if (UnitAmount.Length != 0) hash ^= UnitAmount.GetHashCode();
        if (Currency.Length != 0) hash ^= Currency.GetHashCode();
        if (Interval.Length != 0) hash ^= Interval.GetHashCode();
        if (IntervalCount != 0) hash ^= IntervalCount.GetHashCode();
        if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public override string ToString() => pb::JsonFormatter.ToDiagnosticString(this);

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) => output.WriteRawMessage(this);

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
    {
        // Each check mirrors CalculateSize, so the size computed there matches the bytes written
        // here; a quote with all fields at their defaults writes only its unknown fields, if any.
        if (Variant != StripeSeatVariant.Unspecified)
        {
            // Tag 8 is field 1 shifted left by three with wire type 0 (varint); 18, 26 and 34 are
            // fields 2 to 4 as length-delimited strings, and 40 is field 5 as a varint.
            output.WriteRawTag(8);
            output.WriteEnum((int)Variant);
        }
        if (UnitAmount.Length != 0)
        {
            output.WriteRawTag(18);
            output.WriteString(UnitAmount);
        }
        if (Currency.Length != 0)
        {
            output.WriteRawTag(26);
            output.WriteString(Currency);
        }
        if (Interval.Length != 0)
        {
            output.WriteRawTag(34);
            output.WriteString(Interval);
        }
        if (IntervalCount != 0)
        {
            output.WriteRawTag(40);
            output.WriteInt32(IntervalCount);
        }
        _unknownFields?.WriteTo(ref output);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        // Each present field costs one tag byte plus its encoded value; for example a UnitAmount
        // of "9.99" adds 1 tag byte, 1 length byte and 4 bytes, 6 in all.
        if (Variant != StripeSeatVariant.Unspecified)
            size += 1 + pb::CodedOutputStream.ComputeEnumSize((int)Variant);
        if (UnitAmount.Length != 0)
            size += 1 + pb::CodedOutputStream.ComputeStringSize(UnitAmount);
        if (Currency.Length != 0)
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Currency);
        if (Interval.Length != 0)
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Interval);
        if (IntervalCount != 0)
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(IntervalCount);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public void MergeFrom(StripeSeatPriceQuote other)
    {
        // Only non-default values from other overwrite this quote, so merging in a quote whose
        // Interval is empty keeps the current Interval.
        if (other == null) return;
        if (other.Variant != StripeSeatVariant.Unspecified) Variant = other.Variant;
        if (other.UnitAmount.Length != 0) UnitAmount = other.UnitAmount;
        if (other.Currency.Length != 0) Currency = other.Currency;
        if (other.Interval.Length != 0) Interval = other.Interval;
        if (other.IntervalCount != 0) IntervalCount = other.IntervalCount;
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) => input.ReadRawMessage(this);

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
    {
        uint tag;
        // ReadTag returns 0 at the end of the input, which ends the loop.
        while ((tag = input.ReadTag()) != 0)
        {
            // Stop at an end-group tag.
            if ((tag & 7) == 4) return;
            // Tags are matched whole, wire type included, so a known field number arriving with an
            // unexpected wire type falls to default and is kept as an unknown field.
            switch (tag)
            {
                case 8:
                    // The integer is cast to the enum without a range check, so a value the enum
                    // does not name is stored as read and written back unchanged.
                    Variant = (StripeSeatVariant)input.ReadEnum();
                    break;
                case 18:
                    UnitAmount = input.ReadString();
                    break;
                case 26:
                    Currency = input.ReadString();
                    break;
                case 34:
                    Interval = input.ReadString();
                    break;
                case 40:
                    IntervalCount = input.ReadInt32();
                    break;
                default:
                    // Unrecognized fields are kept instead of dropped, so re-serializing this
                    // quote writes them out again.
                    _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

/// <summary>
/// Response carrying the seat pricing quotes.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class GetStripeSeatPricesResponse : pb::IMessage<GetStripeSeatPricesResponse>, pb::IBufferMessage
{
    private pb::UnknownFieldSet _unknownFields;

    public const int MetaFieldNumber = 1;
    /// <summary>
    /// Null when the response carried no meta; field 1 is written under tag 10 as a nested message
    /// only when non-null.
    /// </summary>
    private CtResponseMeta meta_;

    public const int QuotesFieldNumber = 2;
    /// <summary>
    /// Readonly and never null; parsing and MergeFrom append to this list rather than replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<StripeSeatPriceQuote> quotes_ = new();

    private static readonly pb::MessageParser<GetStripeSeatPricesResponse> _parser = new(() => new GetStripeSeatPricesResponse());
    /// <summary>
    /// Codec for each list element: field 2 as a length-delimited nested message under tag 18,
    /// parsed with StripeSeatPriceQuote.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<StripeSeatPriceQuote> _repeated_quotes_codec = pb::FieldCodec.ForMessage(18, StripeSeatPriceQuote.Parser);

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public static pb::MessageParser<GetStripeSeatPricesResponse> Parser => _parser;

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor => SubscriptionExchangeReflection.Descriptor.MessageTypes[12];

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public GetStripeSeatPricesResponse()
    {
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public GetStripeSeatPricesResponse(GetStripeSeatPricesResponse other) : this()
    {
        // Meta is cloned rather than shared, so changing the copy's Meta leaves the original
        // untouched.
        meta_ = other.meta_ != null ? other.meta_.Clone() : null;
        quotes_ = other.quotes_.Clone();
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public GetStripeSeatPricesResponse Clone() => new GetStripeSeatPricesResponse(this);

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public CtResponseMeta Meta
    {
        get => meta_;
        set => meta_ = value;
    }

    /// <summary>
    /// Exposed without a setter; callers add or clear entries in place.
    /// </summary>
    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public pbc::RepeatedField<StripeSeatPriceQuote> Quotes => quotes_;

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public override bool Equals(object other) => Equals(other as GetStripeSeatPricesResponse);

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public bool Equals(GetStripeSeatPricesResponse other)
    {
        if (ReferenceEquals(other, null)) return false;
        if (ReferenceEquals(other, this)) return true;
        // Two null metas count as equal, so responses without meta can still match; the quote
        // lists are compared element by element in order.
        if (!Equals(Meta, other.Meta)) return false;
        if (!quotes_.Equals(other.quotes_)) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (meta_ != null) hash ^= Meta.GetHashCode();
        hash ^= quotes_.GetHashCode();
        if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public override string ToString() => pb::JsonFormatter.ToDiagnosticString(this);

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) => output.WriteRawMessage(this);

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
    {
        if (meta_ != null)
        {
            output.WriteRawTag(10);
            output.WriteMessage(Meta);
        }
        // Each quote is written as its own tag 18 entry; an empty list writes nothing.
        quotes_.WriteTo(ref output, _repeated_quotes_codec);
        _unknownFields?.WriteTo(ref output);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        if (meta_ != null)
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(Meta);
        size += quotes_.CalculateSize(_repeated_quotes_codec);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public void MergeFrom(GetStripeSeatPricesResponse other)
    {
        if (other == null) return;
        // A meta from other is merged field by field into the existing one instead of replacing
        // it, with an empty meta created first when this response has none.
        if (other.meta_ != null)
        {
            if (meta_ == null) Meta = new CtResponseMeta();
            Meta.MergeFrom(other.Meta);
        }
        // Quotes from other are appended, so merging a response with 2 quotes into one with 3
        // yields 5, duplicates included.
        quotes_.Add(other.quotes_);
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) => input.ReadRawMessage(this);

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            // Stop at an end-group tag.
            if ((tag & 7) == 4) return;
            switch (tag)
            {
                case 10:
                    // A second meta entry in the same input merges into the first, the same rule
                    // MergeFrom follows.
                    if (meta_ == null) Meta = new CtResponseMeta();
                    input.ReadMessage(Meta);
                    break;
                case 18:
                    // Each tag 18 entry appends one quote, so repeated entries build up in stream
                    // order.
                    quotes_.AddEntriesFrom(ref input, _repeated_quotes_codec);
                    break;
                default:
                    _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

/// <summary>
/// Request to set the default payment method, optionally changing seats, plan and subscription term.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class SetDefaultMethodMessage : pb::IMessage<SetDefaultMethodMessage>, pb::IBufferMessage
{
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// Bit 0 records whether StripeSeatVariant was set; TotalSeats and PlanId carry their presence
    /// through null instead.
    /// </summary>
    private int _hasBits0;

    public const int MethodIdFieldNumber = 1;
    private string methodId_ = "";

    public const int TotalSeatsFieldNumber = 2;
    /// <summary>
    /// Null means absent; any value, 0 included, is sent as a wrapped integer under tag 18.
    /// </summary>
    private int? totalSeats_;

    public const int PlanIdFieldNumber = 3;
    /// <summary>
    /// Null means absent, and the setter accepts null to clear it; an empty string is still sent,
    /// because presence is tested by null rather than by length.
    /// </summary>
    private string planId_;

    public const int StripeSeatVariantFieldNumber = 4;
    private StripeSeatVariant stripeSeatVariant_;

    private static readonly pb::MessageParser<SetDefaultMethodMessage> _parser = new(() => new SetDefaultMethodMessage());
    /// <summary>
    /// The wrapper codecs put the value inside a nested Int32Value or StringValue message, which is
    /// what lets a zero or empty value be told apart from an absent one on the wire.
    /// </summary>
    private static readonly pb::FieldCodec<int?> _single_totalSeats_codec = pb::FieldCodec.ForStructWrapper<int>(18);
    private static readonly pb::FieldCodec<string> _single_planId_codec = pb::FieldCodec.ForClassWrapper<string>(26);
    /// <summary>
    /// Returned by the getter whenever bit 0 is clear.
    /// </summary>
    private static readonly StripeSeatVariant StripeSeatVariantDefaultValue = StripeSeatVariant.Unspecified;

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public static pb::MessageParser<SetDefaultMethodMessage> Parser => _parser;

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor => SubscriptionExchangeReflection.Descriptor.MessageTypes[13];

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public SetDefaultMethodMessage()
    {
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public SetDefaultMethodMessage(SetDefaultMethodMessage other) : this()
    {
        // The has-bit is copied first so the copy keeps the source's StripeSeatVariant presence;
        // the raw field is then copied directly, leaving the bit as copied.
        _hasBits0 = other._hasBits0;
        methodId_ = other.methodId_;
        TotalSeats = other.TotalSeats;
        PlanId = other.PlanId;
        stripeSeatVariant_ = other.stripeSeatVariant_;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public SetDefaultMethodMessage Clone() => new SetDefaultMethodMessage(this);

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public string MethodId
    {
        get => methodId_;
        // CheckNotNull throws on null; an empty MethodId counts as unset and is not written.
        set => methodId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public int? TotalSeats
    {
        get => totalSeats_;
        set => totalSeats_ = value;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public string PlanId
    {
        get => planId_;
        set => planId_ = value;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public StripeSeatVariant StripeSeatVariant
    {
        // When bit 0 is clear the getter returns Unspecified whatever the stored field holds.
        get => (_hasBits0 & 1) != 0 ? stripeSeatVariant_ : StripeSeatVariantDefaultValue;
        set
        {
            _hasBits0 |= 1;
            stripeSeatVariant_ = value;
        }
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public bool HasStripeSeatVariant => (_hasBits0 & 1) != 0;

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public void ClearStripeSeatVariant()
    {
        // Only the bit is cleared; the old value stays in stripeSeatVariant_ but the getter hides
        // it. For example, set a term, clear it, and the getter returns Unspecified and nothing is
        // written under tag 32.
        _hasBits0 &= ~1;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public override bool Equals(object other) => Equals(other as SetDefaultMethodMessage);

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public bool Equals(SetDefaultMethodMessage other)
    {
        if (ReferenceEquals(other, null)) return false;
        if (ReferenceEquals(other, this)) return true;
        if (MethodId != other.MethodId) return false;
        // Nullable comparison: null equals only null, so a message with TotalSeats 0 differs from
        // one with no seat count.
        if (TotalSeats != other.TotalSeats) return false;
        if (PlanId != other.PlanId) return false;
        if (StripeSeatVariant != other.StripeSeatVariant) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (MethodId.Length != 0) hash ^= MethodId.GetHashCode();
        if (totalSeats_.HasValue) hash ^= TotalSeats.GetHashCode();
        if (planId_ != null) hash ^= PlanId.GetHashCode();
        if (HasStripeSeatVariant) hash ^= StripeSeatVariant.GetHashCode();
        if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public override string ToString() => pb::JsonFormatter.ToDiagnosticString(this);

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) => output.WriteRawMessage(this);

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
    {
        if (MethodId.Length != 0)
        {
            output.WriteRawTag(10);
            output.WriteString(MethodId);
        }
        // Presence rather than value decides what is written, so TotalSeats set to 0 is still sent
        // as a wrapped zero.
        if (totalSeats_.HasValue)
            _single_totalSeats_codec.WriteTagAndValue(ref output, TotalSeats);
        if (planId_ != null)
            _single_planId_codec.WriteTagAndValue(ref output, PlanId);
        // Written whenever bit 0 is set, even when the value set was Unspecified, since presence
        // comes from the bit and not from the value.
        if (HasStripeSeatVariant)
        {
            output.WriteRawTag(32);
            output.WriteEnum((int)StripeSeatVariant);
        }
        _unknownFields?.WriteTo(ref output);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        if (MethodId.Length != 0)
            size += 1 + pb::CodedOutputStream.ComputeStringSize(MethodId);
        if (totalSeats_.HasValue)
            size += _single_totalSeats_codec.CalculateSizeWithTag(TotalSeats);
        if (planId_ != null)
            size += _single_planId_codec.CalculateSizeWithTag(PlanId);
        if (HasStripeSeatVariant)
            size += 1 + pb::CodedOutputStream.ComputeEnumSize((int)StripeSeatVariant);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public void MergeFrom(SetDefaultMethodMessage other)
    {
        if (other == null) return;
        if (other.MethodId.Length != 0) MethodId = other.MethodId;
        if (other.totalSeats_.HasValue)
        {
            // A wrapped zero from other fills in only a missing seat count: this 5 and other 0
            // keeps 5, this null and other 0 gives 0, and any non-zero value from other, such as
            // 7, replaces it.
            if (!totalSeats_.HasValue || other.TotalSeats != 0)
                TotalSeats = other.TotalSeats;
        }
        if (other.planId_ != null)
        {
            // Same rule for the plan: an empty plan from other fills in only a missing one, while
            // any non-empty plan replaces the current one.
            if (planId_ == null || other.PlanId != "")
                PlanId = other.PlanId;
        }
        if (other.HasStripeSeatVariant) StripeSeatVariant = other.StripeSeatVariant;
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) => input.ReadRawMessage(this);

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            // Stop at an end-group tag.
            if ((tag & 7) == 4) return;
            switch (tag)
            {
                case 10:
                    MethodId = input.ReadString();
                    break;
                case 18:
                {
                    // Parsing follows the MergeFrom rule, so a later wrapped zero in the same
                    // input does not overwrite an earlier non-zero seat count.
                    int? value = _single_totalSeats_codec.Read(ref input);
                    if (!totalSeats_.HasValue || value != 0)
                        TotalSeats = value;
                    break;
                }
                case 26:
                {
                    string value = _single_planId_codec.Read(ref input);
                    if (planId_ == null || value != "")
                        PlanId = value;
                    break;
                }
                case 32:
                    // Assigning through the property sets bit 0, so any term read from the input
                    // counts as present.
                    StripeSeatVariant = (StripeSeatVariant)input.ReadEnum();
                    break;
                default:
                    _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}
