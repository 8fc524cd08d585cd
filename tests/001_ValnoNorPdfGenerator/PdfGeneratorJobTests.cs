/*
 * Renders each kind of document these services produce: bills, estimates, incoming documents, data
 * exports, invoice export reports and CVs. Each PDF is read back with PdfPig and its text is
 * checked for the expected numbers and names. Every test builds its own inputs and calls one
 * generator directly; no state is shared between tests. The amounts in the assertions are worked
 * from the input lines, so a change to rounding, currency placement or tax arithmetic in a
 * generator shows up here as a missing substring.
 */
using System.Collections.Immutable;
using System.Globalization;
using PelvaVo.Models;
using PelvaVo.Models.CvTemplates;
using PelvaVo.Services;
using PelvaVo.StaticLib;
using PelvaVo.Types;
using UglyToad.PdfPig;
using ValnoNor.ClientsV2.ClientLib;
using ValnoNor.Proto;
using ValnoNorPdfGenerator.Models;
using ValnoNorPdfGenerator.Services;

namespace ValnoNor.Tests.PdfGenerator;

/// <summary>One render per document job of part 001, read back from the PDF's text.</summary>
public class PdfGeneratorJobTests
{
    private static readonly ICtLogger Logger = ClientsV2NoOpCtLogger.Instance;

    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test. It pins number
    /// and date formatting to the invariant culture, which is why most expected amounts use "." as
    /// the decimal separator.
    /// </summary>
    public PdfGeneratorJobTests() => CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

    /// <summary>
    /// The pages' text in drawing order without whitespace: narrow boxes wrap "36.00 EUR" over two lines, and
    /// word grouping would mix side-by-side cells.
    /// </summary>
    private static string PdfText(byte[] pdf)
    {
        // The assertions below are written without spaces to match this text, for example "Zoog
        // Corporation" is searched for as "ZoogCorporation".
        using var document = PdfDocument.Open(pdf);
        return string.Concat(document.GetPages().SelectMany(p => p.Text).Where(c => !char.IsWhiteSpace(c)));
    }

    /// <summary>
    /// Every line is taxed at 20% with no discount and a fresh product id, so only the price, tax
    /// scheme and count change the amounts.
    /// </summary>
    private static BillLineItem Line(string name, decimal price, TaxScheme scheme, int count) => new()
    {
        Product = new BillLineShopProduct
        {
            ProductId = Guid.NewGuid(), Name = name, TotalPrice = price, TaxPercentage = 20m, TaxScheme = scheme,
            Lifetime = ItemLifetime.Permanent, DiscountPercentage = 0, Sku = "SKU-" + name
        },
        SaleCount = count
    };

    /// <summary>
    /// Builds one unpaid cash bill in euros with two lines, plus a template whose currency code
    /// follows the amount and whose tax line is labelled "VAT".
    /// </summary>
    private static (BillTemplate Template, CustomerBill Bill) SampleBill()
    {
        var lines = new List<BillLineItem>
        {
            Line("Repair", 10m, TaxScheme.TaxExcludedFromProduct, 2), // 20.00 + 4.00 tax
            Line("Cable", 12m, TaxScheme.TaxIncludedInProduct, 1) // 10.00 + 2.00 tax
        };
        // The totals are computed with the same calculator the PDF lines use, so the header totals
        // and the line amounts agree. Repair gives 20 net and 4 tax, Cable gives 10 net and 2 tax,
        // so TotalNoTax is 30 and TaxAmount is 6.
        var split = lines.Select(l => BillLineTaxCalculator.Compute(l.Product.TotalPrice, l.Product.TaxPercentage,
            l.Product.TaxScheme, l.SaleCount)).ToList();
        // LifecycleEvents starts empty, so this bill has no payments and prints as "Unpaid". The
        // effective date is rendered through the template's DD/MM/YYYY format in the "UTC" zone
        // passed at 72.
        var bill = new CustomerBill
        {
            NamespaceId = Guid.Empty, CreatedDate = DateTime.UtcNow, EffectiveDate = new DateTime(2026, 3, 5, 12, 0, 0, DateTimeKind.Utc),
            CustomerId = Guid.NewGuid(), CustomerInfo = "Zoog Corporation", EasyId = "F-2026-042",
            TotalNoTax = split.Sum(s => s.NoTaxUnitPrice), TaxAmount = split.Sum(s => s.TaxUnitPrice),
            SoldProductsInformation = new() { LineItems = lines }, Status = CustomerBillStatus.Unpaid,
            CurrencyDenomination = "eur", CheckoutMethod = CustomerBillCheckoutMethod.Cash, LifecycleEvents = []
        };
        // With CurrencyFormat "EUR" and Post alignment, amounts print as "24.00EUR". TaxName turns
        // the tax row into "VAT:6.00EUR".
        var template = new BillTemplate
        {
            NamespaceId = Guid.Empty, Name = "Default", CurrencyFormat = "EUR", CurrencySymbolAlignment = CurrencySymbolAlignment.Post,
            CompanyName = "Acme", SelfCompanyDetails = "Acme SRL", DateFormat = "DD/MM/YYYY", Header = "Invoice", HeaderSize = 1,
            SubFooter = "Thank you", TaxName = "VAT", DisplayItemImages = false
        };
        return (template, bill);
    }

