/*
 * Builds an A4 estimate PDF with QuestPDF from a customer estimate, its template and the
 * organization's legal information, with labels in the estimate's language. GenerateDocumentAsync
 * first downloads the template logo into _logoBytes, then describes one page whose body is
 * composed by _buildBody. _buildBody chains the header band, a rule, the issuer/client row, and
 * then the paragraphs, the line-item table and the signature and totals panels. Net, tax and gross
 * totals are computed from the line items according to each item's TaxScheme. Errors raised while
 * loading the logo or creating the document are logged and returned as the error side of the
 * Result.
 */
namespace ValnoNorPdfGenerator.Services;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;
using PelvaVo.Extensions;
using PelvaVo.Models;
using PelvaVo.Services;
using PelvaVo.StaticLib;
using PelvaVo.Types;

/// <summary>
/// Generates customer estimate PDF documents.
/// </summary>
public class CtEstimatePdfService
{
    /// <summary>
    /// Used for the rule under the header band and for the bottom border of table header cells.
    /// </summary>
    private static readonly Color AccentRuleColor = Colors.Grey.Darken3;

    /// <summary>
    /// Fill behind the product table's header cells.
    /// </summary>
    private static readonly Color TableHeaderBackground = Colors.Grey.Lighten3;

    /// <summary>
    /// Colour of the small "Company" and "Customer" labels above the party panes.
    /// </summary>
    private static readonly Color MutedLabelColor = Colors.Grey.Darken2;

    /// <summary>
    /// Used for the lines between table rows and for the borders around the signature and totals
    /// panels.
    /// </summary>
    private static readonly Color RowSeparatorColor = Colors.Grey.Lighten2;

    /// <summary>
    /// The estimate being generated.
    /// </summary>
    private readonly CustomerEstimate _estimate;

    /// <summary>
    /// The template used to generate the estimate.
    /// </summary>
    private readonly CustomerEstimateTemplate _template;

    /// <summary>
    /// The organization legal info.
    /// </summary>
    private readonly MetaOrgLegalInformation _legalInformation;

    /// <summary>
    /// The language of the estimate.
    /// </summary>
    private readonly ClientLanguage _language;

    /// <summary>
    /// The locale service.
    /// </summary>
    private readonly LocaleService _locales;

    /// <summary>
    /// The logger.
    /// </summary>
    private readonly ICtLogger _logger;

    /// <summary>
    /// The logo of the organization, in bytes.
    /// </summary>
    private byte[]? _logoBytes;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="template">The template used to generate the estimate.</param>
    /// <param name="estimate">The estimate being generated.</param>
    /// <param name="legalInformation">The organization legal info.</param>
    /// <param name="language">The language of the estimate.</param>
    /// <param name="logger">The logger.</param>
    public CtEstimatePdfService(CustomerEstimateTemplate template, CustomerEstimate estimate, MetaOrgLegalInformation legalInformation, ClientLanguage language, ICtLogger logger)
    {
        // These are static QuestPDF settings shared by the whole process, so each new instance
        // sets them again for every document.
        QuestPDF.Settings.License = LicenseType.Community;
        QuestPDF.Settings.EnableDebugging = true;

        _estimate = estimate;
        _template = template;
        _legalInformation = legalInformation;
        _language = language;
        _logger = logger;
        // Every label read through _locales.Repo comes from this instance, so it follows the
        // estimate's language.
        _locales = new LocaleService { CurrentLanguage = language };
    }

    /// <summary>Label for the tax percentage in totals; falls back to a locale when <paramref name="taxName"/> is blank.</summary>
    public static string ResolveTaxLabel(string? taxName, string localeTaxFallback)
    {
        // A value made only of whitespace counts as blank: "  VAT " becomes "VAT", while "   "
        // returns the fallback.
        if (!string.IsNullOrWhiteSpace(taxName))
        {
            return taxName.Trim();
        }

        // The fallback is returned unchanged and is not trimmed.
        return localeTaxFallback;
    }

