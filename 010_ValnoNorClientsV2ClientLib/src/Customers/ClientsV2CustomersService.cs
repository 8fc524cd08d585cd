/*
 * Serves customer requests from the shell UI bridge. Each public method reads a JSON payload,
 * checks its required fields, calls the server client held by the bootstrap, and wraps the outcome
 * in a BridgeInvokeResponse through Ok or Fail, keyed by the caller's correlation id. Streaming
 * server calls deliver rows through callbacks into local lists. Those lists are mapped by
 * ClientsV2CustomersMapper only after the call reports success. File uploads take either a native
 * file handle or inline Base64, and both routes end in the same upload-then-register sequence.
 * Listing files also prunes Office drive bindings whose target is gone or trashed.
 */
using System.Text;
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Native;
using ValnoNor.ClientsV2.UiBridge;
using ValnoNor.Proto;
using LorviZo.Services;
using PelvaVo.Models;
using PelvaVo.Types;
using PelvaVo.Validators;
using Google.Protobuf;

namespace ValnoNor.ClientsV2.ClientLib.Customers;

/// <summary>Customers ClientsV2 service: owns <c>customers.*</c> methods and maps LorviZo data for the shell UI bridge.</summary>
public sealed class ClientsV2CustomersService
{
    /// <summary>
    /// Upper bound on how many customers ListAsync keeps. The server callback keeps running past
    /// it, but rows beyond the first 500 are dropped, so 700 matches give 500 entries.
    /// </summary>
    private const int MaxListResults = 500;
    private readonly ClientsV2ClientBootstrap _bootstrap;
    private readonly ClientsV2NativeFileHandleRegistry _fileHandleRegistry;
    /// <summary>
    /// Created on first use by the Validator property and reused afterwards.
    /// </summary>
    private InputValidator? _validator;

    /// <summary>
    /// When no registry is passed, a new one is created here, so handle-based uploads resolve ids
    /// against that instance.
    /// </summary>
    public ClientsV2CustomersService(ClientsV2ClientBootstrap bootstrap, ClientsV2NativeFileHandleRegistry? fileHandleRegistry = null)
    {
        _bootstrap = bootstrap;
        _fileHandleRegistry = fileHandleRegistry ?? new ClientsV2NativeFileHandleRegistry();
    }

    /// <summary>
    /// Initializes the bootstrap before reading its Locales, because the validator is built from
    /// them. The instance is cached in _validator after the first access.
    /// </summary>
    private InputValidator Validator
    {
        get
        {
            _bootstrap.EnsureInitialized();
            return _validator ??= new InputValidator(_bootstrap.Locales);
        }
    }

    /// <summary>
    /// Collects streamed customers and maps them only once the server reports success, so a failed
    /// call returns Fail without a partial list.
    /// </summary>
    public async Task<BridgeInvokeResponse> ListAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        // An optional searchTerms value is read only from an object payload. Any other payload
        // shape, or a missing property, sends a null query.
        string? query = payload is { ValueKind: JsonValueKind.Object } el && el.TryGetProperty("searchTerms", out var qEl)
            ? qEl.GetString()
            : null;

        var bag = new List<BusinessCustomerLite>();
        var vr = await _bootstrap.Server.GetCustomersDeferredAsync(
            customer =>
            {
                if (bag.Count < MaxListResults)
                    bag.Add(customer);
                return Task.CompletedTask;
            },
            query).ConfigureAwait(false);

        if (vr.IsError)
            return Fail(correlationId, vr.Error!);

