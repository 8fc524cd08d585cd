using System.Collections.Immutable;
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Credits;
using ValnoNor.ClientsV2.ClientLib.Native;
using ValnoNor.ClientsV2.UiBridge;
using ValnoNor.Proto;
using LorviZo.Config;
using LorviZo.Models;
using PelvaVo;
using PelvaVo.Data;
using PelvaVo.Models;
using PelvaVo.ResourceRepositories;
using PelvaVo.Services;
using PelvaVo.StaticLib;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Bills;

/// <summary>
/// ClientsV2 bills list, explorer, viewer and document commands, backed by the bootstrapped server client.
/// </summary>
public sealed class ClientsV2BillsService
{
    /// <summary>
    /// Bulk seed count used when the payload has no positive "count". Unlike the small seed, a
    /// requested count is passed through with no upper cap.
    /// </summary>
    private const int DefaultDevBulkBillSeedCount = 40000;

    /// <summary>
    /// Default row cap for bill search (first N after filter + sort).
    /// </summary>
    public const int ExplorerDisplayLimitDefault = 500;

    /// <summary>
    /// Public alias equal to the default. `ResolveExplorerDisplayLimit` itself refers to
    /// `ExplorerDisplayLimitDefault` directly.
    /// </summary>
    public const int ExplorerDisplayLimit = ExplorerDisplayLimitDefault;
    /// <summary>
    /// Clamp bounds apply only to an explicit positive maxBills/displayLimit. For example, 9000
    /// becomes 5000.
    /// </summary>
    public const int ExplorerDisplayLimitMin = 1;
    public const int ExplorerDisplayLimitMax = 5000;
    /// <summary>
    /// After the first 10 streamed rows, a progress message is pushed only on every 25th row (25,
    /// 50, 75, ...).
    /// </summary>
    private const int ExplorerProgressBatchSize = 25;
    /// <summary>
    /// 100 * 1024 * 1024 = 104,857,600 bytes. `OkWithDocument` enforces this cap only when an
    /// artifact store is configured; the inline base64 path has no size check.
    /// </summary>
    private const int MaxDocumentArtifactBytes = 100 * 1024 * 1024;

    private readonly ClientsV2ClientBootstrap _bootstrap;
    private readonly ClientsV2UiEventHub _uiEventHub;
    private readonly ICtLogger _logger;
    /// <summary>
    /// Called once per document command with the via tag. The default factory ignores the tag.
    /// </summary>
    private readonly Func<string, IClientsV2BillDocumentGenerator> _documentGeneratorFactory;
    /// <summary>
    /// Null means documents are returned inline as base64 rather than stored as artifacts.
    /// </summary>
    private readonly BridgeBinaryArtifactStore? _binaryArtifacts;
    /// <summary>
    /// Falls back to `UnsupportedPdfPreviewHost`. `PdfPreviewAsync` and the native branch of
    /// `PdfSaveAsync` check `IsAvailable` before any document is generated.
    /// </summary>
    private readonly IPdfPreviewHost _pdfPreviewHost;

    /// <summary>
    /// Event names for the submit-to-PA debug logs. Both a payload parse failure and a server
    /// failure are logged under `Failed`.
    /// </summary>
    private static class SubmitToPaLogEvents
    {
        public const string Started = "clientsv2.bills.submit_to_pa.started";
        public const string Succeeded = "clientsv2.bills.submit_to_pa.succeeded";
        public const string Failed = "clientsv2.bills.submit_to_pa.failed";
    }

    /// <summary>
    /// Event names for document error logs. These entries are skipped when the generator reports
    /// `BillPdfDocumentBuildFailed`.
    /// </summary>
    private static class BillArtifactLogEvents
    {
        public const string PreviewImageError = "clientsv2.bills.preview.image.error";
        public const string PdfBytesError = "clientsv2.bills.pdf.bytes.error";
    }

    /// <summary>
    /// Both seed commands and `GetDevSeedBlockingError` gate on this check, so seeding outside Dev
    /// mode never reaches the server.
    /// </summary>
    public static bool IsDevBillsSeedAllowed() => ConfigurationProvider.AppEnvMode == AppEnvMode.Dev;

    /// <summary>
    /// Returns the first reason seeding cannot run, or null when it can. Checks run in order: Dev
    /// mode, then a signed-in session with a bearer, then a selected namespace with a non-empty id.
    /// </summary>
    public static string? GetDevSeedBlockingError(ClientsV2ClientBootstrap bootstrap)
    {
        if (!IsDevBillsSeedAllowed())
            return "Dev seed is only available in Dev mode.";
        if (!bootstrap.Session.LoggedIn || bootstrap.Session.Bearer == null)
            return "Sign in and select a namespace before using dev seed.";
        var selectedNamespace = bootstrap.Session.Data.SelectedNamespace;
        return selectedNamespace == null || selectedNamespace.Id == Guid.Empty
            ? "No selected namespace."
            : null;
    }

    /// <summary>
    /// Only the bootstrap and the logger are required. Every other dependency falls back to a
    /// default when omitted.
    /// </summary>
    public ClientsV2BillsService(
        ClientsV2ClientBootstrap bootstrap,
        ICtLogger logger,
        Func<string, IClientsV2BillDocumentGenerator>? documentGeneratorFactory = null,
        BridgeBinaryArtifactStore? binaryArtifacts = null,
        ClientsV2UiEventHub? uiEventHub = null,
        IPdfPreviewHost? pdfPreviewHost = null)
    {
        _logger = logger;
        _bootstrap = bootstrap;
        _uiEventHub = uiEventHub ?? ClientsV2UiEventHub.Default;
        // The method group binds to this instance, so the default generator reads
        // `_bootstrap.Server` at the moment a document is requested.
        _documentGeneratorFactory = documentGeneratorFactory ?? CreateDefaultDocumentGenerator;
        _binaryArtifacts = binaryArtifacts;
        _pdfPreviewHost = pdfPreviewHost ?? new UnsupportedPdfPreviewHost();
    }

    /// <summary>
    /// Fetches the server's latest bills and maps each to the lite row shape. A server error is
    /// returned as a failure with its message unchanged.
    /// </summary>
    public async Task<BridgeInvokeResponse> ListLatestAsync(string? correlationId, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        var result = await _bootstrap.Server.GetLatestBillsAsync().ConfigureAwait(false);
        if (result.IsError)
            return Fail(correlationId, result.Error);

        // `Value` is only read after `IsError` is false, which is where this code expects a
        // non-null list.
        var bills = result.Value!.Select(b => ClientsV2BillsMapper.MapHomeBillLite(b, _bootstrap)).ToList();
        return Ok(correlationId, new { bills });
    }

    /// <summary>
    /// Seeds a small batch of bills into the selected namespace and reports the created ids.
    /// </summary>
    public async Task<BridgeInvokeResponse> SeedDevBillsAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        // Mode is checked before `EnsureInitialized`, so outside Dev mode the bootstrap is not
        // touched at all.
        if (!IsDevBillsSeedAllowed())
            return Fail(correlationId, "dev.bills.seed is only available in Dev mode.");

        _bootstrap.EnsureInitialized();
        var blocking = GetDevSeedBlockingError(_bootstrap);
        if (blocking != null)
            return Fail(correlationId, blocking);

        // Default of 8. A positive numeric "count" is capped at 12, so 50 becomes 12, while 0 or a
        // negative value leaves 8.
        var count = 8;
        if (payload is { ValueKind: JsonValueKind.Object } el
            && el.TryGetProperty("count", out var countProp)
            && countProp.TryGetInt32(out var requestedCount)
            && requestedCount > 0)
            count = Math.Min(requestedCount, 12);

        // `GetDevSeedBlockingError` has already returned null, which requires a selected namespace
        // with a non-empty id.
        var selectedNamespace = _bootstrap.Session.Data.SelectedNamespace!;
        var result = await _bootstrap.Server.SeedNamespaceBillsAsync(count).ConfigureAwait(false);
        if (result.IsError)
            return Fail(correlationId, result.Error);

