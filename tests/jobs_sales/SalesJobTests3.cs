/*
 * Covers tags, business costs, data export and files through the bridge, each test signing in
 * through Ok and reading the JSON payload. One cost test creates a pending cost by calling
 * ScanBillRpcAsync on the back end over gRPC, because the bridge's batch scan answers
 * NeedsCredits. Tests in this class share one BackendFixture, so queries either filter by a known
 * value or undo what they add.
 */
using System.Text.Json;
using Grpc.Net.Client;
using PelvaVo.StaticLib;
using ValnoNor.ClientsV2.UiBridge;
using ValnoNor.Proto;
using ValnoNor.Tests.Support;

namespace ValnoNor.Tests.JobsSales;

/// <summary>Sales jobs 24–27 (tags, business costs, data export, files) through the bridge, against the stand-in.</summary>
public sealed class SalesJobTests3(BackendFixture backend) : IClassFixture<BackendFixture>
{
    /// <summary>
    /// Signs in, requires a successful reply and returns its payload, which is assumed to be
    /// present.
    /// </summary>
    private async Task<JsonElement> Ok(string command, object? payload = null)
    {
        await backend.SignInAsync();
        return BackendFixture.Expect(await backend.SendAsync(command, payload)).Payload!.Value;
    }

    [Fact]
    public async Task Job24_a_saved_product_tag_is_found_by_tag_search()
    {
        await Ok(MsgCommandsNames.ProductsEditorSave, new { name = "Cola", totalPrice = 2m, tags = new[] { "drinks" } });

        // Searching the prefix "dri" must yield exactly one tag. That tag's itemCount of 1 is the
        // Cola product saved just above.
        var tag = (await Ok(MsgCommandsNames.ProductsTagsSearch, new { search = "dri" })).GetProperty("tags").EnumerateArray().Single();
        tag.GetProperty("name").GetString().Should().Be("drinks");
        tag.GetProperty("itemCount").GetInt32().Should().Be(1);
    }

    [Fact]
    public async Task Job25_a_cost_added_today_is_listed_in_the_default_range_and_a_batch_scan_needs_credits()
    {
        var range = await Ok(MsgCommandsNames.BusinessCostsDateRangeDefault);
        string minDate = range.GetProperty("minDate").GetString()!, maxDate = range.GetProperty("maxDate").GetString()!;
        // The cost is dated at the default range's maxDate, so it falls inside the range the list
        // query below uses.
        await Ok(MsgCommandsNames.BusinessCostsAdd, new { costAmount = 12.5m, taxPercentage = 19m, taxScheme = "TaxIncludedInProduct", effectiveDate = maxDate });

        // An unfiltered Single relies on the other cost test removing its own 7 cost.
        var cost = (await Ok(MsgCommandsNames.BusinessCostsList, new { minDate, maxDate })).GetProperty("costs").EnumerateArray().Single();
        cost.GetProperty("amount").GetDecimal().Should().Be(12.5m);
        (await Ok(MsgCommandsNames.BusinessCostsPendingList)).GetProperty("count").GetInt32().Should().Be(0);
        // A scan (the back-end call; the program's batch scan needs credits) makes a cost pending until it is validated.
        using var channel = GrpcChannel.ForAddress(backend.Server.MainGrpcUrl);
        var namespaceId = (await Ok(MsgCommandsNames.AppContextGet)).GetProperty("namespaceId").GetString();
        // A scan through the back end's RPC returns the cost it made. That cost must then be the
        // only entry in the pending list.
        var scanned = (await new BusinessCostExchange.BusinessCostExchangeClient(channel).ScanBillRpcAsync(new ScanBillMessage { NamespaceId = namespaceId })).CostObjects.Single().Id;
        (await Ok(MsgCommandsNames.BusinessCostsPendingList)).GetProperty("costs").EnumerateArray().Select(c => c.GetProperty("cost").GetProperty("id").GetString()).Should().Equal(scanned);
        // After validation the pending count is expected to drop back to 0.
        await Ok(MsgCommandsNames.BusinessCostsPendingValidate, new { costId = scanned });
        (await Ok(MsgCommandsNames.BusinessCostsPendingList)).GetProperty("count").GetInt32().Should().Be(0);
        // Sent through SendAsync because the bridge refuses the batch scan; only the error code is
        // checked.
        var scan = await backend.SendAsync(MsgCommandsNames.BusinessCostsBatchScanStart, new { files = new[] { new { name = "a.jpg", mime = "image/jpeg", base64 = "AQID" } } });
        scan.ErrorCode.Should().Be(ClientsV2BridgeErrorCodes.NeedsCredits);
    }

