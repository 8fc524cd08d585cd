/*
 * Builds a stored bill and follows it through checkout, the bill list, status change, deletion,
 * PDF and image output. It also covers estimates made from a cart and dev tools. Publishing
 * through the bridge needs credits, so StoredBillAsync saves a template and a customer through the
 * bridge, then writes the bill straight to the back end over gRPC with CreateBillRpcAsync. Byte
 * outputs come back as artifacts, which ArtifactAsync reads in one chunk. Ok signs in before each
 * command and unwraps the payload. Tests expecting a refusal call backend.SendAsync directly.
 */
using System.Text.Json;
using Google.Protobuf.WellKnownTypes;
using Grpc.Net.Client;
using PelvaVo.StaticLib;
using UglyToad.PdfPig;
using ValnoNor.ClientsV2.UiBridge;
using ValnoNor.Proto;
using ValnoNor.Tests.Support;

namespace ValnoNor.Tests.JobsSales;

/// <summary>Sales jobs 18, 19, 20, 22 and 29 through the bridge, against the back-end stand-in.</summary>
public sealed class SalesJobTests2(BackendFixture backend) : IClassFixture<BackendFixture>
{
    /// <summary>
    /// Same shape as in the other sales tests: sign in, require success through Expect, return the
    /// payload.
    /// </summary>
    private async Task<JsonElement> Ok(string command, object? payload = null)
    {
        await backend.SignInAsync();
        return BackendFixture.Expect(await backend.SendAsync(command, payload)).Payload!.Value;
    }

    /// <summary>
    /// A published bill (Cake 3.00 incl. 10 % tax, twice) for customer Eva Lind. Publishing a new bill needs credits
    /// and the stand-in answers billing unpaid, so the test keeps the bill itself through the stand-in's CreateBill call.
    /// </summary>
    private async Task<string> StoredBillAsync(string easyId, string price = "3.00")
    {
        // Every call saves a new "Main" template and a new Eva Lind customer, so each stored bill
        // has its own ids.
        var templateId = (await Ok(MsgCommandsNames.TemplatesSave, new { name = "Main", taxName = "VAT", companyName = "Ana SRL" })).GetProperty("templateId").GetString();
        var customerId = (await Ok(MsgCommandsNames.CustomersSave, new { firstName = "Eva", lastName = "Lind" })).GetProperty("customer").GetProperty("id").GetString();
        // The bill must carry the signed-in namespace id, read from the app context, or the
        // bridge's later lookups would not reach it.
        var namespaceId = (await Ok(MsgCommandsNames.AppContextGet)).GetProperty("namespaceId").GetString();
        // The totals are fixed strings that fit the default line. Two Cakes at 3.00 with 10 % tax
        // included give 6.00, which is 5.45 net plus 0.55 tax. Passing another price changes only
        // the line's TotalPrice; these three fields stay the same.
        var bill = new CustomerBillClass
        {
            Id = Guid.NewGuid().ToString(), NamespaceId = namespaceId, CustomerId = customerId, CustomerInfo = "Eva Lind", EasyId = easyId,
            CreatedDate = Timestamp.FromDateTime(DateTime.UtcNow), EffectiveDate = Timestamp.FromDateTime(new DateTime(2026, 1, 5, 0, 0, 0, DateTimeKind.Utc)),
            TotalNoVat = "5.45", VatAmount = "0.55", DiscountTotal = "0", DefaultTemplateId = templateId, CurrencyDenomination = "€",
            SoldProductsInformation = new BillsSoldProductInformationClass(),
        };
        bill.SoldProductsInformation.Products.Add(new BillsSoldProductInformationRecord
        {
            SalesCount = 2,
            Product = new BillLineShopProductClass { ProductId = Guid.NewGuid().ToString(), Name = "Cake", TotalPrice = price, TaxPercentage = "10.00", DiscountPercentage = "0" },
        });
        // The channel is disposed when the method returns, after the create call has completed.
        using var channel = GrpcChannel.ForAddress(backend.Server.MainGrpcUrl);
        // Writing the bill through the back end's own RPC skips the credit check that blocks
        // BillsEditorPublish.
        await new BillExchange.BillExchangeClient(channel).CreateBillRpcAsync(new CreateBillMessage { BillObject = bill });
        return bill.Id;
    }

