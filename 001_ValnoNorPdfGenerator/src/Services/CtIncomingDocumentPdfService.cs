/*
 * Renders an incoming invoice or credit-note model into an A4 PDF with QuestPDF and returns the
 * bytes. Generate calls CreateDocument, which sets the page defaults and hands the content and
 * footer areas to the composer methods. The body is one column: title, references and issue date,
 * the two party blocks, the line table, an optional VAT summary, the totals box and optional
 * payment details. Small helpers turn amounts, rates and dates into French-culture strings and
 * drop blank reference and party values. The static culture and colours are shared by every
 * composer, and the static constructor sets QuestPDF's process-wide settings before the type is
 * first used.
 */
namespace ValnoNorPdfGenerator.Services;

using System.Globalization;
using ValnoNorPdfGenerator.Models;
using PelvaVo.Types;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

/// <summary>
/// Renders invoice and credit-note PDFs from an <see cref="IncomingDocumentPdfModel"/>.
/// </summary>
public sealed class CtIncomingDocumentPdfService
{
    /// <summary>
    /// Used only by Generate, to log a debug event on success or an error event on failure.
    /// </summary>
    private readonly ICtLogger _logger;
    /// <summary>
    /// Every amount, rate and date is formatted with this culture, so the decimal separator is a
    /// comma and thousands are grouped by a space-like separator.
    /// </summary>
    private static readonly CultureInfo French = CultureInfo.GetCultureInfo("fr-FR");
    /// <summary>
    /// Colour of the horizontal rule under the header. HeaderBackground shades table header cells,
    /// and MutedColor greys the self-billing subtitle, the party titles and the footer notes.
    /// </summary>
    private static readonly Color RuleColor = Colors.Grey.Darken3;
    private static readonly Color HeaderBackground = Colors.Grey.Lighten3;
    private static readonly Color MutedColor = Colors.Grey.Darken2;

    /// <summary>
    /// Initializes a new instance of the <see cref="CtIncomingDocumentPdfService"/> class.
    /// </summary>
    /// <param name="logger">Logger abstraction following PelvaVo logging patterns.</param>
    public CtIncomingDocumentPdfService(ICtLogger logger) => _logger = logger;

    /// <summary>
    /// Runs once, before the type is first used. The settings it writes are global to QuestPDF, so
    /// they affect every document generated in the process.
    /// </summary>
    static CtIncomingDocumentPdfService()
    {
        // An exception thrown while assigning these settings is swallowed, so type initialization
        // still completes.
        try
        {
            QuestPDF.Settings.License = LicenseType.Community;
            QuestPDF.Settings.EnableDebugging = true;
        }
        catch
        {
        }
    }

    /// <summary>
    /// Generates a PDF byte array from a view model snapshot.
    /// </summary>
    /// <param name="model">Document snapshot with parties, lines, and totals.</param>
    /// <returns><see cref="Result{T,E}"/> containing PDF bytes or an error message.</returns>
    public Result<byte[], string> Generate(IncomingDocumentPdfModel model)
    {
        // Any exception from building or rendering the document is caught below and returned as an
        // error result instead of propagating.
        try
        {
            var document = CreateDocument(model);
            // Layout and rendering happen here. Problems in the model data surface during this
            // call, inside the try block.
            var bytes = document.GeneratePdf();
            // The data values are passed as delegates, so they are computed only when the logger
            // invokes them. The byte length is read from the bytes produced above.
            _logger.LogDebugLazy(
                "Generated incoming document PDF",
                eventName: "incoming_document_pdf.generated",
                dataLazy: () => new Dictionary<string, Func<object>>
                {
                    ["isCreditNote"] = () => model.IsCreditNote,
                    ["isSelfBilled"] = () => model.IsSelfBilled,
                    ["lineCount"] = () => model.Lines.Count,
                    ["byteLength"] = () => bytes.Length,
                });
            // The success result carries the PDF bytes. Callers tell success from failure by which
            // constructor built the result.
            return new Result<byte[], string>(bytes);
        }
        catch (Exception ex)
        {
            _logger.LogError(
                ex,
                "Failed to generate incoming document PDF",
                new Dictionary<string, object?>
                {
                    ["isCreditNote"] = model.IsCreditNote,
                    ["isSelfBilled"] = model.IsSelfBilled,
                    ["lineCount"] = model.Lines.Count,
                },
                eventName: "incoming_document_pdf.failed");
            // Only the exception message reaches the caller. The full exception and the model
            // flags go to the error log.
            return new Result<byte[], string>(ex.Message);
        }
    }

