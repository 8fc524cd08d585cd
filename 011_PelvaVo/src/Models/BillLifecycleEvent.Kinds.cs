/*
 * Two enums classify bill lifecycle events, one by kind and one by source. Both start at 1, so a
 * default zero value matches no named case.
 */
namespace PelvaVo.Models;

public enum BillLifecycleEventKind
{
    Payment = 1,
    Informational = 2
}

public enum BillLifecycleEventSourceKind
{
    FrancePdpLifecycle = 1,
    ManuallyEntered = 2,
    InvoiceCheckout = 3
}
