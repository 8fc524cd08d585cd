/*
 * Entity for a metered session under a namespace, optionally tied to a customer, with a plan
 * display name, a start time, an optional end time and a total cost. ToProto and FromProto map it
 * to and from MeteredSessionClass. Ids become strings, times become protobuf Timestamps and the
 * cost becomes text.
 */
using System.ComponentModel.DataAnnotations;

using ValnoNor.Proto;

using PelvaVo.ResourceRepositories;
using PelvaVo.StaticLib;

using Google.Protobuf.WellKnownTypes;

namespace PelvaVo.Models;

public class MeteredSession
{
    [Key]
    public Guid Id { get; set; }

    public Namespace? Namespace { get; set; }
    public required Guid NamespaceId { get; set; }

    public BusinessCustomer? Customer { get; set; }
    public Guid? CustomerId { get; set; }

    [MaxLength(100)]
    public required string PlanDisplayName { get; set; }

    public DateTime StartTime { get; set; }
    public DateTime? EndTime { get; set; }

    public required decimal TotalCost { get; set; }

    /// <summary>
    /// StartTime and EndTime need DateTimeKind.Utc, because converting a DateTime to a protobuf
    /// Timestamp rejects other kinds. The cost text comes from CurrencyManager.ToCtFormatString.
    /// </summary>
    public MeteredSessionClass ToProto()
    {
        return new MeteredSessionClass
        {
            Id = Id.ToString(),
            NamespaceId = NamespaceId.ToString(),
            CustomerId = CustomerId?.ToString(),
            PlanDisplayName = PlanDisplayName,
            StartTime = StartTime.ToTimestamp(),
            EndTime = EndTime?.ToTimestamp(),
            TotalCost = CurrencyManager.ToCtFormatString(TotalCost)
        };
    }

    /// <summary>
    /// Each id goes through Guid.Parse, which throws FormatException on malformed text. The cost is
    /// parsed with Formats.DecimalFormat.
    /// </summary>
    public static MeteredSession FromProto(MeteredSessionClass proto)
    {
        return new MeteredSession
        {
            Id = Guid.Parse(proto.Id),
            NamespaceId = Guid.Parse(proto.NamespaceId),
            CustomerId = proto.CustomerId is not null ? Guid.Parse(proto.CustomerId) : null,
            PlanDisplayName = proto.PlanDisplayName,
            StartTime = proto.StartTime.ToDateTime(),
            EndTime = proto.EndTime?.ToDateTime(),
            TotalCost = decimal.Parse(proto.TotalCost, Formats.DecimalFormat)
        };
    }
}
