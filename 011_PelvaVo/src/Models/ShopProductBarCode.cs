/*
 * Links one barcode string to a product within a namespace, stored as an EF Core entity and mapped
 * to and from ProductBarcodeClass with GUIDs as strings. FromProto leaves the Product and
 * Namespace navigations null and parses every ID with Guid.Parse.
 */
using ValnoNor.Proto;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace PelvaVo.Models;

/// <summary>
/// The index is not unique, so lookups by barcode can return several rows.
/// </summary>
[Index(nameof(Barcode))]
public class ShopProductBarCode
{
    [Key]
    public Guid Id { get; set; }

    public required Guid ProductId { get; set; }
    public ShopProduct? Product { get; set; }
    public required Guid NamespaceId { get; set; }
    public Namespace? Namespace { get; set; }

    [MaxLength(500)]
    public required string Barcode { get; set; }


    public ProductBarcodeClass ToProto() => new()
    {
        Id = Id.ToString(),
        NamespaceId = NamespaceId.ToString(),
        ProductId = ProductId.ToString(),
        Barcode = Barcode        
    };

    public static ShopProductBarCode FromProto(ProductBarcodeClass proto) => new()
    {
        Id = Guid.Parse(proto.Id),
        NamespaceId = Guid.Parse(proto.NamespaceId),
        ProductId = Guid.Parse(proto.ProductId),
        Barcode = proto.Barcode
    };
}
