/*
 * Builds a QuestPDF earnings export for a date range: a heading with the resolved dates, a
 * two-column summary table of sales, credit, unpaid, not-finalized and cost totals, and then up to
 * three detail tables for sold items, business costs and incoming credit notes.
 * GenerateDocumentAsync composes the whole layout and hands each detail section to its own private
 * method. GeneratePdfAsync and GenerateImagesAsync render that document to a PDF stream or to PNG
 * page images, and turn any exception into a failed Result that carries a localized error string.
 * Every visible label comes from the locale repository captured in the constructor. Per-line
 * amounts come from private static helpers: sold-item totals go through BillLineTaxCalculator, and
 * cost splits go through TaxManager according to each cost's tax scheme.
 */
using ValnoNor.Proto;
using PelvaVo.Extensions;
using PelvaVo.Models;
using PelvaVo.ResourceRepositories;
using PelvaVo.Services;
using PelvaVo.StaticLib;
using PelvaVo.Types;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;
using ICtLogger = PelvaVo.Types.ICtLogger;

namespace ValnoNorPdfGenerator.Services;

public class CtDataExportPdfService
{
    /// <summary>
    /// Shared font size for every header cell and every data cell in the three detail tables, so
    /// changing it rescales all of them together while the headings keep their own sizes.
    /// </summary>
    const float _tableFontSize = 9.5f;
    /// <summary>
    /// Used only by the catch blocks of the two render methods, which log the exception before
    /// returning the localized error.
    /// </summary>
    private readonly ICtLogger _logger;

    /// <summary>
    /// Locale repository read for every heading, column label, status label and the failure
    /// message, so the PDF's language is fixed by the LocaleService instance given to the
    /// constructor.
    /// </summary>
    private readonly EntityLocales _locales;

    /// <summary>
    /// A static constructor runs once, before the first instance is created or any static member is
    /// used, so the QuestPDF license type is already set when any document built here is generated.
    /// </summary>
    static CtDataExportPdfService()
    {
        QuestPDF.Settings.License = LicenseType.Community;
    }

    /// <summary>
    /// Only the repository is kept, not the LocaleService itself; labels are read from that stored
    /// object each time a document is composed.
    /// </summary>
    public CtDataExportPdfService(LocaleService locales, ICtLogger logger)
    {
        _locales = locales.Repo;
        _logger = logger;
    }

