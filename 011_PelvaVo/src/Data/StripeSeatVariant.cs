/*
 * Seat billing variants by term, with Unspecified at zero as the default.
 */
namespace PelvaVo.Data;

public enum StripeSeatVariant
{
    Unspecified = 0,
    BasicSeat1Month = 1,
    BasicSeat3Months = 2,
    BasicSeat1Year = 3
}
