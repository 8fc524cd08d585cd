/*
 * Runs the CV generator service with the local native document generator on one fixed sample CV.
 * Previews must come back as PNG images, an export must register a PDF in the file handle registry
 * and open by its handle id, and a payload without a model must fail to parse.
 */
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Native;
using ValnoNor.ClientsV2.ClientLib.Tools.CvGenerator;
using ValnoNor.ClientsV2.DesktopBridge.Tools;

namespace ValnoNor.Tests.ClientLibServices;

public sealed class CvGeneratorServiceTests
{
    /// <summary>
    /// A minimal request: a model with identity, one language, one skill and one job, plus an
    /// output language option.
    /// </summary>
    private static readonly JsonElement Cv = JsonDocument.Parse("""
        {"model":{"fullName":"Ana Pop","email":"ana@example.com","jobTitle":"Engineer","knownLanguages":["Romanian"],
          "basicSkills":[{"key":"C#","value":"Expert"}],
          "jobExperience":[{"title":"Developer","company":"Zoog","startDate":"2020-01-01","bulletPoints":["Built things"]}]},
         "options":{"language":"English"}}
        """).RootElement;

    /// <summary>
    /// Each service gets a fresh bootstrap and a no-op logger. The factory ignores its argument and
    /// always builds the local generator.
    /// </summary>
    private static ClientsV2CvGeneratorService Service(ClientsV2NativeFileHandleRegistry registry)
    {
        var bootstrap = new ClientsV2ClientBootstrap(ClientsV2NoOpCtLogger.Instance);
        return new ClientsV2CvGeneratorService(bootstrap, _ => new NativeLocalCvDocumentGenerator(bootstrap, ClientsV2NoOpCtLogger.Instance), registry);
    }

    [Fact]
    public async Task Preview_renders_one_png_per_page()
    {
        var preview = await Service(new ClientsV2NativeFileHandleRegistry()).PreviewAsync("1", Cv, "photino.native", CancellationToken.None);

        // The service's error text is used as the assertion reason, so a failure shows why.
        preview.Ok.Should().BeTrue(preview.Error);
        var pages = preview.Payload!.Value.GetProperty("previewImagesBase64").EnumerateArray().ToList();
        pages.Should().NotBeEmpty();
        // Each page decodes from base64; the first page must begin with the PNG signature bytes.
        Convert.FromBase64String(pages[0].GetString()!).Take(4).Should().Equal(0x89, (byte)'P', (byte)'N', (byte)'G');
    }

    [Fact]
    public async Task Exported_pdf_is_handed_out_as_a_file_handle()
    {
        var registry = new ClientsV2NativeFileHandleRegistry();
        // The registry is shared with the test so it can open the handle the export returns.
        var export = await Service(registry).ExportPdfAsync("1", Cv, "photino.native", CancellationToken.None);

        export.Ok.Should().BeTrue(export.Error);
        // The file name is "CV " plus the model's full name and ends in .pdf.
        export.Payload!.Value.GetProperty("fileName").GetString().Should().StartWith("CV Ana Pop ").And.EndWith(".pdf");
        // The handle id from the payload opens a stream whose first five bytes must be the PDF
        // header.
        var opened = await registry.TryOpenAsync(export.Payload.Value.GetProperty("handleId").GetString()!, CancellationToken.None);
        var head = new byte[5];
        await opened.Value.ReadExactlyAsync(head);
        head.Should().Equal("%PDF-"u8.ToArray());
    }

    [Fact]
    public void A_payload_without_model_is_refused()
    {
        ClientsV2CvGeneratorMapper.ParseRequest(JsonDocument.Parse("""{"options":{}}""").RootElement).IsError.Should().BeTrue();
    }
}
