/*
 * Protobuf message types for three task-card requests: changing a card's sprint, deleting a card
 * and binding a card to a customer. Each class follows the Google.Protobuf message contract: a
 * static parser and descriptor, a copy constructor behind Clone, setters that reject null, value
 * equality and hashing, and paired size, write and parse methods that must agree on the same tags.
 * Plain string fields are left off the wire when empty. SetTasksCardSprintMessage tracks SprintId
 * presence through a nullable backing field, so an explicitly set empty id is still sent.
 * Unrecognised fields are kept in _unknownFields and written back out.
 */
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace ValnoNor.Proto
{
    /// <summary>
    /// Запрос на изменение спринта карточки.
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class SetTasksCardSprintMessage : IMessage<SetTasksCardSprintMessage>, IMessage, IEquatable<SetTasksCardSprintMessage>, IDeepCloneable<SetTasksCardSprintMessage>, IBufferMessage
    {
        /// <summary>
        /// Proto field numbers. Each wire tag below is (number &lt;&lt; 3) | wire type; for example
        /// SprintId 3 with length-delimited type 2 gives 26, and ClearSprintFlag 4 with varint type
        /// 0 gives 32.
        /// </summary>
        public const int NamespaceIdFieldNumber = 1;
        public const int CardIdFieldNumber = 2;
        public const int SprintIdFieldNumber = 3;
        public const int ClearSprintFlagFieldNumber = 4;

        /// <summary>
        /// Shared parser whose factory gives each parse a fresh empty instance.
        /// </summary>
        private static readonly MessageParser<SetTasksCardSprintMessage> _parser = new MessageParser<SetTasksCardSprintMessage>(() => new SetTasksCardSprintMessage());
        /// <summary>
        /// Value that SprintId returns while sprintId_ is null.
        /// </summary>
        private static readonly string SprintIdDefaultValue = "";

        private UnknownFieldSet? _unknownFields;
        private string namespaceId_ = "";
        private string cardId_ = "";
        /// <summary>
        /// Null means the sprint id was never set, which is what HasSprintId reports.
        /// </summary>
        private string? sprintId_;
        private bool clearSprintFlag_;

        public static MessageParser<SetTasksCardSprintMessage> Parser => _parser;

        /// <summary>
        /// The descriptor is looked up by position in the file's message list, so the index must
        /// match the order in that reflection data.
        /// </summary>
        public static MessageDescriptor Descriptor => OfficeTasksModelsReflection.Descriptor.MessageTypes[28];

        MessageDescriptor IMessage.Descriptor => Descriptor;

        public SetTasksCardSprintMessage()
        {
        }

        /// <summary>
        /// Copies field by field. Strings are immutable, so only the unknown-field set needs
        /// cloning for the copy to be independent.
        /// </summary>
        public SetTasksCardSprintMessage(SetTasksCardSprintMessage other) : this()
        {
            namespaceId_ = other.namespaceId_;
            cardId_ = other.cardId_;
            sprintId_ = other.sprintId_;
            clearSprintFlag_ = other.clearSprintFlag_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        public SetTasksCardSprintMessage Clone() => new SetTasksCardSprintMessage(this);

        public string NamespaceId
        {
            get => namespaceId_;
            // ProtoPreconditions throws ArgumentNullException on null; an empty string is the way
            // to hold no value.
            set => namespaceId_ = ProtoPreconditions.CheckNotNull(value, "value");
        }

        public string CardId
        {
            get => cardId_;
            set => cardId_ = ProtoPreconditions.CheckNotNull(value, "value");
        }

        public string SprintId
        {
            // Reads as the empty default when unset, so only HasSprintId tells unset apart from
            // empty.
            get => sprintId_ ?? SprintIdDefaultValue;
            // Any assignment, even of an empty string, makes HasSprintId true.
            set => sprintId_ = ProtoPreconditions.CheckNotNull(value, "value");
        }

        public bool HasSprintId => sprintId_ != null;

        /// <summary>
        /// Returns the field to the unset state. This is separate from ClearSprintFlag, a boolean
        /// sent to the server.
        /// </summary>
        public void ClearSprintId()
        {
            sprintId_ = null;
        }

        public bool ClearSprintFlag
        {
            get => clearSprintFlag_;
            set => clearSprintFlag_ = value;
        }

        public override bool Equals(object? other) => Equals(other as SetTasksCardSprintMessage);

        /// <summary>
        /// Compares the fields through their getters and then the unknown fields; a reference match
        /// returns early.
        /// </summary>
        public bool Equals(SetTasksCardSprintMessage? other)
        {
            if (other is null) return false;
            if (ReferenceEquals(other, this)) return true;
            if (NamespaceId != other.NamespaceId) return false;
            if (CardId != other.CardId) return false;
            if (SprintId != other.SprintId) return false;
            if (ClearSprintFlag != other.ClearSprintFlag) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        public override int GetHashCode()
        {
            // Starts at 1 and XORs in the hash of each non-default field and of the unknown
            // fields; for example a message with only CardId set hashes to 1 ^
            // CardId.GetHashCode().
            int hash = 1;
            if (NamespaceId.Length != 0) hash ^= NamespaceId.GetHashCode();
            if (CardId.Length != 0) hash ^= CardId.GetHashCode();
            if (HasSprintId) hash ^= SprintId.GetHashCode();
            if (ClearSprintFlag) hash ^= ClearSprintFlag.GetHashCode();
            if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Renders diagnostic JSON, which the DebuggerDisplay attribute shows in the debugger.
        /// </summary>
        public override string ToString() => JsonFormatter.ToDiagnosticString(this);

        public void WriteTo(CodedOutputStream output)
        {
            // Hands off to IBufferMessage.InternalWriteTo through the span-based writer.
            output.WriteRawMessage(this);
        }

        /// <summary>
        /// Fields are written in field-number order, each only when non-default or, for SprintId,
        /// when present. CalculateSize must count exactly the same fields.
        /// </summary>
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            if (NamespaceId.Length != 0)
            {
                // Tag 10 is field 1 with wire type 2, a length-prefixed string.
                output.WriteRawTag(10);
                output.WriteString(NamespaceId);
            }
            if (CardId.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(CardId);
            }
            if (HasSprintId)
            {
                output.WriteRawTag(26);
                output.WriteString(SprintId);
            }
            // False is never written, so a receiver reads a missing flag as false.
            if (ClearSprintFlag)
            {
                output.WriteRawTag(32);
                output.WriteBool(ClearSprintFlag);
            }
            _unknownFields?.WriteTo(ref output);
        }

        public int CalculateSize()
        {
            int size = 0;
            // Adds one tag byte, the varint length and the UTF-8 bytes; for example NamespaceId
            // "ab" adds 1 + (1 + 2) = 4.
            if (NamespaceId.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(NamespaceId);
            if (CardId.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(CardId);
            if (HasSprintId) size += 1 + CodedOutputStream.ComputeStringSize(SprintId);
            // One tag byte plus one byte for the boolean varint.
            if (ClearSprintFlag) size += 1 + 1;
            if (_unknownFields != null) size += _unknownFields.CalculateSize();
            return size;
        }

        public void MergeFrom(SetTasksCardSprintMessage other)
        {
            // Only non-default values in other overwrite this message, so an empty string there
            // never clears a value here.
            if (other == null) return;
            if (other.NamespaceId.Length != 0) NamespaceId = other.NamespaceId;
            if (other.CardId.Length != 0) CardId = other.CardId;
            // Presence decides instead of length, so a set empty SprintId does overwrite.
            if (other.HasSprintId) SprintId = other.SprintId;
            // Only true is copied, so a merge can set the flag but never reset it to false.
            if (other.ClearSprintFlag) ClearSprintFlag = other.ClearSprintFlag;
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        public void MergeFrom(CodedInputStream input)
        {
            // Hands off to InternalMergeFrom through the buffer-based reader.
            input.ReadRawMessage(this);
        }

        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            // ReadTag returns 0 at the end of input, which ends the loop.
            while ((tag = input.ReadTag()) != 0)
            {
                // Wire type 4 is an end-group tag, and returning hands control back to the
                // enclosing reader.
                if ((tag & 7) == 4)
                    return;

                // Known tags assign through the setters, so a repeated field keeps the last value
                // read; for instance two tag 18 entries leave the second CardId.
                switch (tag)
                {
                    case 10:
                        NamespaceId = input.ReadString();
                        break;
                    case 18:
                        CardId = input.ReadString();
                        break;
                    case 26:
                        // Going through the setter marks SprintId as present even when the string
                        // read is empty.
                        SprintId = input.ReadString();
                        break;
                    case 32:
                        ClearSprintFlag = input.ReadBool();
                        break;
                    default:
                        // Unrecognised tags, including a known field number sent with another wire
                        // type, are kept instead of dropped.
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Запрос на удаление карточки.
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class DeleteTasksCardMessage : IMessage<DeleteTasksCardMessage>, IMessage, IEquatable<DeleteTasksCardMessage>, IDeepCloneable<DeleteTasksCardMessage>, IBufferMessage
    {
        /// <summary>
        /// Two string fields with the same numbers and tags as the first two of
        /// SetTasksCardSprintMessage. Neither tracks presence, so empty strings are never written.
        /// </summary>
        public const int NamespaceIdFieldNumber = 1;
        public const int CardIdFieldNumber = 2;

        private static readonly MessageParser<DeleteTasksCardMessage> _parser = new MessageParser<DeleteTasksCardMessage>(() => new DeleteTasksCardMessage());

        private UnknownFieldSet? _unknownFields;
        private string namespaceId_ = "";
        private string cardId_ = "";

        public static MessageParser<DeleteTasksCardMessage> Parser => _parser;

        /// <summary>
        /// The descriptor position sits directly after the sprint message's entry.
        /// </summary>
        public static MessageDescriptor Descriptor => OfficeTasksModelsReflection.Descriptor.MessageTypes[29];

        MessageDescriptor IMessage.Descriptor => Descriptor;

        public DeleteTasksCardMessage()
        {
        }

        /// <summary>
        /// Copies both ids and clones the unknown fields so the copy is independent.
        /// </summary>
        public DeleteTasksCardMessage(DeleteTasksCardMessage other) : this()
        {
            namespaceId_ = other.namespaceId_;
            cardId_ = other.cardId_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        public DeleteTasksCardMessage Clone() => new DeleteTasksCardMessage(this);

        public string NamespaceId
        {
            get => namespaceId_;
            set => namespaceId_ = ProtoPreconditions.CheckNotNull(value, "value");
        }

        public string CardId
        {
            get => cardId_;
            set => cardId_ = ProtoPreconditions.CheckNotNull(value, "value");
        }

        public override bool Equals(object? other) => Equals(other as DeleteTasksCardMessage);

        public bool Equals(DeleteTasksCardMessage? other)
        {
            if (other is null) return false;
            if (ReferenceEquals(other, this)) return true;
            // Plain string comparison; for these fields an empty string and an unset field are the
            // same state.
            if (NamespaceId != other.NamespaceId) return false;
            if (CardId != other.CardId) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        public override int GetHashCode()
        {
            // Same scheme as above: 1 XORed with the hashes of the non-empty fields and the
            // unknown fields.
            int hash = 1;
            if (NamespaceId.Length != 0) hash ^= NamespaceId.GetHashCode();
            if (CardId.Length != 0) hash ^= CardId.GetHashCode();
            if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        public override string ToString() => JsonFormatter.ToDiagnosticString(this);

        public void WriteTo(CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        /// <summary>
        /// Writes tag 10 and tag 18 only for non-empty ids, followed by any preserved unknown
        /// fields.
        /// </summary>
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            if (NamespaceId.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(NamespaceId);
            }
            if (CardId.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(CardId);
            }
            _unknownFields?.WriteTo(ref output);
        }

        public int CalculateSize()
        {
            int size = 0;
            // Each non-empty string costs one tag byte plus its length prefix and bytes.
            if (NamespaceId.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(NamespaceId);
            if (CardId.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(CardId);
            if (_unknownFields != null) size += _unknownFields.CalculateSize();
            return size;
        }

        public void MergeFrom(DeleteTasksCardMessage other)
        {
            if (other == null) return;
            // Empty strings in other leave the current values in place.
            if (other.NamespaceId.Length != 0) NamespaceId = other.NamespaceId;
            if (other.CardId.Length != 0) CardId = other.CardId;
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        public void MergeFrom(CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                // Stops at an end-group tag, as in the sprint message.
                if ((tag & 7) == 4)
                    return;

                switch (tag)
                {
                    case 10:
                        NamespaceId = input.ReadString();
                        break;
                    case 18:
                        CardId = input.ReadString();
                        break;
                    default:
                        // Unknown tags are preserved for writing back out.
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Запрос на привязку карточки к клиенту.
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class BindTasksCustomerMessage : IMessage<BindTasksCustomerMessage>, IMessage, IEquatable<BindTasksCustomerMessage>, IDeepCloneable<BindTasksCustomerMessage>, IBufferMessage
    {
        /// <summary>
        /// CustomerId is field 3 with plain string rules, unlike SprintId in
        /// SetTasksCardSprintMessage, so an empty customer id is not written and reads back as
        /// empty.
        /// </summary>
        public const int NamespaceIdFieldNumber = 1;
        public const int CardIdFieldNumber = 2;
        public const int CustomerIdFieldNumber = 3;

        private static readonly MessageParser<BindTasksCustomerMessage> _parser = new MessageParser<BindTasksCustomerMessage>(() => new BindTasksCustomerMessage());

        private UnknownFieldSet? _unknownFields;
        private string namespaceId_ = "";
        private string cardId_ = "";
        private string customerId_ = "";

        public static MessageParser<BindTasksCustomerMessage> Parser => _parser;

        public static MessageDescriptor Descriptor => OfficeTasksModelsReflection.Descriptor.MessageTypes[30];

        MessageDescriptor IMessage.Descriptor => Descriptor;

        public BindTasksCustomerMessage()
        {
        }

        /// <summary>
        /// Copies the three ids and clones the unknown fields.
        /// </summary>
        public BindTasksCustomerMessage(BindTasksCustomerMessage other) : this()
        {
            namespaceId_ = other.namespaceId_;
            cardId_ = other.cardId_;
            customerId_ = other.customerId_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        public BindTasksCustomerMessage Clone() => new BindTasksCustomerMessage(this);

        public string NamespaceId
        {
            get => namespaceId_;
            set => namespaceId_ = ProtoPreconditions.CheckNotNull(value, "value");
        }

        public string CardId
        {
            get => cardId_;
            set => cardId_ = ProtoPreconditions.CheckNotNull(value, "value");
        }

        public string CustomerId
        {
            get => customerId_;
            // Null is rejected here, and OfficeClient.BindTasksCustomerAsync assigns its argument
            // directly, so a null id fails in this setter.
            set => customerId_ = ProtoPreconditions.CheckNotNull(value, "value");
        }

        public override bool Equals(object? other) => Equals(other as BindTasksCustomerMessage);

        public bool Equals(BindTasksCustomerMessage? other)
        {
            if (other is null) return false;
            if (ReferenceEquals(other, this)) return true;
            if (NamespaceId != other.NamespaceId) return false;
            if (CardId != other.CardId) return false;
            if (CustomerId != other.CustomerId) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        public override int GetHashCode()
        {
            int hash = 1;
            // Each of the three ids is hashed only when non-empty, on top of the starting value 1.
            if (NamespaceId.Length != 0) hash ^= NamespaceId.GetHashCode();
            if (CardId.Length != 0) hash ^= CardId.GetHashCode();
            if (CustomerId.Length != 0) hash ^= CustomerId.GetHashCode();
            if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        public override string ToString() => JsonFormatter.ToDiagnosticString(this);

        public void WriteTo(CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            if (NamespaceId.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(NamespaceId);
            }
            if (CardId.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(CardId);
            }
            // Tag 26 is field 3 with wire type 2, the same tag value SprintId uses in its own
            // message.
            if (CustomerId.Length != 0)
            {
                output.WriteRawTag(26);
                output.WriteString(CustomerId);
            }
            _unknownFields?.WriteTo(ref output);
        }

        public int CalculateSize()
        {
            int size = 0;
            // Each present id adds one tag byte plus its length-prefixed size, matching the three
            // writes above.
            if (NamespaceId.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(NamespaceId);
            if (CardId.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(CardId);
            if (CustomerId.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(CustomerId);
            if (_unknownFields != null) size += _unknownFields.CalculateSize();
            return size;
        }

        public void MergeFrom(BindTasksCustomerMessage other)
        {
            if (other == null) return;
            // As with the other messages, only non-empty ids in other replace the current ones.
            if (other.NamespaceId.Length != 0) NamespaceId = other.NamespaceId;
            if (other.CardId.Length != 0) CardId = other.CardId;
            if (other.CustomerId.Length != 0) CustomerId = other.CustomerId;
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        public void MergeFrom(CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                // An end-group tag ends this message's fields.
                if ((tag & 7) == 4)
                    return;

                switch (tag)
                {
                    case 10:
                        NamespaceId = input.ReadString();
                        break;
                    case 18:
                        CardId = input.ReadString();
                        break;
                    // Tag 26 maps to CustomerId here, not to a sprint id.
                    case 26:
                        CustomerId = input.ReadString();
                        break;
                    default:
                        // Unknown tags are kept so they survive a round trip.
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                }
            }
        }
    }
}
