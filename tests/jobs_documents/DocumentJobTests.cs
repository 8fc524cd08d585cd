/*
 * End-to-end tests of rendered documents, sent through the bridge to the in-process back end that
 * the class fixture shares. Each check sends a command through Ok, which signs in first and throws
 * on a failed response. It then opens the returned bytes with a matching reader: PdfPig for PDF
 * text, a PNG signature check for images, and a recursive zip reader for OpenXML files and export
 * archives. Bytes come back three ways: an artifact id read in one chunk, base64 in the payload,
 * or a download URL fetched over HTTP. Files the client saves to disk go into a temporary folder
 * per test.
 */
using System.IO.Compression;
using System.Text.Json;
using Google.Protobuf.WellKnownTypes;
using Grpc.Net.Client;
using PelvaVo.StaticLib;
using UglyToad.PdfPig;
using ValnoNor.Proto;
using ValnoNor.Tests.Support;

namespace ValnoNor.Tests.JobsDocuments;

/// <summary>Documents the back-ends render (jobs 14, 19, 21, 22, 25, 26, 31), made by the stand-in's renderer, through the bridge.</summary>
public sealed class DocumentJobTests(BackendFixture backend) : IClassFixture<BackendFixture>
{
    /// <summary>
    /// xUnit creates a new class instance for each test, so every test gets its own folder and save
    /// paths never clash.
    /// </summary>
    private readonly string _dir = Directory.CreateTempSubdirectory("valnonor-documents-").FullName;

    /// <summary>
    /// Sign-in runs once per fixture, and later calls return at once; the payload of a successful
    /// response is returned, and any failure throws with its error text.
    /// </summary>
    private async Task<JsonElement> Ok(string command, object? payload = null)
    {
        await backend.SignInAsync();
        return BackendFixture.Expect(await backend.SendAsync(command, payload)).Payload!.Value;
    }

    private async Task<byte[]> ArtifactAsync(JsonElement document)
    {
        // Accepts both payload shapes: artifactHandle with byteLength, or documentArtifactId with
        // sizeBytes.
        var id = (document.TryGetProperty("artifactHandle", out var handle) ? handle : document.GetProperty("documentArtifactId")).GetString();
        var length = (document.TryGetProperty("byteLength", out var size) ? size : document.GetProperty("sizeBytes")).GetInt32();
        // Reads the whole artifact from offset 0 with its full length, so no paging loop is
        // needed.
        var chunk = await Ok(MsgCommandsNames.HostArtifactsReadChunk, new { artifactId = id, offset = 0, length });
        return Convert.FromBase64String(chunk.GetProperty("dataBase64").GetString()!);
    }

    private static string PdfText(byte[] pdf)
    {
        using var document = PdfDocument.Open(pdf);
        // The words of all pages are joined with single spaces, so a phrase such as "Hello world"
        // can be matched across word boundaries.
        return string.Join(" ", document.GetPages().SelectMany(p => p.GetWords()).Select(w => w.Text));
    }

    /// <summary>
    /// Compares the first eight bytes with the PNG file signature.
    /// </summary>
    private static void ShouldBePng(byte[] bytes) => bytes.Take(8).Should().Equal(0x89, (byte)'P', (byte)'N', (byte)'G', 0x0D, 0x0A, 0x1A, 0x0A);

    /// <summary>The text of every XML part of an OpenXML file (DOCX, XLSX) or of the XLSX in a zip.</summary>
    private static string ZipText(byte[] zip)
    {
        using var archive = new ZipArchive(new MemoryStream(zip));
        return string.Join(" ", archive.Entries.Select(e =>
        {
            using var stream = e.Open();
            using var copy = new MemoryStream();
            stream.CopyTo(copy);
            // Entries are read by extension: an .xlsx is opened as a zip again, a .pdf by its
            // text, and anything else as UTF-8. This makes an export zip holding a spreadsheet and
            // bill PDFs searchable as one string.
            return e.Name.EndsWith(".xlsx") ? ZipText(copy.ToArray()) : e.Name.EndsWith(".pdf") ? PdfText(copy.ToArray()) : System.Text.Encoding.UTF8.GetString(copy.ToArray());
        }));
    }

