/*
 * Shapes home-screen data into anonymous objects: one credit card per credit kind, label/value
 * quick stats and a three-series earnings line chart. Credit cards group credits by their
 * localized expiry label and sum what remains unused. Quick stats format money according to the
 * bill template's currency symbol placement. The two chart methods share series keys and colors,
 * and the empty variant carries no points.
 */
using System.Collections.Generic;
using LorviZo.Services;
using PelvaVo.ResourceRepositories;
using PelvaVo.Models;
using PelvaVo.StaticLib;

namespace ValnoNor.ClientsV2.ClientLib.Home;

public static class ClientsV2HomeMapper
{
    /// <summary>
    /// Always returns four cards in this fixed order, even when a credit source is empty.
    /// </summary>
    public static IReadOnlyList<object> MapCreditCards(ClientCreditData data, EntityLocales locales)
    {
        return
        [
            MapCreditCard(data.Bills, "BillCredit", locales),
            MapCreditCard(data.Emails, "EmailCredit", locales),
            MapCreditCard(data.Exports, "ExportCredit", locales),
            MapCreditCard(data.Scans, "BillScanCredit", locales),
        ];
    }

    private static object MapCreditCard(IEnumerable<ClientCredit> credits, string typeKey, EntityLocales locales)
    {
        var expiresPrefix = locales.Expires + ": ";
        // The key is the whole localized text, so ordering is by string rather than by date:
        // "Expires: 02/01/2025" sorts before "Expires: 15/12/2024". Each group sums Total minus
        // Used, so credits 10/4 and 5/5 give 6, and groups at zero or below are dropped.
        var creditDetails = credits
            .GroupBy(x => $"{expiresPrefix}{x.Expiry:dd/MM/yyyy}")
            .OrderBy(x => x.Key)
            .Select(g => new { month = g.Key, available = g.Sum(c => c.Total - c.Used) })
            .Where(x => x.available > 0)
            .ToList();

        if (creditDetails.Count == 0)
        {
            // The literal 0L keeps this row the same anonymous type as the query rows so that Add
            // compiles. It also means a card is never sent with an empty list.
            creditDetails.Add(new { month = locales.NoItemsFound + " - ", available = 0L });
        }

        return new
        {
            type = typeKey,
            creditDetails,
        };
    }

    public static IReadOnlyList<object> MapQuickStats(QuickStatsRecord stats, BillTemplate? template)
    {
        return
        [
            new { label = "Bills24H", value = stats.DayBills.Length.ToString() },
            new { label = "Bills7D", value = stats.WeekBills.Length.ToString() },
            new { label = "BillsMonth", value = stats.CalendarBills.Length.ToString() },
            new { label = "CustomersMonth", value = stats.CalendarCustomers.ToString() },
            new { label = "ItemsSoldMonth", value = stats.CalendarSoldItems.ToString() },
            new { label = "GrossIncomeMonth", value = FormatMoney(stats.CalendarGrossIncome) },
            new { label = "TaxMonth", value = FormatMoney(stats.CalendarTax) },
            new { label = "NetIncomeMonth", value = FormatMoney(stats.CalendarNetIncome) },
        ];

        // Without a template this returns the bare formatted amount. Pre gives "symbol amount",
        // Post gives "amount symbol", and any other alignment falls back to the bare amount.
        string FormatMoney(decimal amount)
        {
            if (template is null)
            {
                return CurrencyManager.ToDisplayFormatString(amount);
            }

            return template.CurrencySymbolAlignment switch
            {
                CurrencySymbolAlignment.Pre => template.CurrencyFormat + " " + CurrencyManager.ToDisplayFormatString(amount),
                CurrencySymbolAlignment.Post => CurrencyManager.ToDisplayFormatString(amount) + " " + template.CurrencyFormat,
                _ => CurrencyManager.ToDisplayFormatString(amount)
            };
        }
    }

    public static object MapEarningsChart(IReadOnlyList<EarningSeriesLineItem> items)
    {
        // Categories and every values list are projected from the same items, so index i in each
        // refers to the same date.
        return new
        {
            categories = items.Select(x => x.Date.ToString("dd-MM-yy")).ToList(),
            series = new[]
            {
                new
                {
                    // InclTax is TaxAmount plus NoTaxAmount, so 100 and 19 plot as 119.
                    key = "ExclTax",
                    color = "--home-line-chart-series-excl-tax",
                    values = items.Select(x => (double)x.NoTaxAmount).ToList(),
                },
                new
                {
                    key = "InclTax",
                    color = "--xs-color-primary",
                    values = items.Select(x => (double)(x.TaxAmount + x.NoTaxAmount)).ToList(),
                },
                new
                {
                    key = "Unpaid",
                    color = "--home-line-chart-series-unpaid",
                    values = items.Select(x => (double)x.UnpaidAmount).ToList(),
                },
            },
        };
    }

    /// <summary>
    /// Keys and colors must match MapEarningsChart.
    /// </summary>
    public static object MapEmptyEarningsChart()
    {
        return new
        {
            categories = new List<string>(),
            series = new[]
            {
                new { key = "ExclTax", color = "--home-line-chart-series-excl-tax", values = new List<double>() },
                new { key = "InclTax", color = "--xs-color-primary", values = new List<double>() },
                new { key = "Unpaid", color = "--home-line-chart-series-unpaid", values = new List<double>() },
            },
        };
    }
}
