/*
 * Entity for a namespace's metered plan, with an initial price and time span and a price per
 * metered time span. ToProto and FromProto map it to and from MeteredSessionPlanClass. Prices are
 * written as text with the Formats.DecimalFormat provider. Both durations travel in Timestamp
 * fields, converted through DateTime by the project's extension methods.
 */
using System.ComponentModel.DataAnnotations;

using ValnoNor.Proto;

using PelvaVo.Extensions;
using PelvaVo.ResourceRepositories;

using Google.Protobuf.WellKnownTypes;

namespace PelvaVo.Models;

public class MeteredSessionPlan
{
    [Key]
    public Guid Id { get; set; }

    public Namespace? Namespace { get; set; }
    public required Guid NamespaceId { get; set; }

    [MaxLength(100)]
    public required string DisplayName { get; set; }

    public required decimal InitialPrice { get; set; }
    public required TimeSpan InitialTimeSpan { get; set; }
    public required decimal PricePerMeteredTimeSpan { get; set; }

    /// <summary>
    /// Unlike the pricing values above, this is not marked required, so an object initializer may
    /// leave it at TimeSpan.Zero.
    /// </summary>
    public TimeSpan MeteredTimeSpan { get; set; }

    public MeteredSessionPlanClass ToProto()
    {
        return new MeteredSessionPlanClass()
        {
            Id = Id.ToString(),
            NamespaceId = NamespaceId.ToString(),
            DisplayName = DisplayName,
            InitialPrice = InitialPrice.ToString(Formats.DecimalFormat),
            InitialTimeSpan = InitialTimeSpan.ToDateTime().ToTimestamp(),
            PricePerMeteredTimeSpan = PricePerMeteredTimeSpan.ToString(Formats.DecimalFormat),
            MeteredTimeSpan = MeteredTimeSpan.ToDateTime().ToTimestamp()
        };
    }

    /// <summary>
    /// Prices are parsed with the same format provider that ToProto writes with, so text from
    /// ToProto reads back as the same decimal.
    /// </summary>
    public static MeteredSessionPlan FromProto(MeteredSessionPlanClass proto)
    {
        return new MeteredSessionPlan
        {
            Id = Guid.Parse(proto.Id),
            NamespaceId = Guid.Parse(proto.NamespaceId),
            DisplayName = proto.DisplayName,
            InitialPrice = decimal.Parse(proto.InitialPrice, Formats.DecimalFormat),
            InitialTimeSpan = proto.InitialTimeSpan.ToDateTime().ToTimeSpan(),
            PricePerMeteredTimeSpan = decimal.Parse(proto.PricePerMeteredTimeSpan, Formats.DecimalFormat),
            MeteredTimeSpan = proto.MeteredTimeSpan.ToDateTime().ToTimeSpan()
        };
    }
}