    /// <summary>
    /// Takes totals that the caller has already computed and prints them mostly as given. It
    /// derives only a few sums itself: unpaid and not-finalized incl-tax, credits and after-credits
    /// incl-tax, costs incl-tax, net tax and net earnings. dateResolver is applied to start, end
    /// and every cost or credit-note date before formatting. The returned Document only holds the
    /// layout lambdas, which run when the caller generates a PDF or images, so exceptions thrown
    /// inside them surface at that later point.
    /// </summary>
    public async Task<Document> GenerateDocumentAsync(DateTime start, DateTime end, IReadOnlyList<ItemSaleCountRecord> soldItems,
        IReadOnlyList<BusinessCost> businessCosts,
        ClientLanguage language,
        decimal totalTax,
        decimal totalNoTax,
        decimal totalInclTax,
        decimal costsTaxAmount,
        decimal costsExclTax,
        bool includeItems,
        bool includeCosts,
        BillTemplate template,
        Func<DateTime, DateTime> dateResolver,
        decimal unpaidTotalTax = 0m,
        decimal unpaidTotalNoTax = 0m,
        decimal notFinalizedTotalTax = 0m,
        decimal notFinalizedTotalNoTax = 0m,
        IReadOnlyList<IncomingCreditNote>? incomingCreditNotes = null,
        decimal creditsRefundsTax = 0m,
        decimal creditsRefundsNoTax = 0m,
        decimal salesAfterCreditsTax = 0m,
        decimal salesAfterCreditsNoTax = 0m)
    {
        // Incl-tax is rebuilt as tax plus no-tax, e.g. 2.50 + 10.00 = 12.50; the same sum later
        // decides whether the unpaid rows are printed at all.
        decimal unpaidTotalInclTax = unpaidTotalTax + unpaidTotalNoTax;
        // Same derivation for bills that are not finalized; a zero sum hides that block of the
        // summary table.
        decimal notFinalizedTotalInclTax = notFinalizedTotalTax + notFinalizedTotalNoTax;

        return Document.Create(document =>
        {
            document.Page(page =>
            {
                page.Header().Row(headerRow =>
                {
                });

                page.Content()
                    .Column(body =>
                    {
                        body.Item().Column(headingRow =>
                        {
                            // The date pattern is fixed to day/month/year with slashes, whatever
                            // ClientLanguage is passed, and both dates go through dateResolver
                            // first so they show in the caller's chosen zone or offset.
                            headingRow.Item()
                            .AlignCenter()
                            .AlignMiddle()
                            .PaddingTop(6, Unit.Millimetre)
                            .Text(text => 
                            {
                                // 11/01/2025 - 12/01/2025
                                text.Span($"{_locales.DataExport} " +
                                    $"| {dateResolver.Invoke(start):dd/MM/yyyy} " +
                                    $"- {dateResolver.Invoke(end):dd/MM/yyyy}")
                                    .FontSize(18);
                            });

                            // Second heading line: a fixed localized subtitle in italics, smaller
                            // than the date line above it.
                            headingRow.Item()
                            .AlignCenter().AlignMiddle()
                            .Text(text => text.Span(_locales.GeneratedByValnoNor)
                                .Italic().FontSize(13));
                        });

                        // The returned descriptor is discarded; this item is a 0.5 mm black rule
                        // drawn 5 mm below the heading block.
                        _ = body.Item()
                        .PaddingTop(5, Unit.Millimetre)
                        .LineHorizontal(0.5f,Unit.Millimetre)
                        .LineColor(Colors.Black);

                        // Title of the summary section: just the Earnings label when CompanyName
                        // is null, empty or whitespace, otherwise the label, a spaced hyphen and
                        // the company name.
                        body.Item()
                            .AlignCenter()
                            .PaddingTop(5, Unit.Millimetre)
                            .Text(text => text.Span(
                                string.IsNullOrWhiteSpace(template.CompanyName) ? _locales.Earnings
                                : _locales.Earnings + " - " + template.CompanyName)
                            .FontSize(16));

                        // Two equal relative columns; cells fill left to right and wrap every two,
                        // so each label cell must be followed by exactly its amount cell, and one
                        // added or missing cell would shift every later label into the amount
                        // column.
                        body.Item().Padding(10,Unit.Millimetre).Table(table =>
                        {
                            table.ColumnsDefinition(colDefs =>
                            {
                                colDefs.RelativeColumn();
                                colDefs.RelativeColumn();
                            });

                            // Column captions, each with a trailing colon, written in semibold
                            // above the label/amount pairs.
                            table.Header(tableHeader =>
                            {
                                tableHeader.Cell().Text(text => text.Span(_locales.ValueType + ":").SemiBold());
                                tableHeader.Cell().Text(text => text.Span(_locales.Amount + ":").SemiBold());
                            });

                            // The three sales rows always appear, and their amounts are formatted
                            // through template.GetDisplayAmount, unlike the cost rows further
                            // down, which build their own currency text.
                            table.Cell().Text(text => text.Span(_locales.TotalSalesExclTax));
                            table.Cell().Text(text => text.Span(template.GetDisplayAmount(totalNoTax)));
                            table.Cell().Text(text => text.Span(_locales.TotalSalesTax));
                            table.Cell().Text(text => text.Span(template.GetDisplayAmount(totalTax)));
                            table.Cell().Text(text => text.Span(_locales.TotalSalesInclTax));
                            table.Cell().Text(text => text.Span(template.GetDisplayAmount(totalInclTax)));

                            // Shown whenever a list was passed, even an empty one, while the
                            // detail table for credit notes needs at least one entry. The incl-tax
                            // rows are sums built here, e.g. credits tax 2 and no-tax 10 give 12.
                            if (incomingCreditNotes is not null)
                            {
                                table.Cell().Text(text => text.Span(_locales.StatTotalCreditsRefunds + " — " + _locales.TotalSalesExclTax));
                                table.Cell().Text(text => text.Span(template.GetDisplayAmount(creditsRefundsNoTax)));
                                table.Cell().Text(text => text.Span(_locales.StatTotalCreditsRefunds + " — " + _locales.TotalSalesTax));
                                table.Cell().Text(text => text.Span(template.GetDisplayAmount(creditsRefundsTax)));
                                table.Cell().Text(text => text.Span(_locales.StatTotalCreditsRefunds + " — " + _locales.TotalSalesInclTax));
                                table.Cell().Text(text => text.Span(template.GetDisplayAmount(creditsRefundsTax + creditsRefundsNoTax)));
                                table.Cell().Text(text => text.Span(_locales.StatSalesAfterCreditsRefunds + " — " + _locales.TotalSalesExclTax));
                                table.Cell().Text(text => text.Span(template.GetDisplayAmount(salesAfterCreditsNoTax)));
                                table.Cell().Text(text => text.Span(_locales.StatSalesAfterCreditsRefunds + " — " + _locales.TotalSalesTax));
                                table.Cell().Text(text => text.Span(template.GetDisplayAmount(salesAfterCreditsTax)));
                                table.Cell().Text(text => text.Span(_locales.StatSalesAfterCreditsRefunds + " — " + _locales.TotalSalesInclTax));
                                table.Cell().Text(text => text.Span(template.GetDisplayAmount(salesAfterCreditsTax + salesAfterCreditsNoTax)));
                            }

                            // The test is on the incl-tax sum, so tax and no-tax amounts that
                            // cancel out, such as 5 and -5, hide this block as well.
                            if (unpaidTotalInclTax != 0m)
                            {
                                table.Cell().Text(text => text.Span(_locales.Unpaid + " — " + _locales.TotalSalesExclTax));
                                table.Cell().Text(text => text.Span(template.GetDisplayAmount(unpaidTotalNoTax)));
                                table.Cell().Text(text => text.Span(_locales.Unpaid + " — " + _locales.TotalSalesTax));
                                table.Cell().Text(text => text.Span(template.GetDisplayAmount(unpaidTotalTax)));
                                table.Cell().Text(text => text.Span(_locales.Unpaid + " — " + _locales.TotalSalesInclTax));
                                table.Cell().Text(text => text.Span(template.GetDisplayAmount(unpaidTotalInclTax)));
                            }

                            // Same rule as the unpaid block: the three not-finalized rows are
                            // added only when tax plus no-tax is non-zero.
                            if (notFinalizedTotalInclTax != 0m)
                            {
                                table.Cell().Text(text => text.Span(_locales.OthersNotFinalized + " — " + _locales.TotalSalesExclTax));
                                table.Cell().Text(text => text.Span(template.GetDisplayAmount(notFinalizedTotalNoTax)));
                                table.Cell().Text(text => text.Span(_locales.OthersNotFinalized + " — " + _locales.TotalSalesTax));
                                table.Cell().Text(text => text.Span(template.GetDisplayAmount(notFinalizedTotalTax)));
                                table.Cell().Text(text => text.Span(_locales.OthersNotFinalized + " — " + _locales.TotalSalesInclTax));
                                table.Cell().Text(text => text.Span(template.GetDisplayAmount(notFinalizedTotalInclTax)));
                            }

                            // Cost and net rows appear only when costs are included. Here the raw
                            // decimal is printed next to template.CurrencyFormat instead of going
                            // through GetDisplayAmount, so the number uses the default decimal
                            // ToString of the current culture.
                            if (includeCosts)
                            {
                                table.Cell().Text(text => text.Span(_locales.TotalCostsExclTax));
                                // Pre puts the currency text, a space and then the amount; Post
                                // puts the amount, a space and then the currency text. Any other
                                // alignment value throws ArgumentOutOfRangeException while the
                                // document is generated.
                                table.Cell().Text(text =>
                                    text.Span(template.CurrencySymbolAlignment switch
                                    {
                                        CurrencySymbolAlignment.Pre => $"{template.CurrencyFormat} {costsExclTax}",
                                        CurrencySymbolAlignment.Post => $"{costsExclTax} {template.CurrencyFormat}",
                                        _ => throw new ArgumentOutOfRangeException()
                                    }));


                                table.Cell().Text(text => text.Span(_locales.TotalCostsTax));
                                table.Cell().Text(text =>
                                    text.Span(template.CurrencySymbolAlignment switch
                                    {
                                        CurrencySymbolAlignment.Pre => $"{template.CurrencyFormat} {costsTaxAmount}",
                                        CurrencySymbolAlignment.Post => $"{costsTaxAmount} {template.CurrencyFormat}",
                                        _ => throw new ArgumentOutOfRangeException()
                                    }));

                                // Incl-tax cost total is rebuilt as cost tax plus cost excl-tax
                                // rather than passed in by the caller.
                                table.Cell().Text(text => text.Span(_locales.TotalCostsInclTax));
                                table.Cell().Text(text =>
                                    text.Span(template.CurrencySymbolAlignment switch
                                    {
                                        CurrencySymbolAlignment.Pre => $"{template.CurrencyFormat} {costsTaxAmount + costsExclTax}",
                                        CurrencySymbolAlignment.Post => $"{costsTaxAmount + costsExclTax} {template.CurrencyFormat}",
                                        _ => throw new ArgumentOutOfRangeException()
                                    }));

                                // Net figures subtract costs from the gross sales totals, not from
                                // the after-credits totals, e.g. sales tax 20 minus cost tax 5
                                // gives 15, and sales excl-tax 100 minus costs 40 gives 60.
                                decimal netTax = totalTax - costsTaxAmount;
                                decimal netEarnings = totalNoTax - costsExclTax;

                                table.Cell().Text(text => text.Span(_locales.NetTax));
                                table.Cell().Text(text =>
                                    text.Span(template.CurrencySymbolAlignment switch
                                    {
                                        CurrencySymbolAlignment.Pre => $"{template.CurrencyFormat} {netTax}",
                                        CurrencySymbolAlignment.Post => $"{netTax} {template.CurrencyFormat}",
                                        _ => throw new ArgumentOutOfRangeException()
                                    }));

                                table.Cell().Text(text => text.Span(_locales.NetEarnings));
                                table.Cell().Text(text =>
                                    text.Span(template.CurrencySymbolAlignment switch
                                    {
                                        CurrencySymbolAlignment.Pre => $"{template.CurrencyFormat} {netEarnings}",
                                        CurrencySymbolAlignment.Post => $"{netEarnings} {template.CurrencyFormat}",
                                        _ => throw new ArgumentOutOfRangeException()
                                    }));


                            }
                        });

                        // Second rule, separating the summary table from the detail tables below
                        // it.
                        _ = body.Item()
                            .LineHorizontal(0.5f,Unit.Millimetre)
                            .LineColor(Colors.Black);

                        // Order of the detail sections: sold items always appear (just a heading
                        // and column header when the list is empty), costs only when includeCosts
                        // is set, and credit notes only when the list holds at least one entry.
                        body.Item().Column(column =>
                        {
                            GenerateSoldItemsRows(column, soldItems, template, language);
                            GenerateCostRows(includeCosts, column, businessCosts, template, dateResolver);
                            GenerateIncomingCreditNoteRows(column, incomingCreditNotes, template, dateResolver);
                        });

                        body.Item().Row(row =>
                        {
                        });
                    });
            });
        });
    }
 
