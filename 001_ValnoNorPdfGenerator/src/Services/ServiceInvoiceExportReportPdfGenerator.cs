/*
 * Public entry point that checks a ServiceInvoiceExportReportModel, renders it through
 * ServiceInvoiceExportReportDocument and returns either the PDF bytes or an error message in a
 * Result. The static constructor sets the QuestPDF license before any rendering, and TotalsNote
 * supplies the caveat that the document prints above the totals.
 */
using ValnoNorPdfGenerator.Models;
using PelvaVo.Types;
using QuestPDF.Fluent;
using QuestPDF.Infrastructure;

namespace ValnoNorPdfGenerator.Services;

public sealed class ServiceInvoiceExportReportPdfGenerator
{
    static ServiceInvoiceExportReportPdfGenerator()
    {
#pragma warning disable CA1416 // Community is the intended library license.
        QuestPDF.Settings.License = LicenseType.Community;
#pragma warning restore CA1416
    }

    /// <summary>
    /// Returns the caveat only for exports that include unpaid invoices; it returns null when
    /// PaidOnly is set.
    /// </summary>
    public static string? TotalsNote(bool paidOnly)
    {
        if (!paidOnly)
        {
            return "Draft and void invoices are included; their totals are not revenue.";
        }

        return null;
    }

    public Result<byte[], string> Generate(ServiceInvoiceExportReportModel model)
    {
        // The checks run in order and stop at the first failure. A whitespace-only time zone is
        // rejected because FormatRange prints it.
        if (model == null)
        {
            return Result<byte[], string>.AsError("Export report model is required.");
        }

        if (string.IsNullOrWhiteSpace(model.DateTimeZone))
        {
            return Result<byte[], string>.AsError("Export report time zone is required.");
        }

        if (model.FailedRows == null || model.Totals == null)
        {
            return Result<byte[], string>.AsError(
                "Export report failed rows and totals are required."
            );
        }

        var document = new ServiceInvoiceExportReportDocument(model);
        var pdfBytes = document.GeneratePdf();
        return Result<byte[], string>.AsValue(pdfBytes);
    }
}
