/*
 * Loads France organisation compliance settings for the UI bridge. It checks that the bootstrap is
 * initialized and the token is not cancelled, logs a start event, then awaits the server call. It
 * logs the outcome and hands the result to ClientsV2FranceOrgComplianceMapper.MapResult with the
 * caller's correlation id.
 */
namespace ValnoNor.ClientsV2.ClientLib.Organization;

/// <summary>France org compliance via ClientsV2 bootstrap (not the inner WebView bridge).</summary>
public sealed class ClientsV2FranceOrgComplianceService
{
  private readonly ValnoNor.ClientsV2.ClientLib.Bootstrap.ClientsV2ClientBootstrap _bootstrap;

  public ClientsV2FranceOrgComplianceService(
    ValnoNor.ClientsV2.ClientLib.Bootstrap.ClientsV2ClientBootstrap bootstrap)
  {
    _bootstrap = bootstrap;
  }

  public async System.Threading.Tasks.Task<ValnoNor.ClientsV2.UiBridge.BridgeInvokeResponse> LoadAsync(
    string correlationId,
    System.Threading.CancellationToken cancellationToken)
  {
    _bootstrap.EnsureInitialized();
    cancellationToken.ThrowIfCancellationRequested();

    _bootstrap.Logger.LogDebugLazy(
      () => "France org compliance settings load started",
      null,
      () => new System.Collections.Generic.Dictionary<string, object?>
      {
        ["country"] = "fr",
      },
      "clientsv2.org.compliance.france.load.start");

    // The cancellation token is not passed here; it is checked only once, above.
    var result = await _bootstrap.Server
      .GetFranceOrgComplianceSettingsAsync()
      .ConfigureAwait(false);

    LogOutcome(result);
    return ClientsV2FranceOrgComplianceMapper.MapResult(correlationId, result);
  }

  /// <summary>
  /// The debug entry carries country, setup and mandate flags on success and nulls on error. On
  /// error a second entry is written at error level with only ok=false; the error text is not
  /// logged here and reaches the caller through MapResult.
  /// </summary>
  private void LogOutcome(
    PelvaVo.Types.Result<PelvaVo.Models.FranceOrgComplianceSettings, string> result)
  {
    _bootstrap.Logger.LogDebugLazy(
      () => "France org compliance settings load finished",
      null,
      () => new System.Collections.Generic.Dictionary<string, object?>
      {
        ["ok"] = result.IsSuccess,
        ["country"] = result.IsError ? null : result.Value.CountryIsoCode,
        ["isSetupComplete"] = result.IsError ? null : result.Value.IsSetupComplete,
        ["nextStep"] = result.IsError ? null : result.Value.NextStep,
        ["systemStatus"] = result.IsError ? null : result.Value.Mandate.SystemStatus,
        ["hasCurrentRequest"] = result.IsError ? null : result.Value.Mandate.HasCurrentRequest,
        ["canContinueSetup"] = result.IsError ? null : result.Value.Mandate.CanContinueSetup,
        ["requiresSupportIntervention"] = result.IsError
          ? null
          : result.Value.Mandate.RequiresSupportIntervention,
      },
      "clientsv2.org.compliance.france.load");

    if (result.IsError)
    {
      _bootstrap.Logger.LogError(
        null,
        "France org compliance settings load failed",
        new System.Collections.Generic.Dictionary<string, object?>
        {
          ["ok"] = false,
        },
        "clientsv2.org.compliance.france.load.failure");
    }
  }
}
