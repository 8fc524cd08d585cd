using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using Google.Protobuf.WellKnownTypes;

namespace ValnoNor.Proto;

/// <summary>
/// Shop item
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class ShopProductClass : IMessage<ShopProductClass>, IEquatable<ShopProductClass>, IDeepCloneable<ShopProductClass>, IBufferMessage
{
    private static readonly MessageParser<ShopProductClass> _parser = new MessageParser<ShopProductClass>(() => new ShopProductClass());

    private UnknownFieldSet _unknownFields;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageParser<ShopProductClass> Parser { get { return _parser; } }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor
    {
        get { return ModelsReflection.Descriptor.MessageTypes[13]; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor
    {
        get { return Descriptor; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public ShopProductClass()
    {
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public ShopProductClass(ShopProductClass other) : this()
    {
        id_ = other.id_;
        namespaceId_ = other.namespaceId_;
        displayName_ = other.displayName_;
        Description = other.Description;
        Category = other.Category;
        ImageUrl = other.ImageUrl;
        totalPrice_ = other.totalPrice_;
        taxPercentage_ = other.taxPercentage_;
        SKU = other.SKU;
        hasInventory_ = other.hasInventory_;
        dateAdded_ = other.dateAdded_ != null ? other.dateAdded_.Clone() : null;
        dateUpdated_ = other.dateUpdated_ != null ? other.dateUpdated_.Clone() : null;
        tags_ = other.tags_.Clone();
        Note = other.Note;
        DefaultTemplateId = other.DefaultTemplateId;
        ImageId = other.ImageId;
        discountPercentage_ = other.discountPercentage_;
        lifetime_ = other.lifetime_;
        taxScheme_ = other.taxScheme_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public ShopProductClass Clone()
    {
        return new ShopProductClass(this);
    }

    public const int IdFieldNumber = 1;
    private string id_ = "";

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string Id
    {
        get { return id_; }
        set { id_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    public const int NamespaceIdFieldNumber = 2;
    private string namespaceId_ = "";

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string NamespaceId
    {
        get { return namespaceId_; }
        set { namespaceId_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    public const int DisplayNameFieldNumber = 3;
    private string displayName_ = "";

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string DisplayName
    {
        get { return displayName_; }
        set { displayName_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    public const int DescriptionFieldNumber = 4;
    private static readonly FieldCodec<string> _single_description_codec = FieldCodec.ForClassWrapper<string>(34);
    private string description_;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string Description
    {
        get { return description_; }
        set { description_ = value; }
    }

    public const int CategoryFieldNumber = 5;
    private static readonly FieldCodec<string> _single_category_codec = FieldCodec.ForClassWrapper<string>(42);
    private string category_;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string Category
    {
        get { return category_; }
        set { category_ = value; }
    }

    public const int ImageUrlFieldNumber = 6;
    private static readonly FieldCodec<string> _single_imageUrl_codec = FieldCodec.ForClassWrapper<string>(50);
    private string imageUrl_;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string ImageUrl
    {
        get { return imageUrl_; }
        set { imageUrl_ = value; }
    }

    public const int TotalPriceFieldNumber = 7;
    private string totalPrice_ = "";

    /// <summary>
    ///  Item price
    /// </summary>
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string TotalPrice
    {
        get { return totalPrice_; }
        set { totalPrice_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    public const int TaxPercentageFieldNumber = 8;
    private string taxPercentage_ = "";

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string TaxPercentage
    {
        get { return taxPercentage_; }
        set { taxPercentage_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    public const int SKUFieldNumber = 9;
    private static readonly FieldCodec<string> _single_sKU_codec = FieldCodec.ForClassWrapper<string>(74);
    private string sKU_;

    /// <summary>
    /// Item code 
    /// </summary>
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string SKU
    {
        get { return sKU_; }
        set { sKU_ = value; }
    }

    public const int HasInventoryFieldNumber = 10;
    private bool hasInventory_;

    /// <summary>
    /// Has inventory management
    /// </summary>
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool HasInventory
    {
        get { return hasInventory_; }
        set { hasInventory_ = value; }
    }

    public const int DateAddedFieldNumber = 11;
    private Timestamp dateAdded_;

    /// <summary>
    /// Date the item was added
    /// </summary>
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public Timestamp DateAdded
    {
        get { return dateAdded_; }
        set { dateAdded_ = value; }
    }

    public const int DateUpdatedFieldNumber = 12;
    private Timestamp dateUpdated_;

    /// <summary>
    /// Datetime item was last updated
    /// </summary>
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public Timestamp DateUpdated
    {
        get { return dateUpdated_; }
        set { dateUpdated_ = value; }
    }

    public const int TagsFieldNumber = 13;
    private static readonly FieldCodec<string> _repeated_tags_codec = FieldCodec.ForString(106);
    private readonly RepeatedField<string> tags_ = new RepeatedField<string>();

    /// <summary>
    /// Item tags
    /// </summary>
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public RepeatedField<string> Tags
    {
        get { return tags_; }
    }

    public const int NoteFieldNumber = 14;
    private static readonly FieldCodec<string> _single_note_codec = FieldCodec.ForClassWrapper<string>(114);
    private string note_;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string Note
    {
        get { return note_; }
        set { note_ = value; }
    }

    public const int DefaultTemplateIdFieldNumber = 15;
    private static readonly FieldCodec<string> _single_defaultTemplateId_codec = FieldCodec.ForClassWrapper<string>(122);
    private string defaultTemplateId_;

    /// <summary>
    /// Default template to use
    /// </summary>
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string DefaultTemplateId
    {
        get { return defaultTemplateId_; }
        set { defaultTemplateId_ = value; }
    }

    public const int ImageIdFieldNumber = 16;
    private static readonly FieldCodec<string> _single_imageId_codec = FieldCodec.ForClassWrapper<string>(130);
    private string imageId_;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string ImageId
    {
        get { return imageId_; }
        set { imageId_ = value; }
    }

    public const int DiscountPercentageFieldNumber = 17;
    private string discountPercentage_ = "";

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string DiscountPercentage
    {
        get { return discountPercentage_; }
        set { discountPercentage_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    public const int LifetimeFieldNumber = 18;
    private int lifetime_;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int Lifetime
    {
        get { return lifetime_; }
        set { lifetime_ = value; }
    }

    public const int TaxSchemeFieldNumber = 19;
    private int taxScheme_;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int TaxScheme
    {
        get { return taxScheme_; }
        set { taxScheme_ = value; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as ShopProductClass);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool Equals(ShopProductClass other)
    {
        if (ReferenceEquals(other, null))
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        if (Id != other.Id) return false;
        if (NamespaceId != other.NamespaceId) return false;
        if (DisplayName != other.DisplayName) return false;
        if (Description != other.Description) return false;
        if (Category != other.Category) return false;
        if (ImageUrl != other.ImageUrl) return false;
        if (TotalPrice != other.TotalPrice) return false;
        if (TaxPercentage != other.TaxPercentage) return false;
        if (SKU != other.SKU) return false;
        if (HasInventory != other.HasInventory) return false;
        if (!object.Equals(DateAdded, other.DateAdded)) return false;
        if (!object.Equals(DateUpdated, other.DateUpdated)) return false;
        if (!tags_.Equals(other.tags_)) return false;
        if (Note != other.Note) return false;
        if (DefaultTemplateId != other.DefaultTemplateId) return false;
        if (ImageId != other.ImageId) return false;
        if (DiscountPercentage != other.DiscountPercentage) return false;
        if (Lifetime != other.Lifetime) return false;
        if (TaxScheme != other.TaxScheme) return false;
        return object.Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (Id.Length != 0) hash ^= Id.GetHashCode();
        if (NamespaceId.Length != 0) hash ^= NamespaceId.GetHashCode();
        if (DisplayName.Length != 0) hash ^= DisplayName.GetHashCode();
        if (description_ != null) hash ^= Description.GetHashCode();
        if (category_ != null) hash ^= Category.GetHashCode();
        if (imageUrl_ != null) hash ^= ImageUrl.GetHashCode();
        if (TotalPrice.Length != 0) hash ^= TotalPrice.GetHashCode();
        if (TaxPercentage.Length != 0) hash ^= TaxPercentage.GetHashCode();
        if (sKU_ != null) hash ^= SKU.GetHashCode();
        if (HasInventory) hash ^= HasInventory.GetHashCode();
        if (dateAdded_ != null) hash ^= DateAdded.GetHashCode();
        if (dateUpdated_ != null) hash ^= DateUpdated.GetHashCode();
        hash ^= tags_.GetHashCode();
        if (note_ != null) hash ^= Note.GetHashCode();
        if (defaultTemplateId_ != null) hash ^= DefaultTemplateId.GetHashCode();
        if (imageId_ != null) hash ^= ImageId.GetHashCode();
        if (DiscountPercentage.Length != 0) hash ^= DiscountPercentage.GetHashCode();
        if (Lifetime != 0) hash ^= Lifetime.GetHashCode();
        if (TaxScheme != 0) hash ^= TaxScheme.GetHashCode();
        if (_unknownFields != null)
        {
            hash ^= _unknownFields.GetHashCode();
        }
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
        if (NamespaceId.Length != 0)
        {
            output.WriteRawTag(18);
            output.WriteString(NamespaceId);
        }
        if (DisplayName.Length != 0)
        {
            output.WriteRawTag(26);
            output.WriteString(DisplayName);
        }
        if (description_ != null)
        {
            _single_description_codec.WriteTagAndValue(ref output, Description);
        }
        if (category_ != null)
        {
            _single_category_codec.WriteTagAndValue(ref output, Category);
        }
        if (imageUrl_ != null)
        {
            _single_imageUrl_codec.WriteTagAndValue(ref output, ImageUrl);
        }
        if (TotalPrice.Length != 0)
        {
            output.WriteRawTag(58);
            output.WriteString(TotalPrice);
        }
        if (TaxPercentage.Length != 0)
        {
            output.WriteRawTag(66);
            output.WriteString(TaxPercentage);
        }
        if (sKU_ != null)
        {
            _single_sKU_codec.WriteTagAndValue(ref output, SKU);
        }
        if (HasInventory)
        {
            output.WriteRawTag(80);
            output.WriteBool(HasInventory);
        }
        if (dateAdded_ != null)
        {
            output.WriteRawTag(90);
            output.WriteMessage(DateAdded);
        }
        if (dateUpdated_ != null)
        {
            output.WriteRawTag(98);
            output.WriteMessage(DateUpdated);
        }
        tags_.WriteTo(ref output, _repeated_tags_codec);
        if (note_ != null)
        {
            _single_note_codec.WriteTagAndValue(ref output, Note);
        }
        if (defaultTemplateId_ != null)
        {
            _single_defaultTemplateId_codec.WriteTagAndValue(ref output, DefaultTemplateId);
        }
        if (imageId_ != null)
        {
            _single_imageId_codec.WriteTagAndValue(ref output, ImageId);
        }
        if (DiscountPercentage.Length != 0)
        {
            output.WriteRawTag(138, 1);
            output.WriteString(DiscountPercentage);
        }
        if (Lifetime != 0)
        {
            output.WriteRawTag(144, 1);
            output.WriteInt32(Lifetime);
        }
        if (TaxScheme != 0)
        {
            output.WriteRawTag(152, 1);
            output.WriteInt32(TaxScheme);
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
        if (Id.Length != 0)
        {
            size += 1 + CodedOutputStream.ComputeStringSize(Id);
        }
        if (NamespaceId.Length != 0)
        {
            size += 1 + CodedOutputStream.ComputeStringSize(NamespaceId);
        }
        if (DisplayName.Length != 0)
        {
            size += 1 + CodedOutputStream.ComputeStringSize(DisplayName);
        }
        if (description_ != null)
        {
            size += _single_description_codec.CalculateSizeWithTag(Description);
        }
        if (category_ != null)
        {
            size += _single_category_codec.CalculateSizeWithTag(Category);
        }
        if (imageUrl_ != null)
        {
            size += _single_imageUrl_codec.CalculateSizeWithTag(ImageUrl);
        }
        if (TotalPrice.Length != 0)
        {
            size += 1 + CodedOutputStream.ComputeStringSize(TotalPrice);
        }
        if (TaxPercentage.Length != 0)
        {
            size += 1 + CodedOutputStream.ComputeStringSize(TaxPercentage);
        }
        if (sKU_ != null)
        {
            size += _single_sKU_codec.CalculateSizeWithTag(SKU);
        }
        if (HasInventory)
        {
            size += 1 + 1;
        }
        if (dateAdded_ != null)
        {
            size += 1 + CodedOutputStream.ComputeMessageSize(DateAdded);
        }
        if (dateUpdated_ != null)
        {
            size += 1 + CodedOutputStream.ComputeMessageSize(DateUpdated);
        }
        size += tags_.CalculateSize(_repeated_tags_codec);
        if (note_ != null)
        {
            size += _single_note_codec.CalculateSizeWithTag(Note);
        }
        if (defaultTemplateId_ != null)
        {
            size += _single_defaultTemplateId_codec.CalculateSizeWithTag(DefaultTemplateId);
        }
        if (imageId_ != null)
        {
            size += _single_imageId_codec.CalculateSizeWithTag(ImageId);
        }
        if (DiscountPercentage.Length != 0)
        {
            size += 2 + CodedOutputStream.ComputeStringSize(DiscountPercentage);
        }
        if (Lifetime != 0)
        {
            size += 2 + CodedOutputStream.ComputeInt32Size(Lifetime);
        }
        if (TaxScheme != 0)
        {
            size += 2 + CodedOutputStream.ComputeInt32Size(TaxScheme);
        }
        if (_unknownFields != null)
        {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(ShopProductClass other)
    {
        if (other == null)
        {
            return;
        }
        if (other.Id.Length != 0)
        {
            Id = other.Id;
        }
        if (other.NamespaceId.Length != 0)
        {
            NamespaceId = other.NamespaceId;
        }
        if (other.DisplayName.Length != 0)
        {
            DisplayName = other.DisplayName;
        }
        if (other.description_ != null)
        {
            if (description_ == null || other.Description != "")
            {
                Description = other.Description;
            }
        }
        if (other.category_ != null)
        {
            if (category_ == null || other.Category != "")
            {
                Category = other.Category;
            }
        }
        if (other.imageUrl_ != null)
        {
            if (imageUrl_ == null || other.ImageUrl != "")
            {
                ImageUrl = other.ImageUrl;
            }
        }
        if (other.TotalPrice.Length != 0)
        {
            TotalPrice = other.TotalPrice;
        }
        if (other.TaxPercentage.Length != 0)
        {
            TaxPercentage = other.TaxPercentage;
        }
        if (other.sKU_ != null)
        {
            if (sKU_ == null || other.SKU != "")
            {
                SKU = other.SKU;
            }
        }
        if (other.HasInventory)
        {
            HasInventory = other.HasInventory;
        }
        if (other.dateAdded_ != null)
        {
            if (dateAdded_ == null)
            {
                DateAdded = new Timestamp();
            }
            DateAdded.MergeFrom(other.DateAdded);
        }
        if (other.dateUpdated_ != null)
        {
            if (dateUpdated_ == null)
            {
                DateUpdated = new Timestamp();
            }
            DateUpdated.MergeFrom(other.DateUpdated);
        }
        tags_.Add(other.tags_);
        if (other.note_ != null)
        {
            if (note_ == null || other.Note != "")
            {
                Note = other.Note;
            }
        }
        if (other.defaultTemplateId_ != null)
        {
            if (defaultTemplateId_ == null || other.DefaultTemplateId != "")
            {
                DefaultTemplateId = other.DefaultTemplateId;
            }
        }
        if (other.imageId_ != null)
        {
            if (imageId_ == null || other.ImageId != "")
            {
                ImageId = other.ImageId;
            }
        }
        if (other.DiscountPercentage.Length != 0)
        {
            DiscountPercentage = other.DiscountPercentage;
        }
        if (other.Lifetime != 0)
        {
            Lifetime = other.Lifetime;
        }
        if (other.TaxScheme != 0)
        {
            TaxScheme = other.TaxScheme;
        }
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
            if ((tag & 7) == 4)
            {
                return;
            }
            switch (tag)
            {
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 10:
                    Id = input.ReadString();
                    break;
                case 18:
                    NamespaceId = input.ReadString();
                    break;
                case 26:
                    DisplayName = input.ReadString();
                    break;
                case 34:
                {
                    string value = _single_description_codec.Read(ref input);
                    if (description_ == null || value != "")
                    {
                        Description = value;
                    }
                    break;
                }
                case 42:
                {
                    string value = _single_category_codec.Read(ref input);
                    if (category_ == null || value != "")
                    {
                        Category = value;
                    }
                    break;
                }
                case 50:
                {
                    string value = _single_imageUrl_codec.Read(ref input);
                    if (imageUrl_ == null || value != "")
                    {
                        ImageUrl = value;
                    }
                    break;
                }
                case 58:
                    TotalPrice = input.ReadString();
                    break;
                case 66:
                    TaxPercentage = input.ReadString();
                    break;
                case 74:
                {
                    string value = _single_sKU_codec.Read(ref input);
                    if (sKU_ == null || value != "")
                    {
                        SKU = value;
                    }
                    break;
                }
                case 80:
                    HasInventory = input.ReadBool();
                    break;
                case 90:
                    if (dateAdded_ == null)
                    {
                        DateAdded = new Timestamp();
                    }
                    input.ReadMessage(DateAdded);
                    break;
                case 98:
                    if (dateUpdated_ == null)
                    {
                        DateUpdated = new Timestamp();
                    }
                    input.ReadMessage(DateUpdated);
                    break;
                case 106:
                    tags_.AddEntriesFrom(ref input, _repeated_tags_codec);
                    break;
                case 114:
                {
                    string value = _single_note_codec.Read(ref input);
                    if (note_ == null || value != "")
                    {
                        Note = value;
                    }
                    break;
                }
                case 122:
                {
                    string value = _single_defaultTemplateId_codec.Read(ref input);
                    if (defaultTemplateId_ == null || value != "")
                    {
                        DefaultTemplateId = value;
                    }
                    break;
                }
                case 130:
                {
                    string value = _single_imageId_codec.Read(ref input);
                    if (imageId_ == null || value != "")
                    {
                        ImageId = value;
                    }
                    break;
                }
                case 138:
                    DiscountPercentage = input.ReadString();
                    break;
                case 144:
                    Lifetime = input.ReadInt32();
                    break;
                case 152:
                    TaxScheme = input.ReadInt32();
                    break;
            }
        }
    }
}
