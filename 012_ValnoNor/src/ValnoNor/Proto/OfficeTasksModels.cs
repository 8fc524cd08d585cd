/*
 * Protocol Buffers message classes for reading and changing a user's task preferences and for
 * carrying task operation results. Each class stores its fields in private members and keeps any
 * fields it does not recognise in an UnknownFieldSet so they survive a read-then-write round trip.
 * WriteTo and MergeFrom(CodedInputStream) hand off to the library, which calls back into
 * InternalWriteTo and InternalMergeFrom to encode and decode the wire format. The two response
 * classes embed CtResponseMeta and TasksUserPrefsMessage as sub-messages and copy, compare, size
 * and merge them by calling those types' own methods.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace ValnoNor.Proto;

/// <summary>
/// Request message with a single string field, field 1, which is omitted from the wire when it is
/// empty.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class GetTasksUserPrefsMessage : IMessage<GetTasksUserPrefsMessage>, IMessage, IEquatable<GetTasksUserPrefsMessage>, IDeepCloneable<GetTasksUserPrefsMessage>, IBufferMessage
{
    /// <summary>
    /// One shared parser per type; its factory returns a fresh empty instance that the parser then
    /// fills by merging input into it.
    /// </summary>
    private static readonly MessageParser<GetTasksUserPrefsMessage> _parser = new MessageParser<GetTasksUserPrefsMessage>(() => new GetTasksUserPrefsMessage());
    private UnknownFieldSet _unknownFields;

    public const int NamespaceIdFieldNumber = 1;
    /// <summary>
    /// Starts as the empty string rather than null, so Length checks elsewhere in this class never
    /// meet a null.
    /// </summary>
    private string namespaceId_ = "";

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public static MessageParser<GetTasksUserPrefsMessage> Parser => _parser;

    /// <summary>
    /// Takes the entry at index 42 of the reflection descriptor's message list; this index and 43
    /// to 45 below must keep matching each class's position in that list.
    /// </summary>
    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor => OfficeTasksModelsReflection.Descriptor.MessageTypes[42];

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor => Descriptor;

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public GetTasksUserPrefsMessage()
    {
    }

    /// <summary>
    /// Strings are immutable, so copying the reference is enough; only the unknown-field set needs
    /// its own clone, so the copy and the original never share mutable state.
    /// </summary>
    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public GetTasksUserPrefsMessage(GetTasksUserPrefsMessage other) : this()
    {
        namespaceId_ = other.namespaceId_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public GetTasksUserPrefsMessage Clone()
    {
        return new GetTasksUserPrefsMessage(this);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public string NamespaceId
    {
        get => namespaceId_;
        // Rejects null with an ArgumentNullException; to clear the field, assign the empty string.
        set => namespaceId_ = ProtoPreconditions.CheckNotNull(value, "value");
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
        // A null argument or an object of another type becomes null through the cast, and the
        // typed overload then returns false.
        return Equals(other as GetTasksUserPrefsMessage);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public bool Equals(GetTasksUserPrefsMessage other)
    {
        if (other == null)
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        if (NamespaceId != other.NamespaceId)
        {
            return false;
        }
        // Unknown fields take part in equality, so two messages with the same NamespaceId still
        // differ if only one carries an unrecognised field.
        return Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        // Starts from 1 and XORs in only the fields that are set; an empty NamespaceId contributes
        // nothing, which matches Equals treating two empty strings as equal.
        int hash = 1;
        if (NamespaceId.Length != 0)
        {
            hash ^= NamespaceId.GetHashCode();
        }
        if (_unknownFields != null)
        {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public override string ToString()
    {
        return JsonFormatter.ToDiagnosticString(this);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        // Proto3 rules: the empty default is not written. Tag 10 is (field 1 << 3) | wire type 2,
        // a length-delimited string.
        if (NamespaceId.Length != 0)
        {
            output.WriteRawTag(10);
            output.WriteString(NamespaceId);
        }
        if (_unknownFields != null)
        {
            // Unknown fields go out after the known ones, in the form they were read.
            _unknownFields.WriteTo(ref output);
        }
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        if (NamespaceId.Length != 0)
        {
            // One byte for tag 10 plus the length prefix and the UTF-8 bytes, so "ab" costs 1 + 1
            // + 2 = 4 bytes. This must stay in step with InternalWriteTo, because the library
            // sizes its buffers from this value.
            size += 1 + CodedOutputStream.ComputeStringSize(NamespaceId);
        }
        if (_unknownFields != null)
        {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public void MergeFrom(GetTasksUserPrefsMessage other)
    {
        if (other == null)
        {
            return;
        }
        // Merge semantics: an empty string in other counts as unset and never overwrites a value
        // already held here.
        if (other.NamespaceId.Length != 0)
        {
            NamespaceId = other.NamespaceId;
        }
        // Returns a set holding the fields of both sides; it can stay null when neither side has
        // unknown fields.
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
        // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
        // loop.
        while ((tag = input.ReadTag()) != 0)
        {
            // Wire type 4 is an end-group marker; returning here leaves it for the enclosing
            // reader when this message is being read as a group.
            if ((tag & 7) == 4)
            {
                return;
            }
            switch (tag)
            {
                case 10:
                    // If field 1 appears more than once, the last value read wins.
                    NamespaceId = input.ReadString();
                    break;
                default:
                    // Any other tag, including field 1 sent with an unexpected wire type, is
                    // stored as an unknown field rather than rejected.
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

/// <summary>
/// Request message that pairs the namespace string (field 1) with a boolean preference (field 2).
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class SetTasksUserPrefsMessage : IMessage<SetTasksUserPrefsMessage>, IMessage, IEquatable<SetTasksUserPrefsMessage>, IDeepCloneable<SetTasksUserPrefsMessage>, IBufferMessage
{
    private static readonly MessageParser<SetTasksUserPrefsMessage> _parser = new MessageParser<SetTasksUserPrefsMessage>(() => new SetTasksUserPrefsMessage());
    private UnknownFieldSet _unknownFields;

    public const int NamespaceIdFieldNumber = 1;
    private string namespaceId_ = "";

    public const int EmailOnAssignedSlaViolationFieldNumber = 2;
    /// <summary>
    /// Defaults to false; false is the proto3 default and is never written, so an unset field and
    /// an explicit false are indistinguishable on the wire.
    /// </summary>
    private bool emailOnAssignedSlaViolation_;

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public static MessageParser<SetTasksUserPrefsMessage> Parser => _parser;

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor => OfficeTasksModelsReflection.Descriptor.MessageTypes[43];

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor => Descriptor;

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public SetTasksUserPrefsMessage()
    {
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public SetTasksUserPrefsMessage(SetTasksUserPrefsMessage other) : this()
    {
        // Both fields are immutable values, so assignment gives an independent copy; only the
        // unknown fields are cloned.
        namespaceId_ = other.namespaceId_;
        emailOnAssignedSlaViolation_ = other.emailOnAssignedSlaViolation_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public SetTasksUserPrefsMessage Clone()
    {
        return new SetTasksUserPrefsMessage(this);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public string NamespaceId
    {
        get => namespaceId_;
        set => namespaceId_ = ProtoPreconditions.CheckNotNull(value, "value");
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public bool EmailOnAssignedSlaViolation
    {
        get => emailOnAssignedSlaViolation_;
        set => emailOnAssignedSlaViolation_ = value;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as SetTasksUserPrefsMessage);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public bool Equals(SetTasksUserPrefsMessage other)
    {
        if (other == null)
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        // String comparison here is ordinal and case-sensitive.
        if (NamespaceId != other.NamespaceId)
        {
            return false;
        }
        if (EmailOnAssignedSlaViolation != other.EmailOnAssignedSlaViolation)
        {
            return false;
        }
        return Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (NamespaceId.Length != 0)
        {
            hash ^= NamespaceId.GetHashCode();
        }
        // Only a true value changes the hash, which keeps it consistent with Equals when the flag
        // is false on both sides.
        if (EmailOnAssignedSlaViolation)
        {
            hash ^= EmailOnAssignedSlaViolation.GetHashCode();
        }
        if (_unknownFields != null)
        {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public override string ToString()
    {
        return JsonFormatter.ToDiagnosticString(this);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (NamespaceId.Length != 0)
        {
            output.WriteRawTag(10);
            output.WriteString(NamespaceId);
        }
        if (EmailOnAssignedSlaViolation)
        {
            // Tag 16 is (field 2 << 3) | wire type 0, a varint; WriteBool then writes a single
            // byte.
            output.WriteRawTag(16);
            output.WriteBool(EmailOnAssignedSlaViolation);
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
            size += 1 + CodedOutputStream.ComputeStringSize(NamespaceId);
        }
        if (EmailOnAssignedSlaViolation)
        {
            // One byte of tag plus one byte for the encoded true value.
            size += 1 + 1;
        }
        if (_unknownFields != null)
        {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public void MergeFrom(SetTasksUserPrefsMessage other)
    {
        if (other == null)
        {
            return;
        }
        if (other.NamespaceId.Length != 0)
        {
            NamespaceId = other.NamespaceId;
        }
        // Because false is never copied, merging cannot reset this flag from true to false; set
        // the property directly to clear it.
        if (other.EmailOnAssignedSlaViolation)
        {
            EmailOnAssignedSlaViolation = other.EmailOnAssignedSlaViolation;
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
                    NamespaceId = input.ReadString();
                    break;
                // Decodes the varint as a bool; any later occurrence overwrites an earlier one.
                case 16:
                    EmailOnAssignedSlaViolation = input.ReadBool();
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

/// <summary>
/// Response that carries a CtResponseMeta in field 1 and a TasksUserPrefsMessage in field 2; either
/// can be absent.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class TasksUserPrefsResponse : IMessage<TasksUserPrefsResponse>, IMessage, IEquatable<TasksUserPrefsResponse>, IDeepCloneable<TasksUserPrefsResponse>, IBufferMessage
{
    private static readonly MessageParser<TasksUserPrefsResponse> _parser = new MessageParser<TasksUserPrefsResponse>(() => new TasksUserPrefsResponse());
    private UnknownFieldSet _unknownFields;

    public const int MetaFieldNumber = 1;
    /// <summary>
    /// Null means field 1 is absent, so presence is tracked by reference rather than by a default
    /// value.
    /// </summary>
    private CtResponseMeta meta_;

    public const int PrefsFieldNumber = 2;
    private TasksUserPrefsMessage prefs_;

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public static MessageParser<TasksUserPrefsResponse> Parser => _parser;

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor => OfficeTasksModelsReflection.Descriptor.MessageTypes[44];

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor => Descriptor;

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public TasksUserPrefsResponse()
    {
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public TasksUserPrefsResponse(TasksUserPrefsResponse other) : this()
    {
        // Sub-messages are cloned rather than shared, so changing the copy's Meta or Prefs leaves
        // the original untouched.
        meta_ = other.meta_ != null ? other.meta_.Clone() : null;
        prefs_ = other.prefs_ != null ? other.prefs_.Clone() : null;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public TasksUserPrefsResponse Clone()
    {
        return new TasksUserPrefsResponse(this);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public CtResponseMeta Meta
    {
        get => meta_;
        // No null check, unlike NamespaceId: assigning null marks the sub-message as absent, and
        // it is then left out of writing, sizing and hashing.
        set => meta_ = value;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public TasksUserPrefsMessage Prefs
    {
        get => prefs_;
        set => prefs_ = value;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as TasksUserPrefsResponse);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public bool Equals(TasksUserPrefsResponse other)
    {
        if (other == null)
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        // The static object.Equals treats two nulls as equal and a null against a non-null as
        // unequal before it calls the sub-message's Equals.
        if (!Equals(Meta, other.Meta))
        {
            return false;
        }
        if (!Equals(Prefs, other.Prefs))
        {
            return false;
        }
        return Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (meta_ != null)
        {
            // The null check on the backing field guards the call; an absent sub-message adds
            // nothing to the hash.
            hash ^= Meta.GetHashCode();
        }
        if (prefs_ != null)
        {
            hash ^= Prefs.GetHashCode();
        }
        if (_unknownFields != null)
        {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public override string ToString()
    {
        return JsonFormatter.ToDiagnosticString(this);
    }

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
            // Tag 10 marks field 1 as length-delimited; WriteMessage writes the sub-message's size
            // before its bytes.
            output.WriteRawTag(10);
            output.WriteMessage(Meta);
        }
        if (prefs_ != null)
        {
            output.WriteRawTag(18);
            output.WriteMessage(Prefs);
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
        if (meta_ != null)
        {
            // Tag byte plus the length prefix and body of the nested message, so the sub-message's
            // own CalculateSize is called here and again while writing.
            size += 1 + CodedOutputStream.ComputeMessageSize(Meta);
        }
        if (prefs_ != null)
        {
            size += 1 + CodedOutputStream.ComputeMessageSize(Prefs);
        }
        if (_unknownFields != null)
        {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public void MergeFrom(TasksUserPrefsResponse other)
    {
        if (other == null)
        {
            return;
        }
        if (other.meta_ != null)
        {
            // An absent sub-message is first created empty so that other's fields can be merged
            // in, rather than sharing other's instance.
            if (meta_ == null)
            {
                Meta = new CtResponseMeta();
            }
            // Merging recurses, so only fields set in other.Meta overwrite fields in this Meta;
            // the others keep their values.
            Meta.MergeFrom(other.Meta);
        }
        if (other.prefs_ != null)
        {
            if (prefs_ == null)
            {
                Prefs = new TasksUserPrefsMessage();
            }
            Prefs.MergeFrom(other.Prefs);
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
                // A repeated field 1 merges into the instance already held rather than replacing
                // it, so fields from several occurrences combine.
                case 10:
                    if (meta_ == null)
                    {
                        Meta = new CtResponseMeta();
                    }
                    input.ReadMessage(Meta);
                    break;
                // Tag 18 is (field 2 << 3) | wire type 2; Prefs is read the same way as Meta.
                case 18:
                    if (prefs_ == null)
                    {
                        Prefs = new TasksUserPrefsMessage();
                    }
                    input.ReadMessage(Prefs);
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

/// <summary>
/// Response with a single optional CtResponseMeta in field 1 and no other known field.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class TasksOperationResponse : IMessage<TasksOperationResponse>, IMessage, IEquatable<TasksOperationResponse>, IDeepCloneable<TasksOperationResponse>, IBufferMessage
{
    private static readonly MessageParser<TasksOperationResponse> _parser = new MessageParser<TasksOperationResponse>(() => new TasksOperationResponse());
    private UnknownFieldSet _unknownFields;

    public const int MetaFieldNumber = 1;
    private CtResponseMeta meta_;

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public static MessageParser<TasksOperationResponse> Parser => _parser;

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor => OfficeTasksModelsReflection.Descriptor.MessageTypes[45];

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor => Descriptor;

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public TasksOperationResponse()
    {
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public TasksOperationResponse(TasksOperationResponse other) : this()
    {
        // Deep-copies the sub-message when present; a null meta_ stays null in the copy.
        meta_ = other.meta_ != null ? other.meta_.Clone() : null;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public TasksOperationResponse Clone()
    {
        return new TasksOperationResponse(this);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public CtResponseMeta Meta
    {
        get => meta_;
        set => meta_ = value;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as TasksOperationResponse);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public bool Equals(TasksOperationResponse other)
    {
        if (other == null)
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        // Two responses without Meta compare equal here and then differ only through their unknown
        // fields.
        if (!Equals(Meta, other.Meta))
        {
            return false;
        }
        return Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (meta_ != null)
        {
            hash ^= Meta.GetHashCode();
        }
        if (_unknownFields != null)
        {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public override string ToString()
    {
        return JsonFormatter.ToDiagnosticString(this);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        // Writes nothing for field 1 when meta_ is null, so an empty response encodes to zero
        // bytes unless it holds unknown fields.
        if (meta_ != null)
        {
            output.WriteRawTag(10);
            output.WriteMessage(Meta);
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
        if (meta_ != null)
        {
            // Sized as in TasksUserPrefsResponse: tag byte, length prefix, then the body of the
            // nested message.
            size += 1 + CodedOutputStream.ComputeMessageSize(Meta);
        }
        if (_unknownFields != null)
        {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public void MergeFrom(TasksOperationResponse other)
    {
        if (other == null)
        {
            return;
        }
        // Creates Meta on demand and merges into it field by field, leaving an existing Meta in
        // place instead of replacing it.
        if (other.meta_ != null)
        {
            if (meta_ == null)
            {
                Meta = new CtResponseMeta();
            }
            Meta.MergeFrom(other.Meta);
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
                // Creates Meta if it is missing, then ReadMessage reads the length prefix and
                // merges that many bytes into it.
                case 10:
                    if (meta_ == null)
                    {
                        Meta = new CtResponseMeta();
                    }
                    input.ReadMessage(Meta);
                    break;
                default:
                    // All other tags, including any field 2, are kept as unknown fields and
                    // written back out by InternalWriteTo.
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}
