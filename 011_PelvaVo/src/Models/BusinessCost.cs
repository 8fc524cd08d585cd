using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;
using PelvaVo.ResourceRepositories;
using Google.Protobuf.WellKnownTypes;
using Proto = ValnoNor.Proto;

namespace PelvaVo.Models;

/// <summary>
/// Represents a business cost
/// </summary>
[Index(nameof(SourceDocumentId))]
[Index(nameof(NamespaceId), nameof(DocumentNumber))]
[Index(nameof(CustomerId))]
public class BusinessCost
{
    /// <summary>
    /// The unique identifier for the business cost
    /// </summary>
    [Key]
    public Guid Id { get; set; }

    /// <summary>
    /// Foreign key to the namespace
    /// </summary>
    public required Guid NamespaceId { get; set; }

    /// <summary>
    /// The namespace
    /// </summary>
    public Namespace? Namespace { get; set; }

    /// <summary>
    /// Foreign key to the batch bill scan work item (null if business cost created manually)
    /// </summary>
    public required Guid? BatchScanWorkItemId { get; set; }

    /// <summary>
    /// The <see cref="BusinessCost"/> associated <see cref="BatchBillScanWorkItem"/>
    /// </summary>
    public BatchBillScanWorkItem? BatchScanWorkItem { get; set; }

    /// <summary>
    /// What is the kind of business cost
    /// </summary>
    [DefaultValue(BusinessCostKind.Generic)]
    public BusinessCostKind Kind { get; set; }

    /// <summary>
    /// What is the date of creation
    /// </summary>
    public required DateTime DateCreated { get; set; }

    /// <summary>
    /// When the <see cref="BusinessCost"/> actually occured
    /// </summary>
    public required DateTime EffectiveDate { get; set; }

    /// <summary>
    /// The amount of this business cost
    /// </summary>
    public required decimal CostAmount { get; set; }

    /// <summary>
    /// Tax percentage
    /// </summary>
    public required decimal CostTaxPercentage { get; set; }

    /// <summary>
    /// The tax scheme for <see cref="CostAmount"/> and <see cref="CostTaxPercentage"/>
    /// </summary>
    [DefaultValue(TaxScheme.TaxIncludedInProduct)]
    public required TaxScheme TaxScheme { get; set; }

    /// <summary>
    /// If this business cost is created it may be linked to a file
    /// </summary>
    public required Guid? FileId { get; set; }

    /// <summary>
    /// A friendly name for this business cost
    /// </summary>
    [MaxLength(100)]
    public string? FriendlyName { get; set; }

    /// <summary>
    /// Determines whether the business cost is a temporary business cost
    /// Did not get something: temporary
    /// Got something: not temporary
    /// </summary>
    [DefaultValue(false)]
    public bool IsTemporary { get; set; }

    /// <summary>
    /// Whether or not this business cost is using credit (a credit valued specified in the namespace)
    /// </summary>
    [DefaultValue(false)]
    public bool IsUsingCredit { get; set; }

    /// <summary>
    /// Lifecycle status of this cost entry.
    /// Default = Paid for backward compat — existing rows + rows ingested before
    /// the multi-stage feature shipped represent completed transactions.
    /// </summary>
    [DefaultValue(BusinessCostStatus.Paid)]
    public BusinessCostStatus Status { get; set; } = BusinessCostStatus.Paid;

    /// <summary>
    /// Source-platform document identifier — the only stable idempotency key.
    /// Worldline "75641563", IONOS "20260621-8QA92…", etc.
    /// Nullable so manually-entered costs (the existing path) don't require one.
    /// </summary>
    [MaxLength(64)]
    public string? SourceDocumentId { get; set; }

    /// <summary>
    /// The supplier's own invoice references, carried as plain IDs.
    /// The general "direct predecessor" pointer is <see cref="PreviousBusinessCostId"/>;
    /// this list is the full set of cross-referenced predecessor documents.
    /// </summary>
    [MaxLength(20)]
    public List<string> PreviousReferenceDocumentIds { get; set; } = new();

