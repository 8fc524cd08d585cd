/*
 * Stock count per shop product; the product ID is the key, so each product has one row.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PelvaVo.Models;

public class ProductInventory
{
    [Key]
    public Guid ProductId { get; set; }
    [ForeignKey(nameof(ProductId))]
    public ShopProduct Product { get; set; } = null!;

    public ulong InventoryCount { get; set; }
}
