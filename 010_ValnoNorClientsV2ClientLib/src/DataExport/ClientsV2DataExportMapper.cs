using System.Globalization;
using PelvaVo.Extensions;
using PelvaVo.Models;
using PelvaVo.ResourceRepositories;
using PelvaVo.Services;

namespace ValnoNor.ClientsV2.ClientLib.DataExport;

/// <summary>Maps data export models to the shapes the export screens read.</summary>
public static class ClientsV2DataExportMapper
{
    /// <summary>For example "Data export 2024-03-05 1430.zip".</summary>
    public static string FormatZipExportFileName(EntityLocales locales, DateTime now) =>
        $"{locales.DataExport} {now.ToString("yyyy-MM-dd HHmm", CultureInfo.InvariantCulture)}.zip";

    /// <summary>For example "Data export 2024-03-05 1430.xlsx".</summary>
    public static string FormatSpreadsheetFileName(EntityLocales locales, DateTime now) =>
        $"{locales.DataExport} {now.ToString("yyyy-MM-dd HHmm", CultureInfo.InvariantCulture)}.xlsx";

    public static object MapGroupingMode(BillTimestampGroupingMode mode, ClientLanguage language) =>
        new { id = mode.ToString(), name = mode.GetLocalName(language) };

    public static object MapSummary(DataExportSummary s) =>
        new
        {
            billCount = s.BillCount,
            itemCount = s.ItemCount,
            totalTax = s.TotalTax,
            totalNoTax = s.TotalNoTax,
            paidTotalTax = s.PaidTotalTax,
            paidTotalNoTax = s.PaidTotalNoTax,
            unpaidTotalTax = s.UnpaidTotalTax,
            unpaidTotalNoTax = s.UnpaidTotalNoTax,
            notFinalizedTotalTax = s.NotFinalizedTotalTax,
            notFinalizedTotalNoTax = s.NotFinalizedTotalNoTax,
            negativeBalanceTotalTax = s.NegativeBalanceTotalTax,
            negativeBalanceTotalNoTax = s.NegativeBalanceTotalNoTax,
            creditsRefundsTotalTax = s.CreditsRefundsTotalTax,
            creditsRefundsTotalNoTax = s.CreditsRefundsTotalNoTax,
            salesAfterCreditsTotalTax = s.SalesAfterCreditsTotalTax,
            salesAfterCreditsTotalNoTax = s.SalesAfterCreditsTotalNoTax,
            incomingCreditNoteCount = s.IncomingCreditNoteCount,
            costsTax = s.CostsTax,
            costsExclTax = s.CostsExclTax,
            netProfitInclTax = s.NetProfitInclTax,
            netProfitExclTax = s.NetProfitExclTax,
            businessCostCount = s.BusinessCosts.Count,
        };

    public static object MapHistoryRecord(DataExportRecord r) =>
        new
        {
            id = r.Id.ToString(),
            dateRecorded = r.DateRecorded,
            startDate = r.StartDate,
            endDate = r.EndDate,
            strayFileId = r.StrayFileId.ToString(),
        };
}
