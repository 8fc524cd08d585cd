/*
 * Connects JSON bridge requests from the UI to the Office Drive backend client held by the
 * bootstrap, covering files, directories, shares, file requests, transfers, billing and chunked
 * uploads. Most public methods follow one path: check the login and the selected namespace, read
 * and validate the payload, build a protobuf message, await the backend, and wrap the result or
 * error with Ok or Fail. Uploads keep shared state keyed by uploadId: _uploads holds live
 * sessions, _uploadLifetime holds cancellations that may arrive before a session exists, and
 * _uploadProgressWatches holds one background poll loop per upload. Begin must run before Chunk or
 * Cancel can find a session, and Dispose stops every poll loop.
 */
using System.Collections.Concurrent;
using System.Globalization;
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Native;
using ValnoNor.ClientsV2.ClientLib.Office.Uploads;
using ValnoNor.ClientsV2.UiBridge;
using ValnoNor.Proto;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using BrivaLor.Config;
using PelvaVo.Extensions;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Office;

/// <summary>
/// Office Drive bridge services: metadata through gRPC, chunked uploads through HTTP.
/// </summary>
public sealed class ClientsV2OfficeDriveService : IDisposable
{
        /// <summary>
        /// Starts at 0 and is set to 1 exactly once by Dispose through Interlocked.Exchange.
        /// IsUploadWatchStopped reads it atomically, so every poll loop sees the service as stopped
        /// even if its own token source was never cancelled.
        /// </summary>
        private int _driveUploadLoopsDisposed;
    private readonly ClientsV2ClientBootstrap _bootstrap;
    /// <summary>
    /// May be null. FetchContentAsync then fails for any URL that needs the encrypted proxy
    /// download, but still returns plain URLs.
    /// </summary>
    private readonly BridgeBinaryArtifactStore? _binaryArtifacts;
    /// <summary>
    /// FetchContentAsync calls this once per request and disposes the client afterwards. It is also
    /// handed to each upload session, which creates its own clients from it.
    /// </summary>
    private readonly Func<HttpClient> _httpClientFactory;
    /// <summary>
    /// Turns a native handleId into a readable stream. UploadFromNativeHandleAsync releases the
    /// handle in its finally block on every exit path.
    /// </summary>
    private readonly ClientsV2NativeFileHandleRegistry _fileHandleRegistry;
    /// <summary>
    /// Creates backend upload jobs in OpenUploadSessionAsync. The same gateway goes to each session
    /// and to the post-completion resync.
    /// </summary>
    private readonly IDriveUploadJobGateway _jobs;
    /// <summary>
    /// Shared delay used for poll reconnect backoff, by the resync, and by sessions. It defaults to
    /// Task.Delay, and the internal constructor can replace it so waits are controllable.
    /// </summary>
    private readonly Func<TimeSpan, CancellationToken, Task> _uploadDelay;
    /// <summary>
    /// Opens one progress poll stream for an upload. It takes the upload GUID, job id, shard key, a
    /// per-shard callback and a token, and completes when the stream ends or fails.
    /// </summary>
    private readonly Func<Guid, string, string?, Func<PollDriveUploadProgressResponseShard, Task>, CancellationToken, Task<VoidResult<string>>> _pollUploadProgress;
    /// <summary>
    /// Sessions that are still accepting bytes, keyed ordinally by the client's uploadId. An entry
    /// is removed on completion, failure or cancel, so later chunk or cancel calls for that id
    /// report it as unknown or handle it as an early cancel.
    /// </summary>
    private readonly ConcurrentDictionary<string, DriveChunkedUploadSession> _uploads = new(StringComparer.Ordinal);
    /// <summary>
    /// Cancellation holders keyed by uploadId. A cancel that arrives before Begin has registered a
    /// session leaves a cancelled entry here, and Begin checks it. The native-handle path also uses
    /// its entry's token to stop work.
    /// </summary>
    private readonly ConcurrentDictionary<string, UploadLifetime> _uploadLifetime = new(StringComparer.Ordinal);
    private readonly Func<DateTime> _utcNow;
    /// <summary>
    /// Unclaimed lifetime entries created at or before now minus this span are reaped by
    /// SweepUnclaimedUploadLifetimes.
    /// </summary>
    private readonly TimeSpan _unclaimedLifetimeGrace;
    /// <summary>
    /// One token source per uploadId for the background poll loop. StartUploadJobResync reuses the
    /// same token, so stopping the watch also stops the resync.
    /// </summary>
    private readonly ConcurrentDictionary<string, CancellationTokenSource> _uploadProgressWatches = new(StringComparer.Ordinal);
    private static readonly TimeSpan DefaultUnclaimedUploadLifetimeGrace = TimeSpan.FromMinutes(2);
    private readonly ClientsV2HostKind? _hostKind;
    /// <summary>
    /// When the backend job creation result carries this debug code, FailUploadCreate reports
    /// UploadTooLargeCode and tries to read a byte cap from the error text.
    /// </summary>
    private const int UploadTooLargeDebugCode = 18431;
    private const string UploadTooLargeCode = "upload_too_large";
    /// <summary>
    /// Largest decoded chunk accepted by UploadFileChunkAsync: 2_097_152 bytes, which is 2 × 1024 ×
    /// 1024. A chunk of 2_097_153 decoded bytes is rejected before it reaches the session.
    /// </summary>
    private const int MaxUploadChunkBytes = 2_097_152;
    /// <summary>
    /// Chunk size this service asks for when it creates a backend job: 20_971_520 bytes, which is
    /// 20 × 1024 × 1024. The session is built with the job's returned ChunkSizeBytes, not with this
    /// constant.
    /// </summary>
    private const int UploadJobChunkSizeBytes = 20_971_520;
    /// <summary>
    /// Reconnect delays in seconds, indexed by a backoff step that stops at the last entry.
    /// Successive reconnects wait 1, 2, 5, 10, then 10 seconds for every later reconnect.
    /// </summary>
    private static readonly int[] UploadPollReconnectSeconds = [1, 2, 5, 10];

    /// <summary>
    /// Public entry point. It uses the real UTC clock, the two-minute unclaimed grace and the
    /// default host kind, and leaves the job gateway, delay and poll function to their production
    /// defaults.
    /// </summary>
    public ClientsV2OfficeDriveService(
        ClientsV2ClientBootstrap bootstrap,
        BridgeBinaryArtifactStore? binaryArtifacts = null,
        Func<HttpClient>? httpClientFactory = null,
        ClientsV2NativeFileHandleRegistry? fileHandleRegistry = null,
        ClientsV2HostKind? hostKind = null)
        : this(bootstrap, binaryArtifacts, httpClientFactory, fileHandleRegistry, () => DateTime.UtcNow, DefaultUnclaimedUploadLifetimeGrace, hostKind: hostKind)
    {
    }

    /// <summary>
    /// Full constructor. Each null dependency falls back to a default built from the bootstrap, so
    /// a caller can replace only the clock, gateway, delay or poll stream.
    /// </summary>
    internal ClientsV2OfficeDriveService(
        ClientsV2ClientBootstrap bootstrap,
        BridgeBinaryArtifactStore? binaryArtifacts,
        Func<HttpClient>? httpClientFactory,
        ClientsV2NativeFileHandleRegistry? fileHandleRegistry,
        Func<DateTime> utcNow,
        TimeSpan unclaimedLifetimeGrace,
        IDriveUploadJobGateway? jobs = null,
        Func<TimeSpan, CancellationToken, Task>? uploadDelay = null,
        Func<Guid, string, string?, Func<PollDriveUploadProgressResponseShard, Task>, CancellationToken, Task<VoidResult<string>>>? pollUploadProgress = null,
        ClientsV2HostKind? hostKind = null)
    {
        _bootstrap = bootstrap;
        _binaryArtifacts = binaryArtifacts;
        // Without a factory, each call builds a client from DriveEncryptedProxyContent that does
        // not follow redirects.
        _httpClientFactory = httpClientFactory ?? (() => DriveEncryptedProxyContent.CreateNoRedirectHttpClient());
        _fileHandleRegistry = fileHandleRegistry ?? new ClientsV2NativeFileHandleRegistry();
        _utcNow = utcNow;
        _unclaimedLifetimeGrace = unclaimedLifetimeGrace;
        // The default gateway wraps bootstrap.OfficeDrive, so job creation goes to the same
        // backend client as the metadata calls.
        _jobs = jobs ?? new OfficeDriveUploadJobGateway(bootstrap.OfficeDrive);
        _hostKind = hostKind;
        _uploadDelay = uploadDelay ?? ((span, token) => Task.Delay(span, token));
        // The lambda reads _bootstrap.OfficeDrive each time a poll starts, not once at
        // construction.
        _pollUploadProgress = pollUploadProgress ?? ((uploadId, jobId, shardKey, onShard, token) =>
            _bootstrap.OfficeDrive.PollDriveUploadProgressAsync(uploadId, jobId, shardKey, onShard, token));
    }

    /// <summary>
    /// Lets code in the assembly check how many lifetime entries remain after sweeps, claims and
    /// disposals.
    /// </summary>
    internal int UploadLifetimeCount => _uploadLifetime.Count;

    /// <summary>
    /// Persisted list view mode of the Drive explorer.
    /// </summary>
    public const string ViewModeStorageKey = "DriveExplorerViewMode";

    private const string DefaultViewMode = "list";

    /// <summary>
    /// Needs no login. A stored value is used only if it is exactly "list" or "grid"; a missing or
    /// unrecognized value falls back to "list", so the UI always gets one of the two.
    /// </summary>
    public BridgeInvokeResponse GetViewMode(string? correlationId)
    {
        var mode = DefaultViewMode;
        if (_bootstrap.LocalStorage.TryGet(ViewModeStorageKey, out var stored) && IsValidViewMode(stored))
        {
            mode = stored!;
        }

        return Ok(correlationId, new { viewMode = mode });
    }

    /// <summary>
    /// Rejects a missing payload or a non-string viewMode before trimming. The match is ordinal and
    /// case-sensitive, so " grid " is stored as "grid" but "Grid" is rejected. The reply echoes the
    /// stored value.
    /// </summary>
    public BridgeInvokeResponse SetViewMode(string? correlationId, JsonElement? payload)
    {
        if (payload is null || !payload.Value.TryGetProperty("viewMode", out var modeEl) || modeEl.ValueKind != JsonValueKind.String)
        {
            return Fail(correlationId, "viewMode is required.");
        }

        var mode = modeEl.GetString()?.Trim() ?? string.Empty;
        if (!IsValidViewMode(mode))
        {
            return Fail(correlationId, "viewMode must be \"list\" or \"grid\".");
        }

        _bootstrap.LocalStorage.Set(ViewModeStorageKey, mode);
        return Ok(correlationId, new { viewMode = mode });
    }

    /// <summary>
    /// Ordinal comparison. A null value matches neither mode and returns false.
    /// </summary>
    private static bool IsValidViewMode(string? value) =>
        string.Equals(value, DefaultViewMode, StringComparison.Ordinal)
        || string.Equals(value, "grid", StringComparison.Ordinal);

