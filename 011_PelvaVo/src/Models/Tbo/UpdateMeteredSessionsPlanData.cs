/*
 * Immutable set of display name, prices and time spans for updating a metered sessions plan.
 */
namespace PelvaVo.Models.Tbo;

public record UpdateMeteredSessionsPlanData(
    string DisplayName,
    decimal InitialPrice,
    TimeSpan InitialTimeSpan,
    decimal PricePerMeteredTimeSpan,
    TimeSpan MeteredTimeSpan);