    /// <summary>
    /// A record without a status bucket counts as Paid, the same default the sort in
    /// GenerateSoldItemsRows uses, so labels and grouping agree. Paid takes its text from
    /// CustomerBillStatus in the requested language, while the other buckets use locale strings,
    /// and any unknown numeric bucket falls back to the not-finalized label.
    /// </summary>
    private static string FormatStatusBucketLabel(ItemSaleCountRecord record, EntityLocales locales, ClientLanguage language)
    {
        ExportStatusBucket bucket = record.HasStatusBucket
            ? (ExportStatusBucket)record.StatusBucket
            : ExportStatusBucket.Paid;
        return bucket switch
        {
            ExportStatusBucket.Paid => CustomerBillStatus.Paid.GetLocalName(language),
            ExportStatusBucket.Unpaid => locales.Unpaid,
            ExportStatusBucket.NotFinalized => locales.OthersNotFinalized,
            _ => locales.OthersNotFinalized
        };
    }
 
    /// <summary>
    /// Writes a heading and a seven-column table with one row per record. Rows are grouped by
    /// status bucket and then ordered by item name; prices and tax rates are parsed from strings
    /// for each row, and line totals come from the bill-line calculator helpers.
    /// </summary>
    private void GenerateSoldItemsRows(ColumnDescriptor soldItemsCol, IReadOnlyList<ItemSaleCountRecord> soldItems, BillTemplate template, ClientLanguage language)
    {
        _ = soldItemsCol.Item()
            .AlignCenter()
            .AlignMiddle()
            .PaddingTop(6, Unit.Millimetre)
            .Text(_locales.SalesRecords)
            .FontSize(16);

        // 3 mm above and 12 mm on each side, so the detail tables sit narrower than the summary
        // table, which has 10 mm padding all round.
        soldItemsCol.Item().PaddingTop(3, Unit.Millimetre).PaddingHorizontal(12,Unit.Millimetre).Table(table =>
        {
            // Define the columns
            table.ColumnsDefinition(colDef =>
            {
                // Relative weights add up to 25 (6 + 2.5 + 3.5 × 4 + 2.5), so the item name takes
                // 6/25 of the width, which is 24%.
                colDef.RelativeColumn(6); // ItemName
                colDef.RelativeColumn(2.5f); // Status
                colDef.RelativeColumn(3.5f); // SaleCount
                colDef.RelativeColumn(3.5f); // UnitPrice
                colDef.RelativeColumn(3.5f); // Total (excl. tax)
                colDef.RelativeColumn(3.5f); // Total (incl. tax)
                colDef.RelativeColumn(2.5f); // Tax (%)
            });

            // Table header
            table.Header(tableHeader =>
            {
                // Writes the seven header cells in the same order as the column definitions;
                // adding or removing a column means changing both places together, or the headers
                // drift out of line.
                void resolveHeaderName(TableCellDescriptor header)
                {
                    _ = header.Cell()
                        .PaddingVertical(3,Unit.Millimetre)
                        .Text(_locales.ItemName)
                        .FontSize(_tableFontSize)
                        .Bold();

                    _ = header.Cell()
                        .PaddingVertical(3,Unit.Millimetre)
                        .Text(_locales.Status)
                        .FontSize(_tableFontSize)
                        .Bold();

                    _ = header.Cell()
                        .PaddingVertical(3,Unit.Millimetre)
                        .Text(_locales.SaleCount)
                        .FontSize(_tableFontSize)
                        .AlignRight()
                        .Bold();

                    _ = header.Cell()
                        .PaddingVertical(3,Unit.Millimetre)
                        .Text(_locales.UnitPrice)
                        .FontSize(_tableFontSize)
                        .AlignRight()
                        .Bold();

                    _ = header.Cell()
                        .PaddingVertical(3,Unit.Millimetre)
                        .Text(_locales.TotalSalesExclTax)
                        .FontSize(_tableFontSize)
                        .AlignRight()
                        .Bold();

                    _ = header.Cell()
                        .PaddingVertical(3,Unit.Millimetre)
                        .Text(_locales.TotalSalesInclTax)
                        .FontSize(_tableFontSize)
                        .AlignRight()
                        .Bold();

                    // The tax header shows the template's tax name in brackets, while the cells
                    // beneath it show the percentage rate.
                    _ = header.Cell()
                        .PaddingVertical(3,Unit.Millimetre)
                        .Text(_locales.Tax + " (" + template.TaxName + ")")
                        .FontSize(_tableFontSize)
                        .AlignRight()
                        .Bold();
                }

                resolveHeaderName(tableHeader);
            });

            // Table rows
            int rowIndex = 0;
            // Sorted by the numeric bucket value, with a missing bucket counted as Paid, then by
            // ItemName using the default string comparer; equal keys keep their input order
            // because LINQ ordering is stable.
            foreach (var record in soldItems.OrderBy(x => x.HasStatusBucket ? (int)x.StatusBucket : (int)ExportStatusBucket.Paid)
                .ThenBy(x => x.ItemName))
            {
                // rowIndex starts at 1 for the first row, so odd rows get the light grey fill
                // (248) and even rows white, restarting for each table.
                rowIndex++;

                // Row background colors
                Color rowBackgroundColor = rowIndex % 2 == 0 ? Color.FromRGB(255, 255, 255) : Color.FromRGB(248, 248, 248);

                // UnitPrice and TaxRate are strings parsed with Formats.DecimalFormat. Null
                // becomes null and leads to dashes, while a non-numeric string makes decimal.Parse
                // throw, which aborts the whole render and comes back as the UnknownError result.
                decimal? unitPrice  = record.UnitPrice is null ? null : decimal.Parse(record.UnitPrice, Formats.DecimalFormat);
                decimal? taxRate    = record.TaxRate is null   ? null : decimal.Parse(record.TaxRate,   Formats.DecimalFormat);

                // Formats sold-item amounts with ToDisplayFormatString, unlike the cost and
                // credit-note tables, which use decimal.ToString with Formats.DecimalFormat.
                string resolveAmountText(decimal amount)
                {
                    return template.CurrencySymbolAlignment switch
                    {
                        CurrencySymbolAlignment.Pre => $"{template.CurrencyFormat} {amount.ToDisplayFormatString()}",
                        CurrencySymbolAlignment.Post => $"{amount.ToDisplayFormatString()} {template.CurrencyFormat}",
                        _ => throw new ArgumentOutOfRangeException()
                    };
                }

                // Table cell styles
                _ = table.Cell()
                    .Background(rowBackgroundColor)
                    .Padding(1, Unit.Millimetre)
                    .Text(record.IsNegativeBalance ? (record.ItemName + " (Negative balance)") : record.ItemName)
                    .FontSize(_tableFontSize);

                // Status cell: the localized bucket label, so Paid, unpaid and not-finalized rows
                // can be told apart inside the sorted list.
                _ = table.Cell()
                    .Background(rowBackgroundColor)
                    .Padding(1, Unit.Millimetre)
                    .Text(FormatStatusBucketLabel(record, _locales, language))
                    .FontSize(_tableFontSize);

                // Sale count printed with the plain ToString of its type, right-aligned.
                _ = table.Cell()
                    .Background(rowBackgroundColor)
                    .Padding(1, Unit.Millimetre)
                    .Text(record.Sales.ToString())
                    .FontSize(_tableFontSize)
                    .AlignRight();

                // A missing unit price prints a dash; otherwise the price is shown with the
                // template's currency placement.
                _ = table.Cell()
                    .Background(rowBackgroundColor)
                    .Padding(1, Unit.Millimetre)
                    .Text(unitPrice is null
                        ? "-"
                        : resolveAmountText(unitPrice.Value))
                    .FontSize(_tableFontSize)
                    .AlignRight();

                // A dash only when the unit price is missing; when there is a price but no tax
                // rate, CalculateTotalWithoutTax returns 0, so the cell shows a zero amount
                // instead of a dash.
                _ = table.Cell()
                    .Background(rowBackgroundColor)
                    .Padding(1, Unit.Millimetre)
                    .Text(!unitPrice.HasValue
                        ? "-"
                        : resolveAmountText(CalculateTotalWithoutTax(record, unitPrice.Value, taxRate)))
                    .FontSize(_tableFontSize)
                    .AlignRight();

                // This column is headed "total incl. tax". CalculateTotalWithTax returns the amount
                // without tax plus the tax, not the tax alone.
                _ = table.Cell()
                    .Background(rowBackgroundColor)
                    .Padding(1, Unit.Millimetre)
                    .Text(!unitPrice.HasValue
                        ? "-"
                        : resolveAmountText(CalculateTotalWithTax(record, unitPrice.Value, taxRate)))
                    .FontSize(_tableFontSize)
                    .AlignRight();

                // The rate is parsed a second time for display; when it is null the cell reads "-
                // %", otherwise it shows the parsed decimal followed by a percent sign.
                _ = table.Cell()
                    .Background(rowBackgroundColor)
                    .Padding(1, Unit.Millimetre)
                    .Text($"{(record.TaxRate is null ? "-" : (object)decimal.Parse(record.TaxRate, Formats.DecimalFormat))} %")
                    .FontSize(_tableFontSize)
                    .AlignRight();
            }
        });
    }

