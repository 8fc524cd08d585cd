namespace LorviZo.Services
{
    /// <summary>Applied France PDP lifecycle row exposed through client bootstrap (stable presentation and audit identity).</summary>
    /// <param name="Id">Unique identity for the applied lifecycle row.</param>
    /// <param name="Kind">App-domain lifecycle kind code at the wire boundary.</param>
    /// <param name="SourceKind">Coarse source bucket code for the lifecycle evidence.</param>
    /// <param name="Amount">Decimal-as-string amount handed to the client for presentation parsing.</param>
    /// <param name="VatPercent">Decimal-as-string VAT percent handed to the client for presentation parsing.</param>
    /// <param name="CurrencyCode">ISO 4217 code for amounts on this row.</param>
    /// <param name="OccurredAt">Occurrence instant from app canonical ordering.</param>
    /// <param name="SourceReference">Correlation token into inbound or diverged comparison data.</param>
    /// <param name="SequenceIndex">Zero-based sequence index for stable rendering order.</param>
    /// <param name="StatusCode">France PDP flow-13 outcome label when present for this row.</param>
    public sealed record FrancePdpAppliedLifecycleEventDto(
        string Id,
        int Kind,
        int SourceKind,
        string Amount,
        string VatPercent,
        string CurrencyCode,
        DateTime OccurredAt,
        string SourceReference,
        int SequenceIndex,
        string? StatusCode);
}
