/*
 * Drives sales commands through the fixture's UI bridge and reads the JSON replies. The tests
 * check that saved templates, customers, products and discounts come back from their lists, that a
 * new namespace reads zero stats, and that publishing a bill without credits is refused. Most
 * calls go through the Ok helper, which signs in and unwraps the reply payload. The one test that
 * expects a failure calls backend.SendAsync directly so it can read Ok and ErrorCode. Through
 * IClassFixture every test in the class shares one BackendFixture, so data one test saves may be
 * visible to the others.
 */
using System.Text.Json;
using PelvaVo.StaticLib;
using ValnoNor.ClientsV2.UiBridge;
using ValnoNor.Tests.Support;

namespace ValnoNor.Tests.JobsSales;

/// <summary>Sales jobs (JOBS.md 16–29) through the bridge, against the back-end stand-in.</summary>
public sealed class SalesJobTests(BackendFixture backend) : IClassFixture<BackendFixture>
{
    /// <summary>
    /// Signs in before every command, then hands the reply to BackendFixture.Expect and returns its
    /// payload. The null-forgiving Value assumes a successful reply carries a payload, so a test
    /// that expects an error must not come through here.
    /// </summary>
    private async Task<JsonElement> Ok(string command, object? payload = null)
    {
        await backend.SignInAsync();
        return BackendFixture.Expect(await backend.SendAsync(command, payload)).Payload!.Value;
    }

    /// <summary>
    /// Each call saves another template named "Main" and returns the templateId the save reply
    /// carries, which callers then look for in later replies.
    /// </summary>
    private async Task<string> SaveTemplateAsync() =>
        (await Ok(MsgCommandsNames.TemplatesSave, new { name = "Main", taxName = "VAT", companyName = "Ana SRL" })).GetProperty("templateId").GetString()!;

    [Fact]
    public async Task Dashboard_quick_stats_read_zero_for_a_new_namespace()
    {
        // The stats array is materialised once so it can be searched twice: once for labels, once
        // for one value.
        var stats = (await Ok(MsgCommandsNames.HomeQuickStatsLoad)).GetProperty("stats").EnumerateArray().ToList();

        // Contain with a collection passes only when both labels are present among the stat
        // labels.
        stats.Select(s => s.GetProperty("label").GetString()).Should().Contain(["Bills24H", "GrossIncomeMonth"]);
        // Single fails if "BillsMonth" is missing or appears twice. The value is compared as the
        // string "0", not as a number.
        stats.Single(s => s.GetProperty("label").GetString() == "BillsMonth").GetProperty("value").GetString().Should().Be("0");
    }

    [Fact]
    public async Task Bill_editor_offers_the_saved_template_and_finds_a_saved_product_by_name()
    {
        var templateId = await SaveTemplateAsync();
        await Ok(MsgCommandsNames.ProductsEditorSave, new { name = "Tea", totalPrice = 4.5m, taxPercentage = 9m, isTaxIncluded = true });

        (await Ok(MsgCommandsNames.BillsEditorLoad)).GetProperty("templates").EnumerateArray()
            .Select(t => t.GetProperty("id").GetString()).Should().Contain(templateId);
        // Only the first search hit is read. This assumes "Tea" is found first or alone.
        var found = (await Ok(MsgCommandsNames.BillsEditorProductsSearch, new { search = "Tea" })).GetProperty("products")[0];
        found.GetProperty("price").GetDecimal().Should().Be(4.5m);
    }

