/*
 * Countries with fixed integers, where France at 0 is the default value.
 */
namespace PelvaVo.Models;

public enum Country
{
    France = 0,
    Belgium = 1,
    Luxembourg = 2,
    UnitedKingdom = 3,
    UnitedStates = 4,
    Canada = 5,
    Ireland = 6,
    Australia = 7
}
