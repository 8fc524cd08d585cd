/*
 * Gathers the totals for a data export, each split into amounts with and without tax. These cover
 * bill and item counts, paid, unpaid and not-finalized sums, incoming credit notes and business
 * costs. Derived properties compute sales after credit notes and net profit on every read. They
 * walk BusinessCosts and split each cost into its net part and tax part according to its tax
 * scheme.
 */
using PelvaVo.StaticLib;
using ValnoNor.Proto;

namespace PelvaVo.Models;

public class DataExportSummary
{
    public required long BillCount {get;set;}
    public required long ItemCount {get;set;}
    public required decimal TotalTax {get;set;}
    public required decimal TotalNoTax { get; set; }
    /// <summary>
    /// These sums default to zero and are filled by the caller, and unlike the required members
    /// they need not be set at construction.
    /// </summary>
    public decimal NegativeBalanceTotalTax { get; set; }
    public decimal NegativeBalanceTotalNoTax { get; set; }

    public decimal PaidTotalTax { get; set; }
    public decimal PaidTotalNoTax { get; set; }
    
    public decimal UnpaidTotalTax { get; set; }
    public decimal UnpaidTotalNoTax { get; set; }

    public decimal NotFinalizedTotalTax { get; set; }
    public decimal NotFinalizedTotalNoTax { get; set; }
    

    public required IReadOnlyList<ItemSaleCountRecord> ItemSaleCountRecords {get;set;}
	public required IReadOnlyList<BusinessCost> BusinessCosts { get; set; }

    public required List<CustomerBill> Bills { get; set; }
	public List<IncomingCreditNote> IncomingCreditNotes { get; set; } = new();
	public decimal IncomingCreditNoteTotalTax { get; set; }
	public decimal IncomingCreditNoteTotalNoTax { get; set; }
	public long IncomingCreditNoteCount { get; set; }

    public decimal CostCreditNoteTotalTax { get; set; }
    public decimal CostCreditNoteTotalNoTax { get; set; }

	public decimal CreditsRefundsTotalTax { get => IncomingCreditNoteTotalTax; }
	public decimal CreditsRefundsTotalNoTax { get => IncomingCreditNoteTotalNoTax; }

	/// <summary>
	/// For example, paid totals of 1210 with tax and 1000 without, against incoming credit notes of
	/// 121 and 100, give 1089 and 900.
	/// </summary>
	public decimal SalesAfterCreditsTotalTax { get => PaidTotalTax - IncomingCreditNoteTotalTax; }
	public decimal SalesAfterCreditsTotalNoTax { get => PaidTotalNoTax - IncomingCreditNoteTotalNoTax; }

	public decimal CostsTax { get => _getCostsTax(); }
	public decimal CostsExclTax { get => _getCostsExclTax(); }
	public decimal NetProfitInclTax { get => _getNetProfitInclTax(); }
	public decimal NetProfitExclTax { get => _getNetProfitExclTax(); }

	#region Costs Normalization helpers
	/// <summary>
	/// A cost whose scheme is neither tax-included nor tax-excluded throws
	/// ArgumentOutOfRangeException when the property is read, and an empty cost list sums to zero.
	/// </summary>
	private decimal _getCostsTax()
	{
		return BusinessCosts.Select(x => x.TaxScheme switch
		{
			TaxScheme.TaxIncludedInProduct => TaxManager.GetTaxFromTotal(x.CostAmount, x.CostTaxPercentage),
			TaxScheme.TaxExcludedFromProduct => TaxManager.GetAddedTaxToPrice(x.CostAmount, x.CostTaxPercentage),
			_ => throw new ArgumentOutOfRangeException(),
		}).Sum();
	}

	/// <summary>
	/// A tax-excluded cost amount is already net, so it is taken as is, while a tax-included cost
	/// has its tax stripped out.
	/// </summary>
	private decimal _getCostsExclTax()
	{
		return BusinessCosts.Select(x => x.TaxScheme switch
		{
			TaxScheme.TaxIncludedInProduct => TaxManager.GetPriceWithoutTax(x.CostAmount, x.CostTaxPercentage),
			TaxScheme.TaxExcludedFromProduct => x.CostAmount,
			_ => throw new ArgumentOutOfRangeException(),
		}).Sum();
	}

	/// <summary>
	/// Revenue adds both paid totals and then subtracts each cost's net and tax parts, which are
	/// the same sums as CostsExclTax plus CostsTax. If those come to 100 and 21 against paid totals
	/// of 1210 and 1000, the result is 2210 minus 121, which is 2089.
	/// </summary>
	private decimal _getNetProfitInclTax()
	{
		//Sales - costs -> NetProfit
		//(how much money made minus how much spent)
		var revenue = PaidTotalTax + PaidTotalNoTax;
		var spentExclTax = BusinessCosts.Select(x => x.TaxScheme switch
		{
			TaxScheme.TaxIncludedInProduct => TaxManager.GetPriceWithoutTax(x.CostAmount, x.CostTaxPercentage),
			TaxScheme.TaxExcludedFromProduct => x.CostAmount,
			_ => throw new ArgumentOutOfRangeException(),
		}).Sum();
		var spentTax = BusinessCosts.Select(x => x.TaxScheme switch
		{
			TaxScheme.TaxIncludedInProduct => TaxManager.GetTaxFromTotal(x.CostAmount, x.CostTaxPercentage),
			TaxScheme.TaxExcludedFromProduct => TaxManager.GetAddedTaxToPrice(x.CostAmount, x.CostTaxPercentage),
			_ => throw new ArgumentOutOfRangeException(),
		}).Sum();
		return 	revenue - (spentExclTax + spentTax);
	}

	/// <summary>
	/// Net profit without tax: the paid net total less the net part of each cost, e.g. paid net
	/// 1000 and one 121 cost with tax included at 21 percent give 1000 minus 100, which is 900.
	/// </summary>
	private decimal _getNetProfitExclTax()
	{
		var spentExclTax = BusinessCosts.Select(x => x.TaxScheme switch
		{
			TaxScheme.TaxIncludedInProduct => TaxManager.GetPriceWithoutTax(x.CostAmount, x.CostTaxPercentage),
			TaxScheme.TaxExcludedFromProduct => x.CostAmount,
			_ => throw new ArgumentOutOfRangeException(),
		}).Sum();
		var spentTax = BusinessCosts.Select(x => x.TaxScheme switch
		{
			TaxScheme.TaxIncludedInProduct => TaxManager.GetTaxFromTotal(x.CostAmount, x.CostTaxPercentage),
			TaxScheme.TaxExcludedFromProduct => TaxManager.GetAddedTaxToPrice(x.CostAmount, x.CostTaxPercentage),
			_ => throw new ArgumentOutOfRangeException(),
		}).Sum();
		return 	PaidTotalNoTax - spentExclTax;
	}
	#endregion
}