    /// <summary>
    /// Supplier's on-document number (Worldline 23012366, IONOS pro-forma number) —
    /// for search + display. Nullable for the same reason as SourceDocumentId.
    /// </summary>
    [MaxLength(50)]
    public string? DocumentNumber { get; set; }

    /// <summary>
    /// Direct predecessor document lineage (e.g. an amendment/credit pointing back
    /// to the original invoice it supersedes).
    /// </summary>
    public Guid? PreviousBusinessCostId { get; set; }

    /// <summary>
    /// Optional supplier reference (<see cref="BusinessCustomer"/> vendor row).
    /// </summary>
    public Guid? CustomerId { get; set; }

    /// <summary>
    /// Navigation property: the supplier paired with this expense (may be a stub rebuilt from proto).
    /// </summary>
    public BusinessCustomer? Customer { get; set; }

    /// <summary>
    /// ISO 4217 currency code (e.g. EUR, USD). Null for legacy rows.
    /// </summary>
    [MaxLength(3)]
    public string? CurrencyCode { get; set; }

    /// <summary>
    /// Indicates whether this record represents a credit note rather than an invoice.
    /// </summary>
    [DefaultValue(false)]
    public bool IsCreditNote { get; set; }

    /// <summary>
    /// Supplier-facing document type code (e.g. "381", "380").
    /// Null when the source does not provide one.
    /// </summary>
    [MaxLength(8)]
    public string? DocumentTypeCode { get; set; }

    /// <summary>
    /// Log of lifecycle transitions for this cost entry.
    /// </summary>
    public ICollection<BillLifecycleEvent> LifecycleEvents { get; set; }

    /// <summary>
    /// This business cost items
    /// </summary>
    public BillSoldProductsInformation LineItems { get; set; } = new();

    // ── Helper methods ────────────────────────────────────────────────────

    /// <summary>
    /// Converts this entity to its protobuf wire-format equivalent.
    /// </summary>
    public Proto.BusinessCostClass ToProto() => new()
    {
        LineItems = new Proto.BillsSoldProductInformationClass
        {
            Products = { LineItems.LineItems.Select(x => new Proto.BillsSoldProductInformationRecord() { Product = x.Product.ToProto(), SalesCount = x.SaleCount }) }
        },
        Id = Id.ToString(),
        NamespaceId = NamespaceId.ToString(),
        DateCreated = Timestamp.FromDateTime(DateCreated),
        EffectiveDate = Timestamp.FromDateTime(EffectiveDate),
        CostAmount = CostAmount.ToString(Formats.DecimalFormat),
        CostTaxPercentage = CostTaxPercentage.ToString(Formats.DecimalFormat),
        TaxScheme = (int)TaxScheme,
        FileId = (FileId ?? BatchScanWorkItem?.PrimaryFileId)?.ToString(),
        FriendlyName = FriendlyName,
        BatchScanWorkItemId = BatchScanWorkItemId?.ToString(),
        Kind = (int)Kind,
        Status = (int)Status,
        SourceDocumentId = SourceDocumentId,
        DocumentNumber = DocumentNumber,
        CustomerId = CustomerId?.ToString(),
        SupplierName = ResolveSupplierName(Customer),
        CurrencyCode = CurrencyCode,
        IsCreditNote = IsCreditNote,
        DocumentTypeCode = DocumentTypeCode,
        PreviousBusinessCostId = PreviousBusinessCostId?.ToString(),
        // The list is the full set of cross-referenced predecessor documents (possibly empty).
        PreviousReferenceDocumentIds = { PreviousReferenceDocumentIds }
    };

