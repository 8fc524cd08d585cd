/*
 * Turns bridge requests about business costs into server calls and wraps each outcome in a
 * BridgeInvokeResponse that carries the caller's correlation id. Each public method checks that
 * the bootstrap is initialized and reads fields from an optional JSON payload. It then calls
 * _bootstrap.Server and returns Ok with an anonymous DTO or Fail with a message. Bad input and
 * server errors come back as failed responses rather than exceptions. Calendar dates from the UI
 * are in the configured zone, and a freshly configured ClientDateService turns them into UTC day
 * boundaries. List views fetch the default bill template alongside the data and carry on without
 * it if it fails.
 */
using System.Linq;
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.UiBridge;
using LorviZo.Services;
using PelvaVo.Models;

namespace ValnoNor.ClientsV2.ClientLib.BusinessCosts;

public sealed class ClientsV2BusinessCostsService
{
    /// <summary>
    /// Supplies Server, Session, locales, shared events and logger. Every public method calls
    /// EnsureInitialized before relying on them.
    /// </summary>
    private readonly ClientsV2ClientBootstrap _bootstrap;

    public ClientsV2BusinessCostsService(ClientsV2ClientBootstrap bootstrap)
    {
        _bootstrap = bootstrap;
    }

    /// <summary>
    /// Builds the default picker range, from the first day of the current configured month up to
    /// today, as yyyy-MM-dd strings. Either start-of-month step failing fails the whole request.
    /// </summary>
    public async Task<BridgeInvokeResponse> LoadDefaultDateRangeAsync(string correlationId, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        var dateService = await CreateDateServiceAsync().ConfigureAwait(false);
        var startUtc = dateService.GetConfiguredStartOfMonthAsUtc();
        if (startUtc.IsError)
        {
            return Fail(correlationId, startUtc.Error);
        }

        var startInConfigured = dateService.ConvertUtcToConfigured(startUtc.Value);
        if (startInConfigured.IsError)
        {
            return Fail(correlationId, startInConfigured.Error);
        }

        var todayInConfigured = dateService.ConvertUtcToConfigured(DateTime.UtcNow);
        // If converting now into the configured zone fails, the raw UTC value is used instead, so
        // maxDate can be a day off around midnight.
        var maxDate = todayInConfigured.IsSuccess ? todayInConfigured.Value : DateTime.UtcNow;
        return Ok(correlationId, new
        {
            minDate = startInConfigured.Value.ToString("yyyy-MM-dd"),
            maxDate = maxDate.ToString("yyyy-MM-dd")
        });
    }

    public async Task<BridgeInvokeResponse> ListAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        if (!TryReadConfiguredDateRange(payload, out var minDate, out var maxDate, out var rangeError))
        {
            return Fail(correlationId, rangeError ?? "Invalid date range.");
        }

        // The strings are only checked for presence at this point. Parsing and conversion to UTC
        // happen here.
        var range = await ParseUtcRangeFromConfiguredDatesAsync(minDate, maxDate).ConfigureAwait(false);
        if (!range.ok)
        {
            return Fail(correlationId, range.error ?? "Invalid date range.");
        }

        // Costs and the default template are requested concurrently. After WhenAll, reading Result
        // does not block.
        var costsTask = _bootstrap.Server.GetBusinessCostsAsync(range.min, range.max);
        var templateTask = _bootstrap.Server.GetDefaultBillTemplateAsync();
        await Task.WhenAll(costsTask, templateTask).ConfigureAwait(false);
        if (costsTask.Result.IsError)
        {
            return Fail(correlationId, costsTask.Result.Error);
        }

