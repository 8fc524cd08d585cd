/*
 * Drives sales commands through the bridge as a signed-in user and checks the payloads that come
 * back. Each test first creates its own data with seed and save commands (bills, products,
 * templates, customers, barcodes, payments). It then reads that data back through the list,
 * search, view and export commands. Tests that expect a rejection call SendAsync directly and
 * check that Ok is false; all other calls go through Ok. PublishFromEditorAsync is shared with the
 * dashboard class, which holds its own class fixture, so its account starts without the bills
 * seeded here.
 */
using System.Globalization;
using System.Text;
using System.Text.Json;
using PelvaVo.StaticLib;
using ValnoNor.Tests.Support;

namespace ValnoNor.Tests.JobsSales;

/// <summary>Sales jobs 16–29 on seeded bills and products, through the bridge, against the back-end stand-in.</summary>
public sealed class SalesJobTests4(BackendFixture backend) : IClassFixture<BackendFixture>
{
    /// <summary>
    /// Signs in before every command, so any test or helper can start with any command. The
    /// response goes through BackendFixture.Expect, and the value of its payload is returned; a
    /// missing payload throws instead of returning.
    /// </summary>
    private async Task<JsonElement> Ok(string command, object? payload = null)
    {
        await backend.SignInAsync();
        return BackendFixture.Expect(await backend.SendAsync(command, payload)).Payload!.Value;
    }

    /// <summary>
    /// Returns the seeded ids in the order of the seededIds array, so index 0 is the first bill of
    /// this seed.
    /// </summary>
    private async Task<List<string>> SeedBillsAsync(int count) =>
        (await Ok(MsgCommandsNames.DevBillsSeed, new { count })).GetProperty("seededIds").EnumerateArray().Select(i => i.GetString()!).ToList();

    /// <summary>
    /// Keeps the text before the first space of totalLabel and parses it with the invariant
    /// culture, so "12.50 X" gives 12.50. A label that uses a comma as decimal separator will not
    /// give the intended number.
    /// </summary>
    private async Task<decimal> TotalAsync(string billId) =>
        decimal.Parse((await Ok(MsgCommandsNames.BillsViewLoad, new { billId })).GetProperty("document").GetProperty("totalLabel").GetString()!.Split(' ')[0], CultureInfo.InvariantCulture);

    /// <summary>
    /// Today's UTC date minus the given days as yyyy-MM-dd, so DaysAgo(0) is today's UTC date.
    /// </summary>
    private static string DaysAgo(int days) => DateTime.UtcNow.AddDays(-days).ToString("yyyy-MM-dd");

    /// <summary>Publishes a bill back from its editor, dated <paramref name="dateLocal"/>: the program sends the customer's id, not its text.</summary>
    internal static async Task PublishFromEditorAsync(BackendFixture backend, string billId, DateTime dateLocal)
    {
        // The editor is loaded first, so the publish below sends back the bill's own customer,
        // template, status and cart lines; only the date is new.
        var editor = BackendFixture.Expect(await backend.SendAsync(MsgCommandsNames.BillsEditorLoad, new { billId })).Payload!.Value;
        // Each cart line is reduced to its productId and count, and the customer goes by the id of
        // the editor's customer object.
        BackendFixture.Expect(await backend.SendAsync(MsgCommandsNames.BillsEditorPublish, new
        {
            billId, customerId = editor.GetProperty("customer").GetProperty("id").GetString(), templateId = editor.GetProperty("selectedTemplateId").GetString(),
            effectiveDateLocal = dateLocal.ToString("yyyy-MM-dd"), status = editor.GetProperty("status").GetString(),
            lineItems = editor.GetProperty("cartLines").EnumerateArray().Select(l => new { productId = l.GetProperty("productId").GetString(), count = l.GetProperty("count").GetInt32() }),
        }));
    }

