using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using Google.Protobuf.WellKnownTypes;

namespace ValnoNor.Proto;

[DebuggerDisplay("{ToString(),nq}")]
public sealed class OrgPaymentMethodClass : IMessage<OrgPaymentMethodClass>, IEquatable<OrgPaymentMethodClass>, IDeepCloneable<OrgPaymentMethodClass>, IBufferMessage
{
    private static readonly MessageParser<OrgPaymentMethodClass> _parser =
        new MessageParser<OrgPaymentMethodClass>(() => new OrgPaymentMethodClass());

    private UnknownFieldSet _unknownFields;

    public const int IdFieldNumber = 1;
    private string id_ = "";

    public const int MetaOrgIdFieldNumber = 2;
    private string metaOrgId_ = "";

    public const int ProviderFieldNumber = 3;
    private int provider_;

    public const int ProviderIdFieldNumber = 4;
    private string providerId_ = "";

    public const int DateAddedFieldNumber = 5;
    private Timestamp dateAdded_;

    public const int PreferredFieldNumber = 6;
    private bool preferred_;

    public const int CapabilitiesFieldNumber = 7;
    private OrgPaymentMethodCapabilitiesClass capabilities_;

    public const int DisplayNameFieldNumber = 8;
    private string displayName_ = "";

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageParser<OrgPaymentMethodClass> Parser => _parser;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor => ModelsReflection.Descriptor.MessageTypes[24];

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor => Descriptor;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public OrgPaymentMethodClass()
    {
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public OrgPaymentMethodClass(OrgPaymentMethodClass other) : this()
    {
        id_ = other.id_;
        metaOrgId_ = other.metaOrgId_;
        provider_ = other.provider_;
        providerId_ = other.providerId_;
        dateAdded_ = other.dateAdded_ != null ? other.dateAdded_.Clone() : null;
        preferred_ = other.preferred_;
        capabilities_ = other.capabilities_ != null ? other.capabilities_.Clone() : null;
        displayName_ = other.displayName_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public OrgPaymentMethodClass Clone()
    {
        return new OrgPaymentMethodClass(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string Id
    {
        get => id_;
        set => id_ = ProtoPreconditions.CheckNotNull(value, "value");
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string MetaOrgId
    {
        get => metaOrgId_;
        set => metaOrgId_ = ProtoPreconditions.CheckNotNull(value, "value");
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int Provider
    {
        get => provider_;
        set => provider_ = value;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string ProviderId
    {
        get => providerId_;
        set => providerId_ = ProtoPreconditions.CheckNotNull(value, "value");
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public Timestamp DateAdded
    {
        get => dateAdded_;
        set => dateAdded_ = value;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool Preferred
    {
        get => preferred_;
        set => preferred_ = value;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public OrgPaymentMethodCapabilitiesClass Capabilities
    {
        get => capabilities_;
        set => capabilities_ = value;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string DisplayName
    {
        get => displayName_;
        set => displayName_ = ProtoPreconditions.CheckNotNull(value, "value");
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as OrgPaymentMethodClass);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool Equals(OrgPaymentMethodClass other)
    {
        if (other == null) return false;
        if (ReferenceEquals(other, this)) return true;
        if (Id != other.Id) return false;
        if (MetaOrgId != other.MetaOrgId) return false;
        if (Provider != other.Provider) return false;
        if (ProviderId != other.ProviderId) return false;
        if (!object.Equals(DateAdded, other.DateAdded)) return false;
        if (Preferred != other.Preferred) return false;
        if (!object.Equals(Capabilities, other.Capabilities)) return false;
        if (DisplayName != other.DisplayName) return false;
        return object.Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (Id.Length != 0) hash ^= Id.GetHashCode();
        if (MetaOrgId.Length != 0) hash ^= MetaOrgId.GetHashCode();
        if (Provider != 0) hash ^= Provider.GetHashCode();
        if (ProviderId.Length != 0) hash ^= ProviderId.GetHashCode();
        if (dateAdded_ != null) hash ^= DateAdded.GetHashCode();
        if (Preferred) hash ^= Preferred.GetHashCode();
        if (capabilities_ != null) hash ^= Capabilities.GetHashCode();
        if (DisplayName.Length != 0) hash ^= DisplayName.GetHashCode();
        if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override string ToString()
    {
        return JsonFormatter.ToDiagnosticString(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (Id.Length != 0)
        {
            output.WriteRawTag(10);
            output.WriteString(Id);
        }
        if (MetaOrgId.Length != 0)
        {
            output.WriteRawTag(18);
            output.WriteString(MetaOrgId);
        }
        if (Provider != 0)
        {
            output.WriteRawTag(24);
            output.WriteInt32(Provider);
        }
        if (ProviderId.Length != 0)
        {
            output.WriteRawTag(34);
            output.WriteString(ProviderId);
        }
        if (dateAdded_ != null)
        {
            output.WriteRawTag(42);
            output.WriteMessage(DateAdded);
        }
        if (Preferred)
        {
            output.WriteRawTag(48);
            output.WriteBool(Preferred);
        }
        if (capabilities_ != null)
        {
            output.WriteRawTag(58);
            output.WriteMessage(Capabilities);
        }
        if (DisplayName.Length != 0)
        {
            output.WriteRawTag(66);
            output.WriteString(DisplayName);
        }
        if (_unknownFields != null)
        {
            _unknownFields.WriteTo(ref output);
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        if (Id.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(Id);
        if (MetaOrgId.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(MetaOrgId);
        if (Provider != 0) size += 1 + CodedOutputStream.ComputeInt32Size(Provider);
        if (ProviderId.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(ProviderId);
        if (dateAdded_ != null) size += 1 + CodedOutputStream.ComputeMessageSize(DateAdded);
        if (Preferred) size += 1 + 1;
        if (capabilities_ != null) size += 1 + CodedOutputStream.ComputeMessageSize(Capabilities);
        if (DisplayName.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(DisplayName);
        if (_unknownFields != null) size += _unknownFields.CalculateSize();
        return size;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(OrgPaymentMethodClass other)
    {
        if (other == null) return;
        if (other.Id.Length != 0) Id = other.Id;
        if (other.MetaOrgId.Length != 0) MetaOrgId = other.MetaOrgId;
        if (other.Provider != 0) Provider = other.Provider;
        if (other.ProviderId.Length != 0) ProviderId = other.ProviderId;
        if (other.dateAdded_ != null)
        {
            if (dateAdded_ == null) DateAdded = new Timestamp();
            DateAdded.MergeFrom(other.DateAdded);
        }
        if (other.Preferred) Preferred = other.Preferred;
        if (other.capabilities_ != null)
        {
            if (capabilities_ == null) Capabilities = new OrgPaymentMethodCapabilitiesClass();
            Capabilities.MergeFrom(other.Capabilities);
        }
        if (other.DisplayName.Length != 0) DisplayName = other.DisplayName;
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            if ((tag & 7) == 4) return;
            switch (tag)
            {
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 10:
                    Id = input.ReadString();
                    break;
                case 18:
                    MetaOrgId = input.ReadString();
                    break;
                case 24:
                    Provider = input.ReadInt32();
                    break;
                case 34:
                    ProviderId = input.ReadString();
                    break;
                case 42:
                    if (dateAdded_ == null) DateAdded = new Timestamp();
                    input.ReadMessage(DateAdded);
                    break;
                case 48:
                    Preferred = input.ReadBool();
                    break;
                case 58:
                    if (capabilities_ == null) Capabilities = new OrgPaymentMethodCapabilitiesClass();
                    input.ReadMessage(Capabilities);
                    break;
                case 66:
                    DisplayName = input.ReadString();
                    break;
            }
        }
    }
}

[DebuggerDisplay("{ToString(),nq}")]
public sealed class OrgPaymentMethodCapabilitiesClass : IMessage<OrgPaymentMethodCapabilitiesClass>, IEquatable<OrgPaymentMethodCapabilitiesClass>, IDeepCloneable<OrgPaymentMethodCapabilitiesClass>, IBufferMessage
{
    private static readonly MessageParser<OrgPaymentMethodCapabilitiesClass> _parser =
        new MessageParser<OrgPaymentMethodCapabilitiesClass>(() => new OrgPaymentMethodCapabilitiesClass());

    private UnknownFieldSet _unknownFields;

    public const int SupportsOffSessionFieldNumber = 1;
    private bool supportsOffSession_;

    public const int IsDirectConfirmationFieldNumber = 2;
    private bool isDirectConfirmation_;

    public const int SupportsAutoCaptureFieldNumber = 3;
    private bool supportsAutoCapture_;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageParser<OrgPaymentMethodCapabilitiesClass> Parser => _parser;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor => ModelsReflection.Descriptor.MessageTypes[25];

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor => Descriptor;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public OrgPaymentMethodCapabilitiesClass()
    {
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public OrgPaymentMethodCapabilitiesClass(OrgPaymentMethodCapabilitiesClass other) : this()
    {
        supportsOffSession_ = other.supportsOffSession_;
        isDirectConfirmation_ = other.isDirectConfirmation_;
        supportsAutoCapture_ = other.supportsAutoCapture_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public OrgPaymentMethodCapabilitiesClass Clone()
    {
        return new OrgPaymentMethodCapabilitiesClass(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool SupportsOffSession
    {
        get => supportsOffSession_;
        set => supportsOffSession_ = value;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool IsDirectConfirmation
    {
        get => isDirectConfirmation_;
        set => isDirectConfirmation_ = value;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool SupportsAutoCapture
    {
        get => supportsAutoCapture_;
        set => supportsAutoCapture_ = value;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as OrgPaymentMethodCapabilitiesClass);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool Equals(OrgPaymentMethodCapabilitiesClass other)
    {
        if (other == null) return false;
        if (ReferenceEquals(other, this)) return true;
        if (SupportsOffSession != other.SupportsOffSession) return false;
        if (IsDirectConfirmation != other.IsDirectConfirmation) return false;
        if (SupportsAutoCapture != other.SupportsAutoCapture) return false;
        return object.Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (SupportsOffSession) hash ^= SupportsOffSession.GetHashCode();
        if (IsDirectConfirmation) hash ^= IsDirectConfirmation.GetHashCode();
        if (SupportsAutoCapture) hash ^= SupportsAutoCapture.GetHashCode();
        if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override string ToString()
    {
        return JsonFormatter.ToDiagnosticString(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (SupportsOffSession)
        {
            output.WriteRawTag(8);
            output.WriteBool(SupportsOffSession);
        }
        if (IsDirectConfirmation)
        {
            output.WriteRawTag(16);
            output.WriteBool(IsDirectConfirmation);
        }
        if (SupportsAutoCapture)
        {
            output.WriteRawTag(24);
            output.WriteBool(SupportsAutoCapture);
        }
        if (_unknownFields != null)
        {
            _unknownFields.WriteTo(ref output);
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        if (SupportsOffSession) size += 1 + 1;
        if (IsDirectConfirmation) size += 1 + 1;
        if (SupportsAutoCapture) size += 1 + 1;
        if (_unknownFields != null) size += _unknownFields.CalculateSize();
        return size;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(OrgPaymentMethodCapabilitiesClass other)
    {
        if (other == null) return;
        if (other.SupportsOffSession) SupportsOffSession = other.SupportsOffSession;
        if (other.IsDirectConfirmation) IsDirectConfirmation = other.IsDirectConfirmation;
        if (other.SupportsAutoCapture) SupportsAutoCapture = other.SupportsAutoCapture;
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            if ((tag & 7) == 4) return;
            switch (tag)
            {
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 8:
                    SupportsOffSession = input.ReadBool();
                    break;
                case 16:
                    IsDirectConfirmation = input.ReadBool();
                    break;
                case 24:
                    SupportsAutoCapture = input.ReadBool();
                    break;
            }
        }
    }
}
