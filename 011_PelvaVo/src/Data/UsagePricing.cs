/*
 * Empty class with no members, holding no pricing data or behavior.
 */
namespace PelvaVo.Data;

public class UsagePricing {
}