    /// <summary>
    /// Creates the product at 5, then renames it and raises it to 7. Every later check relies on
    /// that update having been kept.
    /// </summary>
    [Fact]
    public async Task Job17_a_temporary_product_is_created_updated_found_and_cloned_with_a_discount()
    {
        var id = (await Ok(MsgCommandsNames.BillsEditorProductTemporaryCreate, new { name = "Soup", price = 5m, taxPercentage = 10m })).GetProperty("product").GetProperty("id").GetString();
        await Ok(MsgCommandsNames.BillsEditorProductTemporaryUpdate, new { productId = id, name = "Hot soup", price = 7m });

        // Single fails if the new id is missing from the results or appears twice.
        var found = (await Ok(MsgCommandsNames.BillsEditorProductsSearch, new { search = "Hot soup" })).GetProperty("products").EnumerateArray().Single(p => p.GetProperty("id").GetString() == id);
        found.GetProperty("price").GetDecimal().Should().Be(7m);
        (await Ok(MsgCommandsNames.BillsEditorProductsSearch, new { search = "No such thing" })).GetProperty("products").GetArrayLength().Should().Be(0);
        // Applying a discount returns a new product with a new id: price 4, originalPrice 7 (the
        // updated price, not the created 5), and the same name.
        var clone = (await Ok(MsgCommandsNames.BillsEditorProductDiscountApply, new { productId = id, price = 4m })).GetProperty("product");
        clone.GetProperty("id").GetString().Should().NotBe(id);
        clone.GetProperty("price").GetDecimal().Should().Be(4m);
        clone.GetProperty("originalPrice").GetDecimal().Should().Be(7m);
        clone.GetProperty("name").GetString().Should().Be("Hot soup");
    }

    /// <summary>
    /// The checkout method set here must still read back as Cash after a terminal start has been
    /// attempted on the bill.
    /// </summary>
    [Fact]
    public async Task Job18_a_terminal_checkout_needs_a_paired_terminal_and_stays_incomplete_and_the_checkout_method_is_kept()
    {
        var billId = (await SeedBillsAsync(1))[0];
        await Ok(MsgCommandsNames.BillsUpdate, new { billId, status = "Unpaid", checkoutMethod = "Cash" });
        (await Ok(MsgCommandsNames.BillsViewLoad, new { billId })).GetProperty("document").GetProperty("checkoutMethod").GetString().Should().Be("Cash");
        (await backend.SendAsync(MsgCommandsNames.BillsCheckoutTerminalStart, new { billId, terminalId = Guid.NewGuid().ToString() })).Ok.Should().BeFalse();

        // Pairing returns the terminal id that a start then accepts.
        var terminalId = (await Ok(MsgCommandsNames.SettingsTerminalsPairStripe, new { friendlyName = "Desk", pairingCode = "one-two" })).GetProperty("paired").GetProperty("terminalId").GetString();
        var checkoutId = (await Ok(MsgCommandsNames.BillsCheckoutTerminalStart, new { billId, terminalId })).GetProperty("checkoutId").GetString();
        Guid.TryParse(checkoutId, out _).Should().BeTrue();
        (await backend.SendAsync(MsgCommandsNames.BillsCheckoutTerminalStart, new { billId, checkoutId })).Ok.Should().BeFalse();
    }

