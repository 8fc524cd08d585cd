/*
 * Describes a batch bill-scan job: who started it, in which org and namespace, its priority and
 * status, its timing, and the work items it owns.
 */
using System.ComponentModel.DataAnnotations;

namespace PelvaVo.Models;

public class BatchBillScanJob {
    [Key]
    public Guid Id { get; set; }
    
    public required Guid OrgId { get; set; }
    /// <summary>
    /// Navigation properties start as null! placeholders, so only the required Id fields must be
    /// set when a job is constructed.
    /// </summary>
    public MetaOrg Org { get; set; } = null!;
    
    public required Guid NamespaceId { get; set; }
    public Namespace Namespace { get; set; } = null!;
    
    public required Guid InitiatorUserId { get; set; }
    public User InitiatorUser { get; set; } = null!;
    
    [MaxLength(100)]
    public required string FriendlyName { get; set; }
    
    public required DateTime LastPoll { get; set; }
    
    public required DateTime DateRequested { get; set; }
    public DateTime? DateCompleted { get; set; }

    public required Dto.BatchBillScanJobPriority JobPriority { get; set; }
    public required Dto.BatchBillScanJobStatus Status { get; set; }

    public List<BatchBillScanWorkItem> WorkItems { get; set; } = [];
}