    /// <summary>
    /// Needs no namespace. It only relays the core service's ping message or error.
    /// </summary>
    public async Task<BridgeInvokeResponse> PingAsync(string? correlationId, CancellationToken cancellationToken)
    {
        var result = await _bootstrap.OfficeCore.PingAsync(cancellationToken).ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { message = result.Value });
    }

    /// <summary>
    /// An absent parentDirectoryId, or one that is not a 24-character hex string, leaves
    /// ParentDirectoryId unset instead of failing the request.
    /// </summary>
    public async Task<BridgeInvokeResponse> ListDirectoriesAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        // Every namespace-scoped method starts here; fail already holds the not-logged-in or
        // missing-namespace response.
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        var message = new ListDriveDirectoriesMessage { NamespaceId = namespaceId.ToString() };
        if (TryReadOptionalDriveResourceId(payload, "parentDirectoryId", out var parentId))
        {
            message.ParentDirectoryId = parentId;
        }

        var result = await _bootstrap.OfficeDrive.ListDriveDirectoriesAsync(message, cancellationToken).ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { directories = result.Value.Directories.Select(MapDirectory).ToArray() });
    }

    /// <summary>
    /// The directory can be given as a path array or a single name. Example:
    /// {"directoryPath":["a"," ","b"]} gives ["a","b"], because ReadStringArray drops blanks and
    /// trims, and {"name":" Reports "} gives ["Reports"].
    /// </summary>
    public async Task<BridgeInvokeResponse> CreateDirectoryAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object } el)
        {
            return Fail(correlationId, "Request body is required.");
        }

        var path = ReadStringArray(el, "directoryPath");
        // An array with only blank or non-string entries counts as empty, so the name fallback is
        // used.
        if (path.Count == 0)
        {
            var name = ReadString(el, "name")?.Trim();
            if (string.IsNullOrWhiteSpace(name))
            {
                return Fail(correlationId, "name or directoryPath is required.");
            }

            path = [name];
        }

        var message = new CreateDriveDirectoryMessage { NamespaceId = namespaceId.ToString() };
        message.DirectoryPath.AddRange(path);
        var result = await _bootstrap.OfficeDrive.CreateDriveDirectoryAsync(message, cancellationToken).ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { directory = MapDirectory(result.Value.Directory) });
    }

    /// <summary>
    /// An invalid or absent directoryId leaves DirectoryId unset, the same way ListDirectoriesAsync
    /// treats parentDirectoryId.
    /// </summary>
    public async Task<BridgeInvokeResponse> ListFilesAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        var message = new ListDriveFilesMessage { NamespaceId = namespaceId.ToString() };
        if (TryReadOptionalDriveResourceId(payload, "directoryId", out var directoryId))
        {
            message.DirectoryId = directoryId;
        }

        var result = await _bootstrap.OfficeDrive.ListDriveFilesAsync(message, cancellationToken).ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { files = result.Value.Files.Select(MapFile).ToArray() });
    }

    /// <summary>
    /// The query is trimmed and must not be blank. The reply groups matching files by folder and
    /// passes through the backend's isTruncated flag.
    /// </summary>
    public async Task<BridgeInvokeResponse> SearchFilesAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object } el)
        {
            return Fail(correlationId, "Request body is required.");
        }

        var query = ReadString(el, "query")?.Trim();
        if (string.IsNullOrWhiteSpace(query))
        {
            return Fail(correlationId, "query is required.");
        }

        var message = new SearchDriveFilesMessage
        {
            NamespaceId = namespaceId.ToString(),
            Query = query,
        };

        var result = await _bootstrap.OfficeDrive.SearchDriveFilesAsync(message, cancellationToken).ConfigureAwait(false);
        // Each folder keeps its own file list, mapped through MapFile like every other file result
        // in this class.
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new
            {
                folders = result.Value.Folders.Select(folder => new
                {
                    folderId = folder.FolderId,
                    displayName = folder.DisplayName,
                    relativePath = folder.RelativePath,
                    isRoot = folder.IsRoot,
                    files = folder.Files.Select(MapFile).ToArray(),
                }).ToArray(),
                isTruncated = result.Value.IsTruncated,
            });
    }

    /// <summary>
    /// Single-request upload: the whole file travels as base64 in one payload and is copied into
    /// the protobuf message. Large files go through UploadFileBeginAsync instead.
    /// </summary>
    public async Task<BridgeInvokeResponse> CreateFileAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object } el)
        {
            return Fail(correlationId, "Request body is required.");
        }

        var fileName = ReadString(el, "fileName")?.Trim();
        // Decoded before the fileName check, but that check still runs first. ParseBase64Payload
        // returns null for a missing, blank or malformed value, so all three report "base64 is
        // required." and zero bytes does too.
        var bytes = ParseBase64Payload(payload);
        if (string.IsNullOrWhiteSpace(fileName))
        {
            return Fail(correlationId, "fileName is required.");
        }

        if (bytes is null || bytes.Length == 0)
        {
            return Fail(correlationId, "base64 is required.");
        }

        var message = new CreateDriveFileMessage
        {
            NamespaceId = namespaceId.ToString(),
            FileName = fileName,
            Content = ByteString.CopyFrom(bytes),
        };
        // An absent directoryPath adds nothing, and blank entries are dropped.
        message.DirectoryPath.AddRange(ReadStringArray(el, "directoryPath"));
        // Not trimmed. Only a blank value is left out of the message.
        var contentType = ReadString(el, "contentType");
        if (!string.IsNullOrWhiteSpace(contentType))
        {
            message.ContentType = contentType;
        }

        var result = await _bootstrap.OfficeDrive.CreateDriveFileAsync(message, cancellationToken).ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { file = MapFile(result.Value.File) });
    }

    /// <summary>
    /// Two modes share this entry. With a handleId the whole native file is uploaded in this one
    /// call. Without one, this call only opens a backend job, registers the session and starts its
    /// progress watch, and the bytes then arrive through UploadFileChunkAsync, ending when
    /// BytesReceived reaches totalBytes.
    /// </summary>
    public async Task<BridgeInvokeResponse> UploadFileBeginAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        // Checked before any state is touched, so a cancelled call leaves no session or lifetime
        // behind.
        cancellationToken.ThrowIfCancellationRequested();
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object } el)
        {
            return Fail(correlationId, "Request body is required.");
        }

        var handleId = ReadString(el, "handleId")?.Trim();
        if (!string.IsNullOrWhiteSpace(handleId))
        {
            return await UploadFromNativeHandleAsync(correlationId, el, handleId, namespaceId, cancellationToken).ConfigureAwait(false);
        }

        var uploadId = ReadString(el, "uploadId")?.Trim();
        var fileName = ReadString(el, "fileName")?.Trim();
        if (string.IsNullOrWhiteSpace(uploadId) || string.IsNullOrWhiteSpace(fileName))
        {
            return Fail(correlationId, "uploadId and fileName are required.");
        }

        // totalBytes must be a JSON number that fits in Int64. A string, fraction or negative
        // value gives the "required" error, and zero is rejected separately below.
        if (!el.TryGetProperty("totalBytes", out var totalEl) || totalEl.ValueKind != JsonValueKind.Number || !totalEl.TryGetInt64(out var totalBytes) || totalBytes < 0)
        {
            return Fail(correlationId, "totalBytes is required.");
        }

        if (totalBytes == 0)
        {
            return Fail(correlationId, "Empty files are not supported.");
        }

        // Early duplicate check, so no backend job is created for an id that is already live. The
        // TryAdd below covers a Begin that races past this check.
        if (_uploads.ContainsKey(uploadId))
        {
            return Fail(correlationId, "uploadId already in use.");
        }

        var contentType = ReadString(el, "contentType");
        var temporary = ReadBool(el, "temporary", false);
        // A temporary upload ignores both directoryPath and directoryId, so OpenUploadSessionAsync
        // sees no destination apart from a tasks card.
        var directoryPath = temporary ? Array.Empty<string>() : ReadStringArray(el, "directoryPath");
        var directoryId = !temporary && TryReadOptionalDriveResourceId(el, "directoryId", out var resolvedDirectoryId)
            ? resolvedDirectoryId
            : null;
        // Blank tasksCardId becomes null so job creation and AcceptedAck treat it as absent.
        var tasksCardId = ReadString(el, "tasksCardId")?.Trim();
        if (string.IsNullOrWhiteSpace(tasksCardId))
        {
            tasksCardId = null;
        }

        // TryResolveNamespace has just checked the bearer. User and org are stored in the session,
        // and chunk and cancel calls compare them with the current login.
        var bearer = _bootstrap.Session.Bearer!;
        var opened = await OpenUploadSessionAsync(
                uploadId,
                fileName,
                contentType,
                directoryPath,
                directoryId,
                tasksCardId,
                temporary,
                namespaceId,
                bearer.UserId,
                bearer.OrgId,
                totalBytes,
                cancellationToken)
            .ConfigureAwait(false);
        // FailUploadCreate adds the upload_too_large error code and byte cap when the backend
        // rejected the size.
        if (opened.IsError)
        {
            return FailUploadCreate(correlationId, opened);
        }

        var session = opened.Value;

        // Another Begin with the same uploadId registered first. The job this call created is
        // cancelled so it is not left open.
        if (!_uploads.TryAdd(uploadId, session))
        {
            await session.CancelAsync().ConfigureAwait(false);
            return Fail(correlationId, "uploadId already in use.");
        }

        // A cancel that arrived while the job was being created left a cancelled lifetime behind.
        if (_uploadLifetime.TryGetValue(uploadId, out var pendingLifetime) &&
            pendingLifetime.Cts.IsCancellationRequested)
        {
            _uploads.TryRemove(uploadId, out _);
            // The cancelled lifetime is removed and disposed here so a later Begin reusing this
            // uploadId does not see the old cancellation.
            if (_uploadLifetime.TryRemove(uploadId, out var cancelledLifetime))
            {
                cancelledLifetime.DisposeOwned();
            }

            await session.CancelAsync().ConfigureAwait(false);
            return Fail(correlationId, "cancelled");
        }

        // Lazy logging: the dictionary and its values are built only if debug logging is enabled.
        _bootstrap.Logger.LogDebugLazy(
            "Drive upload begin",
            dataLazy: () => new Dictionary<string, Func<object?>>
            {
                ["uploadId"] = () => uploadId,
                ["namespaceId"] = () => namespaceId,
                ["jobId"] = () => session.JobId,
                ["totalBytes"] = () => totalBytes,
                ["directoryId"] = () => directoryId,
                ["tasksCardId"] = () => tasksCardId,
                ["temporary"] = () => temporary,
            },
            eventName: "clientsv2.office.drive.upload.begin");

        // Awaited before the pump. StartUploadProgressWatchAsync returns after the first poll
        // shard, a poll that ends or fails, or 20 seconds, whichever comes first. The watch is
        // normally listening before StartWebPump starts moving bytes.
        await StartUploadProgressWatchAsync(session).ConfigureAwait(false);
        session.StartWebPump();

        // The ack includes the backend JobId so the UI can match later progress pushes to this
        // job.
        return Ok(
            correlationId,
            new OfficeDriveUploadBeginAck(uploadId, totalBytes, session.JobId));
    }

    /// <summary>
    /// Streams a file behind a native handle to the backend in one call and returns only after the
    /// upload completes or fails. Its lifetime entry is claimed so a sweep cannot reap it.
    /// UploadFileCancelAsync stops it by cancelling that lifetime, and the finally block always
    /// removes the lifetime, disposes the stream and releases the handle.
    /// </summary>
    private async Task<BridgeInvokeResponse> UploadFromNativeHandleAsync(
        string? correlationId,
        JsonElement el,
        string handleId,
        Guid namespaceId,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();

        // Same id rules as the chunked path: both values are trimmed and must not be blank.
        var uploadId = ReadString(el, "uploadId")?.Trim();
        var fileName = ReadString(el, "fileName")?.Trim();
        if (string.IsNullOrWhiteSpace(uploadId) || string.IsNullOrWhiteSpace(fileName))
        {
            return Fail(correlationId, "uploadId and fileName are required.");
        }

        if (_uploads.ContainsKey(uploadId))
        {
            return Fail(correlationId, "uploadId already in use.");
        }

        // Sweeping first keeps stale, never-claimed cancel entries from piling up in the
        // dictionary.
        SweepUnclaimedUploadLifetimes();
        // Returns the existing entry if UploadFileCancelAsync got here first, so an early cancel
        // is seen below.
        var uploadLifetime = GetOrAddUploadLifetime(uploadId);

        Stream? ownedStream = null;
        DriveChunkedUploadSession? session = null;
        try
        {
            // Fails only when a sweep has already reaped and disposed this entry. Claiming it
            // means later sweeps leave it alone.
            if (!uploadLifetime.TryClaim())
            {
                return Fail(correlationId, "cancelled");
            }

            // A cancel that arrived before this call. The finally block removes the entry and
            // releases the handle.
            if (uploadLifetime.Cts.IsCancellationRequested)
            {
                return Fail(correlationId, "cancelled");
            }

            // Linking lets either the caller's token or UploadFileCancelAsync, through the
            // lifetime token, stop the open, the copy and the upload.
            using var linked = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, uploadLifetime.Cts.Token);
            var workToken = linked.Token;

            var openStreamResult = await _fileHandleRegistry
                .TryOpenAsync(handleId, workToken)
                .ConfigureAwait(false);
            if (openStreamResult.IsError)
            {
                // The registry turns the open failure into its own bridge error code.
                return Fail(
                    correlationId,
                    openStreamResult.Error,
                    errorCode: ClientsV2NativeFileHandleRegistry.BridgeErrorCodeForOpen(openStreamResult));
            }

            ownedStream = openStreamResult.Value;

            // Size sources, in order: a positive totalBytes in the payload, the stream's length if
            // it can seek, then a copy to a seekable temp stream. Example: no totalBytes and a
            // non-seekable stream of 5000 bytes gives a 5000-byte temp file, so totalBytes is
            // 5000.
            var totalBytes = 0L;
            if (el.TryGetProperty("totalBytes", out var totalEl) &&
                totalEl.ValueKind == JsonValueKind.Number &&
                totalEl.TryGetInt64(out var explicitTotal) &&
                explicitTotal > 0)
            {
                totalBytes = explicitTotal;
            }
            else if (ownedStream.CanSeek && ownedStream.Length > 0)
            {
                totalBytes = ownedStream.Length;
            }

            if (totalBytes <= 0)
            {
                var measured = await ClientsV2NativeFileStreamMaterializer
                    .CopyToSeekableTempAsync(ownedStream, workToken)
                    .ConfigureAwait(false);
                // The original stream is disposed once copied. From here the temp stream is owned
                // and disposed in finally.
                await ownedStream.DisposeAsync().ConfigureAwait(false);
                ownedStream = measured;
                totalBytes = ownedStream.CanSeek ? ownedStream.Length : 0L;
            }

            if (totalBytes <= 0)
            {
                return Fail(correlationId, "Empty files are not supported.");
            }

            // A stream with a stated size that cannot seek is still copied to a seekable temp
            // stream before the session reads it.
            if (!ownedStream.CanSeek)
            {
                var measured = await ClientsV2NativeFileStreamMaterializer
                    .CopyToSeekableTempAsync(ownedStream, workToken)
                    .ConfigureAwait(false);
                await ownedStream.DisposeAsync().ConfigureAwait(false);
                ownedStream = measured;

                if (totalBytes <= 0 && ownedStream.CanSeek)
                {
                    totalBytes = ownedStream.Length;
                }
            }

            if (totalBytes <= 0)
            {
                return Fail(correlationId, "Empty files are not supported.");
            }

            var contentType = ReadString(el, "contentType");
            var temporary = ReadBool(el, "temporary", false);
            var directoryPath = temporary ? Array.Empty<string>() : ReadStringArray(el, "directoryPath");
            var directoryId = !temporary && TryReadOptionalDriveResourceId(
                el,
                "directoryId",
                out var resolvedDir)
                ? resolvedDir
                : null;
            var tasksCardId = ReadString(el, "tasksCardId")?.Trim();
            if (string.IsNullOrWhiteSpace(tasksCardId))
            {
                tasksCardId = null;
            }

            var bearer = _bootstrap.Session.Bearer!;
            // Uses workToken, so an early cancel through the lifetime also stops job creation.
            var opened = await OpenUploadSessionAsync(
                    uploadId,
                    fileName,
                    contentType,
                    directoryPath,
                    directoryId,
                    tasksCardId,
                    temporary,
                    namespaceId,
                    bearer.UserId,
                    bearer.OrgId,
                    totalBytes,
                    workToken)
                .ConfigureAwait(false);
            if (opened.IsError)
            {
                return FailUploadCreate(correlationId, opened);
            }

            session = opened.Value;
            // A concurrent Begin with this uploadId won. The new job is cancelled and session is
            // nulled so the catch blocks do not cancel it a second time.
            if (!_uploads.TryAdd(uploadId, session))
            {
                await session.CancelAsync().ConfigureAwait(false);
                session = null;
                return Fail(correlationId, "uploadId already in use.");
            }

            _bootstrap.Logger.LogDebugLazy(
                "Drive upload from native handle",
                dataLazy: () => new Dictionary<string, Func<object?>>
                {
                    ["uploadId"] = () => uploadId,
                    ["namespaceId"] = () => namespaceId,
                    ["jobId"] = () => session.JobId,
                    ["totalBytes"] = () => totalBytes,
                    ["directoryId"] = () => directoryId,
                    ["tasksCardId"] = () => tasksCardId,
                    ["temporary"] = () => temporary,
                },
                eventName: "clientsv2.office.drive.upload.handle.begin");

            // No web pump here. UploadNativeAsync reads the bytes straight from ownedStream.
            await StartUploadProgressWatchAsync(session).ConfigureAwait(false);

            // Returns only when the session has sent all bytes and completed or failed.
            var completion = await session.UploadNativeAsync(ownedStream, workToken)
                .ConfigureAwait(false);

            // Removed whatever the outcome. On success the progress watch stays up so the final
            // status can still arrive through the resync.
            _uploads.TryRemove(uploadId, out _);
            if (completion.IsError)
            {
                StopUploadProgressWatch(uploadId);
                return Fail(correlationId, completion.Error);
            }

            if (!string.IsNullOrWhiteSpace(completion.Value.FileId))
            {
                // Recording the file id lets the session's later progress pushes carry it.
                session.NoteFileId(completion.Value.FileId);
            }

            _bootstrap.Logger.LogDebugLazy(
                "Drive upload from native handle complete",
                dataLazy: () => new Dictionary<string, Func<object?>>
                {
                    ["uploadId"] = () => session.UploadId,
                    ["namespaceId"] = () => session.NamespaceId,
                    ["jobId"] = () => session.JobId,
                    ["totalBytes"] = () => session.TotalBytes,
                },
                eventName: "clientsv2.office.drive.upload.handle.complete");

            // The resync runs only if a watch is active; an uploadId that is not a GUID never
            // starts one. Nulling session marks it as handed off, so no catch block below cancels
            // a finished upload.
            StartUploadJobResync(session);
            session = null;

            return Ok(correlationId, AcceptedAck(uploadId, tasksCardId, completion.Value));
        }
        catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested)
        {
            if (session is not null)
            {
                _uploads.TryRemove(uploadId, out _);
                StopUploadProgressWatch(uploadId);
                await session.CancelAsync().ConfigureAwait(false);
            }

            throw;
        }
        catch (OperationCanceledException)
        {
            if (session is not null)
            {
                _uploads.TryRemove(uploadId, out _);
                StopUploadProgressWatch(uploadId);
                await session.CancelAsync().ConfigureAwait(false);
            }

            return Fail(correlationId, "cancelled");
        }
        catch (Exception ex)
        {
            if (session is not null)
            {
                _uploads.TryRemove(uploadId, out _);
                StopUploadProgressWatch(uploadId);
                session.CancelLocal();
            }

            _bootstrap.Logger.LogError(
                ex,
                "Drive upload from native handle failed",
                new Dictionary<string, object?>
                {
                    ["uploadId"] = uploadId,
                    ["namespaceId"] = namespaceId,
                    ["exceptionType"] = ex.GetType().Name,
                },
                eventName: "clientsv2.office.drive.upload.handle.failed");

            return Fail(correlationId, "The file could not be uploaded.");
        }
        finally
        {
            if (_uploadLifetime.TryRemove(uploadId, out var ownedLifetime))
            {
                ownedLifetime.DisposeOwned();
            }

            if (ownedStream is not null)
            {
                await ownedStream.DisposeAsync().ConfigureAwait(false);
            }

            _fileHandleRegistry.Release(handleId);
        }
    }

    /// <summary>
    /// Accepts one base64 chunk of a session opened by UploadFileBeginAsync. Offsets must follow
    /// BytesReceived exactly. The chunk that brings BytesReceived up to TotalBytes also calls
    /// CompleteAsync and returns the accepted ack; earlier chunks return a progress ack or a rewind
    /// instruction.
    /// </summary>
    public async Task<BridgeInvokeResponse> UploadFileChunkAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object } el)
        {
            return Fail(correlationId, "Request body is required.");
        }

        var uploadId = ReadString(el, "uploadId")?.Trim();
        // An uploadId that completed, failed or was cancelled is no longer in _uploads, so it
        // lands here as well.
        if (string.IsNullOrWhiteSpace(uploadId) || !_uploads.TryGetValue(uploadId, out var session))
        {
            return Fail(correlationId, "Unknown uploadId.");
        }

        var bearer = _bootstrap.Session.Bearer!;
        // The session is tied to the namespace, user and org recorded at Begin. A namespace switch
        // or a different login between chunks is rejected.
        if (namespaceId != session.NamespaceId ||
            bearer.UserId != session.ActingUserId ||
            bearer.OrgId != session.OrgId)
        {
            return Fail(correlationId, "Upload session does not match the current login or namespace.");
        }

        // Only a JSON number that fits in Int64 is accepted; a string offset gives the "required"
        // error.
        if (!el.TryGetProperty("offset", out var offsetEl) || offsetEl.ValueKind != JsonValueKind.Number || !offsetEl.TryGetInt64(out var offset))
        {
            return Fail(correlationId, "offset is required.");
        }

        var base64 = ReadString(el, "chunkBase64");
        if (string.IsNullOrWhiteSpace(base64))
        {
            return Fail(correlationId, "chunkBase64 is required.");
        }

        byte[] bytes;
        try
        {
            // Accepts either plain base64 or a data URL; StripDataUrlBase64 drops everything up to
            // the comma.
            bytes = Convert.FromBase64String(StripDataUrlBase64(base64));
        }
        catch (FormatException)
        {
            return Fail(correlationId, "chunkBase64 is invalid.");
        }

        if (bytes.Length == 0)
        {
            return Fail(correlationId, "chunkBase64 is empty.");
        }

        // Checked on decoded bytes, not on base64 length.
        if (bytes.Length > MaxUploadChunkBytes)
        {
            return Fail(correlationId, $"Chunk exceeds {MaxUploadChunkBytes} bytes.");
        }

        // Offset mismatch. If the session has a RewindOffset, the reply succeeds and carries that
        // offset so the client resends from there. Otherwise the chunk fails. Example:
        // BytesReceived 4_194_304, offset 6_291_456 and no rewind gives "offset does not match".
        if (offset != session.BytesReceived)
        {
            if (session.RewindOffset is { } rewindOffset)
            {
                return Ok(
                    correlationId,
                    new OfficeDriveUploadChunkAck(
                        uploadId,
                        session.BytesReceived,
                        session.TotalBytes,
                        rewindOffset));
            }

            return Fail(correlationId, "offset does not match bytes received.");
        }

        // Example: TotalBytes 5_000_000, offset 4_194_304 and a 2_097_152-byte chunk gives
        // 6_291_456, which is more than 5_000_000, so the chunk is rejected before any write.
        if (offset + bytes.Length > session.TotalBytes)
        {
            return Fail(correlationId, "chunk exceeds totalBytes.");
        }

        try
        {
            await session.WriteChunkAsync(bytes, cancellationToken).ConfigureAwait(false);
            // The local no longer refers to the decoded chunk once the session has taken it.
            bytes = Array.Empty<byte>();

            // A write can itself set RewindOffset. The client is then told to rewind instead of
            // this call continuing toward completion.
            if (session.RewindOffset is { } afterWriteRewind)
            {
                return Ok(
                    correlationId,
                    new OfficeDriveUploadChunkAck(
                        uploadId,
                        session.BytesReceived,
                        session.TotalBytes,
                        afterWriteRewind));
            }

            // More bytes are expected, so the ack only reports progress.
            if (session.BytesReceived < session.TotalBytes)
            {
                return Ok(
                    correlationId,
                    new OfficeDriveUploadChunkAck(uploadId, session.BytesReceived, session.TotalBytes));
            }

            // Reached only when BytesReceived equals TotalBytes, since the earlier check stops any
            // overshoot.
            var completeResult = await session.CompleteAsync(cancellationToken).ConfigureAwait(false);

            // Removed before the result is checked, so a failed completion cannot get more chunks
            // under this id either.
            _uploads.TryRemove(uploadId, out _);
            if (completeResult.IsError)
            {
                StopUploadProgressWatch(uploadId);
                return Fail(correlationId, completeResult.Error);
            }

            if (!string.IsNullOrWhiteSpace(completeResult.Value.FileId))
            {
                session.NoteFileId(completeResult.Value.FileId);
            }

            _bootstrap.Logger.LogDebugLazy(
                "Drive upload complete",
                dataLazy: () => new Dictionary<string, Func<object?>>
                {
                    ["uploadId"] = () => session.UploadId,
                    ["namespaceId"] = () => session.NamespaceId,
                    ["jobId"] = () => session.JobId,
                    ["totalBytes"] = () => session.TotalBytes,
                },
                eventName: "clientsv2.office.drive.upload.complete");

            // Completed uploads hand off to the resync on the watch token, which publishes the
            // terminal backend status.
            StartUploadJobResync(session);

            return Ok(
                correlationId,
                AcceptedAck(uploadId, session.TasksCardId, completeResult.Value));
        }
        catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested)
        {
            _uploads.TryRemove(uploadId, out _);
            StopUploadProgressWatch(uploadId);
            await session.CancelAsync().ConfigureAwait(false);
            throw;
        }
        catch (OperationCanceledException)
        {
            _uploads.TryRemove(uploadId, out _);
            StopUploadProgressWatch(uploadId);
            var failure = session.FailureMessage;
            if (!string.IsNullOrWhiteSpace(failure))
            {
                return Fail(correlationId, failure);
            }

            session.CancelLocal();
            return Fail(correlationId, "cancelled");
        }
        catch (Exception ex)
        {
            _uploads.TryRemove(uploadId, out _);
            StopUploadProgressWatch(uploadId);
            session.CancelLocal();
            return Fail(correlationId, ex.Message);
        }
    }

    /// <summary>
    /// Cancels an upload by id. If no session is registered yet, the cancel is stored as a
    /// cancelled lifetime for Begin to find. Otherwise the login and namespace are checked, the
    /// session is unregistered, its watch stopped, any native-path lifetime cancelled, and the
    /// session cancelled.
    /// </summary>
    public async Task<BridgeInvokeResponse> UploadFileCancelAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();

        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object } el)
        {
            return Fail(correlationId, "Request body is required.");
        }

        var uploadId = ReadString(el, "uploadId")?.Trim();
        if (string.IsNullOrWhiteSpace(uploadId))
        {
            return Fail(correlationId, "uploadId is required.");
        }

        // Sweeping before GetOrAdd stops repeated early cancels from growing the dictionary
        // without bound.
        SweepUnclaimedUploadLifetimes();

        if (!_uploads.TryGetValue(uploadId, out var session))
        {
            // Frontend can synchronously cancel before the async Begin reply has
            // registered the started session. Keep that cancellation edge one-shot.
            var lifetime = GetOrAddUploadLifetime(uploadId);
            // A chunked Begin checks this entry after TryAdd, and a native Begin checks it before
            // doing any work. If no Begin ever comes, a sweep reaps the unclaimed entry after the
            // grace period. The reply says cancelled even for ids never seen.
            lifetime.Cancel();
            return Ok(correlationId, new { uploadId, cancelled = true });
        }

        var bearer = _bootstrap.Session.Bearer!;
        // Same ownership rule as chunk writes: only the login and namespace that began the upload
        // may cancel it.
        if (namespaceId != session.NamespaceId ||
            bearer.UserId != session.ActingUserId ||
            bearer.OrgId != session.OrgId)
        {
            return Fail(correlationId, "Upload session does not match the current login or namespace.");
        }

        // Unregistering before the await means chunks still in flight fail as "Unknown uploadId"
        // instead of writing into a session being cancelled.
        _uploads.TryRemove(uploadId, out _);
        StopUploadProgressWatch(uploadId);
        // Only the native-handle path normally holds a lifetime entry at this point. Cancelling it
        // trips the linked token inside UploadFromNativeHandleAsync, whose finally block removes
        // the entry.
        if (_uploadLifetime.TryGetValue(uploadId, out var ownedLifetime))
        {
            ownedLifetime.Cancel();
        }

        await session.CancelAsync().ConfigureAwait(false);

        _bootstrap.Logger.LogDebugLazy(
            "Drive upload cancelled",
            dataLazy: () => new Dictionary<string, Func<object?>>
            {
                ["uploadId"] = () => session.UploadId,
                ["namespaceId"] = () => session.NamespaceId,
                ["jobId"] = () => session.JobId,
                ["committedBytes"] = () => session.CommittedBytes,
            },
            eventName: "clientsv2.office.drive.upload.cancel");

        return Ok(correlationId, new { uploadId, cancelled = true });
    }

    /// <summary>
    /// A candidate is built on every call. If another thread's entry is already stored, the
    /// candidate is disposed so its token source is not left behind, and the stored entry is
    /// returned.
    /// </summary>
    private UploadLifetime GetOrAddUploadLifetime(string uploadId)
    {
        var candidate = new UploadLifetime(_utcNow());
        var lifetime = _uploadLifetime.GetOrAdd(uploadId, candidate);
        if (!ReferenceEquals(lifetime, candidate))
        {
            candidate.DisposeOwned();
        }

        return lifetime;
    }

    /// <summary>
    /// Reaps entries that were never claimed and are older than the grace period. Example: with a
    /// two-minute grace, an unclaimed entry created three minutes ago is reaped and one created one
    /// minute ago stays. Claimed entries are never reaped here.
    /// </summary>
    private void SweepUnclaimedUploadLifetimes()
    {
        // Skips reading the clock and enumerating when there is nothing to check.
        if (_uploadLifetime.IsEmpty)
        {
            return;
        }

        var cutoff = _utcNow() - _unclaimedLifetimeGrace;
        var reaped = 0;
        foreach (var entry in _uploadLifetime)
        {
            // TryReapUnclaimed disposes the entry's token source itself when it succeeds.
            if (!entry.Value.TryReapUnclaimed(cutoff))
            {
                continue;
            }

            // Another thread may already have removed the key. Only removals done here are counted
            // for the log.
            if (_uploadLifetime.TryRemove(entry.Key, out _))
            {
                reaped++;
            }
        }

        if (reaped == 0)
        {
            return;
        }

        _bootstrap.Logger.LogDebugLazy(
            "Drive upload cancel-lifetime reaped",
            dataLazy: () => new Dictionary<string, Func<object?>>
            {
                ["reaped"] = () => reaped,
            },
            eventName: "clientsv2.office.drive.upload.lifetime.reap");
    }

    /// <summary>
    /// Single sink for progress pushes. Sessions receive it as a callback, and the resync uses it
    /// for terminal states. The first terminal status for a session is published and stops its
    /// watch; later terminal statuses are dropped, while non-terminal ones always go out.
    /// </summary>
    private void PublishProgress(DriveChunkedUploadSession session, DriveUploadMappedProgress mapped)
    {
        var terminal = mapped.Status is "completed" or "failed" or "cancelled" or "expired";
        if (terminal)
        {
            // TryMarkTerminal succeeds once per session, so completed, failed, cancelled or
            // expired is pushed at most once.
            if (!session.TryMarkTerminal())
            {
                return;
            }

            StopUploadProgressWatch(session.UploadId);
        }

        // A file id carried by progress is stored on the session before publishing.
        if (!string.IsNullOrWhiteSpace(mapped.FileId))
        {
            session.NoteFileId(mapped.FileId);
        }

        // Pushed on the hub under "office.drive.upload.progress". JobId falls back to the
        // session's job when the progress has none.
        _bootstrap.Hub.Publish(
            new BridgePushMessage(
                "office.drive.upload.progress",
                JsonSerializer.SerializeToElement(
                    new OfficeDriveUploadProgressPayload(
                        session.UploadId,
                        session.FileName,
                        mapped.BytesSent,
                        session.TotalBytes,
                        mapped.Status,
                        mapped.Error,
                        Phase: mapped.Phase,
                        ProgressPercent: mapped.ProgressPercent,
                        JobId: mapped.JobId ?? session.JobId,
                        ChunkIndex: mapped.ChunkIndex,
                        ChunksSaved: mapped.ChunksSaved,
                        ChunksTotal: mapped.ChunksTotal,
                        ErrorCode: mapped.ErrorCode,
                        FileId: mapped.FileId,
                        Attempt: mapped.Attempt),
                    ClientsV2BridgeJson.Options)));
    }

    /// <summary>
    /// Starts the background poll for one upload. Only uploadIds that parse as a non-empty GUID get
    /// a watch. Any earlier watch for the id is stopped first. The 20-second wait only bounds how
    /// long the caller waits; the loop keeps running after it.
    /// </summary>
    private async Task StartUploadProgressWatchAsync(DriveChunkedUploadSession session)
    {
        if (!Guid.TryParse(session.UploadId, out var uploadGuid) || uploadGuid == Guid.Empty)
        {
            return;
        }

        StopUploadProgressWatch(session.UploadId);

        var cts = new CancellationTokenSource();
        // Another start for the same id registered a watch between the Stop and this call; this
        // one gives up and frees its token source.
        if (!_uploadProgressWatches.TryAdd(session.UploadId, cts))
        {
            cts.Dispose();
            return;
        }

        var ready = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        var fingerprint = new PollShardFingerprint();

        _bootstrap.Logger.LogDebugLazy(
            "Drive upload poll watch start",
            dataLazy: () => new Dictionary<string, Func<object?>>
            {
                ["uploadId"] = () => session.UploadId,
                ["namespaceId"] = () => session.NamespaceId,
            },
            eventName: "clientsv2.office.drive.upload.poll.start");

        // Runs on the thread pool without being awaited. The loop handles its own exceptions and
        // cleanup.
        _ = Task.Run(() => WatchUploadProgressAsync(session, uploadGuid, cts, ready, fingerprint));
        await Task.WhenAny(ready.Task, Task.Delay(TimeSpan.FromSeconds(20))).ConfigureAwait(false);
    }

    /// <summary>
    /// Reconnect loop. Each pass opens one poll stream that feeds shards to ApplyPollShard until it
    /// ends, then waits by backoff before reconnecting. It exits when its token is cancelled, the
    /// service is disposed, or a disposed object is hit. backoffStep is never reset, so after the
    /// fourth reconnect every wait is 10 seconds.
    /// </summary>
    private async Task WatchUploadProgressAsync(
        DriveChunkedUploadSession session,
        Guid uploadGuid,
        CancellationTokenSource cts,
        TaskCompletionSource ready,
        PollShardFingerprint fingerprint)
    {
        var backoffStep = 0;
        try
        {
            while (!IsUploadWatchStopped(cts))
            {
                VoidResult<string>? poll = null;
                string? thrown = null;

                try
                {
                    poll = await _pollUploadProgress(
                            uploadGuid,
                            session.JobId,
                            session.ShardKey,
                            shard =>
                            {
                                // The first shard releases StartUploadProgressWatchAsync;
                                // TrySetResult returns true only once, so the ack is logged once.
                                if (ready.TrySetResult())
                                {
                                    _bootstrap.Logger.LogDebugLazy(
                                        "Drive upload poll watch acknowledged",
                                        dataLazy: () => new Dictionary<string, Func<object?>>
                                        {
                                            ["uploadId"] = () => session.UploadId,
                                            ["namespaceId"] = () => session.NamespaceId,
                                        },
                                        eventName: "clientsv2.office.drive.upload.poll.ack");
                                }

                                ApplyPollShard(session, shard, fingerprint);
                                return Task.CompletedTask;
                            },
                            cts.Token)
                        .ConfigureAwait(false);
                }
                catch (OperationCanceledException) when (IsUploadWatchStopped(cts))
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                catch (Exception ex)
                {
                    // Only the message is kept; the loop goes on to log it and reconnect.
                    thrown = ex.Message;
                }

                // Checked before logging, so a watch stopped during the poll exits without
                // reporting a failure.
                if (IsUploadWatchStopped(cts))
                {
                    break;
                }

                // Also set when a stream ends without sending any shard, so the starter does not
                // wait the full 20 seconds.
                ready.TrySetResult();
                if (thrown is not null || poll is { IsError: true })
                {
                    var failMessage = thrown ?? poll!.Error;
                    _bootstrap.Logger.LogDebugLazy(
                        "Drive upload poll watch failed",
                        dataLazy: () => new Dictionary<string, Func<object?>>
                        {
                            ["uploadId"] = () => session.UploadId,
                            ["namespaceId"] = () => session.NamespaceId,
                            ["error"] = () => failMessage,
                        },
                        eventName: "clientsv2.office.drive.upload.poll.fail");
                }

                // Example: backoffStep 0, 1, 2, 3 gives 1, 2, 5, 10 seconds. The step stays at 3
                // after that, so every later wait is 10 seconds.
                var seconds = UploadPollReconnectSeconds[Math.Min(backoffStep, UploadPollReconnectSeconds.Length - 1)];
                if (backoffStep < UploadPollReconnectSeconds.Length - 1)
                {
                    backoffStep++;
                }

                _bootstrap.Logger.LogDebugLazy(
                    "Drive upload poll watch reconnect",
                    dataLazy: () => new Dictionary<string, Func<object?>>
                    {
                        ["uploadId"] = () => session.UploadId,
                        ["namespaceId"] = () => session.NamespaceId,
                        ["delaySeconds"] = () => seconds,
                    },
                    eventName: "clientsv2.office.drive.upload.poll.reconnect");

                try
                {
                    // Cancelling the watch cuts the wait short, and the loop returns.
                    await _uploadDelay(TimeSpan.FromSeconds(seconds), cts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException) when (IsUploadWatchStopped(cts))
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
            }
        }
        finally
        {
            // Removes the registry entry only if it is still this loop's source. A newer watch for
            // the same uploadId may have replaced it and must stay registered.
            if (_uploadProgressWatches.TryGetValue(session.UploadId, out var active) &&
                ReferenceEquals(active, cts))
            {
                _uploadProgressWatches.TryRemove(session.UploadId, out _);
            }

            // The loop owns disposal of its source. StopUploadProgressWatch only cancels it.
            cts.Dispose();
        }
    }

    /// <summary>
    /// Removes and cancels but does not dispose; the loop's finally disposes the source. The loop
    /// may already have disposed it, hence the catch.
    /// </summary>
    private void StopUploadProgressWatch(string uploadId)
    {
        if (!_uploadProgressWatches.TryRemove(uploadId, out var cts))
        {
            return;
        }

        try
        {
            cts.Cancel();
        }
        catch (ObjectDisposedException)
        {
        }
    }

    /// <summary>
    /// Keeps the last status, phase and BytesSent seen on one poll watch. Example:
    /// ("uploading","chunk",1000) twice makes the second a repeat, while ("uploading","chunk",2000)
    /// is new. A change only in other shard fields, such as ChunksSaved, also counts as a repeat.
    /// </summary>
    private sealed class PollShardFingerprint
    {
        private string? _status;
        private string? _phase;
        private long _bytes;
        private bool _seen;

        public bool IsRepeat(PollDriveUploadProgressResponseShard shard)
        {
            // Null and empty status or phase are treated as the same value.
            var status = shard.Status ?? string.Empty;
            var phase = shard.Phase ?? string.Empty;
            if (_seen
                && _status == status
                && _phase == phase
                && _bytes == shard.BytesSent)
            {
                return true;
            }

            _seen = true;
            _status = status;
            _phase = phase;
            _bytes = shard.BytesSent;
            return false;
        }
    }

    /// <summary>
    /// After completion, runs DriveUploadJobResync on the thread pool with the watch's token. It
    /// needs a job id, a shard key and an active watch. Terminal results go through
    /// PublishProgress, which stops the watch and so also ends this resync; other changes go
    /// through the session.
    /// </summary>
    private void StartUploadJobResync(DriveChunkedUploadSession session)
    {
        if (string.IsNullOrWhiteSpace(session.JobId) ||
            string.IsNullOrWhiteSpace(session.ShardKey))
        {
            return;
        }

        if (!_uploadProgressWatches.TryGetValue(session.UploadId, out var cts))
        {
            return;
        }

        _bootstrap.Logger.LogDebugLazy(
            "Drive upload job resync start",
            dataLazy: () => new Dictionary<string, Func<object?>>
            {
                ["uploadId"] = () => session.UploadId,
                ["namespaceId"] = () => session.NamespaceId,
                ["jobId"] = () => session.JobId,
            },
            eventName: "clientsv2.office.drive.upload.job.resync");

        _ = Task.Run(async () =>
        {
            try
            {
                await DriveUploadJobResync.RunAsync(
                        _jobs,
                        session.JobId,
                        session.ShardKey,
                        _uploadDelay,
                        terminal => PublishProgress(session, terminal),
                        changed => session.PublishBackendProgress(changed),
                        cts.Token)
                    .ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        });
    }

    /// <summary>
    /// Idempotent through Interlocked.Exchange. Setting the flag makes every loop's
    /// IsUploadWatchStopped return true, and each registered watch is cancelled as well.
    /// </summary>
    public void Dispose()
    {
        if (Interlocked.Exchange(ref _driveUploadLoopsDisposed, 1) != 0)
        {
            return;
        }

        // A snapshot of the keys, because StopUploadProgressWatch removes entries during the loop
        // and loops may remove their own entries too.
        foreach (var uploadId in _uploadProgressWatches.Keys.ToArray())
        {
            StopUploadProgressWatch(uploadId);
        }
    }

    /// <summary>
    /// CompareExchange with equal values is an atomic read of the dispose flag. A token source that
    /// is already disposed also counts as stopped.
    /// </summary>
    private bool IsUploadWatchStopped(CancellationTokenSource cts)
    {
        if (Interlocked.CompareExchange(ref _driveUploadLoopsDisposed, 0, 0) != 0)
        {
            return true;
        }

        try
        {
            return cts.IsCancellationRequested;
        }
        catch (ObjectDisposedException)
        {
            return true;
        }
    }

    /// <summary>
    /// Cancellation holder with three states. Unclaimed moves to Claimed through TryClaim,
    /// Unclaimed moves to Disposed through a reap, and any state moves to Disposed through
    /// DisposeOwned. The token source is disposed only on the move into Disposed, so it is disposed
    /// once.
    /// </summary>
    private sealed class UploadLifetime
    {
        private const int StateUnclaimed = 0;
        private const int StateClaimed = 1;
        private const int StateDisposed = 2;

        private int _state;

        public UploadLifetime(DateTime createdUtc)
        {
            CreatedUtc = createdUtc;
            Cts = new CancellationTokenSource();
        }

        public DateTime CreatedUtc { get; }

        public CancellationTokenSource Cts { get; }

        /// <summary>
        /// Returns false only when the entry is already disposed; it also returns true if someone
        /// had already claimed it.
        /// </summary>
        public bool TryClaim() => Interlocked.CompareExchange(ref _state, StateClaimed, StateUnclaimed) != StateDisposed;

        /// <summary>
        /// Reaps only entries created at or before the cutoff and still unclaimed. The
        /// CompareExchange stops a claim and a reap from both succeeding.
        /// </summary>
        public bool TryReapUnclaimed(DateTime cutoffUtc)
        {
            if (CreatedUtc > cutoffUtc)
            {
                return false;
            }

            if (Interlocked.CompareExchange(ref _state, StateDisposed, StateUnclaimed) != StateUnclaimed)
            {
                return false;
            }

            Cts.Dispose();
            return true;
        }

        /// <summary>
        /// The Exchange makes a second call, or a call after a reap, a no-op.
        /// </summary>
        public void DisposeOwned()
        {
            if (Interlocked.Exchange(ref _state, StateDisposed) == StateDisposed)
            {
                return;
            }

            Cts.Dispose();
        }

        /// <summary>
        /// Callers may hold an entry that a sweep or its owner has already disposed, so a disposed
        /// token source is ignored.
        /// </summary>
        public void Cancel()
        {
            try
            {
                Cts.Cancel();
            }
            catch (ObjectDisposedException)
            {
            }
        }
    }

    /// <summary>
    /// Turns one poll shard into progress. An error in Meta is published at once as failed, at
    /// CommittedBytes, with Meta.Info, then the shard error, then a fixed text as the message; this
    /// check comes before the repeat filter. Other shards are de-duplicated, mapped, and sent
    /// through session.PublishBackendProgress.
    /// </summary>
    private void ApplyPollShard(DriveChunkedUploadSession session, PollDriveUploadProgressResponseShard shard, PollShardFingerprint fingerprint)
    {
        if (shard.Meta is { IsError: true })
        {
            PublishProgress(session, DriveUploadMappedProgress.Failed(session.CommittedBytes, shard.Meta.Info ?? shard.Error ?? "Upload failed."));
            return;
        }

        if (fingerprint.IsRepeat(shard))
        {
            return;
        }

        // A blank status falls back to phase, and blank job id, error code and file id fall back
        // to the session's job or to null.
        var mapped = DriveUploadPollProgressMapper.TryMap(
            string.IsNullOrWhiteSpace(shard.Status) ? shard.Phase : shard.Status,
            string.IsNullOrWhiteSpace(shard.Phase) ? null : shard.Phase,
            shard.BytesSent,
            shard.TotalBytes,
            string.IsNullOrEmpty(shard.JobId) ? session.JobId : shard.JobId,
            shard.ChunkIndex,
            shard.ChunksSaved,
            shard.ChunksTotal,
            string.IsNullOrEmpty(shard.ErrorCode) ? null : shard.ErrorCode,
            string.IsNullOrEmpty(shard.FileId) ? null : shard.FileId,
            shard.Attempt);
        // Shards the mapper cannot turn into progress are dropped.
        if (mapped is null)
        {
            return;
        }

        var forwarded = mapped.Value;
        if (!string.IsNullOrWhiteSpace(shard.Error))
        {
            // A non-blank shard error replaces the mapped error.
            forwarded = forwarded with { Error = shard.Error };
        }

        session.PublishBackendProgress(forwarded);
    }

    /// <summary>
    /// Accepts a data URL as well as bare base64. Example: "data:text/plain;base64,AAAA" gives
    /// "AAAA". If the text before the first comma does not contain "base64", the trimmed input is
    /// returned whole and then fails to decode.
    /// </summary>
    private static string StripDataUrlBase64(string raw)
    {
        var trimmed = raw.Trim();
        var comma = trimmed.IndexOf(',', StringComparison.Ordinal);
        if (comma >= 0 && trimmed[..comma].Contains("base64", StringComparison.OrdinalIgnoreCase))
        {
            return trimmed[(comma + 1)..];
        }

        return trimmed;
    }

    /// <summary>
    /// Requires a 24-character hex fileId; any other value gets the "required" error.
    /// </summary>
    public async Task<BridgeInvokeResponse> GetFileAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (!TryReadDriveResourceId(payload, "fileId", out var fileId))
        {
            return Fail(correlationId, "fileId is required.");
        }

        var result = await _bootstrap.OfficeDrive.GetDriveFileAsync(
                new GetDriveFileMessage { NamespaceId = namespaceId.ToString(), FileId = fileId },
                cancellationToken)
            .ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { file = MapFile(result.Value.File) });
    }

    /// <summary>
    /// Moves a file to the given destination path and renames it when newFileName is non-blank; the
    /// name is sent untrimmed. An absent path adds no entries.
    /// </summary>
    public async Task<BridgeInvokeResponse> MoveFileAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object } el ||
            !TryReadDriveResourceId(payload, "fileId", out var fileId))
        {
            return Fail(correlationId, "fileId is required.");
        }

        var message = new MoveDriveFileMessage { NamespaceId = namespaceId.ToString(), FileId = fileId };
        message.DestinationDirectoryPath.AddRange(ReadStringArray(el, "destinationDirectoryPath"));
        var newFileName = ReadString(el, "newFileName");
        if (!string.IsNullOrWhiteSpace(newFileName))
        {
            message.NewFileName = newFileName;
        }

        var result = await _bootstrap.OfficeDrive.MoveDriveFileAsync(message, cancellationToken).ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { moved = true });
    }

    /// <summary>
    /// Batch move. Both id lists are optional and every entry must be a Drive id. conflictPolicy
    /// defaults to fail. A valid destinationDirectoryId is used, while absent, null or blank leaves
    /// it unset. Example: "" is accepted and omitted, but "abc" is rejected. Errors keep the
    /// backend debug code.
    /// </summary>
    public async Task<BridgeInvokeResponse> MoveItemsAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object } el)
        {
            return Fail(correlationId, "Request body is required.");
        }

        if (!TryReadMoveIdList(el, "fileIds", out var fileIds, out var fileError))
        {
            return Fail(correlationId, fileError);
        }

        if (!TryReadMoveIdList(el, "directoryIds", out var directoryIds, out var directoryError))
        {
            return Fail(correlationId, directoryError);
        }

        if (!TryReadMoveConflictPolicy(el, out var conflictPolicy, out var policyError))
        {
            return Fail(correlationId, policyError);
        }

        var message = new MoveDriveItemsMessage
        {
            NamespaceId = namespaceId.ToString(),
            ConflictPolicy = conflictPolicy,
        };
        message.FileIds.AddRange(fileIds);
        message.DirectoryIds.AddRange(directoryIds);

        // Reads the property a second time through the validating reader; HasNonEmptyDestination
        // separates "not given" from "given but invalid".
        if (TryReadDriveResourceId(payload, "destinationDirectoryId", out var destinationDirectoryId))
        {
            message.DestinationDirectoryId = destinationDirectoryId;
        }
        else if (HasNonEmptyDestination(el))
        {
            return Fail(correlationId, "destinationDirectoryId is invalid.");
        }

        var result = await _bootstrap.OfficeDrive.MoveDriveItemsAsync(message, cancellationToken).ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error, result.DebugCode)
            : Ok(correlationId, MapMoveItems(result.Value));
    }

    /// <summary>
    /// The new name is trimmed and must not be blank. Errors keep the backend debug code through
    /// the three-argument Fail.
    /// </summary>
    public async Task<BridgeInvokeResponse> RenameFileAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object } el ||
            !TryReadDriveResourceId(payload, "fileId", out var fileId))
        {
            return Fail(correlationId, "fileId is required.");
        }

        var newFileName = ReadString(el, "newFileName")?.Trim();
        if (string.IsNullOrWhiteSpace(newFileName))
        {
            return Fail(correlationId, "newFileName is required.");
        }

        var result = await _bootstrap.OfficeDrive.RenameDriveFileAsync(
                new RenameDriveFileMessage
                {
                    NamespaceId = namespaceId.ToString(),
                    FileId = fileId,
                    NewFileName = newFileName,
                },
                cancellationToken)
            .ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error, result.DebugCode)
            : Ok(correlationId, new { file = MapFile(result.Value.File) });
    }

    /// <summary>
    /// Same fileId rule as GetFileAsync. The reply carries only a deleted flag.
    /// </summary>
    public async Task<BridgeInvokeResponse> DeleteFileAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (!TryReadDriveResourceId(payload, "fileId", out var fileId))
        {
            return Fail(correlationId, "fileId is required.");
        }

        var result = await _bootstrap.OfficeDrive.DeleteDriveFileAsync(
                new DeleteDriveFileMessage { NamespaceId = namespaceId.ToString(), FileId = fileId },
                cancellationToken)
            .ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { deleted = true });
    }

    /// <summary>
    /// Same id rule, applied to directoryId.
    /// </summary>
    public async Task<BridgeInvokeResponse> DeleteDirectoryAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (!TryReadDriveResourceId(payload, "directoryId", out var directoryId))
        {
            return Fail(correlationId, "directoryId is required.");
        }

        var result = await _bootstrap.OfficeDrive.DeleteDriveDirectoryAsync(
                new DeleteDriveDirectoryMessage { NamespaceId = namespaceId.ToString(), DirectoryId = directoryId },
                cancellationToken)
            .ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { deleted = true });
    }

    /// <summary>
    /// No payload; the namespace alone sets the scope.
    /// </summary>
    public async Task<BridgeInvokeResponse> ListTrashedFilesAsync(string? correlationId, CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        var result = await _bootstrap.OfficeDrive.ListDriveTrashedFilesAsync(
                new ListDriveTrashedFilesMessage { NamespaceId = namespaceId.ToString() },
                cancellationToken)
            .ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { files = result.Value.Files.Select(MapFile).ToArray() });
    }

    /// <summary>
    /// Restores a trashed file by id and replies with a restored flag.
    /// </summary>
    public async Task<BridgeInvokeResponse> RestoreFileAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (!TryReadDriveResourceId(payload, "fileId", out var fileId))
        {
            return Fail(correlationId, "fileId is required.");
        }

        var result = await _bootstrap.OfficeDrive.RestoreDriveFileAsync(
                new RestoreDriveFileMessage { NamespaceId = namespaceId.ToString(), FileId = fileId },
                cancellationToken)
            .ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { restored = true });
    }

    /// <summary>
    /// Purges the file by id and replies with a purged flag only.
    /// </summary>
    public async Task<BridgeInvokeResponse> PurgeFileAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (!TryReadDriveResourceId(payload, "fileId", out var fileId))
        {
            return Fail(correlationId, "fileId is required.");
        }

        var result = await _bootstrap.OfficeDrive.PurgeDriveFileAsync(
                new PurgeDriveFileMessage { NamespaceId = namespaceId.ToString(), FileId = fileId },
                cancellationToken)
            .ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { purged = true });
    }

    /// <summary>
    /// Returns the backend's download URL as it is. FetchContentAsync is the path that handles
    /// proxy URLs.
    /// </summary>
    public async Task<BridgeInvokeResponse> DownloadUrlAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (!TryReadDriveResourceId(payload, "fileId", out var fileId))
        {
            return Fail(correlationId, "fileId is required.");
        }

        var result = await _bootstrap.OfficeDrive.GetDriveFileDownloadUrlAsync(
                new GetDriveFileUrlMessage { NamespaceId = namespaceId.ToString(), FileId = fileId },
                cancellationToken)
            .ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { url = result.Value.Url });
    }

    /// <summary>
    /// Same shape as DownloadUrlAsync but asks for the view URL.
    /// </summary>
    public async Task<BridgeInvokeResponse> ViewUrlAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (!TryReadDriveResourceId(payload, "fileId", out var fileId))
        {
            return Fail(correlationId, "fileId is required.");
        }

        var result = await _bootstrap.OfficeDrive.GetDriveFileViewUrlAsync(
                new GetDriveFileUrlMessage { NamespaceId = namespaceId.ToString(), FileId = fileId },
                cancellationToken)
            .ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { url = result.Value.Url });
    }

    /// <summary>
    /// Same shape again, for the preview URL.
    /// </summary>
    public async Task<BridgeInvokeResponse> PreviewUrlAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (!TryReadDriveResourceId(payload, "fileId", out var fileId))
        {
            return Fail(correlationId, "fileId is required.");
        }

        var result = await _bootstrap.OfficeDrive.GetDriveFilePreviewUrlAsync(
                new GetDriveFileUrlMessage { NamespaceId = namespaceId.ToString(), FileId = fileId },
                cancellationToken)
            .ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { url = result.Value.Url });
    }

    /// <summary>
    /// Gets a URL for the chosen disposition. A URL that is not in encrypted-proxy form goes back
    /// unchanged. Otherwise the content is downloaded with the bearer, stored in the binary
    /// artifact store, and the artifact id is returned, with progress pushed while it downloads.
    /// </summary>
    public async Task<BridgeInvokeResponse> FetchContentAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (!TryReadDriveResourceId(payload, "fileId", out var fileId))
        {
            return Fail(correlationId, "fileId is required.");
        }

        var disposition = ReadDisposition(payload);
        // ReadDisposition returns null for a missing value too, so disposition is required and not
        // defaulted.
        if (disposition is null)
        {
            return Fail(correlationId, "disposition must be view, download, or preview.");
        }

        // "view" uses the default arm; "download" and "preview" pick their own backend call.
        var urlResult = disposition switch
        {
            "download" => await _bootstrap.OfficeDrive.GetDriveFileDownloadUrlAsync(
                    new GetDriveFileUrlMessage { NamespaceId = namespaceId.ToString(), FileId = fileId },
                    cancellationToken)
                .ConfigureAwait(false),
            "preview" => await _bootstrap.OfficeDrive.GetDriveFilePreviewUrlAsync(
                    new GetDriveFileUrlMessage { NamespaceId = namespaceId.ToString(), FileId = fileId },
                    cancellationToken)
                .ConfigureAwait(false),
            _ => await _bootstrap.OfficeDrive.GetDriveFileViewUrlAsync(
                    new GetDriveFileUrlMessage { NamespaceId = namespaceId.ToString(), FileId = fileId },
                    cancellationToken)
                .ConfigureAwait(false),
        };

        if (urlResult.IsError)
        {
            return Fail(correlationId, urlResult.Error);
        }

        var url = urlResult.Value.Url;
        var filesPublicBase = PelvaVo.Services.AppUrlResolver.DriveFilesPublicBaseUrl;
        var nativeHttpBase = OfficeConfigurationProvider.OfficeNativeHttpBaseUrl;
        if (!DriveEncryptedProxyContent.IsProxyUrl(url, filesPublicBase, nativeHttpBase))
        {
            return Ok(correlationId, new { url });
        }

        // Only the proxy path needs the store, so plain URLs above still work without one.
        if (_binaryArtifacts is null)
        {
            return Fail(correlationId, "Binary artifact store is not available for encrypted Drive content.");
        }

        var bearer = _bootstrap.Session.Bearer;
        if (bearer is null)
        {
            return Fail(correlationId, _bootstrap.Locales.Repo.NotLoggedIn);
        }

        var bearerJson = bearer.ToJson();
        string? preferredFileName = null;
        string? preferredMime = null;
        var metadataResult = await _bootstrap.OfficeDrive.GetDriveFileAsync(
                new GetDriveFileMessage { NamespaceId = namespaceId.ToString(), FileId = fileId },
                cancellationToken)
            .ConfigureAwait(false);
        // The metadata lookup only supplies a preferred name and mime type. If it fails, the fetch
        // goes ahead without them.
        if (metadataResult.IsSuccess && metadataResult.Value.File is { } metadataFile)
        {
            preferredFileName = metadataFile.Name;
            preferredMime = metadataFile.HasContentType ? metadataFile.ContentType : null;
        }

        // The publisher tags its pushes with this fetch id, and separately with the real file id.
        var fileIdForProgress = ResolveFetchId(payload);
        var progressPublisher = new DriveFetchContentProgressPublisher(
            _bootstrap.Hub,
            fileIdForProgress,
            fileId,
            preferredFileName);
        // One client per fetch, disposed when the method returns.
        using var httpClient = _httpClientFactory();
        var fetchResult = await DriveEncryptedProxyContent.FetchAndStoreAsync(
                httpClient,
                url,
                bearerJson,
                _binaryArtifacts,
                preferredFileName,
                preferredMime,
                cancellationToken,
                filesPublicBase,
                progressPublisher,
                nativeHttpBase)
            .ConfigureAwait(false);
        if (fetchResult.IsError)
        {
            // Both outcomes send a terminal push so progress listeners can stop waiting.
            progressPublisher.PublishTerminalFailed(fetchResult.Error);
            return Fail(correlationId, fetchResult.Error);
        }

        var artifact = fetchResult.Value;
        progressPublisher.PublishTerminalCompleted(artifact.ByteLength);
        return Ok(
            correlationId,
            new
            {
                artifactId = artifact.ArtifactId,
                mime = artifact.Mime,
                byteLength = artifact.ByteLength,
                fileName = artifact.FileName,
            });
    }

    /// <summary>
    /// Uses the trimmed fetchId from the payload when it is non-blank; otherwise it generates a new
    /// GUID in "D" format.
    /// </summary>
    private static string ResolveFetchId(JsonElement? payload)
    {
        if (payload is { ValueKind: JsonValueKind.Object } el)
        {
            var provided = ReadString(el, "fetchId")?.Trim();
            if (!string.IsNullOrWhiteSpace(provided))
            {
                return provided;
            }
        }

        return Guid.NewGuid().ToString("D");
    }

    /// <summary>
    /// Case-insensitive after trimming. Anything except view, download or preview, missing values
    /// included, returns null.
    /// </summary>
    private static string? ReadDisposition(JsonElement? payload)
    {
        if (payload is not { ValueKind: JsonValueKind.Object } el)
        {
            return null;
        }

        var raw = ReadString(el, "disposition")?.Trim().ToLowerInvariant();
        return raw is "view" or "download" or "preview" ? raw : null;
    }

    /// <summary>
    /// The file can be named by fileId or, as a fallback, by targetId. ReadAccessOverrides may
    /// yield no entries, in which case an empty override list is sent.
    /// </summary>
    public async Task<BridgeInvokeResponse> SetFileAccessOverridesAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (!TryReadDriveResourceId(payload, "fileId", out var fileId) &&
            !TryReadDriveResourceId(payload, "targetId", out fileId))
        {
            return Fail(correlationId, "fileId is required.");
        }

        var message = new SetDriveAccessOverridesMessage
        {
            NamespaceId = namespaceId.ToString(),
            TargetId = fileId,
        };
        // AddRange enumerates the lazy iterator here; entries without a userId are skipped and
        // access defaults to Read.
        message.AccessOverrides.AddRange(ReadAccessOverrides(payload));
        var result = await _bootstrap.OfficeDrive.SetDriveFileAccessOverridesAsync(message, cancellationToken).ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { file = MapFile(result.Value.File) });
    }

    /// <summary>
    /// Directory version of the same call, with directoryId falling back to targetId and the
    /// directory mapped in the reply.
    /// </summary>
    public async Task<BridgeInvokeResponse> SetDirectoryAccessOverridesAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (!TryReadDriveResourceId(payload, "directoryId", out var directoryId) &&
            !TryReadDriveResourceId(payload, "targetId", out directoryId))
        {
            return Fail(correlationId, "directoryId is required.");
        }

        var message = new SetDriveAccessOverridesMessage
        {
            NamespaceId = namespaceId.ToString(),
            TargetId = directoryId,
        };
        message.AccessOverrides.AddRange(ReadAccessOverrides(payload));
        var result = await _bootstrap.OfficeDrive.SetDriveDirectoryAccessOverridesAsync(message, cancellationToken).ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { directory = MapDirectory(result.Value.Directory) });
    }

    /// <summary>
    /// targetKind accepts file, directory or folder. allowAnonymous defaults to true, access to
    /// Read and linkKind to Reference, and expiresAt is set only when it parses. The reply's url
    /// field carries the share token, next to the org and namespace ids.
    /// </summary>
    public async Task<BridgeInvokeResponse> CreateShareAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object } el ||
            !TryReadDriveResourceId(payload, "targetId", out var targetId) ||
            !TryParseTargetKind(ReadString(el, "targetKind"), out var targetKind))
        {
            return Fail(correlationId, "targetId and targetKind are required.");
        }

        var message = new CreateDriveShareMessage
        {
            NamespaceId = namespaceId.ToString(),
            TargetId = targetId,
            TargetKind = targetKind,
            AllowAnonymous = ReadBool(el, "allowAnonymous", true),
            Access = ParseAccess(ReadString(el, "access")),
            LinkKind = ParseLinkKind(ReadString(el, "linkKind")),
        };
        if (TryReadDateTimeOffset(el, "expiresAt", out var expiresAt))
        {
            message.ExpiresAt = Timestamp.FromDateTimeOffset(expiresAt);
        }

        var result = await _bootstrap.OfficeDrive.CreateDriveShareAsync(message, cancellationToken).ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        var shareData = MapShare(result.Value.Share);
        return Ok(
            correlationId,
            new
            {
                share = shareData,
                url = result.Value.Share?.Token,
                publicShareUrl = string.IsNullOrWhiteSpace(result.Value.PublicShareUrl) ? null : result.Value.PublicShareUrl,
                orgId = _bootstrap.Session.Bearer!.OrgId.ToString("D"),
                namespaceId = namespaceId.ToString("D"),
            });
    }

    /// <summary>
    /// Needs the same target pair as creation plus a non-blank token, which is sent untrimmed.
    /// </summary>
    public async Task<BridgeInvokeResponse> RevokeShareAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object } el ||
            !TryReadDriveResourceId(payload, "targetId", out var targetId) ||
            !TryParseTargetKind(ReadString(el, "targetKind"), out var targetKind))
        {
            return Fail(correlationId, "targetId and targetKind are required.");
        }

        var token = ReadString(el, "token");
        if (string.IsNullOrWhiteSpace(token))
        {
            return Fail(correlationId, "token is required.");
        }

        var result = await _bootstrap.OfficeDrive.RevokeDriveShareAsync(
                new RevokeDriveShareMessage
                {
                    NamespaceId = namespaceId.ToString(),
                    TargetId = targetId,
                    TargetKind = targetKind,
                    Token = token,
                },
                cancellationToken)
            .ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { revoked = true });
    }

    /// <summary>
    /// Lists shares for one target. The reply adds the org and namespace ids in "D" format, as
    /// CreateShareAsync does.
    /// </summary>
    public async Task<BridgeInvokeResponse> ListSharesAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object } el ||
            !TryReadDriveResourceId(payload, "targetId", out var targetId) ||
            !TryParseTargetKind(ReadString(el, "targetKind"), out var targetKind))
        {
            return Fail(correlationId, "targetId and targetKind are required.");
        }

        var result = await _bootstrap.OfficeDrive.ListDriveSharesAsync(
                new ListDriveSharesMessage
                {
                    NamespaceId = namespaceId.ToString(),
                    TargetId = targetId,
                    TargetKind = targetKind,
                },
                cancellationToken)
            .ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        return Ok(
            correlationId,
            new
            {
                shares = result.Value.Shares.Select(MapShare).ToArray(),
                orgId = _bootstrap.Session.Bearer!.OrgId.ToString("D"),
                namespaceId = namespaceId.ToString("D"),
            });
    }

    /// <summary>
    /// customerId must parse as a non-empty GUID and the title must not be blank after trimming.
    /// targetDirectoryId must be a Drive id, and at least one named field must survive
    /// ReadFileRequestFields. receiveEmailOnSubmit defaults to true.
    /// </summary>
    public async Task<BridgeInvokeResponse> CreateFileRequestAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object } el)
        {
            return Fail(correlationId, "Request body is required.");
        }

        if (!Guid.TryParse(ReadString(el, "customerId"), out var customerId) || customerId == Guid.Empty)
        {
            return Fail(correlationId, "customerId is required.");
        }

        var title = ReadString(el, "title")?.Trim();
        if (string.IsNullOrWhiteSpace(title))
        {
            return Fail(correlationId, "title is required.");
        }

        if (!TryReadDriveResourceId(payload, "targetDirectoryId", out var targetDirectoryId))
        {
            return Fail(correlationId, "targetDirectoryId is required.");
        }

        var fields = ReadFileRequestFields(el);
        if (fields.Count == 0)
        {
            return Fail(correlationId, "At least one field is required.");
        }

        var message = new CreateDriveFileRequestMessage
        {
            NamespaceId = namespaceId.ToString("D"),
            CustomerId = customerId.ToString("D"),
            Title = title,
            TargetDirectoryId = targetDirectoryId,
        };
        message.Fields.AddRange(fields);

        var instructions = ReadString(el, "creatorInstructions")?.Trim();
        if (!string.IsNullOrWhiteSpace(instructions))
        {
            message.CreatorInstructions = instructions;
        }

        message.ReceiveEmailOnSubmit = ReadBool(el, "receiveEmailOnSubmit", true);

        var result = await _bootstrap.OfficeDrive.CreateDriveFileRequestAsync(message, cancellationToken).ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        return Ok(
            correlationId,
            new
            {
                fileRequest = MapFileRequest(result.Value.FileRequest),
                orgId = _bootstrap.Session.Bearer!.OrgId.ToString("D"),
                namespaceId = namespaceId.ToString("D"),
            });
    }

    /// <summary>
    /// formId is only trimmed and checked for blank; no Drive id format is applied.
    /// </summary>
    public async Task<BridgeInvokeResponse> GetFileRequestAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object } el)
        {
            return Fail(correlationId, "Request body is required.");
        }

        var formId = ReadString(el, "formId")?.Trim();
        if (string.IsNullOrWhiteSpace(formId))
        {
            return Fail(correlationId, "formId is required.");
        }

        var result = await _bootstrap.OfficeDrive.GetDriveFileRequestAsync(
                new GetDriveFileRequestMessage { NamespaceId = namespaceId.ToString("D"), FormId = formId },
                cancellationToken)
            .ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { fileRequest = MapFileRequest(result.Value.FileRequest) });
    }

    /// <summary>
    /// Takes no payload fields; the payload parameter is not read.
    /// </summary>
    public async Task<BridgeInvokeResponse> ListFileRequestsAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        var result = await _bootstrap.OfficeDrive.ListDriveFileRequestsAsync(
                new ListDriveFileRequestsMessage { NamespaceId = namespaceId.ToString("D") },
                cancellationToken)
            .ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        return Ok(
            correlationId,
            new
            {
                fileRequests = result.Value.FileRequests.Select(MapFileRequest).ToArray(),
                orgId = _bootstrap.Session.Bearer!.OrgId.ToString("D"),
                namespaceId = namespaceId.ToString("D"),
            });
    }

    /// <summary>
    /// Same formId rule as GetFileRequestAsync. The reply carries only a revoked flag.
    /// </summary>
    public async Task<BridgeInvokeResponse> RevokeFileRequestAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object } el)
        {
            return Fail(correlationId, "Request body is required.");
        }

        var formId = ReadString(el, "formId")?.Trim();
        if (string.IsNullOrWhiteSpace(formId))
        {
            return Fail(correlationId, "formId is required.");
        }

        var result = await _bootstrap.OfficeDrive.RevokeDriveFileRequestAsync(
                new RevokeDriveFileRequestMessage { NamespaceId = namespaceId.ToString("D"), FormId = formId },
                cancellationToken)
            .ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { revoked = true });
    }

    /// <summary>
    /// The email is optional. When it is blank, Email is left unset on the message.
    /// </summary>
    public async Task<BridgeInvokeResponse> SendFileRequestEmailAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object } el)
        {
            return Fail(correlationId, "Request body is required.");
        }

        var formId = ReadString(el, "formId")?.Trim();
        if (string.IsNullOrWhiteSpace(formId))
        {
            return Fail(correlationId, "formId is required.");
        }

        var message = new SendDriveFileRequestEmailMessage
        {
            NamespaceId = namespaceId.ToString("D"),
            FormId = formId,
        };
        var email = ReadString(el, "email")?.Trim();
        if (!string.IsNullOrWhiteSpace(email))
        {
            message.Email = email;
        }

        var result = await _bootstrap.OfficeDrive.SendDriveFileRequestEmailAsync(message, cancellationToken).ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { sent = true });
    }

    /// <summary>
    /// Sends files to recipients. Unlike file request fields, any bad file id or recipient rejects
    /// the whole request. Logs record only counts, never ids or addresses. A success without a
    /// transfer object is still turned into a failure.
    /// </summary>
    public async Task<BridgeInvokeResponse> CreateTransferAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object } el)
        {
            return Fail(correlationId, "Request body is required.");
        }

        if (!TryReadTransferFileIds(el, out var fileIds, out var fileParseError))
        {
            return Fail(correlationId, fileParseError);
        }

        if (!TryReadTransferRecipients(el, out var recipients, out var recipientParseError))
        {
            return Fail(correlationId, recipientParseError);
        }

        var message = new CreateDriveFileTransferMessage { NamespaceId = namespaceId.ToString("D") };
        message.FileIds.AddRange(fileIds);
        message.Recipients.AddRange(recipients);
        var transferMessage = ReadString(el, "message")?.Trim();
        if (!string.IsNullOrWhiteSpace(transferMessage))
        {
            message.Message = transferMessage;
        }

        var logger = _bootstrap.Logger;
        logger.LogDebugLazy(
            "Drive file transfer create",
            dataLazy: () => new Dictionary<string, Func<object?>>
            {
                ["namespaceId"] = () => namespaceId,
                ["fileCount"] = () => fileIds.Count,
                ["recipientCount"] = () => recipients.Count,
            },
            eventName: "clientsv2.office.drive.transfer.create");

        var result = await _bootstrap.OfficeDrive.CreateDriveFileTransferAsync(message, cancellationToken).ConfigureAwait(false);
        if (result.IsError)
        {
            logger.LogDebugLazy(
                "Drive file transfer create failed",
                dataLazy: () => new Dictionary<string, Func<object?>>
                {
                    ["namespaceId"] = () => namespaceId,
                    ["fileCount"] = () => fileIds.Count,
                    ["recipientCount"] = () => recipients.Count,
                },
                eventName: "clientsv2.office.drive.transfer.create.failed");
            return Fail(correlationId, result.Error);
        }

        if (result.Value.Transfer == null)
        {
            return Fail(correlationId, "Transfer response was empty.");
        }

        return Ok(correlationId, MapTransfer(result.Value.Transfer));
    }

    /// <summary>
    /// Checks for an object body first so a non-object payload gets the body error instead of the
    /// fileId error.
    /// </summary>
    public async Task<BridgeInvokeResponse> DiscardTemporaryFileAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
        {
            return fail!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object })
        {
            return Fail(correlationId, "Request body is required.");
        }

        if (!TryReadDriveResourceId(payload, "fileId", out var fileId))
        {
            return Fail(correlationId, "fileId is required.");
        }

        _bootstrap.Logger.LogDebugLazy(
            "Drive temporary file discard",
            dataLazy: () => new Dictionary<string, Func<object?>>
            {
                ["namespaceId"] = () => namespaceId,
                ["fileId"] = () => fileId,
            },
            eventName: "clientsv2.office.drive.transfer.discard");

        var result = await _bootstrap.OfficeDrive.DiscardDriveTemporaryFileAsync(
                new DiscardDriveTemporaryFileMessage { NamespaceId = namespaceId.ToString("D"), FileId = fileId },
                cancellationToken)
            .ConfigureAwait(false);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { discarded = true });
    }

    /// <summary>
    /// Works without a login or selected namespace. The org and namespace come from the payload as
    /// GUIDs, and the token is sent untrimmed. Parts of the share the backend leaves empty map to
    /// null through the Map helpers.
    /// </summary>
    public async Task<BridgeInvokeResponse> ResolveShareAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        _bootstrap.EnsureInitialized();

        if (payload is not { ValueKind: JsonValueKind.Object } el)
        {
            return Fail(correlationId, "Request body is required.");
        }

        var token = ReadString(el, "token");
        if (string.IsNullOrWhiteSpace(token))
        {
            return Fail(correlationId, "token is required.");
        }

        var orgRaw = ReadString(el, "orgId");
        var namespaceRaw = ReadString(el, "namespaceId");
        if (!Guid.TryParse(orgRaw, out var orgId) || !Guid.TryParse(namespaceRaw, out var namespaceId))
        {
            return Fail(correlationId, "orgId and namespaceId are required.");
        }

        var message = new ResolveDriveShareMessage
        {
            Token = token,
            OrgId = orgId.ToString("D"),
            NamespaceId = namespaceId.ToString("D"),
        };
        var result = await _bootstrap.OfficeDrive.ResolveDriveShareAsync(message, cancellationToken).ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        var resolved = result.Value;
        return Ok(
            correlationId,
            new
            {
                targetKind = resolved.TargetKind.ToString(),
                share = MapShare(resolved.Share),
                file = MapFile(resolved.File),
                directory = MapDirectory(resolved.Directory),
                childFiles = resolved.ChildFiles.Select(MapFile).ToArray(),
                childDirectories = resolved.ChildDirectories.Select(MapDirectory).ToArray(),
                downloadUrl = resolved.DownloadUrl,
                previewUrl = resolved.PreviewUrl,
            });
    }

    // ---------------------------------------------------------------------
    // Billing / encryption upgrade (user-facing commercial controls).
    // ---------------------------------------------------------------------

    public async Task<BridgeInvokeResponse> GetBillingAsync(
        string? correlationId,
        CancellationToken cancellationToken)
    {
        // Billing needs a login but no selected namespace. The summary is fetched first, and its
        // error stops the call before the encryption setting is requested.
        if (!TryResolveAuthenticated(correlationId, out var fail))
        {
            return fail!;
        }

        var summaryResult = await _bootstrap.OfficeDrive.GetDriveBillingSummaryAsync(cancellationToken);
        if (summaryResult.IsError)
        {
            return Fail(correlationId, summaryResult.Error);
        }

        var encryptionResult = await _bootstrap.OfficeDrive.GetDriveEncryptionSettingAsync(cancellationToken);
        if (encryptionResult.IsError)
        {
            return Fail(correlationId, encryptionResult.Error);
        }

        return Ok(
            correlationId,
            new
            {
                summary = MapBillingSummary(summaryResult.Value.Summary),
                encryptionSetting = MapEncryptionSetting(encryptionResult.Value.Setting),
            });
    }

    /// <summary>
    /// A non-blank idempotencyKey is required; orgPaymentMethodId is sent only when non-blank.
    /// Redirect URL and info message become null when the backend did not set them.
    /// </summary>
    public async Task<BridgeInvokeResponse> ActivateBillingAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveAuthenticated(correlationId, out var fail))
        {
            return fail!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object } el)
        {
            return Fail(correlationId, "Request body is required.");
        }

        var idempotencyKey = ReadString(el, "idempotencyKey")?.Trim();
        if (string.IsNullOrWhiteSpace(idempotencyKey))
        {
            return Fail(correlationId, "idempotencyKey is required.");
        }

        var message = new ActivateDriveBillingMessage { IdempotencyKey = idempotencyKey };
        var methodId = ReadString(el, "orgPaymentMethodId")?.Trim();
        if (!string.IsNullOrWhiteSpace(methodId))
        {
            message.OrgPaymentMethodId = methodId;
        }

        var result = await _bootstrap.OfficeDrive.ActivateDriveBillingAsync(message, cancellationToken);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(
                correlationId,
                new
                {
                    summary = MapBillingSummary(result.Value.Summary),
                    payment = new
                    {
                        actionType = result.Value.PaymentActionType.ToString(),
                        redirectUrl = result.Value.HasRedirectUrl ? result.Value.RedirectUrl : null,
                        infoMessage = result.Value.HasInfoMessage ? result.Value.InfoMessage : null,
                    },
                });
    }

    /// <summary>
    /// Schedules cancellation with the trimmed idempotency key and replies only with a cancelled
    /// flag.
    /// </summary>
    public async Task<BridgeInvokeResponse> CancelBillingAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveAuthenticated(correlationId, out var fail))
        {
            return fail!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object } el)
        {
            return Fail(correlationId, "Request body is required.");
        }

        var idempotencyKey = ReadString(el, "idempotencyKey")?.Trim();
        if (string.IsNullOrWhiteSpace(idempotencyKey))
        {
            return Fail(correlationId, "idempotencyKey is required.");
        }

        var result = await _bootstrap.OfficeDrive.ScheduleDriveBillingCancellationAsync(
                new ScheduleDriveBillingCancellationMessage { IdempotencyKey = idempotencyKey },
                cancellationToken);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { cancelled = true });
    }

    /// <summary>
    /// encryptNewObjects must be a JSON boolean; the string "true" is rejected. The disclosure
    /// version is sent only when non-blank.
    /// </summary>
    public async Task<BridgeInvokeResponse> SetEncryptionAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveAuthenticated(correlationId, out var fail))
        {
            return fail!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object } el ||
            !el.TryGetProperty("encryptNewObjects", out var encryptEl) ||
            encryptEl.ValueKind is not (JsonValueKind.True or JsonValueKind.False))
        {
            return Fail(correlationId, "encryptNewObjects is required.");
        }

        var message = new SetDriveEncryptionSettingMessage
        {
            EncryptNewObjects = encryptEl.GetBoolean(),
        };
        var disclosure = ReadString(el, "billingDisclosureVersion")?.Trim();
        if (!string.IsNullOrWhiteSpace(disclosure))
        {
            message.BillingDisclosureVersion = disclosure;
        }

        var result = await _bootstrap.OfficeDrive.SetDriveEncryptionSettingAsync(message, cancellationToken);
        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new { encryptionSetting = MapEncryptionSetting(result.Value.Setting) });
    }

    /// <summary>
    /// Login-only version of TryResolveNamespace: it initializes the bootstrap and requires a
    /// bearer.
    /// </summary>
    private bool TryResolveAuthenticated(string? correlationId, out BridgeInvokeResponse? fail)
    {
        fail = null;
        _bootstrap.EnsureInitialized();
        if (_bootstrap.Session.Bearer is null)
        {
            fail = Fail(correlationId, _bootstrap.Locales.Repo.NotLoggedIn);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Timestamps become ISO strings and unset optional fields become null. Null input gives null
    /// so a missing summary serializes as null.
    /// </summary>
    private static object? MapBillingSummary(DriveBillingSummaryMessage? summary)
    {
        if (summary is null)
        {
            return null;
        }

        return new
        {
            state = summary.State.ToString(),
            billingPeriodStart = summary.BillingPeriodStart is null ? null : ToIso(summary.BillingPeriodStart),
            billingPeriodEnd = summary.BillingPeriodEnd is null ? null : ToIso(summary.BillingPeriodEnd),
            cancellationEffectiveAt = summary.CancellationEffectiveAt is null ? null : ToIso(summary.CancellationEffectiveAt),
            externalRevision = summary.HasExternalRevision ? summary.ExternalRevision : null,
            committedStorageBytes = summary.CommittedStorageBytes,
            reservedStorageBytes = summary.ReservedStorageBytes,
            encryptionBytes = summary.EncryptionBytes,
            decryptionBytes = summary.DecryptionBytes,
            egressBytes = summary.EgressBytes,
            includedStorageBytes = summary.IncludedStorageBytes,
            includedEncryptionBytes = summary.IncludedEncryptionBytes,
            includedEgressBytes = summary.IncludedEgressBytes,
            licenseMonthlyUnitAmountMinor = summary.HasLicenseMonthlyUnitAmountMinor
                ? summary.LicenseMonthlyUnitAmountMinor
                : (long?)null,
            licenseCurrency = summary.HasLicenseCurrency ? summary.LicenseCurrency : null,
        };
    }

    /// <summary>
    /// Same mapping style: missing timestamps and unset optional fields map to null.
    /// </summary>
    private static object? MapEncryptionSetting(DriveEncryptionSettingMessage? setting)
    {
        if (setting is null)
        {
            return null;
        }

        return new
        {
            encryptNewObjects = setting.EncryptNewObjects,
            enabledAt = setting.EnabledAt is null ? null : ToIso(setting.EnabledAt),
            enabledByUserId = setting.HasEnabledByUserId ? setting.EnabledByUserId : null,
            billingDisclosureVersionAccepted = setting.HasBillingDisclosureVersionAccepted
                ? setting.BillingDisclosureVersionAccepted
                : null,
        };
    }

    /// <summary>
    /// Initializes the bootstrap, then needs both a bearer and a non-empty selected namespace id.
    /// namespaceId stays default whenever false is returned.
    /// </summary>
    private bool TryResolveNamespace(
        string? correlationId,
        out Guid namespaceId,
        out BridgeInvokeResponse? fail)
    {
        namespaceId = default;
        fail = null;
        _bootstrap.EnsureInitialized();
        if (_bootstrap.Session.Bearer is null)
        {
            fail = Fail(correlationId, _bootstrap.Locales.Repo.NotLoggedIn);
            return false;
        }

        var selectedNamespaceId = _bootstrap.Session.Data.SelectedNamespace?.Id;
        if (selectedNamespaceId is null || selectedNamespaceId == Guid.Empty)
        {
            fail = Fail(correlationId, "Selected namespace is required.");
            return false;
        }

        namespaceId = selectedNamespaceId.Value;
        return true;
    }

    /// <summary>
    /// CreatedAt goes to ToIso without a null check, unlike UpdatedAt, which maps to null when
    /// absent.
    /// </summary>
    private static object? MapDirectory(DriveDirectoryMessage? directory) =>
        directory is null
            ? null
            : new
            {
                id = directory.Id,
                accountId = directory.AccountId,
                parentDirectoryId = directory.HasParentDirectoryId ? directory.ParentDirectoryId : null,
                name = directory.Name,
                accessOverrides = directory.AccessOverrides.Select(MapOverride).ToArray(),
                createdAt = ToIso(directory.CreatedAt),
                updatedAt = directory.UpdatedAt is { } updatedAt ? ToIso(updatedAt) : null,
                shares = directory.Shares.Select(MapShare).ToArray(),
            };

    /// <summary>
    /// Unset flags take set defaults: isEncrypted, isPreviewEncrypted and isInTrash become false,
    /// indexed becomes true. Unset sizes become null rather than 0.
    /// </summary>
    internal static object? MapFile(DriveFileMessage? file) =>
        file is null
            ? null
            : new
            {
                id = file.Id,
                accountId = file.AccountId,
                directoryId = file.HasDirectoryId ? file.DirectoryId : null,
                name = file.Name,
                contentType = file.HasContentType ? file.ContentType : null,
                previewObjectKey = file.HasPreviewObjectKey ? file.PreviewObjectKey : null,
                previewContentType = file.HasPreviewContentType ? file.PreviewContentType : null,
                hasPreview = file.HasPreview,
                sizeBytes = file.HasSizeBytes ? file.SizeBytes : (long?)null,
                storedSizeBytes = file.HasStoredSizeBytes ? file.StoredSizeBytes : (long?)null,
                previewSizeBytes = file.HasPreviewSizeBytes ? file.PreviewSizeBytes : (long?)null,
                previewStoredSizeBytes = file.HasPreviewStoredSizeBytes ? file.PreviewStoredSizeBytes : (long?)null,
                isEncrypted = file.HasIsEncrypted && file.IsEncrypted,
                isPreviewEncrypted = file.HasIsPreviewEncrypted && file.IsPreviewEncrypted,
                indexed = !file.HasIndexed || file.Indexed,
                isInTrash = file.HasIsInTrash && file.IsInTrash,
                accessOverrides = file.AccessOverrides.Select(MapOverride).ToArray(),
                createdAt = ToIso(file.CreatedAt),
                updatedAt = file.UpdatedAt is { } updatedAt ? ToIso(updatedAt) : null,
                shares = file.Shares.Select(MapShare).ToArray(),
            };

    /// <summary>
    /// Any access value other than Write is shown as "Read". A blank public URL maps to null.
    /// </summary>
    private static object? MapShare(DriveShareMessage? share) =>
        share is null
            ? null
            : new
            {
                token = share.Token,
                createdByUserId = share.CreatedByUserId,
                createdAt = ToIso(share.CreatedAt),
                expiresAt = share.ExpiresAt is { } expiresAt ? ToIso(expiresAt) : null,
                allowAnonymous = share.AllowAnonymous,
                access = share.Access == DrivePermissionAccessMessage.Write ? "Write" : "Read",
                revokedAt = share.RevokedAt is { } revokedAt ? ToIso(revokedAt) : null,
                linkKind = FormatLinkKind(share),
                publicShareUrl = share.HasPublicShareUrl && !string.IsNullOrWhiteSpace(share.PublicShareUrl)
                    ? share.PublicShareUrl
                    : null,
            };

    /// <summary>
    /// Only a set Download kind gives "Download"; unset or any other value is "Reference".
    /// </summary>
    private static string FormatLinkKind(DriveShareMessage share) =>
        share.HasLinkKind && share.LinkKind == DriveShareLinkKindMessage.Download
            ? "Download"
            : "Reference";

    /// <summary>
    /// receiveEmailOnSubmit is true when the field is unset, matching the default
    /// CreateFileRequestAsync sends.
    /// </summary>
    private static object? MapFileRequest(DriveFileRequestMessage? form) =>
        form is null
            ? null
            : new
            {
                formId = form.FormId,
                accountId = form.AccountId,
                namespaceId = form.NamespaceId,
                customerId = form.CustomerId,
                title = form.Title,
                targetDirectoryId = form.TargetDirectoryId,
                createdByUserId = form.CreatedByUserId,
                createdAt = ToIso(form.CreatedAt),
                updatedAt = form.UpdatedAt is { } updatedAt ? ToIso(updatedAt) : null,
                status = MapFileRequestStatus(form.Status),
                fields = form.Fields.Select(f => new
                {
                    fieldId = f.FieldId,
                    name = f.Name,
                    required = f.Required,
                    allowMultiple = f.AllowMultiple,
                }).ToArray(),
                submittedAt = form.SubmittedAt is { } submittedAt ? ToIso(submittedAt) : null,
                submitterComment = form.HasSubmitterComment ? form.SubmitterComment : null,
                creatorInstructions = form.HasCreatorInstructions ? form.CreatorInstructions : null,
                receiveEmailOnSubmit = !form.HasReceiveEmailOnSubmit || form.ReceiveEmailOnSubmit,
            };

    /// <summary>
    /// Any status not listed, the default value included, maps to "Open".
    /// </summary>
    private static string MapFileRequestStatus(DriveFileRequestStatusMessage status) =>
        status switch
        {
            DriveFileRequestStatusMessage.Submitted => "Submitted",
            DriveFileRequestStatusMessage.Revoked => "Revoked",
            DriveFileRequestStatusMessage.Submitting => "Submitting",
            _ => "Open",
        };

    /// <summary>
    /// Requires a non-empty array in which every entry is a non-blank string; entries are trimmed.
    /// No Drive id format check is made here.
    /// </summary>
    private static bool TryReadTransferFileIds(
        JsonElement el,
        out List<string> fileIds,
        out string? error)
    {
        fileIds = [];
        error = null;

        if (!el.TryGetProperty("fileIds", out var filesEl) ||
            filesEl.ValueKind != JsonValueKind.Array ||
            filesEl.GetArrayLength() == 0)
        {
            error = "At least one fileId is required.";
            return false;
        }

        foreach (var fileEl in filesEl.EnumerateArray())
        {
            if (fileEl.ValueKind != JsonValueKind.String)
            {
                error = "fileIds must be non-empty strings.";
                return false;
            }

            var fileId = fileEl.GetString()?.Trim();
            if (string.IsNullOrWhiteSpace(fileId))
            {
                error = "fileIds must be non-empty strings.";
                return false;
            }

            fileIds.Add(fileId);
        }

        return true;
    }

    /// <summary>
    /// Every recipient must be an object with a non-blank email or customerId. Both are kept when
    /// both are given, and one bad entry fails the whole list.
    /// </summary>
    private static bool TryReadTransferRecipients(
        JsonElement el,
        out List<DriveFileTransferRecipientInput> recipients,
        out string? error)
    {
        recipients = [];
        error = null;

        if (!el.TryGetProperty("recipients", out var recipientsEl) ||
            recipientsEl.ValueKind != JsonValueKind.Array ||
            recipientsEl.GetArrayLength() == 0)
        {
            error = "At least one recipient is required.";
            return false;
        }

        foreach (var recipientEl in recipientsEl.EnumerateArray())
        {
            if (recipientEl.ValueKind != JsonValueKind.Object)
            {
                error = "Each recipient needs an email or customerId.";
                return false;
            }

            var email = ReadString(recipientEl, "email")?.Trim();
            var customerId = ReadString(recipientEl, "customerId")?.Trim();
            if (string.IsNullOrWhiteSpace(email) && string.IsNullOrWhiteSpace(customerId))
            {
                error = "Each recipient needs an email or customerId.";
                return false;
            }

            var input = new DriveFileTransferRecipientInput();
            if (!string.IsNullOrWhiteSpace(email))
            {
                input.Email = email;
            }

            if (!string.IsNullOrWhiteSpace(customerId))
            {
                input.CustomerId = customerId;
            }

            recipients.Add(input);
        }

        return true;
    }

    /// <summary>
    /// The transfer id, expiry, file count and per-recipient results go into a plain object for the
    /// reply.
    /// </summary>
    private static object? MapTransfer(DriveFileTransferMessage transfer) =>
        new
        {
            transferId = transfer.Id,
            expiresAt = transfer.ExpiresAt is { } expiresAt ? ToIso(expiresAt) : null,
            fileCount = transfer.FileCount,
            recipients = transfer.Recipients.Select(MapTransferRecipient).ToArray(),
        };

    /// <summary>
    /// Unset error code and customer id map to null; email and emailSent are always present.
    /// </summary>
    private static object MapTransferRecipient(DriveFileTransferRecipientResult recipient) =>
        new
        {
            email = recipient.Email,
            emailSent = recipient.EmailSent,
            errorCode = recipient.HasErrorCode ? recipient.ErrorCode : null,
            customerId = recipient.HasCustomerId ? recipient.CustomerId : null,
        };

    /// <summary>
    /// Non-object entries and entries without a name are skipped silently. required defaults to
    /// true and allowMultiple to false.
    /// </summary>
    private static List<DriveFileRequestFieldCreateMessage> ReadFileRequestFields(JsonElement el)
    {
        var fields = new List<DriveFileRequestFieldCreateMessage>();
        if (!el.TryGetProperty("fields", out var fieldsEl) || fieldsEl.ValueKind != JsonValueKind.Array)
        {
            return fields;
        }

        foreach (var fieldEl in fieldsEl.EnumerateArray())
        {
            if (fieldEl.ValueKind != JsonValueKind.Object)
            {
                continue;
            }

            var name = ReadString(fieldEl, "name")?.Trim();
            if (string.IsNullOrWhiteSpace(name))
            {
                continue;
            }

            fields.Add(
                new DriveFileRequestFieldCreateMessage
                {
                    Name = name,
                    Required = ReadBool(fieldEl, "required", true),
                    AllowMultiple = ReadBool(fieldEl, "allowMultiple", false),
                });
        }

        return fields;
    }

    /// <summary>
    /// Case-insensitive "download" selects Download; anything else, null included, selects
    /// Reference.
    /// </summary>
    private static DriveShareLinkKindMessage ParseLinkKind(string? raw) =>
        string.Equals(raw, "download", StringComparison.OrdinalIgnoreCase)
            ? DriveShareLinkKindMessage.Download
            : DriveShareLinkKindMessage.Reference;

    /// <summary>
    /// Same Write-or-Read mapping as MapShare uses for share access.
    /// </summary>
    private static object MapOverride(DriveAccessOverrideMessage overrideDto) =>
        new
        {
            userId = overrideDto.UserId,
            access = overrideDto.Access == DrivePermissionAccessMessage.Write ? "Write" : "Read",
        };

    /// <summary>
    /// Lazy iterator. A missing or non-array accessOverrides yields nothing, non-object items and
    /// items with a blank userId are skipped, and access defaults to Read.
    /// </summary>
    private static IEnumerable<DriveAccessOverrideMessage> ReadAccessOverrides(JsonElement? payload)
    {
        if (payload is not { ValueKind: JsonValueKind.Object } el ||
            !el.TryGetProperty("accessOverrides", out var overridesEl))
        {
            yield break;
        }

        if (overridesEl.ValueKind != JsonValueKind.Array)
        {
            yield break;
        }

        foreach (var item in overridesEl.EnumerateArray())
        {
            if (item.ValueKind != JsonValueKind.Object)
            {
                continue;
            }

            var userId = ReadString(item, "userId");
            if (string.IsNullOrWhiteSpace(userId))
            {
                continue;
            }

            yield return new DriveAccessOverrideMessage
            {
                UserId = userId,
                Access = ParseAccess(ReadString(item, "access")),
            };
        }
    }

    /// <summary>
    /// Case-insensitive "write" selects Write; every other value falls back to Read.
    /// </summary>
    private static DrivePermissionAccessMessage ParseAccess(string? raw) =>
        string.Equals(raw, "write", StringComparison.OrdinalIgnoreCase)
            ? DrivePermissionAccessMessage.Write
            : DrivePermissionAccessMessage.Read;

    /// <summary>
    /// Case-insensitive. "directory" and "folder" both give Directory; blank or unknown values
    /// return false with kind left as File.
    /// </summary>
    private static bool TryParseTargetKind(string? raw, out DriveShareTargetKindMessage kind)
    {
        kind = DriveShareTargetKindMessage.File;
        if (string.IsNullOrWhiteSpace(raw))
        {
            return false;
        }

        if (raw.Equals("directory", StringComparison.OrdinalIgnoreCase) ||
            raw.Equals("folder", StringComparison.OrdinalIgnoreCase))
        {
            kind = DriveShareTargetKindMessage.Directory;
            return true;
        }

        if (raw.Equals("file", StringComparison.OrdinalIgnoreCase))
        {
            kind = DriveShareTargetKindMessage.File;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Round-trip "O" format. The protobuf Timestamp converts to an offset of zero, so the text
    /// ends in "+00:00".
    /// </summary>
    private static string ToIso(Timestamp timestamp) =>
        timestamp.ToDateTimeOffset().ToString("O", CultureInfo.InvariantCulture);

    /// <summary>
    /// A Drive id is exactly 24 hex characters after trimming, in either letter case. The trimmed
    /// value is returned.
    /// </summary>
    private static bool TryReadDriveResourceId(JsonElement? payload, string property, out string value)
    {
        value = string.Empty;
        if (payload is not { ValueKind: JsonValueKind.Object } el ||
            !el.TryGetProperty(property, out var prop) ||
            prop.ValueKind != JsonValueKind.String)
        {
            return false;
        }

        var raw = prop.GetString()?.Trim();
        if (raw is null || raw.Length != 24 || !raw.All(Uri.IsHexDigit))
        {
            return false;
        }

        value = raw;
        return true;
    }

    /// <summary>
    /// Same check as TryReadDriveResourceId; callers use a false result to leave the field unset
    /// instead of failing.
    /// </summary>
    private static bool TryReadOptionalDriveResourceId(JsonElement? payload, string property, out string value)
        => TryReadDriveResourceId(payload, property, out value);

    /// <summary>
    /// Blank or non-string values return false. Otherwise the text is parsed with the invariant
    /// culture and RoundtripKind, so a trailing offset or Z is kept.
    /// </summary>
    private static bool TryReadDateTimeOffset(JsonElement el, string property, out DateTimeOffset value)
    {
        value = default;
        if (string.IsNullOrWhiteSpace(ReadString(el, property)))
        {
            return false;
        }

        return DateTimeOffset.TryParse(
            ReadString(el, property),
            CultureInfo.InvariantCulture,
            DateTimeStyles.RoundtripKind,
            out value);
    }

    /// <summary>
    /// Only JSON true and false count; a string such as "true", a number or null gives the default.
    /// </summary>
    private static bool ReadBool(JsonElement el, string property, bool defaultValue) =>
        el.TryGetProperty(property, out var value)
            ? value.ValueKind switch
            {
                JsonValueKind.True => true,
                JsonValueKind.False => false,
                _ => defaultValue,
            }
            : defaultValue;

    /// <summary>
    /// An absent or null property gives an empty list and success. A non-array, or any entry that
    /// is not a Drive id, fails with an error naming the property.
    /// </summary>
    private static bool TryReadMoveIdList(
        JsonElement el,
        string property,
        out List<string> ids,
        out string? error)
    {
        ids = [];
        error = null;
        if (!el.TryGetProperty(property, out var listEl) || listEl.ValueKind is JsonValueKind.Null)
        {
            return true;
        }

        if (listEl.ValueKind != JsonValueKind.Array)
        {
            error = $"{property} must be an array of Drive ids.";
            return false;
        }

        foreach (var idEl in listEl.EnumerateArray())
        {
            if (idEl.ValueKind != JsonValueKind.String ||
                !IsDriveResourceId(idEl.GetString(), out var id))
            {
                error = $"{property} must be Drive ids.";
                return false;
            }

            ids.Add(id);
        }

        return true;
    }

    /// <summary>
    /// Absent, null or blank string means no destination. Any other kind, such as a number or
    /// object, counts as given, so MoveItemsAsync rejects it as invalid.
    /// </summary>
    private static bool HasNonEmptyDestination(JsonElement el)
    {
        if (!el.TryGetProperty("destinationDirectoryId", out var value) ||
            value.ValueKind is JsonValueKind.Undefined or JsonValueKind.Null)
        {
            return false;
        }

        return value.ValueKind != JsonValueKind.String || !string.IsNullOrWhiteSpace(value.GetString());
    }

    /// <summary>
    /// Absent or null means Fail. Only the exact, case-sensitive strings "fail" and "autoRename"
    /// are accepted.
    /// </summary>
    private static bool TryReadMoveConflictPolicy(
        JsonElement el,
        out DriveMoveConflictPolicyMessage policy,
        out string? error)
    {
        policy = DriveMoveConflictPolicyMessage.Fail;
        error = null;
        if (!el.TryGetProperty("conflictPolicy", out var value) ||
            value.ValueKind is JsonValueKind.Undefined or JsonValueKind.Null)
        {
            return true;
        }

        if (value.ValueKind != JsonValueKind.String)
        {
            error = "conflictPolicy must be 'fail' or 'autoRename'.";
            return false;
        }

        switch (value.GetString())
        {
            case "fail":
                return true;
            case "autoRename":
                policy = DriveMoveConflictPolicyMessage.AutoRename;
                return true;
            default:
                error = "conflictPolicy must be 'fail' or 'autoRename'.";
                return false;
        }
    }

    /// <summary>
    /// Same 24-hex rule as TryReadDriveResourceId, for raw strings already taken from an array.
    /// </summary>
    private static bool IsDriveResourceId(string? raw, out string value)
    {
        value = raw?.Trim() ?? string.Empty;
        return value.Length == 24 && value.All(Uri.IsHexDigit);
    }

    /// <summary>
    /// Counts come straight from the backend; each item goes through MapMoveItem.
    /// </summary>
    private static object MapMoveItems(MoveDriveItemsResponse response) =>
        new
        {
            movedCount = response.MovedCount,
            failedCount = response.FailedCount,
            results = response.Results.Select(MapMoveItem).ToArray(),
        };

    /// <summary>
    /// Any status other than Unchanged or Failed, the default value included, is reported as
    /// "moved". Unset name, error and debug code become null.
    /// </summary>
    private static object MapMoveItem(DriveMoveItemResultMessage item)
    {
        var finalName = item.HasFinalName ? item.FinalName : null;
        var error = item.HasError ? item.Error : null;
        int? debugCode = item.HasDebugCode ? item.DebugCode : null;
        return new
        {
            itemId = item.ItemId,
            kind = item.Kind == DriveItemKindMessage.Directory ? "directory" : "file",
            status = item.Status switch
            {
                DriveMoveItemStatusMessage.Unchanged => "unchanged",
                DriveMoveItemStatusMessage.Failed => "failed",
                _ => "moved",
            },
            finalName,
            error,
            debugCode,
        };
    }

    /// <summary>
    /// A missing or non-array property gives an empty list. Non-string and blank entries are
    /// skipped, and kept entries are trimmed.
    /// </summary>
    private static IReadOnlyList<string> ReadStringArray(JsonElement el, string property)
    {
        if (!el.TryGetProperty(property, out var arr) || arr.ValueKind != JsonValueKind.Array)
        {
            return [];
        }

        var list = new List<string>();
        foreach (var item in arr.EnumerateArray())
        {
            if (item.ValueKind == JsonValueKind.String)
            {
                var s = item.GetString();
                if (!string.IsNullOrWhiteSpace(s))
                {
                    list.Add(s.Trim());
                }
            }
        }

        return list;
    }

    /// <summary>
    /// Returns the raw string, not trimmed; a missing property or any non-string kind gives null.
    /// </summary>
    private static string? ReadString(JsonElement el, string property) =>
        el.TryGetProperty(property, out var value) && value.ValueKind == JsonValueKind.String
            ? value.GetString()
            : null;

    /// <summary>
    /// Same data-URL handling as StripDataUrlBase64. Malformed base64 returns null instead of
    /// throwing.
    /// </summary>
    private static byte[]? ParseBase64Payload(JsonElement? payload)
    {
        if (payload is not { ValueKind: JsonValueKind.Object } el ||
            !el.TryGetProperty("base64", out var b64) ||
            b64.ValueKind != JsonValueKind.String)
        {
            return null;
        }

        var raw = b64.GetString();
        if (string.IsNullOrWhiteSpace(raw))
        {
            return null;
        }

        var value = raw.Trim();
        var comma = value.IndexOf(',', StringComparison.Ordinal);
        if (comma >= 0 && value[..comma].Contains("base64", StringComparison.OrdinalIgnoreCase))
        {
            value = value[(comma + 1)..];
        }

        try
        {
            return Convert.FromBase64String(value);
        }
        catch (FormatException)
        {
            return null;
        }
    }

    /// <summary>
    /// Creates the backend upload job and wraps it in a session that uses the job's id, shard key
    /// and chunk size. PublishProgress is passed as the session's progress sink. A failed job
    /// creation returns its error with the debug code so FailUploadCreate can spot the too-large
    /// case.
    /// </summary>
    private async Task<Result<DriveChunkedUploadSession, string>> OpenUploadSessionAsync(
        string uploadId,
        string fileName,
        string? contentType,
        IReadOnlyList<string> directoryPath,
        string? directoryId,
        string? tasksCardId,
        bool temporary,
        Guid namespaceId,
        Guid actingUserId,
        Guid orgId,
        long totalBytes,
        CancellationToken cancellationToken)
    {
        var create = new CreateDriveUploadJobMessage
        {
            NamespaceId = namespaceId.ToString(),
            FileName = fileName,
            TotalBytes = totalBytes,
            ChunkSizeBytes = UploadJobChunkSizeBytes,
        };

        // ClientRequestId is sent only when uploadId is a non-empty GUID.
        if (Guid.TryParse(uploadId, out var uploadGuid) && uploadGuid != Guid.Empty)
        {
            create.ClientRequestId = uploadGuid.ToString();
        }

        // Null for unknown or unset host kinds, in which case ClientKind is left off the message.
        var clientKind = UploadClientKind(_hostKind);
        if (clientKind is not null)
        {
            create.ClientKind = clientKind;
        }

        if (!string.IsNullOrWhiteSpace(contentType))
        {
            create.ContentType = contentType;
        }

        // Only one destination is sent, in this order: tasks card, then temporary, then directory
        // id, then directory path. Example: a tasksCardId with temporary true sends only
        // TasksCardId. With none of them set, no destination is sent.
        if (!string.IsNullOrWhiteSpace(tasksCardId))
        {
            create.TasksCardId = tasksCardId;
        }
        else if (temporary)
        {
            create.Temporary = true;
        }
        else if (!string.IsNullOrWhiteSpace(directoryId))
        {
            create.DirectoryId = directoryId;
        }
        else if (directoryPath.Count > 0)
        {
            create.DirectoryPath.AddRange(directoryPath);
        }

        var jobResult = await _jobs.CreateAsync(create, cancellationToken).ConfigureAwait(false);
        if (jobResult.IsError)
        {
            // The debug code is carried over so the caller can still tell a size rejection apart
            // from other errors.
            return new Result<DriveChunkedUploadSession, string>(jobResult.Error, jobResult.DebugCode);
        }

        var job = jobResult.Value;
        var session = new DriveChunkedUploadSession(
            uploadId,
            fileName,
            contentType,
            directoryPath,
            directoryId,
            tasksCardId,
            temporary,
            namespaceId,
            actingUserId,
            orgId,
            totalBytes,
            job.JobId,
            job.ShardKey,
            job.ChunkSizeBytes,
            _bootstrap,
            _httpClientFactory,
            _jobs,
            PublishProgress,
            _uploadDelay);

        _bootstrap.Logger.LogDebugLazy(
            () => "Drive upload job created",
            dataLazy: () => new Dictionary<string, object?>
            {
                ["uploadId"] = uploadId,
                ["namespaceId"] = namespaceId,
                ["jobId"] = job.JobId,
                ["chunkBytes"] = session.ServerChunkBytes,
                ["totalBytes"] = totalBytes,
                ["clientKind"] = clientKind,
            },
            eventName: "clientsv2.office.drive.upload.job.created");

        return new Result<DriveChunkedUploadSession, string>(session);
    }

    /// <summary>
    /// Completion ack. With no tasksCardId the file id fills the first trailing slot, with a
    /// tasksCardId it fills the second, and both stay null when the backend returned no file id.
    /// </summary>
    private static OfficeDriveUploadAcceptedAck AcceptedAck(
        string uploadId,
        string? tasksCardId,
        DriveUploadCompletion completed) =>
        new(
            uploadId,
            true,
            completed.JobId,
            tasksCardId is null && completed.FileId is not null ? new { id = completed.FileId } : null,
            tasksCardId is not null && completed.FileId is not null ? new { id = completed.FileId } : null);

    /// <summary>
    /// Every success serializes its payload with the shared bridge JSON options.
    /// </summary>
    private static BridgeInvokeResponse Ok(string? correlationId, object payload) =>
        new(
            correlationId,
            true,
            Payload: JsonSerializer.SerializeToElement(payload, ClientsV2BridgeJson.Options));

    /// <summary>
    /// Maps the host kind onto the backend's client kind (<c>web</c>, <c>desktop</c>,
    /// <c>mobile</c>). Returning <c>null</c> omits the field on the wire.
    /// </summary>
    private static string? UploadClientKind(ClientsV2HostKind? hostKind) => hostKind switch
    {
        ClientsV2HostKind.Wasm => "web",
        ClientsV2HostKind.Photino or ClientsV2HostKind.Avalonia => "desktop",
        ClientsV2HostKind.Maui => "mobile",
        _ => null,
    };

    /// <summary>
    /// Only the too-large debug code changes the reply: it adds the upload_too_large error code
    /// and, when a byte cap can be read from the error text, a maxBytes payload. Every other
    /// failure passes through unchanged.
    /// </summary>
    private BridgeInvokeResponse FailUploadCreate(
        string? correlationId,
        Result<DriveChunkedUploadSession, string> opened)
    {
        if (opened.DebugCode != UploadTooLargeDebugCode)
        {
            return Fail(correlationId, opened.Error);
        }

        var maxBytes = TryParseByteCap(opened.Error);
        var payload = maxBytes is { } cap
            ? JsonSerializer.SerializeToElement(new { maxBytes = cap }, ClientsV2BridgeJson.Options)
            : (JsonElement?)null;
        return Fail(correlationId, opened.Error, UploadTooLargeCode, payload);
    }

    /// <summary>
    /// Extracts the first positive byte count from a rejection message such as
    /// <c>"2_147_483_648 bytes"</c>; returns <c>null</c> when none can be read.
    /// </summary>
    private static long? TryParseByteCap(string? error)
    {
        // Scans for runs that start with a digit and may contain underscores. Example: "File 0
        // exceeds 500 bytes" gives "0" first, which is not positive, so scanning goes on and 500
        // is returned. A run too long to fit in a long fails to parse and is skipped.
        if (string.IsNullOrEmpty(error))
        {
            return null;
        }

        var i = 0;
        while (i < error.Length)
        {
            if (!char.IsDigit(error[i]))
            {
                i++;
                continue;
            }

            var start = i;
            while (i < error.Length && (char.IsDigit(error[i]) || error[i] == '_'))
            {
                i++;
            }

            var digits = error[start..i].Replace("_", "", StringComparison.Ordinal);
            if (long.TryParse(digits, NumberStyles.Integer, CultureInfo.InvariantCulture, out var value)
                && value > 0)
            {
                return value;
            }
        }

        return null;
    }

    /// <summary>
    /// A null, zero or negative debug code gives a plain failure; otherwise the code is put in the
    /// payload as debugCode.
    /// </summary>
    private BridgeInvokeResponse Fail(string? correlationId, string error, int? debugCode)
    {
        if (debugCode is null or <= 0)
        {
            return Fail(correlationId, error, errorCode: null);
        }

        var data = JsonSerializer.SerializeToElement(
            new { debugCode },
            ClientsV2BridgeJson.Options);
        return Fail(correlationId, error, null, data);
    }

    /// <summary>
    /// Every failure in this class ends here. Errors that mention Unauthorized or Unauthenticated
    /// are also logged with the server URL and whether a bearer exists.
    /// </summary>
    private BridgeInvokeResponse Fail(
        string? correlationId,
        string error,
        string? errorCode = null,
        JsonElement? payload = null)
    {
        if (IsOfficeUnauthorized(error))
        {
            _bootstrap.Logger.LogDebugLazy(
                () => "Office Drive Unauthorized",
                dataLazy: () => new Dictionary<string, object?>
                {
                    ["officeServerUrl"] = OfficeConfigurationProvider.OfficeServerUrl,
                    ["bearerPresent"] = _bootstrap.Session.Bearer is not null,
                },
                eventName: "clientsv2.office.unauthorized");
        }

        return new BridgeInvokeResponse(correlationId, false, payload, error, errorCode);
    }

    /// <summary>
    /// Case-insensitive substring match on the error text; blank text never matches.
    /// </summary>
    private static bool IsOfficeUnauthorized(string? error) =>
        !string.IsNullOrWhiteSpace(error) &&
        (error.Contains("Unauthorized", StringComparison.OrdinalIgnoreCase) ||
         error.Contains("Unauthenticated", StringComparison.OrdinalIgnoreCase));
}