    /// <summary>
    /// Does nothing when costs are excluded, so the caller can invoke it unconditionally. Otherwise
    /// it writes a heading and a six-column table of costs, newest effective date first, with each
    /// net, gross and tax amount derived from that cost's own tax scheme.
    /// </summary>
    private void GenerateCostRows(bool includeCosts, ColumnDescriptor relativeItemsCol, IReadOnlyList<BusinessCost> businessCosts, BillTemplate template, Func<DateTime, DateTime> dateResolver)
    {
        if (!includeCosts)
        {
            return;
        }

        _ = relativeItemsCol.Item()
            .AlignCenter()
            .AlignMiddle()
            .PaddingTop(6, Unit.Millimetre)
            .Text(_locales.BusinessCosts)
            .FontSize(16);

        relativeItemsCol.Item().PaddingTop(3, Unit.Millimetre).PaddingHorizontal(12,Unit.Millimetre).Table(table =>
        {
            // Define the columns
            table.ColumnsDefinition(colDef =>
            {
                // Weights add up to 35, so the name column takes 10/35 of the table width, about
                // 29%.
                colDef.RelativeColumn(10); // Friendly name
                colDef.RelativeColumn(5); // Price (excl. tax)
                colDef.RelativeColumn(5); // Price (incl. tax)
                colDef.RelativeColumn(5); // Tax amount
                colDef.RelativeColumn(4); // Tax percentage
                colDef.RelativeColumn(6); // Date
            });

            // Table header
            table.Header(tableHeader =>
            {
                // Two tax headers: one labelled with the template's tax name for the amount, and
                // one labelled with a percent sign for the rate.
                void resolveHeaderName(TableCellDescriptor header)
                {
                    _ = header.Cell()
                        .PaddingVertical(3,Unit.Millimetre)
                        .Text(_locales.ItemName)
                        .FontSize(_tableFontSize)
                        .Bold();

                    _ = header.Cell()
                        .PaddingVertical(3,Unit.Millimetre)
                        .Text(_locales.PriceExclTax)
                        .FontSize(_tableFontSize)
                        .AlignRight()
                        .Bold();

                    _ = header.Cell()
                        .PaddingVertical(3,Unit.Millimetre)
                        .Text(_locales.PriceInclTax)
                        .FontSize(_tableFontSize)
                        .AlignRight()
                        .Bold();

                    _ = header.Cell()
                        .PaddingVertical(3,Unit.Millimetre)
                        .Text(_locales.Tax + " (" + template.TaxName + ")")
                        .FontSize(_tableFontSize)
                        .AlignRight()
                        .Bold();

                    _ = header.Cell()
                        .PaddingVertical(3,Unit.Millimetre)
                        .Text(_locales.Tax + " (%)")
                        .FontSize(_tableFontSize)
                        .AlignRight()
                        .Bold();

                    _ = header.Cell()
                        .PaddingVertical(3,Unit.Millimetre)
                        .Text(_locales.Date)
                        .FontSize(_tableFontSize)
                        .AlignCenter()
                        .Bold();
                }

                resolveHeaderName(tableHeader);
            });

            // Table rows
            int rowIndex = 0;
            // Newest costs first; costs with equal dates stay in input order.
            foreach (var record in businessCosts.OrderByDescending(x => x.EffectiveDate))
            {
                // Shading counter local to this table, so costs start again with the grey first
                // row.
                rowIndex++;

                // Row background colors
                Color rowBackgroundColor = rowIndex % 2 == 0
                    ? Color.FromRGB(255, 255, 255)
                    : Color.FromRGB(248, 248, 248);

                // Resolve currency position
                string CurrencyText(decimal decimalAmount)
                {
                    // Amount text uses Formats.DecimalFormat, so decimal separators here follow
                    // that provider rather than the current culture.
                    string decimalAmountString = decimalAmount.ToString(Formats.DecimalFormat);

                    return template.CurrencySymbolAlignment switch
                    {
                        CurrencySymbolAlignment.Pre => template.CurrencyFormat + " " + decimalAmountString,
                        CurrencySymbolAlignment.Post => decimalAmountString + " " + template.CurrencyFormat,
                        _ => throw new ArgumentOutOfRangeException()
                    };
                }

                // Table cell styles
                _ = table.Cell()
                    .Background(rowBackgroundColor)
                    .Padding(1, Unit.Millimetre)
                    .Text(record.IsCreditNote ? record.FriendlyName + " (" + _locales.BusinessCostCreditNote + ")" : record.FriendlyName)
                    .FontSize(_tableFontSize);

                // The three amount cells come from the scheme-aware helpers, so a cost entered
                // tax-included and one entered tax-excluded both end up split into net, gross and
                // tax. Credit-note costs get the localized suffix in the name cell.
                _ = table.Cell()
                    .Background(rowBackgroundColor)
                    .Padding(1, Unit.Millimetre)
                    .Text(CurrencyText(CalculateCostTotalWithoutTax(record)))
                    .FontSize(_tableFontSize).AlignRight();

                _ = table.Cell()
                    .Background(rowBackgroundColor)
                    .Padding(1, Unit.Millimetre)
                    .Text(CurrencyText(CalculateCostTotalWithTax(record)))
                    .FontSize(_tableFontSize).AlignRight();

                _ = table.Cell()
                    .Background(rowBackgroundColor)
                    .Padding(1, Unit.Millimetre)
                    .Text(CurrencyText(CalculateCostTaxAmount(record)))
                    .FontSize(_tableFontSize).AlignRight();

                // The stored percentage is printed as is, without currency formatting or parsing.
                _ = table.Cell()
                    .Background(rowBackgroundColor)
                    .Padding(1, Unit.Millimetre)
                    .Text($"{record.CostTaxPercentage} %")
                    .FontSize(_tableFontSize).AlignRight();

                // Dates pass through dateResolver and then the "d" short-date pattern of the
                // current culture, unlike the fixed day/month/year pattern in the heading.
                _ = table.Cell()
                    .Background(rowBackgroundColor)
                    .Padding(1, Unit.Millimetre)
                    .Text($"{dateResolver.Invoke(record.EffectiveDate):d}").FontSize(_tableFontSize).AlignCenter();

            }
        });
    }