    /// <summary>Document title; falls back to the localized "Estimate" when <paramref name="header"/> is blank.</summary>
    public static string ResolveHeader(string? header, string localeEstimateFallback)
    {
        if (!string.IsNullOrWhiteSpace(header))
        {
            return header.Trim();
        }

        return localeEstimateFallback;
    }

    /// <summary>Formats a <see cref="CustomerAddress"/> into address lines.</summary>
    public static IReadOnlyList<string> FormatAddressLines(CustomerAddress? address)
    {
        // A null address gives an empty list, so AddRange in the callers adds nothing.
        if (address is null)
        {
            return Array.Empty<string>();
        }

        // The capacity matches the four lines this method can add at most.
        var lines = new List<string>(4);

        // Lines come in this order: road, complement, postal/city line, country. Blank parts are
        // skipped, so an address with only a road name and a country gives two lines.
        if (!string.IsNullOrWhiteSpace(address.RoadName))
        {
            lines.Add(address.RoadName.Trim());
        }

        if (!string.IsNullOrWhiteSpace(address.Complement))
        {
            lines.Add(address.Complement.Trim());
        }

        // The line from GetPostalCityLine is only checked for blankness and is not trimmed here.
        var postalCity = address.GetPostalCityLine();
        if (!string.IsNullOrWhiteSpace(postalCity))
        {
            lines.Add(postalCity);
        }

        if (!string.IsNullOrWhiteSpace(address.Country))
        {
            lines.Add(address.Country.Trim());
        }

        return lines;
    }

    /// <summary>Render the estimate and return the QuestPDF document.</summary>
    public async Task<Result<Document, string>> GenerateDocumentAsync()
    {
        // The catch also covers a failed logo download, which turns into an error result instead
        // of an exception.
        try
        {
            // Load the logo if it is there
            if (_template.LogoUrl is not null)
            {
                // Kept in a field because _buildHeaderBand reads it when the header is composed,
                // so the logo has to be loaded before then.
                _logoBytes = await WebStreamManager.LoadBytesFromWeb(_template.LogoUrl);
            }

            var document = Document.Create(document =>
            {
                document.Page(page =>
                {
                    // A4 with a 25-point margin on every side.
                    page.Size(PageSizes.A4);
                    page.Margin(25);

                    page.Content()
                        .Column(_buildBody);

                    page.Footer()
                        .Row(footer =>
                        {
                            // The template footer text is placed centred in the page footer.
                            footer.RelativeItem().Text(_template.Footer).AlignCenter();
                        });
                });
            });

            // Target-typed construction: a Document becomes the success result, and the string in
            // the catch becomes the error result.
            return new(document);
        }
        catch (Exception exception)
        {
            _logger.LogError(exception, _locales.Repo.CouldNotGeneratePdf);
            return new(exception.Message);
        }
    }

    /// <summary>
    /// Vertical layout: header, business parties, narrative, product table, and financial summary.
    /// </summary>
    private void _buildBody(ColumnDescriptor column)
    {
        // The order of the items sets the vertical order on the page.
        column.Item().Element(_buildHeaderBand);

        // A 1-point rule with 8 points above and 14 below separates the title band from the
        // parties.
        column.Item()
            .PaddingTop(8)
            .PaddingBottom(14)
            .LineHorizontal(1)
            .LineColor(AccentRuleColor);

        column.Item().Element(_buildPartyRow);

        // Starts 16 points below the party row.
        column.Item().PaddingTop(16).Column(_buildContent);
    }

    /// <summary>Title/company header bar with optional logo.</summary>
    private void _buildHeaderBand(IContainer container)
    {
        container.Row(row =>
        {
            // The title takes all the width the logo slot leaves. The slot is a fixed 38 mm with
            // the image capped at 32 mm wide and aligned right, and it exists only when logo bytes
            // were loaded.
            row.RelativeItem().AlignMiddle().AlignLeft().Text(ResolveHeader(_template.Header, _locales.Repo.Estimate)).FontSize(20).SemiBold();
            if (_logoBytes is not null)
            {
                row.ConstantItem(38, Unit.Millimetre).AlignRight().AlignMiddle().Width(32, Unit.Millimetre).Image(_logoBytes);
            }
        });
    }

