/*
 * Serves the e-invoicing mandate requests from the UI bridge by calling the bootstrap's server and
 * converting its results with ClientsV2EInvoicingMandatePdfMapper. Each public method first
 * requires an initialized bootstrap and an uncancelled token, then validates any payload, awaits a
 * server call, writes a debug log and returns a BridgeInvokeResponse tagged with the caller's
 * correlation id. Validation errors return before the server is contacted. The signed-PDF bytes
 * path has a second step: it fetches the signed PDF URL, then downloads and stores the file
 * through the downloader.
 */
namespace ValnoNor.ClientsV2.ClientLib.Einvoicing;

/// <summary>
/// Mandate PDF generation on embedded VelleRex via ClientsV2 bootstrap (no inner WebView bridge).
/// </summary>
public sealed class ClientsV2EInvoicingMandatePdfService
{
  private readonly ValnoNor.ClientsV2.ClientLib.Bootstrap.ClientsV2ClientBootstrap _bootstrap;
  private readonly ValnoNor.ClientsV2.ClientLib.Bridge.BridgePdfBytesDownloader _pdfBytes;

  /// <summary>
  /// When no downloader is injected, one is built from the shared HttpClient (supplied through a
  /// delegate), BridgeBinaryArtifacts.Instance and the bootstrap logger; only
  /// GetSignedPdfBytesAsync uses it.
  /// </summary>
  public ClientsV2EInvoicingMandatePdfService(
    ValnoNor.ClientsV2.ClientLib.Bootstrap.ClientsV2ClientBootstrap bootstrap,
    ValnoNor.ClientsV2.ClientLib.Bridge.BridgePdfBytesDownloader? pdfBytes = null)
  {
    _bootstrap = bootstrap;
    _pdfBytes = pdfBytes ?? new ValnoNor.ClientsV2.ClientLib.Bridge.BridgePdfBytesDownloader(
      () => ValnoNor.ClientsV2.ClientLib.Bridge.BridgePdfBytesDownloader.SharedHttpClient,
      ValnoNor.ClientsV2.ClientLib.Bridge.BridgeBinaryArtifacts.Instance,
      bootstrap.Logger);
  }

  /// <summary>
  /// The cancellation token is checked once, before validation, and is not handed to the server
  /// call.
  /// </summary>
  public async System.Threading.Tasks.Task<ValnoNor.ClientsV2.UiBridge.BridgeInvokeResponse>
    GenerateReviewPdfAsync(
      string correlationId,
      System.Nullable<System.Text.Json.JsonElement> payload,
      System.Threading.CancellationToken cancellationToken)
  {
    _bootstrap.EnsureInitialized();
    cancellationToken.ThrowIfCancellationRequested();

    // An invalid payload returns a failure carrying the mapper's message, such as "function is
    // required.", without calling the server.
    var signerResult = ClientsV2EInvoicingMandatePdfMapper.TryReadSignerFields(payload);
    if (signerResult.IsError)
    {
      return ClientsV2EInvoicingComplianceMapper.Fail(correlationId, signerResult.Error);
    }

    var signer = signerResult.Value;

    var bridgeResult = await _bootstrap.Server
      .GenerateEInvoicingMandateReviewPdfAsync(
        signer.FirstName,
        signer.LastName,
        signer.Function,
        signer.ContactEmail)
      .ConfigureAwait(false);
    // Logged before mapping, so the log shows the raw server result even when mapping then reports
    // an empty PDF.
    LogMandateOutcome("review", bridgeResult);
    return MapPdfResult(correlationId, bridgeResult);
  }

