/*
 * Entity for a credit note raised against an existing customer bill, holding its namespace, org,
 * customer and optional user, its status, line items and stored totals. The totals are not kept in
 * step with Lines automatically: after Lines change, RebuildPricing must be called so TotalNoTax
 * and TaxAmount match the lines again.
 */
using PelvaVo.ResourceRepositories;

using Microsoft.EntityFrameworkCore;

using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PelvaVo.Models;


/// <summary>
/// Indexed so a note can be found by its EasyId, which is optional and capped at 50 characters.
/// </summary>
[Index(nameof(EasyId))]
public class OutgoingCreditNote
{
    [Key]
    public Guid Id { get; set; }

    [Required]
    public required Guid NamespaceId { get; set; }

    [ForeignKey(nameof(NamespaceId))]
    public Namespace Namespace { get; set; } = null!;

    [Required]
    public required Guid OrgId { get; set; }

    [ForeignKey(nameof(OrgId))]
    public MetaOrg Org { get; set; } = null!;

    public Guid? UserId { get; set; }
    [ForeignKey(nameof(UserId))]
    public User? User { get; set; }

    [Required]
    public required Guid CustomerId { get; set; }
    [ForeignKey(nameof(CustomerId))]
    public BusinessCustomer Customer { get; set; } = null!;

    /// <summary>
    /// JSON-serialized BusinessCustomerInformation snapshot.
    /// </summary>
    public string? CustomerInfo { get; set; }

    [Required]
    public required DateTime CreatedDate { get; set; }
    [Required]
    public required DateTime EffectiveDate { get; set; }

    [MaxLength(50)]
    public string? EasyId { get; set; }

    [Required]
    public required Guid OriginalBillId { get; set; }
    [ForeignKey(nameof(OriginalBillId))]
    public CustomerBill OriginalBill { get; set; } = null!;

    [MaxLength(50)]
    [Required]
    public required string OriginalDocumentEasyId { get; set; }

    [Required]
    public required CreditNoteStatus Status { get; set; }

    [Required]
    public required decimal TotalNoTax { get; set; }
    [Required]
    public required decimal TaxAmount { get; set; }
    [Required]
    public required string CurrencyDenomination { get; set; }

    [Required]
    public required CreditNoteLinesInformation Lines { get; set; }

    [MaxLength(500)]
    public string? Comments { get; set; }

    [DefaultValue(CustomerBillRegulatoryProvider.Default)]
    public CustomerBillRegulatoryProvider RegulatoryProvider { get; set; }

    /// <summary>
    /// Starts as an empty dictionary rather than null, so entries can be added without a null
    /// check.
    /// </summary>
    public Dictionary<string, string> Metadata { get; set; } = [];

    public Guid? FileId { get; set; }

    /// <summary>
    /// Both totals come from CreditNotePricing.Compute over the current Lines and overwrite the
    /// stored values; no other field is touched.
    /// </summary>
    public void RebuildPricing()
    {
        (decimal totalNoTax, decimal taxAmount) = CreditNotePricing.Compute(Lines);
        TotalNoTax = totalNoTax;
        TaxAmount = taxAmount;
    }
}
