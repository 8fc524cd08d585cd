/*
 * Reads and writes provider-specific lifecycle information as JSON using one shared set of
 * serializer options. Parse chooses the target type from the source kind, and Serialize chooses it
 * from the object's runtime type. Null input, or a kind or type not listed, yields null in both
 * directions.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace PelvaVo.Models;

public static class BillLifecycleProviderInformation   
{
  /// <summary>
  /// BillLifecycleEventMetadata also uses these options, so changing them changes its persisted
  /// JSON too.
  /// </summary>
  public static readonly JsonSerializerOptions JsonOptions = new()
  {
      PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
      DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
  };

  /// <summary>
  /// Returns object, so callers must cast the result, for example to
  /// FrancePdpLifecycleProviderInformation.
  /// </summary>
  public static object? Parse(BillLifecycleEventSourceKind sourceKind,
      JsonDocument? json) =>
              json is null ? null : sourceKind switch
              {
                  BillLifecycleEventSourceKind.FrancePdpLifecycle =>
                      JsonSerializer.Deserialize<FrancePdpLifecycleProviderInformation>(json, JsonOptions),
                  BillLifecycleEventSourceKind.ManuallyEntered =>
                      JsonSerializer.Deserialize<ManualEntryProviderInformation>(json, JsonOptions),
                  BillLifecycleEventSourceKind.InvoiceCheckout =>
                      JsonSerializer.Deserialize<InvoiceCheckoutProviderInformation>(json, JsonOptions),
                  _ => null
              };

  public static JsonDocument? Serialize(object? poco) => poco is null ? null : poco switch
  {
      FrancePdpLifecycleProviderInformation v =>
          JsonSerializer.SerializeToDocument(v, JsonOptions),
      ManualEntryProviderInformation v =>
          JsonSerializer.SerializeToDocument(v, JsonOptions),
      InvoiceCheckoutProviderInformation v =>
          JsonSerializer.SerializeToDocument(v, JsonOptions),
      _ => null
  };
}