        // Echoes the namespace next to the seeded ids so the UI can say where the bills went.
        return Ok(correlationId, new
        {
            seededIds = result.Value!.Select(x => x.ToString()).ToList(),
            namespaceId = selectedNamespace.Id.ToString(),
            namespaceDisplayName = selectedNamespace.DisplayName,
        });
    }

    /// <summary>
    /// Bulk variant of the Dev seed; the server reports back only how many bills it created.
    /// </summary>
    public async Task<BridgeInvokeResponse> SeedDevBillsBulkAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        if (!IsDevBillsSeedAllowed())
            return Fail(correlationId, "dev.bills.seedBulk is only available in Dev mode.");

        _bootstrap.EnsureInitialized();
        // Cancellation is checked here only, before the blocking checks and the server call.
        cancellationToken.ThrowIfCancellationRequested();

        var blocking = GetDevSeedBlockingError(_bootstrap);
        if (blocking != null)
            return Fail(correlationId, blocking);

        // No cap applies, so a requested count of 100000 is sent to the server as is.
        var count = DefaultDevBulkBillSeedCount;
        if (payload is { ValueKind: JsonValueKind.Object } el
            && el.TryGetProperty("count", out var countProp)
            && countProp.TryGetInt32(out var requestedCount)
            && requestedCount > 0)
            count = requestedCount;

        var selectedNamespace = _bootstrap.Session.Data.SelectedNamespace!;
        var result = await _bootstrap.Server.SeedNamespaceBillsBulkAsync(count).ConfigureAwait(false);
        if (result.IsError)
            return Fail(correlationId, result.Error);

        return Ok(correlationId, new
        {
            seededCount = result.Value,
            namespaceId = selectedNamespace.Id.ToString(),
            namespaceDisplayName = selectedNamespace.DisplayName,
        });
    }

    /// <summary>
    /// Builds the viewer model for one bill. Five server requests run at once. The bill and its
    /// templates are required. Legal information, incoming credit notes and lifecycle events are
    /// optional: when they fail, the view degrades to a null country, an empty note list or a null
    /// ledger.
    /// </summary>
    public async Task<BridgeInvokeResponse> LoadViewerAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        var billId = RequireBillId(payload);
        if (billId == null)
            return Fail(correlationId, "billId is required.");

        _bootstrap.EnsureInitialized();

        // All five tasks start before any await, so the requests run concurrently rather than one
        // after another.
        var billTask = _bootstrap.Server.GetBillAsync(billId.Value);
        var templatesTask = _bootstrap.Server.GetBillTemplatesAsync();
        var legalTask = _bootstrap.Server.GetMetaOrgLegalInformationAsync();
        var creditNotesTask = _bootstrap.Server.GetIncomingCreditNotesAsync(billId.Value, null, null);
        var lifecycleTask = _bootstrap.Server.GetBillLifecycleEventsAsync(billId.Value);
        // Once `WhenAll` completes, the `.Result` reads below return at once without blocking.
        await Task.WhenAll(billTask, templatesTask, legalTask, creditNotesTask, lifecycleTask).ConfigureAwait(false);

        if (billTask.Result.IsError)
            return Fail(correlationId, billTask.Result.Error);

        if (templatesTask.Result.IsError)
            return Fail(correlationId, templatesTask.Result.Error);

        // With no templates, the response carries only the `webTemplateRequired` flag and nothing
        // else is mapped.
        if (templatesTask.Result.Value.Count == 0)
            return Ok(correlationId, new { webTemplateRequired = true });

        // A failed legal-information call is not logged. The country becomes null, and that null
        // is passed to buyer resolution and to the mapper.
        var registrationCountry = legalTask.Result.IsError ? null : legalTask.Result.Value.RegistrationCountry;
        IReadOnlyList<IncomingCreditNote> creditNotes = Array.Empty<IncomingCreditNote>();
        if (creditNotesTask.Result.IsError)
        {
            // Credit-note failures are logged with the bill id but do not fail the command; the
            // viewer shows an empty list.
            _logger.LogError(null, "incoming credit notes load failed",
                new Dictionary<string, object?>
                {
                    ["command"] = "bills.view.load",
                    ["correlationId"] = correlationId,
                    ["billId"] = billId.Value.ToString("D"),
                    ["error"] = creditNotesTask.Result.Error,
                }, "clientsv2.bills.view.credit_notes.error");
        }
        else
            creditNotes = creditNotesTask.Result.Value;

        BillLifecycleLedgerResult? ledger = null;
        if (lifecycleTask.Result.IsError)
        {
            // Lifecycle failures are likewise logged and tolerated; the mapper receives a null
            // ledger.
            _logger.LogError(null, "bill lifecycle events load failed",
                new Dictionary<string, object?>
                {
                    ["command"] = "bills.view.load",
                    ["correlationId"] = correlationId,
                    ["billId"] = billId.Value.ToString("D"),
                    ["error"] = lifecycleTask.Result.Error,
                }, "clientsv2.bills.view.lifecycle.error");
        }
        else
            ledger = lifecycleTask.Result.Value;

        var bill = billTask.Result.Value!;
        // Runs after `WhenAll` because it needs both the bill and the country. It may add one more
        // round trip for the customer record.
        var submitToPaBuyer = await ResolveSubmitToPaBuyerAsync(bill, registrationCountry).ConfigureAwait(false);

        var result = ClientsV2BillsMapper.MapBillViewerLoad(bill, templatesTask.Result.Value, _bootstrap, registrationCountry, null, submitToPaBuyer, creditNotes, ledger);
        return Ok(correlationId, result);
    }

    /// <summary>
    /// Resolves the buyer used for PA submission. For a France-registered org and a bill linked to a customer, the
    /// customer record is fetched from the server; otherwise, or when the lookup fails, the bill's own customer
    /// snapshot is used.
    /// </summary>
    private async Task<BusinessCustomer?> ResolveSubmitToPaBuyerAsync(CustomerBill bill, string? registrationCountry)
    {
        // A bill without a linked customer (empty id) has nothing to fetch, so its snapshot is
        // used.
        if (bill.CustomerId == Guid.Empty || !ClientsV2BillsMapper.IsFranceOrg(registrationCountry))
            return bill.Customer;

        var customerResult = await _bootstrap.Server.GetCustomerAsync(bill.CustomerId).ConfigureAwait(false);
        // A failed customer lookup is not reported; the snapshot on the bill stands in.
        return customerResult.IsError ? bill.Customer : customerResult.Value;
    }

    /// <summary>
    /// Submits one bill to the PA. It parses and validates the payload, logs the start, calls the
    /// server, and logs the outcome. The logs record the merchandise kind and the resulting status,
    /// not the bill id.
    /// </summary>
    public async Task<BridgeInvokeResponse> SubmitToPaAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        if (!TryParseSubmitToPa(payload, out var billId, out var merchandiseKind, out var paymentDate, out var error, out var debugCode))
        {
            // When parsing fails before a debug code is set (e.g. a missing billId),
            // `GetValueOrDefault` logs 0.
            _logger.LogDebug("bills submit to PA parse failed", null,
                new Dictionary<string, object?>
                {
                    ["outcome"] = "failed",
                    ["debugCode"] = debugCode.GetValueOrDefault(),
                }, SubmitToPaLogEvents.Failed);
            // `Fail` attaches details only for a positive debug code, so a billId error carries
            // none.
            return Fail(correlationId, error ?? "Submit to PA request is invalid.", debugCode);
        }

        // Cancellation is checked once here, after validation. The server call itself does not
        // take the token.
        cancellationToken.ThrowIfCancellationRequested();
        _logger.LogDebug("bills submit to PA started", null,
            new Dictionary<string, object?> { ["merchandiseKind"] = merchandiseKind.ToString() },
            SubmitToPaLogEvents.Started);
        _bootstrap.EnsureInitialized();
        var result = await _bootstrap.Server.SubmitCustomerBillToPaAsync(billId, merchandiseKind, paymentDate).ConfigureAwait(false);
        if (result.IsError)
        {
            _logger.LogDebug("bills submit to PA failed", null,
                new Dictionary<string, object?>
                {
                    ["outcome"] = "failed",
                    ["debugCode"] = result.DebugCode,
                    ["error"] = result.Error,
                }, SubmitToPaLogEvents.Failed);
            return Fail(correlationId, result.Error, result.DebugCode);
        }

        _logger.LogDebug("bills submit to PA succeeded", null,
            new Dictionary<string, object?>
            {
                ["outcome"] = "succeeded",
                ["invoiceLifecycleStatus"] = result.Value!.Status,
            },
            SubmitToPaLogEvents.Succeeded);
        // Returns the created invoice id and its lifecycle status from the server result.
        return Ok(correlationId, new { invoiceId = result.Value!.InvoiceId, status = result.Value!.Status });
    }

    /// <summary>
    /// Purely local mapping from bootstrap data, wrapped in a completed task.
    /// </summary>
    public Task<BridgeInvokeResponse> LoadExplorerFiltersAsync(string? correlationId, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        return Task.FromResult(Ok(correlationId, ClientsV2BillsMapper.MapExplorerFilterOptions(_bootstrap)));
    }

    /// <summary>
    /// Suggests the explorer range from the start of the current month in the configured zone up to
    /// today. Both ends are formatted as yyyy-MM-dd.
    /// </summary>
    public async Task<BridgeInvokeResponse> LoadExplorerDefaultDateRangeAsync(string? correlationId, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();
        // A new date service is built and configured on each call; see `CreateDateServiceAsync`.
        var dateService = await CreateDateServiceAsync().ConfigureAwait(false);
        var startUtcResult = dateService.GetConfiguredStartOfMonthAsUtc();
        if (startUtcResult.IsError)
            return Fail(correlationId, startUtcResult.Error);
        var startLocalResult = dateService.ConvertUtcToConfigured(startUtcResult.Value);
        if (startLocalResult.IsError)
            return Fail(correlationId, startLocalResult.Error);
        // Failing to convert "now" does not fail the command. The UTC clock is used instead, so
        // `maxDate` may then be the UTC calendar day.
        var endLocalResult = dateService.ConvertUtcToConfigured(DateTime.UtcNow);
        return Ok(correlationId, new
        {
            minDate = startLocalResult.Value.ToString("yyyy-MM-dd"),
            maxDate = (endLocalResult.IsError ? DateTime.UtcNow : endLocalResult.Value).ToString("yyyy-MM-dd"),
        });
    }

    /// <summary>
    /// Explorer search. It parses filters, loads rows by product name or from the per-status
    /// stream, then sorts newest first, caps at the display limit and maps to lite rows.
    /// `receivedCount` reports how many rows the server sent before capping.
    /// </summary>
    public async Task<BridgeInvokeResponse> SearchExplorerAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        var filters = ParseExplorerFilters(payload, _bootstrap.Locales.Repo);
        if (filters.Error != null)
            return Fail(correlationId, filters.Error);

        // `searchByProduct` selects a single product-name query. Otherwise bills are streamed per
        // status.
        var load = filters.SearchByProduct
            ? await LoadExplorerBillsByProductAsync(correlationId, filters, cancellationToken).ConfigureAwait(false)
            : await LoadExplorerBillsFromStreamAsync(correlationId, filters, cancellationToken).ConfigureAwait(false);

        // A loader that returns neither rows nor an error message still produces a failure.
        if (load.Error != null || load.Bills == null)
            return Fail(correlationId, load.Error ?? "Failed to load bills.");

        var filtered = load.Bills;
        var truncated = load.Truncated;
        var displayLimit = filters.DisplayLimit;

        // Both loaders already cap at the display limit. This `Take` keeps the bound, and the
        // ordering matters for the single-status stream path, whose rows arrive in server order.
        var bills = filtered
            .OrderByDescending(x => x.EffectiveDate)
            .Take(displayLimit)
            .Select(b => ClientsV2BillsMapper.MapHomeBillLite(b, _bootstrap))
            .ToList();

        return Ok(correlationId, new
        {
            bills,
            truncated,
            displayLimit,
            receivedCount = load.ReceivedCount,
            filters = ClientsV2BillsMapper.MapExplorerFilterOptions(_bootstrap),
        });
    }

    /// <summary>
    /// One server query that returns all matches at once, with no fetch limit. Progress is pushed
    /// once with `done` set.
    /// </summary>
    private async Task<ExplorerBillLoadResult> LoadExplorerBillsByProductAsync(
        string? correlationId,
        ExplorerFilters filters,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        var displayLimit = filters.DisplayLimit;
        var result = await _bootstrap.Server.SearchBillsByProductName(
            filters.SearchTerms ?? string.Empty,
            filters.MinDateUtc,
            filters.MaxDateUtc,
            filters.Status,
            filters.CheckoutMethod).ConfigureAwait(false);

        if (result.IsError)
            return new ExplorerBillLoadResult(null, false, 0, result.Error);

        var rows = result.Value!.ToList();
        var receivedCount = rows.Count;
        PublishExplorerProgress(correlationId, receivedCount, done: true);
        // With 730 rows and a limit of 500, the newest 500 are kept, truncated is true and
        // `receivedCount` is 730.
        var truncated = receivedCount > displayLimit;
        var bills = truncated
            ? rows.OrderByDescending(x => x.EffectiveDate).Take(displayLimit).ToList()
            : rows;
        return new ExplorerBillLoadResult(bills, truncated, receivedCount, null);
    }

    /// <summary>
    /// Streams bills through `GetBillsDeferredAsync`, one request per status, each asking for at
    /// most displayLimit + 1 rows.
    /// </summary>
    private async Task<ExplorerBillLoadResult> LoadExplorerBillsFromStreamAsync(
        string? correlationId,
        ExplorerFilters filters,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        var selectedNamespace = _bootstrap.Session.Data.SelectedNamespace;
        if (selectedNamespace == null)
            return new ExplorerBillLoadResult(null, false, 0, "No selected namespace.");
        var displayLimit = filters.DisplayLimit;
        // Asking for one row beyond the limit shows whether more exist without fetching
        // everything. With a limit of 500, the request asks for 501.
        var fetchProbeLimit = displayLimit + 1;
        var statuses = ResolveExplorerStatuses(filters.Status);
        // A specific status filter produces a single request. Without a filter, every enum value
        // is queried separately below.
        if (statuses.Length == 1)
        {
            var singleStatusBills = new List<CustomerBillLite>(fetchProbeLimit);
            var totalReceived = 0;
            var singleDeferred = await _bootstrap.Server.GetBillsDeferredAsync(
                async bill =>
                {
                    totalReceived++;
                    singleStatusBills.Add(bill);
                    PublishExplorerProgressIfNeeded(correlationId, totalReceived);
                    await Task.CompletedTask;
                },
                selectedNamespace.Id,
                statuses[0],
                filters.CheckoutMethod,
                filters.SearchTerms,
                filters.MinDateUtc,
                filters.MaxDateUtc,
                fetchProbeLimit).ConfigureAwait(false);
            if (singleDeferred.IsError)
                return new ExplorerBillLoadResult(null, false, 0, singleDeferred.Error);
            PublishExplorerProgress(correlationId, totalReceived, done: true);
            // The check is received > limit, e.g. 501 > 500. The rows kept are the first ones in
            // arrival order; the newest-first sort happens later in `SearchExplorerAsync`.
            var singleStatusTruncated = totalReceived > displayLimit;
            if (singleStatusTruncated)
                singleStatusBills = singleStatusBills.Take(displayLimit).ToList();
            return new ExplorerBillLoadResult(singleStatusBills, singleStatusTruncated, totalReceived, null);
        }

        // Statuses are queried one after another, not in parallel. Each bucket keeps up to
        // displayLimit + 1 rows of its own status.
        var perStatusBuckets = new List<CustomerBillLite>[statuses.Length];
        var mergedReceivedCount = 0;
        for (var i = 0; i < statuses.Length; i++)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var bucket = new List<CustomerBillLite>(fetchProbeLimit);
            var deferred = await _bootstrap.Server.GetBillsDeferredAsync(
                async bill =>
                {
                    // The shared counter spans all statuses, so progress keeps rising across the
                    // sequential requests.
                    mergedReceivedCount++;
                    bucket.Add(bill);
                    PublishExplorerProgressIfNeeded(correlationId, mergedReceivedCount);
                    await Task.CompletedTask;
                },
                selectedNamespace.Id,
                statuses[i],
                filters.CheckoutMethod,
                filters.SearchTerms,
                filters.MinDateUtc,
                filters.MaxDateUtc,
                fetchProbeLimit).ConfigureAwait(false);
            // Any single status failing discards the buckets already gathered and fails the whole
            // load.
            if (deferred.IsError)
                return new ExplorerBillLoadResult(null, false, 0, deferred.Error);
            perStatusBuckets[i] = bucket;
        }
        PublishExplorerProgress(correlationId, mergedReceivedCount, done: true);

        // Equals `mergedReceivedCount`, the total over all buckets.
        var receivedCount = perStatusBuckets.Sum(x => x.Count);

        var merged = perStatusBuckets.SelectMany(x => x).ToList();
        var displayBills = merged
            .OrderByDescending(x => x.EffectiveDate)
            .Take(displayLimit)
            .ToList();

        // Truncated if any status filled its probe, since that status may hold more, or if the
        // merged total exceeds the limit. With a limit of 500 and buckets of 200, 150 and 100, the
        // result is 450 rows and not truncated. A bucket of 501 makes it truncated.
        var mergedTruncated = perStatusBuckets.Any(x => x.Count >= fetchProbeLimit) || receivedCount > displayLimit;
        return new ExplorerBillLoadResult(displayBills, mergedTruncated, receivedCount, null);
    }

    /// <summary>
    /// Returns the user picker list every time, and that user's bills in the date range only when a
    /// valid userId was given.
    /// </summary>
    public async Task<BridgeInvokeResponse> LoadExplorerByUserAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        // Parsing fails only for a non-object payload. Missing dates fall back to the current UTC
        // month.
        if (!TryParseExplorerUserPayload(payload, out var userId, out var minDateUtc, out var maxDateUtc, out var error))
            return Fail(correlationId, error ?? "Invalid payload.");

        var usersResult = await _bootstrap.Server.GetProfilesAndUsers().ConfigureAwait(false);
        if (usersResult.IsError)
            return Fail(correlationId, usersResult.Error);

        var users = usersResult.Value!
            .Select(x => MapExplorerUser(x.Item1, x.Item2))
            .ToList();

        IReadOnlyList<object> bills = Array.Empty<object>();
        // A missing or unparsable userId becomes `Guid.Empty`, so the response holds users and an
        // empty bill list.
        if (userId != Guid.Empty)
        {
            var billsResult = await _bootstrap.Server.GetBillsFromUserAsync(minDateUtc, maxDateUtc, userId).ConfigureAwait(false);
            if (billsResult.IsError)
                return Fail(correlationId, billsResult.Error);
            bills = billsResult.Value!
                .OrderByDescending(x => x.EffectiveDate)
                .Select(b => ClientsV2BillsMapper.MapHomeBillLite(b, _bootstrap))
                .ToList();
        }

        return Ok(correlationId, new { users, bills });
    }

    /// <summary>
    /// All bills for one customer, newest first. Unlike the search, there are no date bounds and no
    /// display limit, so `receivedCount` is simply the number mapped.
    /// </summary>
    public async Task<BridgeInvokeResponse> LoadExplorerByCustomerAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        if (!TryParseCustomerId(payload, out var customerId, out var error))
            return Fail(correlationId, error ?? "customerId is required.");

        var billsResult = await _bootstrap.Server.GetCustomerBillsAsync(customerId).ConfigureAwait(false);
        if (billsResult.IsError)
            return Fail(correlationId, billsResult.Error);

        var bills = billsResult.Value!
            .OrderByDescending(x => x.EffectiveDate)
            .Select(b => ClientsV2BillsMapper.MapHomeBillLite(b, _bootstrap))
            .ToList();
        return Ok(correlationId, new { bills, receivedCount = bills.Count });
    }

    /// <summary>
    /// Renders a preview image of one bill through the generator chosen by `viaTag`, and returns it
    /// inline or as an artifact.
    /// </summary>
    public async Task<BridgeInvokeResponse> PreviewImageAsync(string? correlationId, JsonElement? payload, string viaTag, CancellationToken cancellationToken)
    {
        var billId = RequireBillId(payload);
        if (billId == null)
            return Fail(correlationId, "billId is required.");

        _bootstrap.EnsureInitialized();
        var doc = await _documentGeneratorFactory(viaTag).GeneratePreviewImageAsync(billId.Value, cancellationToken).ConfigureAwait(false);
        if (doc.IsError)
        {
            // `BillPdfDocumentBuildFailed` is not logged here, but it is still returned to the
            // caller with its debug code.
            if (doc.DebugCode != DebugCodes.BillPdfDocumentBuildFailed)
            {
                _logger.LogError(null, "Bill preview image failed",
                    new Dictionary<string, object?>
                    {
                        ["command"] = "bills.preview.image",
                        ["correlationId"] = correlationId,
                        ["billId"] = billId.Value.ToString("D"),
                        ["via"] = viaTag,
                        ["debugCode"] = doc.DebugCode,
                        ["error"] = doc.Error,
                    }, BillArtifactLogEvents.PreviewImageError);
            }

            return Fail(correlationId, doc.Error!, doc.DebugCode);
        }

        // A preview image carries no file name.
        return OkWithDocument(correlationId, doc.Value!, null);
    }

    public async Task<BridgeInvokeResponse> PdfBytesAsync(string? correlationId, JsonElement? payload, string viaTag, CancellationToken cancellationToken)
    {
        var billId = RequireBillId(payload);
        if (billId == null)
            return Fail(correlationId, "billId is required.");

        _bootstrap.EnsureInitialized();
        var doc = await _documentGeneratorFactory(viaTag).GeneratePdfBytesAsync(billId.Value, cancellationToken).ConfigureAwait(false);
        if (doc.IsError)
        {
            if (doc.DebugCode != DebugCodes.BillPdfDocumentBuildFailed)
            {
                _logger.LogError(null, "Bill PDF bytes failed",
                    new Dictionary<string, object?>
                    {
                        ["command"] = "bills.pdf.bytes",
                        ["correlationId"] = correlationId,
                        ["billId"] = billId.Value.ToString("D"),
                        ["via"] = viaTag,
                        ["debugCode"] = doc.DebugCode,
                        ["error"] = doc.Error,
                    }, BillArtifactLogEvents.PdfBytesError);
            }

            return Fail(correlationId, doc.Error!, doc.DebugCode);
        }

        // The `N` format writes the id as 32 hex digits without hyphens, giving "bill-<32
        // hex>.pdf".
        return OkWithDocument(correlationId, doc.Value!, $"bill-{billId.Value:N}.pdf");
    }

    /// <summary>
    /// Opens a generated PDF in the host's native viewer. Host availability is checked before
    /// generating, so no document is built on a host without preview support.
    /// </summary>
    public async Task<BridgeInvokeResponse> PdfPreviewAsync(string? correlationId, JsonElement? payload, string viaTag, CancellationToken cancellationToken)
    {
        var billId = RequireBillId(payload);
        if (billId == null)
            return Fail(correlationId, "billId is required.");
        if (!_pdfPreviewHost.IsAvailable)
            return Fail(correlationId, "Native PDF preview is only available on the mobile host.");

        _logger.LogDebug("bill pdf native preview start", null,
            new Dictionary<string, object?>
            {
                ["command"] = "bills.pdf.preview",
                ["correlationId"] = correlationId,
                ["billId"] = billId.Value.ToString("D"),
            }, "clientsv2.bills.pdf.preview.start");

        _bootstrap.EnsureInitialized();
        var doc = await _documentGeneratorFactory(viaTag).GeneratePdfBytesAsync(billId.Value, cancellationToken).ConfigureAwait(false);

        if (doc.IsError)
        {
            if (doc.DebugCode != DebugCodes.BillPdfDocumentBuildFailed)
            {
                _logger.LogError(null, "bill pdf native preview generate failed",
                    new Dictionary<string, object?>
                    {
                        ["command"] = "bills.pdf.preview",
                        ["correlationId"] = correlationId,
                        ["billId"] = billId.Value.ToString("D"),
                        ["debugCode"] = doc.DebugCode,
                        ["error"] = doc.Error,
                    }, "clientsv2.bills.pdf.preview.error");
            }

            return Fail(correlationId, doc.Error!, doc.DebugCode);
        }

        var locales = _bootstrap.Locales.Repo;
        // The viewer receives localized labels for its close and save actions.
        var presented = await _pdfPreviewHost.OpenPdfPreviewAsync(
            doc.Value!.Bytes,
            $"bill-{billId.Value:N}.pdf",
            locales.Close,
            locales.SaveToFile,
            cancellationToken).ConfigureAwait(false);
        if (presented.IsError)
        {
            _logger.LogError(null, "bill pdf native preview open failed",
                new Dictionary<string, object?>
                {
                    ["command"] = "bills.pdf.preview",
                    ["correlationId"] = correlationId,
                    ["billId"] = billId.Value.ToString("D"),
                    ["error"] = presented.Error,
                }, "clientsv2.bills.pdf.preview.error");
            return Fail(correlationId, presented.Error);
        }

        _logger.LogDebug("bill pdf native preview opened", null,
            new Dictionary<string, object?>
            {
                ["command"] = "bills.pdf.preview",
                ["correlationId"] = correlationId,
                ["billId"] = billId.Value.ToString("D"),
            }, "clientsv2.bills.pdf.preview.opened");

        return Ok(correlationId, new { ok = true });
    }

    /// <summary>
    /// Saves a bill PDF. A non-blank `savePath` is written directly through
    /// `ClientsV2NativeFileBytesWriter`. Otherwise the host's native save is used, which needs
    /// `IsAvailable`.
    /// </summary>
    public async Task<BridgeInvokeResponse> PdfSaveAsync(string? correlationId, JsonElement? payload, string viaTag, CancellationToken cancellationToken)
    {
        var billId = RequireBillId(payload);
        if (billId == null)
            return Fail(correlationId, "billId is required.");

        var savePath = payload is { ValueKind: JsonValueKind.Object } e && e.TryGetProperty("savePath", out var sp) && sp.ValueKind == JsonValueKind.String
            ? sp.GetString()
            : null;
        var suggestedFileName = payload is { ValueKind: JsonValueKind.Object } f && f.TryGetProperty("suggestedFileName", out var sn) && sn.ValueKind == JsonValueKind.String
            ? sn.GetString()
            : null;
        // A whitespace-only path counts as absent and switches to native save.
        var useNativeHostSave = string.IsNullOrWhiteSpace(savePath);

        if (useNativeHostSave && !_pdfPreviewHost.IsAvailable)
            return Fail(correlationId, "Native PDF save is only available on the mobile host.");

        // The lazy overload builds the message and dictionary only when debug logging runs. Only
        // the path length is logged, not the path itself.
        _logger.LogDebugLazy(
            () => "bill pdf save start",
            null,
            () => new Dictionary<string, object?>
            {
                ["command"] = "bills.pdf.save",
                ["correlationId"] = correlationId,
                ["billId"] = billId.Value.ToString("D"),
                ["savePathLength"] = savePath?.Length ?? 0,
                ["nativeHostSave"] = useNativeHostSave,
            },
            "clientsv2.bills.pdf.save.start");

        _bootstrap.EnsureInitialized();
        var docGenerator = _documentGeneratorFactory(viaTag);
        // Stopwatch timestamps feed the `durationMs` values in the debug logs; see
        // `ElapsedMilliseconds`.
        var generateStarted = System.Diagnostics.Stopwatch.GetTimestamp();
        var result = await docGenerator.GeneratePdfBytesAsync(billId.Value, cancellationToken).ConfigureAwait(false);
        if (result.IsError)
        {
            if (result.DebugCode != DebugCodes.BillPdfDocumentBuildFailed)
            {
                _logger.LogError(null, "bill pdf generation failed",
                    new Dictionary<string, object?>
                    {
                        ["command"] = "bills.pdf.save",
                        ["correlationId"] = correlationId,
                        ["billId"] = billId.Value.ToString("D"),
                        ["exceptionType"] = "GenerationError",
                        ["debugCode"] = result.DebugCode,
                    }, "clientsv2.bills.pdf.save.error");
            }

            return Fail(correlationId, result.Error!, result.DebugCode);
        }

        _logger.LogDebugLazy(
            () => "bill pdf bytes generated",
            null,
            () => new Dictionary<string, object?>
            {
                ["command"] = "bills.pdf.save",
                ["correlationId"] = correlationId,
                ["billId"] = billId.Value.ToString("D"),
                ["byteLength"] = result.Value!.Bytes.Length,
                ["durationMs"] = ElapsedMilliseconds(generateStarted),
            },
            "clientsv2.bills.pdf.save.generated");

        // A blank suggested name falls back to "bill-<32 hex>.pdf". On the explicit-path branch,
        // the file is written to `savePath` and this name is only echoed.
        var fileName = string.IsNullOrWhiteSpace(suggestedFileName)
            ? $"bill-{billId.Value:N}.pdf"
            : suggestedFileName;
        if (useNativeHostSave)
        {
            var saveStarted = System.Diagnostics.Stopwatch.GetTimestamp();
            var nativeSaved = await _pdfPreviewHost.SaveToFileAsync(result.Value!.Bytes, fileName, cancellationToken).ConfigureAwait(false);
            if (nativeSaved.IsError)
            {
                _logger.LogError(null, "bill pdf native save failed",
                    new Dictionary<string, object?>
                    {
                        ["command"] = "bills.pdf.save",
                        ["correlationId"] = correlationId,
                        ["billId"] = billId.Value.ToString("D"),
                        ["error"] = nativeSaved.Error,
                    }, "clientsv2.bills.pdf.save.error");

                return Fail(correlationId, nativeSaved.Error);
            }

            _logger.LogDebugLazy(
                () => "bill pdf native save presented",
                null,
                () => new Dictionary<string, object?>
                {
                    ["command"] = "bills.pdf.save",
                    ["correlationId"] = correlationId,
                    ["billId"] = billId.Value.ToString("D"),
                    ["byteLength"] = result.Value!.Bytes.Length,
                    ["durationMs"] = ElapsedMilliseconds(saveStarted),
                },
                "clientsv2.bills.pdf.save.written");

            return Ok(correlationId, new { saved = true, fileName });
        }

        var writeStarted = System.Diagnostics.Stopwatch.GetTimestamp();
        // Exceptions from the writer become a failure that includes the exception message.
        // Generation errors above come back as result values, not exceptions.
        try
        {
            await ClientsV2NativeFileBytesWriter.WriteAllBytesAsync(savePath!, result.Value!.Bytes, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "bill pdf write failed",
                new Dictionary<string, object?>
                {
                    ["command"] = "bills.pdf.save",
                    ["correlationId"] = correlationId,
                    ["billId"] = billId.Value.ToString("D"),
                    ["exceptionType"] = ex.GetType().Name,
                }, "clientsv2.bills.pdf.save.error");
            return Fail(correlationId, "Could not save PDF: " + ex.Message);
        }

        _logger.LogDebugLazy(
            () => "bill pdf written",
            null,
            () => new Dictionary<string, object?>
            {
                ["command"] = "bills.pdf.save",
                ["correlationId"] = correlationId,
                ["billId"] = billId.Value.ToString("D"),
                ["byteLength"] = result.Value!.Bytes.Length,
                ["durationMs"] = ElapsedMilliseconds(writeStarted),
            },
            "clientsv2.bills.pdf.save.written");
        return Ok(correlationId, new { saved = true, fileName, path = savePath });
    }

    /// <summary>
    /// Converts a tick difference into milliseconds. A difference of 2,500,000 ticks at a frequency
    /// of 10,000,000 gives 250.0.
    /// </summary>
    private static double ElapsedMilliseconds(long started) =>
        1000.0 * (System.Diagnostics.Stopwatch.GetTimestamp() - started) / System.Diagnostics.Stopwatch.Frequency;

    /// <summary>
    /// Without an artifact store, the bytes go inline as base64 with no size limit. With a store,
    /// oversize documents are refused, and an `ArgumentException` from `Store` becomes a failure
    /// carrying its message.
    /// </summary>
    private BridgeInvokeResponse OkWithDocument(string? correlationId, BillDocumentPayload doc, string? fileName)
    {
        if (_binaryArtifacts == null)
        {
            return Ok(correlationId, new
            {
                base64 = Convert.ToBase64String(doc.Bytes),
                mimeType = doc.MimeType,
                fileName,
            });
        }

        if (doc.Bytes.Length > MaxDocumentArtifactBytes)
            return Fail(correlationId, "Bill document exceeds maximum artifact size.");

        try
        {
            var artifactId = _binaryArtifacts.Store(doc.Bytes, doc.MimeType);
            return Ok(correlationId, new
            {
                artifactId,
                mimeType = doc.MimeType,
                byteLength = doc.Bytes.Length,
                fileName,
            });
        }
        catch (ArgumentException ex)
        {
            return Fail(correlationId, ex.Message);
        }
    }

    /// <summary>
    /// Applies editor changes to a freshly fetched bill. It sends only the update, status and
    /// checkout RPCs that are needed, then returns the reloaded viewer.
    /// </summary>
    public async Task<BridgeInvokeResponse> UpdateBillAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        var billId = RequireBillId(payload);
        if (billId == null)
            return Fail(correlationId, "billId is required.");

        _bootstrap.EnsureInitialized();
        var billResult = await _bootstrap.Server.GetBillAsync(billId.Value).ConfigureAwait(false);
        if (billResult.IsError)
            return Fail(correlationId, billResult.Error);

        var bill = billResult.Value!;
        var needsBillUpdate = false;

        // `RequireBillId` already rejected any non-object payload, so this branch runs whenever a
        // billId was found.
        if (payload is { ValueKind: JsonValueKind.Object } el)
        {
            // The template changes only when the id parses and differs from the current one.
            // Otherwise this step sets no update flag.
            if (el.TryGetProperty("templateId", out var templateIdProp)
                && Guid.TryParse(templateIdProp.GetString(), out var templateId)
                && bill.DefaultTemplateId != templateId)
            {
                bill.DefaultTemplateId = templateId;
                needsBillUpdate = true;
            }

            // A bad due date fails the whole command before any RPC is sent, so nothing is partly
            // saved.
            if (!TryResolveBillControlFields(
                    el,
                    bill,
                    _bootstrap.Session.Data.SelectedNamespace?.TimeZoneId,
                    ref needsBillUpdate,
                    out var status,
                    out var checkout,
                    out var billControlError))
                return Fail(correlationId, billControlError ?? "Invalid due date.");

            // RPCs run in a fixed order: bill update, then status, then checkout. The first error
            // stops the rest, and earlier successful calls stay applied.
            var applied = await ApplyBillControlRpcsAsync(
                bill,
                billId.Value,
                needsBillUpdate,
                status,
                checkout,
                b => _bootstrap.Server.UpdateBillAsync(b),
                (id, s) => _bootstrap.Server.SetBillStatusAsync(id, s, null),
                (id, c) => _bootstrap.Server.SetBillCheckoutMethodAsync(id, c)).ConfigureAwait(false);
            if (!applied.ok)
                return Fail(correlationId, applied.error ?? "Failed to update bill.");
        }

        // Reloads with the same payload, so the response reflects the saved state.
        return await LoadViewerAsync(correlationId, payload, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Records a manual payment on the bill's lifecycle and returns the refreshed viewer.
    /// </summary>
    public async Task<BridgeInvokeResponse> AddLifecyclePaymentAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        var billId = RequireBillId(payload);
        if (billId == null)
            return Fail(correlationId, "billId is required.");

        if (payload is not { ValueKind: JsonValueKind.Object } el)
            return Fail(correlationId, "amount is required.");

        _bootstrap.EnsureInitialized();
        if (!TryParseAmount(el, out var amount, out var amountError))
            return Fail(correlationId, amountError ?? "amount is required.");

        // A date-only `occurredAt` is read as midnight in the namespace zone; see
        // `TryParseOccurredAt`.
        if (!TryParseOccurredAt(el, _bootstrap.Session.Data.SelectedNamespace?.TimeZoneId, out var occurredAtUtc, out var occurredAtError))
            return Fail(correlationId, occurredAtError ?? "occurredAt is required.");

        // The note is kept only when non-blank, and it is sent untrimmed.
        string? note = null;
        if (el.TryGetProperty("note", out var noteProp)
            && noteProp.ValueKind == JsonValueKind.String
            && !string.IsNullOrWhiteSpace(noteProp.GetString()))
            note = noteProp.GetString();

        var addResult = await _bootstrap.Server.AddBillManualPaymentAsync(billId.Value, amount, occurredAtUtc, note).ConfigureAwait(false);
        if (addResult.IsError)
            return Fail(correlationId, addResult.Error);

        return await LoadViewerAsync(correlationId, payload, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Removes one lifecycle event by id and returns the refreshed viewer.
    /// </summary>
    public async Task<BridgeInvokeResponse> DeleteLifecycleEventAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        var billId = RequireBillId(payload);
        if (billId == null)
            return Fail(correlationId, "billId is required.");

        if (payload is not { ValueKind: JsonValueKind.Object } el
            || !el.TryGetProperty("eventId", out var eventIdProp)
            || !Guid.TryParse(eventIdProp.GetString(), out var eventId))
            return Fail(correlationId, "eventId is required.");

        _bootstrap.EnsureInitialized();
        var deleteResult = await _bootstrap.Server.DeleteBillLifecycleEventAsync(billId.Value, eventId).ConfigureAwait(false);
        if (deleteResult.IsError)
            return Fail(correlationId, deleteResult.Error);

        return await LoadViewerAsync(correlationId, payload, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Resolves bill control RPC targets from the bill editor payload. Manual-status-only bills deliberately ignore
    /// every field except status (due date, checkout) — see <see cref="ClientsV2BillsMapper.IsManualStatusOnlyBill"/>.
    /// </summary>
    internal static bool TryResolveBillControlFields(
        JsonElement el,
        CustomerBill bill,
        string? timeZoneId,
        ref bool needsBillUpdate,
        out CustomerBillStatus? status,
        out CustomerBillCheckoutMethod? checkout,
        out string? error)
    {
        // Every `out` value starts empty, so the no-change paths report no status, no checkout and
        // no error.
        status = null;
        checkout = null;
        error = null;

        // On a manual-status-only bill, a status outside `ManualStatusOnlyOptions` is dropped
        // without any error, and `needsBillUpdate` is left untouched.
        if (ClientsV2BillsMapper.IsManualStatusOnlyBill(bill))
        {
            if (el.TryGetProperty("status", out var statusProp)
                && Enum.TryParse<CustomerBillStatus>(statusProp.GetString(), out var parsedStatus)
                && ClientsV2BillsMapper.ManualStatusOnlyOptions.Contains(parsedStatus))
                status = parsedStatus;

            return true;
        }

        // Only an invalid date string fails. An absent key, an unchanged date or a cleared date
        // all succeed.
        if (TryApplyDueDateLocal(el, timeZoneId, bill, out var dueDateApplied, out var dueDateError))
        {
            if (dueDateApplied)
                needsBillUpdate = true;
        }
        else
        {
            error = dueDateError ?? "Invalid due date.";
            return false;
        }

        // `Enum.TryParse` without `ignoreCase` matches names case-sensitively. A numeric string
        // also parses.
        if (el.TryGetProperty("status", out var statusProp2)
            && Enum.TryParse<CustomerBillStatus>(statusProp2.GetString(), out var setStatus))
            status = setStatus;

        if (el.TryGetProperty("checkoutMethod", out var checkoutProp)
            && Enum.TryParse<CustomerBillCheckoutMethod>(checkoutProp.GetString(), out var setCheckout))
            checkout = setCheckout;

        return true;
    }

    /// <summary>Persists bill control deltas via update RPCs only for fields that were explicitly set.</summary>
    internal static async Task<(bool ok, string? error)> ApplyBillControlRpcsAsync(
        CustomerBill bill,
        Guid billId,
        bool needsBillUpdate,
        CustomerBillStatus? status,
        CustomerBillCheckoutMethod? checkout,
        Func<CustomerBill, Task<Result<CustomerBill, string>>> updateBill,
        Func<Guid, CustomerBillStatus, Task<VoidResult<string>>> setStatus,
        Func<Guid, CustomerBillCheckoutMethod, Task<VoidResult<string>>> setCheckout)
    {
        // Takes the RPCs as delegates, so the caller supplies the server calls. Each step runs
        // only when its flag or value is set.
        if (needsBillUpdate)
        {
            var updateResult = await updateBill(bill).ConfigureAwait(false);
            if (updateResult.IsError)
                return (false, updateResult.Error);
        }

        if (status.HasValue)
        {
            var statusResult = await setStatus(billId, status.Value).ConfigureAwait(false);
            if (statusResult.IsError)
                return (false, statusResult.Error);
        }

        if (checkout.HasValue)
        {
            var checkoutResult = await setCheckout(billId, checkout.Value).ConfigureAwait(false);
            if (checkoutResult.IsError)
                return (false, checkoutResult.Error);
        }

        return (true, null);
    }

    /// <summary>
    /// Reads "dueDateLocal". An absent key leaves the bill unchanged. Null or blank clears an
    /// existing due date. Any other value must parse as a date, which is converted to UTC in the
    /// namespace zone. `applied` is true only when `bill.DueDate` actually changed.
    /// </summary>
    internal static bool TryApplyDueDateLocal(
        JsonElement el,
        string? timeZoneId,
        CustomerBill bill,
        out bool applied,
        out string? error)
    {
        applied = false;
        error = null;

        if (!el.TryGetProperty("dueDateLocal", out var dueProp))
            return true;

        var raw = dueProp.ValueKind is JsonValueKind.Null or JsonValueKind.Undefined
            ? null
            : dueProp.GetString();

        if (string.IsNullOrWhiteSpace(raw))
        {
            if (bill.DueDate.HasValue)
            {
                bill.DueDate = null;
                applied = true;
            }

            return true;
        }

        // `DateTime.TryParse` uses the current culture. Any time part is dropped later by
        // `ConvertLocalDateToUtc`.
        if (!DateTime.TryParse(raw, out var localDateOnly))
        {
            error = "Invalid due date.";
            return false;
        }

        var dueUtc = ConvertLocalDateToUtc(localDateOnly, timeZoneId);
        // An equal value means no change, so no bill update RPC is sent.
        if (bill.DueDate == dueUtc)
            return true;

        bill.DueDate = dueUtc;
        applied = true;
        return true;
    }

    /// <summary>
    /// Interprets a calendar date (year-month-day) in the given zone and returns UTC;
    /// falls back to UTC midnight when the zone is unknown on this host.
    /// </summary>
    internal static DateTime ConvertLocalDateToUtc(DateTime localDate, string? timeZoneId)
    {
        // The `Unspecified` kind is needed because `ConvertTimeToUtc` rejects a `Local`- or
        // `Utc`-kind value paired with a different source zone. For example, midnight in a zone at
        // UTC+2 becomes 22:00 UTC on the previous day.
        var day = DateTime.SpecifyKind(localDate.Date, DateTimeKind.Unspecified);
        if (string.IsNullOrWhiteSpace(timeZoneId))
            return DateTime.SpecifyKind(day, DateTimeKind.Utc);

        try
        {
            // Host time zone ids are looked up as given. An id this host does not know falls to
            // the UTC-midnight branch.
            var tz = TimeZoneInfo.FindSystemTimeZoneById(timeZoneId);
            return TimeZoneInfo.ConvertTimeToUtc(day, tz);
        }
        catch (TimeZoneNotFoundException)
        {
            return DateTime.SpecifyKind(day, DateTimeKind.Utc);
        }
    }

    /// <summary>
    /// Emails the bill to the given address, optionally with a chosen template, after checking that
    /// email credits are available.
    /// </summary>
    public async Task<BridgeInvokeResponse> EmailBillAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        var billId = RequireBillId(payload);
        if (billId == null)
            return Fail(correlationId, "billId is required.");

        if (payload is not { ValueKind: JsonValueKind.Object } el
            || !el.TryGetProperty("email", out var emailProp))
            return Fail(correlationId, "email is required.");

        var email = emailProp.GetString();
        if (string.IsNullOrWhiteSpace(email))
            return Fail(correlationId, "email is required.");

        _bootstrap.EnsureInitialized();
        // Credits are checked only after the payload is validated. A non-null blocking response is
        // returned unchanged.
        var paymentBlocked = await ClientsV2NeedsCredits.RequireAsync(_bootstrap, correlationId, CreditType.Emails).ConfigureAwait(false);
        if (paymentBlocked != null)
            return paymentBlocked;

        // A missing or unparsable `templateId` is ignored, and the server is called with null.
        Guid? templateId = null;
        if (el.TryGetProperty("templateId", out var templateIdProp)
            && Guid.TryParse(templateIdProp.GetString(), out var tid))
            templateId = tid;

        var result = await _bootstrap.Server.EmailBillToCustomerAsync(billId.Value, email, templateId).ConfigureAwait(false);
        if (result.IsError)
            return Fail(correlationId, result.Error);

        return Ok(correlationId, new { ok = true });
    }

    public async Task<BridgeInvokeResponse> DeleteBillAsync(string? correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        var billId = RequireBillId(payload);
        if (billId == null)
            return Fail(correlationId, "billId is required.");

        _bootstrap.EnsureInitialized();
        var result = await _bootstrap.Server.DeleteBillAsync(billId.Value).ConfigureAwait(false);
        if (result.IsError)
            return Fail(correlationId, result.Error);

        return Ok(correlationId, new { deleted = true });
    }

    /// <summary>
    /// Ignores `viaTag` and always renders through the server.
    /// </summary>
    private IClientsV2BillDocumentGenerator CreateDefaultDocumentGenerator(string viaTag) => new RemoteBillDocumentGenerator(_bootstrap.Server);

    /// <summary>
    /// A null filter expands to every defined status, so the stream loader issues one request per
    /// value.
    /// </summary>
    internal static CustomerBillStatus[] ResolveExplorerStatuses(CustomerBillStatus? status)
    {
        if (!status.HasValue)
            return Enum.GetValues<CustomerBillStatus>();
        return new[] { status.Value };
    }

    /// <summary>
    /// maxBills takes precedence over displayLimit; zero or negative numbers fall through to the
    /// next key. With maxBills = 0 and displayLimit = 800 the result is 800, and with maxBills =
    /// 20000 it is 5000.
    /// </summary>
    internal static int ResolveExplorerDisplayLimit(JsonElement? payload)
    {
        if (payload is not { ValueKind: JsonValueKind.Object } el)
            return ExplorerDisplayLimitDefault;

        // Accept explicit aliases to avoid UI/runtime drift while keeping contract strict.
        if (TryReadPositiveInt(el, "maxBills", out var explicitMaxBills) ||
            TryReadPositiveInt(el, "displayLimit", out explicitMaxBills))
            return Math.Clamp(explicitMaxBills, ExplorerDisplayLimitMin, ExplorerDisplayLimitMax);

        // Unknown/absent caps fall back to the default.
        return ExplorerDisplayLimitDefault;
    }

    /// <summary>
    /// Reports false for a missing key or a non-positive number, leaving `value` at 0.
    /// </summary>
    private static bool TryReadPositiveInt(JsonElement payload, string propertyName, out int value)
    {
        value = 0;
        if (!payload.TryGetProperty(propertyName, out var prop) || !prop.TryGetInt32(out var parsed) || parsed <= 0)
            return false;

        value = parsed;
        return true;
    }

    /// <summary>UTC bounds, status, and checkout filters for the bill explorer.</summary>
    private static ExplorerFilters ParseExplorerFilters(JsonElement? payload, EntityLocales locales)
    {
        var now = DateTime.UtcNow;
        var monthStart = new DateTime(now.Year, now.Month, 1, 0, 0, 0, DateTimeKind.Utc);
        // 23:59:59.999 makes the default range include all of today.
        var endOfToday = new DateTime(now.Year, now.Month, now.Day, 23, 59, 59, 999, DateTimeKind.Utc);
        var displayLimit = ResolveExplorerDisplayLimit(payload);

        if (payload is not { ValueKind: JsonValueKind.Object } el)
            return new ExplorerFilters(null, false, null, null, monthStart, endOfToday, displayLimit, null);

        // Only a JSON true enables product search; the string "true" does not.
        var searchByProduct = el.TryGetProperty("searchByProduct", out var sp) && sp.ValueKind == JsonValueKind.True;
        var searchTerms = el.TryGetProperty("searchTerms", out var st) ? st.GetString()?.Trim() : null;
        if (string.IsNullOrWhiteSpace(searchTerms))
            searchTerms = null;

        var minDateUtc = ParseUtcDate(el, "minDateUtc") ?? monthStart;
        var maxDateUtc = ParseUtcDate(el, "maxDateUtc") ?? endOfToday;
        // A reversed range is swapped rather than rejected.
        if (maxDateUtc < minDateUtc)
            (minDateUtc, maxDateUtc) = (maxDateUtc, minDateUtc);

        var statusRaw = el.TryGetProperty("status", out var ss) ? ss.GetString() : null;
        var status = ParseFilterEnum<CustomerBillStatus>(statusRaw, locales);
        // A blank value or the localized all-bills selector means "no filter". Any other text must
        // parse as the enum, or the search fails.
        if (!IsKnownFilterValue(statusRaw, status, locales))
            return new ExplorerFilters(null, false, null, null, minDateUtc, maxDateUtc, displayLimit, "Invalid status filter.");

        var checkoutRaw = el.TryGetProperty("checkoutMethod", out var cc) ? cc.GetString() : null;
        var checkout = ParseFilterEnum<CustomerBillCheckoutMethod>(checkoutRaw, locales);
        if (!IsKnownFilterValue(checkoutRaw, checkout, locales))
            return new ExplorerFilters(null, false, null, null, minDateUtc, maxDateUtc, displayLimit, "Invalid checkout filter.");

        return new ExplorerFilters(searchTerms, searchByProduct, status, checkout, minDateUtc, maxDateUtc, displayLimit, null);
    }

    /// <summary>
    /// Returns null for a missing, non-string or unparsable value. `TryParse` marks strings with an
    /// offset as `Local` and they are converted back to UTC, e.g. 10:00 at +02:00 becomes 08:00
    /// UTC. Strings without zone information are taken as already UTC.
    /// </summary>
    private static DateTime? ParseUtcDate(JsonElement payload, string propertyName)
    {
        if (!payload.TryGetProperty(propertyName, out var prop) || prop.ValueKind != JsonValueKind.String)
            return null;
        if (!DateTime.TryParse(prop.GetString(), out var parsed))
            return null;
        return parsed.Kind switch
        {
            DateTimeKind.Utc => parsed,
            DateTimeKind.Local => parsed.ToUniversalTime(),
            _ => DateTime.SpecifyKind(parsed, DateTimeKind.Utc),
        };
    }

    /// <summary>
    /// Valid when there is no value, the value is the all-bills selector, or it parsed to an enum
    /// member.
    /// </summary>
    private static bool IsKnownFilterValue<TEnum>(string? raw, TEnum? parsed, EntityLocales locales)
        where TEnum : struct, Enum =>
        string.IsNullOrWhiteSpace(raw) ||
        string.Equals(raw, locales.AllBillsSelector, StringComparison.OrdinalIgnoreCase) ||
        parsed.HasValue;

    /// <summary>
    /// Case-insensitive matching. Both the selector and blank text map to null.
    /// </summary>
    private static TEnum? ParseFilterEnum<TEnum>(string? value, EntityLocales locales) where TEnum : struct, Enum
    {
        if (string.IsNullOrWhiteSpace(value) || string.Equals(value, locales.AllBillsSelector, StringComparison.OrdinalIgnoreCase))
            return null;
        return Enum.TryParse<TEnum>(value, ignoreCase: true, out var parsed) ? parsed : null;
    }

    /// <summary>
    /// Checks run in order (object, billId, merchandise kind, payment date) and the first failure
    /// wins. Debug codes are set only for the France billing fields. The payment date is returned
    /// as the trimmed text, not as a parsed value.
    /// </summary>
    internal static bool TryParseSubmitToPa(
        JsonElement? payload,
        out Guid billId,
        out FrancePdpMerchandiseKind merchandiseKind,
        out string paymentDate,
        out string? error,
        out int? debugCode)
    {
        billId = default;
        merchandiseKind = FrancePdpMerchandiseKind.Unspecified;
        paymentDate = string.Empty;
        error = null;
        debugCode = null;
        if (payload is not { ValueKind: JsonValueKind.Object } el)
        {
            error = "billId is required.";
            return false;
        }

        if (!el.TryGetProperty("billId", out var billIdProp) || !Guid.TryParse(billIdProp.GetString(), out billId))
        {
            error = "billId is required.";
            return false;
        }

        var kindRaw = el.TryGetProperty("merchandiseKind", out var kindProp) ? kindProp.GetString() : null;
        // Only "goods" or "services", in any case, are accepted. A missing kind fails with the
        // kind error.
        if (string.Equals(kindRaw, "goods", StringComparison.OrdinalIgnoreCase))
            merchandiseKind = FrancePdpMerchandiseKind.Goods;
        else if (string.Equals(kindRaw, "services", StringComparison.OrdinalIgnoreCase))
            merchandiseKind = FrancePdpMerchandiseKind.Services;
        else
        {
            error = "merchandiseKind must be goods or services.";
            debugCode = DebugCodes.FranceBillingMerchandiseKindInvalid;
            return false;
        }
        var paymentDateRaw = el.TryGetProperty("paymentDate", out var paymentDateProp) ? paymentDateProp.GetString() : null;
        // A missing date and a malformed date carry the same message but different debug codes.
        if (string.IsNullOrWhiteSpace(paymentDateRaw))
        {
            error = "paymentDate is required as yyyy-MM-dd.";
            debugCode = DebugCodes.FranceBillingPaymentDateRequired;
            return false;
        }

        // `ParseExact` requires two-digit month and day, so a single-digit month fails.
        if (!DateOnly.TryParseExact(paymentDateRaw.Trim(), "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out _))
        {
            error = "paymentDate is required as yyyy-MM-dd.";
            debugCode = DebugCodes.FranceBillingPaymentDateInvalid;
            return false;
        }

        paymentDate = paymentDateRaw.Trim();

        return true;
    }

    /// <summary>
    /// Null for a non-object payload, a missing key or a value that is not a GUID. Callers turn
    /// null into "billId is required.".
    /// </summary>
    private static Guid? RequireBillId(JsonElement? payload)
    {
        if (payload is not { ValueKind: JsonValueKind.Object } el)
            return null;
        return el.TryGetProperty("billId", out var p) && Guid.TryParse(p.GetString(), out var id) ? id : null;
    }

    /// <summary>Parses add-payment amount — number or numeric string; must be non-zero.</summary>
    internal static bool TryParseAmount(JsonElement el, out decimal amount, out string? error)
    {
        amount = default;
        error = null;
        if (!el.TryGetProperty("amount", out var amountProp))
        {
            error = "amount is required.";
            return false;
        }

        var parsed = false;
        if (amountProp.ValueKind == JsonValueKind.Number && amountProp.TryGetDecimal(out amount))
            parsed = true;
        else if (amountProp.ValueKind == JsonValueKind.String
                 && decimal.TryParse(amountProp.GetString(), System.Globalization.NumberStyles.Number,
                     PelvaVo.ResourceRepositories.Formats.DecimalFormat, out amount))
            parsed = true;

        if (!parsed)
        {
            error = "amount is required.";
            return false;
        }

        if (amount == 0m)
        {
            error = "Unknown error";
            return false;
        }

        return true;
    }

    internal static bool TryParseOccurredAt(JsonElement el, string? timeZoneId, out DateTime occurredAtUtc, out string? error)
    {
        occurredAtUtc = default;
        error = null;
        if (!el.TryGetProperty("occurredAt", out var prop)
            || prop.ValueKind != JsonValueKind.String
            || string.IsNullOrWhiteSpace(prop.GetString()))
        {
            error = "occurredAt is required.";
            return false;
        }

        var raw = prop.GetString()!;
        if (DateOnly.TryParseExact(raw.Trim(), "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.None, out var dateOnly))
        {
            // A bare date is read as midnight in the namespace zone, then converted to UTC.
            occurredAtUtc = ConvertLocalDateToUtc(dateOnly.ToDateTime(TimeOnly.MinValue), timeZoneId);
            return true;
        }

        // Full timestamps go through `DateTimeOffset`. A timestamp without an offset takes the
        // host's local offset, not the namespace zone.
        if (DateTimeOffset.TryParse(raw, System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.RoundtripKind, out var offset))
        {
            occurredAtUtc = offset.UtcDateTime;
            return true;
        }

        error = "occurredAt is required.";
        return false;
    }

    /// <summary>
    /// Fails unless the payload is an object with a GUID-parsable "customerId".
    /// </summary>
    private static bool TryParseCustomerId(JsonElement? payload, out Guid customerId, out string? error)
    {
        customerId = default;
        error = null;
        if (payload is not { ValueKind: JsonValueKind.Object } el
            || !el.TryGetProperty("customerId", out var p)
            || !Guid.TryParse(p.GetString(), out customerId))
        {
            error = "customerId is required.";
            return false;
        }

        return true;
    }

    /// <summary>
    /// Defaults to the current UTC month up to the end of today. Only a non-object payload fails; a
    /// missing or invalid userId yields `Guid.Empty`.
    /// </summary>
    private static bool TryParseExplorerUserPayload(JsonElement? payload, out Guid userId, out DateTime minDateUtc,
        out DateTime maxDateUtc, out string? error)
    {
        userId = Guid.Empty;
        error = null;
        var now = DateTime.UtcNow;
        minDateUtc = new DateTime(now.Year, now.Month, 1, 0, 0, 0, DateTimeKind.Utc);
        maxDateUtc = new DateTime(now.Year, now.Month, now.Day, 23, 59, 59, 999, DateTimeKind.Utc);

        if (payload is not { ValueKind: JsonValueKind.Object } el)
        {
            error = "Invalid payload.";
            return false;
        }

        if (!el.TryGetProperty("userId", out var userIdProp) || !Guid.TryParse(userIdProp.GetString(), out userId))
            userId = Guid.Empty;

        minDateUtc = ParseUtcDate(el, "minDateUtc") ?? minDateUtc;
        maxDateUtc = ParseUtcDate(el, "maxDateUtc") ?? maxDateUtc;
        if (maxDateUtc < minDateUtc)
            (minDateUtc, maxDateUtc) = (maxDateUtc, minDateUtc);

        return true;
    }

    /// <summary>
    /// Trimming removes the stray space when one name part is empty. A missing email is sent as an
    /// empty string.
    /// </summary>
    private static object MapExplorerUser(User user, UserProfile profile) => new
    {
        id = user.Id.ToString(),
        name = $"{profile.FirstName} {profile.LastName}".Trim(),
        email = user.Email ?? string.Empty,
    };

    /// <summary>
    /// Success response; the payload is serialized with the bridge JSON options.
    /// </summary>
    private static BridgeInvokeResponse Ok(string? correlationId, object payload) =>
        new(correlationId, true, JsonSerializer.SerializeToElement(payload, ClientsV2BridgeJson.Options), null, null);

    /// <summary>
    /// Details carry the debug code only when it is positive. Null or 0 produces a failure with the
    /// message alone.
    /// </summary>
    internal static BridgeInvokeResponse Fail(string? correlationId, string error, int? debugCode = null)
    {
        JsonElement? details = null;
        if (debugCode is > 0)
            details = JsonSerializer.SerializeToElement(new { debugCode }, ClientsV2BridgeJson.Options);
        return new BridgeInvokeResponse(correlationId, false, details, error, null);
    }

    /// <summary>
    /// When `Error` is set, the other fields hold defaults and are not used by
    /// `SearchExplorerAsync`.
    /// </summary>
    private readonly record struct ExplorerFilters(
        string? SearchTerms,
        bool SearchByProduct,
        CustomerBillStatus? Status,
        CustomerBillCheckoutMethod? CheckoutMethod,
        DateTime MinDateUtc,
        DateTime MaxDateUtc,
        int DisplayLimit,
        string? Error);

    /// <summary>
    /// `Bills` is null on error. `ReceivedCount` counts rows sent by the server before the display
    /// cap.
    /// </summary>
    private readonly record struct ExplorerBillLoadResult(
        List<CustomerBillLite>? Bills,
        bool Truncated,
        int ReceivedCount,
        string? Error);

    /// <summary>
    /// Throttles streaming progress. Counts 1 through 10 each publish, after that only 25, 50, 75
    /// and so on, and zero never does.
    /// </summary>
    private void PublishExplorerProgressIfNeeded(string? correlationId, int receivedCount)
    {
        if (receivedCount <= 0)
            return;

        if (receivedCount <= 10 || receivedCount % ExplorerProgressBatchSize == 0)
            PublishExplorerProgress(correlationId, receivedCount, done: false);
    }

    /// <summary>
    /// Progress messages are keyed by correlation id, so without one nothing is pushed.
    /// </summary>
    private void PublishExplorerProgress(string? correlationId, int receivedCount, bool done)
    {
        if (string.IsNullOrWhiteSpace(correlationId))
            return;

        _uiEventHub.Publish(new BridgePushMessage(
            "bills.explorer.progress",
            JsonSerializer.SerializeToElement(new { receivedCount, done }, ClientsV2BridgeJson.Options),
            correlationId));
    }

    /// <summary>
    /// `ConfigureAsync` must finish before the service's conversion methods are used, which is why
    /// the service is returned only after it.
    /// </summary>
    private async Task<LorviZo.Services.ClientDateService> CreateDateServiceAsync()
    {
        var dateService = new LorviZo.Services.ClientDateService(
            _bootstrap.Server,
            _bootstrap.Locales,
            _bootstrap.SharedEvents,
            _bootstrap.Logger);
        await dateService.ConfigureAsync().ConfigureAwait(false);
        return dateService;
    }
}