    /// <summary>
    /// Builds the QuestPDF document definition for testing and generation.
    /// </summary>
    internal static Document CreateDocument(IncomingDocumentPdfModel model)
    {
        // A single page template is declared. QuestPDF flows the content across as many A4 pages
        // as needed.
        return Document.Create(container =>
        {
            container.Page(page =>
            {
                page.Size(PageSizes.A4);
                page.Margin(12, Unit.Millimetre);
                // Sets Lato at 10 pt as the base style. Individual text elements below override
                // the size or weight where needed.
                page.DefaultTextStyle(text => text.FontFamily("Lato").FontSize(10));

                page.Content().Element(content => ComposeBody(content, model));
                // The footer element is rendered on every page, so the notes repeat on each page.
                page.Footer().Element(footer => ComposeFooter(footer, model));
            });
        });
    }

    private static void ComposeBody(IContainer container, IncomingDocumentPdfModel model)
    {
        container.Column(column =>
        {
            // Puts 3 mm of vertical space between consecutive items of the body column.
            column.Spacing(3, Unit.Millimetre);

            column.Item()
                .Text(model.IsCreditNote ? "AVOIR" : "FACTURE")
                .FontSize(22)
                .SemiBold();

            // The self-billing subtitle appears only when the flag is set. Otherwise the title is
            // followed directly by the reference row.
            if (model.IsSelfBilled)
            {
                column
                    .Item()
                    .Text("Autofacturation")
                    .FontSize(12)
                    .FontColor(MutedColor)
                    .SemiBold();
            }

            // Two equal halves: the document number and its references on the left, the
            // right-aligned issue date on the right.
            column.Item().Row(row =>
            {
                row.RelativeItem().Column(col =>
                {
                    col.Item().Text(text =>
                    {
                        text.Span("N° document : ").SemiBold();
                        text.Span(model.DocumentNumber);
                    });

                    // Blank ids are filtered out by the helper, so an empty or all-blank list adds
                    // no lines.
                    foreach (var refLine in FormatPreviousReferenceLines(model.PreviousReferenceDocumentIds))
                    {
                        col.Item().Text(refLine);
                    }
                });

                row.RelativeItem()
                    .AlignRight()
                    .Text(
                        text =>
                        {
                            text.Span("Date d'émission : ").SemiBold();
                            text.Span(FormatDate(model.IssueDate));
                        }
                    );
            });

            column.Item().LineHorizontal(0.25f, Unit.Millimetre).LineColor(RuleColor);

            column.Item().Row(row =>
            {
                // Each party block takes half the width. The 6 mm inner padding on each side
                // leaves a 12 mm gap between seller and buyer.
                row.RelativeItem().PaddingRight(6, Unit.Millimetre).Element(block => ComposeParty(block, "Vendeur", model.Seller));
                row.RelativeItem().PaddingLeft(6, Unit.Millimetre).Element(block => ComposeParty(block, "Acheteur", model.Buyer));
            });

            // The list of credited invoices is printed only when at least one number is present.
            if (model.CreditedDocumentNumbers.Count > 0)
            {
                column.Item().Text(FormatCreditedDocumentsLine(model.CreditedDocumentNumbers)).Italic();
            }

            column.Item().Element(table => ComposeLineTable(table, model));

            // The heading and the table are shown together, and only when there is at least one
            // summary row.
            if (model.TaxSummaries.Count > 0)
            {
                column.Item().PaddingTop(2, Unit.Millimetre).Text("Récapitulatif TVA").SemiBold().FontSize(11);
                column.Item().Element(table => ComposeTaxSummaryTable(table, model));
            }

            column.Item().AlignRight().Element(box => ComposeTotals(box, model));

            // The payment block is emitted when either value exists. Inside it, each line is added
            // independently, so one may appear without the other.
            if (model.PaymentDate.HasValue || !string.IsNullOrWhiteSpace(model.PaymentReference))
            {
                column.Item().Column(payment =>
                {
                    if (model.PaymentDate.HasValue)
                    {
                        payment.Item().Text(text =>
                        {
                            text.Span("Date de paiement : ").SemiBold();
                            text.Span(FormatDate(model.PaymentDate));
                        });
                    }

                    if (!string.IsNullOrWhiteSpace(model.PaymentReference))
                    {
                        payment.Item().Text(text =>
                        {
                            text.Span("Référence de paiement : ").SemiBold();
                            text.Span(model.PaymentReference);
                        });
                    }
                });
            }
        });
    }

