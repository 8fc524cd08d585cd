/*
 * Defines two protobuf message classes: a subscription response carrying response metadata, a
 * subscription, seat counts, seat prices and an optional seat variant, and a seat-price message
 * with no declared fields. Both serialize through the Google.Protobuf buffer path. WriteTo hands
 * the message to the output stream, which calls back into InternalWriteTo, and
 * MergeFrom(CodedInputStream) routes into InternalMergeFrom, which dispatches on wire tags.
 * CalculateSize has to match InternalWriteTo byte for byte, because the library uses it to size
 * the length prefixes of nested messages. Fields not recognised during parsing are kept in an
 * unknown-field set and written back out, so they survive a round trip.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace ValnoNor.Proto
{
    /// <summary>
    /// Response message with eight fields. Presence is tracked per field: nested messages and
    /// wrapper fields (nullable int and nullable string) use null for absent, SeatCost uses the
    /// empty string, and IntervalVariant uses a bit in _hasBits0.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
    public sealed class GetSubscriptionResponse : pb::IMessage<GetSubscriptionResponse>, pb::IBufferMessage
    {
        /// <summary>
        /// Shared parser whose factory gives every parse a fresh empty instance, so parsing through
        /// Parser never merges into an existing object.
        /// </summary>
        private static readonly pb::MessageParser<GetSubscriptionResponse> _parser = new pb::MessageParser<GetSubscriptionResponse>(() => new GetSubscriptionResponse());
        /// <summary>
        /// Stays null until an unrecognised tag is read or merged in. Null means none, and the
        /// size, hash and write paths skip it.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;
        /// <summary>
        /// Presence bits. Only the value 1 is used, and it marks IntervalVariant as set; all other
        /// fields track presence through null or empty values.
        /// </summary>
        private int _hasBits0;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<GetSubscriptionResponse> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor
        {
            // Index 9 into the message types of the file descriptor. It must match this message's
            // position in the schema's declaration order.
            get { return SubscriptionExchangeReflection.Descriptor.MessageTypes[9]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetSubscriptionResponse()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetSubscriptionResponse(GetSubscriptionResponse other) : this()
        {
            // Copies the presence bits together with the raw intervalVariant_, so an unset variant
            // stays unset in the copy. Nested messages are deep-cloned so that edits to the copy
            // do not reach the original. Strings and nullable ints are immutable values and can be
            // shared.
            _hasBits0 = other._hasBits0;
            meta_ = other.meta_ != null ? other.meta_.Clone() : null;
            subscription_ = other.subscription_ != null ? other.subscription_.Clone() : null;
            ActiveUsers = other.ActiveUsers;
            seatCost_ = other.seatCost_;
            IntervalSeatCost = other.IntervalSeatCost;
            intervalVariant_ = other.intervalVariant_;
            MonthlySeatQuantity = other.MonthlySeatQuantity;
            IntervalSeatQuantity = other.IntervalSeatQuantity;
            // A null unknown-field set stays null in the copy.
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetSubscriptionResponse Clone()
        {
            return new GetSubscriptionResponse(this);
        }

        public const int MetaFieldNumber = 1;
        /// <summary>
        /// No default instance is created, so Meta returns null when the field was never set or
        /// parsed.
        /// </summary>
        private CtResponseMeta meta_;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public CtResponseMeta Meta
        {
            get { return meta_; }
            set { meta_ = value; }
        }

        public const int SubscriptionFieldNumber = 2;
        private SubscriptionClass subscription_;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public SubscriptionClass Subscription
        {
            get { return subscription_; }
            set { subscription_ = value; }
        }

        public const int ActiveUsersFieldNumber = 3;
        /// <summary>
        /// Wrapper codec for field 3. Tag 26 is field 3 with wire type 2 (length-delimited),
        /// because the nullable int travels as a nested wrapper message. Null means absent, which
        /// is distinct from an explicit 0.
        /// </summary>
        private static readonly pb::FieldCodec<int?> _single_activeUsers_codec = pb::FieldCodec.ForStructWrapper<int>(26);
        private int? activeUsers_;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int? ActiveUsers
        {
            get { return activeUsers_; }
            set { activeUsers_ = value; }
        }

        public const int SeatCostFieldNumber = 4;
        /// <summary>
        /// Plain string field whose default is "" and which never holds null. An empty value is not
        /// written, so on the wire empty and absent look the same.
        /// </summary>
        private string seatCost_ = "";

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string SeatCost
        {
            get { return seatCost_; }
            // Rejects null by throwing instead of storing it. To clear the field, assign "".
            set { seatCost_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        public const int IntervalSeatCostFieldNumber = 5;
        /// <summary>
        /// Wrapper codec for field 5. Tag 42 is field 5 with wire type 2. Null means absent, while
        /// "" means present but empty and is still written.
        /// </summary>
        private static readonly pb::FieldCodec<string> _single_intervalSeatCost_codec = pb::FieldCodec.ForClassWrapper<string>(42);
        private string intervalSeatCost_;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string IntervalSeatCost
        {
            get { return intervalSeatCost_; }
            set { intervalSeatCost_ = value; }
        }

        public const int IntervalVariantFieldNumber = 6;
        /// <summary>
        /// The value the getter reports while the presence bit is clear.
        /// </summary>
        private static readonly StripeSeatVariant IntervalVariantDefaultValue = StripeSeatVariant.Unspecified;
        private StripeSeatVariant intervalVariant_;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public StripeSeatVariant IntervalVariant
        {
            get
            {
                // While the bit is clear the getter returns the default, even if intervalVariant_
                // still holds an older value from before ClearIntervalVariant.
                if ((_hasBits0 & 1) != 0) { return intervalVariant_; }
                else { return IntervalVariantDefaultValue; }
            }
            set
            {
                // Any assignment marks the field present, including an assignment of Unspecified,
                // so the value is then written to the wire.
                _hasBits0 |= 1;
                intervalVariant_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool HasIntervalVariant
        {
            get { return (_hasBits0 & 1) != 0; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void ClearIntervalVariant()
        {
            // Clears only the presence bit. The stored value stays in place but the getter hides
            // it.
            _hasBits0 &= ~1;
        }

        public const int MonthlySeatQuantityFieldNumber = 7;
        /// <summary>
        /// Tag 58 is field 7 with wire type 2, the wrapped form of the nullable int.
        /// </summary>
        private static readonly pb::FieldCodec<int?> _single_monthlySeatQuantity_codec = pb::FieldCodec.ForStructWrapper<int>(58);
        private int? monthlySeatQuantity_;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int? MonthlySeatQuantity
        {
            get { return monthlySeatQuantity_; }
            set { monthlySeatQuantity_ = value; }
        }

        public const int IntervalSeatQuantityFieldNumber = 8;
        /// <summary>
        /// Tag 66 is field 8 with wire type 2, the wrapped form of the nullable int.
        /// </summary>
        private static readonly pb::FieldCodec<int?> _single_intervalSeatQuantity_codec = pb::FieldCodec.ForStructWrapper<int>(66);
        private int? intervalSeatQuantity_;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int? IntervalSeatQuantity
        {
            get { return intervalSeatQuantity_; }
            set { intervalSeatQuantity_ = value; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            // The as-cast gives null for any other type, so the typed overload returns false.
            return Equals(other as GetSubscriptionResponse);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(GetSubscriptionResponse other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // Nested messages are compared by value through their own Equals, and two nulls count
            // as equal.
            if (!object.Equals(Meta, other.Meta)) return false;
            if (!object.Equals(Subscription, other.Subscription)) return false;
            // Comparison of nullable ints: an absent ActiveUsers (null) is not equal to an
            // explicit 0.
            if (ActiveUsers != other.ActiveUsers) return false;
            if (SeatCost != other.SeatCost) return false;
            if (IntervalSeatCost != other.IntervalSeatCost) return false;
            // Compares through the getter, so when the presence bit is clear the reported default
            // is what gets compared.
            if (IntervalVariant != other.IntervalVariant) return false;
            if (MonthlySeatQuantity != other.MonthlySeatQuantity) return false;
            if (IntervalSeatQuantity != other.IntervalSeatQuantity) return false;
            // Unknown fields also take part in equality, so two messages with the same known
            // fields but different unrecognised content are not equal.
            return object.Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            // Starts at 1 and XORs in the hash of each present field only, so an empty message
            // hashes to 1.
            int hash = 1;
            if (meta_ != null) hash ^= Meta.GetHashCode();
            if (subscription_ != null) hash ^= Subscription.GetHashCode();
            if (activeUsers_ != null) hash ^= ActiveUsers.GetHashCode();
            if (SeatCost.Length != 0) hash ^= SeatCost.GetHashCode();
            if (intervalSeatCost_ != null) hash ^= IntervalSeatCost.GetHashCode();
            if (HasIntervalVariant) hash ^= IntervalVariant.GetHashCode();
            if (monthlySeatQuantity_ != null) hash ^= MonthlySeatQuantity.GetHashCode();
            if (intervalSeatQuantity_ != null) hash ^= IntervalSeatQuantity.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString()
        {
            // Renders the message as diagnostic JSON, which DebuggerDisplay also uses.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output)
        {
            // WriteRawMessage calls back into InternalWriteTo below.
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
        {
            // Fields are written in ascending field-number order and only when present. Tag 10 is
            // field 1 with wire type 2, followed by a length prefix and the nested message bytes.
            if (meta_ != null)
            {
                output.WriteRawTag(10);
                output.WriteMessage(Meta);
            }
            if (subscription_ != null)
            {
                output.WriteRawTag(18);
                output.WriteMessage(Subscription);
            }
            // The codec writes tag 26, a length and the inner int value. A present 0 is therefore
            // still written.
            if (activeUsers_ != null)
            {
                _single_activeUsers_codec.WriteTagAndValue(ref output, ActiveUsers);
            }
            // An empty SeatCost is skipped. Tag 34 is field 4 with wire type 2.
            if (SeatCost.Length != 0)
            {
                output.WriteRawTag(34);
                output.WriteString(SeatCost);
            }
            if (intervalSeatCost_ != null)
            {
                _single_intervalSeatCost_codec.WriteTagAndValue(ref output, IntervalSeatCost);
            }
            // Tag 48 is field 6 with wire type 0 (varint). The enum is written as its int value.
            if (HasIntervalVariant)
            {
                output.WriteRawTag(48);
                output.WriteEnum((int)IntervalVariant);
            }
            if (monthlySeatQuantity_ != null)
            {
                _single_monthlySeatQuantity_codec.WriteTagAndValue(ref output, MonthlySeatQuantity);
            }
            if (intervalSeatQuantity_ != null)
            {
                _single_intervalSeatQuantity_codec.WriteTagAndValue(ref output, IntervalSeatQuantity);
            }
            // Unknown fields go last, as the raw bytes that were read.
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            // Mirrors InternalWriteTo field by field. Each "1 +" is the one-byte tag that field
            // numbers 1 to 15 need. For SeatCost "abc": 1 tag byte, 1 length byte and 3 data bytes
            // give 5.
            int size = 0;
            if (meta_ != null)
            {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(Meta);
            }
            if (subscription_ != null)
            {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(Subscription);
            }
            if (activeUsers_ != null)
            {
                // The codec's size already includes its own tag and the wrapper's length prefix.
                size += _single_activeUsers_codec.CalculateSizeWithTag(ActiveUsers);
            }
            if (SeatCost.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(SeatCost);
            }
            if (intervalSeatCost_ != null)
            {
                size += _single_intervalSeatCost_codec.CalculateSizeWithTag(IntervalSeatCost);
            }
            if (HasIntervalVariant)
            {
                size += 1 + pb::CodedOutputStream.ComputeEnumSize((int)IntervalVariant);
            }
            if (monthlySeatQuantity_ != null)
            {
                size += _single_monthlySeatQuantity_codec.CalculateSizeWithTag(MonthlySeatQuantity);
            }
            if (intervalSeatQuantity_ != null)
            {
                size += _single_intervalSeatQuantity_codec.CalculateSizeWithTag(IntervalSeatQuantity);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(GetSubscriptionResponse other)
        {
            // A null source is ignored and leaves this message unchanged.
            if (other == null)
            {
                return;
            }
            // Creates an empty Meta if needed and then merges recursively, so sub-fields set here
            // but absent in other.Meta survive.
            if (other.meta_ != null)
            {
                if (meta_ == null)
                {
                    Meta = new CtResponseMeta();
                }
                Meta.MergeFrom(other.Meta);
            }
            if (other.subscription_ != null)
            {
                if (subscription_ == null)
                {
                    Subscription = new SubscriptionClass();
                }
                Subscription.MergeFrom(other.Subscription);
            }
            if (other.activeUsers_ != null)
            {
                // A present value in other overwrites a null here, but a present 0 does not
                // overwrite an existing value. Example: this 5 with other 0 keeps 5, this null
                // with other 0 gives 0, and this 5 with other 7 gives 7.
                if (activeUsers_ == null || other.ActiveUsers != 0)
                {
                    ActiveUsers = other.ActiveUsers;
                }
            }
            // Replaced only when non-empty, so merging can never clear an existing SeatCost.
            if (other.SeatCost.Length != 0)
            {
                SeatCost = other.SeatCost;
            }
            if (other.intervalSeatCost_ != null)
            {
                // Same rule for the string wrapper: a present "" fills a null here but does not
                // overwrite an existing string.
                if (intervalSeatCost_ == null || other.IntervalSeatCost != "")
                {
                    IntervalSeatCost = other.IntervalSeatCost;
                }
            }
            // Copied only when set in other. Going through the setter also marks the field present
            // here.
            if (other.HasIntervalVariant)
            {
                IntervalVariant = other.IntervalVariant;
            }
            if (other.monthlySeatQuantity_ != null)
            {
                if (monthlySeatQuantity_ == null || other.MonthlySeatQuantity != 0)
                {
                    MonthlySeatQuantity = other.MonthlySeatQuantity;
                }
            }
            if (other.intervalSeatQuantity_ != null)
            {
                if (intervalSeatQuantity_ == null || other.IntervalSeatQuantity != 0)
                {
                    IntervalSeatQuantity = other.IntervalSeatQuantity;
                }
            }
            // Combines both unknown-field sets. Fields are kept even when both sides carry the
            // same number.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input)
        {
            // ReadRawMessage calls into InternalMergeFrom. Parsing merges into the current state
            // and does not reset it first.
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the input or at the end of the current
            // length-limited message, which ends the loop.
            while ((tag = input.ReadTag()) != 0)
            {
                // The low three bits of a tag are the wire type, and 4 marks the end of a group.
                if ((tag & 7) == 4)
                {
                    // Abort on any end group tag.
                    return;
                }
                switch (tag)
                {
                    default:
                        // The switch matches full tags, so a known field number that arrives with
                        // an unexpected wire type also lands here. For example, field 3 sent as a
                        // varint has tag 24 and is kept as an unknown field.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10:
                    {
                        // A repeated occurrence of field 1 merges into the existing Meta instead
                        // of replacing it.
                        if (meta_ == null)
                        {
                            Meta = new CtResponseMeta();
                        }
                        input.ReadMessage(Meta);
                        break;
                    }
                    case 18:
                    {
                        if (subscription_ == null)
                        {
                            Subscription = new SubscriptionClass();
                        }
                        input.ReadMessage(Subscription);
                        break;
                    }
                    case 26:
                    {
                        // Same rule as MergeFrom: a later occurrence carrying 0 does not overwrite
                        // a value already read.
                        int? value = _single_activeUsers_codec.Read(ref input);
                        if (activeUsers_ == null || value != 0)
                        {
                            ActiveUsers = value;
                        }
                        break;
                    }
                    case 34:
                    {
                        // The last occurrence wins, even if it is empty.
                        SeatCost = input.ReadString();
                        break;
                    }
                    case 42:
                    {
                        string value = _single_intervalSeatCost_codec.Read(ref input);
                        if (intervalSeatCost_ == null || value != "")
                        {
                            IntervalSeatCost = value;
                        }
                        break;
                    }
                    case 48:
                    {
                        // The cast does no range check, so a number the enum does not define is
                        // kept as its raw int value.
                        IntervalVariant = (StripeSeatVariant)input.ReadEnum();
                        break;
                    }
                    case 58:
                    {
                        int? value = _single_monthlySeatQuantity_codec.Read(ref input);
                        if (monthlySeatQuantity_ == null || value != 0)
                        {
                            MonthlySeatQuantity = value;
                        }
                        break;
                    }
                    case 66:
                    {
                        int? value = _single_intervalSeatQuantity_codec.Read(ref input);
                        // A later occurrence carrying 0 leaves an earlier non-null quantity in
                        // place.
                        if (intervalSeatQuantity_ == null || value != 0)
                        {
                            IntervalSeatQuantity = value;
                        }
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Message with no declared fields, located at index 10 of the file descriptor's message types.
    /// Its only state is the unknown-field set, so whatever it parses it writes back unchanged.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
    public sealed class GetStripeSeatPricesMessage : pb::IMessage<GetStripeSeatPricesMessage>, pb::IBufferMessage
    {
        private static readonly pb::MessageParser<GetStripeSeatPricesMessage> _parser = new pb::MessageParser<GetStripeSeatPricesMessage>(() => new GetStripeSeatPricesMessage());
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<GetStripeSeatPricesMessage> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor
        {
            get { return SubscriptionExchangeReflection.Descriptor.MessageTypes[10]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetStripeSeatPricesMessage()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetStripeSeatPricesMessage(GetStripeSeatPricesMessage other) : this()
        {
            // Copying means cloning the unknown fields; a null set stays null.
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetStripeSeatPricesMessage Clone()
        {
            return new GetStripeSeatPricesMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as GetStripeSeatPricesMessage);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(GetStripeSeatPricesMessage other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // Equality depends only on unknown fields, so two freshly constructed instances are
            // equal.
            return object.Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            // An instance with no unknown fields hashes to 1.
            int hash = 1;
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString()
        {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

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
            // An empty instance serializes to zero bytes.
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            // The size is zero unless unknown fields were parsed or merged in.
            int size = 0;
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(GetStripeSeatPricesMessage other)
        {
            if (other == null)
            {
                return;
            }
            // The only state to merge is the unknown fields.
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
            // Reads until ReadTag returns 0 at the end of the input or message limit.
            while ((tag = input.ReadTag()) != 0)
            {
                if ((tag & 7) == 4)
                {
                    // Abort on any end group tag.
                    return;
                }
                // Every tag other than an end-group tag is stored as an unknown field, so any
                // field's payload is kept for re-serialization.
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            }
        }
    }
}
