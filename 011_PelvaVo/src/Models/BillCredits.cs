/*
 * Entity row tracking bill credits for one organisation and subscription. Any object initializer
 * must set both ids, both counters and both dates, and OrgId and OrgSubscriptionId pair by name
 * with the nullable Org and OrgSubscription navigations.
 */
using PelvaVo.Models;
using PelvaVo.StaticLib;
using System.ComponentModel.DataAnnotations;

namespace PelvaVo.Models;

public class BillCredits
{
    [Key] public Guid Id { get; set; }
    public required Guid OrgId { get; set; }
    public MetaOrg? Org { get; set; }
    public required Guid OrgSubscriptionId { get; set; }
    public OrgSubscription? OrgSubscription { get; set; }

    public required long TotalBills { get; set; }
    public required long UsedBills { get; set; }

    public required DateTime DatePurchased { get; set; } = UtcDateManager.Default;
    public required DateTime ExpiryDate { get; set; } = UtcDateManager.Default;
}