    [Fact]
    public async Task Template_and_estimate_previews_are_documents_of_the_sent_template_and_estimate()
    {
        // Each preview is checked for a value taken from its own request, so a preview of a
        // default template would fail.
        PdfText(await ArtifactAsync(await Ok(MsgCommandsNames.TemplatesPreviewPdf, new { name = "Zeta", companyName = "Zeta Works" }))).Should().Contain("Zeta Works");
        ShouldBePng(await ArtifactAsync(await Ok(MsgCommandsNames.TemplatesPreviewImage, new { name = "Zeta", companyName = "Zeta Works" })));
        PdfText(await ArtifactAsync(await Ok(MsgCommandsNames.EstimatesTemplatesPreviewPdf, new { friendlyName = "Quote", header = "Offer for spring" }))).Should().Contain("Offer for spring");
        ShouldBePng(await ArtifactAsync(await Ok(MsgCommandsNames.EstimatesTemplatesPreview, new { friendlyName = "Quote", header = "Offer for spring" })));

        // Saving an estimate template yields the id the estimate view needs; the line item's
        // product name must then appear in the rendered PDF.
        var templateId = (await Ok(MsgCommandsNames.EstimatesTemplatesSave, new { friendlyName = "Quote", header = "Offer", taxName = "VAT" })).GetProperty("id").GetString();
        var estimate = new { templateId, estimate = new { lineItems = new[] { new { productName = "Hedge trimming", productUnitPrice = 80m, count = 2 } } } };
        PdfText(await ArtifactAsync(await Ok(MsgCommandsNames.EstimatesViewPdf, estimate))).Should().Contain("Hedge trimming");
        ShouldBePng(await ArtifactAsync(await Ok(MsgCommandsNames.EstimatesViewPreview, estimate)));
    }

    [Fact]
    public async Task A_business_cost_pdf_and_the_file_it_names_hold_the_cost_and_the_mandate_pdf_holds_the_signer()
    {
        var fileId = Guid.NewGuid().ToString();
        // The file id is made here and sent with the cost, then used later to fetch the file the
        // cost names.
        await Ok(MsgCommandsNames.BusinessCostsAdd, new { costAmount = 123.45m, taxPercentage = 19m, effectiveDate = "2026-03-02", fileId });
        // The list range covers the cost's effective date, and the new cost is taken as the first
        // entry.
        var costId = (await Ok(MsgCommandsNames.BusinessCostsList, new { minDate = "2026-03-01", maxDate = "2026-03-31" })).GetProperty("costs")[0].GetProperty("id").GetString();

        var pdf = await Ok(MsgCommandsNames.BusinessCostsGeneratePdf, new { costId });
        PdfText(Convert.FromBase64String(pdf.GetProperty("documentBase64").GetString()!)).Should().Contain("123.45");
        // The named file is served at a download URL, and that PDF must also show the amount.
        var url = (await Ok(MsgCommandsNames.CreditNotesFile, new { fileId })).GetProperty("download_url").GetString();
        PdfText(await new HttpClient().GetByteArrayAsync(url)).Should().Contain("123.45");

        // The mandate review PDF comes back as base64 and must contain the signer's last name and
        // contact email.
        var mandate = await Ok(MsgCommandsNames.EInvoicingMandateGenerateReviewPdf, new { firstName = "Maja", lastName = "Holm", function = "Owner", contactEmail = "maja@example.test" });
        PdfText(Convert.FromBase64String(mandate.GetProperty("pdfBase64").GetString()!)).Should().Contain("Holm").And.Contain("maja@example.test");
    }

    [Fact]
    public async Task An_office_document_exports_as_a_pdf_and_a_docx_of_its_text()
    {
        await backend.SignInAsync();
        // Creates an empty document and takes its id from the nested file object.
        var fileId = (await Ok("office.drive.xsdoc.create", new { stem = "Notes" })).GetProperty("file").GetProperty("id").GetString()!;
        // The document edited as the editor saves it.
        await Ok(MsgCommandsNames.OfficeDriveXsdocOpen, new { fileId, mode = "write" });
        await Ok(MsgCommandsNames.OfficeDriveXsdocApplySource, new { fileId, source = "% !xsdoc v1\n\\begin{xssection}\nHello \\textbf{world}\n\\end{xssection}\n" });
        // Release comes after the edit and before the exports, which must then see the applied
        // source.
        await Ok(MsgCommandsNames.OfficeDriveXsdocRelease, new { fileId });

        await Ok(MsgCommandsNames.OfficeDriveXsdocExportPdf, new { fileId, savePath = Path.Combine(_dir, "notes.pdf") });
        await Ok(MsgCommandsNames.OfficeDriveXsdocExportDocx, new { fileId, savePath = Path.Combine(_dir, "notes.docx") });

        // The bold command is rendered, not printed: the PDF text has the words but not the
        // command name.
        PdfText(File.ReadAllBytes(Path.Combine(_dir, "notes.pdf"))).Should().Contain("Hello world").And.NotContain("textbf");
        // The DOCX is read as zip XML, and the words must appear together as one string in some
        // part.
        ZipText(File.ReadAllBytes(Path.Combine(_dir, "notes.docx"))).Should().Contain("Hello world");
    }