  /// <summary>
  /// Same flow as the review PDF, but the payload must also carry signaturePngBase64, which is
  /// decoded and size-checked before the server receives it.
  /// </summary>
  public async System.Threading.Tasks.Task<ValnoNor.ClientsV2.UiBridge.BridgeInvokeResponse>
    GenerateSignedPdfAsync(
      string correlationId,
      System.Nullable<System.Text.Json.JsonElement> payload,
      System.Threading.CancellationToken cancellationToken)
  {
    _bootstrap.EnsureInitialized();
    cancellationToken.ThrowIfCancellationRequested();

    var fieldsResult = ClientsV2EInvoicingMandatePdfMapper.TryReadSignedFields(payload);
    if (fieldsResult.IsError)
    {
      return ClientsV2EInvoicingComplianceMapper.Fail(correlationId, fieldsResult.Error);
    }

    var (signer, png) = fieldsResult.Value;

    var bridgeResult = await _bootstrap.Server
      .GenerateEInvoicingMandateSignedPdfAsync(
        signer.FirstName,
        signer.LastName,
        signer.Function,
        signer.ContactEmail,
        png)
      .ConfigureAwait(false);
    LogMandateOutcome("signed", bridgeResult);
    return MapPdfResult(correlationId, bridgeResult);
  }

  /// <summary>
  /// Takes no payload; the server's prefill result is logged, then mapped with blank fields left
  /// out.
  /// </summary>
  public async System.Threading.Tasks.Task<ValnoNor.ClientsV2.UiBridge.BridgeInvokeResponse>
    LoadSignerPrefillAsync(
      string correlationId,
      System.Threading.CancellationToken cancellationToken)
  {
    _bootstrap.EnsureInitialized();
    cancellationToken.ThrowIfCancellationRequested();

    var bridged = await _bootstrap.Server
      .GetEInvoicingMandateSignerPrefillAsync()
      .ConfigureAwait(false);
    LogSignerPrefill(bridged);
    return ClientsV2EInvoicingMandatePdfMapper.MapSignerPrefillResult(correlationId, bridged);
  }

  public async System.Threading.Tasks.Task<ValnoNor.ClientsV2.UiBridge.BridgeInvokeResponse>
    GetSignedPdfUrlAsync(
      string correlationId,
      System.Threading.CancellationToken cancellationToken)
  {
    _bootstrap.EnsureInitialized();
    cancellationToken.ThrowIfCancellationRequested();

    var bridged = await _bootstrap.Server
      .GetEInvoicingMandateSignedPdfUrlAsync()
      .ConfigureAwait(false);
    LogSignedPdfUrl(bridged);
    return ClientsV2EInvoicingMandatePdfMapper.MapSignedPdfUrlResult(correlationId, bridged);
  }

  /// <summary>
  /// Fetches the URL itself rather than calling GetSignedPdfUrlAsync, so no URL log is written
  /// here. An error result and a blank URL both stop before any download, the latter with the same
  /// message MapSignedPdfUrlResult uses. The download receives the cancellation token and the file
  /// name mandate.pdf.
  /// </summary>
  public async System.Threading.Tasks.Task<ValnoNor.ClientsV2.UiBridge.BridgeInvokeResponse>
    GetSignedPdfBytesAsync(
      string correlationId,
      System.Threading.CancellationToken cancellationToken)
  {
    _bootstrap.EnsureInitialized();
    cancellationToken.ThrowIfCancellationRequested();

    var urlResult = await _bootstrap.Server
      .GetEInvoicingMandateSignedPdfUrlAsync()
      .ConfigureAwait(false);
    if (urlResult.IsError || string.IsNullOrWhiteSpace(urlResult.Value))
    {
      LogPdfBytes("emptyUrl", byteLength: null);
      return ClientsV2EInvoicingComplianceMapper.Fail(
        correlationId,
        urlResult.IsError ? urlResult.Error : "Mandate signed PDF URL was empty.");
    }

    var stored = await _pdfBytes
      .DownloadAndStoreAsync(urlResult.Value, "mandate.pdf", cancellationToken)
      .ConfigureAwait(false);
    if (stored.IsError)
    {
      LogPdfBytes(stored.Error, byteLength: null);
      return ClientsV2EInvoicingComplianceMapper.Fail(correlationId, stored.Error);
    }

    LogPdfBytes("ok", byteLength: null);
    // The response payload comes from ToBridgePayload applied to the stored result.
    return ClientsV2EInvoicingComplianceMapper.Ok(
      correlationId,
      ValnoNor.ClientsV2.ClientLib.Bridge.BridgePdfBytesDownloader.ToBridgePayload(stored.Value));
  }

