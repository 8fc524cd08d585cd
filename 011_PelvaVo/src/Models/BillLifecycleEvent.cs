using System.ComponentModel.DataAnnotations;
using System.Text.Json;

namespace PelvaVo.Models;

/// <summary>
/// Append-only billing lifecycle fact.
/// </summary>
public class BillLifecycleEvent {
    /// <summary>
    /// Rows are only appended, never changed, so fixes are written as new events.
    /// </summary>
    [Key]
    public Guid Id { get; set; }

    /// <summary>Customer bill this event belongs to.</summary>
    public Guid? CustomerBillId { get; set; }
    /// <summary>
    /// Both anchors are optional, so an event can belong to a bill, a cost row, both or neither.
    /// </summary>
    public CustomerBill? CustomerBill { get; set; }

    /// <summary>Optional cost-row anchor.</summary>
    public Guid? BusinessCostId { get; set; }
    public BusinessCost? BusinessCost { get; set; }

    public required BillLifecycleEventKind Kind { get; set; }
    public required BillLifecycleEventSourceKind SourceKind { get; set; }

    /// <summary>Monetary amount when known.</summary>
    public decimal? Amount { get; set; }

    /// <summary>VAT percent, when recorded.</summary>
    public decimal? VatPercent { get; set; }

    /// <summary>ISO-4217 currency code.</summary>
    [MaxLength(8)]
    public string? CurrencyCode { get; set; }

    /// <summary>When the fact occurred.</summary>
    public required DateTime OccurredAt { get; set; }

    /// <summary>Opaque stable reference of the source.</summary>
    [MaxLength(128)]
    public required string SourceReference { get; set; }

    /// <summary>
    /// Orders events of the same source or bill that share an OccurredAt; it defaults to zero when
    /// not set.
    /// </summary>
    public int SequenceIndex { get; set; }

    /// <summary>
    /// Required, so even an event with nothing extra to store must carry a JSON document.
    /// </summary>
    public required JsonDocument Metadata { get; set; }

    /// <summary>
    /// Optional, so it is null when no provider information was recorded.
    /// </summary>
    public JsonDocument? ManagedProviderInformation { get; set; }

    public required DateTime CreatedDate { get; set; }
    public Guid? CreatedByUserId { get; set; }
}
