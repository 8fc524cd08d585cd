/*
 * Builds chart payloads that carry a single series, with labels and values kept in item order. The
 * items and customers charts label points with dd-MM-yy dates and differ only in the counted field
 * and the series name key.
 */
using PelvaVo.Models;

namespace ValnoNor.ClientsV2.ClientLib.DataExplorer;

public static class ClientsV2DataExplorerMapper
{
    public static object MapSingleSeriesChart<T>(
        IReadOnlyList<T> items,
        Func<T, string> labelSelector,
        Func<T, long> valueSelector,
        string nameKey)
    {
        // Labels and values come from the same list in the same order, so index i of each
        // describes one point. Long counts are widened to double.
        var labels = items.Select(labelSelector).ToList();
        var values = items.Select(x => (double)valueSelector(x)).ToList();
        return new
        {
            labels,
            series = new object[]
            {
                new
                {
                    name = nameKey,
                    color = "--xs-color-primary",
                    values,
                },
            },
        };
    }

    public static object MapItemsChart(IReadOnlyList<ItemSeriesLineItem> items)
        => MapSingleSeriesChart(
            items,
            x => x.Date.ToString("dd-MM-yy"),
            x => x.ItemsSold,
            nameKey: "StatItemsSold");

    public static object MapCustomersChart(IReadOnlyList<CustomerSeriesLineItem> items)
        => MapSingleSeriesChart(
            items,
            x => x.Date.ToString("dd-MM-yy"),
            x => x.Customers,
            nameKey: "Customers");
}
