/*
 * Defines two message types for a sold product and its sales count, with Google.Protobuf handling
 * their binary encoding, JSON diagnostics, cloning, equality and merging.
 * BillsSoldProductInformationRecord holds an optional nested BillLineShopProductClass plus an int
 * count, and hands the product's encoding, copying and merging to that nested type. Writing goes
 * from WriteTo through the library's WriteRawMessage into InternalWriteTo. Parsing goes from the
 * static Parser or MergeFrom(CodedInputStream) through ReadRawMessage into InternalMergeFrom.
 * Fields holding their default value (zero, false, empty string or null) are left off the wire,
 * and CalculateSize has to count exactly the bytes InternalWriteTo emits. Tags the parser does not
 * recognize are kept in an UnknownFieldSet and written back out, so such data survives a
 * read-write round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace ValnoNor.Proto
{
    /// <summary>
    /// Pairs a product with how many times it was sold. An absent product is null, and an absent
    /// count reads as zero.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
    public sealed class BillsSoldProductInformationRecord : pb::IMessage<BillsSoldProductInformationRecord>, pb::IBufferMessage
    {
        /// <summary>
        /// One parser is shared by all parses of this type; the factory lambda gives each parse a
        /// fresh empty instance to fill.
        /// </summary>
        private static readonly pb::MessageParser<BillsSoldProductInformationRecord> _parser = new pb::MessageParser<BillsSoldProductInformationRecord>(() => new BillsSoldProductInformationRecord());
        /// <summary>
        /// Holds fields read from input whose tags this type does not handle. It stays null until
        /// one appears, and equality, hashing, sizing, writing, cloning and merging all include it.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<BillsSoldProductInformationRecord> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor
        {
            // Reads position 20 in the message list of ModelsReflection.Descriptor, so this index
            // has to stay in step with where the message sits in that descriptor.
            get { return ModelsReflection.Descriptor.MessageTypes[20]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public BillsSoldProductInformationRecord()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public BillsSoldProductInformationRecord(BillsSoldProductInformationRecord other) : this()
        {
            // The nested product is cloned rather than shared, so changing the copy's product
            // leaves the source untouched; a null product stays null.
            product_ = other.product_ != null ? other.product_.Clone() : null;
            salesCount_ = other.salesCount_;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public BillsSoldProductInformationRecord Clone()
        {
            return new BillsSoldProductInformationRecord(this);
        }

        /// <summary>Field number for the "product" field.</summary>
        public const int ProductFieldNumber = 1;

        /// <summary>
        /// Null means the product field is absent; it is then neither written, sized nor hashed.
        /// </summary>
        private BillLineShopProductClass product_;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public BillLineShopProductClass Product
        {
            get { return product_; }
            set { product_ = value; }
        }

        /// <summary>Field number for the "sales_count" field.</summary>
        public const int SalesCountFieldNumber = 2;

        /// <summary>
        /// Zero doubles as "not set": it is never written, so a count of 0 and a missing count
        /// cannot be told apart after a round trip.
        /// </summary>
        private int salesCount_;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int SalesCount
        {
            get { return salesCount_; }
            set { salesCount_ = value; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            // The cast gives null for any other type, and the typed overload then returns false.
            return Equals(other as BillsSoldProductInformationRecord);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(BillsSoldProductInformationRecord other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // object.Equals covers the both-null and one-null cases before it calls the nested
            // type's field-by-field Equals.
            if (!object.Equals(Product, other.Product)) return false;
            if (SalesCount != other.SalesCount) return false;
            // Unknown fields take part in equality, so two records with the same known fields but
            // different unrecognized data compare unequal.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            // Only non-default fields are XORed in, mirroring what gets serialized; an empty
            // record with no unknown fields hashes to 1.
            int hash = 1;
            if (product_ != null) hash ^= Product.GetHashCode();
            if (SalesCount != 0) hash ^= SalesCount.GetHashCode();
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
            // Renders the message as JSON for debugging; this is also what the DebuggerDisplay
            // attribute shows.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output)
        {
            // The library routes this call back into InternalWriteTo, which does the
            // field-by-field encoding.
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
        {
            if (product_ != null)
            {
                // Tag 10 is field 1 with wire type 2 (length-delimited), that is (1 << 3) | 2.
                // WriteMessage then writes the nested product's length followed by its bytes.
                output.WriteRawTag(10);
                output.WriteMessage(Product);
            }
            if (SalesCount != 0)
            {
                // Tag 16 is field 2 with wire type 0 (varint), that is (2 << 3) | 0. A negative
                // count is encoded as a ten-byte varint.
                output.WriteRawTag(16);
                output.WriteInt32(SalesCount);
            }
            if (_unknownFields != null)
            {
                // Unrecognized data goes after the known fields.
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            // Mirrors InternalWriteTo field for field. The 1 added for each present field is its
            // one-byte tag, because tags 10 and 16 are below 128. For SalesCount = 300 the varint
            // takes 2 bytes, so that field adds 3. ComputeMessageSize includes the nested
            // product's length prefix.
            int size = 0;
            if (product_ != null)
            {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(Product);
            }
            if (SalesCount != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(SalesCount);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(BillsSoldProductInformationRecord other)
        {
            // A null source is a no-op rather than an error.
            if (other == null)
            {
                return;
            }
            if (other.product_ != null)
            {
                // A missing product is created empty first, so the source's product is merged into
                // it field by field instead of replacing an existing one. Fields the source leaves
                // at their default survive.
                if (product_ == null)
                {
                    Product = new BillLineShopProductClass();
                }
                Product.MergeFrom(other.Product);
            }
            // Merging can only overwrite the count with a non-zero value; it cannot reset the
            // count to zero.
            if (other.SalesCount != 0)
            {
                SalesCount = other.SalesCount;
            }
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input)
        {
            // The library drives parsing back into InternalMergeFrom. Fields already set are
            // overwritten or merged, not cleared first.
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop.
            while ((tag = input.ReadTag()) != 0)
            {
                // Wire type 4 marks the end of a group. Reaching it means this message was
                // embedded as a group, so parsing stops and control returns to the caller.
                if ((tag & 7) == 4)
                {
                    return;
                }
                switch (tag)
                {
                    default:
                        // Any other tag, including a known field number with an unexpected wire
                        // type, is stored as unknown instead of failing the parse.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10:
                        {
                            // If the product field appears more than once, later occurrences merge
                            // into the same instance rather than replacing it.
                            if (product_ == null)
                            {
                                Product = new BillLineShopProductClass();
                            }
                            input.ReadMessage(Product);
                            break;
                        }
                    case 16:
                        {
                            // If the count appears more than once, the last value read wins.
                            SalesCount = input.ReadInt32();
                            break;
                        }
                }
            }
        }
    }

    /// <summary>
    /// Describes one shop product on a bill line. It has text fields for id, price, tax, name and
    /// discount, int lifetime and tax scheme, and a negative-balance flag. Four string fields
    /// (image id, image URL, SKU, category) use wrapper encoding, so null can be told apart from an
    /// empty string. Prices and percentages are carried as strings, and this type does no parsing
    /// or arithmetic on them.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
    public sealed class BillLineShopProductClass : pb::IMessage<BillLineShopProductClass>, pb::IBufferMessage
    {
        private static readonly pb::MessageParser<BillLineShopProductClass> _parser = new pb::MessageParser<BillLineShopProductClass>(() => new BillLineShopProductClass());
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<BillLineShopProductClass> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor
        {
            // Position 21, directly after the record type's 20; it has to match the descriptor's
            // order.
            get { return ModelsReflection.Descriptor.MessageTypes[21]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public BillLineShopProductClass()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public BillLineShopProductClass(BillLineShopProductClass other) : this()
        {
            productId_ = other.productId_;
            // Strings are immutable in .NET, so sharing references with the source is enough for
            // an independent copy. Null wrapper values stay null.
            ImageId = other.ImageId;
            totalPrice_ = other.totalPrice_;
            taxPercentage_ = other.taxPercentage_;
            name_ = other.name_;
            lifetime_ = other.lifetime_;
            discountPercentage_ = other.discountPercentage_;
            ImageUrl = other.ImageUrl;
            Sku = other.Sku;
            Category = other.Category;
            taxScheme_ = other.taxScheme_;
            isNegativeBalance_ = other.isNegativeBalance_;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public BillLineShopProductClass Clone()
        {
            return new BillLineShopProductClass(this);
        }

        /// <summary>Field number for the "product_id" field.</summary>
        public const int ProductIdFieldNumber = 1;

        /// <summary>
        /// Plain proto3 strings start as "" and their setters reject null, so the Length checks
        /// elsewhere never meet null.
        /// </summary>
        private string productId_ = "";

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string ProductId
        {
            get { return productId_; }
            // CheckNotNull throws ArgumentNullException on null; to clear the field, assign ""
            // instead.
            set { productId_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "image_id" field.</summary>
        public const int ImageIdFieldNumber = 2;

        /// <summary>
        /// Wrapper codec for field 2, where 18 is (2 &lt;&lt; 3) | 2. The value travels as a nested
        /// google.protobuf.StringValue message, so a present empty string is still written while
        /// null is omitted.
        /// </summary>
        private static readonly pb::FieldCodec<string> _single_imageId_codec = pb::FieldCodec.ForClassWrapper<string>(18);

        /// <summary>
        /// Null means absent; unlike the plain string fields, this can hold "" as a real, present
        /// value.
        /// </summary>
        private string imageId_;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string ImageId
        {
            get { return imageId_; }
            set { imageId_ = value; }
        }

        /// <summary>Field number for the "total_price" field.</summary>
        public const int TotalPriceFieldNumber = 3;

        /// <summary>
        /// Stored as text; no numeric format is checked here.
        /// </summary>
        private string totalPrice_ = "";

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string TotalPrice
        {
            get { return totalPrice_; }
            set { totalPrice_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "tax_percentage" field.</summary>
        public const int TaxPercentageFieldNumber = 4;

        private string taxPercentage_ = "";

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string TaxPercentage
        {
            get { return taxPercentage_; }
            set { taxPercentage_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "name" field.</summary>
        public const int NameFieldNumber = 5;

        private string name_ = "";

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Name
        {
            get { return name_; }
            set { name_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "lifetime" field.</summary>
        public const int LifetimeFieldNumber = 6;

        /// <summary>
        /// Zero is the unset value and is not written.
        /// </summary>
        private int lifetime_;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int Lifetime
        {
            get { return lifetime_; }
            set { lifetime_ = value; }
        }

        /// <summary>Field number for the "discount_percentage" field.</summary>
        public const int DiscountPercentageFieldNumber = 7;

        private string discountPercentage_ = "";

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string DiscountPercentage
        {
            get { return discountPercentage_; }
            set { discountPercentage_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "image_url" field.</summary>
        public const int ImageUrlFieldNumber = 8;

        /// <summary>
        /// Wrapper codec for field 8: 66 is (8 &lt;&lt; 3) | 2.
        /// </summary>
        private static readonly pb::FieldCodec<string> _single_imageUrl_codec = pb::FieldCodec.ForClassWrapper<string>(66);

        private string imageUrl_;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string ImageUrl
        {
            get { return imageUrl_; }
            set { imageUrl_ = value; }
        }

        /// <summary>Field number for the "sku" field.</summary>
        public const int SkuFieldNumber = 9;

        /// <summary>
        /// Wrapper codec for field 9: 74 is (9 &lt;&lt; 3) | 2.
        /// </summary>
        private static readonly pb::FieldCodec<string> _single_sku_codec = pb::FieldCodec.ForClassWrapper<string>(74);

        private string sku_;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Sku
        {
            get { return sku_; }
            set { sku_ = value; }
        }

        /// <summary>Field number for the "category" field.</summary>
        public const int CategoryFieldNumber = 10;

        /// <summary>
        /// Wrapper codec for field 10: 82 is (10 &lt;&lt; 3) | 2.
        /// </summary>
        private static readonly pb::FieldCodec<string> _single_category_codec = pb::FieldCodec.ForClassWrapper<string>(82);

        private string category_;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Category
        {
            get { return category_; }
            set { category_ = value; }
        }

        /// <summary>Field number for the "tax_scheme" field.</summary>
        public const int TaxSchemeFieldNumber = 11;

        /// <summary>
        /// Zero is the unset value and is not written.
        /// </summary>
        private int taxScheme_;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int TaxScheme
        {
            get { return taxScheme_; }
            set { taxScheme_ = value; }
        }

        /// <summary>Field number for the "is_negative_balance" field.</summary>
        public const int IsNegativeBalanceFieldNumber = 12;

        /// <summary>
        /// False is not written; only true costs bytes on the wire.
        /// </summary>
        private bool isNegativeBalance_;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool IsNegativeBalance
        {
            get { return isNegativeBalance_; }
            set { isNegativeBalance_ = value; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as BillLineShopProductClass);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(BillLineShopProductClass other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // String != compares by value. For wrapper fields, null and "" differ, so an absent
            // image id and an empty one make the messages unequal.
            if (ProductId != other.ProductId) return false;
            if (ImageId != other.ImageId) return false;
            if (TotalPrice != other.TotalPrice) return false;
            if (TaxPercentage != other.TaxPercentage) return false;
            if (Name != other.Name) return false;
            if (Lifetime != other.Lifetime) return false;
            if (DiscountPercentage != other.DiscountPercentage) return false;
            if (ImageUrl != other.ImageUrl) return false;
            if (Sku != other.Sku) return false;
            if (Category != other.Category) return false;
            if (TaxScheme != other.TaxScheme) return false;
            if (IsNegativeBalance != other.IsNegativeBalance) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            // Plain strings are tested by Length and wrappers by null, matching InternalWriteTo. A
            // message with all defaults and no unknown fields hashes to 1.
            int hash = 1;
            if (ProductId.Length != 0) hash ^= ProductId.GetHashCode();
            if (imageId_ != null) hash ^= ImageId.GetHashCode();
            if (TotalPrice.Length != 0) hash ^= TotalPrice.GetHashCode();
            if (TaxPercentage.Length != 0) hash ^= TaxPercentage.GetHashCode();
            if (Name.Length != 0) hash ^= Name.GetHashCode();
            if (Lifetime != 0) hash ^= Lifetime.GetHashCode();
            if (DiscountPercentage.Length != 0) hash ^= DiscountPercentage.GetHashCode();
            if (imageUrl_ != null) hash ^= ImageUrl.GetHashCode();
            if (sku_ != null) hash ^= Sku.GetHashCode();
            if (category_ != null) hash ^= Category.GetHashCode();
            if (TaxScheme != 0) hash ^= TaxScheme.GetHashCode();
            if (IsNegativeBalance != false) hash ^= IsNegativeBalance.GetHashCode();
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
            // JSON rendering for debugging; it also feeds the DebuggerDisplay attribute.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output)
        {
            // Routed by the library back into InternalWriteTo.
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
        {
            // Fields are written in ascending field-number order. Each raw tag is (number << 3) |
            // wire type, for example 26 for field 3 length-delimited and 48 for field 6 varint.
            if (ProductId.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(ProductId);
            }
            if (imageId_ != null)
            {
                // The codec writes tag 18, the wrapper's length, and the inner string. Presence
                // alone decides, so "" is still written.
                _single_imageId_codec.WriteTagAndValue(ref output, ImageId);
            }
            if (TotalPrice.Length != 0)
            {
                output.WriteRawTag(26);
                output.WriteString(TotalPrice);
            }
            if (TaxPercentage.Length != 0)
            {
                output.WriteRawTag(34);
                output.WriteString(TaxPercentage);
            }
            if (Name.Length != 0)
            {
                output.WriteRawTag(42);
                output.WriteString(Name);
            }
            if (Lifetime != 0)
            {
                output.WriteRawTag(48);
                output.WriteInt32(Lifetime);
            }
            if (DiscountPercentage.Length != 0)
            {
                output.WriteRawTag(58);
                output.WriteString(DiscountPercentage);
            }
            if (imageUrl_ != null)
            {
                _single_imageUrl_codec.WriteTagAndValue(ref output, ImageUrl);
            }
            if (sku_ != null)
            {
                _single_sku_codec.WriteTagAndValue(ref output, Sku);
            }
            if (category_ != null)
            {
                _single_category_codec.WriteTagAndValue(ref output, Category);
            }
            if (TaxScheme != 0)
            {
                // 88 is (11 << 3) | 0, a varint field.
                output.WriteRawTag(88);
                output.WriteInt32(TaxScheme);
            }
            if (IsNegativeBalance != false)
            {
                // 96 is (12 << 3) | 0; WriteBool writes a single byte.
                output.WriteRawTag(96);
                output.WriteBool(IsNegativeBalance);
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
            // Has to agree byte for byte with InternalWriteTo. Every tag here fits in one byte
            // because the highest field number, 12, gives tag 96, which is below 128. For example,
            // Name = "Tea" adds 1 (tag) + 1 (length) + 3 (UTF-8 bytes) = 5.
            int size = 0;
            if (ProductId.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(ProductId);
            }
            if (imageId_ != null)
            {
                // CalculateSizeWithTag counts the outer tag, the wrapper's length prefix and the
                // wrapped content.
                size += _single_imageId_codec.CalculateSizeWithTag(ImageId);
            }
            if (TotalPrice.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(TotalPrice);
            }
            if (TaxPercentage.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(TaxPercentage);
            }
            if (Name.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
            }
            if (Lifetime != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(Lifetime);
            }
            if (DiscountPercentage.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(DiscountPercentage);
            }
            if (imageUrl_ != null)
            {
                size += _single_imageUrl_codec.CalculateSizeWithTag(ImageUrl);
            }
            if (sku_ != null)
            {
                size += _single_sku_codec.CalculateSizeWithTag(Sku);
            }
            if (category_ != null)
            {
                size += _single_category_codec.CalculateSizeWithTag(Category);
            }
            if (TaxScheme != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(TaxScheme);
            }
            if (IsNegativeBalance != false)
            {
                // One tag byte plus one byte for the encoded true.
                size += 1 + 1;
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(BillLineShopProductClass other)
        {
            if (other == null)
            {
                return;
            }
            // Plain fields are copied only when the source holds a non-empty or non-zero value, so
            // merging never clears them.
            if (other.ProductId.Length != 0)
            {
                ProductId = other.ProductId;
            }
            if (other.imageId_ != null)
            {
                // A present source value is taken unless it is "" and this instance already has a
                // value. An empty source string therefore fills a missing field but does not erase
                // an existing one. For example, this "a" with source "" keeps "a", while this null
                // with source "" becomes "".
                if (imageId_ == null || other.ImageId != "")
                {
                    ImageId = other.ImageId;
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
            if (other.Name.Length != 0)
            {
                Name = other.Name;
            }
            if (other.Lifetime != 0)
            {
                Lifetime = other.Lifetime;
            }
            if (other.DiscountPercentage.Length != 0)
            {
                DiscountPercentage = other.DiscountPercentage;
            }
            if (other.imageUrl_ != null)
            {
                // Same presence rule as ImageId.
                if (imageUrl_ == null || other.ImageUrl != "")
                {
                    ImageUrl = other.ImageUrl;
                }
            }
            if (other.sku_ != null)
            {
                // Same presence rule as ImageId.
                if (sku_ == null || other.Sku != "")
                {
                    Sku = other.Sku;
                }
            }
            if (other.category_ != null)
            {
                // Same presence rule as ImageId.
                if (category_ == null || other.Category != "")
                {
                    Category = other.Category;
                }
            }
            if (other.TaxScheme != 0)
            {
                TaxScheme = other.TaxScheme;
            }
            // Only true propagates; a false in the source cannot turn off a true here.
            if (other.IsNegativeBalance != false)
            {
                IsNegativeBalance = other.IsNegativeBalance;
            }
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input)
        {
            // The library drives parsing into InternalMergeFrom below, on top of whatever this
            // instance already holds.
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
        {
            uint tag;
            // A zero tag means end of input and stops the loop.
            while ((tag = input.ReadTag()) != 0)
            {
                // End-group wire type: stop here and let the enclosing parser continue.
                if ((tag & 7) == 4)
                {
                    return;
                }
                switch (tag)
                {
                    default:
                        // Unhandled tags, or known numbers with an unexpected wire type, are kept
                        // as unknown fields.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10:
                        {
                            // For plain fields, a later occurrence of the same tag overwrites an
                            // earlier one.
                            ProductId = input.ReadString();
                            break;
                        }
                    case 18:
                        {
                            // Read unwraps the nested StringValue into a string. As in
                            // MergeFrom(other), an empty value does not replace one already read
                            // or set.
                            string value = _single_imageId_codec.Read(ref input);
                            if (imageId_ == null || value != "")
                            {
                                ImageId = value;
                            }
                            break;
                        }
                    case 26:
                        {
                            TotalPrice = input.ReadString();
                            break;
                        }
                    case 34:
                        {
                            TaxPercentage = input.ReadString();
                            break;
                        }
                    case 42:
                        {
                            Name = input.ReadString();
                            break;
                        }
                    case 48:
                        {
                            // The last occurrence of the tag wins.
                            Lifetime = input.ReadInt32();
                            break;
                        }
                    case 58:
                        {
                            DiscountPercentage = input.ReadString();
                            break;
                        }
                    case 66:
                        {
                            string value = _single_imageUrl_codec.Read(ref input);
                            if (imageUrl_ == null || value != "")
                            {
                                ImageUrl = value;
                            }
                            break;
                        }
                    case 74:
                        {
                            string value = _single_sku_codec.Read(ref input);
                            if (sku_ == null || value != "")
                            {
                                Sku = value;
                            }
                            break;
                        }
                    case 82:
                        {
                            string value = _single_category_codec.Read(ref input);
                            if (category_ == null || value != "")
                            {
                                Category = value;
                            }
                            break;
                        }
                    case 88:
                        {
                            TaxScheme = input.ReadInt32();
                            break;
                        }
                    case 96:
                        {
                            // ReadBool treats any non-zero varint as true.
                            IsNegativeBalance = input.ReadBool();
                            break;
                        }
                }
            }
        }
    }
}

#endregion Designer generated code
