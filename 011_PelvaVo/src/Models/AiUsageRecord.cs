using System.ComponentModel.DataAnnotations;

namespace PelvaVo.Models;

/// <summary>
/// One row per AI call, tied to both an organization and a namespace so usage can be totalled for
/// either.
/// </summary>
public class AiUsageRecord {
    [Key]
    public Guid Id { get; set; }

    public required Guid MetaOrgId { get; set; }
    public MetaOrg MetaOrg { get; set; } = null!;

    public required Guid NamespaceId { get; set; }
    public Namespace Namespace { get; set; } = null!;

    /// <summary>
    /// Input and output tokens are kept apart because they are counted separately for each event.
    /// </summary>
    public required AiUsageRecordType Type { get; set; }

    /// <summary>
    /// The number of input tokens consumed for this event.
    /// </summary>
    public required int InputTokens { get; set; }

    /// <summary>
    /// The number of output tokens consumed for this event.
    /// </summary>
    public required int OutputTokens { get; set; }

    /// <summary>
    /// When the event was recorded.
    /// </summary>
    public required DateTime Date { get; set; }
}
