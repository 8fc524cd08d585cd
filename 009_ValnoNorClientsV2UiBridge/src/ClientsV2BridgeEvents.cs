namespace ValnoNor.ClientsV2.UiBridge;

/// <summary>
/// Canonical string names for every host→UI push event. Kept next to
/// <see cref="ClientsV2BridgeCommands"/> because both form one flat wire namespace and the TS
/// side has a single union covering them.
/// </summary>
public static class ClientsV2BridgeEvents
{
    // ––– Host → UI (push events) –––
    public const string SessionChanged = "session.changed";
    /// <summary>
    /// Push events share one flat namespace with commands, so a new name must not equal any command
    /// string.
    /// </summary>
    public const string AuthLoggedIn = "auth.loggedIn";
    public const string AuthLoggedOut = "auth.loggedOut";
    public const string InitRoute = "init.route";
    public const string UiToast = "ui.toast";
    /// <summary>
    /// Melvotec mode waiting signal; its mode comes from ClientsV2MelvotecModeId, which is a string on
    /// the wire.
    /// </summary>
    public const string AuthMelvotecWaiting = "auth.melvotec.waiting";

    // ––– Background-op progress (AsyncQueue batch scans, XsDriveoffice content fetch) –––
    public const string BillsExplorerProgress = "bills.explorer.progress";
    /// <summary>
    /// Only desktop hosts run app.update commands, so only they have reason to emit this.
    /// </summary>
    public const string AppUpdateProgress = "app.update.progress";
    public const string BusinessCostsBatchScanProgress = "businessCosts.batchScan.progress";
    /// <summary>
    /// A poll event beside the progress event; the UI subscribes to each name separately.
    /// </summary>
    public const string BusinessCostsBatchScanPoll = "businessCosts.batchScan.poll";
    public const string DataExportZipProgress = "data.export.zip.progress";
    public const string DataExportHistoryDownloadProgress = "data.export.history.download.progress";
    /// <summary>
    /// Carries file bytes in pieces rather than progress; a bad piece maps to
    /// ARTIFACT_CHUNK_INVALID.
    /// </summary>
    public const string DataExportZipFileChunk = "data.export.zip.fileChunk";
    /// <summary>
    /// Follows settings.paymentMethods.addStripe.begin and complete, which are desktop only.
    /// </summary>
    public const string SettingsPaymentMethodsAddStripeCompleted = "settings.paymentMethods.addStripe.completed";
    public const string OfficeDriveUploadProgress = "office.drive.upload.progress";
    public const string OfficeDriveFetchContentProgress = "office.drive.fetchContent.progress";
    // XsDriveoffice doc mirror (XsOfficeAssistant) — ev.payload.data:
    // { activeUse, session:{expiresUtcMs,permissions[]}, lastTickWriteError,
    //   lastTickWriteSeedError, seededFromStore, started, writeToken }.
    public const string OfficeDriveXsdocChanged = "office.drive.xsdoc.changed";
    /// <summary>
    /// Board state change push; subscribers match the full dotted name exactly.
    /// </summary>
    public const string OfficeTasksBoardChanged = "office.tasks.board.changed";

    /// <summary>
    /// Chat events use the same "office.vellerex" prefix as the commands they follow.
    /// </summary>
    public const string OfficeVelleRexWarmUpProgress = "office.vellerex.warmup.progress";
    public const string OfficeVelleRexEdgeChatEvent = "office.vellerex.edge.chatEvent";
    public const string OfficeVelleRexEdgeHubState = "office.vellerex.edge.hubState";
    public const string OfficeVelleRexEdgeUploadProgress = "office.vellerex.edge.uploadProgress";

    // MetaOfficeOffline: native → V2 UI after SumUp status=ok or cancelled when a mobile JS callback awaited.
    public const string PaymentsSumUpMobileCallback = "payments.sumup.mobile.callback";

    // Push event: e-invoicing identity return (native → UI subscribers).
    public const string EinvoicingIdentityReturned = "einvoicing.identity.returned";
}
