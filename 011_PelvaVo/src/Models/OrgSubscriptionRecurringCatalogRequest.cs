namespace PelvaVo.Models;

/// <summary>
/// Slim parameter bag for <c>ISubscriptionService.EnsureRecurringIxbetorProductPricesAsync</c>.
/// Mirrors the inputs of Stripe's legacy <c>Product</c> + <c>Plan</c> creation flow tier-by-tier.
/// </summary>
/// <param name="ProductName">Display name for the ixbetorProduct (only used at Product creation time).</param>
/// <param name="IdempotencyKeyPrefix">
/// Prefix used to derive (and reuse) the Stripe Idempotency-Key for any Product/Plan create call,
/// since legacy Stripe Products can't carry metadata to identify an existing one by lookup.
/// </param>
/// <param name="MonthlyAmountUsd">Pricetag in USD for the monthly-cadence Plan.</param>
/// <param name="WeeklyAmountUsd">Pricetag in USD for the weekly-cadence Plan.</param>
/// <param name="ExistingProductId">Persisted Stripe Product ID, if a prior bootstrap already ran.</param>
/// <param name="ExistingMonthlyPriceId">Persisted Stripe Plan ID for the monthly cadence, if any.</param>
/// <param name="ExistingWeeklyPriceId">Persisted Stripe Plan ID for the weekly cadence, if any.</param>
/// <param name="Metadata">Optional key/value pairs carried along with the request.</param>
public sealed record OrgSubscriptionRecurringCatalogRequest(
    string ProductName,
    string IdempotencyKeyPrefix,
    decimal MonthlyAmountUsd,
    decimal WeeklyAmountUsd,
    string? ExistingProductId,
    string? ExistingMonthlyPriceId,
    string? ExistingWeeklyPriceId,
    IReadOnlyDictionary<string, string>? Metadata = null
);

/// <summary>
/// Result of <c>ISubscriptionService.EnsureRecurringIxbetorProductPricesAsync</c>.
/// All three IDs are guaranteed non-null and active on a successful return.
/// </summary>
/// <param name="ProductId">Stripe Product ID.</param>
/// <param name="MonthlyPriceId">Stripe Plan ID for the monthly cadence.</param>
/// <param name="WeeklyPriceId">Stripe Plan ID for the weekly cadence.</param>
public sealed record OrgSubscriptionRecurringCatalogPrices(
    string ProductId,
    string MonthlyPriceId,
    string WeeklyPriceId
);
