/*
 * Serves the bridge calls for e-invoicing compliance setup. These cover loading and saving the
 * legal setup, France-only PDP info, completing steps, and starting, resuming or polling identity
 * verification. Each public method first calls EnsureInitialized and checks cancellation, because
 * Server, Session, Locales and Logger come from the shared bootstrap. It then awaits one or more
 * server operations and logs a lazy debug event. Finally it turns the Result into a
 * BridgeInvokeResponse through ClientsV2EInvoicingComplianceMapper, carrying the caller's
 * correlation id. Calls that return compliance data share MapServerResult and
 * LogComplianceOutcome, and the identity start and resume calls also open the returned
 * verification URL through the URL launcher.
 */
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Launch;
using ValnoNor.ClientsV2.ClientLib.Settings;
using ValnoNor.ClientsV2.UiBridge;
using PelvaVo.Data;
using PelvaVo.Models;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Einvoicing;

public sealed class ClientsV2EInvoicingComplianceService
{
    private readonly ClientsV2ClientBootstrap _bootstrap;
    /// <summary>
    /// Used only by the identity start and resume paths to open the verification URL on the current
    /// host.
    /// </summary>
    private readonly IUrlLauncher _urlLauncher;

    public ClientsV2EInvoicingComplianceService(
        ClientsV2ClientBootstrap bootstrap,
        IUrlLauncher? urlLauncher = null)
    {
        _bootstrap = bootstrap;
        // With no launcher supplied, a ClientsV2HostUrlLauncher is created, so callers and tests
        // only need to pass one to override how URLs are opened.
        _urlLauncher = urlLauncher ?? new ClientsV2HostUrlLauncher();
    }

    public async Task<BridgeInvokeResponse> LoadAsync(string? correlationId, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        // Cancellation is checked only here, before any server work; the server calls take no
        // token, so cancelling later does not stop them.
        cancellationToken.ThrowIfCancellationRequested();
        var result = await _bootstrap.Server.GetEInvoicingComplianceAsync().ConfigureAwait(false);
        LogComplianceOutcome("load", result);
        return MapServerResult(correlationId, result);
    }

    public async Task<BridgeInvokeResponse> SaveLegalAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        // A payload that cannot be read fails immediately, before any field validation or server
        // call.
        var fieldsResult = ClientsV2EInvoicingComplianceMapper.TryReadLegalSaveFields(payload);
        if (fieldsResult.IsError)
            return ClientsV2EInvoicingComplianceMapper.Fail(correlationId, fieldsResult.Error!);

        var fields = fieldsResult.Value!;
        // Validation below runs on this resolved value, which is derived from the country,
        // registration number and SIREN together, not on the raw number.
        var resolvedReg = ClientsV2LegalRegistrationNumber.ResolveRegistrationNumber(
            fields.RegistrationCountry,
            fields.RegistrationNumber,
            fields.Siren);

        // Checks run in a fixed order: organisation name, then registration, then country. Only
        // the first failure is returned, so the UI sees one localized "field required" message at
        // a time.
        if (string.IsNullOrWhiteSpace(fields.OrgName))
        {
            return ClientsV2EInvoicingComplianceMapper.Fail(
                correlationId,
                _bootstrap.Locales.Repo.FormFieldXRequired(_bootstrap.Locales.Repo.PromptOrgName));
        }

        // A resolved number that IsBarePrefix flags is rejected exactly like an empty one.
        if (string.IsNullOrWhiteSpace(resolvedReg) || ClientsV2LegalRegistrationNumber.IsBarePrefix(resolvedReg))
        {
            return ClientsV2EInvoicingComplianceMapper.Fail(
                correlationId,
                _bootstrap.Locales.Repo.FormFieldXRequired(_bootstrap.Locales.Repo.PromptCompanyReg));
        }

        if (string.IsNullOrWhiteSpace(fields.RegistrationCountry))
        {
            return ClientsV2EInvoicingComplianceMapper.Fail(
                correlationId,
                _bootstrap.Locales.Repo.FormFieldXRequired(_bootstrap.Locales.Repo.PromptCompanyCountry));
        }

