/*
 * A reduced product view carrying the current Price, an optional OriginalPrice, an inventory count
 * and tax data, mapped to and from ShopProductLiteClass. Decimals are written and read with
 * Formats.DecimalFormat, and a null OriginalPrice or ImageId becomes a null string and back.
 */
using PelvaVo.ResourceRepositories;
using ValnoNor.Proto;
using System.Text.Json.Serialization;

namespace PelvaVo.Models;

public class ShopProductLite
{
    public Guid Id { get; set; }
    public required string Name { get; set; } = string.Empty;
    public string? ShortDescription { get; set; }
    public required decimal Price { get; set; }
    /// <summary>
    /// Required yet nullable, so every initializer must set it explicitly, null included.
    /// </summary>
    public required decimal? OriginalPrice { get; set; }
    public ulong? InventoryCount { get; set; }

    public string? Sku { get; set; }
    public Guid? ImageId { get; set; }
    public required decimal TaxPercentage { get; set; }
    public required TaxScheme TaxScheme { get; set; }

    public ShopProductLiteClass ToProto() => new()
    {
        Id = Id.ToString(),
        Name = Name,
        ShortDescription = ShortDescription,
        Price = Price.ToString(Formats.DecimalFormat),
        OriginalPrice = OriginalPrice?.ToString(Formats.DecimalFormat),
        InventoryCount = InventoryCount,
        Sku = Sku,
        ImageId = ImageId?.ToString(),
        TaxPercentage = TaxPercentage.ToString(Formats.DecimalFormat),
        TaxScheme = (int)TaxScheme
    };

    /// <summary>
    /// Only null is checked for OriginalPrice and ImageId, so an empty string reaches the parser
    /// and throws.
    /// </summary>
    public static ShopProductLite FromProto(ShopProductLiteClass proto) => new()
    {
        Id = Guid.Parse(proto.Id),
        Name = proto.Name,
        ShortDescription = proto.ShortDescription,
        Price = decimal.Parse(proto.Price, Formats.DecimalFormat),
        OriginalPrice = proto.OriginalPrice == null ? null : decimal.Parse(proto.OriginalPrice, Formats.DecimalFormat),
        InventoryCount = proto.InventoryCount,
        Sku = proto.Sku,
        ImageId = proto.ImageId == null ? null : Guid.Parse(proto.ImageId),
        TaxPercentage = decimal.Parse(proto.TaxPercentage, Formats.DecimalFormat),
        TaxScheme = (TaxScheme)proto.TaxScheme
    };
}
