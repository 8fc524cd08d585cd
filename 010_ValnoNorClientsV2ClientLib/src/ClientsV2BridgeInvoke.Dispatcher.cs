/*
 * Routes bridge invoke requests from the stdio IPC host and the browser JS surface into in-process
 * feature services, logs each call, and turns any exception thrown while routing into a failed
 * response. The constructor stores the host-supplied hooks. It wires nearly every feature service
 * as a Lazy over one shared bootstrap, so the bootstrap and each service are built on first use
 * rather than at construction. The bootstrap factory replays any office server URL the embedder
 * applied before it existed, then initializes it. HandleAsync logs the start, awaits RouteAsync,
 * and logs the duration at a level chosen by the command's kind and speed. Handle is a blocking
 * wrapper over HandleAsync.
 */
using ValnoNor.ClientsV2.ClientLib.Auth;
using ValnoNor.ClientsV2.ClientLib.App;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Bills;
using ValnoNor.ClientsV2.ClientLib.Credits;
using ValnoNor.ClientsV2.ClientLib.Customers;
using ValnoNor.ClientsV2.ClientLib.Dev;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Einvoicing;
using ValnoNor.ClientsV2.ClientLib.Estimates;
using ValnoNor.ClientsV2.ClientLib.BusinessCosts;
using ValnoNor.ClientsV2.ClientLib.DataExport;
using ValnoNor.ClientsV2.ClientLib.Home;
using ValnoNor.ClientsV2.ClientLib.Init;
using ValnoNor.ClientsV2.ClientLib.Launch;
using ValnoNor.ClientsV2.ClientLib.Locales;
using ValnoNor.ClientsV2.ClientLib.MeteredSessions;
using ValnoNor.ClientsV2.ClientLib.Native;
using ValnoNor.ClientsV2.ClientLib.Office;
using ValnoNor.ClientsV2.ClientLib.OrgAdmin;
using ValnoNor.ClientsV2.ClientLib.Organization;
using ValnoNor.ClientsV2.ClientLib.Products;
using ValnoNor.ClientsV2.ClientLib.Settings;
using ValnoNor.ClientsV2.ClientLib.Files;
using ValnoNor.ClientsV2.ClientLib.Media;
using ValnoNor.ClientsV2.ClientLib.Media.NativePublish;
using ValnoNor.ClientsV2.ClientLib.Support;
using ValnoNor.ClientsV2.ClientLib.DataExplorer;
using ValnoNor.ClientsV2.ClientLib.Tools.CvGenerator;
using ValnoNor.ClientsV2.ClientLib.Update;
using ValnoNor.ClientsV2.Updater;
using ValnoNor.ClientsV2.UiBridge;
using ValnoNor.ClientsV2.ClientLib.Office.Xsdoc;
using ValnoNor.ClientsV2.ClientLib.Accounts;
using PelvaVo.Services;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using PelvaVo.Types;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace ValnoNor.ClientsV2.ClientLib
{
    /// <summary>
    /// In-process dispatcher for the native <c>ClientsV2</c> IPC host (stdio) and the browser JSInvokable surface — no HTTP bridge.
    /// </summary>
    public sealed partial class ClientsV2BridgeInvoke
    {
        /// <summary>Opaque renderer path handles for settings and the native bridge (see <see cref="ClientsV2PathHandle"/>).</summary>
        private readonly ClientsV2NativePathHandleRegistry _pathHandleRegistry = new ClientsV2NativePathHandleRegistry();

        /// <summary>Single concurrent <c>media.publish.*</c> session per process (coordinator contract).</summary>
        private readonly NativePublishSessionGate _publishGate = new NativePublishSessionGate();

        /// <summary>
        /// Only hostLogger is positional; every other dependency is optional and is either stored
        /// as null or replaced by a default. Apart from the path and file handle registries, the
        /// publish gate and the artifact service, all services are deferred into Lazy factories.
        /// With the default Lazy constructor, an exception thrown by a factory is cached, so a
        /// service whose construction fails throws again on every later access.
        /// </summary>
        public ClientsV2BridgeInvoke(
            ICtLogger? hostLogger,
            ICtLocalStorageService? localStorage = null,
            IUrlLauncher? urlLauncher = null,
            INativeFilePicker? filePicker = null,
            Func<string, bool>? openPath = null,
            Func<string, bool>? openClientMeter = null,
            bool enableAppUpdater = false,
            Func<string, IClientsV2BillDocumentGenerator>? documentGeneratorFactory = null,
            Func<string, ICvDocumentGenerator>? cvDocumentGeneratorFactory = null,
            BridgeBinaryArtifactStore? binaryArtifacts = null,
            HostCapabilitiesDto? hostCapabilities = null,
            IClientsV2OAuthReturnUrlProvider? oauthReturnUrlProvider = null,
            IClientsV2ExportFileSinkFactory? exportFileSinkFactory = null,
            IClientsV2ImportFileSourceFactory? importFileSourceFactory = null,
            INativeBarcodeScanner? barcodeScanner = null,
            INativeQrScanner? qrScanner = null,
            INativePlayBilling? playBilling = null,
            INativeSumUpLauncher? sumUpLauncher = null,
            IPdfPreviewHost? pdfPreviewHost = null,
            INativeImagePickHost? imagePickHost = null,
            INativeFileImportPicker? fileImportPicker = null,
            ClientsV2NativeFileHandleRegistry? fileHandleRegistry = null,
            INativeFileShareHost? fileShareHost = null,
            INativeNotificationPermissionHost? notificationPermissionHost = null,
            IDesktopMediaCapture? mediaCapture = null,
            INativeVideoSource? nativeVideo = null,
            PublishTokenStore? publishTokens = null,
            ClientsV2MelvotecMode? melvotecMode = null,
            IUrlLauncher? oauthUrlLauncher = null,
            ClientsV2PendingIdentityReturn? pendingIdentityReturn = null)
        {
            _hostLogger = hostLogger;
            // Without an explicit pending identity return, the shared Default instance is used, so
            // separate dispatchers built this way share it.
            _pendingIdentityReturn = pendingIdentityReturn ?? ClientsV2PendingIdentityReturn.Default;
            // MelvotecMode is a get-only property, so this assignment is the only place it is set;
            // it falls back to ClientsV2MelvotecMode.Current.
            MelvotecMode = melvotecMode ?? ClientsV2MelvotecMode.Current;
            // MelvotecMode must be set before this line, because the default return-URL provider
            // is built from its effective mode.
            oauthReturnUrlProvider ??= new ClientsV2DefaultOAuthReturnUrlProvider(MelvotecMode.Effective);
            _urlLauncher = urlLauncher;
            _binaryArtifacts = binaryArtifacts;
            _exportFileSinkFactory = exportFileSinkFactory;
            _importFileSourceFactory = importFileSourceFactory;
            // This single registry instance is handed to the files, customers, org admin, CV
            // generator, native bridge, office drive, office tasks and batch scan services, so
            // they all work against the same handle table.
            _fileHandleRegistry = fileHandleRegistry ?? new ClientsV2NativeFileHandleRegistry();
            // The artifact service falls back to BridgeBinaryArtifacts.Instance, but
            // _binaryArtifacts keeps the raw argument. When no store is passed, the bills,
            // templates, estimates, office drive and office tasks services therefore receive null,
            // not that fallback.
            _artifactService = new ClientsV2BridgeArtifactService(binaryArtifacts ?? BridgeBinaryArtifacts.Instance);
            _hostCapabilities = hostCapabilities;
            _mediaCapture = mediaCapture;
            _nativeVideo = nativeVideo;
            // The publish token store exists only when a native video source is supplied. With
            // nativeVideo null this field is null even if publishTokens was passed, and with a
            // video source but no store a new PublishTokenStore(null) is created.
            _publishTokens = nativeVideo != null ? publishTokens ?? new PublishTokenStore(null) : null;
            _documentGeneratorFactory = documentGeneratorFactory;
            _cvDocumentGeneratorFactory = cvDocumentGeneratorFactory;
            // The factory reads _hostOfficeServerUrl at first access, not at construction. A URL
            // set by ApplyOfficeHostConfiguration any time before the first bootstrap use is
            // therefore picked up.
            _bootstrap = new Lazy<ClientsV2ClientBootstrap>(() =>
            {
                var b = new ClientsV2ClientBootstrap(Logger, localStorage);
                // An office URL the host applied before the bootstrap existed is kept through init.
                if (_hostOfficeServerUrl is not null)
                    b.ApplyOfficeHostConfiguration(_hostOfficeServerUrl);
                // Initializing inside the factory means every service that reads _bootstrap.Value
                // receives an initialized bootstrap.
                b.EnsureInitialized();
                return b;
            });
            // Dependency chain: the init flow needs the bootstrap, and the auth flow and init
            // mutations both need the init flow. Touching _authFlow first creates the bootstrap,
            // then the init flow, then the auth flow.
            _initFlow = new Lazy<ClientsV2InitFlowService>(() =>
                new ClientsV2InitFlowService(_bootstrap.Value, Logger, MelvotecMode));
            _authFlow = new Lazy<ClientsV2AuthFlowService>(() =>
                new ClientsV2AuthFlowService(_bootstrap.Value, Logger, _initFlow.Value));
            // The OAuth launcher is picked in order: the dedicated oauthUrlLauncher, then the
            // general urlLauncher, then a new ClientsV2HostUrlLauncher. The captured
            // oauthReturnUrlProvider is already defaulted, because the ??= above runs before this
            // lambda can execute.
            _melvotec = new Lazy<ClientsV2MelvotecAuthService>(() =>
                new ClientsV2MelvotecAuthService(
                    _bootstrap.Value,
                    Logger,
                    oauthUrlLauncher ?? _urlLauncher ?? new ClientsV2HostUrlLauncher(),
                    oauthReturnUrlProvider,
                    MelvotecMode));
            _initMutations = new Lazy<ClientsV2InitMutationsService>(() =>
                new ClientsV2InitMutationsService(_bootstrap.Value, _initFlow.Value, Logger));
            _locale = new Lazy<ClientsV2LocaleService>(() => new ClientsV2LocaleService(_bootstrap.Value));
            _appContext = new Lazy<ClientsV2AppContextService>(() => new ClientsV2AppContextService(_bootstrap.Value, Logger));
            _authorizations = new Lazy<ClientsV2AuthorizationsService>(() =>
                new ClientsV2AuthorizationsService(_bootstrap.Value, Logger));
            // Bills receives null for one of its dependencies, plus the optional PDF preview host,
            // which stays null when the host offers none.
            _bills = new Lazy<ClientsV2BillsService>(
                () => new ClientsV2BillsService(_bootstrap.Value, Logger, _documentGeneratorFactory, _binaryArtifacts, null, pdfPreviewHost));
            _incomingCreditNotes = new Lazy<ClientsV2IncomingCreditNotesService>(() =>
                new ClientsV2IncomingCreditNotesService(_bootstrap.Value));
            _dev = new Lazy<ClientsV2DevService>(() => new ClientsV2DevService(_bootstrap.Value));
            _francePdpDebug = new Lazy<ClientsV2FrancePdpDebugService>(() => new ClientsV2FrancePdpDebugService(_bootstrap.Value));
            _billEditor = new Lazy<ClientsV2BillEditorService>(() =>
                new ClientsV2BillEditorService(_bootstrap.Value));
            _billCheckout = new Lazy<ClientsV2BillCheckoutService>(() =>
                new ClientsV2BillCheckoutService(_bootstrap.Value));
            _billTemplates = new Lazy<ClientsV2BillTemplatesService>(() =>
                new ClientsV2BillTemplatesService(_bootstrap.Value, _binaryArtifacts, pdfPreviewHost));
            _estimates = new Lazy<ClientsV2EstimatesService>(() =>
                new ClientsV2EstimatesService(_bootstrap.Value, _binaryArtifacts, pdfPreviewHost));
            _files = new Lazy<ClientsV2FilesService>(() =>
                new ClientsV2FilesService(_bootstrap.Value, _fileHandleRegistry, null));
            _home = new Lazy<ClientsV2HomeService>(() => new ClientsV2HomeService(_bootstrap.Value));
            _products = new Lazy<ClientsV2ProductsService>(() => new ClientsV2ProductsService(_bootstrap.Value));
            _customers = new Lazy<ClientsV2CustomersService>(() => new ClientsV2CustomersService(_bootstrap.Value, _fileHandleRegistry));
            _dataExplorer = new Lazy<ClientsV2DataExplorerService>(() =>
                new ClientsV2DataExplorerService(_bootstrap.Value));
            // The data export service publishes through the process-wide
            // ClientsV2UiEventHub.Default, the same hub used by settings, batch scan, batch scan
            // polling and updater progress.
            _dataExport = new Lazy<ClientsV2DataExportService>(() =>
                new ClientsV2DataExportService(_bootstrap.Value, ClientsV2UiEventHub.Default, _exportFileSinkFactory, fileShareHost, (ClientsV2DownloadJobRegistry?)null));
            _businessCosts = new Lazy<ClientsV2BusinessCostsService>(() =>
                new ClientsV2BusinessCostsService(_bootstrap.Value));
            // Settings and the native bridge receive the same _pathHandleRegistry instance. When
            // no URL launcher was injected, each of these services creates its own
            // ClientsV2HostUrlLauncher rather than sharing one.
            _settings = new Lazy<ClientsV2SettingsService>(() =>
                new ClientsV2SettingsService(
                    _bootstrap.Value,
                    _urlLauncher ?? new ClientsV2HostUrlLauncher(),
                    ClientsV2UiEventHub.Default,
                    _hostCapabilities,
                    _pathHandleRegistry));
            _einvoicingCompliance = new Lazy<ClientsV2EInvoicingComplianceService>(() =>
                new ClientsV2EInvoicingComplianceService(_bootstrap.Value, _urlLauncher ?? new ClientsV2HostUrlLauncher()));
            _einvoicingMandatePdf = new Lazy<ClientsV2EInvoicingMandatePdfService>(() =>
                new ClientsV2EInvoicingMandatePdfService(_bootstrap.Value, null));
            _franceOrgCompliance = new Lazy<ClientsV2FranceOrgComplianceService>(() =>
                new ClientsV2FranceOrgComplianceService(_bootstrap.Value));
            _orgAdmin = new Lazy<ClientsV2OrgAdminService>(() =>
                new ClientsV2OrgAdminService(_bootstrap.Value, _fileHandleRegistry));
            _orgApiKeys = new Lazy<ClientsV2OrgApiKeysService>(() =>
                new ClientsV2OrgApiKeysService(_bootstrap.Value));
            // Support is given both the bootstrap and its Portal, so creating it forces bootstrap
            // creation and initialization.
            _support = new Lazy<ClientsV2SupportService>(() =>
                new ClientsV2SupportService(_bootstrap.Value, _bootstrap.Value.Portal));
            _credits = new Lazy<ClientsV2CreditsService>(() =>
                new ClientsV2CreditsService(_bootstrap.Value));
            _creditsIap = new Lazy<ClientsV2CreditsIapService>(() =>
                new ClientsV2CreditsIapService(_bootstrap.Value, _hostCapabilities));
            _cvGenerator = new Lazy<ClientsV2CvGeneratorService>(() =>
                new ClientsV2CvGeneratorService(_bootstrap.Value, _cvDocumentGeneratorFactory, _fileHandleRegistry));
            _meteredSessions = new Lazy<ClientsV2MeteredSessionsService>(() =>
                new ClientsV2MeteredSessionsService(_bootstrap.Value));
            _accounts = new Lazy<ClientsV2AccountsBridgeService>(() =>
                new ClientsV2AccountsBridgeService(_bootstrap.Value));
            // The native bridge gets a factory, () => _bootstrap.Value, instead of the bootstrap
            // itself, so constructing this service does not create the bootstrap. The file picker
            // defaults to UnsupportedNativeFilePicker here, while the office Xsdoc service below
            // receives the raw, possibly null filePicker.
            _native = new Lazy<ClientsV2NativeBridgeService>(() =>
                new ClientsV2NativeBridgeService(
                    filePicker ?? new UnsupportedNativeFilePicker(),
                    Logger,
                    openPath,
                    openClientMeter,
                    barcodeScanner,
                    qrScanner,
                    playBilling,
                    sumUpLauncher,
                    () => _bootstrap.Value,
                    null,
                    null,
                    imagePickHost,
                    fileImportPicker,
                    _fileHandleRegistry,
                    notificationPermissionHost,
                    _pathHandleRegistry));
            // HostKind is null when no host capabilities were supplied.
            _officeDrive = new Lazy<ClientsV2OfficeDriveService>(() =>
                new ClientsV2OfficeDriveService(_bootstrap.Value, _binaryArtifacts, (Func<HttpClient>?)null, _fileHandleRegistry, _hostCapabilities?.HostKind));
            _officeDriveXsdoc = new Lazy<ClientsV2OfficeDriveXsdocService>(() =>
                new ClientsV2OfficeDriveXsdocService(_bootstrap.Value, pdfPreviewHost, filePicker, _exportFileSinkFactory, fileShareHost));
            _officeTasks = new Lazy<ClientsV2OfficeTasksService>(() =>
                new ClientsV2OfficeTasksService(
                    _bootstrap.Value,
                    _fileHandleRegistry,
                    _binaryArtifacts,
                    (Func<HttpClient>?)null));
            _officeVelleRex = new Lazy<ClientsV2OfficeVelleRexService>(() =>
                new ClientsV2OfficeVelleRexService(_bootstrap.Value, _importFileSourceFactory));
            _officeBookings = new Lazy<ClientsV2OfficeBookingsService>(() =>
                new ClientsV2OfficeBookingsService(_bootstrap.Value, _urlLauncher));
            _batchScan = new Lazy<ClientsV2BusinessCostsBatchScanService>(() =>
                new ClientsV2BusinessCostsBatchScanService(_bootstrap.Value, ClientsV2UiEventHub.Default, _importFileSourceFactory, _fileHandleRegistry));
            _batchScanPoll = new Lazy<ClientsV2BusinessCostsBatchScanPollService>(() =>
                new ClientsV2BusinessCostsBatchScanPollService(_bootstrap.Value, ClientsV2UiEventHub.Default));
            // The updater exists only when enableAppUpdater is true, otherwise _updater is null
            // and _updater.Value would throw. The progress callback publishes
            // "app.update.progress". For example, 50, 5000, 10000 becomes percent 50,
            // bytesDownloaded 5000 and totalBytes 10000 (names before any naming policy in
            // ClientsV2BridgeJson.Options).
            _updater = enableAppUpdater
                ? new Lazy<ClientsV2AppUpdaterService>(() =>
                    new ClientsV2AppUpdaterService(
                        Logger,
                        (double percent, long downloaded, long total) =>
                            ClientsV2UiEventHub.Default.Publish(new BridgePushMessage(
                                "app.update.progress",
                                JsonSerializer.SerializeToElement(
                                    new { percent, bytesDownloaded = downloaded, totalBytes = total },
                                    ClientsV2BridgeJson.Options))),
                        (HttpClient?)null,
                        MelvotecMode.Effective))
                : null;
        }

        /// <summary>
        /// Fixed at construction; both the return-URL provider default and the updater use its
        /// Effective value.
        /// </summary>
        public ClientsV2MelvotecMode MelvotecMode { get; }

        /// <summary>Melvotec OAuth coordinator.</summary>
        internal ClientsV2MelvotecAuthService MelvotecAuth => _melvotec.Value;

        /// <summary>
        /// Never null: falls back to the no-op logger. Lazy factories read it when they run, not at
        /// construction.
        /// </summary>
        private ICtLogger Logger => _hostLogger ?? ClientsV2NoOpCtLogger.Instance;

        /// <summary>
        /// Accessing Value creates and initializes the bootstrap on first use. EnsureInitialized is
        /// then called again on every call to this method, in addition to the call inside the
        /// factory.
        /// </summary>
        public ClientsV2ClientBootstrap GetBootstrap()
        {
            _bootstrap.Value.EnsureInitialized();
            return _bootstrap.Value;
        }

        /// <summary>
        /// Optional embedder hook that applies the office host configuration — on the bootstrap when it already
        /// exists, otherwise directly on the office configuration provider.
        /// </summary>
        public void ApplyOfficeHostConfiguration(string? officeServerUrl = null, string? filesPublicBase = null)
        {
            // IsValueCreated does not create the bootstrap. Once the bootstrap exists,
            // configuration goes straight to it and nothing is stored for replay.
            if (_bootstrap.IsValueCreated)
            {
                _bootstrap.Value.ApplyOfficeHostConfiguration(officeServerUrl, filesPublicBase);
                return;
            }

            // Before the bootstrap exists, the environment mode is read from the global
            // configuration provider to decide between gRPC-web and other transport, taking into
            // account whether the code runs in a browser.
            PelvaVo.StaticLib.AppEnvMode env = LorviZo.Config.ConfigurationProvider.AppEnvMode;
            var useGrpc = BrivaLor.Config.OfficeConfigurationProvider.ResolveUseGrpcWeb(env, OperatingSystem.IsBrowser());
            // The resolved URL, not the raw argument, is stored so the bootstrap factory can
            // replay it. It is also applied immediately to the office configuration provider.
            var resolvedOffice = ClientsV2HostApiConfig.ResolveOfficeServerUrl(officeServerUrl, null);
            _hostOfficeServerUrl = resolvedOffice;
            BrivaLor.Config.OfficeConfigurationProvider.ApplyConfiguration(
                env,
                useGrpc,
                resolvedOffice,
                null);
        }

        /// <summary>
        /// Blocks the calling thread until HandleAsync completes and passes no cancellation token.
        /// Failures still come back as a response, because HandleAsync converts exceptions thrown
        /// inside its try block.
        /// </summary>
        public BridgeInvokeResponse Handle(BridgeInvokeRequest request, string viaTag, ICtLogger? logger = null)
        {
            return HandleAsync(request, viaTag, logger).GetAwaiter().GetResult();
        }

        public async Task<BridgeInvokeResponse> HandleAsync(
            BridgeInvokeRequest request,
            string viaTag,
            ICtLogger? logger = null,
            CancellationToken cancellationToken = default)
        {
            // This check sits outside the try, so a token that is already cancelled throws
            // OperationCanceledException to the caller instead of producing a failed response.
            cancellationToken.ThrowIfCancellationRequested();
            var log = logger ?? Logger;
            // Raw Stopwatch ticks; ElapsedMilliseconds converts them using Stopwatch.Frequency.
            var started = Stopwatch.GetTimestamp();
            try
            {
                // A null command is never quiet. Quiet commands log their start at Debug through
                // LogDebugLazy with message and fields passed as factories; others always log
                // their start at Info.
                var quiet = request.Command != null && QuietCommands.Contains(request.Command);
                if (quiet)
                    log.LogDebugLazy(() => "bridge invoke start",
                        null,
                        new Func<Dictionary<string, object?>>(() => new Dictionary<string, object?>
                        {
                            ["command"] = request.Command,
                            ["correlationId"] = request.CorrelationId,
                            ["via"] = viaTag,
                        }), "clientsv2.bridge.invoke.start");
                else
                    log.LogInfo("bridge invoke start", null, new Dictionary<string, object?>
                    {
                        ["command"] = request.Command,
                        ["correlationId"] = request.CorrelationId,
                        ["via"] = viaTag,
                    }, "clientsv2.bridge.invoke.start");
                // Whatever RouteAsync returns is passed back unchanged; only the logging below
                // depends on its timing.
                var down = await RouteAsync(request, viaTag, cancellationToken).ConfigureAwait(false);
                // Non-quiet media.* commands always log success at Info. Otherwise success is
                // logged at Debug only when debug is enabled, and for quiet commands only when
                // slower than 500 ms. For example, a quiet command taking 620 ms is logged and one
                // taking 80 ms is not.
                var invokeMs = ElapsedMilliseconds(started);
                // Media commands are low-rate host surfaces; always log their duration at Info so a broken stdio
                // channel (no bridge.invoke.ok) can be told apart from a fast failure, without raising the quiet lane above Debug.
                if (!quiet && request.Command.StartsWith("media.", StringComparison.Ordinal))
                    log.LogInfo("bridge invoke ok", null, new Dictionary<string, object?>
                    {
                        ["command"] = request.Command,
                        ["correlationId"] = request.CorrelationId,
                        ["via"] = viaTag,
                        ["durationMs"] = invokeMs,
                    }, "clientsv2.bridge.invoke.ok");
                else if (log.EnableDebug && (!quiet || invokeMs > 500))
                    log.LogDebug("bridge invoke ok", null, new Dictionary<string, object?>
                    {
                        ["command"] = request.Command,
                        ["correlationId"] = request.CorrelationId,
                        ["via"] = viaTag,
                        ["durationMs"] = invokeMs,
                    }, "clientsv2.bridge.invoke.ok");
                // The response is returned as produced by the routing step.
                return down;
            }
            catch (Exception ex)
            {
                // Any exception from routing or success logging ends here, including an
                // OperationCanceledException raised inside RouteAsync. It is logged with the
                // elapsed time so far.
                log.LogError(ex, "Bridge command failed.", new Dictionary<string, object?>
                {
                    ["command"] = request.Command,
                    ["correlationId"] = request.CorrelationId,
                    ["via"] = viaTag,
                    ["durationMs"] = ElapsedMilliseconds(started)
                }, "clientsv2.bridge.invoke.error");
                // The failure response keeps the request's correlation id so the caller can match
                // it. ClientsV2BridgeUserFacingErrors.FromException turns the exception into the
                // error payload.
                return new BridgeInvokeResponse(
                    request.CorrelationId,
                    false,
                    null,
                    ClientsV2BridgeUserFacingErrors.FromException(ex));
            }
        }

        /// <summary>
        /// Elapsed host time for a bridge invoke (milliseconds), for strings like <c>4.2ms</c> in logs.
        /// </summary>
        private static double ElapsedMilliseconds(long started)
        {
            // Ticks are scaled by 1000 over the tick frequency. For example, 42000 ticks at a
            // frequency of 10,000,000 gives 42000 × 1000 / 10,000,000 = 4.2 ms.
            return (Stopwatch.GetTimestamp() - started) * 1000.0 / Stopwatch.Frequency;
        }
    }
}
