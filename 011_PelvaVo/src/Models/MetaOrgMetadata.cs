/*
 * EF Core entity with one row per organisation, keyed by its id, holding four "last" timestamps.
 * Two are required when the row is created.
 */
using System.ComponentModel.DataAnnotations;

namespace PelvaVo.Models;

public class MetaOrgMetadata
{
    [Key] public required Guid MetaOrgId { get; set; }
    public MetaOrg? MetaOrg { get; set; }

    public required DateTime LastAiUsageCheck { get; set; }
    public required DateTime LastCdnDataUsageCheck { get; set; }
    public DateTime LastDataBandwidthUsageCheck { get; set; }
    public DateTime LastExtraUsageMetered { get; set; }
}
