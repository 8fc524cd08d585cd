/*
 * Per-subscription row recording when bill, email and data-export credits were last issued and are
 * next due, indexed by SubId and by OrgId. Each of these dates is nullable and starts unset.
 */
using PelvaVo.Models;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace PelvaVo.Models;

[Index(nameof(SubId))]
[Index(nameof(OrgId))]
public class OrgSubscriptionCreditIssuer
{
    [Key] public Guid Id { get; set; }
    public required Guid SubId { get; set; }
    public OrgSubscription? Sub { get; set; }
    public required Guid OrgId { get; set; }
    public MetaOrg? Org { get; set; }

    public DateTime? LastBillCreditsIssued { get; set; }
    public DateTime? NextBillCreditsIssue { get; set; }
    public DateTime? LastEmailCreditsIssued { get; set; }
    public DateTime? NextEmailCreditsIssue { get; set; }
    public DateTime? LastDataExportCreditsIssued { get; set; }
    public DateTime? NextDataExportCreditsIssue { get; set; }

    /// <summary>
    /// Starts at 1.0 for rows created in code.
    /// </summary>
    public float CreditValueMultiplier { get; set; } = 1.0f;
}