    [Fact]
    public async Task Publishing_a_new_bill_without_credits_asks_for_credits()
    {
        var templateId = await SaveTemplateAsync();
        var customerId = (await Ok(MsgCommandsNames.CustomersSave, new { firstName = "Eva", lastName = "Lind" })).GetProperty("customer").GetProperty("id").GetString();
        // The product id is fed into the publish line item below, so the bill refers to a real
        // saved product.
        var productId = (await Ok(MsgCommandsNames.ProductsEditorSave, new { name = "Cake", totalPrice = 3m })).GetProperty("id").GetString();

        // Uses SendAsync rather than Ok because a failed reply is expected here.
        var publish = await backend.SendAsync(MsgCommandsNames.BillsEditorPublish, new
        {
            customerId, templateId, effectiveDateLocal = "2026-01-05",
            lineItems = new[] { new { productId, count = 2, product = new { price = 3m, taxPercentage = 0m, taxScheme = "TaxIncludedInProduct" } } },
        });

        publish.Ok.Should().BeFalse();
        // The refusal must carry the specific NeedsCredits code, not just any failure.
        publish.ErrorCode.Should().Be(ClientsV2BridgeErrorCodes.NeedsCredits);
    }

    [Fact]
    public async Task A_saved_template_comes_back_from_the_template_list()
    {
        var templateId = await SaveTemplateAsync();

        var rows = (await Ok(MsgCommandsNames.TemplatesList)).GetProperty("rows").EnumerateArray();
        // The row must match on both id and companyName, so the list is shown to carry the company
        // saved with the template.
        rows.Should().Contain(r => r.GetProperty("id").GetString() == templateId && r.GetProperty("companyName").GetString() == "Ana SRL");
    }

    [Fact]
    public async Task A_saved_customer_comes_back_from_the_customer_list()
    {
        var saved = await Ok(MsgCommandsNames.CustomersSave, new { firstName = "Ion", lastName = "Pop", email = "ion@example.test", companyName = "Acme SRL" });
        var id = saved.GetProperty("customer").GetProperty("id").GetString();

        var listed = (await Ok(MsgCommandsNames.CustomersList)).GetProperty("customers").EnumerateArray().Single(c => c.GetProperty("id").GetString() == id);
        // displayName is expected to join first and last name with one space: "Ion" and "Pop" give
        // "Ion Pop".
        listed.GetProperty("displayName").GetString().Should().Be("Ion Pop");
        listed.GetProperty("email").GetString().Should().Be("ion@example.test");
    }

    [Fact]
    public async Task A_saved_product_and_discount_come_back_from_their_lists()
    {
        var id = (await Ok(MsgCommandsNames.ProductsEditorSave, new { name = "Coffee", totalPrice = 12.5m, taxPercentage = 19m, isTaxIncluded = true })).GetProperty("id").GetString();
        // The discount lists the new product's id in productIds, tying it to the product saved
        // just above.
        await Ok(MsgCommandsNames.DiscountsEditorSave, new { name = "Morning", percentage = 10, dateFrom = "2026-01-01", dateTo = "2026-12-31", timeFrom = "08:00", timeTo = "10:00", productIds = new[] { id } });

        var product = (await Ok(MsgCommandsNames.ProductsList)).GetProperty("products").EnumerateArray().Single(p => p.GetProperty("id").GetString() == id);
        // The amount comes back as a formatted string. Checking only the prefix "12.50" leaves
        // anything after the number unpinned.
        product.GetProperty("amount").GetString().Should().StartWith("12.50");
        (await Ok(MsgCommandsNames.DiscountsList)).GetProperty("discounts").EnumerateArray()
            .Should().Contain(d => d.GetProperty("name").GetString() == "Morning" && d.GetProperty("percentage").GetDecimal() == 10m);
    }

    [Fact]
    public async Task Data_export_offers_its_grouping_modes_and_an_empty_history()
    {
        (await Ok(MsgCommandsNames.DataExportGroupingModesList)).GetProperty("modes").EnumerateArray()
            .Select(m => m.GetProperty("id").GetString()).Should().Contain(["Year", "Month", "Day"]);
        (await Ok(MsgCommandsNames.DataExportHistoryList, new { from = "2026-01-01", to = "2026-12-31" })).GetProperty("records").GetArrayLength().Should().Be(0);
    }
}