    [Fact]
    public async Task Data_exports_hold_the_bills_of_the_range_and_a_zip_export_is_done_listed_and_served()
    {
        // The namespace id from the app context scopes a bill created directly over gRPC, outside
        // the bridge.
        var namespaceId = (await Ok(MsgCommandsNames.AppContextGet)).GetProperty("namespaceId").GetString();
        using var channel = GrpcChannel.ForAddress(backend.Server.MainGrpcUrl);
        // The bill's effective date falls in the export range, and its easy id, customer and net
        // total are the strings searched for in every export below.
        await new BillExchange.BillExchangeClient(channel).CreateBillRpcAsync(new CreateBillMessage
        {
            BillObject = new CustomerBillClass
            {
                Id = Guid.NewGuid().ToString(), NamespaceId = namespaceId, EasyId = "B-26", CustomerInfo = "Eva Lind", TotalNoVat = "40.00", VatAmount = "8.00",
                EffectiveDate = Timestamp.FromDateTime(new DateTime(2026, 2, 3, 0, 0, 0, DateTimeKind.Utc)), CreatedDate = Timestamp.FromDateTime(DateTime.UtcNow),
            },
        });
        var range = new { from = "2026-02-01", to = "2026-02-28" };

        // The spreadsheet export is saved to a native path and read back as zip XML.
        await Ok(MsgCommandsNames.DataExportSpreadsheetGenerate, new { range.from, range.to, saveMode = "nativePath", savePath = Path.Combine(_dir, "sheet.xlsx") });
        ZipText(File.ReadAllBytes(Path.Combine(_dir, "sheet.xlsx"))).Should().Contain("B-26").And.Contain("Eva Lind");

        // The zip job runs in the background; its status is polled up to 50 times, 100 ms apart,
        // until it carries a download object with base64 text.
        var jobId = (await Ok(MsgCommandsNames.DataExportZipStart, new { range.from, range.to, attachBills = true })).GetProperty("jobId").GetString();
        JsonElement status = default;
        // The value kinds are checked in order because a default JsonElement is Undefined and
        // calling GetProperty on it would throw.
        for (var i = 0; i < 50 && !(status.ValueKind == JsonValueKind.Object && status.GetProperty("download").ValueKind == JsonValueKind.Object
            && status.GetProperty("download").GetProperty("base64").ValueKind == JsonValueKind.String); i++, await Task.Delay(100))
            status = await Ok(MsgCommandsNames.DataExportZipStatus, new { jobId });
        // If polling ran out, the state check is where the test fails.
        status.GetProperty("state").GetString().Should().Be("Completed");
        ZipText(Convert.FromBase64String(status.GetProperty("download").GetProperty("base64").GetString()!)).Should().Contain("B-26").And.Contain("40.00");

        // Run saves the zip to the native path within one call, with no status polling.
        await Ok(MsgCommandsNames.DataExportZipRun, new { range.from, range.to, saveMode = "nativePath", savePath = Path.Combine(_dir, "export.zip") });
        ZipText(File.ReadAllBytes(Path.Combine(_dir, "export.zip"))).Should().Contain("B-26");

        // After the three exports above, exactly two history records are expected for the range.
        var records = (await Ok(MsgCommandsNames.DataExportHistoryList, range)).GetProperty("records").EnumerateArray().ToList();
        records.Should().HaveCount(2);
        // The first record's download URL serves a zip that holds the bill.
        var url = (await Ok(MsgCommandsNames.DataExportHistoryDownloadUrl, new { reportId = records[0].GetProperty("id").GetString() })).GetProperty("url").GetString();
        ZipText(await new HttpClient().GetByteArrayAsync(url)).Should().Contain("B-26");
    }
}