    private static async Task<string> BillText(BillTemplate template, CustomerBill bill)
    {
        var result = await new CtPdfService(new LocaleService(), Logger)
            .GenerateBillAsync(template, bill, ClientLanguage.English, "UTC");
        // The generator's error text is passed as the reason only when generation failed, so a
        // failing run shows why.
        result.IsError.Should().BeFalse(result.IsError ? result.Error : null);
        return PdfText(result.Value.ToArray());
    }

    [Fact]
    public async Task Bill_pdf_carries_number_customer_and_totals_from_lines()
    {
        var (template, bill) = SampleBill();

        var text = await BillText(template, bill);

        text.Should().Contain("F-2026-042").And.Contain("ZoogCorporation").And.Contain("05/03/2026");
        // 24.00 is Repair (2 × 10 + 20%). 12.00 is Cable, whose price already includes tax. Then
        // come net 30, VAT 6 and the total of 36.
        text.Should().Contain("24.00EUR").And.Contain("12.00EUR").And.Contain("30.00EUR").And.Contain("VAT:6.00EUR").And.Contain("36.00EUR");
        text.Should().Contain("Unpaid").And.NotContain("Partiallypaid");
    }

    [Fact]
    public async Task Bill_pdf_with_a_part_payment_shows_paid_and_due_amounts()
    {
        var (template, bill) = SampleBill();
        // A single manually entered payment of 10 against the 36 total leaves 26 due, which the
        // bill shows as partially paid.
        bill.LifecycleEvents = [new BillLifecycleEvent
        {
            Kind = BillLifecycleEventKind.Payment, SourceKind = BillLifecycleEventSourceKind.ManuallyEntered, Amount = 10m,
            OccurredAt = new DateTime(2026, 3, 6, 9, 0, 0, DateTimeKind.Utc), SourceReference = "r1",
            Metadata = System.Text.Json.JsonDocument.Parse("{}"), CreatedDate = DateTime.UtcNow
        }];

        var text = await BillText(template, bill);

        // After whitespace is stripped, the payment row's date and amount run together, which is
        // why the last substring joins them.
        text.Should().Contain("Partiallypaid").And.Contain("10.00EUR").And.Contain("26.00EUR").And.Contain("06/03/202610.00EUR");
    }

    [Fact]
    public void Dummy_bill_totals_take_tax_out_of_included_prices_and_count_every_sale()
    {
        var bill = DummyGenerator.GenerateDummyBill();

        // Tax-included lines at 20%: 1 x 29.99 is 24.99 + 5.00, 2 x 14.99 = 29.98 is 24.98 + 5.00.
        bill.TotalNoTax.Should().Be(49.97m);
        bill.TaxAmount.Should().Be(10.00m);
    }

