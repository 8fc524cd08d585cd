/*
 * Holds one product as a bill line, copying its price, tax, discount and descriptive fields, and
 * converts it to and from the protobuf message BillLineShopProductClass. ToProto writes the GUIDs
 * as strings, the enums as ints, and the three decimals through CurrencyManager.ToCtFormatString.
 * FromProto reads the decimals back with decimal.Parse and Formats.DecimalFormat.
 * ShopProduct.ToBillLineShopProduct is the shown way a catalog product becomes a line.
 */
using PelvaVo.ResourceRepositories;
using PelvaVo.StaticLib;
using ValnoNor.Proto;

namespace PelvaVo.Models;

/// <summary>
/// Represents a <see cref="ShopProduct"/> on a bill
/// </summary>
public sealed class BillLineShopProduct
{
    public Guid ProductId { get; set; }
    public Guid? ImageId { get; set; }
    /// <summary>
    /// When the line comes from ShopProduct.ToBillLineShopProduct, this holds
    /// PostDiscountDefaultPrice, while DiscountPercentage still carries the rate that produced it.
    /// </summary>
    public required decimal TotalPrice { get; set; }
    public required decimal TaxPercentage { get; set; }
    public required string Name { get; set; }
    public required ItemLifetime Lifetime { get; set; }
    public required decimal DiscountPercentage { get; set; }
    public string? ImageUrl { get; set; }
    public string? Sku { get; set; }
    public string? Category { get; set; }
    public TaxScheme TaxScheme { get; set; }

    /// <summary>
    /// ToBillLineShopProduct never sets this, so lines built from a product start false; only the
    /// proto mapping carries it across.
    /// </summary>
    public bool IsNegativeBalance { get; set; } = false;
    
    public BillLineShopProductClass ToProto() => new()
    {
        ProductId = ProductId.ToString(),
        ImageId = ImageId?.ToString(),
        TotalPrice = CurrencyManager.ToCtFormatString(TotalPrice),
        TaxPercentage = CurrencyManager.ToCtFormatString(TaxPercentage),
        Name = Name,
        Lifetime = (int)Lifetime,
        DiscountPercentage = CurrencyManager.ToCtFormatString(DiscountPercentage),
        ImageUrl = ImageUrl,
        Sku = Sku,
        Category = Category,
        TaxScheme = (int)TaxScheme,
        IsNegativeBalance = IsNegativeBalance
        };

    /// <summary>
    /// Only a null ImageId maps to null, so an empty string reaches Guid.Parse and throws
    /// FormatException, as does any malformed ProductId; malformed decimal strings throw from
    /// decimal.Parse.
    /// </summary>
    public static BillLineShopProduct FromProto(BillLineShopProductClass proto) => new()
    {
        ProductId = Guid.Parse(proto.ProductId),
        ImageId = proto.ImageId == null ? null : Guid.Parse(proto.ImageId),
        TotalPrice = decimal.Parse(proto.TotalPrice, Formats.DecimalFormat),
        TaxPercentage = decimal.Parse(proto.TaxPercentage, Formats.DecimalFormat),
        Name = proto.Name,
        Lifetime = (ItemLifetime)proto.Lifetime,
        DiscountPercentage = decimal.Parse(proto.DiscountPercentage, Formats.DecimalFormat),
        ImageUrl = proto.ImageUrl,
        Sku = proto.Sku,
        Category = proto.Category,
        TaxScheme = (TaxScheme)proto.TaxScheme,
        IsNegativeBalance = proto.IsNegativeBalance
    };
}
