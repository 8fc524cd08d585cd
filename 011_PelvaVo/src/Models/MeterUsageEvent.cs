/*
 * Immutable record of a quantity of one component item an org used within a period.
 */
namespace PelvaVo.Models;

public sealed record MeterUsageEvent(
    Guid OrgId,
    string ComponentKey,
    string ItemKey,
    long Quantity,
    DateTimeOffset PeriodStart,
    DateTimeOffset PeriodEnd,
    DateTimeOffset OccurredAt,
    string Identifier);
