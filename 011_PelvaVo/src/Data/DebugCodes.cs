namespace PelvaVo.Data;

/// <summary>
/// Codes travel to clients and logs; keep each number unchanged once published.
/// </summary>
public static class DebugCodes
{
    /// <summary>
    /// Fallback code for errors without a more specific entry.
    /// </summary>
    public const int GenericError = 100;


    /// <summary>
    /// Codes are grouped by range; place new codes in the matching block.
    /// </summary>
    public const int Unauthorized = 1001;
    public const int NotFound = 2001;

    public const int Cancelled = 2002;


    /// <summary>
    /// Raised for payment gateway failures not covered by a more specific code.
    /// </summary>
    public const int StripeError = 5010;
    
    /// <summary>
    /// This org needs a stripe account before doing this.
    /// </summary>
    public const int RequiresStripeConnect = 6001;

    /// <summary>
    /// Shares the 600x block with RequiresStripeConnect.
    /// </summary>
    public const int AzureTopicCreationError = 6002;
    /// <summary>
    /// Request throttled - wait before retrying.
    /// </summary>
    public const int BackOff = 4290;

    /// <summary>
    /// Same value as NoValidDataInput below; a receiver cannot tell the two apart by number.
    /// </summary>
    public const int VaultSecretNotFound = 12001;
    /// <summary>
    /// Three-digit value, outside the grouped blocks used elsewhere.
    /// </summary>
    public const int KeyVaultConnectionFailed = 593;

    public const int AppleAppStorePaymentUnverified = 10001;
    public const int PurchaseAlreadyFulfilled = 10002;
    /// <summary>
    /// CouldNotGenerateJwt and CouldNotVerifyTransactionId share 10003, so the number alone cannot
    /// distinguish them.
    /// </summary>
    public const int CouldNotGenerateJwt = 10003;
    public const int CouldNotVerifyTransactionId = 10003;
    public const int AppleRequestError = 10004;
    
    public const int LegalInfoMissing = 11005;
    

    /// <summary>
    /// Shares 12001 with VaultSecretNotFound.
    /// </summary>
    public const int NoValidDataInput = 12001;
    public const int BatchUploadError = 12002;

    /// <summary>
    /// 14000 block covers org plans, bill credits, overages and in-app purchase polling.
    /// </summary>
    public const int OrgPlanUnknownKeyProvider = 14000;
    public const int OrgPlanCatalogPlanKeyBackfill = 14001;
    public const int OrgPlanAllowMeteredOveragesSet = 14002;
    public const int BillCreditConsumed = 14003;
    public const int BillOverageRecordCreated = 14004;
    public const int BillCreationRequiresCreditPurchase = 14005;
    public const int BillOverageTransactionFailed = 14006;
    public const int BillOverageMeterQueued = 14007;
    public const int IapPlanIdMismatch = 14008;
    public const int IapPlanAttachCatalogKey = 14009;
    public const int IssuerIncludedBillsResolved = 14010;
    public const int IapPlayBasePlanIdMissing = 14011;
    public const int IssuerUnknownCatalogDeferred = 14012;
    public const int IapPlaySubscriptionRejected = 14013;
    public const int IapPollUninterpretable = 14016;
    public const int IapPollConfigurationError = 14017;
    public const int IapPollInvalidStoreId = 14018;
    public const int IssuerEmailCreditsIssued = 14019;
    public const int MeterDeliveryPermanentlyRejected = 14020;
    /// <summary>
    /// Declared out of numeric order; 14014 and 14015 sit between 14013 and 14016.
    /// </summary>
    public const int StripeSeatCatalogNotReady = 14014;
    public const int StripeSeatVariantUnknown = 14015;

    /// <summary>
    /// The org already has a France PDP mandate attempt; Free plan cannot submit another.
    /// </summary>
    public const int FranceMandateAlreadySubmitted = 15000;
    /// <summary>
    /// 15001 to 15003 cover document replacement in the submitted, validated and active submission
    /// states.
    /// </summary>
    public const int FranceMandateSubmittedDocumentReplacement = 15001;
    public const int FranceMandateValidatedDocumentReplacement = 15002;
    public const int FranceMandateActiveSubmissionDocumentReplacement = 15003;