    private static void ComposeParty(IContainer container, string title, IncomingDocumentPdfParty party)
    {
        container.Column(column =>
        {
            column.Item().PaddingBottom(2, Unit.Point).Text(title).FontSize(10).FontColor(MutedColor).SemiBold();

            var bodyLines = FormatPartyBodyLines(party);
            // The first line is emphasised only when it is the name. When Name is blank, the first
            // line is a detail, an identifier or the placeholder, and it stays regular.
            var hasName = !string.IsNullOrWhiteSpace(party.Name) && !PartyIsEmpty(party);
            for (var i = 0; i < bodyLines.Count; i++)
            {
                if (i == 0 && hasName)
                {
                    column.Item().Text(bodyLines[i]).SemiBold().FontSize(11);
                }
                else
                {
                    column.Item().Text(bodyLines[i]);
                }
            }
        });
    }

    /// <summary>
    /// Skips null or whitespace ids. For example, ["A1", " ", "B2"] yields "Réf. : A1" and "Réf. :
    /// B2".
    /// </summary>
    internal static IReadOnlyList<string> FormatPreviousReferenceLines(IReadOnlyList<string> ids)
    {
        var lines = new List<string>();
        foreach (var id in ids)
        {
            if (!string.IsNullOrWhiteSpace(id))
            {
                lines.Add("Réf. : " + id);
            }
        }

        return lines;
    }

    /// <summary>
    /// Numbers are joined as given, without filtering. For example, ["F1", "F2"] gives "Avoir sur
    /// facture(s) : F1, F2".
    /// </summary>
    internal static string FormatCreditedDocumentsLine(IReadOnlyList<string> numbers) =>
        "Avoir sur facture(s) : " + string.Join(", ", numbers);

    /// <summary>
    /// Lines come out in a fixed order: name, non-blank details, legal id, Peppol participant,
    /// country. An empty party yields the single placeholder line, so the result always has at
    /// least one line.
    /// </summary>
    internal static IReadOnlyList<string> FormatPartyBodyLines(IncomingDocumentPdfParty party)
    {
        if (PartyIsEmpty(party))
        {
            return ["Aucune information fournie"];
        }

        var lines = new List<string>();
        if (!string.IsNullOrWhiteSpace(party.Name))
        {
            lines.Add(party.Name);
        }

        foreach (var detail in party.DetailLines)
        {
            if (!string.IsNullOrWhiteSpace(detail))
            {
                lines.Add(detail);
            }
        }

        if (!string.IsNullOrWhiteSpace(party.LegalId))
        {
            lines.Add("Identifiant : " + party.LegalId);
        }

        if (!string.IsNullOrWhiteSpace(party.ParticipantValue))
        {
            lines.Add("Identifiant Peppol : " + party.ParticipantValue);
        }

        if (!string.IsNullOrWhiteSpace(party.CountryCode))
        {
            lines.Add("Pays : " + party.CountryCode);
        }

        return lines;
    }