    /// <summary>
    /// Returns with nothing added when the list is null or empty, so there is no heading without
    /// rows; the summary table only checks for null.
    /// </summary>
    private void GenerateIncomingCreditNoteRows(ColumnDescriptor relativeItemsCol, IReadOnlyList<IncomingCreditNote>? incomingCreditNotes, BillTemplate template, Func<DateTime, DateTime> dateResolver)
    {
        if (incomingCreditNotes is null || incomingCreditNotes.Count <= 0)
        {
            return;
        }

        _ = relativeItemsCol.Item()
            .AlignCenter()
            .AlignMiddle()
            .PaddingTop(6, Unit.Millimetre)
            .Text(_locales.CreditNotesReceived)
            .FontSize(16);

        relativeItemsCol.Item().PaddingTop(3, Unit.Millimetre).PaddingHorizontal(12, Unit.Millimetre).Table(table =>
        {
            table.ColumnsDefinition(colDef =>
            {
                // Weights add up to 31, with the two identifier columns getting the largest
                // shares.
                colDef.RelativeColumn(6); // ExternalDocumentId
                colDef.RelativeColumn(6); // CreditedBillId
                colDef.RelativeColumn(5); // TotalNoTax
                colDef.RelativeColumn(5); // TaxAmount
                colDef.RelativeColumn(5); // TotalInclTax
                colDef.RelativeColumn(4); // EffectiveDate
            });

            // Header cells are written directly in column order: note id, credited bill, net, tax,
            // gross, date. This must match the six column definitions above.
            table.Header(tableHeader =>
            {
                _ = tableHeader.Cell()
                    .PaddingVertical(3, Unit.Millimetre)
                    .Text(_locales.CreditNote)
                    .FontSize(_tableFontSize)
                    .Bold();

                _ = tableHeader.Cell()
                    .PaddingVertical(3, Unit.Millimetre)
                    .Text(_locales.CreditedBill)
                    .FontSize(_tableFontSize)
                    .Bold();

                _ = tableHeader.Cell()
                    .PaddingVertical(3, Unit.Millimetre)
                    .Text(_locales.PriceExclTax)
                    .FontSize(_tableFontSize)
                    .AlignRight()
                    .Bold();

                _ = tableHeader.Cell()
                    .PaddingVertical(3, Unit.Millimetre)
                    .Text(_locales.Tax + " (" + template.TaxName + ")")
                    .FontSize(_tableFontSize)
                    .AlignRight()
                    .Bold();

                _ = tableHeader.Cell()
                    .PaddingVertical(3, Unit.Millimetre)
                    .Text(_locales.PriceInclTax)
                    .FontSize(_tableFontSize)
                    .AlignRight()
                    .Bold();

                _ = tableHeader.Cell()
                    .PaddingVertical(3, Unit.Millimetre)
                    .Text(_locales.Date)
                    .FontSize(_tableFontSize)
                    .AlignCenter()
                    .Bold();
            });

            // Shading counter local to this table, with odd rows grey as in the other tables.
            int rowIndex = 0;
            // Newest credit notes first.
            foreach (IncomingCreditNote creditNote in incomingCreditNotes.OrderByDescending(note => note.EffectiveDate))
            {
                rowIndex++;

                Color rowBackgroundColor = rowIndex % 2 == 0
                    ? Color.FromRGB(255, 255, 255)
                    : Color.FromRGB(248, 248, 248);

                string CurrencyText(decimal decimalAmount)
                {
                    string decimalAmountString = decimalAmount.ToString(Formats.DecimalFormat);

                    return template.CurrencySymbolAlignment switch
                    {
                        CurrencySymbolAlignment.Pre => template.CurrencyFormat + " " + decimalAmountString,
                        CurrencySymbolAlignment.Post => decimalAmountString + " " + template.CurrencyFormat,
                        _ => throw new ArgumentOutOfRangeException()
                    };
                }

                // Reference to the credited document: its external id when present, otherwise the
                // bill id as text, otherwise an empty cell.
                string creditedReference =
                    creditNote.CreditedExternalDocumentId ?? creditNote.CreditedBillId?.ToString() ?? string.Empty;

                _ = table.Cell()
                    .Background(rowBackgroundColor)
                    .Padding(1, Unit.Millimetre)
                    .Text(creditNote.ExternalDocumentId)
                    .FontSize(_tableFontSize);

                _ = table.Cell()
                    .Background(rowBackgroundColor)
                    .Padding(1, Unit.Millimetre)
                    .Text(creditedReference)
                    .FontSize(_tableFontSize);

                // Net and tax amounts are printed exactly as stored on the credit note.
                _ = table.Cell()
                    .Background(rowBackgroundColor)
                    .Padding(1, Unit.Millimetre)
                    .Text(CurrencyText(creditNote.TotalNoTax))
                    .FontSize(_tableFontSize)
                    .AlignRight();

                _ = table.Cell()
                    .Background(rowBackgroundColor)
                    .Padding(1, Unit.Millimetre)
                    .Text(CurrencyText(creditNote.TaxAmount))
                    .FontSize(_tableFontSize)
                    .AlignRight();

                // Gross is computed here as net plus tax, e.g. 50.00 + 12.50 = 62.50, rather than
                // read from the credit note.
                _ = table.Cell()
                    .Background(rowBackgroundColor)
                    .Padding(1, Unit.Millimetre)
                    .Text(CurrencyText(creditNote.TotalNoTax + creditNote.TaxAmount))
                    .FontSize(_tableFontSize)
                    .AlignRight();

                _ = table.Cell()
                    .Background(rowBackgroundColor)
                    .Padding(1, Unit.Millimetre)
                    .Text($"{dateResolver.Invoke(creditNote.EffectiveDate):d}")
                    .FontSize(_tableFontSize)
                    .AlignCenter();
            }
        });
    }