        // Mapping runs after the deferred call completes, on at most MaxListResults rows.
        var list = bag.Select(ClientsV2CustomersMapper.MapCustomerLite).ToList();
        return Ok(correlationId, new { customers = list });
    }

    /// <summary>
    /// Fetches one customer by id. A payload without a parseable customerId fails before any server
    /// call, and the detail mapper receives the bootstrap as well as the customer.
    /// </summary>
    public async Task<BridgeInvokeResponse> LoadDetailAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        if (!TryParseCustomerId(payload, out var customerId, out var err))
            return Fail(correlationId, err ?? "customerId is required.");

        cancellationToken.ThrowIfCancellationRequested();
        var result = await _bootstrap.Server.GetCustomerAsync(customerId).ConfigureAwait(false);
        if (result.IsError)
            return Fail(correlationId, result.Error!);

        return Ok(correlationId, new
        {
            customer = ClientsV2CustomersMapper.MapCustomerDetail(result.Value!, _bootstrap),
        });
    }

    /// <summary>
    /// Creates or updates a customer from a draft payload. The checks run in order (payload shape,
    /// draft parsing, France identifiers, selected namespace and org, then InputValidator), and the
    /// first failure is returned.
    /// </summary>
    public async Task<BridgeInvokeResponse> SaveAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        if (payload is not { ValueKind: JsonValueKind.Object } payloadEl)
            return Fail(correlationId, "customer payload is required.");

        if (!TryParseCustomerDraft(payloadEl, out var draft, out var err))
            return Fail(correlationId, err ?? "Invalid customer.");

        // The SIREN/SIRET pair is canonicalized before the entity is built, so the validator and
        // the server both see the canonical values rather than the raw draft strings.
        var franceIds = ClientsV2CustomerFranceIdentifiers.CanonicalizeOptionalPair(draft!.SirenFrance, draft.SiretFrance);
        if (franceIds.IsError)
        {
            // Only the debug code and outcome are logged, not the identifier values. dataLazy
            // defers building the dictionary to the logger.
            _bootstrap.Logger.LogDebugLazy(
                static () => "Customer France identifiers validation failed",
                dataLazy: () => new Dictionary<string, object?>
                {
                    ["debugCode"] = franceIds.DebugCode,
                    ["outcome"] = "rejected",
                },
                eventName: "clientsv2.customers.france_identifiers.validation_failed");
            return Fail(correlationId, franceIds.Error!);
        }

        var nm = _bootstrap.Session.Data.SelectedNamespace;
        // The org id falls back from the session org to the bearer's org and then to Guid.Empty.
        // Guid.Empty, like a null namespace, stops the save.
        var ns = _bootstrap.Session.Data.Org?.Id ?? _bootstrap.Session.Data.Bearer?.OrgId ?? Guid.Empty;
        if (nm is null || ns == Guid.Empty)
            return Fail(correlationId, "No selected namespace.");

        // A null draft id becomes Guid.Empty, and IsGuestCustomer is false for every save through
        // this path.
        var customer = new BusinessCustomer
        {
            Id = draft.Id ?? Guid.Empty,
            OrgId = ns,
            NamespaceId = nm.Id,
            FirstName = draft.FirstName,
            LastName = draft.LastName,
            Email = draft.Email,
            PhoneNumber = draft.PhoneNumber,
            CompanyName = draft.CompanyName,
            HideNameWhenCompanyPresent = draft.HideNameWhenCompanyPresent,
            AdditionalInformation = draft.AdditionalInformation,
            Notes = draft.Notes,
            SirenFrance = franceIds.Value!.Item1,
            SiretFrance = franceIds.Value.Item2,
            VatNumber = draft.VatNumber,
            IsGuestCustomer = false,
            Addresses = draft.Addresses,
        };

        var valCustomer = Validator.ValidateCustomer(customer);
        if (valCustomer.IsError)
            return Fail(correlationId, valCustomer.Error!);

        cancellationToken.ThrowIfCancellationRequested();
        // A null or empty id selects creation. Any other id updates that customer. Both branches
        // return the server's stored customer mapped for the UI.
        if (draft.Id is null || draft.Id == Guid.Empty)
        {
            var res = await _bootstrap.Server.CreateCustomerAsync(customer).ConfigureAwait(false);
            if (res.IsError)
                return Fail(correlationId, res.Error!);

            return Ok(correlationId, new
            {
                customer = ClientsV2CustomersMapper.MapCustomerDetail(res.Value!, _bootstrap),
            });
        }

        var updated = await _bootstrap.Server.UpdateCustomerAsync(draft.Id.Value, customer).ConfigureAwait(false);
        if (updated.IsError)
            return Fail(correlationId, updated.Error!);

        return Ok(correlationId, new
        {
            customer = ClientsV2CustomersMapper.MapCustomerDetail(updated.Value!, _bootstrap),
        });
    }

    /// <summary>
    /// Builds the whole CSV in memory, then returns it Base64-encoded with a file name and MIME
    /// type for the shell to save.
    /// </summary>
    public async Task<BridgeInvokeResponse> ExportContactsCsvAsync(string correlationId, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        var sb = new StringBuilder();
        sb.AppendLine("CustomerId,FirstName,LastName,Email,Phone");
        // rowCount is the last value the server passed to this callback, not a count kept by the
        // loop below.
        uint processed = 0;
        await foreach (var row in _bootstrap.Server
                           .ExportCustomerInformationBySession(count => { processed = count; })
                           .ConfigureAwait(false))
        {
            // Cancellation is checked once per row, so a cancelled export throws instead of
            // returning a partial file.
            cancellationToken.ThrowIfCancellationRequested();
            // The id is written unescaped, while the four text fields go through CsvEscape.
            sb.Append(row.Id);
            sb.Append(',');
            sb.Append(CsvEscape(row.FirstName));
            sb.Append(',');
            sb.Append(CsvEscape(row.LastName));
            sb.Append(',');
            sb.Append(CsvEscape(row.Email));
            sb.Append(',');
            sb.AppendLine(CsvEscape(row.PhoneNumber));
        }

        var content = sb.ToString();
        // Encoding.UTF8.GetBytes emits no byte-order mark, so the file starts directly with the
        // header row.
        var bytes = Encoding.UTF8.GetBytes(content);
        // The file name uses the local date, not UTC. For example, it gives "ValnoNor Users
        // 2024-03-05.csv".
        var fileName = $"ValnoNor Users {DateTime.Now:yyyy-MM-dd}.csv";
        return Ok(correlationId, new
        {
            fileName,
            mimeType = "text/csv",
            base64 = Convert.ToBase64String(bytes),
            rowCount = processed,
        });
    }

    /// <summary>
    /// Works in two passes. The streaming call only collects drive files. Then each one is checked
    /// against Office Drive and either mapped or omitted.
    /// </summary>
    public async Task<BridgeInvokeResponse> ListFilesAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        if (!TryParseCustomerId(payload, out var customerId, out var err))
            return Fail(correlationId, err ?? "customerId is required.");

        var collected = new List<(CustomerDriveFile DriveFile, StrayFile? StrayFile)>();
        var vr = await _bootstrap.Server.GetCustomerDriveFilesDeferredAsync(
            async tuple =>
            {
                cancellationToken.ThrowIfCancellationRequested();
                // The stray file is attached to the drive file when present, and is also kept in
                // the tuple for the mapper.
                if (tuple.strayFile is not null)
                    tuple.driveFile.StrayFile = tuple.strayFile;

                collected.Add((tuple.driveFile, tuple.strayFile));
                await Task.CompletedTask;
            },
            customerId).ConfigureAwait(false);

        if (vr.IsError)
            return Fail(correlationId, vr.Error!);

        var files = new List<object>();
        foreach (var (driveFile, strayFile) in collected)
        {
            cancellationToken.ThrowIfCancellationRequested();
            // Office Drive lookups run here, at most one per Office-kind file, after the server
            // stream has finished.
            if (await ShouldOmitStaleOfficeDriveBindingAsync(driveFile, cancellationToken).ConfigureAwait(false))
                continue;

            files.Add(ClientsV2CustomersMapper.MapDriveFile(driveFile, strayFile));
        }

        // totalCount counts the files left after pruning, not every row received.
        return Ok(correlationId, new { files, totalCount = files.Count });
    }

    /// <summary>
    /// When a <see cref="CustomerDriveFileKind.OfficeDriveFile"/> row points at a deleted or trashed Office file, unregister it and omit
    /// the synthetic stray so the generic file list does not show a duplicate of the stale binding.
    /// </summary>
    private async Task<bool> ShouldOmitStaleOfficeDriveBindingAsync(CustomerDriveFile driveFile, CancellationToken cancellationToken)
    {
        // Only Office-kind rows with a non-blank Office file id are checked. All other rows are
        // kept.
        if (driveFile.Kind != CustomerDriveFileKind.OfficeDriveFile || string.IsNullOrWhiteSpace(driveFile.OfficeDriveFileId))
            return false;

        // The row's own namespace wins, and an empty one falls back to the session's selected
        // namespace. With neither, or without a bearer, the row is kept without a lookup.
        var driveNamespaceId = driveFile.NamespaceId != Guid.Empty
            ? driveFile.NamespaceId
            : _bootstrap.Session.Data.SelectedNamespace?.Id ?? Guid.Empty;
        if (driveNamespaceId == Guid.Empty || _bootstrap.Session.Bearer is null)
            return false;

        var getResult = await _bootstrap.OfficeDrive.GetDriveFileAsync(
            new GetDriveFileMessage
            {
                NamespaceId = driveNamespaceId.ToString(),
                FileId = driveFile.OfficeDriveFileId,
            },
            cancellationToken).ConfigureAwait(false);

        // A file counts as present only when the call succeeded and returned a File. The trash
        // flag counts only when the wire message marks it as set through HasIsInTrash.
        var hasWireRow = !getResult.IsError && getResult.Value?.File is not null;
        var isInTrash = false;
        if (hasWireRow)
        {
            var wire = getResult.Value!.File!;
            isInTrash = wire.HasIsInTrash && wire.IsInTrash;
        }

        // The decision is delegated together with the raw error text, so the rule for which
        // outcomes mean a stale binding lives in CustomerDriveOfficeBindingPrune.
        if (!CustomerDriveOfficeBindingPrune.ShouldPruneOfficeDriveBinding(
                getSucceeded: !getResult.IsError,
                errorMessage: getResult.IsError ? getResult.Error : null,
                filePresent: hasWireRow,
                isInTrash: isInTrash))
            return false;

        _bootstrap.Logger.LogDebugLazy(
            static () => "Pruning stale CustomerDriveFile Office binding",
            dataLazy: () => new Dictionary<string, object?>
            {
                ["driveFileId"] = driveFile.Id.ToString(),
                ["officeDriveFileId"] = driveFile.OfficeDriveFileId,
                ["getError"] = getResult.IsError ? getResult.Error : null,
                ["isInTrash"] = isInTrash,
            },
            eventName: "clientsv2.customers.files.prune_stale_office");

        // A failed unregister is only logged. The row is still omitted, so the list does not show
        // a binding judged stale.
        var unregisterResult = await _bootstrap.Server.UnregisterCustomerDriveFileAsync(driveFile.Id).ConfigureAwait(false);
        if (unregisterResult.IsError)
        {
            _bootstrap.Logger.LogDebugLazy(
                static () => "Failed to unregister stale CustomerDriveFile; omitting from list anyway",
                dataLazy: () => new Dictionary<string, object?>
                {
                    ["driveFileId"] = driveFile.Id.ToString(),
                    ["error"] = unregisterResult.Error,
                },
                eventName: "clientsv2.customers.files.prune_unregister_failed");
        }

        return true;
    }

    /// <summary>
    /// Validates customerId, fileName and format first. A non-blank string handleId then takes
    /// precedence, and the base64 field is read only when no handle is given.
    /// </summary>
    public async Task<BridgeInvokeResponse> UploadFileAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        if (payload is not { ValueKind: JsonValueKind.Object } el)
            return Fail(correlationId, "payload is required.");

        if (!TryParseCustomerId(el, out var customerId, out var err))
            return Fail(correlationId, err ?? "customerId is required.");

        // JsonElement.GetString throws InvalidOperationException when the value is neither a
        // string nor null, so a numeric fileName or format throws instead of returning Fail.
        if (!el.TryGetProperty("fileName", out var fnEl) || string.IsNullOrWhiteSpace(fnEl.GetString()))
            return Fail(correlationId, "fileName is required.");

        if (!el.TryGetProperty("format", out var fmtEl) || string.IsNullOrWhiteSpace(fmtEl.GetString()))
            return Fail(correlationId, "format is required.");

        cancellationToken.ThrowIfCancellationRequested();

        var handleId = ReadHandleId(el);
        if (!string.IsNullOrWhiteSpace(handleId))
        {
            return await UploadFileFromHandleAsync(
                    correlationId,
                    customerId,
                    fnEl.GetString()!,
                    fmtEl.GetString()!,
                    handleId!,
                    cancellationToken)
                .ConfigureAwait(false);
        }

        // Empty or undecodable Base64 makes ParseBase64 return null or an empty array, and both
        // cases report base64 as required.
        var bytes = ParseBase64(el);
        if (bytes is null || bytes.Length == 0)
            return Fail(correlationId, "base64 is required.");

        // The read-only stream over the decoded bytes is disposed when this method returns, after
        // the upload has completed.
        await using var stream = new MemoryStream(bytes, writable: false);
        return await CompleteCustomerFileUploadAsync(
                correlationId,
                customerId,
                fnEl.GetString()!,
                fmtEl.GetString()!,
                stream)
            .ConfigureAwait(false);
    }

    /// <summary>
    /// Opens the native handle, uploads its stream through the shared upload path, and logs the
    /// start and the outcome with only an ok flag or the error text.
    /// </summary>
    internal async Task<BridgeInvokeResponse> UploadFileFromHandleAsync(
        string correlationId,
        Guid customerId,
        string fileName,
        string format,
        string handleId,
        CancellationToken cancellationToken)
    {
        // The finally block below also runs when opening fails, so the handle id is released in
        // every case.
        var opened = await _fileHandleRegistry.TryOpenAsync(handleId, cancellationToken).ConfigureAwait(false);
        try
        {
            if (opened.IsError)
            {
                _bootstrap.Logger.LogDebugLazy(
                    static () => "Native customer-file handle open failed",
                    dataLazy: () => new Dictionary<string, object?> { ["ok"] = false },
                    eventName: "clientsv2.customers.files.upload.handle.failed");
                // Unlike the other failures in this class, this one passes a bridge error code
                // derived from the open result.
                return Fail(
                    correlationId,
                    opened.Error!,
                    ClientsV2NativeFileHandleRegistry.BridgeErrorCodeForOpen(opened));
            }

            _bootstrap.Logger.LogDebugLazy(
                static () => "Uploading customer file from native file handle",
                dataLazy: () => new Dictionary<string, object?> { ["ok"] = true },
                eventName: "clientsv2.customers.files.upload.handle.start");

            var response = await CompleteCustomerFileUploadAsync(
                    correlationId,
                    customerId,
                    fileName,
                    format,
                    opened.Value!)
                .ConfigureAwait(false);

            if (response.Ok)
            {
                _bootstrap.Logger.LogDebugLazy(
                    static () => "Native customer-file handle upload completed",
                    dataLazy: () => new Dictionary<string, object?> { ["ok"] = true },
                    eventName: "clientsv2.customers.files.upload.handle.ok");
            }
            else
            {
                _bootstrap.Logger.LogDebugLazy(
                    static () => "Native customer-file handle upload failed",
                    dataLazy: () => new Dictionary<string, object?> { ["error"] = response.Error },
                    eventName: "clientsv2.customers.files.upload.handle.failed");
            }

            return response;
        }
        finally
        {
            // Only a successfully opened stream is disposed, and Release then runs
            // unconditionally.
            if (opened.IsSuccess)
                await opened.Value!.DisposeAsync().ConfigureAwait(false);
            _fileHandleRegistry.Release(handleId);
        }
    }

    /// <summary>
    /// Uploads the stream as a stray file, then links that file to the customer. A failure in
    /// either step returns its error, and success maps the link together with the uploaded file.
    /// </summary>
    private async Task<BridgeInvokeResponse> CompleteCustomerFileUploadAsync(
        string correlationId,
        Guid customerId,
        string fileName,
        string format,
        Stream stream)
    {
        // Neither upload entry point initializes the bootstrap itself, so this call initializes it
        // for both routes before Server is used.
        _bootstrap.EnsureInitialized();
        var uploadResult = await _bootstrap.Server.UploadStrayFileAsync(fileName, format, stream).ConfigureAwait(false);
        if (uploadResult.IsError)
            return Fail(correlationId, uploadResult.Error!);

        var link = await _bootstrap.Server.RegisterCustomerDriveFileAsync(uploadResult.Value!.Id, customerId).ConfigureAwait(false);
        if (link.IsError)
            return Fail(correlationId, link.Error!);

        return Ok(correlationId, new
        {
            file = ClientsV2CustomersMapper.MapDriveFile(link.Value!, uploadResult.Value),
        });
    }

    /// <summary>
    /// Requires a payload object whose driveFileId parses as a Guid. Failing any of those checks
    /// gives the same error.
    /// </summary>
    public async Task<BridgeInvokeResponse> RemoveFileAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        if (payload is not { ValueKind: JsonValueKind.Object } el
            || !el.TryGetProperty("driveFileId", out var idEl)
            || !Guid.TryParse(idEl.GetString(), out var driveFileId))
            return Fail(correlationId, "driveFileId is required.");

        cancellationToken.ThrowIfCancellationRequested();
        var result = await _bootstrap.Server.UnregisterCustomerDriveFileAsync(driveFileId).ConfigureAwait(false);
        if (result.IsError)
            return Fail(correlationId, result.Error!);

        return Ok(correlationId, new { ok = true });
    }

    /// <summary>
    /// Requests logs from the last 730 days, measured from UTC now, and returns them newest first.
    /// </summary>
    public async Task<BridgeInvokeResponse> ListLogsAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        if (!TryParseCustomerId(payload, out var customerId, out var err))
            return Fail(correlationId, err ?? "customerId is required.");

        List<CustomerLog> logs = new();
        var earliest = DateTime.UtcNow - TimeSpan.FromDays(730);
        var vr = await _bootstrap.Server.GetCustomerLogsDeferredAsync(
            log =>
            {
                logs.Add(log);
                return Task.CompletedTask;
            },
            customerId,
            earliest).ConfigureAwait(false);

        if (vr.IsError)
            return Fail(correlationId, vr.Error!);

        // Sorting happens after collection, so the order does not depend on how the server streams
        // the logs.
        var mapped = logs.OrderByDescending(x => x.Date).Select(ClientsV2CustomersMapper.MapCustomerLog).ToList();
        return Ok(correlationId, new { logs = mapped });
    }

    /// <summary>
    /// fileIds is optional. Entries that are not parseable GUID strings are skipped, and an absent
    /// array sends an empty list.
    /// </summary>
    public async Task<BridgeInvokeResponse> AddLogAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        if (payload is not { ValueKind: JsonValueKind.Object } el)
            return Fail(correlationId, "payload is required.");
        if (!TryParseCustomerId(el, out var customerId, out var err))
            return Fail(correlationId, err ?? "customerId is required.");
        if (!el.TryGetProperty("message", out var msgEl) || string.IsNullOrWhiteSpace(msgEl.GetString()))
            return Fail(correlationId, "message is required.");

        var fileIds = ParseGuidArray(el, "fileIds");
        cancellationToken.ThrowIfCancellationRequested();
        var result = await _bootstrap.Server.AddCustomerLogAsync(customerId, msgEl.GetString()!, fileIds).ConfigureAwait(false);
        if (result.IsError)
            return Fail(correlationId, result.Error!);

        return Ok(correlationId, new { log = ClientsV2CustomersMapper.MapCustomerLog(result.Value!) });
    }

    /// <summary>
    /// Requires an object payload with a customerId string that parses as a Guid. On success, error
    /// stays null. Every failure sets the same message.
    /// </summary>
    private static bool TryParseCustomerId(JsonElement? payload, out Guid customerId, out string? error)
    {
        customerId = default;
        error = null;
        if (payload is not { ValueKind: JsonValueKind.Object } el)
        {
            error = "customerId is required.";
            return false;
        }

        if (el.TryGetProperty("customerId", out var idEl) && Guid.TryParse(idEl.GetString(), out customerId))
            return true;

        error = "customerId is required.";
        return false;
    }

    /// <summary>
    /// Intermediate shape of the save payload. FirstName and LastName are never null (a missing
    /// value becomes empty), while the other text fields stay null when absent.
    /// </summary>
    private sealed record CustomerDraft(
        Guid? Id,
        string FirstName,
        string LastName,
        string? Email,
        string? PhoneNumber,
        string? CompanyName,
        bool HideNameWhenCompanyPresent,
        string? AdditionalInformation,
        string? Notes,
        string? SirenFrance,
        string? SiretFrance,
        string? VatNumber,
        List<CustomerAddress> Addresses);

    /// <summary>
    /// A missing or unparseable id yields null, which SaveAsync treats as a new customer. Addresses
    /// are read only from a JSON array, and an address that fails to parse stops the draft with its
    /// error.
    /// </summary>
    private static bool TryParseCustomerDraft(JsonElement el, out CustomerDraft? draft, out string? error)
    {
        draft = null;
        error = null;

        Guid? id = null;
        if (el.TryGetProperty("id", out var idEl) && Guid.TryParse(idEl.GetString(), out var parsed))
            id = parsed;

        var addresses = new List<CustomerAddress>();
        if (el.TryGetProperty("addresses", out var arrEl) && arrEl.ValueKind == JsonValueKind.Array)
        {
            foreach (var item in arrEl.EnumerateArray())
            {
                if (!TryParseAddress(item, out var address, out var aerr))
                {
                    error = aerr;
                    return false;
                }

                addresses.Add(address!);
            }
        }

        var d = new CustomerDraft(
            id,
            GetString(el, "firstName"),
            GetString(el, "lastName"),
            GetOptionalString(el, "email"),
            GetOptionalString(el, "phoneNumber"),
            GetOptionalString(el, "companyName"),
            GetBool(el, "hideNameWhenCompanyPresent"),
            GetOptionalString(el, "additionalInformation"),
            GetOptionalString(el, "notes"),
            GetOptionalString(el, "sirenFrance"),
            GetOptionalString(el, "siretFrance"),
            GetOptionalString(el, "vatNumber"),
            addresses);

        draft = d;
        return true;
    }

    /// <summary>
    /// An address without a parseable id gets a fresh Guid, so the same id-less payload produces a
    /// different id on each parse.
    /// </summary>
    private static bool TryParseAddress(JsonElement el, out CustomerAddress? address, out string? error)
    {
        address = null;
        error = null;
        var id = Guid.NewGuid();
        if (el.TryGetProperty("id", out var idEl) && Guid.TryParse(idEl.GetString(), out var parsed))
            id = parsed;

        address = new CustomerAddress
        {
            Id = id,
            RoadName = GetOptionalString(el, "roadName"),
            Complement = GetOptionalString(el, "complement"),
            ZipCode = GetOptionalString(el, "zipCode"),
            City = GetOptionalString(el, "city"),
            Country = GetOptionalString(el, "country"),
            CountrySubentity = GetOptionalString(el, "countrySubentity"),
        };

        return true;
    }

    /// <summary>
    /// Non-array or absent properties give an empty list. For an array holding "not-a-guid" and one
    /// valid GUID string, the result holds just that one Guid.
    /// </summary>
    private static IReadOnlyList<Guid> ParseGuidArray(JsonElement el, string property)
    {
        if (!el.TryGetProperty(property, out var arrEl) || arrEl.ValueKind != JsonValueKind.Array)
            return Array.Empty<Guid>();

        List<Guid> result = new();
        foreach (var item in arrEl.EnumerateArray())
        {
            if (Guid.TryParse(item.GetString(), out var g))
                result.Add(g);
        }

        return result;
    }

    /// <summary>Accepts raw Base64 or a <c>data:…;base64,…</c> string (C# <see cref="Convert.FromBase64String"/> does not parse data URLs).</summary>
    private static byte[]? ParseBase64(JsonElement el)
    {
        if (!el.TryGetProperty("base64", out var b64El) || b64El.ValueKind != JsonValueKind.String)
            return null;

        var raw = b64El.GetString();
        if (string.IsNullOrWhiteSpace(raw))
            return null;

        var s = raw.Trim();
        var comma = s.IndexOf(',', StringComparison.Ordinal);
        // Text before the first comma that mentions base64 is treated as a data URL header and
        // dropped. For example, "data:text/plain;base64,QUJD" becomes "QUJD", while raw Base64
        // without a comma is used as it is.
        if (comma >= 0 && s[..comma].Contains("base64", StringComparison.OrdinalIgnoreCase))
            s = s[(comma + 1)..];

        try
        {
            return Convert.FromBase64String(s);
        }
        catch (FormatException)
        {
            // Malformed input yields null rather than an exception, and the caller reports it as a
            // missing field.
            return null;
        }
    }

    /// <summary>
    /// Quotes a field containing a quote, comma or line feed, and doubles any inner quotes. For
    /// example, Smith, Jr becomes "Smith, Jr" and say "hi" becomes "say ""hi""". A null value
    /// becomes an empty field.
    /// </summary>
    private static string CsvEscape(string? value)
    {
        var v = value ?? string.Empty;
        if (v.Contains('"') || v.Contains(',') || v.Contains('\n'))
            return "\"" + v.Replace("\"", "\"\"", StringComparison.Ordinal) + "\"";
        return v;
    }

    /// <summary>
    /// Only a JSON true literal counts. The string "true", false, null or an absent property all
    /// give false.
    /// </summary>
    private static bool GetBool(JsonElement el, string property)
        => el.TryGetProperty(property, out var b) && b.ValueKind == JsonValueKind.True;

    /// <summary>
    /// A missing property or JSON null becomes an empty string, while a non-string value makes
    /// GetString throw.
    /// </summary>
    private static string GetString(JsonElement el, string property)
        => el.TryGetProperty(property, out var s) ? s.GetString() ?? string.Empty : string.Empty;

    /// <summary>
    /// Unlike GetString above, an absent property or JSON null stays null.
    /// </summary>
    private static string? GetOptionalString(JsonElement el, string property)
        => el.TryGetProperty(property, out var s) ? s.GetString() : null;

    /// <summary>
    /// A non-string handleId is treated as absent, so the upload falls back to Base64.
    /// </summary>
    private static string? ReadHandleId(JsonElement el)
    {
        if (!el.TryGetProperty("handleId", out var handleEl) || handleEl.ValueKind != JsonValueKind.String)
            return null;
        return handleEl.GetString();
    }

    /// <summary>
    /// Serializes the anonymous payload with the bridge's shared JSON options and leaves both error
    /// fields null.
    /// </summary>
    private static BridgeInvokeResponse Ok(string correlationId, object payload)
        => new(correlationId, true, JsonSerializer.SerializeToElement(payload, ClientsV2BridgeJson.Options), null, null);

    /// <summary>
    /// Within this class, errorCode is set only for a native-handle open failure.
    /// </summary>
    private static BridgeInvokeResponse Fail(string correlationId, string error, string? errorCode = null)
        => new(correlationId, false, null, error, errorCode);
}
