/*
 * Renders the service invoice export report as an A4 QuestPDF document: a navy bar and title in
 * the header, a page counter in the footer, and a body of three stacked sections. ComposeBody
 * calls, in order, a stats section of label/value rows, a totals table grouped by currency and
 * status, and a table of failed rows, all reading the model held in _model. Shared helpers build
 * section headers, label rows and striped table cells, and format counts, minor-unit amounts, UTC
 * timestamps and date ranges with invariant culture. The failed table stops at MaxFailedRows and
 * reports the rest as a count.
 */
using System.Globalization;
using System.Linq;
using ValnoNorPdfGenerator.Models;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace ValnoNorPdfGenerator.Services;

internal sealed class ServiceInvoiceExportReportDocument : IDocument
{
    /// <summary>
    /// Cap on rendered failed rows; ComposeFailed uses it both to stop the table loop and to work
    /// out how many failures go unlisted.
    /// </summary>
    internal const int MaxFailedRows = 5_000;
    private const float LabelWidthMm = 48f;
    /// <summary>
    /// 24-hour pattern; FormatUtc appends " UTC" to the result.
    /// </summary>
    private const string UtcFormat = "yyyy-MM-dd HH:mm:ss";

    private static readonly Color Navy = Color.FromHex("#1B365D");
    private static readonly Color FieldFill = Color.FromHex("#F5F7FB");
    private static readonly Color CardBorder = Color.FromHex("#D7DEE8");
    private static readonly Color BodyText = Color.FromHex("#1A1F2B");
    private static readonly Color MutedText = Color.FromHex("#6B7385");

    /// <summary>
    /// Not checked here; the public generator rejects a null model, a blank time zone, or null
    /// Totals and FailedRows before it builds this document.
    /// </summary>
    private readonly ServiceInvoiceExportReportModel _model;

    internal ServiceInvoiceExportReportDocument(ServiceInvoiceExportReportModel model)
    {
        _model = model;
    }

    public DocumentMetadata GetMetadata()
    {
        return new DocumentMetadata
        {
            Title = "Service invoice export report",
            Subject = "Service invoice export report",
            Creator = "ValnoNorPdfGenerator",
        };
    }

    public DocumentSettings GetSettings()
    {
        return DocumentSettings.Default;
    }

    public void Compose(IDocumentContainer container)
    {
        container.Page(page =>
        {
            page.Size(PageSizes.A4);
            page.Margin(17, Unit.Millimetre);
            page.PageColor(Colors.White);
            // Every text element inherits this 10-point style unless it sets its own size or
            // colour, as the table cells and labels do.
            page.DefaultTextStyle(text => text.FontSize(10).FontColor(BodyText));

            // The header and footer repeat on each page, while the content flows onto as many
            // pages as the tables need.
            page.Header().Element(ComposeHeader);
            page.Content().Element(ComposeBody);
            page.Footer().Element(ComposeFooter);
        });
    }

    private static void ComposeHeader(IContainer container)
    {
        container.Column(column =>
        {
            column.Item().Height(3).Background(Navy);
            column
                .Item()
                .PaddingTop(6)
                .Text("Service invoice export - Report")
                .FontSize(14)
                .SemiBold()
                .FontColor(Navy);
            // An empty item whose bottom padding leaves space between the title and the body.
            column.Item().PaddingBottom(6);
        });
    }

    private static void ComposeFooter(IContainer container)
    {
        container
            .PaddingTop(6)
            .AlignRight()
            .Text(text =>
            {
                text.DefaultTextStyle(style => style.FontSize(8).FontColor(MutedText));
                text.Span("Page ");
                // QuestPDF fills in the page numbers at layout time, so each footer reads like
                // "Page 2 / 5".
                text.CurrentPageNumber();
                text.Span(" / ");
                text.TotalPages();
            });
    }

    private void ComposeBody(IContainer container)
    {
        container.Column(column =>
        {
            // Puts 8 points between the stats, totals and failed sections.
            column.Spacing(8);
            column.Item().Element(ComposeStats);
            column.Item().Element(ComposeTotals);
            column.Item().Element(ComposeFailed);
        });
    }

