/*
 * Plain, mutable data carriers that describe an incoming invoice or credit note for PDF display:
 * the document header, a seller and a buyer party, line rows, totals and per-tax summaries.
 * Strings and collections that are not nullable start as empty values, and optional fields are
 * nullable.
 */
namespace ValnoNorPdfGenerator.Models;

public sealed class IncomingDocumentPdfModel
{
    public string DocumentNumber { get; set; } = string.Empty;

    public bool IsCreditNote { get; set; }

    public DateTime? IssueDate { get; set; }

    public bool IsSelfBilled { get; set; }

    public string Currency { get; set; } = string.Empty;

    /// <summary>
    /// Starts as an empty list, so readers can enumerate it without a null check unless a caller
    /// assigns null.
    /// </summary>
    public IReadOnlyList<string> CreditedDocumentNumbers { get; set; } = [];

    public IReadOnlyList<string> PreviousReferenceDocumentIds { get; set; } = [];

    public IncomingDocumentPdfParty Seller { get; set; } = new();

    public IncomingDocumentPdfParty Buyer { get; set; } = new();

    public IReadOnlyList<IncomingDocumentPdfLine> Lines { get; set; } = [];

    /// <summary>
    /// These five amounts are independent values, and nothing here checks that TaxExclusive plus
    /// Tax equals TaxInclusive or that Payable equals TaxInclusive minus Prepaid.
    /// </summary>
    public decimal TaxExclusive { get; set; }

    public decimal Tax { get; set; }

    public decimal TaxInclusive { get; set; }

    public decimal Prepaid { get; set; }

    public decimal Payable { get; set; }

    public IReadOnlyList<IncomingDocumentPdfTaxSummary> TaxSummaries { get; set; } = [];

    public DateTime? PaymentDate { get; set; }

    public string? PaymentReference { get; set; }

    public IReadOnlyList<string> Notes { get; set; } = [];
}

/// <summary>Display-only Peppol row for the incoming document PDF.</summary>
public sealed class IncomingDocumentPdfLine
{
    public string Label { get; set; } = string.Empty;

    public string? Code { get; set; }

    public decimal Amount { get; set; }

    /// <summary>
    /// Null when the row has no tax rate, whereas the summary amounts below are never null.
    /// </summary>
    public decimal? TaxPercent { get; set; }

    public string? TaxCategory { get; set; }
}

public sealed class IncomingDocumentPdfTaxSummary
{
    public decimal TaxableAmount { get; set; }

    public decimal TaxAmount { get; set; }

    public decimal? Percent { get; set; }

    public string? CategoryCode { get; set; }

    public string? ExemptionReason { get; set; }
}

public sealed class IncomingDocumentPdfParty
{
    public string Name { get; set; } = string.Empty;

    public string? LegalId { get; set; }

    public string? ParticipantValue { get; set; }

    public string? CountryCode { get; set; }

    /// <summary>
    /// Extra free-text lines for the party; starts empty.
    /// </summary>
    public IReadOnlyList<string> DetailLines { get; set; } = [];
}