        // Only a costs failure fails the request. A missing template is passed to the mapper as
        // null.
        var template = templateTask.Result.IsError ? null : templateTask.Result.Value;
        var costs = costsTask.Result.Value
            .Select(c => ClientsV2BusinessCostsMapper.MapCostItem(c, template))
            .ToList();
        // Here templateAvailable reflects whether any costs came back, not whether the template
        // loaded.
        return Ok(correlationId, new { costs, templateAvailable = costs.Count > 0 });
    }

    public async Task<BridgeInvokeResponse> GeneratePdfAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        // The costId is parsed before EnsureInitialized, so a malformed payload is rejected
        // without touching the bootstrap.
        if (!TryParseGuid(payload, "costId", out var costId, out var guidError))
        {
            return Fail(correlationId, guidError ?? "costId is required.");
        }

        _bootstrap.EnsureInitialized();
        var result = await _bootstrap.Server.GenerateAndGetBusinessCostPdf(costId).ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        var rpc = result.Value;
        return Ok(correlationId, MapPdfDto(
            rpc.StoredFileId,
            rpc.IsReconstructed,
            rpc.DocumentBytes));
    }

    /// <summary>
    /// A stored file id wins over bytes. A non-empty id yields that id with isReconstructed false
    /// and no document. Otherwise base64 is sent only for reconstructed, non-empty bytes. For
    /// example, (null, true, {1,2,3}) gives storedFileId null, isReconstructed true and
    /// documentBase64 "AQID". Guid.Empty is treated like null, and (null, false, bytes) sends no
    /// document.
    /// </summary>
    internal static object MapPdfDto(Guid? storedFileId, bool isReconstructed, byte[]? documentBytes)
    {
        if (storedFileId is { } fileId && fileId != Guid.Empty)
        {
            return new
            {
                storedFileId = fileId.ToString(),
                isReconstructed = false,
                documentBase64 = (string?)null
            };
        }

        string? documentBase64 = null;
        if (isReconstructed && documentBytes is { Length: > 0 })
        {
            documentBase64 = Convert.ToBase64String(documentBytes);
        }

        return new { storedFileId = (string?)null, isReconstructed, documentBase64 };
    }

    public async Task<BridgeInvokeResponse> ListPendingAsync(string correlationId, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        var pendingTask = _bootstrap.Server.GetPendingBusinessCostsAsync();
        var templateTask = _bootstrap.Server.GetDefaultBillTemplateAsync();
        await Task.WhenAll(pendingTask, templateTask).ConfigureAwait(false);
        if (pendingTask.Result.IsError)
        {
            return Fail(correlationId, pendingTask.Result.Error);
        }

        var template = templateTask.Result.IsError ? null : templateTask.Result.Value;
        // Unlike ListAsync, templateAvailable here comes from whether the template call succeeded.
        var templateAvailable = !templateTask.Result.IsError;
        var costs = pendingTask.Result.Value
            .Select(c => ClientsV2BusinessCostsMapper.MapPendingCost(c, template))
            .ToList();
        return Ok(correlationId, new { costs, count = costs.Count, templateAvailable });
    }

    public async Task<BridgeInvokeResponse> ValidatePendingAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        if (!TryParseGuid(payload, "costId", out var pendingId, out var guidError))
        {
            return Fail(correlationId, guidError ?? "costId is required.");
        }

        var result = await _bootstrap.Server.ValidatePendingBusinessCostAsync(pendingId, null).ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        return Ok(correlationId, new { ok = true });
    }

    public async Task<BridgeInvokeResponse> RemoveAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        if (!TryParseGuid(payload, "costId", out var costId, out var guidError))
        {
            return Fail(correlationId, guidError ?? "costId is required.");
        }

        var result = await _bootstrap.Server.RemoveBusinessCostAsync(costId).ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        return Ok(correlationId, new { ok = true });
    }

    public async Task<BridgeInvokeResponse> SetPaymentStatusAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        if (!TryParseGuid(payload, "costId", out var costId, out var guidError))
        {
            return Fail(correlationId, guidError ?? "costId is required.");
        }

        // This runs after costId is validated, so a request missing both fields reports the costId
        // error.
        if (!TryParsePaymentStatus(payload, out var status))
        {
            return Fail(correlationId, "status must be Paid or Unpaid.");
        }

        // No occurrence time or note is sent, only the cost id and new status.
        var result = await _bootstrap.Server
            .SetBusinessCostPaymentStatusAsync(costId, status, occurredAt: null, note: null)
            .ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        // The template is fetched after the update so the returned cost can be mapped the same way
        // as in ListAsync. A template failure still returns success.
        var templateResult = await _bootstrap.Server.GetDefaultBillTemplateAsync().ConfigureAwait(false);
        var template = templateResult.IsError ? null : templateResult.Value;
        return Ok(correlationId, new
        {
            ok = true,
            cost = ClientsV2BusinessCostsMapper.MapCostItem(result.Value, template)
        });
    }

    public async Task<BridgeInvokeResponse> AddAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        if (payload is not { ValueKind: JsonValueKind.Object })
        {
            return Fail(correlationId, "Payload required.");
        }

        // A missing or non-numeric costAmount or taxPercentage becomes 0 rather than an error.
        var amount = payload.Value.TryGetProperty("costAmount", out var costProp) &&
                     costProp.TryGetDecimal(out var parsedCost)
            ? parsedCost
            : 0m;
        var taxPct = payload.Value.TryGetProperty("taxPercentage", out var taxProp) &&
                     taxProp.TryGetDecimal(out var parsedTax)
            ? parsedTax
            : 0m;
        // Enum.TryParse is case-sensitive here and also accepts numeric strings. Anything
        // unrecognised falls back to TaxExcludedFromProduct.
        var scheme = payload.Value.TryGetProperty("taxScheme", out var schemeProp) &&
                     schemeProp.ValueKind == JsonValueKind.String &&
                     Enum.TryParse<TaxScheme>(schemeProp.GetString(), out var parsedScheme)
            ? parsedScheme
            : TaxScheme.TaxExcludedFromProduct;

        // DateTime.TryParse uses the current culture. Only year, month and day are kept below, so
        // any time part is dropped.
        if (!payload.Value.TryGetProperty("effectiveDate", out var dateProp) ||
            dateProp.ValueKind != JsonValueKind.String ||
            !DateTime.TryParse(dateProp.GetString(), out var effectiveLocal))
        {
            return Fail(correlationId, "effectiveDate is required.");
        }

        // fileId is optional. A missing or unparsable value is sent as null without an error.
        Guid? fileId = null;
        if (payload.Value.TryGetProperty("fileId", out var fileProp) &&
            fileProp.ValueKind == JsonValueKind.String &&
            Guid.TryParse(fileProp.GetString(), out var parsedFile))
        {
            fileId = parsedFile;
        }

        var dateService = await CreateDateServiceAsync().ConfigureAwait(false);
        // The effective date becomes the start of that calendar day in the configured zone,
        // expressed in UTC.
        var effectiveUtc = dateService.GetStartOfDayAsUtc(effectiveLocal.Year, effectiveLocal.Month, effectiveLocal.Day);
        if (effectiveUtc.IsError)
        {
            return Fail(correlationId, effectiveUtc.Error);
        }

        var result = await _bootstrap.Server
            .AddBusinessCostAsync(effectiveUtc.Value, amount, taxPct, scheme, fileId)
            .ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        return Ok(correlationId, new { ok = true });
    }

    public async Task<BridgeInvokeResponse> ListBatchScanJobsAsync(string correlationId, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        var result = await _bootstrap.Server.GetBatchBillScanJobsAsync().ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        // Ids and enums go out as strings, and the creation time uses the "O" round-trip format so
        // the UI can parse it unambiguously.
        var jobs = result.Value.Select(job => new
        {
            id = job.Id.ToString(),
            friendlyName = job.FriendlyName,
            status = job.Status.ToString(),
            createdAtUtc = job.DateCreate.ToString("O"),
            workItemCount = job.WorkItems.Count
        }).ToList();
        return Ok(correlationId, new { jobs });
    }

    public async Task<BridgeInvokeResponse> LoadAdderDefaultsAsync(
        string correlationId,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        var templatesResult = await _bootstrap.Server.GetBillTemplatesAsync().ConfigureAwait(false);
        if (templatesResult.IsError)
        {
            return Fail(correlationId, templatesResult.Error);
        }

        // Uses the first template in the list, not the default template that the list views use.
        // An empty list leaves currency as an empty string.
        var template = templatesResult.Value.FirstOrDefault();
        // Tax defaults come from the selected namespace in the session. With none selected, they
        // fall back to 0 and TaxExcludedFromProduct.
        var ns = _bootstrap.Session.Data.SelectedNamespace;
        return Ok(correlationId, new
        {
            defaultTaxRatePercent = ns?.DefaultTaxRate ?? 0m,
            defaultTaxScheme = (ns?.DefaultTaxScheme ?? TaxScheme.TaxExcludedFromProduct).ToString(),
            currency = template?.CurrencyFormat ?? string.Empty
        });
    }

    /// <summary>
    /// A new service is built for each call, and ConfigureAsync must finish before any conversion
    /// uses it.
    /// </summary>
    private async Task<ClientDateService> CreateDateServiceAsync()
    {
        var dateService = new ClientDateService(_bootstrap.Server, _bootstrap.Locales, _bootstrap.SharedEvents, _bootstrap.Logger);
        await dateService.ConfigureAsync().ConfigureAwait(false);
        return dateService;
    }

    /// <summary>
    /// Widens the day range to whole days, from the start of minDate to the end of maxDate in the
    /// configured zone, so both end days are included. On failure the first non-null conversion
    /// error is reported.
    /// </summary>
    private async Task<(bool ok, DateTime min, DateTime max, string? error)> ParseUtcRangeFromConfiguredDatesAsync(
        string minDate,
        string maxDate)
    {
        if (!DateTime.TryParse(minDate, out var minConfigured) ||
            !DateTime.TryParse(maxDate, out var maxConfigured))
        {
            return (false, default, default, "Invalid date.");
        }

        var dateService = await CreateDateServiceAsync().ConfigureAwait(false);
        var minUtcResult = dateService.GetStartOfDayAsUtc(minConfigured.Year, minConfigured.Month, minConfigured.Day);
        var maxUtcResult = dateService.GetEndOfDayAsUtc(maxConfigured.Year, maxConfigured.Month, maxConfigured.Day);
        if (minUtcResult.IsError || maxUtcResult.IsError)
        {
            return (false, default, default, minUtcResult.Error ?? maxUtcResult.Error);
        }

        return (true, minUtcResult.Value, maxUtcResult.Value, null);
    }

    /// <summary>
    /// Only checks that both strings are present and non-blank. Date parsing is left to
    /// ParseUtcRangeFromConfiguredDatesAsync.
    /// </summary>
    private static bool TryReadConfiguredDateRange(
        JsonElement? payload,
        out string minDate,
        out string maxDate,
        out string? error)
    {
        minDate = string.Empty;
        maxDate = string.Empty;
        error = null;
        if (payload is not { ValueKind: JsonValueKind.Object } element)
        {
            error = "Payload required.";
            return false;
        }

        minDate = element.TryGetProperty("minDate", out var minProp)
            ? (minProp.GetString() ?? string.Empty)
            : string.Empty;
        maxDate = element.TryGetProperty("maxDate", out var maxProp)
            ? (maxProp.GetString() ?? string.Empty)
            : string.Empty;
        if (string.IsNullOrWhiteSpace(minDate) || string.IsNullOrWhiteSpace(maxDate))
        {
            error = "minDate and maxDate are required.";
            return false;
        }

        return true;
    }

    /// <summary>
    /// Every failure, whether the payload is not an object or the property is absent, not a string
    /// or not a GUID, gives the same "{property} is required." message.
    /// </summary>
    private static bool TryParseGuid(JsonElement? payload, string property, out Guid id, out string? error)
    {
        id = Guid.Empty;
        error = null;
        if (payload is not { ValueKind: JsonValueKind.Object } element ||
            !element.TryGetProperty(property, out var prop) ||
            prop.ValueKind != JsonValueKind.String ||
            !Guid.TryParse(prop.GetString(), out id))
        {
            error = $"{property} is required.";
            return false;
        }

        return true;
    }

    private static bool TryParsePaymentStatus(JsonElement? payload, out BusinessCostStatus status)
    {
        status = BusinessCostStatus.Unpaid;
        if (payload is not { ValueKind: JsonValueKind.Object } element ||
            !element.TryGetProperty("status", out var prop) ||
            prop.ValueKind != JsonValueKind.String)
        {
            return false;
        }

        var raw = prop.GetString();
        // An exact match is required first, so other casings and numeric strings that
        // Enum.TryParse would accept are rejected.
        if (raw is not ("Paid" or "Unpaid"))
        {
            return false;
        }

        return Enum.TryParse(raw, out status);
    }

    /// <summary>
    /// Serializes the DTO with the shared bridge options, so property names and formats stay
    /// consistent across responses.
    /// </summary>
    private static BridgeInvokeResponse Ok(string correlationId, object payload) =>
        new(correlationId, true, JsonSerializer.SerializeToElement(payload, ClientsV2BridgeJson.Options), null, null);

    private static BridgeInvokeResponse Fail(string correlationId, string error) =>
        new(correlationId, false, null, error, null);
}
