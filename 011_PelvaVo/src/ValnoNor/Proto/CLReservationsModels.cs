/*
 * Defines two protobuf messages: a lightweight shop product record and a product search filter.
 * Each reads and writes the protobuf wire format through Google.Protobuf's buffer interfaces: the
 * public WriteTo and MergeFrom(CodedInputStream) hand off to the stream, which calls back into the
 * explicit InternalWriteTo and InternalMergeFrom. Plain string and int fields treat "" and 0 as
 * unset and omit them. Wrapper fields are nullable: null means absent, and they travel as nested
 * wrapper messages through static codecs. CalculateSize must test and count exactly the fields
 * InternalWriteTo emits, and unrecognised tags are kept in _unknownFields so they survive a round
 * trip.
 */
using System;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace ValnoNor.Proto
{
    /// <summary>
    /// The debugger shows the JSON diagnostic string from ToString, without surrounding quotes.
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class ShopProductLiteClass : IMessage<ShopProductLiteClass>, IMessage, IEquatable<ShopProductLiteClass>, IDeepCloneable<ShopProductLiteClass>, IBufferMessage
    {
        /// <summary>
        /// Shared parser whose factory creates a fresh empty instance for each parse, which is then
        /// filled through MergeFrom.
        /// </summary>
        private static readonly MessageParser<ShopProductLiteClass> _parser = new MessageParser<ShopProductLiteClass>(() => new ShopProductLiteClass());
        /// <summary>
        /// Stays null until an unrecognised tag is parsed or merged in; while it is null, equality,
        /// hashing, sizing and writing all skip it.
        /// </summary>
        private UnknownFieldSet _unknownFields;

        public static MessageParser<ShopProductLiteClass> Parser => _parser;

        /// <summary>
        /// Looks up this message's descriptor by its position in the generated file descriptor, so
        /// the index must stay in step with the message order there.
        /// </summary>
        public static MessageDescriptor Descriptor => ModelsReflection.Descriptor.MessageTypes[14];

        MessageDescriptor IMessage.Descriptor => Descriptor;

        public ShopProductLiteClass()
        {
        }

        /// <summary>
        /// Deep copy. Strings are immutable and the nullable ulong is a value, so plain assignment
        /// gives an independent copy; only the unknown-field set needs an explicit clone.
        /// </summary>
        public ShopProductLiteClass(ShopProductLiteClass other) : this()
        {
            id_ = other.id_;
            name_ = other.name_;
            // Wrapper fields are copied through their properties, which keeps null, meaning
            // absent, distinct from "".
            ShortDescription = other.ShortDescription;
            price_ = other.price_;
            OriginalPrice = other.OriginalPrice;
            InventoryCount = other.InventoryCount;
            Sku = other.Sku;
            ImageId = other.ImageId;
            taxPercentage_ = other.taxPercentage_;
            taxScheme_ = other.taxScheme_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        public ShopProductLiteClass Clone() => new ShopProductLiteClass(this);

        public const int IdFieldNumber = 1;
        private string id_ = "";
        public string Id
        {
            get => id_;
            // CheckNotNull throws ArgumentNullException for null. Absence of this plain field is
            // expressed as "", never as null.
            set => id_ = ProtoPreconditions.CheckNotNull(value, "value");
        }

        public const int NameFieldNumber = 2;
        private string name_ = "";
        public string Name
        {
            get => name_;
            set => name_ = ProtoPreconditions.CheckNotNull(value, "value");
        }

        public const int ShortDescriptionFieldNumber = 3;
        /// <summary>
        /// Wrapper codec for field 3. Tag 26 = (3 &lt;&lt; 3) | 2, a length-delimited field,
        /// carrying a nested string wrapper message.
        /// </summary>
        private static readonly FieldCodec<string> _single_shortDescription_codec = FieldCodec.ForClassWrapper<string>(26);
        private string shortDescription_;
        public string ShortDescription
        {
            get => shortDescription_;
            // No null check, because null is the "not present" state. An empty string here is
            // still present and is written.
            set => shortDescription_ = value;
        }

        public const int PriceFieldNumber = 4;
        private string price_ = "";
        public string Price
        {
            get => price_;
            set => price_ = ProtoPreconditions.CheckNotNull(value, "value");
        }

        public const int OriginalPriceFieldNumber = 5;
        private static readonly FieldCodec<string> _single_originalPrice_codec = FieldCodec.ForClassWrapper<string>(42);
        private string originalPrice_;
        public string OriginalPrice
        {
            get => originalPrice_;
            set => originalPrice_ = value;
        }

        public const int InventoryCountFieldNumber = 6;
        /// <summary>
        /// Struct wrapper codec for field 6 with tag 50 = (6 &lt;&lt; 3) | 2. A stored 0 still
        /// counts as present, unlike a plain ulong field.
        /// </summary>
        private static readonly FieldCodec<ulong?> _single_inventoryCount_codec = FieldCodec.ForStructWrapper<ulong>(50);
        private ulong? inventoryCount_;
        public ulong? InventoryCount
        {
            get => inventoryCount_;
            set => inventoryCount_ = value;
        }

        public const int SkuFieldNumber = 7;
        private static readonly FieldCodec<string> _single_sku_codec = FieldCodec.ForClassWrapper<string>(58);
        private string sku_;
        public string Sku
        {
            get => sku_;
            set => sku_ = value;
        }

        public const int ImageIdFieldNumber = 8;
        private static readonly FieldCodec<string> _single_imageId_codec = FieldCodec.ForClassWrapper<string>(66);
        private string imageId_;
        public string ImageId
        {
            get => imageId_;
            set => imageId_ = value;
        }

        public const int TaxPercentageFieldNumber = 9;
        private string taxPercentage_ = "";
        public string TaxPercentage
        {
            get => taxPercentage_;
            set => taxPercentage_ = ProtoPreconditions.CheckNotNull(value, "value");
        }

        public const int TaxSchemeFieldNumber = 10;
        /// <summary>
        /// Plain int32 field written as a varint; 0 is the default and is never emitted.
        /// </summary>
        private int taxScheme_;
        public int TaxScheme
        {
            get => taxScheme_;
            set => taxScheme_ = value;
        }

        public override bool Equals(object other) => Equals(other as ShopProductLiteClass);

        /// <summary>
        /// Compares every field in field-number order and returns false at the first mismatch. A
        /// wrapper holding "" differs from one that is null, and unknown fields take part in
        /// equality.
        /// </summary>
        public bool Equals(ShopProductLiteClass other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (Id != other.Id) return false;
            if (Name != other.Name) return false;
            if (ShortDescription != other.ShortDescription) return false;
            if (Price != other.Price) return false;
            if (OriginalPrice != other.OriginalPrice) return false;
            if (InventoryCount != other.InventoryCount) return false;
            if (Sku != other.Sku) return false;
            if (ImageId != other.ImageId) return false;
            if (TaxPercentage != other.TaxPercentage) return false;
            if (TaxScheme != other.TaxScheme) return false;
            // The static object.Equals returns true when both sets are null and false when only
            // one is.
            return Equals(_unknownFields, other._unknownFields);
        }

        public override int GetHashCode()
        {
            // Starts at 1 and XORs in the hash of each field only when it is non-default or
            // present. Equal messages therefore hash equally, because Equals treats the same
            // states as equal.
            int hash = 1;
            if (Id.Length != 0) hash ^= Id.GetHashCode();
            if (Name.Length != 0) hash ^= Name.GetHashCode();
            if (shortDescription_ != null) hash ^= ShortDescription.GetHashCode();
            if (Price.Length != 0) hash ^= Price.GetHashCode();
            if (originalPrice_ != null) hash ^= OriginalPrice.GetHashCode();
            if (inventoryCount_ != null) hash ^= InventoryCount.GetHashCode();
            if (sku_ != null) hash ^= Sku.GetHashCode();
            if (imageId_ != null) hash ^= ImageId.GetHashCode();
            if (TaxPercentage.Length != 0) hash ^= TaxPercentage.GetHashCode();
            if (TaxScheme != 0) hash ^= TaxScheme.GetHashCode();
            if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        public override string ToString() => JsonFormatter.ToDiagnosticString(this);

        public void WriteTo(CodedOutputStream output)
        {
            // WriteRawMessage prepares the write context and calls back into InternalWriteTo
            // below.
            output.WriteRawMessage(this);
        }

        /// <summary>
        /// Writes set fields in ascending field-number order, then any preserved unknown fields.
        /// The byte count must equal CalculateSize for callers that write a length prefix first.
        /// </summary>
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            if (Id.Length != 0)
            {
                // Tag 10 = (1 << 3) | 2: field 1, length-delimited. The string's length prefix and
                // UTF-8 bytes follow.
                output.WriteRawTag(10);
                output.WriteString(Id);
            }
            if (Name.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(Name);
            }
            if (shortDescription_ != null)
            {
                // The codec writes tag 26 and a nested wrapper message. A present "" still emits
                // the tag and a zero-length wrapper.
                _single_shortDescription_codec.WriteTagAndValue(ref output, ShortDescription);
            }
            if (Price.Length != 0)
            {
                output.WriteRawTag(34);
                output.WriteString(Price);
            }
            if (originalPrice_ != null)
            {
                _single_originalPrice_codec.WriteTagAndValue(ref output, OriginalPrice);
            }
            if (inventoryCount_ != null)
            {
                _single_inventoryCount_codec.WriteTagAndValue(ref output, InventoryCount);
            }
            if (sku_ != null)
            {
                _single_sku_codec.WriteTagAndValue(ref output, Sku);
            }
            if (imageId_ != null)
            {
                _single_imageId_codec.WriteTagAndValue(ref output, ImageId);
            }
            if (TaxPercentage.Length != 0)
            {
                output.WriteRawTag(74);
                output.WriteString(TaxPercentage);
            }
            if (TaxScheme != 0)
            {
                // Tag 80 = (10 << 3) | 0: field 10 as a varint.
                output.WriteRawTag(80);
                output.WriteInt32(TaxScheme);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        /// <summary>
        /// The "1 +" terms count the one-byte tag, which is enough for field numbers 1 to 15.
        /// ComputeStringSize adds the length prefix to the UTF-8 byte count, so Id "abc"
        /// contributes 1 + (1 + 3) = 5 bytes.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;
            if (Id.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(Id);
            if (Name.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(Name);
            // Wrapper sizes come from the codec and include the tag, the outer length and the
            // nested wrapper message.
            if (shortDescription_ != null) size += _single_shortDescription_codec.CalculateSizeWithTag(ShortDescription);
            if (Price.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(Price);
            if (originalPrice_ != null) size += _single_originalPrice_codec.CalculateSizeWithTag(OriginalPrice);
            if (inventoryCount_ != null) size += _single_inventoryCount_codec.CalculateSizeWithTag(InventoryCount);
            if (sku_ != null) size += _single_sku_codec.CalculateSizeWithTag(Sku);
            if (imageId_ != null) size += _single_imageId_codec.CalculateSizeWithTag(ImageId);
            if (TaxPercentage.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(TaxPercentage);
            // ComputeInt32Size gives the varint length, for example 1 byte for 5 and 2 bytes for
            // 300.
            if (TaxScheme != 0) size += 1 + CodedOutputStream.ComputeInt32Size(TaxScheme);
            if (_unknownFields != null) size += _unknownFields.CalculateSize();
            return size;
        }

        /// <summary>
        /// Copies each field that is set in other over this one and leaves fields that are unset in
        /// other alone. A null argument does nothing.
        /// </summary>
        public void MergeFrom(ShopProductLiteClass other)
        {
            if (other == null) return;
            if (other.Id.Length != 0) Id = other.Id;
            if (other.Name.Length != 0) Name = other.Name;
            if (other.shortDescription_ != null)
            {
                // A present wrapper in other is taken when ours is absent, or when its value is
                // non-empty. So "" in other fills an absent field but never clears an existing
                // value; the parser follows the same rule.
                if (shortDescription_ == null || other.ShortDescription != "")
                    ShortDescription = other.ShortDescription;
            }
            if (other.Price.Length != 0) Price = other.Price;
            if (other.originalPrice_ != null)
            {
                if (originalPrice_ == null || other.OriginalPrice != "")
                    OriginalPrice = other.OriginalPrice;
            }
            if (other.inventoryCount_ != null)
            {
                // The same rule for the numeric wrapper: a 0 from other sets an absent count but
                // does not replace an existing count.
                if (inventoryCount_ == null || other.InventoryCount != 0UL)
                    InventoryCount = other.InventoryCount;
            }
            if (other.sku_ != null)
            {
                if (sku_ == null || other.Sku != "")
                    Sku = other.Sku;
            }
            if (other.imageId_ != null)
            {
                if (imageId_ == null || other.ImageId != "")
                    ImageId = other.ImageId;
            }
            if (other.TaxPercentage.Length != 0) TaxPercentage = other.TaxPercentage;
            if (other.TaxScheme != 0) TaxScheme = other.TaxScheme;
            // Combines both unknown-field sets, so the result keeps the unrecognised data of both
            // messages.
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        public void MergeFrom(CodedInputStream input)
        {
            // ReadRawMessage sets up the parse context and calls back into InternalMergeFrom.
            input.ReadRawMessage(this);
        }

        /// <summary>
        /// Reads tag/value pairs until input ends, merging into the current state. A field that
        /// appears twice keeps its last value, except where the wrapper rule below skips an empty
        /// value.
        /// </summary>
        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the input or the current length limit, which ends
            // the loop.
            while ((tag = input.ReadTag()) != 0)
            {
                // Wire type 4 is an end-group tag. Returning here stops this message at the group
                // boundary and leaves the rest of the input to the enclosing reader.
                if ((tag & 7) == 4) return;
                switch (tag)
                {
                    case 10:
                        // The setter rejects null, but ReadString returns "" rather than null for
                        // an empty string, so this cannot throw for that reason.
                        Id = input.ReadString();
                        break;
                    case 18:
                        Name = input.ReadString();
                        break;
                    case 26:
                    {
                        // The codec reads the nested wrapper message. An empty or missing inner
                        // value reads as "", which then only fills a field that is still null.
                        string value = _single_shortDescription_codec.Read(ref input);
                        if (shortDescription_ == null || value != "")
                            ShortDescription = value;
                        break;
                    }
                    case 34:
                        Price = input.ReadString();
                        break;
                    case 42:
                    {
                        string value = _single_originalPrice_codec.Read(ref input);
                        if (originalPrice_ == null || value != "")
                            OriginalPrice = value;
                        break;
                    }
                    case 50:
                    {
                        ulong? value = _single_inventoryCount_codec.Read(ref input);
                        if (inventoryCount_ == null || value != 0UL)
                            InventoryCount = value;
                        break;
                    }
                    case 58:
                    {
                        string value = _single_sku_codec.Read(ref input);
                        if (sku_ == null || value != "")
                            Sku = value;
                        break;
                    }
                    case 66:
                    {
                        string value = _single_imageId_codec.Read(ref input);
                        if (imageId_ == null || value != "")
                            ImageId = value;
                        break;
                    }
                    case 74:
                        TaxPercentage = input.ReadString();
                        break;
                    case 80:
                        TaxScheme = input.ReadInt32();
                        break;
                    default:
                        // An unrecognised tag, or a known field number with an unexpected wire
                        // type, is read whole into the unknown-field set so it can be written back
                        // out.
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Filter message that mixes nullable wrapper strings, one plain string and two repeated string
    /// lists. Its serialization and merge logic follows the same pattern as ShopProductLiteClass.
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class ShopProductFilterClass : IMessage<ShopProductFilterClass>, IMessage, IEquatable<ShopProductFilterClass>, IDeepCloneable<ShopProductFilterClass>, IBufferMessage
    {
        private static readonly MessageParser<ShopProductFilterClass> _parser = new MessageParser<ShopProductFilterClass>(() => new ShopProductFilterClass());
        private UnknownFieldSet _unknownFields;

        public static MessageParser<ShopProductFilterClass> Parser => _parser;

        public static MessageDescriptor Descriptor => ModelsReflection.Descriptor.MessageTypes[15];

        MessageDescriptor IMessage.Descriptor => Descriptor;

        public ShopProductFilterClass()
        {
        }

        /// <summary>
        /// The repeated fields are cloned so the copy and the source never share a list; adding to
        /// one does not change the other.
        /// </summary>
        public ShopProductFilterClass(ShopProductFilterClass other) : this()
        {
            Search = other.Search;
            Category = other.Category;
            tags_ = other.tags_.Clone();
            namespaceId_ = other.namespaceId_;
            Sku = other.Sku;
            excludeIds_ = other.excludeIds_.Clone();
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        public ShopProductFilterClass Clone() => new ShopProductFilterClass(this);

        public const int SearchFieldNumber = 1;
        /// <summary>
        /// Wrapper codec for field 1, tag 10. A null Search is omitted on write, while "" is still
        /// sent as present.
        /// </summary>
        private static readonly FieldCodec<string> _single_search_codec = FieldCodec.ForClassWrapper<string>(10);
        private string search_;
        public string Search
        {
            get => search_;
            set => search_ = value;
        }

        public const int CategoryFieldNumber = 2;
        private static readonly FieldCodec<string> _single_category_codec = FieldCodec.ForClassWrapper<string>(18);
        private string category_;
        public string Category
        {
            get => category_;
            set => category_ = value;
        }

        public const int TagsFieldNumber = 3;
        /// <summary>
        /// Repeated strings cannot be packed, so each element is written as its own tag-26 entry. A
        /// list of two tags yields two separate field occurrences.
        /// </summary>
        private static readonly FieldCodec<string> _repeated_tags_codec = FieldCodec.ForString(26);
        /// <summary>
        /// Readonly with a getter only: callers add to or clear the list in place and cannot
        /// replace it.
        /// </summary>
        private readonly RepeatedField<string> tags_ = new RepeatedField<string>();
        public RepeatedField<string> Tags => tags_;

        public const int NamespaceIdFieldNumber = 4;
        private string namespaceId_ = "";
        public string NamespaceId
        {
            get => namespaceId_;
            // Plain field with no presence of its own: "" means unset, so null is rejected.
            set => namespaceId_ = ProtoPreconditions.CheckNotNull(value, "value");
        }

        public const int SkuFieldNumber = 5;
        private static readonly FieldCodec<string> _single_sku_codec = FieldCodec.ForClassWrapper<string>(42);
        private string sku_;
        public string Sku
        {
            get => sku_;
            set => sku_ = value;
        }

        public const int ExcludeIdsFieldNumber = 6;
        private static readonly FieldCodec<string> _repeated_excludeIds_codec = FieldCodec.ForString(50);
        private readonly RepeatedField<string> excludeIds_ = new RepeatedField<string>();
        public RepeatedField<string> ExcludeIds => excludeIds_;

        public override bool Equals(object other) => Equals(other as ShopProductFilterClass);

        public bool Equals(ShopProductFilterClass other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (Search != other.Search) return false;
            if (Category != other.Category) return false;
            // RepeatedField equality compares elements pairwise in order, so the same strings in a
            // different order are not equal.
            if (!tags_.Equals(other.tags_)) return false;
            if (NamespaceId != other.NamespaceId) return false;
            if (Sku != other.Sku) return false;
            if (!excludeIds_.Equals(other.excludeIds_)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        public override int GetHashCode()
        {
            int hash = 1;
            if (search_ != null) hash ^= Search.GetHashCode();
            if (category_ != null) hash ^= Category.GetHashCode();
            // Lists are always hashed, even when empty, which matches their Equals comparison.
            hash ^= tags_.GetHashCode();
            if (NamespaceId.Length != 0) hash ^= NamespaceId.GetHashCode();
            if (sku_ != null) hash ^= Sku.GetHashCode();
            hash ^= excludeIds_.GetHashCode();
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
            if (search_ != null)
            {
                _single_search_codec.WriteTagAndValue(ref output, Search);
            }
            if (category_ != null)
            {
                _single_category_codec.WriteTagAndValue(ref output, Category);
            }
            // Writes one tagged entry per element; an empty list writes nothing.
            tags_.WriteTo(ref output, _repeated_tags_codec);
            if (NamespaceId.Length != 0)
            {
                output.WriteRawTag(34);
                output.WriteString(NamespaceId);
            }
            if (sku_ != null)
            {
                _single_sku_codec.WriteTagAndValue(ref output, Sku);
            }
            // Entries go out after Sku because field 6 comes last in number order.
            excludeIds_.WriteTo(ref output, _repeated_excludeIds_codec);
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (search_ != null) size += _single_search_codec.CalculateSizeWithTag(Search);
            if (category_ != null) size += _single_category_codec.CalculateSizeWithTag(Category);
            // Sums tag plus length-prefixed bytes for each element; an empty list adds 0.
            size += tags_.CalculateSize(_repeated_tags_codec);
            if (NamespaceId.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(NamespaceId);
            if (sku_ != null) size += _single_sku_codec.CalculateSizeWithTag(Sku);
            size += excludeIds_.CalculateSize(_repeated_excludeIds_codec);
            if (_unknownFields != null) size += _unknownFields.CalculateSize();
            return size;
        }

        public void MergeFrom(ShopProductFilterClass other)
        {
            if (other == null) return;
            if (other.search_ != null)
            {
                if (search_ == null || other.Search != "")
                    Search = other.Search;
            }
            if (other.category_ != null)
            {
                if (category_ == null || other.Category != "")
                    Category = other.Category;
            }
            // Repeated fields are appended, not replaced. Duplicates are kept and order follows
            // this list, then other's list.
            tags_.Add(other.tags_);
            if (other.NamespaceId.Length != 0) NamespaceId = other.NamespaceId;
            if (other.sku_ != null)
            {
                if (sku_ == null || other.Sku != "")
                    Sku = other.Sku;
            }
            excludeIds_.Add(other.excludeIds_);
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
                if ((tag & 7) == 4) return;
                switch (tag)
                {
                    case 10:
                    {
                        string value = _single_search_codec.Read(ref input);
                        if (search_ == null || value != "")
                            Search = value;
                        break;
                    }
                    case 18:
                    {
                        string value = _single_category_codec.Read(ref input);
                        if (category_ == null || value != "")
                            Category = value;
                        break;
                    }
                    case 26:
                        // Each tag-26 occurrence appends one string, so scattered occurrences in
                        // the input all end up in the list in read order.
                        tags_.AddEntriesFrom(ref input, _repeated_tags_codec);
                        break;
                    case 34:
                        NamespaceId = input.ReadString();
                        break;
                    case 42:
                    {
                        string value = _single_sku_codec.Read(ref input);
                        if (sku_ == null || value != "")
                            Sku = value;
                        break;
                    }
                    case 50:
                        // Exclusion ids also accumulate across occurrences and across repeated
                        // MergeFrom calls on the same instance.
                        excludeIds_.AddEntriesFrom(ref input, _repeated_excludeIds_codec);
                        break;
                    default:
                        // Unknown tags are kept as in ShopProductLiteClass, so newer fields pass
                        // through this type without loss.
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                }
            }
        }
    }
}
