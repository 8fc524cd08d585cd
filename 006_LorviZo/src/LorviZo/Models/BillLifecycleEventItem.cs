/*
 * Turns one gRPC lifecycle event message into an immutable model: string amounts become decimals
 * through Formats.DecimalFormat, blank optional strings become null, and the numeric enum fields
 * are cast straight to the local enums.
 */
using ValnoNor.Proto;
using PelvaVo.Models;
using PelvaVo.ResourceRepositories;

namespace LorviZo.Models;

/// <summary>Bill lifecycle ledger row from gRPC.</summary>
public sealed class BillLifecycleEventItem
{
    public required Guid Id { get; init; }
    public required BillLifecycleEventKind Kind { get; init; }
    public required BillLifecycleEventSourceKind SourceKind { get; init; }
    public decimal? Amount { get; init; }
    public decimal? VatPercent { get; init; }
    public string? CurrencyCode { get; init; }
    public required DateTime OccurredAt { get; init; }
    public required string MetadataJson { get; init; }
    public string? ManagedProviderInformationJson { get; init; }
    public required bool IsDeletable { get; init; }

    public static BillLifecycleEventItem FromProto(BillLifecycleEventClass proto)
    {
        // Guid.Parse throws on a malformed id, and the enum casts do no range check, so an unknown
        // proto value becomes an undefined enum member; MetadataJson falls back to empty so the
        // required property is never null.
        return new BillLifecycleEventItem
        {
            Id = Guid.Parse(proto.Id),
            Kind = (BillLifecycleEventKind)proto.Kind,
            SourceKind = (BillLifecycleEventSourceKind)proto.SourceKind,
            Amount = ParseOptionalDecimal(proto.Amount),
            VatPercent = ParseOptionalDecimal(proto.VatPercent),
            CurrencyCode = string.IsNullOrWhiteSpace(proto.CurrencyCode) ? null : proto.CurrencyCode,
            OccurredAt = proto.OccurredAt.ToDateTime(),
            MetadataJson = proto.MetadataJson ?? string.Empty,
            ManagedProviderInformationJson =
                string.IsNullOrWhiteSpace(proto.ManagedProviderInformationJson)
                    ? null
                    : proto.ManagedProviderInformationJson,
            IsDeletable = proto.IsDeletable
        };
    }

    /// <summary>
    /// Blank or whitespace gives null, keeping a missing amount apart from zero; any other text
    /// that does not parse throws.
    /// </summary>
    private static decimal? ParseOptionalDecimal(string raw)
    {
        if (string.IsNullOrWhiteSpace(raw))
            return null;

        return decimal.Parse(raw, Formats.DecimalFormat);
    }
}
