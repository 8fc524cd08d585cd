/*
 * Static read-only list of eight countries, built once by a collection expression when the type is
 * first used.
 */
using PelvaVo.Models;

namespace PelvaVo.Models;

public static class CountryConfiguration
{
    public static readonly IReadOnlyList<Country> ServerDrivenCardReaderEnabled =
    [
        Country.Belgium,
        Country.France,
        Country.Luxembourg,
        Country.UnitedKingdom,
        Country.UnitedStates,
        Country.Ireland,
        Country.Canada,
        Country.Australia
    ];
}
