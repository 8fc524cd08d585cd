/*
 * Stores a catalog product as an Entity Framework Core entity, indexed on NamespaceId, DisplayName
 * and SKU, with barcodes and an optional inventory as navigations. ToProto and FromProto map it to
 * and from ShopProductClass, writing decimals with Formats.DecimalFormat and dates as protobuf
 * Timestamps. FromProto returns empty BarCodes, a null Inventory and a null DiscountExpiryTime,
 * and turns blank ImageId or DefaultTemplateId strings into null. PostDiscountDefaultPrice derives
 * the selling price, and ToBillLineShopProduct copies it with the descriptive fields into a
 * BillLineShopProduct.
 */
using PelvaVo.ResourceRepositories;
using PelvaVo.StaticLib;
using ValnoNor.Proto;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Google.Protobuf.WellKnownTypes;
using Microsoft.EntityFrameworkCore;


namespace PelvaVo.Models;

[Index(nameof(NamespaceId))]
[Index(nameof(DisplayName))]
[Index(nameof(SKU))]
public class ShopProduct
{
    [Key]
    public Guid Id { get; set; }
    public required Guid NamespaceId { get; set; }

    [MaxLength(50)]
    public required string DisplayName { get; set; }


    /// <summary>
    /// This is the price before discount; ToBillLineShopProduct reads PostDiscountDefaultPrice
    /// instead, and the attribute hides this property from editor completion.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public required decimal TotalPrice { get; set; }

    [MaxLength(360)] public string? Description { get; set; }

    /// <summary>
    /// Timestamp.FromDateTime in ToProto throws unless the DateTime kind is Utc, so any value
    /// assigned to either date must be UTC.
    /// </summary>
    public DateTime DateAdded { get; set; } = UtcDateManager.Default;
    public DateTime DateUpdated { get; set; } = UtcDateManager.Default;

    [MaxLength(32)] public string? Category { get; set; }
    [MaxLength(1000)] public string? ImageUrl { get; set; }
    public Guid? ImageId { get; set; }
    public required decimal TaxPercentage { get; set; }
    public string? SKU { get; set; }
    public required bool HasInventory { get; set; }
    /// <summary>
    /// MaxLength on a list limits its element count to 12 under data-annotation validation; it does
    /// not limit the length of each tag.
    /// </summary>
    [MaxLength(12)] public List<string> Tags { get; set; } = [];
    [MaxLength(50)] public string? Note { get; set; }
    public Guid? DefaultTemplateId { get; set; }
    /// <summary>
    /// Zero or below means no discount: PostDiscountDefaultPrice then returns TotalPrice unchanged.
    /// </summary>
    public decimal DiscountPercentage { get; set; } = 0;
    /// <summary>
    /// Not carried by the proto mapping; FromProto always sets it to null.
    /// </summary>
    public DateTime? DiscountExpiryTime { get; set; }
    public ItemLifetime Lifetime { get; set; } = ItemLifetime.Permanent;
    /// <summary>
    /// DefaultValue is only metadata here; because the property is required, every object
    /// initializer must still set TaxScheme.
    /// </summary>
    [DefaultValue(TaxScheme.TaxIncludedInProduct)]
    public required TaxScheme TaxScheme { get; set; }

    public List<ShopProductBarCode> BarCodes { get; set; } = [];
    public ProductInventory? Inventory { get; set; }

    /// <summary>
    /// When DiscountPercentage is positive, the result of DiscountManager.GetDiscountedPrice is
    /// rounded to two decimals toward negative infinity, so a third decimal is dropped downward:
    /// 7.999 becomes 7.99 and -1.005 becomes -1.01.
    /// </summary>
    public decimal PostDiscountDefaultPrice => DiscountPercentage <= 0 ? TotalPrice : Math.Round(DiscountManager.GetDiscountedPrice(TotalPrice, DiscountPercentage), 2, MidpointRounding.ToNegativeInfinity);

    /// <summary>
    /// Converts the current object to a ValnoNor.Proto.ShopProductClass.
    /// </summary>
    public ShopProductClass ToProto() => new()
    {
        Id = Id.ToString(),
        NamespaceId = NamespaceId.ToString(),
        DisplayName = DisplayName,
        Description = Description,
        Category = Category,
        ImageUrl = ImageUrl,
        TotalPrice = TotalPrice.ToString(Formats.DecimalFormat),
        TaxPercentage = TaxPercentage.ToString(Formats.DecimalFormat),
        SKU = SKU,
        HasInventory = HasInventory,
        DateAdded = Timestamp.FromDateTime(DateAdded),
        DateUpdated = Timestamp.FromDateTime(DateUpdated),
        Note = Note,
        DefaultTemplateId = DefaultTemplateId?.ToString(),
        ImageId = ImageId?.ToString(),
        DiscountPercentage = DiscountPercentage.ToString(Formats.DecimalFormat),
        Lifetime = (int)Lifetime,
        TaxScheme = (int)TaxScheme,
        Tags = { Tags }
    };

    /// <summary>
    /// Converts a ValnoNor.Proto.ShopProductClass object to an instance of the ShopProduct class.
    /// </summary>    
    public static ShopProduct FromProto(ShopProductClass proto) => new()
    {
        Id = Guid.Parse(proto.Id),
        NamespaceId = Guid.Parse(proto.NamespaceId),
        DisplayName = proto.DisplayName,
        Description = proto.Description,
        Category = proto.Category,
        ImageUrl = proto.ImageUrl,
        ImageId = string.IsNullOrWhiteSpace(proto.ImageId) ? null : Guid.Parse(proto.ImageId),
        TotalPrice = decimal.Parse(proto.TotalPrice, Formats.DecimalFormat),
        TaxPercentage = decimal.Parse(proto.TaxPercentage, Formats.DecimalFormat),
        SKU = proto.SKU,
        HasInventory = proto.HasInventory,
        DateAdded = proto.DateAdded.ToDateTime(),
        DateUpdated = proto.DateUpdated.ToDateTime(),
        Tags = proto.Tags.ToList(),
        Note = proto.Note,
        DefaultTemplateId = string.IsNullOrWhiteSpace(proto.DefaultTemplateId) ? null : Guid.Parse(proto.DefaultTemplateId),
        DiscountPercentage = decimal.Parse(proto.DiscountPercentage, Formats.DecimalFormat),
        DiscountExpiryTime = null,
        Lifetime = (ItemLifetime)proto.Lifetime,
        TaxScheme = (TaxScheme)proto.TaxScheme,
        Inventory = null,
        BarCodes = []
    };

    /// <summary>
    /// The line's TotalPrice gets the discounted price, but DiscountPercentage is copied as well,
    /// so the line shows both the rate and its result.
    /// </summary>
    public BillLineShopProduct ToBillLineShopProduct() => new()
    {
        ProductId = Id,
        ImageId = ImageId,
        TotalPrice = PostDiscountDefaultPrice,
        TaxPercentage = TaxPercentage,
        Name = DisplayName,
        Lifetime = Lifetime,
        DiscountPercentage = DiscountPercentage,
        ImageUrl = ImageUrl,
        Sku = SKU,
        Category = Category,
        TaxScheme = TaxScheme
    };
}