    /// <summary>
    /// Populates supplier fields for proto export or display (never SOX money math).
    /// </summary>
    internal static string? ResolveSupplierName(BusinessCustomer? customer)
    {
        // No supplier loaded or linked, so the proto carries no supplier name.
        if (customer is null)
        {
            return null;
        }

        // A company name wins over the personal name and is trimmed before export.
        if (!string.IsNullOrWhiteSpace(customer.CompanyName))
        {
            return customer.CompanyName.Trim();
        }

        // Falls back to first and last name; if both are empty or null the joined result trims to
        // empty and null is returned instead of a blank string.
        var personal = (customer.FirstName + " " + customer.LastName).Trim();
        return personal.Length > 0 ? personal : null;
    }

    /// <summary>
    /// Rebuilds a <see cref="BusinessCustomer"/> supplier stub from proto supplier fields.
    /// </summary>
    private static BusinessCustomer? CreateSupplierStub(Proto.BusinessCostClass proto)
    {
        // Without a supplier name no stub is built, so FromProto leaves Customer null even when
        // CustomerId is set.
        if (string.IsNullOrWhiteSpace(proto.SupplierName))
        {
            return null;
        }

        // The stub is not a full customer row: OrgId is left as Guid.Empty, and Id is Guid.Empty
        // when the proto has no customer id, so it should not be saved as-is.
        return new()
        {
            Id = string.IsNullOrWhiteSpace(proto.CustomerId) ? Guid.Empty : Guid.Parse(proto.CustomerId),
            OrgId = Guid.Empty,
            NamespaceId = Guid.Parse(proto.NamespaceId),
            CompanyName = proto.SupplierName
        };
    }

    /// <summary>
    /// Creates a <see cref="BusinessCost"/> from its protobuf wire-format equivalent.
    /// </summary>
    public static BusinessCost FromProto(Proto.BusinessCostClass proto) => new()
    {
        Id = Guid.Parse(proto.Id),
        NamespaceId = Guid.Parse(proto.NamespaceId),
        DateCreated = proto.DateCreated.ToDateTime(),
        EffectiveDate = proto.EffectiveDate.ToDateTime(),
        CostAmount = decimal.Parse(proto.CostAmount, Formats.DecimalFormat),
        CostTaxPercentage = decimal.Parse(proto.CostTaxPercentage, Formats.DecimalFormat),
        TaxScheme = (TaxScheme)proto.TaxScheme,
        FileId = !string.IsNullOrWhiteSpace(proto.FileId) ? Guid.Parse(proto.FileId) : null,
        FriendlyName = proto.FriendlyName,
        BatchScanWorkItemId = string.IsNullOrWhiteSpace(proto.BatchScanWorkItemId)
            ? null
            : Guid.Parse(proto.BatchScanWorkItemId),
        Kind = (BusinessCostKind)proto.Kind,
        Status = proto.Status == 0 ? BusinessCostStatus.Paid : (BusinessCostStatus)proto.Status,
        SourceDocumentId = proto.SourceDocumentId,
        DocumentNumber = proto.DocumentNumber,
        PreviousReferenceDocumentIds = proto.PreviousReferenceDocumentIds.ToList(),
        PreviousBusinessCostId = string.IsNullOrWhiteSpace(proto.PreviousBusinessCostId)
            ? null
            : Guid.Parse(proto.PreviousBusinessCostId),
        CustomerId = string.IsNullOrWhiteSpace(proto.CustomerId)
            ? null
            : Guid.Parse(proto.CustomerId),
        Customer = CreateSupplierStub(proto),
        LineItems = proto.LineItems != null
            ? new BillSoldProductsInformation
            {
                LineItems = proto.LineItems.Products.Select(x => new BillLineItem { Product = BillLineShopProduct.FromProto(x.Product), SaleCount = x.SalesCount }).ToList()
            }
            : new BillSoldProductsInformation(),
        CurrencyCode = proto.CurrencyCode,
        IsCreditNote = proto.IsCreditNote,
        DocumentTypeCode = proto.DocumentTypeCode
    };
}