    /// <summary>
    /// Three fresh bills, so every lookup below has known ids to find.
    /// </summary>
    [Fact]
    public async Task Job19_seeded_bills_are_listed_once_in_the_latest_list_and_the_explorer()
    {
        var ids = await SeedBillsAsync(3);

        var latest = (await Ok(MsgCommandsNames.BillsLatestList)).GetProperty("bills").EnumerateArray().ToList();
        // The first seeded bill is in the latest list with a subject starting with "Customer".
        latest.Should().Contain(b => b.GetProperty("id").GetString() == ids[0] && b.GetProperty("subject").GetString()!.StartsWith("Customer"));
        // The range runs from 40 days back to tomorrow, so bills dated today in UTC fall inside
        // it.
        var found = (await Ok(MsgCommandsNames.BillsExplorerSearch, new { minDateUtc = DaysAgo(40), maxDateUtc = DateTime.UtcNow.AddDays(1).ToString("yyyy-MM-dd") }))
            .GetProperty("bills").EnumerateArray().Select(b => b.GetProperty("id").GetString()).ToList();
        // Every seeded id is found, and no bill is listed twice.
        found.Should().Contain(ids).And.OnlyHaveUniqueItems();
        // Bills seeded by other tests on the same fixture may also match, so only a lower bound of
        // three is checked.
        async Task<int> ByProductAsync(string searchTerms) => (await Ok(MsgCommandsNames.BillsExplorerSearch, new { searchByProduct = true, searchTerms, minDateUtc = DaysAgo(40) }))
            .GetProperty("bills").GetArrayLength();
        (await ByProductAsync("Product")).Should().BeGreaterThanOrEqualTo(ids.Count);
        (await ByProductAsync("No such thing")).Should().Be(0);

        // An empty payload lists the users; the first user's id then filters the explorer, and the
        // result must include the seeded bills.
        var userId = (await Ok(MsgCommandsNames.BillsExplorerByUserLoad, new { })).GetProperty("users")[0].GetProperty("id").GetString();
        (await Ok(MsgCommandsNames.BillsExplorerByUserLoad, new { userId, minDateUtc = DaysAgo(40) })).GetProperty("bills").EnumerateArray().Select(b => b.GetProperty("id").GetString()).Should().Contain(ids);
    }

    [Fact]
    public async Task Job19_an_edited_seeded_bill_shows_its_customer_and_a_payment_added_is_listed_with_what_is_due_and_deleted_and_the_bill_submitted()
    {
        var billId = (await SeedBillsAsync(1))[0];
        // Reads customerInfo from the bill view, both before and after the bill is republished.
        async Task<string?> CustomerAsync() => (await Ok(MsgCommandsNames.BillsViewLoad, new { billId })).GetProperty("document").GetProperty("customerInfo").GetString();
        var customer = await CustomerAsync();
        // Republishing from the editor must keep the customer: the id is sent, and the shown text
        // must not change.
        await PublishFromEditorAsync(backend, billId, DateTime.UtcNow.Date);
        (await CustomerAsync()).Should().NotBeEmpty().And.Be(customer);
        // Read after republishing, so the remaining due below is based on the current total.
        var total = await TotalAsync(billId);

        var paid = await Ok(MsgCommandsNames.BillsLifecycleAddPayment, new { billId, amount = 1.25m, occurredAt = DateTime.UtcNow.ToString("o"), note = "cash" });
        // The bill is fresh, so the payment is its only lifecycle event.
        var payment = paid.GetProperty("lifecycleEvents").EnumerateArray().Single();
        payment.GetProperty("note").GetString().Should().Be("cash");
        // What is still due begins with total minus 1.25 at two decimals; a total of 10.00 gives
        // "8.75".
        paid.GetProperty("remainingDueLabel").GetString().Should().StartWith((total - 1.25m).ToString("0.00", CultureInfo.InvariantCulture));
        // The event is deleted by the id returned from the add, which leaves the list empty.
        var deleted = await Ok(MsgCommandsNames.BillsLifecycleDelete, new { billId, eventId = payment.GetProperty("id").GetString() });
        deleted.GetProperty("lifecycleEvents").GetArrayLength().Should().Be(0);
        // Submitted to the e-invoicing platform: a submission id and a status, the same when asked again.
        var submission = new { billId, merchandiseKind = "goods", paymentDate = DaysAgo(0) };
        var submitted = await Ok(MsgCommandsNames.BillsSubmitToPa, submission);
        Guid.TryParse(submitted.GetProperty("invoiceId").GetString(), out _).Should().BeTrue();
        submitted.GetProperty("status").GetString().Should().NotBeEmpty();
        (await Ok(MsgCommandsNames.BillsSubmitToPa, submission)).GetProperty("invoiceId").GetString().Should().Be(submitted.GetProperty("invoiceId").GetString());
    }

