/*
 * Defines three wire messages for a channel's per-role access settings: a request carrying a
 * channel id, a response carrying a list of per-role entries, and the entry type itself, which
 * holds role identity, three access override enums and three booleans. Each type serializes
 * through the Google.Protobuf buffer path. WriteTo and MergeFrom(CodedInputStream) hand off to the
 * library, which calls back into InternalWriteTo and InternalMergeFrom, and CalculateSize must
 * report exactly the bytes InternalWriteTo emits. Fields holding their default value (empty
 * string, false, zero enum) are left off the wire, skipped by hashing and ignored by merging.
 * Unrecognised fields are kept in an unknown-field set, so they survive a parse followed by a
 * re-serialize. The response embeds entries through a shared codec built on the entry type's
 * parser.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace VelleRex.Proto.Edge.V1;

/// <summary>
/// One role's entry for a channel: role identity strings, a system flag, three
/// ChannelAccessOverride values and three booleans, numbered as fields 1 through 10 in the order
/// declared.
/// </summary>
[global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class ChannelRoleOverrideDto : pb::IMessage<ChannelRoleOverrideDto>, pb::IBufferMessage
{
    /// <summary>
    /// A single shared parser whose factory supplies the empty instance that parsing then fills
    /// through InternalMergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<ChannelRoleOverrideDto> _parser =
        new pb::MessageParser<ChannelRoleOverrideDto>(() => new ChannelRoleOverrideDto());

    /// <summary>
    /// Holds fields read from the wire whose tags this type does not recognise. It stays null until
    /// the first such field arrives, so each use either checks for null or goes through the static
    /// UnknownFieldSet helpers, which accept null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ChannelRoleOverrideDto> Parser => _parser;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor => PermissionsReflection.Descriptor.MessageTypes[58];

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ChannelRoleOverrideDto()
    {
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ChannelRoleOverrideDto(ChannelRoleOverrideDto other) : this()
    {
        roleId_ = other.roleId_;
        roleName_ = other.roleName_;
        isSystem_ = other.isSystem_;
        systemKey_ = other.systemKey_;
        readMessages_ = other.readMessages_;
        postMessages_ = other.postMessages_;
        postMedia_ = other.postMedia_;
        effectiveCanReadMessages_ = other.effectiveCanReadMessages_;
        effectiveCanPostMessages_ = other.effectiveCanPostMessages_;
        effectiveCanPostMedia_ = other.effectiveCanPostMedia_;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ChannelRoleOverrideDto Clone() => new ChannelRoleOverrideDto(this);

    /// <summary>
    /// Field numbers are part of the wire contract, and the tag constants in InternalWriteTo,
    /// CalculateSize and InternalMergeFrom are derived from them. For example, field 1 with wire
    /// type 2 (length-delimited) gives (1 &lt;&lt; 3) | 2 = 10.
    /// </summary>
    public const int RoleIdFieldNumber = 1;
    private string roleId_ = "";

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string RoleId
    {
        get => roleId_;
        // CheckNotNull throws ArgumentNullException on null, so the string fields are never null
        // and the rest of the type can test Length without a null guard. An empty string is how
        // "not set" is represented.
        set => roleId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }

    public const int RoleNameFieldNumber = 2;
    private string roleName_ = "";

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string RoleName
    {
        get => roleName_;
        set => roleName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }

    public const int IsSystemFieldNumber = 3;
    private bool isSystem_;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool IsSystem
    {
        get => isSystem_;
        set => isSystem_ = value;
    }

    public const int SystemKeyFieldNumber = 4;
    private string systemKey_ = "";

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string SystemKey
    {
        get => systemKey_;
        set => systemKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }

    public const int ReadMessagesFieldNumber = 5;
    /// <summary>
    /// An enum field whose zero value counts as the default. Zero is neither written nor merged, so
    /// setting it back to zero removes it from the serialized output.
    /// </summary>
    private ChannelAccessOverride readMessages_;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ChannelAccessOverride ReadMessages
    {
        get => readMessages_;
        set => readMessages_ = value;
    }

    public const int PostMessagesFieldNumber = 6;
    private ChannelAccessOverride postMessages_;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ChannelAccessOverride PostMessages
    {
        get => postMessages_;
        set => postMessages_ = value;
    }

    public const int PostMediaFieldNumber = 7;
    private ChannelAccessOverride postMedia_;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ChannelAccessOverride PostMedia
    {
        get => postMedia_;
        set => postMedia_ = value;
    }

    public const int EffectiveCanReadMessagesFieldNumber = 8;
    /// <summary>
    /// A plain stored value, kept exactly as set or parsed; nothing in this type derives it from
    /// the three override fields above.
    /// </summary>
    private bool effectiveCanReadMessages_;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool EffectiveCanReadMessages
    {
        get => effectiveCanReadMessages_;
        set => effectiveCanReadMessages_ = value;
    }

    public const int EffectiveCanPostMessagesFieldNumber = 9;
    private bool effectiveCanPostMessages_;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool EffectiveCanPostMessages
    {
        get => effectiveCanPostMessages_;
        set => effectiveCanPostMessages_ = value;
    }

    public const int EffectiveCanPostMediaFieldNumber = 10;
    private bool effectiveCanPostMedia_;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool EffectiveCanPostMedia
    {
        get => effectiveCanPostMedia_;
        set => effectiveCanPostMedia_ = value;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) => Equals(other as ChannelRoleOverrideDto);

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ChannelRoleOverrideDto other)
    {
        if (ReferenceEquals(other, null)) return false;
        if (ReferenceEquals(other, this)) return true;
        if (RoleId != other.RoleId) return false;
        if (RoleName != other.RoleName) return false;
        if (IsSystem != other.IsSystem) return false;
        if (SystemKey != other.SystemKey) return false;
        if (ReadMessages != other.ReadMessages) return false;
        if (PostMessages != other.PostMessages) return false;
        if (PostMedia != other.PostMedia) return false;
        if (EffectiveCanReadMessages != other.EffectiveCanReadMessages) return false;
        if (EffectiveCanPostMessages != other.EffectiveCanPostMessages) return false;
        if (EffectiveCanPostMedia != other.EffectiveCanPostMedia) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (RoleId.Length != 0) hash ^= RoleId.GetHashCode();
        if (RoleName.Length != 0) hash ^= RoleName.GetHashCode();
        if (IsSystem) hash ^= IsSystem.GetHashCode();
        if (SystemKey.Length != 0) hash ^= SystemKey.GetHashCode();
        if (ReadMessages != default) hash ^= ReadMessages.GetHashCode();
        if (PostMessages != default) hash ^= PostMessages.GetHashCode();
        if (PostMedia != default) hash ^= PostMedia.GetHashCode();
        if (EffectiveCanReadMessages) hash ^= EffectiveCanReadMessages.GetHashCode();
        if (EffectiveCanPostMessages) hash ^= EffectiveCanPostMessages.GetHashCode();
        if (EffectiveCanPostMedia) hash ^= EffectiveCanPostMedia.GetHashCode();
        if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() => pb::JsonFormatter.ToDiagnosticString(this);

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
        if (RoleId.Length != 0)
        {
            output.WriteRawTag(10);
            output.WriteString(RoleId);
        }
        if (RoleName.Length != 0)
        {
            output.WriteRawTag(18);
            output.WriteString(RoleName);
        }
        if (IsSystem)
        {
            output.WriteRawTag(24);
            output.WriteBool(IsSystem);
        }
        if (SystemKey.Length != 0)
        {
            output.WriteRawTag(34);
            output.WriteString(SystemKey);
        }
        // Enum values are written as their integer varint; wire type 0 for field 5 gives tag (5 <<
        // 3) | 0 = 40.
        if (ReadMessages != default)
        {
            output.WriteRawTag(40);
            output.WriteEnum((int)ReadMessages);
        }
        if (PostMessages != default)
        {
            output.WriteRawTag(48);
            output.WriteEnum((int)PostMessages);
        }
        if (PostMedia != default)
        {
            output.WriteRawTag(56);
            output.WriteEnum((int)PostMedia);
        }
        if (EffectiveCanReadMessages)
        {
            output.WriteRawTag(64);
            output.WriteBool(EffectiveCanReadMessages);
        }
        if (EffectiveCanPostMessages)
        {
            output.WriteRawTag(72);
            output.WriteBool(EffectiveCanPostMessages);
        }
        if (EffectiveCanPostMedia)
        {
            output.WriteRawTag(80);
            output.WriteBool(EffectiveCanPostMedia);
        }
        // Unknown fields go last, re-emitting whatever was parsed but not understood.
        if (_unknownFields != null)
        {
            _unknownFields.WriteTo(ref output);
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        if (RoleId.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(RoleId);
        if (RoleName.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(RoleName);
        // One tag byte plus one byte for the bool varint. False is never written, so only true is
        // counted.
        if (IsSystem) size += 1 + 1;
        if (SystemKey.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(SystemKey);
        if (ReadMessages != default) size += 1 + pb::CodedOutputStream.ComputeEnumSize((int)ReadMessages);
        if (PostMessages != default) size += 1 + pb::CodedOutputStream.ComputeEnumSize((int)PostMessages);
        if (PostMedia != default) size += 1 + pb::CodedOutputStream.ComputeEnumSize((int)PostMedia);
        if (EffectiveCanReadMessages) size += 1 + 1;
        if (EffectiveCanPostMessages) size += 1 + 1;
        if (EffectiveCanPostMedia) size += 1 + 1;
        if (_unknownFields != null) size += _unknownFields.CalculateSize();
        return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ChannelRoleOverrideDto other)
    {
        if (other == null) return;
        if (other.RoleId.Length != 0) RoleId = other.RoleId;
        if (other.RoleName.Length != 0) RoleName = other.RoleName;
        if (other.IsSystem) IsSystem = other.IsSystem;
        if (other.SystemKey.Length != 0) SystemKey = other.SystemKey;
        if (other.ReadMessages != default) ReadMessages = other.ReadMessages;
        if (other.PostMessages != default) PostMessages = other.PostMessages;
        if (other.PostMedia != default) PostMedia = other.PostMedia;
        if (other.EffectiveCanReadMessages) EffectiveCanReadMessages = other.EffectiveCanReadMessages;
        if (other.EffectiveCanPostMessages) EffectiveCanPostMessages = other.EffectiveCanPostMessages;
        if (other.EffectiveCanPostMedia) EffectiveCanPostMedia = other.EffectiveCanPostMedia;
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
            // Wire type 4 marks the end of a group. Returning here lets a caller that is parsing
            // this message as a group resume after it.
            if ((tag & 7) == 4)
            {
                return;
            }
            switch (tag)
            {
                // Unrecognised tags are preserved in the unknown-field set rather than dropped.
                // This includes a known field number sent with an unexpected wire type, since the
                // switch matches exact tag values.
                default:
                    _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 10:
                    RoleId = input.ReadString();
                    break;
                case 18:
                    RoleName = input.ReadString();
                    break;
                case 24:
                    IsSystem = input.ReadBool();
                    break;
                case 34:
                    SystemKey = input.ReadString();
                    break;
                case 40:
                    // The raw integer is cast without range checking. A value the enum does not
                    // name is therefore kept as-is, and because it is non-zero it is written back
                    // out unchanged.
                    ReadMessages = (ChannelAccessOverride)input.ReadEnum();
                    break;
                case 48:
                    PostMessages = (ChannelAccessOverride)input.ReadEnum();
                    break;
                case 56:
                    PostMedia = (ChannelAccessOverride)input.ReadEnum();
                    break;
                case 64:
                    EffectiveCanReadMessages = input.ReadBool();
                    break;
                case 72:
                    EffectiveCanPostMessages = input.ReadBool();
                    break;
                case 80:
                    EffectiveCanPostMedia = input.ReadBool();
                    break;
            }
        }
    }
}

/// <summary>
/// Carries a single channel id as field 1. An empty id means it was not set, and it is then omitted
/// from the wire.
/// </summary>
[global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class GetChannelRoleOverridesRequest : pb::IMessage<GetChannelRoleOverridesRequest>, pb::IBufferMessage
{
    private static readonly pb::MessageParser<GetChannelRoleOverridesRequest> _parser =
        new pb::MessageParser<GetChannelRoleOverridesRequest>(() => new GetChannelRoleOverridesRequest());

    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<GetChannelRoleOverridesRequest> Parser => _parser;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor => PermissionsReflection.Descriptor.MessageTypes[59];

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetChannelRoleOverridesRequest()
    {
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetChannelRoleOverridesRequest(GetChannelRoleOverridesRequest other) : this()
    {
        channelId_ = other.channelId_;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetChannelRoleOverridesRequest Clone() => new GetChannelRoleOverridesRequest(this);

    public const int ChannelIdFieldNumber = 1;
    private string channelId_ = "";

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ChannelId
    {
        get => channelId_;
        set => channelId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) => Equals(other as GetChannelRoleOverridesRequest);

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(GetChannelRoleOverridesRequest other)
    {
        // Null and self checks come first; after that, only the id and the unknown fields decide
        // equality.
        if (ReferenceEquals(other, null)) return false;
        if (ReferenceEquals(other, this)) return true;
        if (ChannelId != other.ChannelId) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (ChannelId.Length != 0) hash ^= ChannelId.GetHashCode();
        if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() => pb::JsonFormatter.ToDiagnosticString(this);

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
        if (ChannelId.Length != 0)
        {
            output.WriteRawTag(10);
            output.WriteString(ChannelId);
        }
        if (_unknownFields != null)
        {
            _unknownFields.WriteTo(ref output);
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        // An empty id contributes 0 bytes. Otherwise the cost is one tag byte plus a length prefix
        // plus the UTF-8 bytes; for example, "abc" costs 1 + 1 + 3 = 5.
        if (ChannelId.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(ChannelId);
        if (_unknownFields != null) size += _unknownFields.CalculateSize();
        return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(GetChannelRoleOverridesRequest other)
    {
        // A non-empty source id replaces the current one, while an empty one leaves it unchanged.
        if (other == null) return;
        if (other.ChannelId.Length != 0) ChannelId = other.ChannelId;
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
        // Same loop shape as the entry type: stop at tag 0 or at an end-group tag, keep unknown
        // tags, and let the last id read win.
        while ((tag = input.ReadTag()) != 0)
        {
            if ((tag & 7) == 4)
            {
                return;
            }
            switch (tag)
            {
                default:
                    _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 10:
                    ChannelId = input.ReadString();
                    break;
            }
        }
    }
}

/// <summary>
/// Returns the per-role entries for a channel as repeated field 1. An empty list writes nothing to
/// the wire.
/// </summary>
[global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class GetChannelRoleOverridesResponse : pb::IMessage<GetChannelRoleOverridesResponse>, pb::IBufferMessage
{
    private static readonly pb::MessageParser<GetChannelRoleOverridesResponse> _parser =
        new pb::MessageParser<GetChannelRoleOverridesResponse>(() => new GetChannelRoleOverridesResponse());

    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<GetChannelRoleOverridesResponse> Parser => _parser;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor => PermissionsReflection.Descriptor.MessageTypes[60];

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetChannelRoleOverridesResponse()
    {
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetChannelRoleOverridesResponse(GetChannelRoleOverridesResponse other) : this()
    {
        // Clone gives this copy its own list, so adding or removing entries on one does not change
        // the other.
        overrides_ = other.overrides_.Clone();
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetChannelRoleOverridesResponse Clone() => new GetChannelRoleOverridesResponse(this);

    public const int OverridesFieldNumber = 1;
    /// <summary>
    /// A codec shared by writing, sizing and parsing the list. Tag 10 means field 1,
    /// length-delimited, and each element is read with the entry type's parser.
    /// </summary>
    private static readonly pb::FieldCodec<ChannelRoleOverrideDto> _repeated_overrides_codec =
        pb::FieldCodec.ForMessage(10, ChannelRoleOverrideDto.Parser);
    /// <summary>
    /// Readonly and exposed without a setter, so callers fill the list in place through Overrides
    /// rather than replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<ChannelRoleOverrideDto> overrides_ = new pbc::RepeatedField<ChannelRoleOverrideDto>();

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<ChannelRoleOverrideDto> Overrides => overrides_;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) => Equals(other as GetChannelRoleOverridesResponse);

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(GetChannelRoleOverridesResponse other)
    {
        if (ReferenceEquals(other, null)) return false;
        if (ReferenceEquals(other, this)) return true;
        // List equality compares element by element, in order, using each entry's Equals.
        if (!overrides_.Equals(other.overrides_)) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        // The list is hashed even when empty, unlike the singular fields, which skip their
        // defaults.
        hash ^= overrides_.GetHashCode();
        if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() => pb::JsonFormatter.ToDiagnosticString(this);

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
        // Writes each entry as its own tag-10 record with a length prefix; entry order on the wire
        // follows list order.
        overrides_.WriteTo(ref output, _repeated_overrides_codec);
        if (_unknownFields != null)
        {
            _unknownFields.WriteTo(ref output);
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        // The codec accounts for one tag byte, a length prefix and the entry's own CalculateSize
        // per element; an empty list adds 0.
        size += overrides_.CalculateSize(_repeated_overrides_codec);
        if (_unknownFields != null) size += _unknownFields.CalculateSize();
        return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(GetChannelRoleOverridesResponse other)
    {
        if (other == null) return;
        // Appends the source's entries after the existing ones instead of replacing them. Merging
        // a response with 2 entries into one with 3 leaves 5, and merging the same source twice
        // duplicates its entries.
        overrides_.Add(other.overrides_);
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
            {
                return;
            }
            switch (tag)
            {
                default:
                    _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 10:
                    // Each tag-10 record adds one entry. The records need not be contiguous, and
                    // entries are appended in the order they appear.
                    overrides_.AddEntriesFrom(ref input, _repeated_overrides_codec);
                    break;
            }
        }
    }
}