  /// <summary>
  /// Supplies the enabled-country list, and as the fallback organisation name the selected
  /// namespace's display name, or an empty string when none is selected.
  /// </summary>
  private ValnoNor.ClientsV2.UiBridge.BridgeInvokeResponse MapPdfResult(
    string correlationId,
    PelvaVo.Types.Result<(byte[] DocumentBytes, PelvaVo.Models.EInvoicingCompliance Compliance), string> result)
  {
    return ClientsV2EInvoicingMandatePdfMapper.MapPdfResult(
      correlationId,
      result,
      PelvaVo.Data.AllowedCountryConfiguration.EnabledCountriesList,
      _bootstrap.Session.Data.SelectedNamespace?.DisplayName ?? string.Empty);
  }

  /// <summary>
  /// Message and fields are passed as delegates. Byte length and compliance fields are null on
  /// error, and any operation other than "signed" is logged under the review event name.
  /// </summary>
  private void LogMandateOutcome(
    string operation,
    PelvaVo.Types.Result<(byte[] DocumentBytes, PelvaVo.Models.EInvoicingCompliance Compliance), string> result)
  {
    _bootstrap.Logger.LogDebugLazy(
      () => "E-invoicing mandate PDF bridge result",
      null,
      () => new System.Collections.Generic.Dictionary<string, object?>
      {
        ["operation"] = operation,
        ["ok"] = result.IsSuccess,
        ["byteLength"] = result.IsError ? null : result.Value.DocumentBytes?.Length,
        ["nextStep"] = result.IsError ? null : result.Value.Compliance.NextStep,
        ["isSetupComplete"] = result.IsError ? null : result.Value.Compliance.IsSetupComplete,
        ["countryIsoCode"] = result.IsError ? null : result.Value.Compliance.CountryIsoCode,
      },
      operation == "signed"
        ? "clientsv2.einvoicing.mandate.signed_pdf"
        : "clientsv2.einvoicing.mandate.review_pdf");
  }

  /// <summary>
  /// Logs only whether each name and the email are present, not their values.
  /// </summary>
  private void LogSignerPrefill(
    PelvaVo.Types.Result<PelvaVo.Models.EInvoicingMandateSignerPrefill, string> result)
  {
    _bootstrap.Logger.LogDebugLazy(
      () => "E-invoicing mandate signer prefill bridge result",
      null,
      () => new System.Collections.Generic.Dictionary<string, object?>
      {
        ["ok"] = result.IsSuccess,
        ["hasFirstName"] = result.IsSuccess && !string.IsNullOrWhiteSpace(result.Value.FirstName),
        ["hasLastName"] = result.IsSuccess && !string.IsNullOrWhiteSpace(result.Value.LastName),
        ["hasContactEmail"] = result.IsSuccess && !string.IsNullOrWhiteSpace(result.Value.ContactEmail),
      },
      "clientsv2.einvoicing.mandate.signer_prefill");
  }

  /// <summary>
  /// Records only whether a non-blank URL came back, not the URL itself.
  /// </summary>
  private void LogSignedPdfUrl(PelvaVo.Types.Result<string, string> result)
  {
    _bootstrap.Logger.LogDebugLazy(
      () => "E-invoicing mandate signed PDF URL bridge result",
      null,
      () => new System.Collections.Generic.Dictionary<string, object?>
      {
        ["ok"] = result.IsSuccess,
        ["hasUrl"] = result.IsSuccess && !string.IsNullOrWhiteSpace(result.Value),
      },
      "clientsv2.einvoicing.mandate.signed_pdf_url");
  }

  private void LogPdfBytes(string kind, long? byteLength)
  {
    _bootstrap.Logger.LogDebugLazy(
      () => "E-invoicing mandate signed PDF bytes bridge result",
      null,
      () => new System.Collections.Generic.Dictionary<string, object?>
      {
        ["kind"] = kind,
        ["byteLength"] = byteLength,
      },
      "clientsv2.einvoicing.mandate.signed_pdf_bytes");
  }
}