    [Fact]
    public async Task Job21_the_template_set_as_default_is_listed_as_default()
    {
        await Ok(MsgCommandsNames.TemplatesSave, new { name = "First", taxName = "VAT" });
        // Only the second template's id is kept; it becomes the default.
        var second = (await Ok(MsgCommandsNames.TemplatesSave, new { name = "Second", taxName = "VAT" })).GetProperty("templateId").GetString();

        await Ok(MsgCommandsNames.TemplatesSetDefault, new { templateId = second });
        var rows = (await Ok(MsgCommandsNames.TemplatesList)).GetProperty("rows").EnumerateArray().ToList();
        // Equal with one id means exactly one row is flagged default, and it is the second
        // template.
        rows.Where(r => r.GetProperty("isDefault").GetBoolean()).Select(r => r.GetProperty("id").GetString()).Should().Equal(second);
    }

    [Fact]
    public async Task Job23_a_customer_log_is_listed_with_its_date_and_the_csv_export_lists_the_customer()
    {
        // The id returned by the save is the key for the log and the CSV row.
        var customerId = (await Ok(MsgCommandsNames.CustomersSave, new { firstName = "Mia", lastName = "Berg", email = "mia@example.test", phoneNumber = "+4712345678" })).GetProperty("customer").GetProperty("id").GetString();
        await Ok(MsgCommandsNames.CustomersLogsAdd, new { customerId, message = "Called back" });

        // The customer is new, so its only log is the one just added.
        var log = (await Ok(MsgCommandsNames.CustomersLogsList, new { customerId })).GetProperty("logs").EnumerateArray().Single();
        log.GetProperty("message").GetString().Should().Be("Called back");
        // Only the year of the log's date is compared with the current UTC year.
        DateTime.Parse(log.GetProperty("dateUtcIso").GetString()!, CultureInfo.InvariantCulture).Year.Should().Be(DateTime.UtcNow.Year);
        // The export returns the CSV as base64 of UTF-8 text.
        var csv = Encoding.UTF8.GetString(Convert.FromBase64String((await Ok(MsgCommandsNames.CustomersExportCsv)).GetProperty("base64").GetString()!));
        // The row must hold id, first name, last name, email and phone, in that order and
        // comma-separated.
        csv.Should().Contain($"{customerId},Mia,Berg,mia@example.test,+4712345678");
    }

    [Fact]
    public async Task Job24_a_bound_barcode_finds_its_product_and_deleted_by_its_text_is_gone()
    {
        // The product is saved without barcodes, so after the delete its barcode list must be
        // empty.
        var productId = (await Ok(MsgCommandsNames.ProductsEditorSave, new { name = "Milk", totalPrice = 1.5m })).GetProperty("id").GetString();
        await Ok(MsgCommandsNames.ProductsBarcodesBind, new { productId, barcode = "5901234123457" });
        (await Ok(MsgCommandsNames.BillsEditorProductsByBarcode, new { barcode = "5901234123457" })).GetProperty("product").GetProperty("id").GetString().Should().Be(productId);

        // The barcode is deleted by its text alone, with no product id.
        await Ok(MsgCommandsNames.ProductsBarcodesDelete, new { barcode = "5901234123457" });
        (await Ok(MsgCommandsNames.ProductsBarcodesLoad, new { productId })).GetProperty("barcodes").GetArrayLength().Should().Be(0);
        (await backend.SendAsync(MsgCommandsNames.BillsEditorProductsByBarcode, new { barcode = "5901234123457" })).Ok.Should().BeFalse();
    }