    private void ComposeStats(IContainer container)
    {
        var model = _model;
        container.Column(column =>
        {
            SectionHeader(column, "Stats");
            DefinitionRow(column, "Export id", model.ExportId);
            DefinitionRow(column, "Requested by", model.RequestedByEmail);
            DefinitionRow(column, "Created (UTC)", FormatUtc(model.CreatedAtUtc));
            // Gives "All" when both dates are missing; otherwise it gives two dates joined by
            // "to", with the model's time zone in brackets.
            DefinitionRow(column, "Date range", FormatRange(model));
            DefinitionRow(column, "Paid only", model.PaidOnly ? "Yes" : "No");
            DefinitionRow(column, "Orgs scanned", Format(model.OrgsScanned));
            DefinitionRow(column, "Orgs with invoices", Format(model.OrgsWithInvoices));
            DefinitionRow(column, "Invoices matched", Format(model.InvoicesMatched));
            DefinitionRow(column, "PDFs written", Format(model.PdfsWritten));
            DefinitionRow(column, "Failed", Format(model.FailedCount));
        });
    }

    private void ComposeTotals(IContainer container)
    {
        container.Column(column =>
        {
            SectionHeader(column, "Totals by currency and status");
            // The note appears only when PaidOnly is false; the text comes from the generator, so
            // the wording is kept in one place.
            var note = ServiceInvoiceExportReportPdfGenerator.TotalsNote(_model.PaidOnly);
            if (note != null)
            {
                column
                    .Item()
                    .PaddingVertical(4)
                    .PaddingHorizontal(8)
                    .Text(note)
                    .FontSize(8)
                    .FontColor(MutedText);
            }

            // With no totals the section shows "None" and returns before the table is built, so no
            // table appears with only a header.
            if (_model.Totals.Count == 0)
            {
                column
                    .Item()
                    .PaddingVertical(4)
                    .PaddingHorizontal(8)
                    .Text("None")
                    .FontColor(MutedText);
                return;
            }

            column.Item().Table(table =>
            {
                table.ColumnsDefinition(columns =>
                {
                    // The three fixed columns take 22 + 32 + 24 = 78 mm. A4 is 210 mm wide, and
                    // the 17 mm margins leave 176 mm, so each of the two amount columns gets about
                    // 49 mm.
                    columns.ConstantColumn(22, Unit.Millimetre);
                    columns.ConstantColumn(32, Unit.Millimetre);
                    columns.ConstantColumn(24, Unit.Millimetre);
                    columns.RelativeColumn();
                    columns.RelativeColumn();
                });

                table.Header(header =>
                {
                    HeaderCell(header.Cell(), "Currency");
                    HeaderCell(header.Cell(), "Status");
                    HeaderCell(header.Cell(), "Invoices");
                    HeaderCell(header.Cell(), "Amount paid");
                    HeaderCell(header.Cell(), "Total");
                });

                // The index is raised before use, so rows are numbered from 1; odd rows are white
                // and even rows are shaded by BodyCell.
                var index = 0;
                foreach (var row in _model.Totals)
                {
                    index++;
                    BodyCell(table.Cell(), row.Currency, index, fontSize: 8f);
                    BodyCell(table.Cell(), row.Status, index, fontSize: 8f);
                    BodyCell(table.Cell(), Format(row.InvoiceCount), index, fontSize: 8f);
                    // Amounts are held in minor units, so for example 123456 is shown as
                    // "1,234.56".
                    BodyCell(table.Cell(), FormatMinor(row.AmountPaidMinor), index, fontSize: 8f);
                    BodyCell(table.Cell(), FormatMinor(row.TotalMinor), index, fontSize: 8f);
                }
            });
        });
    }

