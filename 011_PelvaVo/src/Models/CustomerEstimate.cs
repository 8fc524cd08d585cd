/*
 * Maps a stored customer estimate, with its line items and optional bill, to the
 * CustomerEstimateClass proto and back. ToProto writes ids as strings and hands the customer and
 * each line item to their own ToProto. FromProto reverses this with Guid.Parse and the matching
 * FromProto calls, so a malformed id string throws FormatException.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using PelvaVo.ResourceRepositories;
using ValnoNor.Proto;
using PelvaVo.StaticLib;
using Google.Protobuf.WellKnownTypes;

namespace PelvaVo.Models;

public class CustomerEstimate
{
    [Key]
    public Guid Id { get; set; }

    public required Guid TemplateId { get; set; }
    public CustomerEstimateTemplate Template { get; set; }

    public required Guid NamespaceId { get; set; }
    public Namespace Namespace { get; set; }

    public required Guid CustomerId { get; set; }
    public BusinessCustomer Customer { get; set; }

    public Guid? BillId { get; set; }
    public CustomerBill Bill { get; set; }

    public DateTime DateCreated { get; set; }

    public CustomerEstimateClass ToProto()
    {
        var proto = new CustomerEstimateClass
        {
            Id = Id.ToString(),
            NamespaceId = NamespaceId.ToString(),
            TemplateId = TemplateId.ToString(),
            CustomerId = CustomerId.ToString(),
            BillId = BillId?.ToString(),
            Customer = Customer?.ToProto(),
        };
        // Each line item is converted by CustomerEstimateLineItem.ToProto, keeping list order.
        proto.LineItems.Add(LineItems.Select(x => x.ToProto()));
        // Timestamp.FromDateTime accepts only DateTime values of kind Utc, so DateCreated must be
        // UTC or this throws.
        proto.DateCreated = Timestamp.FromDateTime(DateCreated);

        return proto;
    }

    public static CustomerEstimate FromProto(CustomerEstimateClass proto)
    {
        // BillId stays null when the proto carries none, while the other ids must parse.
        CustomerEstimate estimate = new()
        {
            Id = Guid.Parse(proto.Id),
            NamespaceId = Guid.Parse(proto.NamespaceId),
            TemplateId = Guid.Parse(proto.TemplateId),
            CustomerId = Guid.Parse(proto.CustomerId),
            BillId = proto.BillId is null ? null : Guid.Parse(proto.BillId),
            Customer = BusinessCustomer.FromProto(proto.Customer),
            LineItems = proto.LineItems.Select(CustomerEstimateLineItem.FromProto).ToList(),
            DateCreated = proto.DateCreated.ToDateTime()
        };

        return estimate;
    }

    /// <summary>
    /// Declared required, so every object initializer, FromProto's included, has to set it even
    /// though it also has an empty-list default.
    /// </summary>
    public required List<CustomerEstimateLineItem> LineItems { get; set; } = new();
}
