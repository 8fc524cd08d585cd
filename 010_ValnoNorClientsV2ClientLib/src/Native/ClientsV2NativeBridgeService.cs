/*
 * Handles commands from the UI bridge. Each command carries a correlation id and an optional JSON
 * payload, and is passed on to host file and image pickers, barcode and QR scanners, notification
 * permission, store billing or the SumUp payment launcher. Most handlers follow the same path:
 * honour cancellation, answer CAPABILITY_UNSUPPORTED when the host reports the capability
 * unavailable, validate payload fields, log a start event and await the host. The host's error
 * then becomes a cancelled or failed response, and its value becomes a serialized body. Imported
 * files and opened paths go through handle registries, so the UI works with opaque ids. SumUp
 * payment takes two calls: start records a fresh transaction id against the bill in shared
 * in-memory state, and complete must present that id to settle the bill and push toast and
 * callback messages to the UI.
 */
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.UiBridge;
using PelvaVo.Models;
using PelvaVo.ResourceRepositories;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Native;

/// <summary>
/// Routes native bridge commands to the host's file, scanner, billing and payment helpers.
/// </summary>
public sealed class ClientsV2NativeBridgeService
{
    /// <summary>
    /// Fixed filter set used only by PickMultipleAsync, so the payload cannot change it. The import
    /// and save pickers instead resolve their filters from the payload.
    /// </summary>
    private static readonly (string Name, string[] Extensions)[] BillScanFilters =
    [
        ("Valid formats", ["*.webp", "*.png", "*.jpg", "*.jpeg", "*.pdf"])
    ];

    private readonly INativeFilePicker _filePicker;
    private readonly INativeImagePickHost _imagePickHost;
    private readonly INativeBarcodeScanner _barcodeScanner;
    private readonly INativeQrScanner _qrScanner;
    private readonly INativePlayBilling _playBilling;
    private readonly INativeSumUpLauncher _sumUpLauncher;
    /// <summary>
    /// Supplies the client bootstrap on demand. It is used for bill totals and payment completion
    /// only when the matching delegate is absent, and for localized messages. When null, those
    /// paths return a "not wired" error or an English fallback text.
    /// </summary>
    private readonly Func<ClientsV2ClientBootstrap>? _bootstrapFactory;
    /// <summary>
    /// When set, this delegate takes precedence over the bootstrap server lookup in
    /// ResolveBillTotalAsync.
    /// </summary>
    private readonly Func<Guid, CancellationToken, Task<Result<decimal, string>>>? _resolveBillTotal;
    /// <summary>
    /// When set, this delegate takes precedence over the bootstrap server call in
    /// CompleteSumUpPaymentAsync.
    /// </summary>
    private readonly Func<Guid, bool, string?, CancellationToken, Task<VoidResult<string>>>? _completeSumUpPayment;
    /// <summary>
    /// Maps each foreign transaction id handed to the SumUp launcher to the bill it pays.
    /// SumUpLocalStartAsync adds an entry, and it is removed either when the launch fails or on the
    /// first completion, so one id can settle a bill at most once. The map belongs to this instance
    /// only, so a complete call on another instance will not find the id.
    /// </summary>
    private readonly ConcurrentDictionary<Guid, Guid> _sumUpTransientBillIds = new();
    private readonly ICtLogger _logger;
    private readonly Func<string, bool> _openPath;
    private readonly Func<string, bool> _openClientMeter;
    private readonly INativeFileImportPicker _fileImportPicker;
    /// <summary>
    /// Holds imported files behind generated handle ids: ImportPickAsync registers them and
    /// ImportReleaseAsync releases them.
    /// </summary>
    private readonly ClientsV2NativeFileHandleRegistry _fileHandleRegistry;
    /// <summary>
    /// Each OpenPath call reserves a handle here, then commits or releases it.
    /// </summary>
    private readonly ClientsV2NativePathHandleRegistry _pathHandles;
    private readonly INativeNotificationPermissionHost _notificationPermission;

    /// <summary>
    /// Only the file picker is required. A missing capability host becomes an Unsupported…
    /// instance, so handlers check IsAvailable rather than null. The bootstrap factory and the two
    /// payment delegates stay null and are checked where they are used.
    /// </summary>
    public ClientsV2NativeBridgeService(
        INativeFilePicker filePicker,
        ICtLogger? logger = null,
        Func<string, bool>? openPath = null,
        Func<string, bool>? openClientMeter = null,
        INativeBarcodeScanner? barcodeScanner = null,
        INativeQrScanner? qrScanner = null,
        INativePlayBilling? playBilling = null,
        INativeSumUpLauncher? sumUpLauncher = null,
        Func<ClientsV2ClientBootstrap>? bootstrapFactory = null,
        Func<Guid, CancellationToken, Task<Result<decimal, string>>>? resolveBillTotal = null,
        Func<Guid, bool, string?, CancellationToken, Task<VoidResult<string>>>? completeSumUpPayment = null,
        INativeImagePickHost? imagePickHost = null,
        INativeFileImportPicker? fileImportPicker = null,
        ClientsV2NativeFileHandleRegistry? fileHandleRegistry = null,
        INativeNotificationPermissionHost? notificationPermissionHost = null,
        ClientsV2NativePathHandleRegistry? pathHandleRegistry = null)
    {
        _filePicker = filePicker;
        _imagePickHost = imagePickHost ?? new UnsupportedNativeImagePickHost();
        _logger = logger ?? ClientsV2NoOpCtLogger.Instance;
        // Stored as given, even when null; OpenPath tests for null before invoking it.
        _openPath = openPath!;
        _openClientMeter = openClientMeter!;
        _barcodeScanner = barcodeScanner ?? new UnsupportedNativeBarcodeScanner();
        _qrScanner = qrScanner ?? new UnsupportedNativeQrScanner();
        _playBilling = playBilling ?? new UnsupportedNativePlayBilling();
        _sumUpLauncher = sumUpLauncher ?? new UnsupportedNativeSumUpLauncher();
        _bootstrapFactory = bootstrapFactory;
        _resolveBillTotal = resolveBillTotal;
        _completeSumUpPayment = completeSumUpPayment;
        _fileImportPicker = fileImportPicker ?? new UnsupportedNativeFileImportPicker();
        _fileHandleRegistry = fileHandleRegistry ?? new ClientsV2NativeFileHandleRegistry();
        _pathHandles = pathHandleRegistry ?? new ClientsV2NativePathHandleRegistry();
        _notificationPermission =
            notificationPermissionHost ?? new UnsupportedNativeNotificationPermissionHost();
    }