    /// <summary>
    /// Renders the same document as GeneratePdfAsync, with every parameter forwarded in the same
    /// order, but produces one PNG byte array per page. Any exception during composition or
    /// rendering is logged and replaced by a Result holding the localized UnknownError text.
    /// </summary>
    public async Task<Result<byte[][], string>> GenerateImagesAsync(DateTime start, DateTime end, IReadOnlyList<ItemSaleCountRecord> saleCountRecords,
        IReadOnlyList<BusinessCost> businessCosts,
        ClientLanguage language,
        decimal totalTax,
        decimal totalNoTax,
        decimal totalInclTax,
        decimal costTax,
        decimal costAmount,
        bool includeItems,
        bool includeCosts,
        BillTemplate template,
        Func<DateTime, DateTime> dateResolver,
        decimal unpaidTotalTax = 0m,
        decimal unpaidTotalNoTax = 0m,
        decimal notFinalizedTotalTax = 0m,
        decimal notFinalizedTotalNoTax = 0m,
        IReadOnlyList<IncomingCreditNote>? incomingCreditNotes = null,
        decimal creditsRefundsTax = 0m,
        decimal creditsRefundsNoTax = 0m,
        decimal salesAfterCreditsTax = 0m,
        decimal salesAfterCreditsNoTax = 0m)
    {
        try
        {
            // GenerateImages yields one image per page, and ToArray turns them into the byte[][]
            // carried by the success result.
            return new(
                    (await GenerateDocumentAsync(start, end, saleCountRecords, businessCosts, language, totalTax, totalNoTax, totalInclTax, costTax, costAmount, includeItems, includeCosts, template, dateResolver,
                        unpaidTotalTax, unpaidTotalNoTax, notFinalizedTotalTax, notFinalizedTotalNoTax, incomingCreditNotes, creditsRefundsTax, creditsRefundsNoTax,
                        salesAfterCreditsTax, salesAfterCreditsNoTax))
                    .GenerateImages(new() { ImageFormat = ImageFormat.Png }).ToArray());
        }
        catch (Exception ex)
        {
            // The exception goes to the logger only; the caller receives the localized message and
            // no exception details.
            _logger.LogError(ex);
            return new(_locales.UnknownError);
        }
    }
 
