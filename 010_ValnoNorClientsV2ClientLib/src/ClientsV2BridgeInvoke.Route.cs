/*
 * Routes one bridge request from the web UI to the method that answers it. RouteAsync first
 * settles which capabilities apply: the host's own, or a fallback built from the via tag. It
 * refuses any command the capability registry does not support for them. Otherwise a string switch
 * on the command name calls one handler, passing the correlation id and, as each handler needs,
 * the raw payload, the via tag and the cancellation token. Synchronous handlers are wrapped in a
 * completed task, while asynchronous handlers hand back their own task unchanged. Three local
 * functions build the replies this method makes itself, and each reply carries the request's
 * correlation id.
 */
using System.Text.Json;
using PelvaVo.StaticLib;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Logging;
using ValnoNor.ClientsV2.UiBridge;

namespace ValnoNor.ClientsV2.ClientLib;

public sealed partial class ClientsV2BridgeInvoke
{
    /// <summary>
    /// One case per bridge command, each handing the request to the service that answers it. A
    /// command the host's capabilities do not support is refused before any service is built, and
    /// a command no case names answers an error instead of throwing.
    /// </summary>
    private Task<BridgeInvokeResponse> RouteAsync(
        BridgeInvokeRequest request,
        string viaTag,
        CancellationToken cancellationToken)
    {
        // Every reply built here, including the refusal and the unknown-command reply, carries
        // this correlation id, so the caller can pair the reply with the request that caused it.
        var id = request.CorrelationId;
        // The payload is passed on untouched, and each handler reads its own fields from it. This
        // method never inspects it, so an unexpected payload shape only shows up inside the
        // handler that receives it.
        var payload = request.Payload;
        // Short alias that keeps the long case list readable. The same token is handed to every
        // asynchronous handler below. Synchronous handlers do not receive it.
        var ct = cancellationToken;
        // Without host capabilities the bridge answers as the fallback host named by the via tag,
        // the same capabilities host.capabilities.get reports.
        var capabilities = _hostCapabilities ?? CreateFallbackCapabilities(viaTag);
        // This check runs before the switch, so any case below is reached only when the registry
        // reports its command supported for these capabilities. Adding a case alone does not make
        // a command reachable.
        if (!ClientsV2CommandCapabilityRegistry.IsSupported(request.Command, capabilities))
        {
            // A refusal comes back as a completed task, not a thrown exception, and Refuse
            // attaches the CapabilityUnsupported code. That lets the UI tell it apart from the
            // unknown-command reply at the end, which has no code.
            return Task.FromResult(Refuse($"{request.Command} is not supported by this host."));
        }

        // Each case reaches its service through .Value, so a request touches only the service its
        // command names. Synchronous results are wrapped in Task.FromResult. RouteAsync is not
        // itself async, so anything such a synchronous handler throws leaves this method directly
        // instead of arriving as a faulted task.
        switch (request.Command)
        {
            // The saved-accounts commands list, begin adding and delete synchronously on the
            // accounts service. Switching is the only asynchronous one and the only one given the
            // token.
            case MsgCommandsNames.AccountsSavedBeginAdd:
                return Task.FromResult(_accounts.Value.BeginAdd(id));
            case MsgCommandsNames.AccountsSavedDelete:
                return Task.FromResult(_accounts.Value.DeleteSaved(id, payload));
            case MsgCommandsNames.AccountsSavedList:
                return Task.FromResult(_accounts.Value.ListSaved(id));
            case MsgCommandsNames.AccountsSavedSwitch:
                // The switch task is returned as is, so the caller awaits the account switch
                // itself and sees its result or failure unchanged.
                return _accounts.Value.SwitchAsync(id, payload, ct);
            case MsgCommandsNames.AddressCountrySubentitiesLoad:
                // Country subentity lookups are answered by the settings service, with the payload
                // choosing what to load.
                return _settings.Value.LoadCountrySubentitiesAsync(id, payload, ct);
            case MsgCommandsNames.AppAuthorizationsGet:
                // Authorizations and app context take no payload. Only the authorizations lookup
                // is asynchronous; the context is read synchronously.
                return _authorizations.Value.GetAuthorizationsAsync(id, ct);
            case MsgCommandsNames.AppContextGet:
                return Task.FromResult(_appContext.Value.GetContext(id));
            case MsgCommandsNames.AppNamespaceRename:
                // Renaming the selected namespace is answered by the org admin service, the same
                // one that handles the org namespace commands further down.
                return _orgAdmin.Value.RenameSelectedNamespaceAsync(id, payload, ct);
            case MsgCommandsNames.AppUpdateApply:
                // Each of the three update commands checks _updater for null before touching it
                // and answers UpdaterDisabled otherwise. That refusal carries the same
                // CapabilityUnsupported code as a registry refusal, so the UI handles both alike
                // even when the registry allowed the command.
                return _updater is null ? UpdaterDisabled() : _updater.Value.ApplyAsync(id, ct);
            case MsgCommandsNames.AppUpdateCancel:
                // Cancel is the only synchronous update command, so its result is wrapped. Check
                // and apply receive the token.
                return _updater is null ? UpdaterDisabled() : Task.FromResult(_updater.Value.Cancel(id));
            case MsgCommandsNames.AppUpdateCheck:
                return _updater is null ? UpdaterDisabled() : _updater.Value.CheckAsync(id, ct);
            // Completing the auth bridge, the legacy login, two-factor, register and reset steps,
            // and logout all go to the auth flow service. Every one of them except logout receives
            // the payload.
            case MsgCommandsNames.AuthBridgeComplete:
                return _authFlow.Value.CompleteAuthBridgeAsync(id, payload, ct);
            case MsgCommandsNames.AuthLegacyLogin:
                return _authFlow.Value.LegacyLoginAsync(id, payload, ct);
            case MsgCommandsNames.AuthLegacyLogin2Fa:
                return _authFlow.Value.LegacyLogin2FaAsync(id, payload, ct);
            case MsgCommandsNames.AuthLegacyRegister:
                return _authFlow.Value.LegacyRegisterAsync(id, payload, ct);
            case MsgCommandsNames.AuthLegacyResetBegin:
                return _authFlow.Value.LegacyResetBeginAsync(id, payload, ct);
            case MsgCommandsNames.AuthLegacyResetComplete:
                return _authFlow.Value.LegacyResetCompleteAsync(id, payload, ct);
            case MsgCommandsNames.AuthLogout:
                return _authFlow.Value.LogoutAsync(id, ct);
            case MsgCommandsNames.AuthSessionCheck:
                // Session checks are answered by CheckSessionWithMelvotecResumeAsync on this
                // class, not by the auth flow service that owns the other auth commands.
                return CheckSessionWithMelvotecResumeAsync(id, ct);
            case MsgCommandsNames.AuthMelvotecBegin:
                // Melvotec begin is the only auth command that also receives the via tag;
                // completion gets the payload and token only.
                return _melvotec.Value.BeginAsync(id, payload, viaTag, ct);
            case MsgCommandsNames.AuthMelvotecComplete:
                return _melvotec.Value.CompleteAsync(id, payload, ct);
            // The four checkout starts (online init, Stripe, SumUp, terminal) each go to their own
            // method on the checkout service, not to the bill service.
            case MsgCommandsNames.BillsCheckoutOnlineInit:
                return _billCheckout.Value.OnlineInitAsync(id, payload, ct);
            case MsgCommandsNames.BillsCheckoutStripeStart:
                return _billCheckout.Value.StripeStartAsync(id, payload, ct);
            case MsgCommandsNames.BillsCheckoutSumUpStart:
                return _billCheckout.Value.SumUpStartAsync(id, payload, ct);
            case MsgCommandsNames.BillsCheckoutTerminalStart:
                return _billCheckout.Value.TerminalStartAsync(id, payload, ct);
            // Deleting, updating, emailing, viewing and searching saved bills go to the bill
            // service. Work on a bill being edited goes to the separate editor service in the
            // cases that follow.
            case MsgCommandsNames.BillsDelete:
                return _bills.Value.DeleteBillAsync(id, payload, ct);
            case MsgCommandsNames.BillsEditorCustomerSave:
                return _billEditor.Value.SaveCustomerAsync(id, payload, ct);
            case MsgCommandsNames.BillsEditorCustomerWarnings:
                return _billEditor.Value.CustomerWarningsAsync(id, payload, ct);
            // Loading the guest customer needs no payload, so the editor gets only the id and
            // token. Every other editor command also receives the payload.
            case MsgCommandsNames.BillsEditorCustomersGuest:
                return _billEditor.Value.GetGuestCustomerAsync(id, ct);
            case MsgCommandsNames.BillsEditorCustomersSearch:
                return _billEditor.Value.SearchCustomersAsync(id, payload, ct);
            case MsgCommandsNames.BillsEditorLoad:
                return _billEditor.Value.LoadAsync(id, payload, ct);
            case MsgCommandsNames.BillsEditorProductDiscountApply:
                return _billEditor.Value.ApplyProductDiscountAsync(id, payload, ct);
            case MsgCommandsNames.BillsEditorProductTemporaryCreate:
                return _billEditor.Value.CreateTemporaryProductAsync(id, payload, ct);
            case MsgCommandsNames.BillsEditorProductTemporaryUpdate:
                return _billEditor.Value.UpdateTemporaryProductAsync(id, payload, ct);
            case MsgCommandsNames.BillsEditorProductsByBarcode:
                return _billEditor.Value.GetProductByBarcodeAsync(id, payload, ct);
            case MsgCommandsNames.BillsEditorProductsSearch:
                return _billEditor.Value.SearchProductsAsync(id, payload, ct);
            case MsgCommandsNames.BillsEditorPublish:
                return _billEditor.Value.PublishAsync(id, payload, ct);
            case MsgCommandsNames.BillsEditorStateRecompute:
                return _billEditor.Value.RecomputeStateAsync(id, payload, ct);
            case MsgCommandsNames.BillsEmailSend:
                return _bills.Value.EmailBillAsync(id, payload, ct);
            case MsgCommandsNames.BillsExplorerByCustomerLoad:
                return _bills.Value.LoadExplorerByCustomerAsync(id, payload, ct);
            case MsgCommandsNames.BillsExplorerByUserLoad:
                return _bills.Value.LoadExplorerByUserAsync(id, payload, ct);
            // The explorer's default date range and filters take no payload. The by-customer,
            // by-user and search loads take one.
            case MsgCommandsNames.BillsExplorerDateRangeDefault:
                return _bills.Value.LoadExplorerDefaultDateRangeAsync(id, ct);
            case MsgCommandsNames.BillsExplorerFiltersLoad:
                return _bills.Value.LoadExplorerFiltersAsync(id, ct);
            case MsgCommandsNames.BillsExplorerSearch:
                return _bills.Value.SearchExplorerAsync(id, payload, ct);
            case MsgCommandsNames.BillsLatestList:
                return _bills.Value.ListLatestAsync(id, ct);
            case MsgCommandsNames.BillsLifecycleAddPayment:
                return _bills.Value.AddLifecyclePaymentAsync(id, payload, ct);
            case MsgCommandsNames.BillsLifecycleDelete:
                return _bills.Value.DeleteLifecycleEventAsync(id, payload, ct);
            // The bill rendering commands (PDF bytes, PDF preview, PDF save and preview image)
            // also receive the via tag. No other bill command does.
            case MsgCommandsNames.BillsPdfBytes:
                return _bills.Value.PdfBytesAsync(id, payload, viaTag, ct);
            case MsgCommandsNames.BillsPdfPreview:
                return _bills.Value.PdfPreviewAsync(id, payload, viaTag, ct);
            case MsgCommandsNames.BillsPdfSave:
                return _bills.Value.PdfSaveAsync(id, payload, viaTag, ct);
            case MsgCommandsNames.BillsPreviewImage:
                return _bills.Value.PreviewImageAsync(id, payload, viaTag, ct);
            // Submitting to PA goes to the bill service like the other commands on saved bills,
            // with the payload and token.
            case MsgCommandsNames.BillsSubmitToPa:
                return _bills.Value.SubmitToPaAsync(id, payload, ct);
            case MsgCommandsNames.BillsUpdate:
                return _bills.Value.UpdateBillAsync(id, payload, ct);
            case MsgCommandsNames.BillsViewLoad:
                return _bills.Value.LoadViewerAsync(id, payload, ct);
            // Business cost adding, listing, removal, payment status, pending validation and PDF
            // generation go to the business-costs service. Adder defaults, the default date range
            // and the pending list need no payload.
            case MsgCommandsNames.BusinessCostsAdd:
                return _businessCosts.Value.AddAsync(id, payload, ct);
            case MsgCommandsNames.BusinessCostsAdderDefaults:
                return _businessCosts.Value.LoadAdderDefaultsAsync(id, ct);
            case MsgCommandsNames.BusinessCostsBatchJobsList:
                return _businessCosts.Value.ListBatchScanJobsAsync(id, ct);
            // Batch scanning is split across services. Listing batch jobs stays on the
            // business-costs service, starting a scan from files goes to _batchScan, and getting a
            // job, retrying failures and watching go to _batchScanPoll.
            case MsgCommandsNames.BusinessCostsBatchScanJobGet:
                return _batchScanPoll.Value.GetJobAsync(id, payload, ct);
            case MsgCommandsNames.BusinessCostsBatchScanRetryFailed:
                return _batchScanPoll.Value.RetryFailedAsync(id, payload, ct);
            case MsgCommandsNames.BusinessCostsBatchScanStart:
                return _batchScan.Value.StartFromFilesAsync(id, payload, ct);
            case MsgCommandsNames.BusinessCostsBatchScanWatch:
                // StartWatchAsync and StopWatchAsync are wrapped in Task.FromResult, so despite
                // their names each returns a BridgeInvokeResponse directly. They are called
                // synchronously here, yet both still receive the token.
                return Task.FromResult(_batchScanPoll.Value.StartWatchAsync(id, payload, ct));
            case MsgCommandsNames.BusinessCostsBatchScanWatchStop:
                return Task.FromResult(_batchScanPoll.Value.StopWatchAsync(id, payload, ct));
            case MsgCommandsNames.BusinessCostsDateRangeDefault:
                return _businessCosts.Value.LoadDefaultDateRangeAsync(id, ct);
            case MsgCommandsNames.BusinessCostsGeneratePdf:
                return _businessCosts.Value.GeneratePdfAsync(id, payload, ct);
            case MsgCommandsNames.BusinessCostsList:
                return _businessCosts.Value.ListAsync(id, payload, ct);
            case MsgCommandsNames.BusinessCostsPendingList:
                return _businessCosts.Value.ListPendingAsync(id, ct);
            case MsgCommandsNames.BusinessCostsPendingValidate:
                return _businessCosts.Value.ValidatePendingAsync(id, payload, ct);
            case MsgCommandsNames.BusinessCostsRemove:
                return _businessCosts.Value.RemoveAsync(id, payload, ct);
            case MsgCommandsNames.BusinessCostsSetPaymentStatus:
                return _businessCosts.Value.SetPaymentStatusAsync(id, payload, ct);
            // Fetching a credit-note file is the only command routed to the incoming credit-notes
            // service.
            case MsgCommandsNames.CreditNotesFile:
                return _incomingCreditNotes.Value.GetFileAsync(id, payload, ct);
            // Consuming, pricing, purchasing and acknowledging in-app purchases go to the native
            // service. IapPriceAsync and IapPurchaseAsync each serve two commands: the third
            // argument is false for the Credits variants and true for the Subs variants. For
            // example, CreditsIapSubsPurchase calls IapPurchaseAsync(id, payload, true, ct).
            case MsgCommandsNames.CreditsIapConsume:
                return _native.Value.IapConsumeAsync(id, payload, ct);
            case MsgCommandsNames.CreditsIapPrice:
                return _native.Value.IapPriceAsync(id, payload, false, ct);
            case MsgCommandsNames.CreditsIapPurchase:
                return _native.Value.IapPurchaseAsync(id, payload, false, ct);
            case MsgCommandsNames.CreditsIapSubsAcknowledge:
                return _native.Value.IapAcknowledgeSubscriptionAsync(id, payload, ct);
            case MsgCommandsNames.CreditsIapSubsPrice:
                return _native.Value.IapPriceAsync(id, payload, true, ct);
            case MsgCommandsNames.CreditsIapSubsPurchase:
                return _native.Value.IapPurchaseAsync(id, payload, true, ct);
            // Verification goes to the separate credits IAP service, not to the native service
            // used by the other IAP commands.
            case MsgCommandsNames.CreditsIapVerify:
                return _creditsIap.Value.VerifyAsync(id, payload, ct);
            // Loading credits needs no payload; the credits service is reached only by this
            // command.
            case MsgCommandsNames.CreditsLoad:
                return _credits.Value.LoadAsync(id, ct);
            // Customer detail, listing, saving, files and logs go to the customers service. CSV
            // export takes no payload.
            case MsgCommandsNames.CustomersDetailLoad:
                return _customers.Value.LoadDetailAsync(id, payload, ct);
            case MsgCommandsNames.CustomersExportCsv:
                return _customers.Value.ExportContactsCsvAsync(id, ct);
            case MsgCommandsNames.CustomersFilesList:
                return _customers.Value.ListFilesAsync(id, payload, ct);
            case MsgCommandsNames.CustomersFilesRemove:
                return _customers.Value.RemoveFileAsync(id, payload, ct);
            case MsgCommandsNames.CustomersFilesUpload:
                return _customers.Value.UploadFileAsync(id, payload, ct);
            case MsgCommandsNames.CustomersList:
                return _customers.Value.ListAsync(id, payload, ct);
            case MsgCommandsNames.CustomersLogsAdd:
                return _customers.Value.AddLogAsync(id, payload, ct);
            case MsgCommandsNames.CustomersLogsList:
                return _customers.Value.ListLogsAsync(id, payload, ct);
            case MsgCommandsNames.CustomersSave:
                return _customers.Value.SaveAsync(id, payload, ct);
            // CV export and preview receive the via tag. Init is synchronous and takes neither
            // payload nor token.
            case MsgCommandsNames.CvGeneratorExportPdf:
                return _cvGenerator.Value.ExportPdfAsync(id, payload, viaTag, ct);
            case MsgCommandsNames.CvGeneratorInit:
                return Task.FromResult(_cvGenerator.Value.Init(id));
            case MsgCommandsNames.CvGeneratorPreview:
                return _cvGenerator.Value.PreviewAsync(id, payload, viaTag, ct);
            // The three chart loads take the payload; quick stats take none.
            case MsgCommandsNames.DataExplorerCustomersChartLoad:
                return _dataExplorer.Value.LoadCustomersChartAsync(id, payload, ct);
            case MsgCommandsNames.DataExplorerEarningsChartLoad:
                return _dataExplorer.Value.LoadEarningsChartAsync(id, payload, ct);
            case MsgCommandsNames.DataExplorerItemsChartLoad:
                return _dataExplorer.Value.LoadItemsChartAsync(id, payload, ct);
            case MsgCommandsNames.DataExplorerQuickStatsLoad:
                return _dataExplorer.Value.LoadQuickStatsAsync(id, ct);
            // The default date range and grouping modes are synchronous lookups with no payload.
            // Cancelling a history download is synchronous too but takes the payload. The
            // download, URL, listing, spreadsheet, summary and zip commands run asynchronously
            // with the token.
            case MsgCommandsNames.DataExportDateRangeDefault:
                return Task.FromResult(_dataExport.Value.DateRangeDefault(id));
            case MsgCommandsNames.DataExportGroupingModesList:
                return Task.FromResult(_dataExport.Value.GroupingModesList(id));
            case MsgCommandsNames.DataExportHistoryDownload:
                return _dataExport.Value.HistoryDownloadAsync(id, payload, ct);
            case MsgCommandsNames.DataExportHistoryDownloadCancel:
                return Task.FromResult(_dataExport.Value.HistoryDownloadCancel(id, payload));
            case MsgCommandsNames.DataExportHistoryDownloadUrl:
                return _dataExport.Value.HistoryDownloadUrlAsync(id, payload, ct);
            case MsgCommandsNames.DataExportHistoryList:
                return _dataExport.Value.HistoryListAsync(id, payload, ct);
            case MsgCommandsNames.DataExportSpreadsheetGenerate:
                return _dataExport.Value.SpreadsheetGenerateAsync(id, payload, ct);
            case MsgCommandsNames.DataExportSummaryLoad:
                return _dataExport.Value.SummaryLoadAsync(id, payload, ct);
            // Zip work is split into run, start and status commands, each given its own payload;
            // nothing is held in this switch between them.
            case MsgCommandsNames.DataExportZipRun:
                return _dataExport.Value.ZipRunAsync(id, payload, ct);
            case MsgCommandsNames.DataExportZipStart:
                return _dataExport.Value.ZipStartAsync(id, payload, ct);
            case MsgCommandsNames.DataExportZipStatus:
                return _dataExport.Value.ZipStatusAsync(id, payload, ct);
            // Discount listing, editing, deleting and tag lookups are answered by the products
            // service, as are the product and barcode commands further down. Only the discount
            // list needs no payload.
            case MsgCommandsNames.DiscountsDelete:
                return _products.Value.DiscountsDeleteAsync(id, payload, ct);
            case MsgCommandsNames.DiscountsEditorLoad:
                return _products.Value.DiscountsEditorLoadAsync(id, payload, ct);
            case MsgCommandsNames.DiscountsEditorProductsSearch:
                return _products.Value.DiscountsEditorProductsSearchAsync(id, payload, ct);
            case MsgCommandsNames.DiscountsEditorSave:
                return _products.Value.DiscountsEditorSaveAsync(id, payload, ct);
            case MsgCommandsNames.DiscountsList:
                return _products.Value.DiscountsListAsync(id, ct);
            case MsgCommandsNames.DiscountsTagsProducts:
                return _products.Value.DiscountsTagsProductsAsync(id, payload, ct);
            case MsgCommandsNames.DiscountsTagsSearch:
                return _products.Value.DiscountsTagsSearchAsync(id, payload, ct);
            // E-invoicing compliance steps, legal data, identity verification and org PDP info go
            // to the compliance service. Mandate PDFs go to the separate mandate PDF service.
            case MsgCommandsNames.EInvoicingComplianceCompleteStep:
                return _einvoicingCompliance.Value.CompleteStepAsync(id, payload, ct);
            case MsgCommandsNames.EInvoicingComplianceLoad:
                return _einvoicingCompliance.Value.LoadAsync(id, ct);
            case MsgCommandsNames.EInvoicingComplianceSaveLegal:
                return _einvoicingCompliance.Value.SaveLegalAsync(id, payload, ct);
            // Resuming and starting identity verification are the only e-invoicing commands given
            // the via tag. Resume takes no payload.
            case MsgCommandsNames.EInvoicingIdentityResume:
                return _einvoicingCompliance.Value.ResumeIdentityVerificationAsync(id, viaTag, ct);
            // Consuming a returned identity verification is handled synchronously on this class by
            // ConsumePendingIdentityReturn, with no payload. It is not sent to the compliance
            // service that starts and resumes verification.
            case MsgCommandsNames.EInvoicingIdentityReturnedConsume:
                return Task.FromResult(ConsumePendingIdentityReturn(id));
            case MsgCommandsNames.EInvoicingIdentityStart:
                return _einvoicingCompliance.Value.StartIdentityVerificationAsync(id, payload, viaTag, ct);
            case MsgCommandsNames.EInvoicingIdentityStatus:
                return _einvoicingCompliance.Value.GetIdentityVerificationAsync(id, ct);
            case MsgCommandsNames.EInvoicingMandateGenerateReviewPdf:
                return _einvoicingMandatePdf.Value.GenerateReviewPdfAsync(id, payload, ct);
            case MsgCommandsNames.EInvoicingMandateGenerateSignedPdf:
                return _einvoicingMandatePdf.Value.GenerateSignedPdfAsync(id, payload, ct);
            // The signed mandate's bytes and URL are fetched without a payload. Review and signed
            // generation take one.
            case MsgCommandsNames.EInvoicingMandateGetSignedPdfBytes:
                return _einvoicingMandatePdf.Value.GetSignedPdfBytesAsync(id, ct);
            case MsgCommandsNames.EInvoicingMandateGetSignedPdfUrl:
                return _einvoicingMandatePdf.Value.GetSignedPdfUrlAsync(id, ct);
            case MsgCommandsNames.EInvoicingMandateLoadSignerPrefill:
                return _einvoicingMandatePdf.Value.LoadSignerPrefillAsync(id, ct);
            case MsgCommandsNames.EInvoicingOrgPdpInfoLoad:
                return _einvoicingCompliance.Value.LoadOrgPdpInfoAsync(id, ct);
            case MsgCommandsNames.EstimatesEmailSend:
                return _estimates.Value.SendEmailAsync(id, payload, ct);
            // Generating an estimate from the cart goes to the bill editor service, not the
            // estimates service that answers the other estimate commands.
            case MsgCommandsNames.EstimatesGenerateFromCart:
                return _billEditor.Value.GenerateEstimateFromCartAsync(id, payload, ct);
            // Setting the estimates language passes only the id and payload; no cancellation token
            // reaches it.
            case MsgCommandsNames.EstimatesLanguageSet:
                return _estimates.Value.SetLanguageAsync(id, payload);
            case MsgCommandsNames.EstimatesList:
                return _estimates.Value.ListAsync(id, payload, ct);
            // Estimate templates have their own delete, editor load, list, preview and save
            // commands on the estimates service. Only the template list takes no payload.
            case MsgCommandsNames.EstimatesTemplatesDelete:
                return _estimates.Value.TemplatesDeleteAsync(id, payload, ct);
            case MsgCommandsNames.EstimatesTemplatesEditorLoad:
                return _estimates.Value.TemplatesEditorLoadAsync(id, payload, ct);
            case MsgCommandsNames.EstimatesTemplatesList:
                return _estimates.Value.TemplatesListAsync(id, ct);
            case MsgCommandsNames.EstimatesTemplatesPreview:
                return _estimates.Value.TemplatesPreviewImageAsync(id, payload, ct);
            case MsgCommandsNames.EstimatesTemplatesPreviewPdf:
                return _estimates.Value.TemplatesPreviewPdfAsync(id, payload, ct);
            case MsgCommandsNames.EstimatesTemplatesSave:
                return _estimates.Value.TemplatesSaveAsync(id, payload, ct);
            case MsgCommandsNames.EstimatesViewLoad:
                return _estimates.Value.ViewLoadAsync(id, payload, ct);
            // The estimate view's PDF and preview commands call PdfBytesAsync and
            // PreviewImageAsync, and unlike the bill versions they get no via tag.
            case MsgCommandsNames.EstimatesViewPdf:
                return _estimates.Value.PdfBytesAsync(id, payload, ct);
            case MsgCommandsNames.EstimatesViewPreview:
                return _estimates.Value.PreviewImageAsync(id, payload, ct);
            case MsgCommandsNames.EstimatesViewSave:
                return _estimates.Value.SaveEstimateAsync(id, payload, ct);
            // Image upload and the stray-file bytes, URL, metadata and upload commands go to the
            // files service, each with the payload.
            case MsgCommandsNames.FilesImageUpload:
                return _files.Value.UploadImageAsync(id, payload, ct);
            case MsgCommandsNames.FilesStrayBytes:
                return _files.Value.GetStrayBytesAsync(id, payload, ct);
            case MsgCommandsNames.FilesStrayDownloadUrl:
                return _files.Value.GetStrayDownloadUrlAsync(id, payload, ct);
            case MsgCommandsNames.FilesStrayMeta:
                return _files.Value.GetStrayMetaAsync(id, payload, ct);
            case MsgCommandsNames.FilesStrayUpload:
                return _files.Value.UploadStrayAsync(id, payload, ct);
            // The home credits and quick stats take no payload; the earnings chart takes one.
            case MsgCommandsNames.HomeCreditsLoad:
                return _home.Value.LoadCreditsAsync(id, ct);
            case MsgCommandsNames.HomeEarningsChartLoad:
                return _home.Value.LoadEarningsChartAsync(id, payload, ct);
            case MsgCommandsNames.HomeQuickStatsLoad:
                return _home.Value.LoadQuickStatsAsync(id, ct);
            // Applying a host API is handled synchronously on this class with the payload.
            case MsgCommandsNames.HostApiApply:
                return Task.FromResult(ApplyHostApi(id, payload));
            // The artifact service is used directly, not through .Value like the other services.
            // Reading a chunk and releasing are both synchronous and take the payload.
            case MsgCommandsNames.HostArtifactsReadChunk:
                return Task.FromResult(_artifactService.ReadChunk(id, payload));
            case MsgCommandsNames.HostArtifactsRelease:
                return Task.FromResult(_artifactService.Release(id, payload));
            // Answers with the very capabilities object the check above used, host-supplied or
            // fallback. The UI therefore sees exactly what refusals are decided on.
            case MsgCommandsNames.HostCapabilitiesGet:
                return Answer(capabilities);
            // The meta-org, namespace, profile, subscription and timezone steps of init go to the
            // init mutations service. Run and retry go to the init flow service, and restart goes
            // to the accounts service.
            case MsgCommandsNames.InitMetaOrgAccept:
                return _initMutations.Value.AcceptMetaOrgInviteAsync(id, payload, ct);
            case MsgCommandsNames.InitMetaOrgCreate:
                return _initMutations.Value.CreateMetaOrgAsync(id, ct);
            case MsgCommandsNames.InitMetaOrgRefresh:
                return _initMutations.Value.RefreshMetaOrgInvitesAsync(id, ct);
            case MsgCommandsNames.InitNamespaceCreate:
                return _initMutations.Value.CreateNamespaceAsync(id, payload, ct);
            case MsgCommandsNames.InitProfileCreate:
                return _initMutations.Value.CreateProfileAsync(id, payload, ct);
            // Restart and retry are synchronous. Only running init goes through an asynchronous
            // call with the token.
            case MsgCommandsNames.InitRestart:
                return Task.FromResult(_accounts.Value.RequestAppRestart(id));
            case MsgCommandsNames.InitRetry:
                return Task.FromResult(_initFlow.Value.RetryInit(id));
            case MsgCommandsNames.InitRun:
                return _initFlow.Value.RunInitAsync(id, ct);
            case MsgCommandsNames.InitSubscriptionSelect:
                return _initMutations.Value.ContinueSubscriptionAsync(id, ct);
            // ListTimezonesAsync is wrapped in Task.FromResult, so it returns its response
            // directly and takes no token. The settings timezone list further down is a separate
            // method on the settings service.
            case MsgCommandsNames.InitTimezoneList:
                return Task.FromResult(_initMutations.Value.ListTimezonesAsync(id));
            case MsgCommandsNames.InitTimezoneSet:
                return _initMutations.Value.SetTimezoneAsync(id, payload, ct);
            // Setting the locale is synchronous on the locale service and takes the payload.
            case MsgCommandsNames.LocaleSet:
                return Task.FromResult(_locale.Value.SetLanguage(id, payload));
            // Seven media capture commands share one group of case labels and all reach
            // CaptureAsync. It gets the whole request, command name included, rather than the id
            // and payload alone.
            case MsgCommandsNames.MediaCaptureCapabilities:
            case MsgCommandsNames.MediaCaptureClose:
            case MsgCommandsNames.MediaCaptureEncoders:
            case MsgCommandsNames.MediaCaptureList:
            case MsgCommandsNames.MediaCaptureOpenPreview:
            case MsgCommandsNames.MediaCaptureProbeMic:
            case MsgCommandsNames.MediaCaptureReadPreview:
                return CaptureAsync(request, ct);
            // Native media prepare also receives the whole request, and it runs synchronously.
            case MsgCommandsNames.MediaNativePrepare:
                return Task.FromResult(PrepareNativePublish(request));
            // Metered context and plan commands go to the metered sessions service. Loading the
            // context and listing plans take no payload.
            case MsgCommandsNames.MeteredContextLoad:
                return _meteredSessions.Value.LoadContextAsync(id, ct);
            case MsgCommandsNames.MeteredPlansCreate:
                return _meteredSessions.Value.CreatePlanAsync(id, payload, ct);
            case MsgCommandsNames.MeteredPlansDelete:
                return _meteredSessions.Value.DeletePlanAsync(id, payload, ct);
            case MsgCommandsNames.MeteredPlansList:
                return _meteredSessions.Value.ListPlansAsync(id, ct);
            case MsgCommandsNames.MeteredPlansUpdate:
                return _meteredSessions.Value.UpdatePlanAsync(id, payload, ct);
            // File picking, import, notification permission, path opening and scanning go to the
            // native service. Import release and path open are synchronous. Picking an image,
            // scanning and the permission calls take no payload.
            case MsgCommandsNames.NativeFilesImportPick:
                return _native.Value.ImportPickAsync(id, payload, ct);
            case MsgCommandsNames.NativeFilesImportRelease:
                return Task.FromResult(_native.Value.ImportReleaseAsync(id, payload));
            case MsgCommandsNames.NativeFilesPickImage:
                return _native.Value.PickImageAsync(id, ct);
            case MsgCommandsNames.NativeFilesPickMultiple:
                return _native.Value.PickMultipleAsync(id, payload, ct);
            case MsgCommandsNames.NativeFilesSavePick:
                return _native.Value.SavePickAsync(id, payload, ct);
            case MsgCommandsNames.NativeNotificationsPermissionRequest:
                return _native.Value.NotificationPermissionRequestAsync(id, ct);
            case MsgCommandsNames.NativeNotificationsPermissionStatus:
                return _native.Value.NotificationPermissionStatusAsync(id, ct);
            case MsgCommandsNames.NativePathOpen:
                return Task.FromResult(_native.Value.OpenPath(id, payload));
            case MsgCommandsNames.NativeScanBarcode:
                return _native.Value.ScanBarcodeAsync(id, ct);
            case MsgCommandsNames.NativeScanQr:
                return _native.Value.ScanQrAsync(id, ct);
            // Booking lists, connections and schedules go to the office bookings service. OAuth
            // begin is its only command that also receives the via tag.
            case MsgCommandsNames.OfficeBookingsBookingsList:
                return _officeBookings.Value.ListBookingsAsync(id, payload, ct);
            case MsgCommandsNames.OfficeBookingsConnectionsList:
                return _officeBookings.Value.ListConnectionsAsync(id, ct);
            case MsgCommandsNames.OfficeBookingsConnectionsOAuthBegin:
                return _officeBookings.Value.BeginOAuthAsync(id, payload, viaTag, ct);
            case MsgCommandsNames.OfficeBookingsConnectionsOAuthComplete:
                return _officeBookings.Value.CompleteOAuthAsync(id, payload, ct);
            case MsgCommandsNames.OfficeBookingsConnectionsRevoke:
                return _officeBookings.Value.RevokeConnectionAsync(id, payload, ct);
            case MsgCommandsNames.OfficeBookingsSchedulesCreate:
                return _officeBookings.Value.CreateScheduleAsync(id, payload, ct);
            case MsgCommandsNames.OfficeBookingsSchedulesDelete:
                return _officeBookings.Value.DeleteScheduleAsync(id, payload, ct);
            case MsgCommandsNames.OfficeBookingsSchedulesGet:
                return _officeBookings.Value.GetScheduleAsync(id, payload, ct);
            case MsgCommandsNames.OfficeBookingsSchedulesList:
                return _officeBookings.Value.ListSchedulesAsync(id, payload, ct);
            case MsgCommandsNames.OfficeBookingsSchedulesUpdate:
                return _officeBookings.Value.UpdateScheduleAsync(id, payload, ct);
            // The drive service answers billing, directory, file, share, file request, trash,
            // transfer, upload, URL and view mode commands. View mode get and set are its only
            // synchronous ones. It also answers OfficePing further down.
            case MsgCommandsNames.OfficeDriveBillingActivate:
                return _officeDrive.Value.ActivateBillingAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveBillingCancel:
                return _officeDrive.Value.CancelBillingAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveBillingGet:
                return _officeDrive.Value.GetBillingAsync(id, ct);
            case MsgCommandsNames.OfficeDriveCreateDirectory:
                return _officeDrive.Value.CreateDirectoryAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveCreateFile:
                return _officeDrive.Value.CreateFileAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveCreateShare:
                return _officeDrive.Value.CreateShareAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveDeleteDirectory:
                return _officeDrive.Value.DeleteDirectoryAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveDeleteFile:
                return _officeDrive.Value.DeleteFileAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveDownloadUrl:
                return _officeDrive.Value.DownloadUrlAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveEncryptionSet:
                return _officeDrive.Value.SetEncryptionAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveFetchContent:
                return _officeDrive.Value.FetchContentAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveFileRequestCreate:
                return _officeDrive.Value.CreateFileRequestAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveFileRequestGet:
                return _officeDrive.Value.GetFileRequestAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveFileRequestList:
                return _officeDrive.Value.ListFileRequestsAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveFileRequestRevoke:
                return _officeDrive.Value.RevokeFileRequestAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveFileRequestSendEmail:
                return _officeDrive.Value.SendFileRequestEmailAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveGetFile:
                return _officeDrive.Value.GetFileAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveListDirectories:
                return _officeDrive.Value.ListDirectoriesAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveListFiles:
                return _officeDrive.Value.ListFilesAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveListShares:
                return _officeDrive.Value.ListSharesAsync(id, payload, ct);
            // Listing trashed files takes no payload; purge and restore further down take one
            // naming the file.
            case MsgCommandsNames.OfficeDriveListTrashedFiles:
                return _officeDrive.Value.ListTrashedFilesAsync(id, ct);
            case MsgCommandsNames.OfficeDriveMoveFile:
                return _officeDrive.Value.MoveFileAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveMoveItems:
                return _officeDrive.Value.MoveItemsAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDrivePreviewUrl:
                return _officeDrive.Value.PreviewUrlAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDrivePurgeFile:
                return _officeDrive.Value.PurgeFileAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveRenameFile:
                return _officeDrive.Value.RenameFileAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveResolveShare:
                return _officeDrive.Value.ResolveShareAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveRestoreFile:
                return _officeDrive.Value.RestoreFileAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveRevokeShare:
                return _officeDrive.Value.RevokeShareAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveSearchFiles:
                return _officeDrive.Value.SearchFilesAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveSetDirectoryAccessOverrides:
                return _officeDrive.Value.SetDirectoryAccessOverridesAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveSetFileAccessOverrides:
                return _officeDrive.Value.SetFileAccessOverridesAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveTemporaryFileDiscard:
                return _officeDrive.Value.DiscardTemporaryFileAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveTransferCreate:
                return _officeDrive.Value.CreateTransferAsync(id, payload, ct);
            // An upload is split into begin, chunk and cancel commands, each with its own payload;
            // this switch keeps no upload state between them.
            case MsgCommandsNames.OfficeDriveUploadFileBegin:
                return _officeDrive.Value.UploadFileBeginAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveUploadFileCancel:
                return _officeDrive.Value.UploadFileCancelAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveUploadFileChunk:
                return _officeDrive.Value.UploadFileChunkAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveViewModeGet:
                return Task.FromResult(_officeDrive.Value.GetViewMode(id));
            case MsgCommandsNames.OfficeDriveViewModeSet:
                return Task.FromResult(_officeDrive.Value.SetViewMode(id, payload));
            case MsgCommandsNames.OfficeDriveViewUrl:
                return _officeDrive.Value.ViewUrlAsync(id, payload, ct);
            // Xsdoc document commands go to their own service. Applying a model or source, reading
            // status, unwatching and reading the vocabulary are synchronous; the rest run
            // asynchronously with the token. Unwatch and vocabulary take no payload.
            case MsgCommandsNames.OfficeDriveXsdocApplyModel:
                return Task.FromResult(_officeDriveXsdoc.Value.ApplyModel(id, payload));
            case MsgCommandsNames.OfficeDriveXsdocApplySource:
                return Task.FromResult(_officeDriveXsdoc.Value.ApplySource(id, payload));
            case MsgCommandsNames.OfficeDriveXsdocCreate:
                return _officeDriveXsdoc.Value.CreateAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveXsdocExportDocx:
                return _officeDriveXsdoc.Value.ExportDocxAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveXsdocExportPdf:
                return _officeDriveXsdoc.Value.ExportPdfAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveXsdocExportTex:
                return _officeDriveXsdoc.Value.ExportTexAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveXsdocExportText:
                return _officeDriveXsdoc.Value.ExportTextAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveXsdocFlush:
                return _officeDriveXsdoc.Value.FlushAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveXsdocOpen:
                return _officeDriveXsdoc.Value.OpenAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveXsdocPreviewPdf:
                return _officeDriveXsdoc.Value.PreviewPdfAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveXsdocRelease:
                return _officeDriveXsdoc.Value.ReleaseAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveXsdocSaveCopy:
                return _officeDriveXsdoc.Value.SaveCopyAsync(id, payload, ct);
            case MsgCommandsNames.OfficeDriveXsdocStatus:
                return Task.FromResult(_officeDriveXsdoc.Value.GetStatus(id, payload));
            case MsgCommandsNames.OfficeDriveXsdocUnwatch:
                return Task.FromResult(_officeDriveXsdoc.Value.Unwatch(id));
            case MsgCommandsNames.OfficeDriveXsdocVocabulary:
                return Task.FromResult(_officeDriveXsdoc.Value.GetVocabulary(id));
            case MsgCommandsNames.OfficeDriveXsdocWatch:
                return _officeDriveXsdoc.Value.WatchAsync(id, payload, ct);
            // All VelleRex commands go to one service. Most case labels are MsgCommandsNames
            // constants, some are ClientsV2BridgeCommands constants and a few are literal strings.
            // Case labels in one switch must be distinct constants, so no value from one source
            // can repeat a value already used from another.
            case MsgCommandsNames.OfficeVelleRexBillingActivate:
                return _officeVelleRex.Value.ActivateBillingAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexBillingCancel:
                return _officeVelleRex.Value.CancelBillingAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexBillingGet:
                return _officeVelleRex.Value.GetBillingAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexChangeServerPlan:
                return _officeVelleRex.Value.ChangeServerPlanAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexConnectEdge:
                return _officeVelleRex.Value.ConnectEdgeAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexCreateInvite:
                return _officeVelleRex.Value.CreateInviteAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexCreateLocalServer:
                return _officeVelleRex.Value.CreateLocalServerAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexCreateServer:
                return _officeVelleRex.Value.CreateServerAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexDeleteServer:
                return _officeVelleRex.Value.DeleteServerAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexDisconnectBackgroundEdge:
                return Task.FromResult(_officeVelleRex.Value.DisconnectBackgroundEdge(id, payload));
            // A literal command string must match what the UI sends character for character. If it
            // changes on one side only, the request is refused by the capability check or falls to
            // the default branch.
            case "office.vellerex.devImagePublish":
                return _officeVelleRex.Value.DevImagePublishAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeAddReaction:
                return _officeVelleRex.Value.EdgeAddReactionAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeCreateChannel:
                return _officeVelleRex.Value.EdgeCreateChannelAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeCreateRole:
                return _officeVelleRex.Value.EdgeCreateRoleAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeDeleteChannel:
                return _officeVelleRex.Value.EdgeDeleteChannelAsync(id, payload, ct);
            // The deleted-channel list, restore and purge commands use ClientsV2BridgeCommands
            // constants and are matched exactly like the MsgCommandsNames cases around them.
            case ClientsV2BridgeCommands.OfficeVelleRexEdgeListDeletedChannels:
                return _officeVelleRex.Value.EdgeListDeletedChannelsAsync(id, payload, ct);
            case ClientsV2BridgeCommands.OfficeVelleRexEdgeRestoreChannel:
                return _officeVelleRex.Value.EdgeRestoreChannelAsync(id, payload, ct);
            case ClientsV2BridgeCommands.OfficeVelleRexEdgePurgeDeletedChannels:
                return _officeVelleRex.Value.EdgePurgeDeletedChannelsAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeDeleteMessage:
                return _officeVelleRex.Value.EdgeDeleteMessageAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeDeleteRole:
                return _officeVelleRex.Value.EdgeDeleteRoleAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeGetChannelRoleOverrides:
                return _officeVelleRex.Value.EdgeGetChannelRoleOverridesAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeGetChannelMediaStorage:
                return _officeVelleRex.Value.EdgeGetChannelMediaStorageAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeGetMediaConfig:
                return _officeVelleRex.Value.EdgeGetMediaConfigAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeGetMediaSettings:
                return _officeVelleRex.Value.EdgeGetMediaSettingsAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeGetPresenceSnapshot:
                return _officeVelleRex.Value.EdgeGetPresenceSnapshotAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeJoinMedia:
                return _officeVelleRex.Value.EdgeJoinMediaAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeJoinRoom:
                return _officeVelleRex.Value.EdgeJoinRoomAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeLeaveRoom:
                return _officeVelleRex.Value.EdgeLeaveRoomAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeListChannels:
                return _officeVelleRex.Value.EdgeListChannelsAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeListGrants:
                return _officeVelleRex.Value.EdgeListGrantsAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeListMembers:
                return _officeVelleRex.Value.EdgeListMembersAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeListMessages:
                return _officeVelleRex.Value.EdgeListMessagesAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeListMyChannelReadStates:
                return _officeVelleRex.Value.EdgeListMyChannelReadStatesAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeListMyEffectivePermissions:
                return _officeVelleRex.Value.EdgeListMyEffectivePermissionsAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeListRoles:
                return _officeVelleRex.Value.EdgeListRolesAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeMarkChannelRead:
                return _officeVelleRex.Value.EdgeMarkChannelReadAsync(id, payload, ct);
            // Creating an edge upload and putting its data are separate commands, each with its
            // payload. Both use ClientsV2BridgeCommands constants.
            case ClientsV2BridgeCommands.OfficeVelleRexEdgeCreateUpload:
                return _officeVelleRex.Value.EdgeCreateUploadAsync(id, payload, ct);
            case ClientsV2BridgeCommands.OfficeVelleRexEdgePutUpload:
                return _officeVelleRex.Value.EdgePutUploadAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeSendMessage:
                return _officeVelleRex.Value.EdgeSendMessageAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeSetMyAlias:
                return _officeVelleRex.Value.EdgeSetMyAliasAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeRemoveReaction:
                return _officeVelleRex.Value.EdgeRemoveReactionAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeReportMessage:
                return _officeVelleRex.Value.EdgeReportMessageAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeListReports:
                return _officeVelleRex.Value.EdgeListReportsAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeResolveReport:
                return _officeVelleRex.Value.EdgeResolveReportAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeBanUser:
                return _officeVelleRex.Value.EdgeBanUserAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeKickMember:
                return _officeVelleRex.Value.EdgeKickMemberAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeLeaveServer:
                return _officeVelleRex.Value.EdgeLeaveServerAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeUnbanUser:
                return _officeVelleRex.Value.EdgeUnbanUserAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeListBans:
                return _officeVelleRex.Value.EdgeListBansAsync(id, payload, ct);
            // Blocking, unblocking and listing one's own blocks use ClientsV2BridgeCommands
            // constants, next to the ban commands that use MsgCommandsNames.
            case ClientsV2BridgeCommands.OfficeVelleRexEdgeBlockUser:
                return _officeVelleRex.Value.EdgeBlockUserAsync(id, payload, ct);
            case ClientsV2BridgeCommands.OfficeVelleRexEdgeUnblockUser:
                return _officeVelleRex.Value.EdgeUnblockUserAsync(id, payload, ct);
            case ClientsV2BridgeCommands.OfficeVelleRexEdgeListMyBlocks:
                return _officeVelleRex.Value.EdgeListMyBlocksAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeListContentFilterLists:
                return _officeVelleRex.Value.EdgeListContentFilterListsAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeCreateContentFilterList:
                return _officeVelleRex.Value.EdgeCreateContentFilterListAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeUpdateContentFilterList:
                return _officeVelleRex.Value.EdgeUpdateContentFilterListAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeDeleteContentFilterList:
                return _officeVelleRex.Value.EdgeDeleteContentFilterListAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeListContentFilterTerms:
                return _officeVelleRex.Value.EdgeListContentFilterTermsAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeAddContentFilterTerms:
                return _officeVelleRex.Value.EdgeAddContentFilterTermsAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeRemoveContentFilterTerms:
                return _officeVelleRex.Value.EdgeRemoveContentFilterTermsAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeSendReply:
                return _officeVelleRex.Value.EdgeSendReplyAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeSetChannelRoleOverrides:
                return _officeVelleRex.Value.EdgeSetChannelRoleOverridesAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeSetMediaSettings:
                return _officeVelleRex.Value.EdgeSetMediaSettingsAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeSetRoleGrants:
                return _officeVelleRex.Value.EdgeSetRoleGrantsAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeSetUserOverrides:
                return _officeVelleRex.Value.EdgeSetUserOverridesAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeSetVoiceState:
                return _officeVelleRex.Value.EdgeSetVoiceStateAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeUpdateChannel:
                return _officeVelleRex.Value.EdgeUpdateChannelAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexEdgeUpdateRole:
                return _officeVelleRex.Value.EdgeUpdateRoleAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexFinishServerPlanChange:
                return _officeVelleRex.Value.FinishServerPlanChangeAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexGetServer:
                return _officeVelleRex.Value.GetServerAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexSetBlockVolumeAutoScale:
                return _officeVelleRex.Value.SetBlockVolumeAutoScaleAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexSetStorageSpendCap:
                return _officeVelleRex.Value.SetStorageSpendCapAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexIncreaseBlockVolume:
                return _officeVelleRex.Value.IncreaseBlockVolumeAsync(id, payload, ct);
            case "office.vellerex.joinBrowsableServer":
                return _officeVelleRex.Value.JoinBrowsableServerAsync(id, payload, ct);
            case "office.vellerex.joinByInvite":
                return _officeVelleRex.Value.JoinByInviteAsync(id, payload, ct);
            // Getting the last selected server takes only the id; setting it takes the payload.
            case "office.vellerex.lastSelectedServer.get":
                return Task.FromResult(_officeVelleRex.Value.GetLastSelectedServer(id));
            case "office.vellerex.lastSelectedServer.set":
                return Task.FromResult(_officeVelleRex.Value.SetLastSelectedServer(id, payload));
            // Listing browsable servers, like the license template, membership, activity and
            // server lists below, takes no payload.
            case "office.vellerex.listBrowsableServers":
                return _officeVelleRex.Value.ListBrowsableServersAsync(id, ct);
            case MsgCommandsNames.OfficeVelleRexListInvites:
                return _officeVelleRex.Value.ListInvitesAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexListLicenseTemplates:
                return _officeVelleRex.Value.ListLicenseTemplatesAsync(id, ct);
            case MsgCommandsNames.OfficeVelleRexListMyMemberships:
                return _officeVelleRex.Value.ListMyMembershipsAsync(id, ct);
            case MsgCommandsNames.OfficeVelleRexListMyServerActivity:
                return _officeVelleRex.Value.ListMyServerActivityAsync(id, ct);
            case MsgCommandsNames.OfficeVelleRexListServers:
                return _officeVelleRex.Value.ListServersAsync(id, ct);
            case MsgCommandsNames.OfficeVelleRexPreviewInvite:
                return _officeVelleRex.Value.PreviewInviteAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexResetLocalServer:
                return _officeVelleRex.Value.ResetLocalServerAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexRevokeInvite:
                return _officeVelleRex.Value.RevokeInviteAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexSearchPublicServers:
                return _officeVelleRex.Value.SearchPublicServersAsync(id, payload, ct);
            // Notify state get and set are synchronous, both take the payload, and both use
            // ClientsV2BridgeCommands constants.
            case ClientsV2BridgeCommands.OfficeVelleRexNotifyStateGet:
                return Task.FromResult(_officeVelleRex.Value.GetNotifyState(id, payload));
            case ClientsV2BridgeCommands.OfficeVelleRexNotifyStateSet:
                return Task.FromResult(_officeVelleRex.Value.SetNotifyState(id, payload));
            case "office.vellerex.todoList.get":
                return Task.FromResult(_officeVelleRex.Value.GetTodoList(id, payload));
            case "office.vellerex.todoList.set":
                return Task.FromResult(_officeVelleRex.Value.SetTodoList(id, payload));
            case MsgCommandsNames.OfficeVelleRexUpdateServer:
                return _officeVelleRex.Value.UpdateServerAsync(id, payload, ct);
            case MsgCommandsNames.OfficeVelleRexWarmUpServer:
                return _officeVelleRex.Value.WarmUpServerAsync(id, payload, ct);
            // Cancelling a warm-up is synchronous and takes only the id, while starting one takes
            // the payload and token.
            case MsgCommandsNames.OfficeVelleRexWarmUpServerCancel:
                return Task.FromResult(_officeVelleRex.Value.CancelWarmUpServer(id));
            // OfficePing is answered by the drive service.
            case MsgCommandsNames.OfficePing:
                return _officeDrive.Value.PingAsync(id, ct);
            // Task board, card, sprint, comment, attachment, billing, customer binding, watching
            // and preference commands all go to the office tasks service. Billing get, user prefs
            // get, board listing and unwatch take no payload.
            case MsgCommandsNames.OfficeTasksAddComment:
                return _officeTasks.Value.AddCommentAsync(id, payload, ct);
            case MsgCommandsNames.OfficeTasksBillingActivate:
                return _officeTasks.Value.ActivateBillingAsync(id, payload, ct);
            case MsgCommandsNames.OfficeTasksBillingCancel:
                return _officeTasks.Value.CancelBillingAsync(id, payload, ct);
            case MsgCommandsNames.OfficeTasksBillingGet:
                return _officeTasks.Value.GetBillingAsync(id, ct);
            case MsgCommandsNames.OfficeTasksBindCustomer:
                return _officeTasks.Value.BindCustomerAsync(id, payload, ct);
            case MsgCommandsNames.OfficeTasksCreateBoard:
                return _officeTasks.Value.CreateBoardAsync(id, payload, ct);
            case MsgCommandsNames.OfficeTasksCreateCard:
                return _officeTasks.Value.CreateCardAsync(id, payload, ct);
            case MsgCommandsNames.OfficeTasksCreateSprint:
                return _officeTasks.Value.CreateSprintAsync(id, payload, ct);
            case MsgCommandsNames.OfficeTasksDeleteAttachment:
                return _officeTasks.Value.DeleteAttachmentAsync(id, payload, ct);
            case MsgCommandsNames.OfficeTasksDeleteBoard:
                return _officeTasks.Value.DeleteBoardAsync(id, payload, ct);
            case MsgCommandsNames.OfficeTasksDeleteCard:
                return _officeTasks.Value.DeleteCardAsync(id, payload, ct);
            case MsgCommandsNames.OfficeTasksDeleteSprint:
                return _officeTasks.Value.DeleteSprintAsync(id, payload, ct);
            case MsgCommandsNames.OfficeTasksGetBoard:
                return _officeTasks.Value.GetBoardAsync(id, payload, ct);
            case MsgCommandsNames.OfficeTasksGetCard:
                return _officeTasks.Value.GetCardAsync(id, payload, ct);
            case MsgCommandsNames.OfficeTasksGetUserPrefs:
                return _officeTasks.Value.GetUserPrefsAsync(id, ct);
            case MsgCommandsNames.OfficeTasksListBoards:
                return _officeTasks.Value.ListBoardsAsync(id, ct);
            case MsgCommandsNames.OfficeTasksListCards:
                return _officeTasks.Value.ListCardsAsync(id, payload, ct);
            case MsgCommandsNames.OfficeTasksListSprints:
                return _officeTasks.Value.ListSprintsAsync(id, payload, ct);
            case MsgCommandsNames.OfficeTasksMoveCard:
                return _officeTasks.Value.MoveCardAsync(id, payload, ct);
            case MsgCommandsNames.OfficeTasksPromoteAttachment:
                return _officeTasks.Value.PromoteAttachmentAsync(id, payload, ct);
            case MsgCommandsNames.OfficeTasksSetCardSprint:
                return _officeTasks.Value.SetCardSprintAsync(id, payload, ct);
            case MsgCommandsNames.OfficeTasksSetUserPrefs:
                return _officeTasks.Value.SetUserPrefsAsync(id, payload, ct);
            case MsgCommandsNames.OfficeTasksUnbindCustomer:
                return _officeTasks.Value.UnbindCustomerAsync(id, payload, ct);
            case MsgCommandsNames.OfficeTasksUnwatchBoard:
                return _officeTasks.Value.UnwatchBoardAsync(id, ct);
            case MsgCommandsNames.OfficeTasksUpdateBoardSettings:
                return _officeTasks.Value.UpdateBoardSettingsAsync(id, payload, ct);
            case MsgCommandsNames.OfficeTasksUpdateCard:
                return _officeTasks.Value.UpdateCardAsync(id, payload, ct);
            case MsgCommandsNames.OfficeTasksUpdateSprint:
                return _officeTasks.Value.UpdateSprintAsync(id, payload, ct);
            case MsgCommandsNames.OfficeTasksUploadAttachment:
                return _officeTasks.Value.UploadAttachmentAsync(id, payload, ct);
            case MsgCommandsNames.OfficeTasksViewAttachment:
                return _officeTasks.Value.ViewAttachmentAsync(id, payload, ct);
            case MsgCommandsNames.OfficeTasksWatchBoard:
                return _officeTasks.Value.WatchBoardAsync(id, payload, ct);
            // API key commands go to their own service; listing is the only one without a payload.
            case MsgCommandsNames.OrgApiKeysCreate:
                return _orgApiKeys.Value.CreateAsync(id, payload, ct);
            case MsgCommandsNames.OrgApiKeysDetail:
                return _orgApiKeys.Value.GetDetailAsync(id, payload, ct);
            case MsgCommandsNames.OrgApiKeysList:
                return _orgApiKeys.Value.ListAsync(id, ct);
            case MsgCommandsNames.OrgApiKeysPermissionsUpdate:
                return _orgApiKeys.Value.UpdatePermissionsAsync(id, payload, ct);
            case MsgCommandsNames.OrgApiKeysRevoke:
                return _orgApiKeys.Value.RevokeAsync(id, payload, ct);
            // Loading France org compliance has its own service, separate from the e-invoicing
            // compliance service above, and takes no payload.
            case MsgCommandsNames.OrgComplianceFranceLoad:
                return _franceOrgCompliance.Value.LoadAsync(id, ct);
            // Org management, member roles, namespaces, profile, roles and service invoices go to
            // the org admin service. Load, list and clear commands take no payload.
            case MsgCommandsNames.OrgManageLoad:
                return _orgAdmin.Value.LoadManageOrgAsync(id, ct);
            case MsgCommandsNames.OrgMemberRolesAssign:
                return _orgAdmin.Value.AssignMemberRoleAsync(id, payload, ct);
            case MsgCommandsNames.OrgMemberRolesLoad:
                return _orgAdmin.Value.LoadMemberRolesAsync(id, payload, ct);
            case MsgCommandsNames.OrgMemberRolesUnassign:
                return _orgAdmin.Value.UnassignMemberRoleAsync(id, payload, ct);
            case MsgCommandsNames.OrgNamespacesCreate:
                return _orgAdmin.Value.CreateNamespaceAsync(id, payload, ct);
            case MsgCommandsNames.OrgNamespacesList:
                return _orgAdmin.Value.ListNamespacesAsync(id, ct);
            case MsgCommandsNames.OrgProfileClearPicture:
                return _orgAdmin.Value.ClearProfilePictureAsync(id, ct);
            case MsgCommandsNames.OrgProfileLoad:
                return _orgAdmin.Value.LoadProfileAsync(id, ct);
            case MsgCommandsNames.OrgProfileSave:
                return _orgAdmin.Value.SaveProfileAsync(id, payload, ct);
            case MsgCommandsNames.OrgProfileSetDateOfBirth:
                return _orgAdmin.Value.SetDateOfBirthAsync(id, payload, ct);
            case MsgCommandsNames.OrgProfileSetPicture:
                return _orgAdmin.Value.SetProfilePictureAsync(id, payload, ct);
            case MsgCommandsNames.OrgRolesCreate:
                return _orgAdmin.Value.CreateRoleAsync(id, payload, ct);
            case MsgCommandsNames.OrgRolesDelete:
                return _orgAdmin.Value.DeleteRoleAsync(id, payload, ct);
            case MsgCommandsNames.OrgRolesDetail:
                return _orgAdmin.Value.LoadRoleDetailAsync(id, payload, ct);
            case MsgCommandsNames.OrgRolesList:
                return _orgAdmin.Value.ListRolesAsync(id, ct);
            case MsgCommandsNames.OrgRolesPermissionSet:
                return _orgAdmin.Value.SetRolePermissionAsync(id, payload, ct);
            case MsgCommandsNames.OrgRolesRename:
                return _orgAdmin.Value.RenameRoleAsync(id, payload, ct);
            case MsgCommandsNames.OrgServiceInvoicesList:
                return _orgAdmin.Value.ListServiceInvoicesAsync(id, payload, ct);
            case MsgCommandsNames.OrgServiceInvoicesPdf:
                return _orgAdmin.Value.GetServiceInvoicePdfAsync(id, payload, ct);
            // Local SumUp payments start and complete on the native service. The SumUp checkout
            // start above goes to the checkout service instead.
            case MsgCommandsNames.PaymentsSumUpLocalComplete:
                return _native.Value.SumUpLocalCompleteAsync(id, payload, ct);
            case MsgCommandsNames.PaymentsSumUpLocalStart:
                return _native.Value.SumUpLocalStartAsync(id, payload, ct);
            // Ping is answered here without touching any service. Answer serialises the anonymous
            // object into a JSON element holding a single true pong property.
            case MsgCommandsNames.Ping:
                return Answer(new { pong = true });
            // Product, barcode and tag commands go to the products service, each with the payload
            // and token.
            case MsgCommandsNames.ProductsBarcodesBind:
                return _products.Value.BarcodesBindAsync(id, payload, ct);
            case MsgCommandsNames.ProductsBarcodesDelete:
                return _products.Value.BarcodesDeleteAsync(id, payload, ct);
            case MsgCommandsNames.ProductsBarcodesLoad:
                return _products.Value.BarcodesLoadAsync(id, payload, ct);
            case MsgCommandsNames.ProductsBarcodesWakeDevices:
                return _products.Value.BarcodesWakeDevicesAsync(id, payload, ct);
            case MsgCommandsNames.ProductsDelete:
                return _products.Value.DeleteAsync(id, payload, ct);
            case MsgCommandsNames.ProductsEditorLoad:
                return _products.Value.EditorLoadAsync(id, payload, ct);
            case MsgCommandsNames.ProductsEditorSave:
                return _products.Value.EditorSaveAsync(id, payload, ct);
            case MsgCommandsNames.ProductsList:
                return _products.Value.ListAsync(id, payload, ct);
            case MsgCommandsNames.ProductsTagsSearch:
                return _products.Value.TagsSearchAsync(id, payload, ct);
            // Settings commands go to the settings service, except the hardware acceleration pair
            // that the accounts service answers. Commands without a payload here load or read
            // state.
            case MsgCommandsNames.SettingsAuditDateRangeDefault:
                return _settings.Value.LoadAuditDateRangeDefaultAsync(id, ct);
            case MsgCommandsNames.SettingsAuditLogsLoad:
                return _settings.Value.LoadUserAuditLogsAsync(id, payload, ct);
            case MsgCommandsNames.SettingsAuditUsersLoad:
                return _settings.Value.LoadAuditUsersAsync(id, ct);
            case MsgCommandsNames.SettingsBillIdPrefixSet:
                return _settings.Value.SetBillIdPrefixAsync(id, payload, ct);
            case MsgCommandsNames.SettingsAccountDeletionRequestGet:
                return _settings.Value.GetAccountDeletionRequestAsync(id, ct);
            case MsgCommandsNames.SettingsAccountDeletionRequestCreate:
                return _settings.Value.CreateAccountDeletionRequestAsync(id, payload, ct);
            case MsgCommandsNames.SettingsConnectMobileQr:
                return _settings.Value.GenerateConnectMobileQrAsync(id, ct);
            case MsgCommandsNames.SettingsConnectMobileStatus:
                return _settings.Value.CheckConnectMobileBridgeStatusAsync(id, payload, ct);
            // Both debug log commands pass ClientsV2NativeCtLogger.LogDumpPath, so the settings
            // service exports or reads from the path the native logger exposes. Both run
            // synchronously.
            case MsgCommandsNames.SettingsDebugLogsExport:
                return Task.FromResult(_settings.Value.ExportDebugLogs(id, ClientsV2NativeCtLogger.LogDumpPath));
            case MsgCommandsNames.SettingsDebugLogsRead:
                return Task.FromResult(_settings.Value.ReadDebugLogs(id, ClientsV2NativeCtLogger.LogDumpPath));
            case MsgCommandsNames.SettingsDefaultTaxSet:
                return _settings.Value.SetDefaultTaxAsync(id, payload, ct);
            // Hardware acceleration get and set are synchronous calls on the accounts service, not
            // the settings service.
            case MsgCommandsNames.SettingsHardwareAccelerationGet:
                return Task.FromResult(_accounts.Value.GetHardwareAcceleration(id));
            case MsgCommandsNames.SettingsHardwareAccelerationSet:
                return Task.FromResult(_accounts.Value.SetHardwareAcceleration(id, payload));
            // The hub context is a synchronous settings lookup with no payload.
            case MsgCommandsNames.SettingsHubContext:
                return Task.FromResult(_settings.Value.HubContext(id));
            case MsgCommandsNames.SettingsLegalLoad:
                return _settings.Value.LoadLegalInfoAsync(id, ct);
            // ApplyLegalRegistrationCountryAsync is wrapped in Task.FromResult, so it returns its
            // response directly and receives no token.
            case MsgCommandsNames.SettingsLegalRegistrationCountryApply:
                return Task.FromResult(_settings.Value.ApplyLegalRegistrationCountryAsync(id, payload));
            case MsgCommandsNames.SettingsLegalSave:
                return _settings.Value.SaveLegalInfoAsync(id, payload, ct);
            case MsgCommandsNames.SettingsMembersInvite:
                return _settings.Value.InviteMemberAsync(id, payload, ct);
            case MsgCommandsNames.SettingsMembersLoad:
                return _settings.Value.LoadMembersAsync(id, ct);
            case MsgCommandsNames.SettingsMembersRemove:
                return _settings.Value.RemoveMemberAsync(id, payload, ct);
            // Adding a Stripe payment method is a begin and complete pair, and only begin receives
            // the via tag. Opening store subscription management and the payment link further down
            // also receive it.
            case MsgCommandsNames.SettingsPaymentMethodsAddStripeBegin:
                return _settings.Value.BeginAddStripePaymentMethodAsync(id, payload, viaTag, ct);
            case MsgCommandsNames.SettingsPaymentMethodsAddStripeComplete:
                return _settings.Value.CompleteAddStripePaymentMethodAsync(id, payload, ct);
            case MsgCommandsNames.SettingsPaymentMethodsLoad:
                return _settings.Value.LoadPaymentMethodsAsync(id, ct);
            case MsgCommandsNames.SettingsPaymentMethodsRemove:
                return _settings.Value.RemovePaymentMethodAsync(id, payload, ct);
            case MsgCommandsNames.SettingsPaymentMethodsSetPreferred:
                return _settings.Value.SetPreferredPaymentMethodAsync(id, payload, ct);
            case MsgCommandsNames.SettingsStripeApiKeySet:
                return _settings.Value.SetStripeApiKeyAsync(id, payload, ct);
            case MsgCommandsNames.SettingsStripeOnboardBegin:
                return _settings.Value.BeginStripeOnboardingAsync(id, payload, ct);
            case MsgCommandsNames.SettingsStripeStatus:
                return _settings.Value.LoadStripeStatusAsync(id, ct);
            case MsgCommandsNames.SettingsSubscriptionCancel:
                return _settings.Value.CancelSubscriptionAsync(id, ct);
            // Beginning an IAP subscription is a synchronous settings call that takes only the id.
            case MsgCommandsNames.SettingsSubscriptionIapSubscribe:
                return Task.FromResult(_settings.Value.BeginIapSubscribe(id));
            case MsgCommandsNames.SettingsSubscriptionLoad:
                return _settings.Value.LoadSubscriptionAsync(id, ct);
            case MsgCommandsNames.SettingsSubscriptionManageStore:
                return _settings.Value.OpenStoreSubscriptionManagementAsync(id, viaTag, ct);
            case MsgCommandsNames.SettingsSubscriptionPaymentLinkOpen:
                return _settings.Value.OpenSubscriptionPaymentLinkAsync(id, viaTag, ct);
            case MsgCommandsNames.SettingsSubscriptionPaymentStatus:
                return _settings.Value.GetSubscriptionPaymentStatusAsync(id, ct);
            case MsgCommandsNames.SettingsSubscriptionPrices:
                return _settings.Value.LoadStripeSeatPricesAsync(id, ct);
            case MsgCommandsNames.SettingsSubscriptionSave:
                return _settings.Value.SaveSubscriptionAsync(id, payload, ct);
            case MsgCommandsNames.SettingsTerminalsLoad:
                return _settings.Value.LoadTerminalsAsync(id, ct);
            case MsgCommandsNames.SettingsTerminalsPairStripe:
                return _settings.Value.PairStripeTerminalAsync(id, payload, ct);
            // The settings timezone list is synchronous with no payload; setting the timezone is
            // asynchronous and takes the payload.
            case MsgCommandsNames.SettingsTimezoneList:
                return Task.FromResult(_settings.Value.ListTimezones(id));
            case MsgCommandsNames.SettingsTimezoneSet:
                return _settings.Value.SetTimezoneAsync(id, payload, ct);
            // Submitting a support ticket is the only command routed to the support service.
            case MsgCommandsNames.SupportTicketSubmit:
                return _support.Value.SubmitTicketAsync(id, payload, ct);
            // Bill template listing, editing, previews, saving and default selection go to the
            // bill templates service. Setting the export language is its only synchronous command.
            case MsgCommandsNames.TemplatesDelete:
                return _billTemplates.Value.DeleteAsync(id, payload, ct);
            case MsgCommandsNames.TemplatesEditorLoad:
                return _billTemplates.Value.LoadEditorAsync(id, payload, ct);
            case MsgCommandsNames.TemplatesExportLanguageSet:
                return Task.FromResult(_billTemplates.Value.SetExportLanguage(id, payload));
            case MsgCommandsNames.TemplatesList:
                return _billTemplates.Value.ListAsync(id, ct);
            case MsgCommandsNames.TemplatesPreviewImage:
                return _billTemplates.Value.PreviewImageAsync(id, payload, ct);
            case MsgCommandsNames.TemplatesPreviewPdf:
                return _billTemplates.Value.PreviewPdfAsync(id, payload, ct);
            case MsgCommandsNames.TemplatesSave:
                return _billTemplates.Value.SaveAsync(id, payload, ct);
            case MsgCommandsNames.TemplatesSetDefault:
                return _billTemplates.Value.SetDefaultAsync(id, payload, ct);
            // Opening the client meter is a synchronous native call with the payload.
            case MsgCommandsNames.ToolsClientMeterOpen:
                return Task.FromResult(_native.Value.OpenClientMeter(id, payload));
            // The dev seeding and debug commands are routed like every other command, and nothing
            // in this switch gates them, so only the capability check above decides whether they
            // run. Bill seeding goes to the bill service, credits and rate limits to the dev
            // service, PDP and Peppol debugging to the France PDP debug service, and shop product
            // seeding to the products service.
            case MsgCommandsNames.DevBillsSeed:
                return _bills.Value.SeedDevBillsAsync(id, payload, ct);
            case MsgCommandsNames.DevBillsSeedBulk:
                return _bills.Value.SeedDevBillsBulkAsync(id, payload, ct);
            case MsgCommandsNames.DevCreditsSeed:
                return _dev.Value.SeedOrgCreditsAsync(id, payload, ct);
            case MsgCommandsNames.DevFrancePdpIncomingList:
                return _francePdpDebug.Value.ListIncomingInvoicesAsync(id, payload, ct);
            case MsgCommandsNames.DevFrancePdpLifecycleSend:
                return _francePdpDebug.Value.SendDebugLifecycleNotificationAsync(id, payload, ct);
            // Each LocalMock variant calls a method that emits a mock webhook, while its plain
            // counterpart calls the matching send method. All of them pass the payload and token.
            case MsgCommandsNames.DevFrancePdpLifecycleSendLocalMock:
                return _francePdpDebug.Value.EmitLifecycleMockWebhookAsync(id, payload, ct);
            case MsgCommandsNames.DevFrancePdpSelfBilledSend:
                return _francePdpDebug.Value.SendDebugSelfBilledDocumentAsync(id, payload, ct);
            case MsgCommandsNames.DevFrancePdpSelfBilledSendLocalMock:
                return _francePdpDebug.Value.EmitMockWebhookAsync(id, payload, ct);
            case MsgCommandsNames.DevPeppolLabOutboxList:
                return _francePdpDebug.Value.ListDebugPeppolOutboxAsync(id, payload, ct);
            case MsgCommandsNames.DevRateLimitsClear:
                return _dev.Value.ClearRateLimitEventsAsync(id, ct);
            case MsgCommandsNames.DevShopProductsSeed:
                return _products.Value.DevSeedAsync(id, ct);
            // Reached only for a command that passed the capability check but has no case. The
            // reply is a plain failure without the CapabilityUnsupported code, so the UI can tell
            // it apart from a refusal.
            default:
                return Task.FromResult(new BridgeInvokeResponse(
                    id,
                    false,
                    null,
                    $"Unknown bridge command: {request.Command}"));
        }

        // Builds a successful reply from any value by serialising it to a JsonElement with the
        // shared bridge JSON options. It is used for the capabilities and ping answers.
        Task<BridgeInvokeResponse> Answer(object value) =>
            Task.FromResult(new BridgeInvokeResponse(
                id, true, JsonSerializer.SerializeToElement(value, ClientsV2BridgeJson.Options)));

        // Builds a failed reply with no result and the CapabilityUnsupported code, used for
        // registry refusals and, through UpdaterDisabled, for a missing updater. It returns a
        // plain response, so callers wrap it in a task where a task is needed.
        BridgeInvokeResponse Refuse(string error) =>
            new(id, false, null, error, ClientsV2BridgeErrorCodes.CapabilityUnsupported);

        // The updater exists only when the host enabled it.
        Task<BridgeInvokeResponse> UpdaterDisabled() =>
            Task.FromResult(Refuse("The app updater is not enabled on this host."));
    }
}
