/*
 * Builds an export summary from customer bills, business costs and incoming credit notes.
 * Aggregate first asks every bill for its settled amounts and returns an error at the first bill
 * where that fails. Otherwise it totals tax and net amounts in several ways: across all bills, per
 * status bucket, for negative-balance line items and for credit notes. It also groups line items
 * into sale-count records. ToStatusBucket maps bill statuses to the buckets used both for the
 * not-finalized totals and for grouping those records.
 */
using ValnoNor.Proto;
using PelvaVo.StaticLib;
using PelvaVo.Types;

namespace PelvaVo.Models;

public static class DataExportSummaryAggregator
{
	/// <summary>
	/// Only Paid and Unpaid get their own bucket; Draft, Void and any status not listed here all
	/// land in NotFinalized.
	/// </summary>
	public static ExportStatusBucket ToStatusBucket(CustomerBillStatus status)
	{
		return status switch
		{
			CustomerBillStatus.Paid => ExportStatusBucket.Paid,
			CustomerBillStatus.Unpaid => ExportStatusBucket.Unpaid,
			CustomerBillStatus.Draft or
				CustomerBillStatus.Void => ExportStatusBucket.NotFinalized,
			_ => ExportStatusBucket.NotFinalized
		};
	}

	/// <summary>
	/// Passes an empty array, so the summary reports zero incoming credit notes with zero totals.
	/// </summary>
	public static Result<DataExportSummary, string> Aggregate(
		IReadOnlyList<CustomerBill> bills,
		IReadOnlyList<BusinessCost> businessCosts)
	{
		return Aggregate(bills, businessCosts, Array.Empty<IncomingCreditNote>());
	}

	public static Result<DataExportSummary, string> Aggregate(
		IReadOnlyList<CustomerBill> bills,
		IReadOnlyList<BusinessCost> businessCosts,
		IReadOnlyList<IncomingCreditNote> incomingCreditNotes)
	{
		// Kept at the same index as its bill, so the totals loop below can pair each bill with its
		// amounts by position.
		BillSettledAmounts[] settledAmounts = new BillSettledAmounts[bills.Count];
		for (int i = 0; i < bills.Count; i++)
		{
			ValueResult<BillSettledAmounts> lifecycle = bills[i].CalculateSettledAmounts();
			// Returns before anything is totalled, with a fixed message and the debug code taken
			// from the failing result.
			if (lifecycle.IsError)
				return Result<DataExportSummary, string>.AsError("LifecycleEvents not loaded",
					lifecycle.DebugCode);
			settledAmounts[i] = lifecycle.Value;
		}

		// Flattens line items from every bill, including Draft and Void ones, so ItemCount and the
		// negative-balance totals are not filtered by status.
		BillLineItem[] allItems = bills.SelectMany(x => x.SoldProductsInformation.LineItems).ToArray();
		(decimal NoTax, decimal Tax)[] negativeBalanceTotals = allItems
			.Where(x => x.Product.IsNegativeBalance)
			.Select(x => BillLineTaxCalculator.Compute(x.Product.TotalPrice, x.Product.TaxPercentage,
				x.Product.TaxScheme, x.SaleCount))
			.ToArray();

		// Only credit notes feed the CostCreditNote totals, while BusinessCosts in the summary
		// still gets the full list.
		BusinessCost[] creditNotes = businessCosts.Where(x => x.IsCreditNote).ToArray();
		// Reuses the caller's list when it already is one, otherwise copies it; the summary stores
		// this list and derives the count and totals from it.
		List<IncomingCreditNote> incomingNotes = incomingCreditNotes as List<IncomingCreditNote>
			?? incomingCreditNotes.ToList();

		decimal paidTax = 0m;
		decimal paidNoTax = 0m;
		decimal unpaidTax = 0m;
		decimal unpaidNoTax = 0m;
		// Draft and Void bills are skipped; every other bill splits into settled and outstanding
		// parts, e.g. SettledNoTax 60 and OutstandingNoTax 40 add 60 to paidNoTax and 40 to
		// unpaidNoTax, whatever its status says.
		for (int i = 0; i < bills.Count; i++)
		{
			switch (bills[i].Status)
			{
				case CustomerBillStatus.Draft or CustomerBillStatus.Void:
					continue;
			}

			BillSettledAmounts settled = settledAmounts[i];
			paidTax += settled.SettledTax;
			paidNoTax += settled.SettledNoTax;
			unpaidTax += settled.OutstandingTax;
			unpaidNoTax += settled.OutstandingNoTax;
		}

		// TotalTax and TotalNoTax cover all bills. Sale-count records group by bucket, name,
		// price, tax rate, tax inclusion and negative-balance flag, so one product sold on a Paid
		// and an Unpaid bill yields two records with summed SaleCount.
		return new Result<DataExportSummary, string>(
			new DataExportSummary
			{
				BillCount = bills.Count,
				ItemCount = allItems.Length,
				TotalTax = bills.Sum(x => x.TaxAmount),
				TotalNoTax = bills.Sum(x => x.TotalNoTax),

				PaidTotalTax = paidTax,
				PaidTotalNoTax = paidNoTax,

				UnpaidTotalTax = unpaidTax,
				UnpaidTotalNoTax = unpaidNoTax,

				NotFinalizedTotalTax = SumTax(bills, ExportStatusBucket.NotFinalized),
				NotFinalizedTotalNoTax = SumNoTax(bills, ExportStatusBucket.NotFinalized),

				NegativeBalanceTotalTax = negativeBalanceTotals.Sum(x => x.Tax),
				NegativeBalanceTotalNoTax = negativeBalanceTotals.Sum(x => x.NoTax),

				ItemSaleCountRecords = bills.SelectMany(bill => bill.SoldProductsInformation.LineItems,
						(bill, item) => new { Bill = bill, Item = item })
					.GroupBy(x => new
					{
						StatusBucket = ToStatusBucket(x.Bill.Status),
						x.Item.Product.Name,
						x.Item.Product.TotalPrice,
						x.Item.Product.TaxPercentage,
						IncludeTax = x.Item.Product.TaxScheme == TaxScheme.TaxIncludedInProduct,
						x.Item.Product.IsNegativeBalance
					})
					.Select(group => new ItemSaleCountRecord
					{
						ItemName = group.Key.Name,
						Sales = group.Sum(x => x.Item.SaleCount),
						UnitPrice = CurrencyManager.ToCtFormatString(group.Key.TotalPrice),
						TaxRate = CurrencyManager.ToCtFormatString(group.Key.TaxPercentage),
						TaxIncludedInPrice = group.Key.IncludeTax,
						IsNegativeBalance = group.Key.IsNegativeBalance,
						StatusBucket = (int)group.Key.StatusBucket
					})
					.ToArray(),

				BusinessCosts = businessCosts,
				Bills = bills as List<CustomerBill> ?? bills.ToList(),

				IncomingCreditNotes = incomingNotes,
				IncomingCreditNoteCount = incomingNotes.Count,
				IncomingCreditNoteTotalTax = incomingNotes.Sum(x => x.TaxAmount),
				IncomingCreditNoteTotalNoTax = incomingNotes.Sum(x => x.TotalNoTax),

				CostCreditNoteTotalTax = creditNotes.Sum(CostTax),
				CostCreditNoteTotalNoTax = creditNotes.Sum(CostExclTax)
			});
	}

