/*
 * EF Core entity for a credit note received against a customer: amounts, currency, status, line
 * items, optional link to a credited bill, and free-form metadata, indexed by ExternalDocumentId.
 * RebuildPricing derives the two stored totals from the lines. ToProto and FromProto map the
 * entity to its protobuf form, with Guids and decimal amounts as strings, enums as ints and dates
 * normalised to UTC.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using ValnoNor.Proto;
using Google.Protobuf.WellKnownTypes;
using Microsoft.EntityFrameworkCore;
using PelvaVo.ResourceRepositories;
using PelvaVo.StaticLib;
using Formats = PelvaVo.ResourceRepositories.Formats;

namespace PelvaVo.Models;

[Index(nameof(ExternalDocumentId))]
public class IncomingCreditNote
{
    public IncomingCreditNote() { }

    [Key] public Guid Id { get; set; }
    public required Guid NamespaceId { get; set; }
    public Namespace? Namespace { get; set; }
    public required Guid OrgId { get; set; }
    public MetaOrg? Org { get; set; }
    public Guid? UserId { get; set; }
    public required Guid CustomerId { get; set; }
    public BusinessCustomer? Customer { get; set; }
    public string? CustomerInfo { get; set; }
    public required DateTime CreatedDate { get; set; }
    public required DateTime EffectiveDate { get; set; }
    /// <summary>
    /// Values longer than 50 characters exceed the column limit declared here.
    /// </summary>
    [MaxLength(50)] public required string ExternalDocumentId { get; set; }
    public Guid? CreditedBillId { get; set; }
    public CustomerBill? CreditedBill { get; set; }
    [MaxLength(50)] public string? CreditedExternalDocumentId { get; set; }
    public required CreditNoteStatus Status { get; set; }
    public required decimal TotalNoTax { get; set; }
    public required decimal TaxAmount { get; set; }
    public required string CurrencyDenomination { get; set; }
    /// <summary>
    /// Lines itself is required, but its LineItems list may be null; ToProto treats that as no
    /// lines.
    /// </summary>
    public required CreditNoteLinesInformation Lines { get; set; }
    [MaxLength(500)] public string? Comments { get; set; }

    [DefaultValue(CustomerBillRegulatoryProvider.Default)]
    public CustomerBillRegulatoryProvider RegulatoryProvider { get; set; }

    public Guid? FileId { get; set; }
    /// <summary>
    /// Starts as an empty dictionary, so a newly constructed instance never has null Metadata.
    /// </summary>
    public Dictionary<string, string> Metadata { get; set; } = new();

    /// <summary>
    /// Recomputes <see cref="TotalNoTax"/> and <see cref="TaxAmount"/> from <see cref="Lines"/>
    /// using <see cref="CreditNotePricing.Compute"/>.
    /// </summary>
    public void RebuildPricing()
    {
        // Call this after changing Lines. ToProto and persistence use the stored totals as they
        // are, so without this call the totals would stay stale.
        var (totalNoTax, taxAmount) = CreditNotePricing.Compute(Lines);
        TotalNoTax = totalNoTax;
        TaxAmount = taxAmount;
    }
    

    public ValnoNor.Proto.IncomingCreditNoteClass ToProto()
    {
        var proto = new ValnoNor.Proto.IncomingCreditNoteClass
        {
            Id = Id.ToString(), NamespaceId = NamespaceId.ToString(), OrgId = OrgId.ToString(),
            CustomerId = CustomerId.ToString(), CustomerInfo = CustomerInfo,
            CreatedDate = Timestamp.FromDateTime(EnsureUtc(CreatedDate)),
            EffectiveDate = Timestamp.FromDateTime(EnsureUtc(EffectiveDate)),
            ExternalDocumentId = ExternalDocumentId, CreditedBillId = CreditedBillId?.ToString(),
            CreditedExternalDocumentId = CreditedExternalDocumentId, Status = (int)Status,
            TotalNoTax = TotalNoTax.ToString(Formats.DecimalFormat),
            TaxAmount = TaxAmount.ToString(Formats.DecimalFormat),
            CurrencyDenomination = CurrencyDenomination, Comments = Comments,
            RegulatoryProvider = (int)RegulatoryProvider,
            FileId = FileId?.ToString()
        };
        // A null LineItems list becomes an empty sequence; each line serialises itself through
        // CreditNoteLine.ToProto.
        proto.Lines.AddRange((Lines.LineItems ?? new List<CreditNoteLine>()).Select(x => x.ToProto()));
        // Metadata entries are copied only when the dictionary is non-null and non-empty.
        if (Metadata is { Count: > 0 }) proto.Metadata.Add(Metadata);
        return proto;
    }

    /// <summary>
    /// Guid.Parse throws FormatException when a required id is empty or malformed. The optional ids
    /// (CreditedBillId, FileId) become null when blank. The Status and RegulatoryProvider casts
    /// keep any integer value as it is.
    /// </summary>
    public static IncomingCreditNote FromProto(ValnoNor.Proto.IncomingCreditNoteClass proto)
    {
        return new IncomingCreditNote
        {
            Id = Guid.Parse(proto.Id),
            NamespaceId = Guid.Parse(proto.NamespaceId),
            OrgId = Guid.Parse(proto.OrgId),
            CustomerId = Guid.Parse(proto.CustomerId),
            CustomerInfo = proto.CustomerInfo,
            CreatedDate = proto.CreatedDate.ToDateTime(),
            EffectiveDate = proto.EffectiveDate.ToDateTime(),
            ExternalDocumentId = proto.ExternalDocumentId,
            CreditedBillId =
                !string.IsNullOrWhiteSpace(proto.CreditedBillId) ? Guid.Parse(proto.CreditedBillId) : null,
            CreditedExternalDocumentId = proto.CreditedExternalDocumentId,
            Status = (CreditNoteStatus)proto.Status,
            TotalNoTax = decimal.Parse(proto.TotalNoTax, Formats.DecimalFormat),
            TaxAmount = decimal.Parse(proto.TaxAmount, Formats.DecimalFormat),
            CurrencyDenomination = proto.CurrencyDenomination,
            Lines = new CreditNoteLinesInformation
            {
                LineItems = proto.Lines.Select(CreditNoteLine.FromProto).ToList()
            },
            Comments = proto.Comments,
            Metadata = proto.Metadata.Count == 0
                ? new Dictionary<string, string>()
                : proto.Metadata.ToDictionary(x => x.Key, x => x.Value),
            RegulatoryProvider = (CustomerBillRegulatoryProvider)proto.RegulatoryProvider,
            FileId = !string.IsNullOrWhiteSpace(proto.FileId) ? Guid.Parse(proto.FileId) : null
        };
    }

    /// <summary>
    /// Utc values pass through unchanged and Local values are converted with the machine's time
    /// zone. Unspecified values are treated as already UTC, so a stored 10:00 becomes 10:00Z.
    /// </summary>
    private static DateTime EnsureUtc(DateTime value) => value.Kind switch
    {
        DateTimeKind.Utc => value,
        DateTimeKind.Local => value.ToUniversalTime(),
        _ => DateTime.SpecifyKind(value, DateTimeKind.Utc)
    };
}
