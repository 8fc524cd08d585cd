using PelvaVo.StaticLib;
using ValnoNor.Tests.Support;

namespace ValnoNor.Tests.JobsSales;

/// <summary>Charts with a date the page gives (JOBS.md 16): the date is taken as a UTC date.</summary>
public sealed class ChartDateTests(BackendFixture backend) : IClassFixture<BackendFixture>
{
    [Theory]
    [InlineData(MsgCommandsNames.HomeEarningsChartLoad)]
    [InlineData(MsgCommandsNames.DataExplorerItemsChartLoad)]
    public async Task A_chart_loads_up_to_the_given_max_date(string command)
    {
        await backend.SignInAsync();
        BackendFixture.Expect(await backend.SendAsync(MsgCommandsNames.TemplatesSave, new { name = "Main", taxName = "VAT", companyName = "Ana SRL" }));

        var chart = await backend.SendAsync(command, new { maxDate = "2026-12-01" });

        chart.Ok.Should().BeTrue(chart.Error);
    }
}
