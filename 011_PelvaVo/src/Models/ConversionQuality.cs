/*
 * Three conversion quality levels, from Low at 0 to High at 2.
 */
namespace PelvaVo.Models;

public enum ConversionQuality
{
    Low = 0,
    Medium = 1,
    High = 2,
}
