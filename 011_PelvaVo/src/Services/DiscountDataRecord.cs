/*
 * Gives the percentage a price fell, rounded to two places; for example 80 to 60 gives 25.00.
 */
namespace PelvaVo.Services;

public record DiscountDataRecord(decimal OldPrice, decimal NewPrice)
{
    public decimal DiscountPercentage => Math.Round((OldPrice - NewPrice) / OldPrice * 100, 2);
}
