/*
 * Defines three time-series point records, for customers, earnings and items sold, each keyed by a
 * date and converting to and from its protobuf message. Dates travel as protobuf Timestamps.
 * Earning amounts travel as strings written and read with the same Formats.DecimalFormat provider,
 * so both directions must keep using it.
 */
using ValnoNor.Proto;
using Google.Protobuf.WellKnownTypes;
using PelvaVo.ResourceRepositories;

namespace PelvaVo.Models;

public record CustomerSeriesLineItem(DateTime Date, int Customers)
{
	/// <summary>
	/// Timestamp.FromDateTime rejects a DateTime whose Kind is not Utc, so Date must be UTC before
	/// calling this.
	/// </summary>
	public CustomerSeriesLineItemClass ToProto()
	{
		return new CustomerSeriesLineItemClass
		{
			Date = Timestamp.FromDateTime(Date),
			Customers = Customers
		};
	}

	public static CustomerSeriesLineItem FromProto(CustomerSeriesLineItemClass proto)
	{
		// ToDateTime yields a UTC DateTime, whatever Kind was used when the value was created.
		return new CustomerSeriesLineItem(proto.Date.ToDateTime(), proto.Customers);
	}
}

public record EarningSeriesLineItem(DateTime Date, decimal TaxAmount, decimal NoTaxAmount, decimal UnpaidAmount)
{
	public EarningSeriesLineItemClass ToProto()
	{
		// Amounts become strings rather than numbers, which keeps the exact decimal value across
		// the message.
		return new EarningSeriesLineItemClass
		{
			Date = Timestamp.FromDateTime(Date),
			TaxAmount = TaxAmount.ToString(Formats.DecimalFormat),
			NoTaxAmount = NoTaxAmount.ToString(Formats.DecimalFormat),
			UnpaidAmount = UnpaidAmount.ToString(Formats.DecimalFormat)
		};
	}

	public static EarningSeriesLineItem FromProto(EarningSeriesLineItemClass proto)
	{
		// decimal.Parse throws on a malformed or empty amount string, so every one of the three
		// fields must be filled by the sender.
		return new EarningSeriesLineItem(proto.Date.ToDateTime(),
			decimal.Parse(proto.TaxAmount, Formats.DecimalFormat),
			decimal.Parse(proto.NoTaxAmount, Formats.DecimalFormat),
			decimal.Parse(proto.UnpaidAmount, Formats.DecimalFormat));
	}
}

public record ItemSeriesLineItem(DateTime Date, long ItemsSold)
{
	public ItemSeriesLineItemClass ToProto()
	{
		return new ItemSeriesLineItemClass
		{
			Date = Timestamp.FromDateTime(Date),
			ItemsSold = ItemsSold
		};
	}

	public static ItemSeriesLineItem FromProto(ItemSeriesLineItemClass proto)
	{
		return new ItemSeriesLineItem(proto.Date.ToDateTime(), proto.ItemsSold);
	}
}