    private async Task<byte[]> ArtifactAsync(JsonElement document)
    {
        // Reads from offset 0 with the artifact's full byteLength, so one chunk is expected to
        // hold the whole file.
        var chunk = await Ok(MsgCommandsNames.HostArtifactsReadChunk, new { artifactId = document.GetProperty("artifactId").GetString(), offset = 0, length = document.GetProperty("byteLength").GetInt32() });
        return Convert.FromBase64String(chunk.GetProperty("dataBase64").GetString()!);
    }

    [Fact]
    public async Task Checkout_offers_the_sumup_button_and_the_bill_total_and_local_sumup_is_unsupported_on_desktop()
    {
        // Each test uses its own easy id, so bills from different tests in the shared fixture can
        // be told apart.
        var billId = await StoredBillAsync("B-18");

        var online = await Ok(MsgCommandsNames.BillsCheckoutOnlineInit, new { billId });
        online.GetProperty("paymentCollectionPermitted").GetBoolean().Should().BeTrue();
        // A positive total (6.00 here) permits collection and shows the SumUp button. The
        // zero-price test below expects both flags false.
        online.GetProperty("showSumUpPaymentButton").GetBoolean().Should().BeTrue();
        (await Ok(MsgCommandsNames.BillsCheckoutTerminalStart, new { billId })).GetProperty("paymentInfo").GetString().Should().Be("Total to pay: 6.00 €");

        // The local SumUp start is expected to fail on desktop with CapabilityUnsupported, so it
        // goes through SendAsync.
        var local = await backend.SendAsync(MsgCommandsNames.PaymentsSumUpLocalStart, new { billId });
        local.Ok.Should().BeFalse();
        local.ErrorCode.Should().Be(ClientsV2BridgeErrorCodes.CapabilityUnsupported);
    }

    [Fact]
    public async Task Checkout_of_a_bill_without_a_positive_total_blocks_payment_collection()
    {
        // Only the line price becomes "0"; TotalNoVat and VatAmount still read 5.45 and 0.55.
        var billId = await StoredBillAsync("B-18Z", price: "0");

        var online = await Ok(MsgCommandsNames.BillsCheckoutOnlineInit, new { billId });
        online.GetProperty("paymentCollectionPermitted").GetBoolean().Should().BeFalse();
        online.GetProperty("showSumUpPaymentButton").GetBoolean().Should().BeFalse();
        (await Ok(MsgCommandsNames.BillsCheckoutTerminalStart, new { billId })).GetProperty("canPay").GetBoolean().Should().BeFalse();
    }

    [Fact]
    public async Task A_bill_is_listed_marked_paid_and_deleted()
    {
        // The list is expected to show the easy id with an "ID: " prefix, so "B-19" appears as
        // "ID: B-19".
        var billId = await StoredBillAsync("B-19");

        (await Ok(MsgCommandsNames.BillsLatestList)).GetProperty("bills").EnumerateArray()
            .Should().Contain(b => b.GetProperty("id").GetString() == billId && b.GetProperty("easyId").GetString() == "ID: B-19");
        var updated = await Ok(MsgCommandsNames.BillsUpdate, new { billId, status = "Paid" });
        updated.GetProperty("document").GetProperty("status").GetString().Should().Be("Paid");
        // The total label after the update is the 6.00 computed for the default line, followed by
        // the bill's currency sign.
        updated.GetProperty("document").GetProperty("totalLabel").GetString().Should().Be("6.00 €");

        // After deletion, loading the view must fail, so that call goes through SendAsync.
        await Ok(MsgCommandsNames.BillsDelete, new { billId });
        (await backend.SendAsync(MsgCommandsNames.BillsViewLoad, new { billId })).Ok.Should().BeFalse();
    }

    [Fact]
    public async Task A_bill_pdf_saved_to_a_file_carries_its_number_customer_and_totals_and_its_preview_is_a_png()
    {
        var billId = await StoredBillAsync("B-20");
        // The temp file is named after the bill id so each run gets its own path.
        var path = Path.Combine(Path.GetTempPath(), $"bill-{billId}.pdf");

        await Ok(MsgCommandsNames.BillsPdfSave, new { billId, savePath = path });
        // The using block closes the PDF before File.Delete on the next lines touches the file.
        using (var pdf = PdfDocument.Open(path))
        {
            var text = string.Join(" ", pdf.GetPages().Select(p => p.Text));
            // 5.45, 0.55 and 6.00 are the net, tax and gross totals stored with the bill.
            text.Should().Contain("B-20").And.Contain("Eva Lind").And.Contain("Cake").And.Contain("5.45").And.Contain("0.55").And.Contain("6.00");
        }
        File.Delete(path);

        (await ArtifactAsync(await Ok(MsgCommandsNames.BillsPdfBytes, new { billId })))[..5].Should().Equal("%PDF-"u8.ToArray());
        (await ArtifactAsync(await Ok(MsgCommandsNames.BillsPreviewImage, new { billId })))[..4].Should().Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' });
    }