    /// <summary>
    /// Failed to attach a mandate document after clearing stale paired document metadata.
    /// </summary>
    public const int FranceMandatePairedDocumentAttachRollback = 15004;

    /// <summary>
    /// The France PDP schema is not ready.
    /// </summary>
    public const int FrancePdpSchemaNotReady = 15005;

    /// <summary>
    /// A France PDP billing profile requires a selected organization country.
    /// </summary>
    public const int FranceBillingOrgCountryRequired = 15006;

    /// <summary>
    /// The bill must be paid before a France PDP invoice can be generated.
    /// </summary>
    public const int FranceBillingBillNotPaid = 15007;

    /// <summary>
    /// The merchandise classification is not set (Goods) or Services.
    /// </summary>
    public const int FranceBillingMerchandiseKindInvalid = 15008;

    /// <summary>
    /// The payment date is required when the bill is fully paid.
    /// </summary>
    public const int FranceBillingPaymentDateRequired = 15009;

    /// <summary>
    /// The payment date must be today or earlier (do not know the future, yet).
    /// </summary>
    public const int FranceBillingPaymentDateInFuture = 15010;

    /// <summary>
    /// Raised when the mandate failure notification itself cannot be delivered.
    /// </summary>
    public const int FranceMandateFailureNotificationFailed = 15011;

    /// <summary>
    /// Distinct from the missing (15009) and future (15010) payment date codes.
    /// </summary>
    public const int FranceBillingPaymentDateInvalid = 15012;

    /// <summary>
    /// A request was rejected because a queued France PDP delivery state is not current.
    /// </summary>
    public const int FranceMandateStaleQueueGuard = 15013;

    /// <summary>
    /// A request requires an active eInvoicing subscription component.
    /// </summary>
    public const int FranceEInvoicingSubscriptionRequired = 15014;

    /// <summary>
    /// A France PEPPOL participant is already assigned to another organization.
    /// </summary>
    public const int FranceMandatePeppolParticipantReserved = 15015;

    /// <summary>
    /// A France PEPPOL signed confirmation could not be accepted after remote persistence.
    /// </summary>
    public const int FranceMandateSignedConfirmationFailed = 15016;
    /// <summary>
    /// Identity return codes 15017 to 15019 continue the France e-invoicing block.
    /// </summary>
    public const int EInvoicingIdentityReturnMalformedPayload = 15017;
    public const int EInvoicingIdentityReturnTargetRejected = 15018;
    public const int FranceIdentityVerificationNotificationFailed = 15019;
    /// <summary>
    /// 15020 is for bills; the matching cost code is 15029, not the next number.
    /// </summary>
    public const int ExternallyIssuedBillImmutable = 15020;
    public const int ExternallyIssuedCostImmutable = 15029;
    /// <summary>
    /// 15021 to 15028 cover webhook secret handling; 15026 is not used here.
    /// </summary>
    public const int DokapiWebhookSecretReadFailed = 15021;
    public const int DokapiWebhookSecretDecryptFailed = 15022;
    public const int DokapiWebhookSecretEncryptFailed = 15023;
    public const int DokapiWebhookSecretLockNotExclusive = 15024;
    public const int DokapiWebhookSecretPersistFailed = 15025;
    public const int DokapiWebhookSecretBlankValue = 15027;
    public const int DokapiWebhookSecretMissing = 15028;
    /// <summary>
    /// Action, support and activation codes jump to the 15105 range.
    /// </summary>
    public const int FranceMandateActionRequired = 15105;

    /// <summary>
    /// A France PDP mandate requires customer-service intervention.
    /// </summary>
    public const int FranceMandateSupportInterventionRequired = 15106;

    /// <summary>
    /// A France PDP mandate activated notification failed.
    /// </summary>
    public const int FranceMandateActivatedNotificationFailed = 15107;
    /// <summary>
    /// Raised when lifecycle events were required but not loaded for the bill.
    /// </summary>
    public const int BillLifecycleEventsNotLoaded = 15108;
    /// <summary>
    /// Bill and cost variants use 15109 and 15113.
    /// </summary>
    public const int ExternallyIssuedBillStatusTargetNotAllowed = 15109;
    public const int ExternallyIssuedCostStatusTargetNotAllowed = 15113;