    /// <summary>
    /// A party counts as empty only when every scalar field and every detail line is null or
    /// whitespace. The method returns false at the first non-blank value.
    /// </summary>
    private static bool PartyIsEmpty(IncomingDocumentPdfParty party)
    {
        if (!string.IsNullOrWhiteSpace(party.Name)
            || !string.IsNullOrWhiteSpace(party.LegalId)
            || !string.IsNullOrWhiteSpace(party.ParticipantValue)
            || !string.IsNullOrWhiteSpace(party.CountryCode))
        {
            return false;
        }

        foreach (var detail in party.DetailLines)
        {
            if (!string.IsNullOrWhiteSpace(detail))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// The relative widths 3 : 1 : 1.2 : 0.8 sum to 6, so the designation column takes half the
    /// table width.
    /// </summary>
    private static void ComposeLineTable(IContainer container, IncomingDocumentPdfModel model)
    {
        container.Table(table =>
        {
            table.ColumnsDefinition(columns =>
            {
                columns.RelativeColumn(3);
                columns.RelativeColumn(1);
                columns.RelativeColumn(1.2f);
                columns.RelativeColumn(0.8f);
            });

            // QuestPDF repeats a table header on each page the table spans.
            table.Header(header =>
            {
                header.Cell().Element(HeaderCell).Text("Désignation");
                header.Cell().Element(HeaderCell).Text("Code");
                header.Cell().Element(HeaderCell).AlignRight().Text("Montant");
                header.Cell().Element(HeaderCell).AlignRight().Text("TVA %");
            });

            // Each line emits exactly four cells in column order. Cells fill the table left to
            // right, so a missing cell would shift every later row.
            foreach (var line in model.Lines)
            {
                table.Cell().Element(BodyCell).Text(line.Label);
                // A null code still produces an empty cell, which keeps the row aligned.
                table.Cell().Element(BodyCell).Text(line.Code ?? string.Empty);
                table.Cell().Element(BodyCell).AlignRight().Text(FormatAmount(line.Amount, model.Currency));
                table.Cell().Element(BodyCell).AlignRight().Text(FormatPercent(line.TaxPercent));
            }
        });
    }

    /// <summary>
    /// Five columns with weights summing to 6.2. The exemption reason gets the widest share.
    /// </summary>
    private static void ComposeTaxSummaryTable(IContainer container, IncomingDocumentPdfModel model)
    {
        container.Table(table =>
        {
            table.ColumnsDefinition(columns =>
            {
                columns.RelativeColumn(1);
                columns.RelativeColumn(0.8f);
                columns.RelativeColumn(1.2f);
                columns.RelativeColumn(1.2f);
                columns.RelativeColumn(2);
            });

            table.Header(header =>
            {
                header.Cell().Element(HeaderCell).Text("Catégorie");
                header.Cell().Element(HeaderCell).AlignRight().Text("Taux");
                header.Cell().Element(HeaderCell).AlignRight().Text("Base HT");
                header.Cell().Element(HeaderCell).AlignRight().Text("TVA");
                header.Cell().Element(HeaderCell).Text("Motif d'exonération");
            });

            // Each summary fills one row of five cells. Null category or reason values become
            // empty cells for the same alignment reason as the line table.
            foreach (var summary in model.TaxSummaries)
            {
                table.Cell().Element(BodyCell).Text(summary.CategoryCode ?? string.Empty);
                table.Cell().Element(BodyCell).AlignRight().Text(FormatPercent(summary.Percent));
                table.Cell().Element(BodyCell).AlignRight()
                    .Text(FormatAmount(summary.TaxableAmount, model.Currency));
                table.Cell().Element(BodyCell).AlignRight()
                    .Text(FormatAmount(summary.TaxAmount, model.Currency));
                table.Cell().Element(BodyCell).Text(summary.ExemptionReason ?? string.Empty);
            }
        });
    }

    /// <summary>
    /// A fixed 80 mm bordered box. The caller aligns it to the right edge of the body.
    /// </summary>
    private static void ComposeTotals(IContainer container, IncomingDocumentPdfModel model)
    {
        container
            .Width(80, Unit.Millimetre)
            .Border(0.25f, Unit.Millimetre)
            .Padding(4, Unit.Millimetre)
            .Column(column =>
            {
                // The totals are printed exactly as they appear in the model. None of them is
                // computed or checked against the lines here.
                AddTotalRow(column, "Total HT", FormatAmount(model.TaxExclusive, model.Currency), false);
                AddTotalRow(column, "TVA", FormatAmount(model.Tax, model.Currency), false);
                AddTotalRow(column, "Total TTC", FormatAmount(model.TaxInclusive, model.Currency), false);
                AddTotalRow(column, "Acompte", FormatAmount(model.Prepaid, model.Currency), false);
                AddTotalRow(column, "Net à payer", FormatAmount(model.Payable, model.Currency), true);
            });
    }

    /// <summary>
    /// Label and value each take half the row, both right-aligned. When bold is true, the label is
    /// semibold and the value bold.
    /// </summary>
    private static void AddTotalRow(ColumnDescriptor column, string label, string value, bool bold)
    {
        column.Item().Row(row =>
        {
            var labelText = row.RelativeItem().AlignRight().Text(label);
            if (bold)
            {
                labelText.SemiBold();
            }

            var valueText = row.RelativeItem().AlignRight().Text(value);
            if (bold)
            {
                valueText.Bold();
            }
        });
    }

    private static void ComposeFooter(IContainer container, IncomingDocumentPdfModel model)
    {
        // With no notes, the footer still receives an empty text element rather than being left
        // without content.
        if (model.Notes.Count == 0)
        {
            container.Text(string.Empty);
            return;
        }

        container.Column(column =>
        {
            foreach (var note in model.Notes)
            {
                column.Item().Text(note).FontSize(8).FontColor(MutedColor);
            }
        });
    }

    /// <summary>
    /// Shades the cell, pads it by 3 pt and sets a semibold 9 pt default style for the text placed
    /// inside.
    /// </summary>
    private static IContainer HeaderCell(IContainer cell)
    {
        return cell.Background(HeaderBackground).Padding(3, Unit.Point).DefaultTextStyle(x => x.SemiBold().FontSize(9));
    }

    /// <summary>
    /// Body cells get 2 pt vertical and 3 pt horizontal padding and no background.
    /// </summary>
    private static IContainer BodyCell(IContainer cell)
    {
        return cell.PaddingVertical(2, Unit.Point).PaddingHorizontal(3, Unit.Point);
    }

    /// <summary>
    /// Two decimals in French format. For example, 1234.5 with "EUR" becomes "1 234,50 EUR", and a
    /// blank currency leaves just the number. A negative amount keeps its sign.
    /// </summary>
    private static string FormatAmount(decimal amount, string currency)
    {
        var formatted = amount.ToString("N2", French);
        return string.IsNullOrWhiteSpace(currency) ? formatted : $"{formatted} {currency}";
    }

    /// <summary>
    /// A null rate yields an empty cell. For example, 20 becomes "20,00 %".
    /// </summary>
    private static string FormatPercent(decimal? percent)
    {
        return percent.HasValue ? $"{percent.Value.ToString("N2", French)} %" : string.Empty;
    }

    /// <summary>
    /// A null date yields an empty string. Otherwise the date is printed as two-digit day,
    /// two-digit month and four-digit year, separated by slashes.
    /// </summary>
    private static string FormatDate(DateTime? date)
    {
        return date.HasValue ? date.Value.ToString("dd/MM/yyyy", French) : string.Empty;
    }
}
