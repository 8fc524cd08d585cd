/*
 * Settlement kinds: LegacySimple at 0 is the default, and LifecycleEvents is 1.
 */
namespace PelvaVo.Models;

public enum CustomerBillSettlementKind
{
    LegacySimple = 0,
    LifecycleEvents = 1
}
