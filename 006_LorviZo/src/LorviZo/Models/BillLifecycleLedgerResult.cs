/*
 * Builds the ledger view from the gRPC response, mapping each event through
 * BillLifecycleEventItem.FromProto and parsing the three totals from strings.
 */
using ValnoNor.Proto;
using PelvaVo.Models;
using PelvaVo.ResourceRepositories;

namespace LorviZo.Models;

public sealed class BillLifecycleLedgerResult
{
    public required IReadOnlyList<BillLifecycleEventItem> Events { get; init; }
    public required decimal TotalPaid { get; init; }
    public required decimal RemainingDue { get; init; }
    public required decimal LedgerPaidSum { get; init; }
    public string? CurrencyCode { get; init; }
    public required CustomerBillSettlementKind SettlementKind { get; init; }

    public static BillLifecycleLedgerResult FromProto(BillLifecycleEventsResponse proto)
    {
        // Events are copied into a List so the mapping runs once, not on every enumeration.
        return new BillLifecycleLedgerResult
        {
            Events = proto.Events.Select(BillLifecycleEventItem.FromProto).ToList(),
            TotalPaid = ParseDecimal(proto.TotalPaid),
            RemainingDue = ParseDecimal(proto.RemainingDue),
            LedgerPaidSum = ParseDecimal(proto.LedgerPaidSum),
            CurrencyCode = string.IsNullOrWhiteSpace(proto.CurrencyCode) ? null : proto.CurrencyCode,
            SettlementKind = (CustomerBillSettlementKind)proto.SettlementKind
        };
    }

    /// <summary>
    /// Unlike the optional event amounts, a blank total reads as zero rather than null; non-blank
    /// text that does not parse throws.
    /// </summary>
    private static decimal ParseDecimal(string raw)
    {
        if (string.IsNullOrWhiteSpace(raw))
            return decimal.Zero;

        return decimal.Parse(raw, Formats.DecimalFormat);
    }
}
