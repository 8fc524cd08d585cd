namespace ValnoNorPdfGenerator.Models;

/// <summary>
/// Input to <see cref="Services.ServiceInvoiceExportReportPdfGenerator"/>.
/// </summary>
public sealed class ServiceInvoiceExportReportModel
{
    public required string ExportId { get; init; }

    public required DateTime CreatedAtUtc { get; init; }

    /// <summary>
    /// Printed after the date range; the generator rejects it when blank even if no range is set.
    /// </summary>
    public required string DateTimeZone { get; init; }

    public required string RequestedByEmail { get; init; }

    /// <summary>
    /// Either bound may be null to leave that side open, and both null means no date filter.
    /// </summary>
    public DateOnly? DateFrom { get; init; }

    public DateOnly? DateTo { get; init; }

    public bool PaidOnly { get; init; }

    public int OrgsScanned { get; init; }

    public int OrgsWithInvoices { get; init; }

    public int InvoicesMatched { get; init; }

    public int PdfsWritten { get; init; }

    /// <summary>
    /// The true number of failures, which may be larger than FailedRows; the report uses the larger
    /// of the two for its count of unlisted rows.
    /// </summary>
    public int FailedCount { get; init; }

    /// <summary>Minor-unit totals grouped by currency and status.</summary>
    public required IReadOnlyList<ServiceInvoiceExportReportTotal> Totals { get; init; }

    /// <summary>
    /// Failed rows; renderer caps at <see cref="Services.ServiceInvoiceExportReportDocument.MaxFailedRows"/>
    /// but <see cref="FailedCount"/> reports the true total.
    /// </summary>
    public required IReadOnlyList<ServiceInvoiceExportReportFailedRow> FailedRows { get; init; }
}
