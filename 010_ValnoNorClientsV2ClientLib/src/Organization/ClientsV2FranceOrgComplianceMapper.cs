/*
 * Turns France organisation compliance settings into an anonymous object with camelCase property
 * names and wraps it, or an error, in a BridgeInvokeResponse. MapResult chooses Fail or Ok from
 * the result, and MapSettingsPayload normalises strings and timestamps on the way.
 */
namespace ValnoNor.ClientsV2.ClientLib.Organization;

/// <summary>Maps France org compliance settings to camelCase JSON without UI tokens.</summary>
public static class ClientsV2FranceOrgComplianceMapper
{
  public static object MapSettingsPayload(PelvaVo.Models.FranceOrgComplianceSettings settings)
  {
    if (settings is null)
    {
      throw new System.ArgumentNullException(nameof(settings));
    }

    // A null mandate throws with parameter name mandate, since every nested field is read from it.
    // A null country or next step becomes an empty string, while blank mandate strings become
    // null.
    var mandate = settings.Mandate ?? throw new System.ArgumentNullException("mandate");
    return new
    {
      countryIsoCode = settings.CountryIsoCode ?? string.Empty,
      isSetupComplete = settings.IsSetupComplete,
      nextStep = settings.NextStep ?? string.Empty,
      mandate = new
      {
        systemStatus = BlankToNull(mandate.SystemStatus),
        paStatusCode = BlankToNull(mandate.PaStatusCode),
        startDate = mandate.StartDate?.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture),
        signedAt = ToIso(mandate.SignedAt),
        submittedAt = ToIso(mandate.SubmittedAt),
        reviewedAt = ToIso(mandate.ReviewedAt),
        activatedAt = ToIso(mandate.ActivatedAt),
        lastErrorCode = BlankToNull(mandate.LastErrorCode),
        hasCurrentRequest = mandate.HasCurrentRequest,
        hasSignedMandateDocument = mandate.HasSignedMandateDocument,
        canContinueSetup = mandate.CanContinueSetup,
        requiresSupportIntervention = mandate.RequiresSupportIntervention,
      },
    };
  }

  public static ValnoNor.ClientsV2.UiBridge.BridgeInvokeResponse MapResult(
    string correlationId,
    PelvaVo.Types.Result<PelvaVo.Models.FranceOrgComplianceSettings, string> result)
  {
    if (result is null)
    {
      throw new System.ArgumentNullException(nameof(result));
    }

    if (result.IsError)
    {
      return Fail(correlationId, result.Error);
    }

    return Ok(correlationId, MapSettingsPayload(result.Value));
  }

  /// <summary>
  /// Serializes the payload to a JsonElement with the bridge JSON options and marks the response
  /// successful with no error.
  /// </summary>
  internal static ValnoNor.ClientsV2.UiBridge.BridgeInvokeResponse Ok(
    string correlationId,
    object payload)
  {
    return new ValnoNor.ClientsV2.UiBridge.BridgeInvokeResponse(
      correlationId,
      true,
      System.Text.Json.JsonSerializer.SerializeToElement(
        payload,
        ValnoNor.ClientsV2.ClientLib.Bridge.ClientsV2BridgeJson.Options),
      null,
      null);
  }

  /// <summary>
  /// Sets the success flag to false with no data and passes the error text through as given.
  /// </summary>
  internal static ValnoNor.ClientsV2.UiBridge.BridgeInvokeResponse Fail(
    string correlationId,
    string error)
  {
    return new ValnoNor.ClientsV2.UiBridge.BridgeInvokeResponse(
      correlationId,
      false,
      null,
      error,
      null);
  }

  /// <summary>
  /// Keeps values trimmed, so " ACTIVE " becomes "ACTIVE"; a whitespace-only value becomes null.
  /// </summary>
  private static string? BlankToNull(string? value)
  {
    return string.IsNullOrWhiteSpace(value) ? null : value.Trim();
  }

  /// <summary>
  /// Normalises to UTC before writing the round-trip "O" format. UTC values pass through, Local
  /// values are converted, and Unspecified values are relabelled as UTC without shifting, so an
  /// unspecified 10:00 is written as 10:00 with a Z suffix.
  /// </summary>
  private static string? ToIso(System.DateTime? value)
  {
    if (value is not { } dt)
    {
      return null;
    }

    var utc = dt.Kind == System.DateTimeKind.Utc
      ? dt
      : dt.Kind == System.DateTimeKind.Local
        ? dt.ToUniversalTime()
        : System.DateTime.SpecifyKind(dt, System.DateTimeKind.Utc);
    return utc.ToString("O", System.Globalization.CultureInfo.InvariantCulture);
  }
}