    /// <summary>
    /// 16026 to 16034 pair with the BillPdfLogEvents names for the same failures.
    /// </summary>
    public const int BillPdfBillNotFound = 16026;
    public const int BillPdfTemplateMissing = 16027;
    public const int BillPdfPermissionDenied = 16028;
    public const int BillPdfDateConversionFailed = 16029;
    public const int BillPdfDocumentBuildFailed = 16030;
    public const int BillPdfRenderFailed = 16031;
    public const int BillPdfRenderEmpty = 16032;
    public const int BillPdfRpcUnhandled = 16033;
    public const int BillPdfAssetLoadFailed = 16034;
    /// <summary>
    /// 16035 to 16038 cover issue, availability and revocation failures for Mrat.
    /// </summary>
    public const int MratInvalid = 16035;
    public const int MratIssueRejected = 16036;
    public const int MratIssueUnavailable = 16037;
    public const int MratRevokeFailed = 16038;
    /// <summary>
    /// A struct or org master-database migration is already in progress; the operation cannot proceed until the other run finishes.
    /// </summary>
    public const int MasterDbMigrationInProgress = 16039;

    /// <summary>
    /// 16040 to 16046 cover profile picture and public file failures.
    /// </summary>
    public const int ProfilePictureTooLarge = 16040;
    public const int ProfilePictureUnsupportedImage = 16041;
    public const int ProfilePictureNoOrg = 16042;
    public const int ProfilePictureNoNamespace = 16043;
    public const int ProfilePictureConflict = 16044;
    public const int ProfilePictureStoreFailed = 16045;
    public const int PublicFileUnavailable = 16046;

    /// <summary>
    /// The Windows OS build does not support WGC / the Media Foundation pipeline.
    /// </summary>
    public const int WgcUnsupported = 16207;

    /// <summary>
    /// WGC initialization was access-denied.
    /// </summary>
    public const int WgcAccessDenied = 16208;

    /// <summary>
    /// Any other WGC initialization failure.
    /// </summary>
    public const int WgcOther = 16209;

    /// <summary>
    /// No compatible hardware H.264 encoder is present.
    /// </summary>
    public const int NoVideoEncoder = 16210;

    /// <summary>
    /// A present hardware H.264 encoder lacks the populated allowlist marker.
    /// </summary>
    public const int VideoEncoderNotAllowlisted = 16211;

    /// <summary>
    /// A hardware encoder failed to open or initialize.
    /// </summary>
    public const int HardwareEncoderOpenFailed = 16212;

    /// <summary>
    /// A hardware encoder lacks exact CBR rate-control support.
    /// </summary>
    public const int HardwareEncoderCbrUnsupported = 16213;

    /// <summary>
    /// The negotiated video tuner size does not match the source D3D resource.
    /// </summary>
    public const int VideoEncoderInputMismatch = 16214;

    /// <summary>
    /// An initialized Opus encoder rejected PCM encoding after the graph started.
    /// </summary>
    public const int OpusEncodeFailed = 16215;

    /// <summary>
    /// An initialized video encoder rejected sample processing after the graph started.
    /// </summary>
    public const int VideoEncoderEncodeFailed = 16216;

    /// <summary>
    /// The requested Screen Record capture resolution mode is not supported.
    /// </summary>
    public const int CaptureResolutionModeUnsupported = 16218;
    /// <summary>
    /// Highest code here; it stands alone in the 18000 range.
    /// </summary>
    public const int DriveInlineViewNotSupported = 18430;
}

/// <summary>
/// Plan keys are compared as exact strings; note the mixed casing between "stripe" and the others.
/// </summary>
public static class OrgPlanKey
{
    public const string Stripe = "stripe";
    public const string Pro = "Pro";
    public const string FranceBasicMonthly = "FranceBasicMonthly";
    public const string FranceBasicQuarterly = "FranceBasicQuarterly";
    public const string FranceBasicYearly = "FranceBasicYearly";
}