    /// <summary>
    /// Lets the user choose several files with the bill-scan filters and returns whatever paths the
    /// picker produced, as a "paths" array. The title defaults to "Choose files" when the payload,
    /// the property or its string value is missing.
    /// </summary>
    public async Task<BridgeInvokeResponse> PickMultipleAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();

        // A JSON null title makes GetString return null, which falls back to the default. A title
        // of another non-string kind makes GetString throw instead.
        var title = payload?.TryGetProperty("title", out var t) == true
            ? t.GetString() ?? "Choose files"
            : "Choose files";

        var paths = await _filePicker.PickFilesAsync(title, allowMultiple: true, filters: BillScanFilters, cancellationToken)
            .ConfigureAwait(false);

        return Ok(correlationId, new { paths });
    }

    /// <summary>File import picker — returns opaque handles, never native URIs/paths.</summary>
    public async Task<BridgeInvokeResponse> ImportPickAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();

        // The capability is checked before the payload is read, so an unsupported host answers
        // without touching the payload.
        if (!_fileImportPicker.IsAvailable)
            return Unsupported(
                correlationId,
                "Native file import is not available on this host."
            );

        var title = payload?.TryGetProperty("title", out var t) == true
            ? t.GetString() ?? "Choose files"
            : "Choose files";

        // Multiple selection stays on unless allowMultiple is the JSON literal false. A missing
        // property, true, or even the string "false" keeps it on. When TryGetProperty fails, the
        // || short-circuits, so m is never read.
        var allowMultiple = payload?.TryGetProperty("allowMultiple", out var m) != true
                            || m.ValueKind != JsonValueKind.False;

        // The resolved filters may be null; the start log then records a filterCount of 0.
        var filters = ClientsV2NativeFileFilters.ResolveImportFilters(payload);
        _logger.LogDebugLazy(
            () => "native file import pick start",
            null,
            () => new Dictionary<string, object?>
            {
                ["correlationId"] = correlationId,
                ["command"] = "native.files.import.pick",
                ["allowMultiple"] = allowMultiple,
                ["filterCount"] = filters?.Count ?? 0,
            },
            "clientsv2.native.files.import.pick.start"
        );

        // The timestamp is taken just before the host call, so durationMs measures only the picker
        // interaction and the registration.
        var started = Stopwatch.GetTimestamp();
        var result = await _fileImportPicker.PickAsync(title, allowMultiple, filters, cancellationToken)
            .ConfigureAwait(false);

        if (result.IsError)
        {
            // A host error is classified by its text. Messages treated as cancels by
            // IsCancelMessage become NATIVE_OPERATION_CANCELLED; anything else is a plain failure
            // that carries the host's message.
            var cancelled = IsCancelMessage(result.Error);
            _logger.LogDebugLazy(
                () => "native file import pick ended without files",
                null,
                () => new Dictionary<string, object?>
                {
                    ["correlationId"] = correlationId,
                    ["command"] = "native.files.import.pick",
                    ["cancelled"] = cancelled,
                },
                cancelled ? "clientsv2.native.files.import.pick.cancelled" : "clientsv2.native.files.import.pick.failed"
            );

            return cancelled
                ? Cancelled(correlationId, result.Error)
                : Fail(correlationId, result.Error);
        }

        // Registers the picked files and returns their handles. Each file in the response carries
        // handle id, name, mime type and size, but no path or URI. The same ids are what
        // ImportReleaseAsync accepts in handleIds.
        var handles = _fileHandleRegistry.Register(result.Value);
        _logger.LogDebugLazy(
            () => "native file import pick ok",
            null,
            () => new Dictionary<string, object?>
            {
                ["correlationId"] = correlationId,
                ["command"] = "native.files.import.pick",
                ["count"] = handles.Count,
                ["durationMs"] = ElapsedMilliseconds(started),
            },
            "clientsv2.native.files.import.pick.ok"
        );

        return Ok(
            correlationId,
            new
            {
                files = handles.Select(h => new
                {
                    handleId = h.HandleId,
                    name = h.Name,
                    mime = h.Mime,
                    size = h.Size,
                }),
            }
        );
    }

    /// <summary>Releases import handles once the caller has finished with them.</summary>
    public BridgeInvokeResponse ImportReleaseAsync(
        string correlationId,
        JsonElement? payload)
    {
        // Blank and non-string ids are dropped before release. A missing or non-array handleIds
        // releases nothing.
        var handleIds = ReadHandleIds(payload);
        var released = _fileHandleRegistry.ReleaseAll(handleIds);

        // released is whatever ReleaseAll reports, passed back unchanged.
        return Ok(correlationId, new { released });
    }

    /// <summary>
    /// Returns the picked image inline as base64 together with its name and content type, so the
    /// bytes cross the bridge rather than a path. Base64 makes the data about a third larger: 3,000
    /// bytes become 4,000 characters.
    /// </summary>
    public async Task<BridgeInvokeResponse> PickImageAsync(
        string correlationId,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();

        // The fixed message reports the image pick as mobile-only. It is returned whenever the
        // host reports IsAvailable as false.
        if (!_imagePickHost.IsAvailable)
            return Unsupported(
                correlationId,
                "Native image pick is only available on the mobile host."
            );

        _logger.LogDebugLazy(
            () => "native image pick start",
            null,
            () => new Dictionary<string, object?>
            {
                ["correlationId"] = correlationId,
                ["command"] = "native.files.pickImage",
            },
            "clientsv2.native.files.pickimage.start"
        );

        var started = Stopwatch.GetTimestamp();
        var result = await _imagePickHost.PickImageAsync(cancellationToken)
            .ConfigureAwait(false);

        if (result.IsError)
        {
            var cancelled = IsCancelMessage(result.Error);
            _logger.LogDebugLazy(
                () => "native image pick ended without bytes",
                null,
                () => new Dictionary<string, object?>
                {
                    ["correlationId"] = correlationId,
                    ["cancelled"] = cancelled,
                },
                cancelled ? "clientsv2.native.files.pickimage.cancelled" : "clientsv2.native.files.pickimage.failed"
            );

            return cancelled
                ? Cancelled(correlationId, result.Error)
                : Fail(correlationId, result.Error);
        }

        var file = result.Value;
        // Logs only the lengths of the name, content type and bytes, never the values themselves.
        _logger.LogDebugLazy(
            () => "native image pick ok",
            null,
            () => new Dictionary<string, object?>
            {
                ["correlationId"] = correlationId,
                ["fileNameLength"] = file.FileName.Length,
                ["contentTypeLength"] = file.ContentType.Length,
                ["byteLength"] = file.Bytes.Length,
                ["durationMs"] = ElapsedMilliseconds(started),
            },
            "clientsv2.native.files.pickimage.ok"
        );

        return Ok(
            correlationId,
            new
            {
                fileName = file.FileName,
                contentType = file.ContentType,
                base64 = Convert.ToBase64String(file.Bytes),
            }
        );
    }

    /// <summary>Opens the OS file save picker and returns the chosen path.</summary>
    public async Task<BridgeInvokeResponse> SavePickAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();

        var title = payload?.TryGetProperty("title", out var t) == true
            ? t.GetString() ?? "Save file"
            : "Save file";
        // The suggested file name follows the same rules as the title and defaults to
        // "export.zip".
        var suggestedFileName = payload?.TryGetProperty("suggestedFileName", out var n) == true
            ? n.GetString() ?? "export.zip"
            : "export.zip";
        var filters = ClientsV2NativeFileFilters.ResolveSaveFilters(payload);
        // The count is taken once, before logging; ResolveSaveFilters' result is used without a
        // null check, unlike the import filters.
        var filterCount = filters.Count;
        _logger.LogDebugLazy(
            () => "native save pick start",
            null,
            () => new Dictionary<string, object?>
            {
                ["correlationId"] = correlationId,
                ["command"] = "native.files.savePick",
                ["title"] = title,
                ["suggestedFileName"] = suggestedFileName,
                ["filterCount"] = filterCount,
            },
            "clientsv2.native.files.savepick.start"
        );

        var started = Stopwatch.GetTimestamp();
        // The picker reports three outcomes through one string: the failure sentinel, a blank
        // value for a dismissed dialog, or a real path.
        var path = await _filePicker.PickSaveFileAsync(title, suggestedFileName, filters, cancellationToken)
            .ConfigureAwait(false);

        // The sentinel has to be tested before the blank check. It is not blank, so otherwise it
        // would be returned to the UI as a chosen path.
        if (IsSavePickFailure(path))
        {
            _logger.LogDebugLazy(
                () => "native save pick failed",
                null,
                () => new Dictionary<string, object?>
                {
                    ["correlationId"] = correlationId,
                    ["command"] = "native.files.savePick",
                },
                "clientsv2.native.files.savepick.failed"
            );

            return new BridgeInvokeResponse(
                correlationId,
                false,
                null,
                "The save picker could not be opened.",
                "NATIVE_FILE_OPEN_FAILED"
            );
        }

        // Null, empty or whitespace-only means the dialog was dismissed. It is answered with
        // NATIVE_OPERATION_CANCELLED, the same code other cancellations get.
        if (string.IsNullOrWhiteSpace(path))
        {
            _logger.LogDebugLazy(
                () => "native save pick cancelled",
                null,
                () => new Dictionary<string, object?>
                {
                    ["correlationId"] = correlationId,
                    ["command"] = "native.files.savePick",
                },
                "clientsv2.native.files.savepick.cancelled"
            );

            return new BridgeInvokeResponse(
                correlationId,
                false,
                null,
                "Save cancelled.",
                "NATIVE_OPERATION_CANCELLED"
            );
        }

        _logger.LogDebugLazy(
            () => "native save pick ok",
            null,
            () => new Dictionary<string, object?>
            {
                ["correlationId"] = correlationId,
                ["command"] = "native.files.savePick",
                ["savePathLength"] = path.Length,
                ["durationMs"] = ElapsedMilliseconds(started),
            },
            "clientsv2.native.files.savepick.ok"
        );

        return Ok(correlationId, new { path });
    }

    /// <summary>
    /// Opens a path through the host launcher, but only after the handle and path from the payload
    /// pass the path handle registry. A rejection is reported as FILE_HANDLE_UNKNOWN with the
    /// registry's own message. A launcher result of false is reported as NATIVE_FILE_OPEN_FAILED.
    /// </summary>
    public BridgeInvokeResponse OpenPath(
        string correlationId,
        JsonElement? payload
    )
    {
        if (_openPath is null)
            return Fail(correlationId, "Native path launcher is not available.");

        var handle = ReadPayloadString(payload, "handle");
        var path = ReadPayloadString(payload, "path");
        var reserved = _pathHandles.TryReserve(handle, path);
        if (reserved.IsError)
        {
            // Logs only whether a handle was supplied, not the handle or path.
            _logger.LogDebugLazy(
                () => "native path open rejected",
                null,
                () => new Dictionary<string, object?>
                {
                    ["correlationId"] = correlationId,
                    ["hasHandle"] = !string.IsNullOrWhiteSpace(handle),
                },
                "clientsv2.native.path.open.rejected"
            );

            return new BridgeInvokeResponse(
                correlationId,
                false,
                null,
                reserved.Error,
                "FILE_HANDLE_UNKNOWN"
            );
        }

        var reservation = reserved.Value;
        var opened = false;
        // Every successful reservation ends in exactly one Commit or Release. A true launch result
        // commits; a false result, or an exception from the launcher, releases. An exception still
        // propagates to the caller after the release.
        try
        {
            opened = _openPath(reservation.Path);
        }
        finally
        {
            if (opened)
                _pathHandles.Commit(reservation.Handle);
            else
                _pathHandles.Release(reservation.Handle);
        }

        if (opened)
            return Ok(correlationId, new { ok = true });

        _logger.LogDebugLazy(
            () => "native path open failed",
            null,
            () => new Dictionary<string, object?>
            {
                ["correlationId"] = correlationId,
            },
            "clientsv2.native.path.open.failed"
        );

        return new BridgeInvokeResponse(
            correlationId,
            false,
            null,
            "Could not open path.",
            "NATIVE_FILE_OPEN_FAILED"
        );
    }

    /// <summary>
    /// Returns the named property only when it is a JSON string; an absent payload, a missing
    /// property or any other kind gives null. Unlike RequireString, blank strings pass through
    /// unchanged.
    /// </summary>
    private static string? ReadPayloadString(
        JsonElement? payload,
        string name
    )
    {
        if (
            payload is not { } p
            || !p.TryGetProperty(name, out var value)
            || value.ValueKind != JsonValueKind.String
        )
        {
            return null;
        }

        return value.GetString();
    }

    /// <summary>
    /// Answers every call with a plain failure, without an error code, saying Client Meter is
    /// unavailable in this build.
    /// </summary>
    public BridgeInvokeResponse OpenClientMeter(
        string correlationId,
        JsonElement? payload
    )
    {
        return Fail(
            correlationId,
            "Client Meter is not available in this preview build."
        );
    }

    /// <summary>
    /// Performs one scan and returns the decoded text as "code".
    /// </summary>
    public async Task<BridgeInvokeResponse> ScanBarcodeAsync(
        string correlationId,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();

        if (!_barcodeScanner.IsAvailable)
            return Unsupported(correlationId, "Barcode scanning is not available on this host.");

        _logger.LogDebugLazy(
            () => "native barcode scan start",
            null,
            () => new Dictionary<string, object?>
            {
                ["correlationId"] = correlationId,
            },
            "clientsv2.native.scan.barcode.start"
        );

        var result = await _barcodeScanner.ScanAsync(cancellationToken).ConfigureAwait(false);
        if (result.IsError)
        {
            // The exact error text "Barcode was null" counts as a cancel through IsCancelMessage,
            // so it is answered as cancelled rather than failed.
            var cancelled = IsCancelMessage(result.Error);
            _logger.LogDebugLazy(
                () => "native barcode scan ended without a code",
                null,
                () => new Dictionary<string, object?>
                {
                    ["correlationId"] = correlationId,
                    ["cancelled"] = cancelled,
                },
                cancelled ? "clientsv2.native.scan.barcode.cancelled" : "clientsv2.native.scan.barcode.failed"
            );

            return cancelled
                ? Cancelled(correlationId, result.Error)
                : Fail(correlationId, result.Error);
        }

        // Only the code's length is logged, not its content.
        _logger.LogDebugLazy(
            () => "native barcode scan ok",
            null,
            () => new Dictionary<string, object?>
            {
                ["correlationId"] = correlationId,
                ["codeLength"] = result.Value.Length,
            },
            "clientsv2.native.scan.barcode.ok"
        );

        return Ok(correlationId, new { code = result.Value });
    }

    /// <summary>
    /// Same flow as the barcode scan, but calls the QR-specific scan and returns the scanned text
    /// as "payload".
    /// </summary>
    public async Task<BridgeInvokeResponse> ScanQrAsync(
        string correlationId,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();

        if (!_qrScanner.IsAvailable)
            return Unsupported(correlationId, "QR scanning is not available on this host.");

        _logger.LogDebugLazy(
            () => "native QR scan start",
            null,
            () => new Dictionary<string, object?>
            {
                ["correlationId"] = correlationId,
            },
            "clientsv2.native.scan.qr.start"
        );

        var result = await _qrScanner.ScanValnoNorQrAsync(cancellationToken).ConfigureAwait(false);
        if (result.IsError)
        {
            var cancelled = IsCancelMessage(result.Error);
            _logger.LogDebugLazy(
                () => "native QR scan ended without payload",
                null,
                () => new Dictionary<string, object?>
                {
                    ["correlationId"] = correlationId,
                    ["cancelled"] = cancelled,
                },
                cancelled ? "clientsv2.native.scan.qr.cancelled" : "clientsv2.native.scan.qr.failed"
            );

            return cancelled
                ? Cancelled(correlationId, result.Error)
                : Fail(correlationId, result.Error);
        }

        _logger.LogDebugLazy(
            () => "native QR scan ok",
            null,
            () => new Dictionary<string, object?>
            {
                ["correlationId"] = correlationId,
                ["payloadLength"] = result.Value.Length,
            },
            "clientsv2.native.scan.qr.ok"
        );

        return Ok(correlationId, new { payload = result.Value });
    }

    /// <summary>
    /// Reads the current permission status without asking the user.
    /// </summary>
    public Task<BridgeInvokeResponse> NotificationPermissionStatusAsync(
        string correlationId,
        CancellationToken cancellationToken)
        => NotificationPermissionAsync(correlationId, request: false, cancellationToken);

    /// <summary>
    /// Asks the user for permission through the host's RequestAsync.
    /// </summary>
    public Task<BridgeInvokeResponse> NotificationPermissionRequestAsync(
        string correlationId,
        CancellationToken cancellationToken)
        => NotificationPermissionAsync(correlationId, request: true, cancellationToken);

    /// <summary>
    /// Shared by the status and request commands. The request flag chooses the log text, the event
    /// name and which host method runs.
    /// </summary>
    private async Task<BridgeInvokeResponse> NotificationPermissionAsync(
        string correlationId,
        bool request,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();

        if (!_notificationPermission.IsAvailable)
            return Unsupported(
                correlationId,
                "Notification permission is not available on this host."
            );

        _logger.LogDebugLazy(
            () => request ? "notification permission request" : "notification permission status",
            null,
            () => new Dictionary<string, object?>
            {
                ["correlationId"] = correlationId,
            },
            request
                ? "clientsv2.native.notifications.permission.request"
                : "clientsv2.native.notifications.permission.status"
        );

        var status = request
            ? await _notificationPermission.RequestAsync(cancellationToken).ConfigureAwait(false)
            : await _notificationPermission.CheckStatusAsync(cancellationToken).ConfigureAwait(false);

        // Any status other than Granted is reported as "denied", so the UI only ever sees two
        // values.
        var statusLabel = status == NativeNotificationPermissionStatus.Granted
            ? "granted"
            : "denied";

        return Ok(correlationId, new { status = statusLabel });
    }

    /// <summary>
    /// Looks up the store price for one product: as a subscription when subscriptions is true,
    /// otherwise as a one-time in-app product. productId is required; planId is read only for
    /// subscriptions and may be absent.
    /// </summary>
    public async Task<BridgeInvokeResponse> IapPriceAsync(
        string correlationId,
        JsonElement? payload,
        bool subscriptions,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();

        if (!_playBilling.IsAvailable)
            return Unsupported(correlationId, "Store billing is not available on this host.");

        // A null or non-object payload, or a missing or blank productId, fails here before billing
        // Init runs.
        var productId = RequireProductId(payload);
        if (productId is null)
            return Fail(correlationId, "productId is required.");

        // For in-app products any planId in the payload is ignored, so planId stays null and the
        // response leaves it out.
        var planId = subscriptions ? OptionalPlanId(payload) : null;

        // Init runs on every price and purchase call before the store is queried; the consume and
        // acknowledge handlers do not call it.
        _playBilling.Init();

        _logger.LogDebugLazy(
            () => "native IAP price start",
            null,
            () => new Dictionary<string, object?>
            {
                ["correlationId"] = correlationId,
                ["subscriptions"] = subscriptions,
                ["productIdLength"] = productId.Length,
                ["planIdLength"] = planId?.Length ?? 0,
            },
            "clientsv2.native.iap.price.start"
        );

        var priced = subscriptions
            ? await _playBilling.GetSubscriptionPriceAsync(productId, planId, cancellationToken).ConfigureAwait(false)
            : await _playBilling.GetInAppPriceAsync(productId, cancellationToken).ConfigureAwait(false);

        if (priced.IsError)
        {
            _logger.LogDebugLazy(
                () => "native IAP price failed",
                null,
                () => new Dictionary<string, object?>
                {
                    ["correlationId"] = correlationId,
                    ["planIdLength"] = planId?.Length ?? 0,
                },
                "clientsv2.native.iap.price.failed"
            );

            return Fail(correlationId, priced.Error);
        }

        _logger.LogDebugLazy(
            () => "native IAP price ok",
            null,
            () => new Dictionary<string, object?>
            {
                ["correlationId"] = correlationId,
                ["planIdLength"] = planId?.Length ?? 0,
            },
            "clientsv2.native.iap.price.ok"
        );

        // The two anonymous types differ, so the (object) cast gives the conditional expression a
        // common type. With no planId the body is {productId, price, subscriptions}; otherwise
        // planId is included.
        return Ok(
            correlationId,
            planId is null
                ? (object)new { productId, price = priced.Value, subscriptions }
                : new { productId, planId, price = priced.Value, subscriptions }
        );
    }

    /// <summary>
    /// Starts a store purchase and returns the product, an optional plan and each resulting order.
    /// The purchase tokens in the orders are the kind of value IapConsumeAsync and
    /// IapAcknowledgeSubscriptionAsync take as purchaseToken.
    /// </summary>
    public async Task<BridgeInvokeResponse> IapPurchaseAsync(
        string correlationId,
        JsonElement? payload,
        bool subscriptions,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();

        if (!_playBilling.IsAvailable)
            return Unsupported(correlationId, "Store billing is not available on this host.");

        var productId = RequireProductId(payload);
        if (productId is null)
            return Fail(correlationId, "productId is required.");

        var planId = subscriptions ? OptionalPlanId(payload) : null;

        _playBilling.Init();

        _logger.LogDebugLazy(
            () => "native IAP purchase start",
            null,
            () => new Dictionary<string, object?>
            {
                ["correlationId"] = correlationId,
                ["subscriptions"] = subscriptions,
                ["productIdLength"] = productId.Length,
                ["planIdLength"] = planId?.Length ?? 0,
            },
            "clientsv2.native.iap.purchase.start"
        );

        var result = subscriptions
            ? await _playBilling.PurchaseSubscriptionAsync(productId, planId, cancellationToken).ConfigureAwait(false)
            : await _playBilling.PurchaseInAppAsync(productId, cancellationToken).ConfigureAwait(false);

        if (result.IsError)
        {
            // A purchase error whose text counts as a cancel is answered as
            // NATIVE_OPERATION_CANCELLED; any other error is a plain failure.
            var cancelled = IsCancelMessage(result.Error);
            _logger.LogDebugLazy(
                () => "native IAP purchase ended without orders",
                null,
                () => new Dictionary<string, object?>
                {
                    ["correlationId"] = correlationId,
                    ["cancelled"] = cancelled,
                    ["planIdLength"] = planId?.Length ?? 0,
                },
                cancelled
                    ? "clientsv2.native.iap.purchase.cancelled"
                    : "clientsv2.native.iap.purchase.failed"
            );

            return cancelled
                ? Cancelled(correlationId, result.Error)
                : Fail(correlationId, result.Error);
        }

        _logger.LogDebugLazy(
            () => "native IAP purchase ok",
            null,
            () => new Dictionary<string, object?>
            {
                ["correlationId"] = correlationId,
                ["orderCount"] = result.Value.Count,
                ["planIdLength"] = planId?.Length ?? 0,
            },
            "clientsv2.native.iap.purchase.ok"
        );

        // Projects each order to its token and quantity. The projection is lazy and runs when Ok
        // serializes the body.
        var orders = result.Value.Select(order => new
        {
            purchaseToken = order.PurchaseToken,
            quantity = order.Quantity,
        });

        return Ok(
            correlationId,
            planId is null
                ? (object)new { productId, subscriptions, orders }
                : new { productId, planId, subscriptions, orders });
    }

    /// <summary>
    /// Consumes a one-time purchase by its token. Unlike the purchase call, every error here is a
    /// plain failure; cancel messages get no special code.
    /// </summary>
    public async Task<BridgeInvokeResponse> IapConsumeAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();

        if (!_playBilling.IsAvailable)
            return Unsupported(correlationId, "Store billing is not available on this host.");

        var purchaseToken = RequirePurchaseToken(payload);
        if (purchaseToken is null)
            return Fail(correlationId, "purchaseToken is required.");

        _logger.LogDebugLazy(
            () => "native IAP consume start",
            null,
            () => new Dictionary<string, object?>
            {
                ["correlationId"] = correlationId,
            },
            "clientsv2.native.iap.consume.start"
        );

        var result = await _playBilling.ConsumeAsync(purchaseToken, cancellationToken).ConfigureAwait(false);
        if (result.IsError)
        {
            _logger.LogDebugLazy(
                () => "native IAP consume failed",
                null,
                () => new Dictionary<string, object?>
                {
                    ["correlationId"] = correlationId,
                },
                "clientsv2.native.iap.consume.failed"
            );

            return Fail(correlationId, result.Error);
        }

        _logger.LogDebugLazy(
            () => "native IAP consume ok",
            null,
            () => new Dictionary<string, object?>
            {
                ["correlationId"] = correlationId,
            },
            "clientsv2.native.iap.consume.ok"
        );

        return Ok(correlationId, new { ok = true });
    }

    /// <summary>
    /// Acknowledges a subscription purchase by its token. Errors are plain failures, as with
    /// consume.
    /// </summary>
    public async Task<BridgeInvokeResponse> IapAcknowledgeSubscriptionAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();

        if (!_playBilling.IsAvailable)
            return Unsupported(correlationId, "Store billing is not available on this host.");

        var purchaseToken = RequirePurchaseToken(payload);
        if (purchaseToken is null)
            return Fail(correlationId, "purchaseToken is required.");

        _logger.LogDebugLazy(
            () => "native IAP subs acknowledge start",
            null,
            () => new Dictionary<string, object?>
            {
                ["correlationId"] = correlationId,
            },
            "clientsv2.native.iap.subs.acknowledge.start"
        );

        var result = await _playBilling.AcknowledgeSubscriptionAsync(purchaseToken, cancellationToken).ConfigureAwait(false);
        if (result.IsError)
        {
            _logger.LogDebugLazy(
                () => "native IAP subs acknowledge failed",
                null,
                () => new Dictionary<string, object?>
                {
                    ["correlationId"] = correlationId,
                },
                "clientsv2.native.iap.subs.acknowledge.failed"
            );

            return Fail(correlationId, result.Error);
        }

        _logger.LogDebugLazy(
            () => "native IAP subs acknowledge ok",
            null,
            () => new Dictionary<string, object?>
            {
                ["correlationId"] = correlationId,
            },
            "clientsv2.native.iap.subs.acknowledge.ok"
        );

        return Ok(correlationId, new { ok = true });
    }

    /// <summary>
    /// First half of a local SumUp payment. It resolves the bill's total, rejects totals of zero or
    /// less, and launches SumUp with the total and a newly generated foreign transaction id. It
    /// returns billId and foreignTxId; the bill is not settled until SumUpLocalCompleteAsync
    /// receives that id.
    /// </summary>
    public async Task<BridgeInvokeResponse> SumUpLocalStartAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();

        if (!_sumUpLauncher.IsAvailable)
            return Unsupported(correlationId, "SumUp local payment is not available on this host.");

        // billId must be a non-blank string that parses as a Guid. A value such as "abc" gets the
        // same "billId is required." failure as a missing one.
        var billId = RequireGuid(payload, "billId");
        if (billId is null)
            return Fail(correlationId, "billId is required.");

        var totalResult = await ResolveBillTotalAsync(billId.Value, cancellationToken).ConfigureAwait(false);
        if (totalResult.IsError)
            return Fail(correlationId, totalResult.Error);

        var total = totalResult.Value;
        // A total of 0m or a credit such as -12.50m cannot be collected. The message is localized
        // when a bootstrap factory exists.
        if (total <= 0m)
            return Fail(correlationId, ZeroOrCreditMessage());

        // A new Guid on every launch, so two launches for the same bill get distinct ids, and each
        // completion maps back to exactly one entry.
        var foreignTxId = Guid.NewGuid();
        // Recorded before launching, so the mapping already exists when the completion for this id
        // arrives.
        _sumUpTransientBillIds[foreignTxId] = billId.Value;

        _logger.LogDebugLazy(
            () => "native SumUp local start",
            null,
            () => new Dictionary<string, object?>
            {
                ["correlationId"] = correlationId,
                ["billId"] = billId.Value.ToString(),
            },
            "clientsv2.native.sumup.launch.start"
        );

        var launch = await _sumUpLauncher.LaunchPaymentAsync(
            total,
            foreignTxId.ToString(),
            cancellationToken
        ).ConfigureAwait(false);
        if (launch.IsError)
        {
            // A failed launch removes its entry, so that id can no longer complete the bill.
            _sumUpTransientBillIds.TryRemove(foreignTxId, out _);
            _logger.LogDebugLazy(
                () => "native SumUp local launch failed",
                null,
                () => new Dictionary<string, object?>
                {
                    ["correlationId"] = correlationId,
                },
                "clientsv2.native.sumup.launch.failed"
            );
            return Fail(correlationId, launch.Error);
        }

        _logger.LogDebugLazy(
            () => "native SumUp local launch ok",
            null,
            () => new Dictionary<string, object?>
            {
                ["correlationId"] = correlationId,
            },
            "clientsv2.native.sumup.launch.ok"
        );

        return Ok(
            correlationId,
            new
            {
                billId = billId.Value.ToString(),
                foreignTxId = foreignTxId.ToString(),
            }
        );
    }

    /// <summary>
    /// Second half of the SumUp flow. It takes the foreignTxId reported after payment, settles the
    /// mapped bill as paid or unpaid through the server, and informs the UI with a toast and a
    /// callback push.
    /// </summary>
    public async Task<BridgeInvokeResponse> SumUpLocalCompleteAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();

        // Accepts either the camelCase "foreignTxId" or the hyphenated "foreign-tx-id". The
        // hyphenated key is tried only when the first is missing, blank or not a Guid.
        var txId = RequireGuid(payload, "foreignTxId") ?? RequireGuid(payload, "foreign-tx-id");
        if (txId is null)
            return Fail(correlationId, "foreignTxId is required.");

        // TryRemove both looks up and consumes the id. A second completion with the same id, or an
        // id this instance never issued, lands here and gets an error toast and a failure.
        if (!_sumUpTransientBillIds.TryRemove(txId.Value, out var billId))
        {
            PublishToast("error", "Unknown SumUp payment reference.");
            return Fail(correlationId, "Unknown SumUp payment reference.");
        }

        // The paid flag comes only from the status fields of this payload; see IsSumUpPaid.
        var paid = IsSumUpPaid(payload);
        _logger.LogDebugLazy(
            () => "native SumUp local complete",
            null,
            () => new Dictionary<string, object?>
            {
                ["correlationId"] = correlationId,
                ["billId"] = billId.ToString(),
                ["paid"] = paid,
            },
            "clientsv2.native.sumup.complete.start"
        );

        // A failure reason goes to the server only when the payment is not paid.
        var result = await CompleteSumUpPaymentAsync(
            billId,
            paid,
            paid ? null : "Payment failed or was cancelled",
            cancellationToken
        ).ConfigureAwait(false);

        if (result.IsError)
        {
            _logger.LogDebugLazy(
                () => "native SumUp local complete failed",
                null,
                () => new Dictionary<string, object?>
                {
                    ["correlationId"] = correlationId,
                },
                "clientsv2.native.sumup.complete.failed"
            );
            // When the server call fails, the UI receives an error toast with the server's
            // message. The callback's paid is false even if SumUp reported success.
            PublishSumUpUiOutcome(billId, paid, ok: false, error: result.Error);
            return Fail(correlationId, result.Error);
        }

        _logger.LogDebugLazy(
            () => "native SumUp local complete ok",
            null,
            () => new Dictionary<string, object?>
            {
                ["correlationId"] = correlationId,
            },
            "clientsv2.native.sumup.complete.ok"
        );
        // After a successful server call, paid alone decides between the success and failure
        // toast.
        PublishSumUpUiOutcome(billId, paid, ok: true, error: null);

        return Ok(
            correlationId,
            new { billId = billId.ToString(), paid }
        );
    }

    /// <summary>
    /// Resolves the total in this order: injected delegate, then bootstrap server, then a "not
    /// wired" error. On the bootstrap path it fetches the bill and calls RebuildPricing before
    /// reading the totals. It then adds net and tax, so a TotalNoTax of 100 and a TaxAmount of 25
    /// give 125.
    /// </summary>
    private async Task<Result<decimal, string>> ResolveBillTotalAsync(Guid billId, CancellationToken cancellationToken)
    {
        if (_resolveBillTotal is not null)
            return await _resolveBillTotal(billId, cancellationToken).ConfigureAwait(false);

        if (_bootstrapFactory is null)
            return new Result<decimal, string>("SumUp local payment is not wired.");

        var bootstrap = _bootstrapFactory();
        // EnsureInitialized runs before Server is touched, on every call that goes through the
        // bootstrap.
        bootstrap.EnsureInitialized();

        var billResult = await bootstrap.Server.GetBillAsync(billId).ConfigureAwait(false);
        if (billResult.IsError)
            return new Result<decimal, string>(billResult.Error);

        var bill = billResult.Value;
        bill.RebuildPricing();
        return new Result<decimal, string>(bill.TotalNoTax + bill.TaxAmount);
    }

    /// <summary>
    /// Settles the bill with the same precedence: injected delegate, then bootstrap server, then a
    /// "not wired" error.
    /// </summary>
    private async Task<VoidResult<string>> CompleteSumUpPaymentAsync(
        Guid billId,
        bool paid,
        string? failReason,
        CancellationToken cancellationToken)
    {
        if (_completeSumUpPayment is not null)
            return await _completeSumUpPayment(billId, paid, failReason, cancellationToken).ConfigureAwait(false);

        if (_bootstrapFactory is null)
            return new VoidResult<string>("SumUp local payment is not wired.", 0);

        var bootstrap = _bootstrapFactory();
        bootstrap.EnsureInitialized();
        return await bootstrap.Server
            .CompleteSumUpMobilePaymentAsync(billId, paid, failReason)
            .ConfigureAwait(false);
    }

    /// <summary>
    /// Gives the localized text for a zero or credit balance when a bootstrap exists, otherwise a
    /// fixed English sentence.
    /// </summary>
    private string ZeroOrCreditMessage()
    {
        if (_bootstrapFactory is null)
            return "Payment collection is unavailable for a zero or credit balance.";

        var bootstrap = _bootstrapFactory();
        bootstrap.EnsureInitialized();
        return bootstrap.Locales.Repo.PaymentCollectionUnavailableForZeroOrCreditBalance;
    }

    /// <summary>
    /// Chooses toast text and level from ok and paid. Not ok gives an error toast with the server
    /// error, or a default text. Ok and paid gives the localized success text; ok and unpaid gives
    /// the localized failure text. It then pushes the SumUp callback for the bill.
    /// </summary>
    private void PublishSumUpUiOutcome(Guid billId, bool paid, bool ok, string? error)
    {
        string message;
        string level;
        if (!ok)
        {
            message = error ?? "Payment could not be completed.";
            level = "error";
        }
        else if (paid)
        {
            message = ReadLocaleOrFallback(
                locales => locales.PaymentComplete,
                "Payment completed."
            );
            level = "success";
        }
        else
        {
            message = ReadLocaleOrFallback(
                locales => locales.PaymentFailed,
                "Payment failed."
            );
            level = "error";
        }

        PublishToast(level, message);

        // paid is ok && paid. For example, ok false with paid true sends false. resultPath embeds
        // the Guid in its default hyphenated form, as in "/app/bills/" followed by the id.
        var callbackPayload = JsonSerializer.SerializeToElement(
            new
            {
                billId = billId.ToString(),
                paid = ok && paid,
                resultPath = $"/app/bills/{billId}",
            }
        );

        ClientsV2UiEventHub.Default.Publish(
            new BridgePushMessage("payments.sumup.mobile.callback", callbackPayload)
        );
    }

    /// <summary>
    /// Pushes a "ui.toast" message carrying level and message through the shared default UI event
    /// hub. It is static, so it needs no bootstrap or instance state.
    /// </summary>
    private static void PublishToast(string level, string message)
    {
        var toastPayload = JsonSerializer.SerializeToElement(
            new
            {
                level,
                message,
            }
        );

        ClientsV2UiEventHub.Default.Publish(
            new BridgePushMessage("ui.toast", toastPayload)
        );
    }

    /// <summary>
    /// Returns the fallback when no bootstrap factory exists. Otherwise it initializes the
    /// bootstrap and reads the chosen string from the locale repository, with no fallback on that
    /// path.
    /// </summary>
    private string ReadLocaleOrFallback(Func<EntityLocales, string> read, string fallback)
    {
        if (_bootstrapFactory is null)
            return fallback;

        var bootstrap = _bootstrapFactory();
        bootstrap.EnsureInitialized();
        return read(bootstrap.Locales.Repo);
    }

    /// <summary>
    /// A status field, under either the hyphenated or camelCase key, takes precedence over "paid".
    /// {"smp-status":"SUCCESS"} is paid, {"smpStatus":"failed","paid":true} is not, and
    /// {"paid":true} alone is paid. A null or non-object payload is never paid.
    /// </summary>
    private static bool IsSumUpPaid(JsonElement? payload)
    {
        if (payload is not { ValueKind: JsonValueKind.Object } p)
            return false;

        if (p.TryGetProperty("smp-status", out var status) || p.TryGetProperty("smpStatus", out status))
        {
            return string.Equals(status.GetString(), "success", StringComparison.OrdinalIgnoreCase);
        }

        return p.TryGetProperty("paid", out var paid) && paid.ValueKind == JsonValueKind.True;
    }

    private static string? RequireProductId(JsonElement? payload)
        => RequireString(payload, "productId");

    /// <summary>
    /// Uses the same reader as the required fields; callers accept its null as "no plan".
    /// </summary>
    private static string? OptionalPlanId(JsonElement? payload)
        => RequireString(payload, "planId");

    private static string? RequirePurchaseToken(JsonElement? payload)
        => RequireString(payload, "purchaseToken");

    /// <summary>
    /// The Object check comes first because TryGetProperty throws on non-object elements. A
    /// whitespace-only value becomes null. A JSON null value also gives null, while a number or
    /// boolean value makes GetString throw.
    /// </summary>
    private static string? RequireString(JsonElement? payload, string name)
    {
        if (payload is not { ValueKind: JsonValueKind.Object } p || !p.TryGetProperty(name, out var value))
            return null;

        var text = value.GetString();
        return string.IsNullOrWhiteSpace(text) ? null : text;
    }

    /// <summary>
    /// Returns null unless the value is a non-blank string that Guid.TryParse accepts. Callers
    /// report that null as a missing field.
    /// </summary>
    private static Guid? RequireGuid(JsonElement? payload, string name)
    {
        var raw = RequireString(payload, name);
        return raw is not null && Guid.TryParse(raw, out var id) ? id : null;
    }

    /// <summary>
    /// Keeps only non-blank strings from a "handleIds" array, so ["a", 5, " ", "b"] yields ["a",
    /// "b"]. Any other payload shape gives an empty list.
    /// </summary>
    private static IReadOnlyList<string> ReadHandleIds(JsonElement? payload)
    {
        if (payload is not { ValueKind: JsonValueKind.Object } p
            || !p.TryGetProperty("handleIds", out var handles)
            || handles.ValueKind != JsonValueKind.Array)
        {
            return [];
        }

        return handles
            .EnumerateArray()
            .Where(item => item.ValueKind == JsonValueKind.String)
            .Select(item => item.GetString())
            .Where(id => !string.IsNullOrWhiteSpace(id))
            .Select(id => id!)
            .ToArray();
    }
    /// <summary>
    /// Exact, case-sensitive match against the picker's failure sentinel. Any other string is
    /// treated as a path or, when blank, as a cancel.
    /// </summary>
    private static bool IsSavePickFailure(string? path) =>
        string.Equals(path, "valnonor:native.files.savePick.failed", StringComparison.Ordinal);

    /// <summary>
    /// A message counts as a cancel when it contains "cancel" in any letter case, or is exactly
    /// "Barcode was null". "User Cancelled" and "operation canceled" match; "Timeout" and null do
    /// not.
    /// </summary>
    private static bool IsCancelMessage(string? error) =>
        error is not null
        && (error.Contains("cancel", StringComparison.OrdinalIgnoreCase)
            || string.Equals(error, "Barcode was null", StringComparison.Ordinal));

    /// <summary>
    /// Serializes the body with the bridge's shared JSON options and sends no error text or code.
    /// </summary>
    private static BridgeInvokeResponse Ok(string? correlationId, object body) =>
        new(
            correlationId,
            true,
            JsonSerializer.SerializeToElement(body, ClientsV2BridgeJson.Options)
        );

    /// <summary>
    /// A failure with a message but no error code, unlike Unsupported, Cancelled and the inline
    /// responses that set codes.
    /// </summary>
    private static BridgeInvokeResponse Fail(string? correlationId, string error) =>
        new(correlationId, false, null, error);

    private static BridgeInvokeResponse Unsupported(string? correlationId, string error) =>
        new(correlationId, false, null, error, "CAPABILITY_UNSUPPORTED");

    private static BridgeInvokeResponse Cancelled(string? correlationId, string error) =>
        new(correlationId, false, null, error, "NATIVE_OPERATION_CANCELLED");

    /// <summary>
    /// Converts a Stopwatch tick difference to milliseconds. With a Frequency of 10,000,000 ticks
    /// per second, a difference of 25,000,000 ticks gives 2,500 ms.
    /// </summary>
    private static double ElapsedMilliseconds(long started) =>
        1000.0 * (Stopwatch.GetTimestamp() - started) / Stopwatch.Frequency;
}
