using PelvaVo.Models;

namespace PelvaVo.StaticLib;

/// <summary>
/// Bill money split after the signed ledger sum: settled (used against the bill) and outstanding.
/// </summary>
public sealed record BillSettledAmounts(
    decimal SettledNoTax,
    decimal SettledTax,
    decimal SettledTotal,
    decimal OutstandingNoTax,
    decimal OutstandingTax,
    decimal OutstandingTotal,
    decimal LedgerPaidSum,
    bool IsFullySettled,
    CustomerBillSettlementKind SettlementKind);
