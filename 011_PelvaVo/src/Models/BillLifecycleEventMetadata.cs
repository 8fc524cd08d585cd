using System.Text.Json;
using System.Text.Json.Serialization;

namespace PelvaVo.Models;

/// <summary>
/// Plain-CLR view of BillLifecycleEvent.Metadata.
/// </summary>
public sealed record BillLifecycleEventMetadata
{
    /// <summary>
    /// Parameterless constructor kept for JSON deserialization; callers using it directly must
    /// still set the required LocaleKey in an object initializer.
    /// </summary>
    public BillLifecycleEventMetadata()
    { }

    /// <summary>ResX key for the narrative sentence, e.g. <c>BillLifecycleSourceInvoiceCheckout</c>.</summary>
    public required string LocaleKey { get; init; }

    /// <summary>Optional reviewer-entered note (<c>Status = Added</c>).</summary>
    public string? Note { get; init; }

    /// <summary>True when <c>NetAmount</c> was computed from tax percent rather than explicit amount_ttc.</summary>
    public bool? AmountDerived { get; init; }

    /// <summary>Serialize to <c>JsonDocument</c> for persistence (nvarchar(max) JSON).</summary>
    public JsonDocument ToJsonDocument() =>
        JsonSerializer.SerializeToDocument(this, BillLifecycleProviderInformation.JsonOptions);

    /// <summary>Parse a persisted metadata document. Never returns null.</summary>
    public static BillLifecycleEventMetadata Parse(JsonDocument json) =>
        JsonSerializer.Deserialize<BillLifecycleEventMetadata>(json, BillLifecycleProviderInformation.JsonOptions)
        ?? new BillLifecycleEventMetadata { LocaleKey = string.Empty };
}