	/// <summary>
	/// Filters through ToStatusBucket, so these totals agree with the buckets used in the
	/// sale-count records.
	/// </summary>
	private static decimal SumTax(IReadOnlyList<CustomerBill> bills, ExportStatusBucket bucket)
	{
		return bills.Where(x => ToStatusBucket(x.Status) == bucket).Sum(x => x.TaxAmount);
	}

	private static decimal SumNoTax(IReadOnlyList<CustomerBill> bills, ExportStatusBucket bucket)
	{
		return bills.Where(x => ToStatusBucket(x.Status) == bucket).Sum(x => x.TotalNoTax);
	}

	/// <summary>
	/// Tax-inclusive costs have their tax extracted from the amount; tax-exclusive ones have tax
	/// computed on top. Any other scheme throws, and that exception leaves Aggregate instead of
	/// becoming an error result.
	/// </summary>
	private static decimal CostTax(BusinessCost cost)
	{
		return cost.TaxScheme switch
		{
			TaxScheme.TaxIncludedInProduct => TaxManager.GetTaxFromTotal(cost.CostAmount, cost.CostTaxPercentage),
			TaxScheme.TaxExcludedFromProduct => TaxManager.GetAddedTaxToPrice(cost.CostAmount,
				cost.CostTaxPercentage),
			_ => throw new ArgumentOutOfRangeException(nameof(cost))
		};
	}

	/// <summary>
	/// A tax-exclusive cost amount is already the net amount and is returned unchanged.
	/// </summary>
	private static decimal CostExclTax(BusinessCost cost)
	{
		return cost.TaxScheme switch
		{
			TaxScheme.TaxIncludedInProduct => TaxManager.GetPriceWithoutTax(cost.CostAmount,
				cost.CostTaxPercentage),
			TaxScheme.TaxExcludedFromProduct => cost.CostAmount,
			_ => throw new ArgumentOutOfRangeException(nameof(cost))
		};
	}
}