    /// <summary>
    /// Produces the full PDF as a byte array and wraps it in a MemoryStream positioned at the
    /// start, ready for reading. The stream is handed to the caller to consume and dispose.
    /// </summary>
    public async Task<Result<Stream, string>> GeneratePdfAsync(DateTime start, DateTime end, IReadOnlyList<ItemSaleCountRecord> saleCountRecords,
        IReadOnlyList<BusinessCost> businessCosts,
        ClientLanguage language,
        decimal totalTax,
        decimal totalNoTax,
        decimal totalInclTax,
        decimal costTax,
        decimal costAmount,
        bool includeItems,
        bool includeCosts,
        BillTemplate template,
        Func<DateTime, DateTime> dateResolver,
        decimal unpaidTotalTax = 0m,
        decimal unpaidTotalNoTax = 0m,
        decimal notFinalizedTotalTax = 0m,
        decimal notFinalizedTotalNoTax = 0m,
        IReadOnlyList<IncomingCreditNote>? incomingCreditNotes = null,
        decimal creditsRefundsTax = 0m,
        decimal creditsRefundsNoTax = 0m,
        decimal salesAfterCreditsTax = 0m,
        decimal salesAfterCreditsNoTax = 0m)
    {
        // The try block covers both composing and rendering, because the layout lambdas, with
        // their parse calls and throwing switches, run inside GeneratePdf.
        try
        {
            // Generate the PDF
            return new(
                new MemoryStream(
                (await GenerateDocumentAsync(start, end, saleCountRecords, businessCosts, language,
                        totalTax, totalNoTax, totalInclTax, costTax, costAmount,
                        includeItems, includeCosts,
                        template, dateResolver,
                        unpaidTotalTax, unpaidTotalNoTax, notFinalizedTotalTax, notFinalizedTotalNoTax,
                        incomingCreditNotes, creditsRefundsTax, creditsRefundsNoTax,
                        salesAfterCreditsTax, salesAfterCreditsNoTax))
                    .GeneratePdf()));
        }
        catch (Exception ex)
        {
            // Failure returns the localized UnknownError text as the error value, after the
            // exception has been logged.
            _logger.LogError(ex);
            return new(_locales.UnknownError);
        }
    }