    /// <summary>Parties row: issuer on the left, client on the right.</summary>
    private void _buildPartyRow(IContainer container)
    {
        container.Row(row =>
        {
            // Two equal halves; 12 points of padding on each inner side leave a 24-point gutter
            // between issuer and client.
            row.RelativeItem().PaddingRight(12).Column(col =>
            {
                _buildMutedSectionLabel(col, _locales.Repo.Company);
                _appendStackedLines(col, _buildCompanyLines());
            });

            row.RelativeItem().PaddingLeft(12).Column(col =>
            {
                _buildMutedSectionLabel(col, _locales.Repo.Customer);
                _appendStackedLines(col, _buildCustomerLines());
            });
        });
    }

    /// <summary>Muted label for split sections (issuer / client).</summary>
    private void _buildMutedSectionLabel(ColumnDescriptor column, string label)
    {
        column.Item()
            .PaddingBottom(4)
            .Text(label)
            .FontSize(10)
            .SemiBold()
            .FontColor(MutedLabelColor);
    }

    /// <summary>Body lines for issuer / client panes; first line slightly stronger.</summary>
    private static void _appendStackedLines(ColumnDescriptor column, IReadOnlyList<string> lines)
    {
        // The first line is bold and larger. It is the name only when a name exists, otherwise
        // whatever line comes first, such as the registration number.
        const float secondaryFontSize = 10;
        const float firstFontSize = 11;

        // An empty list adds no items, so the pane shows only its label.
        for (var i = 0; i < lines.Count; i++)
        {
            var lineText = lines[i];
            var container = column.Item();
            if (i == 0)
            {
                container.Text(lineText).FontSize(firstFontSize).SemiBold();
            }
            else
            {
                container.PaddingTop(1).Text(lineText).FontSize(secondaryFontSize);
            }
        }
    }

    /// <summary>
    /// Issuer lines: organization name, registration number, then the lines of the first address
    /// only. Blank values are skipped.
    /// </summary>
    private IReadOnlyList<string> _buildCompanyLines()
    {
        var lines = new List<string>();

        if (!string.IsNullOrWhiteSpace(_legalInformation.OrgName))
        {
            lines.Add(_legalInformation.OrgName.Trim());
        }

        if (!string.IsNullOrWhiteSpace(_legalInformation.RegistrationNumber))
        {
            lines.Add(_legalInformation.RegistrationNumber.Trim());
        }

        var primaryAddress = _legalInformation.Addresses.FirstOrDefault();
        lines.AddRange(FormatAddressLines(primaryAddress));

        return lines;
    }

    private IReadOnlyList<string> _buildCustomerLines()
    {
        // With no customer the right pane shows only the "Customer" label.
        var customer = _estimate.Customer;
        if (customer is null)
        {
            return Array.Empty<string>();
        }

        var lines = new List<string>();

        // Missing name parts interpolate as empty, and Trim removes the leftover space, so when
        // only LastName is set the line is just the last name.
        var person = $"{customer.FirstName} {customer.LastName}".Trim();
        if (!string.IsNullOrWhiteSpace(person))
        {
            lines.Add(person);
        }

        if (!string.IsNullOrWhiteSpace(customer.CompanyName))
        {
            lines.Add(customer.CompanyName.Trim());
        }

        if (!string.IsNullOrWhiteSpace(customer.Email))
        {
            lines.Add(customer.Email.Trim());
        }

        if (!string.IsNullOrWhiteSpace(customer.PhoneNumber))
        {
            lines.Add(customer.PhoneNumber.Trim());
        }

        // The null-conditional passes null on when Addresses is null, and FormatAddressLines then
        // returns no lines.
        var primaryAddress = customer.Addresses?.FirstOrDefault();
        lines.AddRange(FormatAddressLines(primaryAddress));

        return lines;
    }