    [Fact]
    public async Task Estimate_pdf_carries_customer_and_totals_from_lines()
    {
        var estimate = new CustomerEstimate
        {
            TemplateId = Guid.Empty, NamespaceId = Guid.Empty, CustomerId = Guid.Empty,
            Customer = new BusinessCustomer { NamespaceId = Guid.Empty, OrgId = Guid.Empty, FirstName = "Adam", LastName = "Doe", Email = "adam@example.com" },
            LineItems =
            [
                new() { EstimateId = Guid.Empty, ProductName = "Phone", ProductUnitPrice = 100m, Count = 2, TaxScheme = TaxScheme.TaxExcludedFromProduct, TaxRate = 20m },
                new() { EstimateId = Guid.Empty, ProductName = "Case", ProductUnitPrice = 12m, Count = 1, TaxScheme = TaxScheme.TaxIncludedInProduct, TaxRate = 20m }
            ]
        };
        // The header text is printed as given, and the test reads it as "EstimateE-7". Paragraphs
        // and signature are empty, so the totals are the only body content checked.
        var template = new CustomerEstimateTemplate
        {
            NamespaceId = Guid.Empty, FriendlyName = "Std", Header = "Estimate E-7", Paragraphs = [], SignatureTemplate = "",
            CurrencyFormat = "EUR", TaxName = "VAT", Alignment = CurrencySymbolAlignment.Post
        };
        // The issuer's legal name "Acme SRL" is one of the asserted strings, read as "AcmeSRL".
        var legal = new MetaOrgLegalInformation { MetaOrgId = Guid.Empty, OrgType = OrgType.Company, OrgName = "Acme SRL" };

        var result = await new CtEstimatePdfService(template, estimate, legal, ClientLanguage.English, Logger).GenerateDocumentAsync();

        result.IsError.Should().BeFalse();
        // The estimate result is a document object; GeneratePdf turns it into the bytes that are
        // read back.
        var text = PdfText(result.Value.GeneratePdf());
        // 2 x 100.00 + 10.00 net, 40.00 + 2.00 tax.
        text.Should().Contain("EstimateE-7").And.Contain("AdamDoe").And.Contain("AcmeSRL");
        text.Should().Contain("210.00EUR").And.Contain("42.00EUR").And.Contain("252.00EUR");
    }

    [Fact]
    public void Incoming_document_pdf_carries_number_buyer_and_totals()
    {
        // TaxPercent is nullable, hence the `!.Value` at 153. The tax is 150 × 20 / 100 = 30.
        var lines = new[] { new IncomingDocumentPdfLine { Label = "Consulting", Amount = 150m, TaxPercent = 20m } };
        var model = new IncomingDocumentPdfModel
        {
            DocumentNumber = "INV-77", Currency = "EUR", IssueDate = new DateTime(2026, 2, 1),
            Seller = new() { Name = "Seller SAS" }, Buyer = new() { Name = "Buyer Ltd" }, Lines = lines,
            TaxExclusive = lines.Sum(l => l.Amount), Tax = lines.Sum(l => l.Amount * l.TaxPercent!.Value / 100)
        };
        // Tax-inclusive and payable totals are both 150 + 30 = 180.
        model.TaxInclusive = model.Payable = model.TaxExclusive + model.Tax;

        var result = new CtIncomingDocumentPdfService(Logger).Generate(model);

        result.IsError.Should().BeFalse();
        var text = PdfText(result.Value);
        text.Should().Contain("INV-77").And.Contain("BuyerLtd").And.Contain("SellerSAS");
        // These amounts are expected with a comma decimal separator even though the constructor
        // set the invariant culture.
        text.Should().Contain("150,00EUR").And.Contain("30,00EUR").And.Contain("180,00EUR");
    }

    [Fact]
    public async Task Data_export_pdf_carries_item_and_line_totals_from_sales()
    {
        // Unit price and tax rate are carried as strings here. The bucket enum is stored as its
        // int value.
        var sold = new[]
        {
            new ItemSaleCountRecord { ItemName = "Widget", Sales = 3, UnitPrice = "10.00", TaxRate = "20", StatusBucket = (int)ExportStatusBucket.Paid }
        };
        var template = new BillTemplate { NamespaceId = Guid.Empty, Name = "T", CurrencyFormat = "EUR", CurrencySymbolAlignment = CurrencySymbolAlignment.Post };

        // includeItems true puts the Widget row in the report and includeCosts false leaves costs
        // out. The date delegate passes dates through unchanged, and the decimals 6, 30 and 36
        // match the sale's tax, net and gross.
        var result = await new CtDataExportPdfService(new LocaleService(), Logger).GeneratePdfAsync(
            new DateTime(2026, 1, 1), new DateTime(2026, 1, 31), sold, [], ClientLanguage.English,
            6m, 30m, 36m, 0m, 0m, includeItems: true, includeCosts: false, template, d => d);

        result.IsError.Should().BeFalse(result.IsError ? result.Error : null);
        // The cast assumes the returned stream is a MemoryStream; any other stream type throws
        // here.
        var text = PdfText(((MemoryStream)result.Value).ToArray());
        // 3 x 10.00 without tax, 36.00 with 20% added.
        text.Should().Contain("Widget").And.Contain("01/01/2026").And.Contain("30.00EUR").And.Contain("36.00EUR");
    }