        // A failed metadata lookup does not stop the save; BuildLegalInformation simply receives
        // null as the existing legal information.
        var metaLegalResult = await _bootstrap.Server.GetMetaOrgLegalInformationAsync().ConfigureAwait(false);
        var existingMetaLegal = metaLegalResult.IsError ? null : metaLegalResult.Value;

        var legalInformation = ClientsV2EInvoicingComplianceMapper.BuildLegalInformation(
            fields,
            _bootstrap.Session.Data.Org?.Id ?? Guid.Empty,
            existingMetaLegal);

        var result = await _bootstrap.Server.SaveEInvoicingLegalSetupAsync(
                legalInformation,
                ClientsV2EInvoicingComplianceMapper.NormalizeVatStatus(fields.VatStatus))
            .ConfigureAwait(false);

        LogComplianceOutcome("saveLegal", result);
        return MapServerResult(correlationId, result);
    }

    public async Task<BridgeInvokeResponse> LoadOrgPdpInfoAsync(
        string? correlationId,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        // If this lookup fails, the country is passed as null, and the mapper's
        // ShouldLoadOrgPdpInfo decides whether that still counts as France.
        var metaLegalResult = await _bootstrap.Server.GetMetaOrgLegalInformationAsync().ConfigureAwait(false);
        if (!ClientsV2EInvoicingComplianceMapper.ShouldLoadOrgPdpInfo(
                metaLegalResult.IsError ? null : metaLegalResult.Value.RegistrationCountry))
        {
            _bootstrap.Logger.LogDebugLazy(
                () => "Org PDP info load skipped (not France)",
                dataLazy: () => new Dictionary<string, object?>
                {
                    ["isFrance"] = false,
                },
                eventName: "clientsv2.einvoicing.org_pdp_info.load");
            // Skipping is a success response with isFrance false and no PDP data, not an error,
            // and GetOrgPdpInfoAsync is never called.
            return ClientsV2EInvoicingComplianceMapper.Ok(
                correlationId,
                ClientsV2EInvoicingComplianceMapper.MapOrgPdpInfoLoadPayload(
                    isFrance: false,
                    pdpResult: null));
        }

        var pdpResult = await _bootstrap.Server.GetOrgPdpInfoAsync().ConfigureAwait(false);
        if (pdpResult.IsError)
        {
            _bootstrap.Logger.LogDebugLazy(
                () => "Org PDP info load failed",
                dataLazy: () => new Dictionary<string, object?>
                {
                    ["ok"] = false,
                    ["error"] = pdpResult.Error,
                },
                eventName: "clientsv2.einvoicing.org_pdp_info.load");
            // The server's error string is passed straight through to the bridge response.
            return ClientsV2EInvoicingComplianceMapper.Fail(correlationId, pdpResult.Error);
        }

        _bootstrap.Logger.LogDebugLazy(
            () => "Org PDP info load succeeded",
            dataLazy: () => new Dictionary<string, object?>
            {
                ["ok"] = true,
                ["vatStatusMissing"] = string.IsNullOrWhiteSpace(pdpResult.Value.VatStatus),
                ["hasTemplateFooter"] = !string.IsNullOrWhiteSpace(pdpResult.Value.TemplateFooter),
            },
            eventName: "clientsv2.einvoicing.org_pdp_info.load");
        return ClientsV2EInvoicingComplianceMapper.Ok(
            correlationId,
            ClientsV2EInvoicingComplianceMapper.MapOrgPdpInfoLoadPayload(
                isFrance: true,
                pdpResult: pdpResult));
    }

    public async Task<BridgeInvokeResponse> CompleteStepAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        // Reading the step id from the payload is the only validation; an unreadable id returns
        // before anything is logged or sent.
        var step = ClientsV2EInvoicingComplianceMapper.TryReadCompleteStepId(payload);
        if (step.IsError)
            return ClientsV2EInvoicingComplianceMapper.Fail(correlationId, step.Error!);

        _bootstrap.Logger.LogDebugLazy(
            () => "E-invoicing completeStep forwarding",
            dataLazy: () => new Dictionary<string, object?>
            {
                ["stepId"] = step.Value,
            },
            eventName: "clientsv2.einvoicing.compliance.complete_step");

        // Value is non-null here because the error case returned above.
        var result = await _bootstrap.Server.CompleteEInvoicingSetupStepAsync(step.Value!).ConfigureAwait(false);
        LogComplianceOutcome("completeStep", result);
        return MapServerResult(correlationId, result);
    }

    public async Task<BridgeInvokeResponse> StartIdentityVerificationAsync(
        string? correlationId,
        JsonElement? payload,
        string hostViaTag,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        // Either hint may be null when the payload is not an object or the property is missing or
        // not a string.
        var (webOrigin, routePrefix) = ClientsV2EInvoicingIdentityUrls.ReadLaunchHints(payload);
        // The return target depends on the host tag and is sent to the server, so verification
        // comes back to this client.
        var returnTarget = ClientsV2EInvoicingIdentityUrls.ResolveReturnTarget(hostViaTag, webOrigin, routePrefix);

        _bootstrap.Logger.LogDebugLazy(
            () => "E-invoicing identity start forwarding",
            dataLazy: () => new Dictionary<string, object?>
            {
                ["platform"] = hostViaTag,
                ["returnTarget"] = returnTarget,
            },
            eventName: "clientsv2.einvoicing.identity.start");

        var result = await _bootstrap.Server.StartEInvoicingIdentityVerificationAsync(
                returnTarget,
                hostViaTag)
            .ConfigureAwait(false);

        if (result.IsError)
        {
            _bootstrap.Logger.LogDebugLazy(
                () => "E-invoicing identity start failed",
                dataLazy: () => new Dictionary<string, object?>
                {
                    ["ok"] = false,
                    ["error"] = result.Error,
                },
                eventName: "clientsv2.einvoicing.identity.start.result");
            // On error no URL is launched, and the mapper gets no launch payload.
            return ClientsV2EInvoicingComplianceMapper.MapIdentityStartResult(correlationId, result);
        }

        // Stays null when the server returns no verification URL, so the response then carries no
        // launch information.
        object? launchPayload = null;
        var verificationUrl = result.Value!.VerificationUrl;
        if (!string.IsNullOrWhiteSpace(verificationUrl))
        {
            // Unlike the server calls, the launcher receives the cancellation token.
            var launch = await _urlLauncher.LaunchAsync(verificationUrl, hostViaTag, cancellationToken)
                .ConfigureAwait(false);
            launchPayload = MapLaunchPayload(launch);
        }

        _bootstrap.Logger.LogDebugLazy(
            () => "E-invoicing identity start result",
            dataLazy: () => new Dictionary<string, object?>
            {
                ["ok"] = true,
                ["status"] = result.Value.Status,
                ["hasVerificationUrl"] = !string.IsNullOrWhiteSpace(verificationUrl),
            },
            eventName: "clientsv2.einvoicing.identity.start.result");

        return ClientsV2EInvoicingComplianceMapper.MapIdentityStartResult(
            correlationId,
            result,
            launchPayload);
    }

    /// <summary>
    /// Follows the same flow as StartIdentityVerificationAsync, but sends no return target, and the
    /// payload is not read.
    /// </summary>
    public async Task<BridgeInvokeResponse> ResumeIdentityVerificationAsync(
        string? correlationId,
        string hostViaTag,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        _bootstrap.Logger.LogDebugLazy(
            () => "E-invoicing identity resume forwarding",
            dataLazy: () => new Dictionary<string, object?>
            {
                ["platform"] = hostViaTag,
            },
            eventName: "clientsv2.einvoicing.identity.resume");

        var result = await _bootstrap.Server.ResumeEInvoicingIdentityVerificationAsync()
            .ConfigureAwait(false);

        if (result.IsError)
        {
            _bootstrap.Logger.LogDebugLazy(
                () => "E-invoicing identity resume failed",
                dataLazy: () => new Dictionary<string, object?>
                {
                    ["ok"] = false,
                    ["error"] = result.Error,
                },
                eventName: "clientsv2.einvoicing.identity.resume.result");
            // Resume results are mapped with the same mapper method as start results.
            return ClientsV2EInvoicingComplianceMapper.MapIdentityStartResult(correlationId, result);
        }

        object? launchPayload = null;
        var verificationUrl = result.Value!.VerificationUrl;
        if (!string.IsNullOrWhiteSpace(verificationUrl))
        {
            var launch = await _urlLauncher.LaunchAsync(verificationUrl, hostViaTag, cancellationToken)
                .ConfigureAwait(false);
            launchPayload = MapLaunchPayload(launch);
        }

        _bootstrap.Logger.LogDebugLazy(
            () => "E-invoicing identity resume result",
            dataLazy: () => new Dictionary<string, object?>
            {
                ["ok"] = true,
                ["status"] = result.Value.Status,
                ["hasVerificationUrl"] = !string.IsNullOrWhiteSpace(verificationUrl),
            },
            eventName: "clientsv2.einvoicing.identity.resume.result");

        return ClientsV2EInvoicingComplianceMapper.MapIdentityStartResult(
            correlationId,
            result,
            launchPayload);
    }

    public async Task<BridgeInvokeResponse> GetIdentityVerificationAsync(
        string? correlationId,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        var result = await _bootstrap.Server.GetEInvoicingIdentityVerificationAsync().ConfigureAwait(false);
        // On error both status and hasErrorCode are logged as null rather than false.
        _bootstrap.Logger.LogDebugLazy(
            () => "E-invoicing identity status result",
            dataLazy: () => new Dictionary<string, object?>
            {
                ["ok"] = result.IsSuccess,
                ["status"] = result.IsError ? null : result.Value.Status,
                ["hasErrorCode"] = result.IsError ? null : !string.IsNullOrWhiteSpace(result.Value.ErrorCode),
            },
            eventName: "clientsv2.einvoicing.identity.status.result");

        // Both success and failure go through MapIdentityStatusResult; nothing is launched on this
        // path.
        return ClientsV2EInvoicingComplianceMapper.MapIdentityStatusResult(correlationId, result);
    }

    /// <summary>
    /// Only ExternalLaunched sets ok to true. OpenExternal also reports action "external" but with
    /// ok false, Navigate gives "navigate"/false, and any other action falls back to "navigate".
    /// </summary>
    private static object MapLaunchPayload(UrlLaunchResult launch)
    {
        var ok = launch.Action == UrlLaunchAction.ExternalLaunched;
        var actionText = launch.Action switch
        {
            UrlLaunchAction.Navigate => "navigate",
            UrlLaunchAction.ExternalLaunched => "external",
            UrlLaunchAction.OpenExternal => "external",
            _ => "navigate",
        };

        return new
        {
            action = actionText,
            launchUrl = launch.Url,
            ok,
        };
    }

    private BridgeInvokeResponse MapServerResult(
        string? correlationId,
        Result<EInvoicingCompliance, string> result)
    {
        // Adds the enabled country list and the selected namespace's display name to every
        // compliance response; with no namespace selected, an empty string is sent.
        return ClientsV2EInvoicingComplianceMapper.MapResult(
            correlationId,
            result,
            AllowedCountryConfiguration.EnabledCountriesList,
            _bootstrap.Session.Data.SelectedNamespace?.DisplayName ?? string.Empty);
    }

    /// <summary>
    /// The data lambda runs only if debug logging is enabled. readyForCharging and
    /// nextPendingStepId are null when the server call failed.
    /// </summary>
    private void LogComplianceOutcome(string operation, Result<EInvoicingCompliance, string> result)
    {
        _bootstrap.Logger.LogDebugLazy(
            () => "E-invoicing compliance bridge result",
            dataLazy: () => new Dictionary<string, object?>
            {
                ["operation"] = operation,
                ["ok"] = result.IsSuccess,
                ["readyForCharging"] = result.IsError ? null : result.Value.IsSetupComplete,
                ["nextPendingStepId"] = result.IsError ? null : result.Value.NextStep,
            },
            eventName: "clientsv2.einvoicing.compliance.result");
    }
}
