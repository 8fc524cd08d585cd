/*
 * Carries one seat-price quote: variant, unit amount, currency and billing interval.
 */
using ValnoNor.Proto;

namespace LorviZo.Services;

public sealed record StripeSeatPriceClientQuote(
    StripeSeatVariant Variant,
    decimal UnitAmount,
    string Currency,
    string Interval,
    int IntervalCount);
