/*
 * Maps the five handled Currency values to the lowercase ISO codes Stripe expects; any other value
 * throws ArgumentOutOfRangeException, so each new currency needs its own case.
 */
using PelvaVo.Models;

namespace PelvaVo.Models;

public static class CurrencyExtensions
{
    public static string ToStripeIso(this Currency currency) => currency switch
    {
        Currency.EUR => "eur",
        Currency.USD => "usd",
        Currency.GBP => "gbp",
        Currency.INR => "inr",
        Currency.CHF => "chf",
        _ => throw new ArgumentOutOfRangeException(nameof(currency), currency, null)
    };
}
