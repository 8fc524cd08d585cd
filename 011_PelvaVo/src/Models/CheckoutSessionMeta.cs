namespace PelvaVo.Models;

/// <summary>
/// Slim mirror of Stripe's <c>Session</c> containing only the fields our callers consume.
/// Keeps Stripe entity classes out of <c>PelvaVo</c> consumers' surface area.
/// </summary>
/// <param name="Url">Stripe-hosted Checkout URL.</param>
public record CheckoutSessionMeta(string Url);