    [Fact]
    public void Service_invoice_export_report_carries_export_id_and_totals()
    {
        // The totals are integers: 150050 and 250075 are expected on the page as "1,500.50" and
        // "2,500.75", that is, divided by 100 with thousands separators.
        var model = new ServiceInvoiceExportReportModel
        {
            ExportId = "EXP-9", CreatedAtUtc = new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc), DateTimeZone = "UTC",
            RequestedByEmail = "ops@example.com", InvoicesMatched = 2, FailedCount = 1,
            Totals = [new ServiceInvoiceExportReportTotal("EUR", "paid", 2, 150050, 250075)],
            FailedRows = [new ServiceInvoiceExportReportFailedRow(Guid.Empty, "in_123", "pdf_missing")]
        };

        var result = new ServiceInvoiceExportReportPdfGenerator().Generate(model);

        result.IsError.Should().BeFalse();
        var text = PdfText(result.Value);
        text.Should().Contain("EXP-9").And.Contain("ops@example.com").And.Contain("1,500.50").And.Contain("2,500.75");
        // "Page1/1" checks that the report fits on one page and prints a page counter.
        text.Should().Contain("in_123").And.Contain("Page1/1");
    }

    [Fact]
    public async Task Cv_pdf_and_page_images_carry_the_person()
    {
        var model = new CvModel
        {
            FullName = "Ana Pop", Email = "ana@example.com", JobTitle = "Engineer", Introduction = "Hello there.",
            BasicSkills = [("C#", "Expert")], KnownLanguages = ["Romanian"],
            JobExperience = [new Job { Title = "Developer", Company = "Zoog", BackingUrl = "https://example.com", BulletPoints = ["Built things"], StartDate = new DateTime(2020, 1, 1) }]
        };

        // The engine is built from the model, the template options and the logger;
        // BuildDocumentAsync then lays out the pages that are checked below.
        var engine = ICvTemplateEngine.BuildEngine(model, new PrismaCvTemplateOptions { Language = ClientLanguage.English }, Logger);
        var document = await engine.BuildDocumentAsync();

        document.IsError.Should().BeFalse();
        PdfText(document.Value.GeneratePdf()).Should().Contain("AnaPop").And.Contain("ana@example.com")
            .And.Contain("Developer").And.Contain("Builtthings").And.Contain("Romanian");
        // 0x89 followed by "PNG" is the start of the PNG file signature, so the first page image
        // is a PNG.
        document.Value.GenerateImages().First().Take(4).Should().Equal(0x89, (byte)'P', (byte)'N', (byte)'G');
    }

    /// <summary>
    /// Settable implementation with empty defaults, so only the fields a test assigns carry
    /// content. Age stays 0 and PhotoFilePath stays null, meaning no photo.
    /// </summary>
    private sealed class CvModel : ICvModel
    {
        public string JobTitle { get; set; } = "";
        public string CompanyName { get; set; } = "";
        public string FullName { get; set; } = "";
        public int Age { get; set; }
        public string Email { get; set; } = "";
        public string Phone { get; set; } = "";
        public string Address { get; set; } = "";
        public string Introduction { get; set; } = "";
        public string? PhotoFilePath { get; set; }
        public ImmutableArray<string> KnownLanguages { get; set; } = [];
        public ImmutableArray<IJobExperience> JobExperience { get; set; } = [];
        public ImmutableArray<IAdditionalExperience> AdditionalExperience { get; set; } = [];
        public ImmutableArray<(string Key, string Value)> BasicSkills { get; set; } = [];
        public string FooterMessage { get; set; } = "";
    }

    /// <summary>
    /// EndDate left null gives a job with no end; Description and Skills stay empty.
    /// </summary>
    private sealed class Job : IJobExperience
    {
        public DateTime StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public string Title { get; set; } = "";
        public string Company { get; set; } = "";
        public string? BackingUrl { get; set; }
        public string Description { get; set; } = "";
        public ImmutableArray<string> BulletPoints { get; set; } = [];
        public ImmutableArray<string> Skills { get; set; } = [];
    }
}