    /// <summary>Authored narrative then items table then signature fields and totals (estimate-style hierarchy).</summary>
    private void _buildContent(ColumnDescriptor column)
    {
        // The call order is the order on the page: narrative, items, then signature and totals.
        _buildParagraphs(column);
        _buildProducts(column);
        _buildSummary(column);
    }

    private void _buildParagraphs(ColumnDescriptor column)
    {
        // Each paragraph renders its header and then its text. The text stops 30 mm short of the
        // right edge.
        foreach (var paragraph in _template.Paragraphs)
        {
            column.Item().PaddingBottom(6).Text(paragraph.Header).FontSize(13).SemiBold();
            column.Item().PaddingBottom(14).PaddingRight(30, Unit.Millimetre).Text(paragraph.Text).FontSize(10);
        }
    }

    /// <summary>Line items table with header band and horizontal rules.</summary>
    private void _buildProducts(ColumnDescriptor column)
    {
        // Relative widths 52:16:16:16 give the product name 52% of the table width and each
        // numeric column 16%.
        column.Item().Table(table =>
        {
            // Define columns.
            table.ColumnsDefinition(colDef =>
            {
                colDef.RelativeColumn(52); // Product name
                colDef.RelativeColumn(16); // Unit price
                colDef.RelativeColumn(16); // Tax rate
                colDef.RelativeColumn(16); // Units
            });

            // Create header.
            table.Header(tableHeader =>
            {
                _headerCell(tableHeader, _locales.Repo.Product, CellAlign.Left);
                _headerCell(tableHeader, _locales.Repo.Price, CellAlign.Right);
                _headerCell(tableHeader, _locales.Repo.BtVatPercentage, CellAlign.Right);
                _headerCell(tableHeader, _locales.Repo.Units, CellAlign.Right);
            });

            // Create one row for each product.
            foreach (var lineItem in _estimate.LineItems)
            {
                _bodyCell(table, lineItem.ProductName, CellAlign.Left);
                // Shows ProductUnitPrice as stored, whatever the item's TaxScheme, formatted with
                // the template's alignment and currency format.
                _bodyCell(table, _template.Alignment.GetFormattedAlignment(_template.CurrencyFormat, lineItem.ProductUnitPrice), CellAlign.Right);
                // The rate is printed as is with " %" appended, so 25 shows as "25 %".
                _bodyCell(table, $"{lineItem.TaxRate} %", CellAlign.Right);
                _bodyCell(table, lineItem.Count.ToString(), CellAlign.Right);
            }
        });
    }

    private static void _headerCell(TableCellDescriptor tableHeader, string text, CellAlign align)
    {
        var cell = tableHeader.Cell()
            .Background(TableHeaderBackground)
            .BorderBottom(0.75f)
            .BorderColor(AccentRuleColor)
            .PaddingVertical(7)
            .PaddingHorizontal(6);

        // Anything other than Right is left-aligned.
        var alignedCell = align == CellAlign.Right ? cell.AlignRight() : cell.AlignLeft();
        alignedCell.Text(text).FontSize(9).SemiBold();
    }

    private static void _bodyCell(TableDescriptor table, string text, CellAlign align)
    {
        var cell = table.Cell()
            .BorderBottom(0.5f)
            .BorderColor(RowSeparatorColor)
            .PaddingVertical(7)
            .PaddingHorizontal(6);

        var alignedCell = align == CellAlign.Right ? cell.AlignRight() : cell.AlignLeft();
        alignedCell.Text(text).FontSize(10);
    }

    /// <summary>Payment date/signature fields and subtotal, tax, and total.</summary>
    private void _buildSummary(ColumnDescriptor column)
    {
        // 16 points on each inner side puts 32 points between the signature and totals panels.
        const float summaryColumnPadding = 16;

        column.Item().PaddingTop(18).Row(row =>
        {
            row.RelativeItem()
                .PaddingRight(summaryColumnPadding)
                .Border(0.75f)
                .BorderColor(RowSeparatorColor)
                .Padding(14)
                .Element(_buildSignaturePanel);

            row.RelativeItem()
                .PaddingLeft(summaryColumnPadding)
                .Border(0.75f)
                .BorderColor(RowSeparatorColor)
                .Padding(14)
                .Element(_buildTotalSummaryPanel);
        });
    }

