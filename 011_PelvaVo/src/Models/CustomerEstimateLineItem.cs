/*
 * Converts one estimate line item between its entity form and CustomerEstimateLineItemClass. Price
 * and tax rate travel as strings: ToProto writes them with ToCtFormatString, and FromProto reads
 * them back with decimal.Parse under Formats.DecimalFormat. The tax scheme travels as its int
 * value.
 */
using System.ComponentModel.DataAnnotations;
using PelvaVo.ResourceRepositories;
using ValnoNor.Proto;
using PelvaVo.StaticLib;

namespace PelvaVo.Models;

public class CustomerEstimateLineItem
{
    [Key]
    public Guid Id { get; set; }

    public required Guid EstimateId { get; set; }
    public CustomerEstimate Estimate { get; set; }

    public required string ProductName { get; set; }
    public required decimal ProductUnitPrice { get; set; }
    /// <summary>
    /// Holds the quantity, which the proto names ProductCount.
    /// </summary>
    public required int Count { get; set; }

    public required TaxScheme TaxScheme { get; set; }
    public required decimal TaxRate { get; set; }

    public CustomerEstimateLineItemClass ToProto()
    {
        return new CustomerEstimateLineItemClass
        {
            Id = Id.ToString(),
            EstimateId = EstimateId.ToString(),
            ProductName = ProductName,
            ProductUnitPrice = ProductUnitPrice.ToCtFormatString(),
            ProductCount = Count,
            TaxScheme = (int)TaxScheme,
            TaxRate = TaxRate.ToCtFormatString()
        };
    }

    /// <summary>
    /// Malformed id or decimal strings throw FormatException from the parse calls, and the tax
    /// scheme int is cast straight back to TaxScheme.
    /// </summary>
    public static CustomerEstimateLineItem FromProto(CustomerEstimateLineItemClass proto)
    {
        return new CustomerEstimateLineItem
        {
            Id = Guid.Parse(proto.Id),
            EstimateId = Guid.Parse(proto.EstimateId),
            ProductName = proto.ProductName,
            ProductUnitPrice = decimal.Parse(proto.ProductUnitPrice, Formats.DecimalFormat),
            Count = proto.ProductCount,
            TaxScheme = (TaxScheme)proto.TaxScheme,
            TaxRate = decimal.Parse(proto.TaxRate, Formats.DecimalFormat)
        };
    }
}