    [Fact]
    public async Task Job25_a_cost_added_without_lines_is_listed_as_having_no_line_items()
    {
        var range = await Ok(MsgCommandsNames.BusinessCostsDateRangeDefault);
        string minDate = range.GetProperty("minDate").GetString()!, maxDate = range.GetProperty("maxDate").GetString()!;
        await Ok(MsgCommandsNames.BusinessCostsAdd, new { costAmount = 7m, taxPercentage = 0m, taxScheme = "TaxIncludedInProduct", effectiveDate = maxDate });

        // The cost is picked by its amount of 7, since another test in the class may add a 12.5
        // cost in the same range.
        var cost = (await Ok(MsgCommandsNames.BusinessCostsList, new { minDate, maxDate })).GetProperty("costs").EnumerateArray().Single(c => c.GetProperty("amount").GetDecimal() == 7m);
        // The cost is removed so later unfiltered list queries do not see it. The assertion after
        // this reads the element captured before removal.
        await Ok(MsgCommandsNames.BusinessCostsRemove, new { costId = cost.GetProperty("id").GetString() });

        cost.GetProperty("hasLineItems").GetBoolean().Should().BeFalse();
    }

    [Fact]
    public async Task Job26_spreadsheet_is_saved_and_a_started_zip_job_reports_its_state()
    {
        // A fresh temp subdirectory keeps the spreadsheet path from clashing with earlier runs.
        var path = Path.Combine(Directory.CreateTempSubdirectory("jobsB3-").FullName, "export.xlsx");

        (await Ok(MsgCommandsNames.DataExportSpreadsheetGenerate, new { from = "2026-01-01", to = "2026-12-31", saveMode = "nativePath", savePath = path })).GetProperty("saved").GetBoolean().Should().BeTrue();
        File.Exists(path).Should().BeTrue();
        // Only the start of the zip job is checked: the status reply must echo the job id. The
        // test does not wait for the job to finish.
        var jobId = (await Ok(MsgCommandsNames.DataExportZipStart, new { from = "2026-01-01", to = "2026-12-31" })).GetProperty("jobId").GetString();
        (await Ok(MsgCommandsNames.DataExportZipStatus, new { jobId })).GetProperty("jobId").GetString().Should().Be(jobId);
    }

    [Fact]
    public async Task Job23_a_file_uploaded_to_a_customer_is_listed_with_it_and_removed()
    {
        var customerId = (await Ok(MsgCommandsNames.CustomersSave, new { firstName = "Ida", lastName = "Berg" })).GetProperty("customer").GetProperty("id").GetString();

        // The stray file uploaded next belongs to no customer, so it must not appear in the
        // customer's file list.
        await Ok(MsgCommandsNames.CustomersFilesUpload, new { customerId, fileName = "contract", format = "pdf", base64 = Convert.ToBase64String("%PDF"u8.ToArray()) });
        await Ok(MsgCommandsNames.FilesStrayUpload, new { fileName = "note", format = "txt", base64 = Convert.ToBase64String("a note"u8.ToArray()) });

        // Single also proves the stray upload did not land under this customer.
        var file = (await Ok(MsgCommandsNames.CustomersFilesList, new { customerId })).GetProperty("files").EnumerateArray().Single();
        file.GetProperty("fileName").GetString().Should().Be("contract");
        await Ok(MsgCommandsNames.CustomersFilesRemove, new { driveFileId = file.GetProperty("id").GetString() });
        (await Ok(MsgCommandsNames.CustomersFilesList, new { customerId })).GetProperty("totalCount").GetInt32().Should().Be(0);
    }

    [Fact]
    public async Task Job27_an_uploaded_stray_file_comes_back_by_its_id()
    {
        var id = (await Ok(MsgCommandsNames.FilesStrayUpload, new { fileName = "notes", format = "txt", base64 = Convert.ToBase64String("hello"u8.ToArray()) })).GetProperty("strayFileId").GetString();

        var meta = await Ok(MsgCommandsNames.FilesStrayMeta, new { strayFileId = id });
        meta.GetProperty("fileName").GetString().Should().Be("notes");
        meta.GetProperty("extension").GetString().Should().Be("txt");
        var artifactId = (await Ok(MsgCommandsNames.FilesStrayBytes, new { strayFileId = id })).GetProperty("artifactId").GetString();
        // Reads the artifact without offset or length; the whole five-byte content "hello" is
        // expected back.
        var chunk = await Ok(MsgCommandsNames.HostArtifactsReadChunk, new { artifactId });
        Convert.FromBase64String(chunk.GetProperty("dataBase64").GetString()!).Should().Equal("hello"u8.ToArray());
        // Only checks that the returned imageId parses as a Guid.
        Guid.TryParse((await Ok(MsgCommandsNames.FilesImageUpload, new { base64 = "AQID" })).GetProperty("imageId").GetString(), out _).Should().BeTrue();
    }
}
