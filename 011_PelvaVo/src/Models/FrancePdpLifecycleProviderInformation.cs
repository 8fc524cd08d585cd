/*
 * A plain mutable holder of optional identifiers, status and reason codes, a text reason and an
 * optional index for one lifecycle notification. It has no behaviour of its own.
 */
namespace PelvaVo.Models;

public sealed class FrancePdpLifecycleProviderInformation
{
    public string? NotificationId { get; set; }
    public string? InvoiceId { get; set; }
    public string? NotificationKey { get; set; }
    public string? Carrier { get; set; }
    public string? StatusCode { get; set; }
    public string? RawStatusCode { get; set; }
    public string? PeppolResponseCode { get; set; }
    public string? PhaseStatusCode { get; set; }
    public string? MessageTypeCode { get; set; }
    public string? ReasonCode { get; set; }
    public string? ReasonText { get; set; }
    public string? NotificationDocumentId { get; set; }
    /// <summary>
    /// The index is nullable, so "not provided" stays distinct from index 0.
    /// </summary>
    public int? CharacteristicIndex { get; set; }
    public string? WebhookInvocationUlid { get; set; }
}