    /// <summary>
    /// Calculates the line total for a record.
    /// Excludes tax.
    /// </summary>
    private static decimal CalculateTotalWithoutTax(ItemSaleCountRecord record, decimal unitPrice, decimal? taxRate)
    {
        // Without a tax rate no calculation is attempted and the total is 0, which is why a priced
        // item with no rate shows a zero total.
        if (!taxRate.HasValue)
        {
            return 0m;
        }

        // The line quantity is Sales cast to int, and TaxIncludedInPrice chooses whether the unit
        // price is treated as gross or net; only the untaxed part of the result is returned.
        var (totalNotTaxed, _) = BillLineTaxCalculator.Compute(
            unitPrice, taxRate.Value,
            record.TaxIncludedInPrice ? TaxScheme.TaxIncludedInProduct : TaxScheme.TaxExcludedFromProduct,
            (int)record.Sales);

        return totalNotTaxed;
    }

    /// <summary>
    /// Calculates the line total for a record.
    /// Includes tax.
    /// </summary>
    private static decimal CalculateTotalWithTax(ItemSaleCountRecord record, decimal unitPrice, decimal? taxRate)
    {
        // Same zero result as the excl-tax helper when the rate is missing.
        if (!taxRate.HasValue)
        {
            return 0m;
        }

        // Uses the same calculator call and scheme choice as CalculateTotalWithoutTax, so on each
        // row the incl-tax column equals the excl-tax column plus the tax from that call.
        var (totalNotTaxed, taxAmount) = BillLineTaxCalculator.Compute(
            unitPrice, taxRate.Value,
            record.TaxIncludedInPrice ? TaxScheme.TaxIncludedInProduct : TaxScheme.TaxExcludedFromProduct,
            (int)record.Sales);

        return totalNotTaxed + taxAmount;
    }

    /// <summary>
    /// Net cost: under TaxIncludedInProduct CostAmount is treated as gross and tax is removed
    /// through TaxManager; under TaxExcludedFromProduct it is already net and is returned
    /// unchanged. Any other scheme throws.
    /// </summary>
    private static decimal CalculateCostTotalWithoutTax(BusinessCost record)
    {
        return record.TaxScheme switch
        {
            TaxScheme.TaxIncludedInProduct => TaxManager.GetPriceWithoutTax(record.CostAmount, record.CostTaxPercentage),
            TaxScheme.TaxExcludedFromProduct => record.CostAmount,
            _ => throw new ArgumentOutOfRangeException()
        };
    }

    /// <summary>
    /// Tax part of a cost: taken out of the gross amount for tax-included costs, or added on top of
    /// the net amount for tax-excluded costs. Any other scheme throws.
    /// </summary>
    private static decimal CalculateCostTaxAmount(BusinessCost record)
    {
        return record.TaxScheme switch
        {
            TaxScheme.TaxIncludedInProduct => TaxManager.GetTaxFromTotal(record.CostAmount, record.CostTaxPercentage),
            TaxScheme.TaxExcludedFromProduct => TaxManager.GetAddedTaxToPrice(record.CostAmount, record.CostTaxPercentage),
            _ => throw new ArgumentOutOfRangeException()
        };
    }

    /// <summary>
    /// Gross cost: CostAmount unchanged for tax-included costs, and CostAmount with tax added for
    /// tax-excluded costs. Any other scheme value throws ArgumentOutOfRangeException during
    /// rendering.
    /// </summary>
    private static decimal CalculateCostTotalWithTax(BusinessCost record)
    {
        return record.TaxScheme switch
        {
            TaxScheme.TaxIncludedInProduct => record.CostAmount,
            TaxScheme.TaxExcludedFromProduct => TaxManager.GetPriceWithTax(record.CostAmount, record.CostTaxPercentage),
            _ => throw new ArgumentOutOfRangeException()
        };
    }
}
