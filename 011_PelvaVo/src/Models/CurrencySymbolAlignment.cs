/*
 * Currency symbol placement: before the amount (Pre) or after it (Post).
 */
namespace PelvaVo.Models;

public enum CurrencySymbolAlignment
{
    Pre = 0,
    Post = 1
}
