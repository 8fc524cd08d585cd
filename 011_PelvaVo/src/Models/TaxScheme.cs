/*
 * Tax schemes: tax included in the product (0) or excluded from it (1).
 */
namespace PelvaVo.Models;

public enum TaxScheme
{
    TaxIncludedInProduct = 0,
    TaxExcludedFromProduct = 1
}