    private void ComposeFailed(IContainer container)
    {
        container.Column(column =>
        {
            SectionHeader(column, "Failed");
            if (_model.FailedRows.Count == 0)
            {
                column
                    .Item()
                    .PaddingVertical(4)
                    .PaddingHorizontal(8)
                    .Text("None")
                    .FontColor(MutedText);
                return;
            }

            column.Item().Table(table =>
            {
                table.ColumnsDefinition(columns =>
                {
                    // The fixed columns take 12 + 66 + 50 = 128 mm, which leaves about 48 mm of
                    // the 176 mm content width for the reason.
                    columns.ConstantColumn(12, Unit.Millimetre);
                    columns.ConstantColumn(66, Unit.Millimetre);
                    columns.ConstantColumn(50, Unit.Millimetre);
                    columns.RelativeColumn();
                });

                table.Header(header =>
                {
                    HeaderCell(header.Cell(), "#");
                    HeaderCell(header.Cell(), "Org id");
                    HeaderCell(header.Cell(), "Stripe invoice id");
                    HeaderCell(header.Cell(), "Reason");
                });

                var index = 0;
                foreach (var row in _model.FailedRows)
                {
                    // The check comes before the increment, so exactly MaxFailedRows rows are
                    // drawn when more are supplied.
                    if (index >= MaxFailedRows)
                    {
                        break;
                    }

                    index++;
                    // The stripe index also serves as the visible row number.
                    BodyCell(table.Cell(), Format(index), index, fontSize: 6.5f);
                    BodyCell(
                        table.Cell(),
                        row.OrgId.ToString("N", CultureInfo.InvariantCulture),
                        index,
                        fontSize: 6.5f
                    );
                    BodyCell(
                        table.Cell(),
                        string.IsNullOrEmpty(row.StripeInvoiceId) ? "-" : row.StripeInvoiceId,
                        index,
                        fontSize: 6.5f
                    );
                    BodyCell(table.Cell(), row.ReasonCode, index, fontSize: 6.5f);
                }
            });

            // Takes the larger of the supplied row count and FailedCount, then subtracts the rows
            // actually drawn. For example, 6000 rows with FailedCount 6200 gives 6200 - 5000 =
            // 1200, while 3 rows with FailedCount 8 gives 8 - 3 = 5.
            var remaining = Math.Max(_model.FailedRows.Count, _model.FailedCount) - Math.Min(
                _model.FailedRows.Count,
                MaxFailedRows
            );
            // Nothing is printed when every failure has been listed.
            if (remaining > 0)
            {
                column
                    .Item()
                    .PaddingVertical(4)
                    .PaddingHorizontal(8)
                    .Text(Format(remaining) + " more not listed")
                    .FontColor(MutedText);
            }
        });
    }

    private static void HeaderCell(IContainer cell, string text)
    {
        cell.Background(Navy)
            .Padding(2)
            .Text(text)
            .FontSize(6.5f)
            .SemiBold()
            .FontColor(Colors.White);
    }

    private static void BodyCell(IContainer cell, string text, int index, float fontSize = 6.5f)
    {
        // Even indexes get the light fill, which stripes the rows starting from a white first row.
        cell.Background(index % 2 == 0 ? FieldFill : Colors.White)
            .BorderBottom(0.4f)
            .BorderColor(CardBorder)
            .Padding(2)
            .Text(text)
            .FontSize(fontSize);
    }

    private static void SectionHeader(ColumnDescriptor column, string title)
    {
        // The 8-point horizontal padding matches the left indent in DefinitionRow, so labels line
        // up under the section title.
        column.Item().Background(Navy).PaddingVertical(4).PaddingHorizontal(8).Text(title)
            .FontSize(11)
            .SemiBold()
            .FontColor(Colors.White);
    }

    private static void DefinitionRow(ColumnDescriptor column, string label, string value)
    {
        column
            .Item()
            .BorderBottom(0.4f)
            .BorderColor(CardBorder)
            .PaddingVertical(3)
            .Row(row =>
            {
                // The label column is a fixed 48 mm with a 2 mm gap on the right, and the value
                // takes whatever width is left.
                row.ConstantItem(LabelWidthMm, Unit.Millimetre)
                    .PaddingRight(2, Unit.Millimetre)
                    .PaddingLeft(8)
                    .Text(label)
                    .FontSize(9)
                    .FontColor(MutedText);
                row.RelativeItem().Text(value);
            });
    }

    private static string Format(int value)
    {
        return value.ToString(CultureInfo.InvariantCulture);
    }

    private static string FormatMinor(long minor)
    {
        // Dividing by the decimal 100m avoids floating-point rounding. N2 adds thousands
        // separators and two decimals, so -250 becomes "-2.50".
        return (minor / 100m).ToString("N2", CultureInfo.InvariantCulture);
    }

    private static string FormatUtc(DateTime value)
    {
        // ToUniversalTime leaves values of Utc kind as they are, converts Local values, and treats
        // Unspecified values as local time.
        return value.ToUniversalTime().ToString(UtcFormat, CultureInfo.InvariantCulture) + " UTC";
    }

    private static string FormatRange(ServiceInvoiceExportReportModel model)
    {
        if (model.DateFrom == null && model.DateTo == null)
        {
            return "All";
        }

        // When only one end of the range is set, the missing side is shown as the word "start" or
        // "end".
        var start = model.DateFrom?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
            ?? "start";
        var end = model.DateTo?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) ?? "end";
        return $"{start} to {end} ({model.DateTimeZone})";
    }
}
