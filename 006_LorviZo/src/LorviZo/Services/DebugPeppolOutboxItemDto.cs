namespace LorviZo.Services
{
    /// <summary>
    /// Identifies a domain <c>PeppolOutboundInvoice</c> queue surface as carried on the debug WireStorage snapshot.
    /// </summary>
    /// <param name="QueueInvoiceId">Stable queue invoice row identifier.</param>
    /// <param name="Status">Canonical <c>PeppolQueueState</c> token preserved as transported.</param>
    /// <param name="LastProcessingErrorCode">Optional bounded diagnostic code preserved verbatim when present.</param>
    /// <param name="LastProcessingErrorMessage">Optional bounded diagnostic message preserved verbatim when present.</param>
    /// <param name="CreatedAtUtc">Canonical UTC creation timestamp preserved verbatim when present.</param>
    /// <param name="UpdatedAtUtc">Canonical UTC last transition timestamp preserved verbatim when present.</param>
    public sealed record DebugPeppolOutboxItemDto(
        string QueueInvoiceId,
        string Status,
        string? LastProcessingErrorCode,
        string? LastProcessingErrorMessage,
        DateTime? CreatedAtUtc,
        DateTime? UpdatedAtUtc);
}