    [Fact]
    public async Task Job26_the_export_summary_counts_the_seeded_bills_and_their_totals()
    {
        // The same range is used for both reads, so the difference counts only bills added between
        // them.
        var range = new { from = DaysAgo(40), to = DateTime.UtcNow.AddDays(1).ToString("yyyy-MM-dd") };
        // Bills seeded by earlier tests may already fall in the range, hence a before snapshot.
        var before = (await Ok(MsgCommandsNames.DataExportSummaryLoad, range)).GetProperty("summary");
        var ids = await SeedBillsAsync(2);

        var after = (await Ok(MsgCommandsNames.DataExportSummaryLoad, range)).GetProperty("summary");
        // Tax plus no-tax per summary. The growth must equal the sum of the two bills' label
        // totals; totals of 10 and 12.50 mean a growth of 22.50.
        decimal Sum(JsonElement s) => s.GetProperty("totalTax").GetDecimal() + s.GetProperty("totalNoTax").GetDecimal();
        (after.GetProperty("billCount").GetInt64() - before.GetProperty("billCount").GetInt64()).Should().Be(2);
        (Sum(after) - Sum(before)).Should().Be((await Task.WhenAll(ids.Select(TotalAsync))).Sum());
    }

    /// <summary>
    /// Seeds shop products and five bulk bills, then checks the search finds products matching
    /// "Product".
    /// </summary>
    [Fact]
    public async Task Job29_dev_seeds_store_products_and_the_requested_number_of_bills()
    {
        (await Ok(MsgCommandsNames.DevShopProductsSeed)).GetProperty("count").GetInt32().Should().BeGreaterThan(0);
        (await Ok(MsgCommandsNames.DevBillsSeedBulk, new { count = 5 })).GetProperty("seededCount").GetInt32().Should().Be(5);

        (await Ok(MsgCommandsNames.BillsEditorProductsSearch, new { search = "Product" })).GetProperty("products").GetArrayLength().Should().BeGreaterThan(0);
    }
}

/// <summary>Job 16 on an account of its own, so its seeded bills are the first (dated in the chart's last week).</summary>
public sealed class SalesDashboardJobTests(BackendFixture backend) : IClassFixture<BackendFixture>
{
    /// <summary>
    /// Signs in and unwraps the payload, as in the other class, on this class's own fixture.
    /// </summary>
    private async Task<JsonElement> Ok(string command, object? payload = null)
    {
        await backend.SignInAsync();
        return BackendFixture.Expect(await backend.SendAsync(command, payload)).Payload!.Value;
    }

    /// <summary>
    /// Sums every value of the series keyed InclTax; Single throws if that series is missing or
    /// appears twice.
    /// </summary>
    private async Task<decimal> EarningsInclTaxAsync() =>
        (await Ok(MsgCommandsNames.HomeEarningsChartLoad)).GetProperty("earningsChart").GetProperty("series").EnumerateArray()
            .Single(s => s.GetProperty("key").GetString() == "InclTax").GetProperty("values").EnumerateArray().Sum(v => v.GetDecimal());

    [Fact]
    public async Task Job16_the_earnings_chart_grows_by_the_totals_of_seeded_bills()
    {
        await Ok(MsgCommandsNames.DevBillsSeed, new { count = 1 }); // the chart reads the default template, which the first seed makes
        // Taken after the first seed, so only the next two bills count toward the growth.
        var before = await EarningsInclTaxAsync();
        // Two bills; the first is republished below with an earlier date.
        var ids = (await Ok(MsgCommandsNames.DevBillsSeed, new { count = 2 })).GetProperty("seededIds").EnumerateArray().Select(i => i.GetString()).ToList();
        // Dated the chart's first day (the default max date): in the namespace's zone its midnight is the day before in UTC.
        await SalesJobTests4.PublishFromEditorAsync(backend, ids[0]!, DateTime.UtcNow.Date.AddDays(-7));

        // Totals are read one by one from each bill's view label after the republish.
        var totals = new List<decimal>();
        foreach (var billId in ids)
            totals.Add(decimal.Parse((await Ok(MsgCommandsNames.BillsViewLoad, new { billId })).GetProperty("document").GetProperty("totalLabel").GetString()!.Split(' ')[0], CultureInfo.InvariantCulture));
        // Positive totals stop an unchanged chart from passing the equality below.
        totals.Should().OnlyContain(t => t > 0);
        (await EarningsInclTaxAsync() - before).Should().Be(totals.Sum());
    }
}
