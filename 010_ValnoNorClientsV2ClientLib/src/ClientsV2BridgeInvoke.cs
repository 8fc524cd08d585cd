/*
 * Holds the state of the sealed ClientsV2BridgeInvoke class: a host logger, a URL launcher, a
 * binary artifact store, host capabilities, file and media helpers, and a large set of per-feature
 * services. Most services and the bootstrap sit behind Lazy<T>, so each is constructed only when
 * its Value is first read. The two document generators are kept as Func delegates that take a
 * string, so a generator is requested at the point of use rather than held as a single instance.
 * Every field is readonly except the office server URL, which is nullable and can be assigned
 * after construction.
 */
using System;
using ValnoNor.ClientsV2.ClientLib.Accounts;
using ValnoNor.ClientsV2.ClientLib.App;
using ValnoNor.ClientsV2.ClientLib.Auth;
using ValnoNor.ClientsV2.ClientLib.BusinessCosts;
using ValnoNor.ClientsV2.ClientLib.Bills;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Credits;
using ValnoNor.ClientsV2.Updater;
using ValnoNor.ClientsV2.ClientLib.Customers;
using ValnoNor.ClientsV2.ClientLib.DataExport;
using ValnoNor.ClientsV2.ClientLib.DataExplorer;
using ValnoNor.ClientsV2.ClientLib.Einvoicing;
using ValnoNor.ClientsV2.ClientLib.Estimates;
using ValnoNor.ClientsV2.ClientLib.Files;
using ValnoNor.ClientsV2.ClientLib.Home;
using ValnoNor.ClientsV2.ClientLib.Init;
using ValnoNor.ClientsV2.ClientLib.Launch;
using ValnoNor.ClientsV2.ClientLib.Locales;
using ValnoNor.ClientsV2.ClientLib.MeteredSessions;
using ValnoNor.ClientsV2.ClientLib.Media;
using ValnoNor.ClientsV2.ClientLib.Media.NativePublish;
using ValnoNor.ClientsV2.ClientLib.Native;
using ValnoNor.ClientsV2.ClientLib.OrgAdmin;
using ValnoNor.ClientsV2.ClientLib.Organization;
using ValnoNor.ClientsV2.ClientLib.Office;
using ValnoNor.ClientsV2.ClientLib.Office.Xsdoc;
using ValnoNor.ClientsV2.ClientLib.Products;
using ValnoNor.ClientsV2.ClientLib.Settings;
using ValnoNor.ClientsV2.ClientLib.Support;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Dev;
using ValnoNor.ClientsV2.ClientLib.Tools.CvGenerator;
using ValnoNor.ClientsV2.ClientLib.Update;
using ValnoNor.ClientsV2.UiBridge;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib
{
    public sealed partial class ClientsV2BridgeInvoke
    {
        private readonly ICtLogger _hostLogger;
        private readonly IUrlLauncher _urlLauncher;
        private readonly BridgeBinaryArtifactStore _binaryArtifacts;
        /// <summary>
        /// Reading Value runs the factory the first time; after a successful run, later reads
        /// return the cached instance instead of rebuilding the bootstrap.
        /// </summary>
        private readonly Lazy<ClientsV2ClientBootstrap> _bootstrap;
        /// <summary>
        /// The only mutable field, and nullable, so any reader must handle the null state that
        /// holds until a URL has been stored.
        /// </summary>
        private string? _hostOfficeServerUrl;
        /// <summary>
        /// From here on, each feature service is wrapped in Lazy&lt;T&gt;. If a service's factory
        /// throws, whether a later Value read retries or rethrows depends on the Lazy thread-safety
        /// mode chosen when it was constructed.
        /// </summary>
        private readonly Lazy<ClientsV2AuthFlowService> _authFlow;
        private readonly Lazy<ClientsV2InitFlowService> _initFlow;
        private readonly Lazy<ClientsV2MelvotecAuthService> _melvotec;
        private readonly Lazy<ClientsV2InitMutationsService> _initMutations;
        private readonly Lazy<ClientsV2LocaleService> _locale;
        private readonly Lazy<ClientsV2AppContextService> _appContext;
        private readonly Lazy<ClientsV2AuthorizationsService> _authorizations;
        private readonly Lazy<ClientsV2BillsService> _bills;
        private readonly Lazy<ClientsV2IncomingCreditNotesService> _incomingCreditNotes;
        private readonly Lazy<ClientsV2DevService> _dev;
        private readonly Lazy<ClientsV2FrancePdpDebugService> _francePdpDebug;
        private readonly Lazy<ClientsV2BillEditorService> _billEditor;
        private readonly Lazy<ClientsV2BillCheckoutService> _billCheckout;
        private readonly Lazy<ClientsV2BillTemplatesService> _billTemplates;
        private readonly Lazy<ClientsV2EstimatesService> _estimates;
        private readonly Lazy<ClientsV2FilesService> _files;
        private readonly Lazy<ClientsV2HomeService> _home;
        private readonly Lazy<ClientsV2ProductsService> _products;
        private readonly Lazy<ClientsV2CustomersService> _customers;
        private readonly Lazy<ClientsV2DataExplorerService> _dataExplorer;
        private readonly Lazy<ClientsV2DataExportService> _dataExport;
        private readonly Lazy<ClientsV2BusinessCostsService> _businessCosts;
        private readonly Lazy<ClientsV2SettingsService> _settings;
        private readonly Lazy<ClientsV2EInvoicingComplianceService> _einvoicingCompliance;
        private readonly Lazy<ClientsV2EInvoicingMandatePdfService> _einvoicingMandatePdf;
        private readonly Lazy<ClientsV2FranceOrgComplianceService> _franceOrgCompliance;
        private readonly Lazy<ClientsV2OrgAdminService> _orgAdmin;
        private readonly Lazy<ClientsV2OrgApiKeysService> _orgApiKeys;
        private readonly Lazy<ClientsV2SupportService> _support;
        private readonly Lazy<ClientsV2CreditsService> _credits;
        private readonly Lazy<ClientsV2CreditsIapService> _creditsIap;
        private readonly Lazy<ClientsV2CvGeneratorService> _cvGenerator;
        private readonly Lazy<ClientsV2MeteredSessionsService> _meteredSessions;
        private readonly Lazy<ClientsV2AccountsBridgeService> _accounts;
        private readonly Lazy<ClientsV2NativeBridgeService> _native;
        private readonly Lazy<ClientsV2OfficeDriveService> _officeDrive;
        private readonly Lazy<ClientsV2OfficeDriveXsdocService> _officeDriveXsdoc;
        private readonly Lazy<ClientsV2OfficeTasksService> _officeTasks;
        private readonly Lazy<ClientsV2OfficeVelleRexService> _officeVelleRex;
        private readonly Lazy<ClientsV2OfficeBookingsService> _officeBookings;
        private readonly Lazy<ClientsV2BusinessCostsBatchScanService> _batchScan;
        private readonly Lazy<ClientsV2BusinessCostsBatchScanPollService> _batchScanPoll;
        private readonly Lazy<ClientsV2AppUpdaterService> _updater;
        /// <summary>
        /// Each invocation passes a string and gets back an IClientsV2BillDocumentGenerator, so
        /// different callers can obtain generators for different string arguments from this one
        /// delegate.
        /// </summary>
        private readonly Func<string, IClientsV2BillDocumentGenerator> _documentGeneratorFactory;
        /// <summary>
        /// Works the same way as the bill generator factory, but returns an ICvDocumentGenerator.
        /// </summary>
        private readonly Func<string, ICvDocumentGenerator> _cvDocumentGeneratorFactory;
        private readonly HostCapabilitiesDto _hostCapabilities;
        /// <summary>
        /// Typed as interfaces, so the concrete sink and source types are whatever implementations
        /// the constructor receives.
        /// </summary>
        private readonly IClientsV2ExportFileSinkFactory _exportFileSinkFactory;
        private readonly IClientsV2ImportFileSourceFactory _importFileSourceFactory;
        private readonly ClientsV2NativeFileHandleRegistry _fileHandleRegistry;
        private readonly ClientsV2BridgeArtifactService _artifactService;
        /// <summary>
        /// Also held through interfaces, so the capture and video behaviour comes from the
        /// implementations supplied at construction, not from this class.
        /// </summary>
        private readonly IDesktopMediaCapture _mediaCapture;
        private readonly INativeVideoSource _nativeVideo;
        private readonly PublishTokenStore _publishTokens;
        private readonly ClientsV2PendingIdentityReturn _pendingIdentityReturn;
    }
}
