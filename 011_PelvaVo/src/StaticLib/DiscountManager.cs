/*
 * Applies a percentage discount to a price: a discount of 20 on 50 gives 40.
 */
namespace PelvaVo.StaticLib;

public static class DiscountManager {
    
    public static decimal GetDiscountedPrice(decimal price, decimal discountPercentage) {
        return price - ((discountPercentage/100) * price);
    }
}