    [Fact]
    public async Task An_estimate_generated_from_the_cart_is_listed_viewed_and_saved_with_its_customer()
    {
        // An estimate template is saved first; the estimate commands that follow run after it.
        await Ok(MsgCommandsNames.EstimatesTemplatesSave, new { friendlyName = "Offer", taxName = "VAT" });
        var customerId = (await Ok(MsgCommandsNames.CustomersSave, new { firstName = "Ion", lastName = "Pop", email = "ion@example.test" })).GetProperty("customer").GetProperty("id").GetString();
        var cart = new[] { new { productId = Guid.NewGuid().ToString(), count = 2, product = new { name = "Tea", price = 4.5m, taxPercentage = 9m, taxScheme = "TaxIncludedInProduct" } } };

        var estimateId = (await Ok(MsgCommandsNames.EstimatesGenerateFromCart, new { customerId, cart })).GetProperty("estimateId").GetString();

        (await Ok(MsgCommandsNames.EstimatesList)).GetProperty("estimates").EnumerateArray().Should().Contain(e => e.GetProperty("id").GetString() == estimateId);
        (await Ok(MsgCommandsNames.EstimatesList, new { minDateUtc = "2020-01-01", maxDateUtc = "2021-01-01" })).GetProperty("estimates").GetArrayLength().Should().Be(0);
        var estimate = (await Ok(MsgCommandsNames.EstimatesViewLoad, new { viewType = "estimate", resourceId = estimateId })).GetProperty("estimate");
        estimate.GetProperty("lineItems")[0].GetProperty("productName").GetString().Should().Be("Tea");
        // The loaded estimate is sent back unchanged. The email expected in the reply was given
        // only when the customer was saved.
        var saved = (await Ok(MsgCommandsNames.EstimatesViewSave, estimate)).GetProperty("estimate");
        saved.GetProperty("customerEmail").GetString().Should().Be("ion@example.test");
    }

    [Fact]
    public async Task An_estimate_generated_from_a_cart_with_a_negative_balance_line_keeps_it_as_a_deduction()
    {
        await Ok(MsgCommandsNames.EstimatesTemplatesSave, new { friendlyName = "Offer", taxName = "VAT" });
        var customerId = (await Ok(MsgCommandsNames.CustomersSave, new { firstName = "Ana", lastName = "Berg" })).GetProperty("customer").GetProperty("id").GetString();
        // A line flagged isNegativeBalance with price 5 is expected to come back with unit price
        // -5, a deduction.
        var cart = new[] { new { productId = Guid.NewGuid().ToString(), count = 1, isNegativeBalance = true, product = new { name = "Deposit", price = 5m, taxPercentage = 0m, taxScheme = "TaxIncludedInProduct" } } };

        var estimateId = (await Ok(MsgCommandsNames.EstimatesGenerateFromCart, new { customerId, cart })).GetProperty("estimateId").GetString();

        var estimate = (await Ok(MsgCommandsNames.EstimatesViewLoad, new { viewType = "estimate", resourceId = estimateId })).GetProperty("estimate");
        estimate.GetProperty("lineItems")[0].GetProperty("productUnitPrice").GetDecimal().Should().Be(-5m);
    }

    [Fact]
    public async Task Dev_tools_answer_for_the_selected_namespace_in_a_dev_build()
    {
        // Seeds two dev bills. The reply is expected to name the namespace "Main".
        var seeded = await Ok(MsgCommandsNames.DevBillsSeed, new { count = 2 });

        seeded.GetProperty("namespaceDisplayName").GetString().Should().Be("Main");
        (await Ok(MsgCommandsNames.DevRateLimitsClear)).TryGetProperty("globalDeleted", out _).Should().BeTrue();
        (await Ok(MsgCommandsNames.DevPeppolLabOutboxList)).GetProperty("items").GetArrayLength().Should().Be(0);
    }
}
