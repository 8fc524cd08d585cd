/*
 * Entity linking an org subscription to a customer bill, with the time the link was made; both
 * foreign keys are required, so each row points at one subscription and one bill.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PelvaVo.Models;

public class OrgSubscriptionBillCreationOverageRecord
{
    [Key]
    public Guid Id { get; set; }

    [Required]
    public required Guid OrgSubscriptionId { get; set; }
    [ForeignKey(nameof(OrgSubscriptionId))]
    public OrgSubscription OrgSubscription { get; set; } = null!;

    [Required]
    public required Guid CustomerBillId { get; set; }
    [ForeignKey(nameof(CustomerBillId))]
    public CustomerBill CustomerBill { get; set; } = null!;

    [Required]
    public required DateTime CreatedAt { get; set; }
}