    private void _buildSignaturePanel(IContainer container)
    {
        container.Column(col =>
        {
            col.Item().Row(r =>
            {
                r.RelativeItem().Text(_locales.Repo.Date + ":").FontSize(10).SemiBold();
                // Leaves an empty 80-point slot at the right of the row.
                r.ConstantItem(80);
            });

            // The 28-point gap leaves room to write the date by hand before the signature line.
            col.Item().PaddingTop(28).Row(r =>
            {
                r.RelativeItem().Text(_locales.Repo.Signature + ":").FontSize(10).SemiBold();
                r.ConstantItem(80);
            });
        });
    }

    private void _buildTotalSummaryPanel(IContainer container)
    {
        // Net total: prices that include tax are reduced to net by TaxManager, and tax-excluded
        // prices are already net. Each per-unit value is multiplied by Count, so a net of 80 with
        // Count 3 adds 240. Any other TaxScheme value throws ArgumentOutOfRangeException.
        decimal totalExcl = _estimate.LineItems.Sum(x =>
        {
            return x.TaxScheme switch
            {
                TaxScheme.TaxIncludedInProduct => TaxManager.GetPriceWithoutTax(x.ProductUnitPrice, x.TaxRate),
                TaxScheme.TaxExcludedFromProduct => x.ProductUnitPrice,
                _ => throw new ArgumentOutOfRangeException()
            } * x.Count;
        });
        // Tax per unit is taken out of a tax-included price or added on top of a tax-excluded
        // price, then multiplied by Count as above.
        decimal totalTax = _estimate.LineItems.Sum(x =>
        {
            return x.TaxScheme switch
            {
                TaxScheme.TaxIncludedInProduct => TaxManager.GetTaxFromTotal(x.ProductUnitPrice, x.TaxRate),
                TaxScheme.TaxExcludedFromProduct => TaxManager.GetAddedTaxToPrice(x.ProductUnitPrice, x.TaxRate),
                _ => throw new ArgumentOutOfRangeException()
            } * x.Count;
        });
        // Gross is the sum of net and tax rather than a separate sum of gross prices, so before
        // formatting it equals the two rows shown above it.
        decimal totalIncl = totalExcl + totalTax;

        // Tax row label: `_template.TaxName` when set; otherwise generic "Tax" locale.
        var taxLabel = ResolveTaxLabel(_template.TaxName, _locales.Repo.Tax);

        container.Column(col =>
        {
            _totalsRow(col, _locales.Repo.ExclTax + ":", _template.Alignment.GetFormattedAlignment(_template.CurrencyFormat, totalExcl), false);
            _totalsRow(col, taxLabel + ":", _template.Alignment.GetFormattedAlignment(_template.CurrencyFormat, totalTax), false);
            // An empty item used only as a 6-point spacer before the emphasized total.
            col.Item().PaddingTop(6);
            _totalsRow(col, _locales.Repo.Total + ":", _template.Alignment.GetFormattedAlignment(_template.CurrencyFormat, totalIncl), true);
        });
    }

    /// <summary>
    /// The label and the amount each take half the panel width. Only the Total row passes emphasize
    /// as true.
    /// </summary>
    private static void _totalsRow(ColumnDescriptor column, string label, string amount, bool emphasize)
    {
        column.Item().Row(row =>
        {
            var labelCell = row.RelativeItem().AlignLeft();
            var valueCell = row.RelativeItem().AlignRight();

            if (emphasize)
            {
                labelCell.Text(label).FontSize(11).SemiBold();
                valueCell.Text(amount).FontSize(11).SemiBold();
            }
            else
            {
                labelCell.Text(label).FontSize(10);
                valueCell.Text(amount).FontSize(10);
            }
        });
    }

    /// <summary>Alignment for cells.</summary>
    private enum CellAlign
    {
        /// <summary>Left-aligned cell content.</summary>
        Left,

        /// <summary>Right-aligned cell content.</summary>
        Right
    }
}
