/*
 * Horizontal alignment choices; Center is 2, numbered after Right rather than between.
 */
namespace PelvaVo.Models;

public enum BillElementAlignment
{
    Left = 0,
    Right = 1,
    Center = 2
}
