/*
 * Supplies localized interface text for the French e-invoicing compliance notes, the home-page
 * feature headings, and the Drive settings, usage, license, pricing, encryption and payment
 * screens, as members of the partial EntityLocales class. Every member is a switch expression over
 * InstanceLanguage. Each one matches the exact strings "English", "French" and "Spanish", and any
 * other value returns the literal "[NO TRANSLATION]". Members that take parameters insert their
 * arguments into interpolated text, so callers must format sizes, amounts and dates beforehand.
 * Nothing is cached: each read re-evaluates the switch, so a change to InstanceLanguage shows up
 * at the next access.
 */
namespace PelvaVo.ResourceRepositories;

public partial class EntityLocales
{
    /// <summary>
    /// The switch compares strings ordinally and is case-sensitive, so "english" or "en" falls
    /// through to the discard arm. A null InstanceLanguage also reaches the discard arm rather than
    /// throwing, and the marker text is shown.
    /// </summary>
    public string PaComplianceAvailabilitySending => InstanceLanguage switch
    {
        "English" => "Sending invoices over the Peppol network is coming soon.",
        "French" => "L'envoi de factures via le réseau Peppol arrive prochainement.",
        "Spanish" => "El envío de facturas a través de la red Peppol estará disponible próximamente.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The French and Spanish versions name France outright, while the English version says French
    /// registration. Nothing checks that the three arms stay equivalent, so a change to the wording
    /// must be made in each of them.
    /// </summary>
    public string PaComplianceAvailabilityPlan => InstanceLanguage switch
    {
        "English" => "A paid plan is required, because French registration is handled through an accredited platform.",
        "French" => "Une formule payante est nécessaire, car l'enregistrement en France passe par une plateforme agréée.",
        "Spanish" => "Se requiere un plan de pago, ya que el registro en Francia se tramita a través de una plataforma acreditada.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Each of the three arms ends with the not-legal-or-tax-advice sentence. Keep that sentence in
    /// every arm when the wording is revised.
    /// </summary>
    public string PaComplianceDisclaimer => InstanceLanguage switch
    {
        "English" => "This page is general information about how Entity ValnoNor supports French electronic invoicing. It is not legal or tax advice.",
        "French" => "Cette page fournit des informations générales sur la manière dont Entity ValnoNor prend en charge la facturation électronique en France. Elle ne constitue pas un conseil juridique ou fiscal.",
        "Spanish" => "Esta página ofrece información general sobre cómo Entity ValnoNor facilita la facturación electrónica francesa. No constituye asesoramiento jurídico ni fiscal.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Heading for the web-version block. Its copy and button label come from the next two
    /// properties, and each property switches on InstanceLanguage on its own.
    /// </summary>
    public string PaComplianceWebVersionHeading => InstanceLanguage switch
    {
        "English" => "Start with the web version",
        "French" => "Commencez avec la version web",
        "Spanish" => "Empiece con la versión web",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The text refers to steps "above", so it reads correctly only where it is rendered after the
    /// onboarding steps on the same page.
    /// </summary>
    public string PaComplianceWebVersionCopy => InstanceLanguage switch
    {
        "English" => "Create your company, complete the onboarding steps above and manage your electronic invoices directly in the browser, with nothing to install.",
        "French" => "Créez votre entreprise, suivez les étapes ci-dessus et gérez vos factures électroniques directement dans votre navigateur, sans rien installer.",
        "Spanish" => "Cree su empresa, complete los pasos anteriores y gestione sus facturas electrónicas directamente en el navegador, sin instalar nada.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Short button label that pairs with the heading and copy above. A language added to one of
    /// the three properties must be added to all of them, or the block mixes text with the marker.
    /// </summary>
    public string PaComplianceWebVersionCta => InstanceLanguage switch
    {
        "English" => "Open the web app",
        "French" => "Ouvrir l'application web",
        "Spanish" => "Abrir la aplicación web",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The product name stays the same in every arm, and only the words around it are translated.
    /// </summary>
    public string IndexFeaturesEyebrow => InstanceLanguage switch
    {
        "English" => "Why Entity ValnoNor",
        "French" => "Pourquoi Entity ValnoNor",
        "Spanish" => "Por qué Entity ValnoNor",
        _ => "[NO TRANSLATION]"
    };

    public string IndexMoreFeaturesHeading => InstanceLanguage switch
    {
        "English" => "And much more built in",
        "French" => "Et bien plus encore inclus",
        "Spanish" => "Y mucho más incluido",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Title of the Drive settings screen. The four section headings (license, usage, encryption,
    /// local media cache) follow as separate properties.
    /// </summary>
    public string DriveSettingsTitle => InstanceLanguage switch
    {
        "English" => "Drive settings",
        "French" => "Paramètres Drive",
        "Spanish" => "Configuración de Drive",
        _ => "[NO TRANSLATION]"
    };

    public string DriveLicenseHeading => InstanceLanguage switch
    {
        "English" => "License",
        "French" => "Licence",
        "Spanish" => "Licencia",
        _ => "[NO TRANSLATION]"
    };

    public string DriveUsageHeading => InstanceLanguage switch
    {
        "English" => "Usage this period",
        "French" => "Utilisation de la période",
        "Spanish" => "Uso de este período",
        _ => "[NO TRANSLATION]"
    };

    public string DriveEncryptionHeading => InstanceLanguage switch
    {
        "English" => "Encryption",
        "French" => "Chiffrement",
        "Spanish" => "Cifrado",
        _ => "[NO TRANSLATION]"
    };

    public string DriveMediaCacheHeading => InstanceLanguage switch
    {
        "English" => "Local media cache",
        "French" => "Cache média local",
        "Spanish" => "Caché de medios local",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// This hint says that clearing the cache leaves files in Drive untouched, and
    /// DriveClearMediaCacheConfirmBody says the same. Keep the two texts consistent with each
    /// other.
    /// </summary>
    public string DriveMediaCacheHint => InstanceLanguage switch
    {
        "English" => "Recently opened encrypted images and videos are cached on this device for faster preview. Clearing the cache does not delete files in Drive.",
        "French" => "Les images et vidéos chiffrées récemment ouvertes sont mises en cache sur cet appareil pour un aperçu plus rapide. Vider le cache ne supprime pas les fichiers dans Drive.",
        "Spanish" => "Las imágenes y vídeos cifrados abiertos recientemente se almacenan en caché en este dispositivo para una vista previa más rápida. Borrar la caché no elimina archivos de Drive.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Button label. The confirmation title and body below are shown before the clear, and
    /// DriveMediaCacheCleared is the message after it.
    /// </summary>
    public string DriveClearMediaCache => InstanceLanguage switch
    {
        "English" => "Clear cache",
        "French" => "Vider le cache",
        "Spanish" => "Borrar caché",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// French places a space before the question mark, as French punctuation does, and Spanish
    /// opens with an inverted question mark. Keep both when editing.
    /// </summary>
    public string DriveClearMediaCacheConfirmTitle => InstanceLanguage switch
    {
        "English" => "Clear local media cache?",
        "French" => "Vider le cache média local ?",
        "Spanish" => "¿Borrar la caché de medios local?",
        _ => "[NO TRANSLATION]"
    };

    public string DriveClearMediaCacheConfirmBody => InstanceLanguage switch
    {
        "English" => "Cached encrypted image and video previews will be removed from this device. Drive files are not affected.",
        "French" => "Les aperçus d'images et de vidéos chiffrées mis en cache seront supprimés de cet appareil. Les fichiers Drive ne sont pas affectés.",
        "Spanish" => "Las vistas previas de imágenes y vídeos cifrados en caché se eliminarán de este dispositivo. Los archivos de Drive no se ven afectados.",
        _ => "[NO TRANSLATION]"
    };

    public string DriveMediaCacheCleared => InstanceLanguage switch
    {
        "English" => "Local media cache cleared.",
        "French" => "Cache média local vidé.",
        "Spanish" => "Caché de medios local borrada.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// This is the first of the eight DriveLicenseState properties, each giving one label per
    /// license state. It returns the same words as DriveUsageFree, but the two are separate
    /// members, so editing one leaves the other unchanged.
    /// </summary>
    public string DriveLicenseStateFree => InstanceLanguage switch
    {
        "English" => "Free",
        "French" => "Gratuit",
        "Spanish" => "Gratis",
        _ => "[NO TRANSLATION]"
    };

    public string DriveLicenseStateActivating => InstanceLanguage switch
    {
        "English" => "Activating",
        "French" => "Activation",
        "Spanish" => "Activando",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The French word is spelled like the English one because the adjective agrees with the
    /// feminine "licence". The Spanish "Activa" and the later "Annulée" and "Cancelada" agree in
    /// the same way.
    /// </summary>
    public string DriveLicenseStateActive => InstanceLanguage switch
    {
        "English" => "Active",
        "French" => "Active",
        "Spanish" => "Activa",
        _ => "[NO TRANSLATION]"
    };

    public string DriveLicenseStateCancelScheduled => InstanceLanguage switch
    {
        "English" => "Cancellation scheduled",
        "French" => "Annulation planifiée",
        "Spanish" => "Cancelación programada",
        _ => "[NO TRANSLATION]"
    };

    public string DriveLicenseStatePastDue => InstanceLanguage switch
    {
        "English" => "Past due",
        "French" => "En retard de paiement",
        "Spanish" => "Vencida",
        _ => "[NO TRANSLATION]"
    };

    public string DriveLicenseStateCanceled => InstanceLanguage switch
    {
        "English" => "Canceled",
        "French" => "Annulée",
        "Spanish" => "Cancelada",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// English and Spanish share the same word here, but the Spanish arm is still needed. Without
    /// it, Spanish would fall to the discard arm and show the marker.
    /// </summary>
    public string DriveLicenseStateError => InstanceLanguage switch
    {
        "English" => "Error",
        "French" => "Erreur",
        "Spanish" => "Error",
        _ => "[NO TRANSLATION]"
    };

    public string DriveLicenseStateUnknown => InstanceLanguage switch
    {
        "English" => "Unknown",
        "French" => "Inconnu",
        "Spanish" => "Desconocido",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// One of three usage metric labels. Storage, encryption/decryption and data transfer match the
    /// three allowances listed in the pricing texts below.
    /// </summary>
    public string DriveStorageMetric => InstanceLanguage switch
    {
        "English" => "Storage",
        "French" => "Stockage",
        "Spanish" => "Almacenamiento",
        _ => "[NO TRANSLATION]"
    };

    public string DriveEncryptionMetric => InstanceLanguage switch
    {
        "English" => "Encryption / decryption",
        "French" => "Chiffrement / déchiffrement",
        "Spanish" => "Cifrado / descifrado",
        _ => "[NO TRANSLATION]"
    };

    public string DriveEgressMetric => InstanceLanguage switch
    {
        "English" => "Data transfer",
        "French" => "Transfert de données",
        "Spanish" => "Transferencia de datos",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Both arguments arrive as finished strings, and no number or unit formatting happens here.
    /// For example, used "3.2 GB" and included "20 GB" give "3.2 GB of 20 GB" in English and "3.2
    /// GB sur 20 GB" in French. A null argument prints as empty text, and an unmatched language
    /// returns the marker without using either argument.
    /// </summary>
    public string DriveUsageOfAllowance(string used, string included) => InstanceLanguage switch
    {
        "English" => $"{used} of {included}",
        "French" => $"{used} sur {included}",
        "Spanish" => $"{used} de {included}",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// French puts a space before the colon, while English and Spanish do not. The argument is
    /// inserted as given, so "2 GB" becomes "Réservé : 2 GB" in French.
    /// </summary>
    public string DriveReservedStorage(string reserved) => InstanceLanguage switch
    {
        "English" => $"Reserved: {reserved}",
        "French" => $"Réservé : {reserved}",
        "Spanish" => $"Reservado: {reserved}",
        _ => "[NO TRANSLATION]"
    };

    public string DriveBillingPeriod => InstanceLanguage switch
    {
        "English" => "Billing period",
        "French" => "Période de facturation",
        "Spanish" => "Período de facturación",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// All three arms build the same text: start and end joined by a spaced en dash, so S and E
    /// give "S – E". The arms still matter, because an unmatched language gets the marker instead
    /// of the range.
    /// </summary>
    public string DriveBillingPeriodRange(string start, string end) => InstanceLanguage switch
    {
        "English" => $"{start} – {end}",
        "French" => $"{start} – {end}",
        "Spanish" => $"{start} – {end}",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The date is inserted as given after each language's own lead words. The caller therefore
    /// decides the date format for each language.
    /// </summary>
    public string DriveCancellationEffective(string date) => InstanceLanguage switch
    {
        "English" => $"Cancels on {date}",
        "French" => $"Annulation le {date}",
        "Spanish" => $"Se cancela el {date}",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// This property returns the same text as DriveActivateModalTitle in every language. They are
    /// separate members, so editing one does not change the other.
    /// </summary>
    public string DriveActivateLicense => InstanceLanguage switch
    {
        "English" => "Activate Drive license",
        "French" => "Activer la licence Drive",
        "Spanish" => "Activar licencia de Drive",
        _ => "[NO TRANSLATION]"
    };

    public string DriveActivateModalTitle => InstanceLanguage switch
    {
        "English" => "Activate Drive license",
        "French" => "Activer la licence Drive",
        "Spanish" => "Activar licencia de Drive",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Describes a two-step sequence: choose a payment method, then confirm.
    /// DriveActivatePaymentMethodsEmpty covers the case where there is nothing to choose.
    /// </summary>
    public string DriveActivateModalBody => InstanceLanguage switch
    {
        "English" => "Choose a payment method for Drive billing, then confirm activation.",
        "French" => "Choisissez un moyen de paiement pour la facturation Drive, puis confirmez l'activation.",
        "Spanish" => "Elija un método de pago para la facturación de Drive y confirme la activación.",
        _ => "[NO TRANSLATION]"
    };

    public string DriveActivatePaymentMethodsEmpty => InstanceLanguage switch
    {
        "English" => "No payment methods yet. Add one to continue.",
        "French" => "Aucun moyen de paiement pour le moment. Ajoutez-en un pour continuer.",
        "Spanish" => "Aún no hay métodos de pago. Añada uno para continuar.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Repeats the paid-plan figures: €5 per month, 20 GB storage, 5 GB encryption/decryption and
    /// 10 GB transfer. The same numbers appear in DrivePricingPaidLine, DrivePricingPaidMonthlyFee,
    /// DrivePricingPaidStorage, DrivePricingPaidEncryption, DrivePricingPaidTransfer and
    /// DriveBaseLicensePrice, in every language arm. A price change means editing all of them.
    /// </summary>
    public string DriveActivateLicensePrice => InstanceLanguage switch
    {
        "English" => "€5 / month includes 20 GB storage, 5 GB encryption/decryption, and 10 GB data transfer.",
        "French" => "5 € / mois incluent 20 Go de stockage, 5 Go de chiffrement/déchiffrement et 10 Go de transfert de données.",
        "Spanish" => "5 € / mes incluyen 20 GB de almacenamiento, 5 GB de cifrado/descifrado y 10 GB de transferencia de datos.",
        _ => "[NO TRANSLATION]"
    };

    public string DriveViewPricing => InstanceLanguage switch
    {
        "English" => "View pricing",
        "French" => "Voir les tarifs",
        "Spanish" => "Ver precios",
        _ => "[NO TRANSLATION]"
    };

    public string DriveManageLicense => InstanceLanguage switch
    {
        "English" => "Manage license",
        "French" => "Gérer la licence",
        "Spanish" => "Gestionar licencia",
        _ => "[NO TRANSLATION]"
    };

    public string DrivePricingModalTitle => InstanceLanguage switch
    {
        "English" => "Drive pricing",
        "French" => "Tarifs Drive",
        "Spanish" => "Precios de Drive",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The free tier is 1 GB of storage, with free transfer and no encryption.
    /// DrivePricingFreeStorage repeats the 1 GB figure and must match it.
    /// </summary>
    public string DrivePricingFreeLine => InstanceLanguage switch
    {
        "English" => "Free: 1 GB organization storage. Data transfer is free. Encryption is not included.",
        "French" => "Gratuit : 1 Go de stockage d'organisation. Le transfert de données est gratuit. Le chiffrement n'est pas inclus.",
        "Spanish" => "Gratis: 1 GB de almacenamiento de la organización. La transferencia de datos es gratuita. El cifrado no está incluido.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Combines the monthly fee, the three allowances and the metering rule in one sentence. The
    /// same rule appears alone in DrivePricingMeteredNote.
    /// </summary>
    public string DrivePricingPaidLine => InstanceLanguage switch
    {
        "English" => "Paid: €5 / month — 20 GB storage, 5 GB encryption/decryption, 10 GB data transfer. Usage above these allowances is metered per GB.",
        "French" => "Payant : 5 € / mois — 20 Go de stockage, 5 Go de chiffrement/déchiffrement, 10 Go de transfert de données. L'usage au-delà de ces allocations est facturé au Go.",
        "Spanish" => "De pago: 5 € / mes — 20 GB de almacenamiento, 5 GB de cifrado/descifrado, 10 GB de transferencia de datos. El uso por encima de estas asignaciones se factura por GB.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Overage rates: storage at €0.10 per GB, also stated as €0.01 per 100 MB because 0.10 divided
    /// by ten is 0.01; encryption at €0.02 per GB; transfer at €0.15 per GB, charged only on
    /// uploads and encrypted downloads. The cell properties DrivePricingOverageStorage,
    /// DrivePricingOverageEncryption and DrivePricingOverageTransfer, and
    /// DrivePricingTransferOverageFootnote, repeat these figures.
    /// </summary>
    public string DrivePricingOverageNote => InstanceLanguage switch
    {
        "English" => "Extra storage: €0.10 per GB (€0.01 per 100 MB). Encryption/decryption: €0.02 per GB. Data transfer: €0.15 per GB for uploads to Drive and encrypted downloads (unencrypted downloads are not charged).",
        "French" => "Stockage supplémentaire : 0,10 € par Go (0,01 € par 100 Mo). Chiffrement/déchiffrement : 0,02 € par Go. Transfert de données : 0,15 € par Go pour les téléversements vers Drive et les téléchargements chiffrés (les téléchargements non chiffrés ne sont pas facturés).",
        "Spanish" => "Almacenamiento adicional: 0,10 € por GB (0,01 € por 100 MB). Cifrado/descifrado: 0,02 € por GB. Transferencia de datos: 0,15 € por GB para cargas a Drive y descargas cifradas (las descargas sin cifrar no se cobran).",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Caption and column headers for the pricing comparison table. The cell texts come from the
    /// DrivePricing properties that follow.
    /// </summary>
    public string DrivePricingTableCaption => InstanceLanguage switch
    {
        "English" => "Drive pricing comparison",
        "French" => "Comparatif des tarifs Drive",
        "Spanish" => "Comparación de precios de Drive",
        _ => "[NO TRANSLATION]"
    };

    public string DrivePricingColFeature => InstanceLanguage switch
    {
        "English" => "Feature",
        "French" => "Fonctionnalité",
        "Spanish" => "Función",
        _ => "[NO TRANSLATION]"
    };

    public string DrivePricingColPaid => InstanceLanguage switch
    {
        "English" => "Paid",
        "French" => "Payant",
        "Spanish" => "De pago",
        _ => "[NO TRANSLATION]"
    };

    public string DrivePricingColOverage => InstanceLanguage switch
    {
        "English" => "Overage",
        "French" => "Dépassement",
        "Spanish" => "Exceso",
        _ => "[NO TRANSLATION]"
    };

    public string DrivePricingRowMonthlyFee => InstanceLanguage switch
    {
        "English" => "Monthly fee",
        "French" => "Tarif mensuel",
        "Spanish" => "Tarifa mensual",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Every language returns the same em dash. Each arm is kept so that only unmatched languages
    /// show the marker.
    /// </summary>
    public string DrivePricingCellNotApplicable => InstanceLanguage switch
    {
        "English" => "—",
        "French" => "—",
        "Spanish" => "—",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Units are localized: French writes Go, while English and Spanish write GB. The same rule
    /// applies in all the size cells below.
    /// </summary>
    public string DrivePricingFreeStorage => InstanceLanguage switch
    {
        "English" => "1 GB",
        "French" => "1 Go",
        "Spanish" => "1 GB",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// French and Spanish put the euro sign after the number with a space, and English puts it
    /// before. The overage cells follow the same rule and also use a decimal comma outside English.
    /// </summary>
    public string DrivePricingPaidMonthlyFee => InstanceLanguage switch
    {
        "English" => "€5 / month",
        "French" => "5 € / mois",
        "Spanish" => "5 € / mes",
        _ => "[NO TRANSLATION]"
    };

    public string DrivePricingPaidStorage => InstanceLanguage switch
    {
        "English" => "20 GB",
        "French" => "20 Go",
        "Spanish" => "20 GB",
        _ => "[NO TRANSLATION]"
    };

    public string DrivePricingPaidEncryption => InstanceLanguage switch
    {
        "English" => "5 GB",
        "French" => "5 Go",
        "Spanish" => "5 GB",
        _ => "[NO TRANSLATION]"
    };

    public string DrivePricingPaidTransfer => InstanceLanguage switch
    {
        "English" => "10 GB",
        "French" => "10 Go",
        "Spanish" => "10 GB",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Both figures describe one rate: €0.10 per GB divided by ten gives €0.01 per 100 MB.
    /// </summary>
    public string DrivePricingOverageStorage => InstanceLanguage switch
    {
        "English" => "€0.10 per GB (€0.01 per 100 MB)",
        "French" => "0,10 € par Go (0,01 € par 100 Mo)",
        "Spanish" => "0,10 € por GB (0,01 € por 100 MB)",
        _ => "[NO TRANSLATION]"
    };

    public string DrivePricingOverageEncryption => InstanceLanguage switch
    {
        "English" => "€0.02 per GB",
        "French" => "0,02 € par Go",
        "Spanish" => "0,02 € por GB",
        _ => "[NO TRANSLATION]"
    };

    public string DrivePricingOverageTransfer => InstanceLanguage switch
    {
        "English" => "€0.15 per GB",
        "French" => "0,15 € par Go",
        "Spanish" => "0,15 € por GB",
        _ => "[NO TRANSLATION]"
    };

    public string DrivePricingMeteredNote => InstanceLanguage switch
    {
        "English" => "Usage above paid allowances is metered per GB.",
        "French" => "L'usage au-delà des allocations payantes est facturé au Go.",
        "Spanish" => "El uso por encima de las asignaciones de pago se factura por GB.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Limits transfer charges to uploads and encrypted downloads, which matches the end of
    /// DrivePricingOverageNote. Edit the two together.
    /// </summary>
    public string DrivePricingTransferOverageFootnote => InstanceLanguage switch
    {
        "English" => "Data transfer overage applies to uploads to Drive and encrypted downloads. Unencrypted downloads are not charged.",
        "French" => "Le dépassement de transfert s'applique aux téléversements vers Drive et aux téléchargements chiffrés. Les téléchargements non chiffrés ne sont pas facturés.",
        "Spanish" => "El exceso de transferencia se aplica a las cargas a Drive y a las descargas cifradas. Las descargas sin cifrar no se cobran.",
        _ => "[NO TRANSLATION]"
    };

    public string DriveManageModalTitle => InstanceLanguage switch
    {
        "English" => "Manage Drive license",
        "French" => "Gérer la licence Drive",
        "Spanish" => "Gestionar licencia de Drive",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Gives only the base fee. Billable overage is shown separately through DriveOverageGb.
    /// </summary>
    public string DriveBaseLicensePrice => InstanceLanguage switch
    {
        "English" => "Base license: €5 / month",
        "French" => "Licence de base : 5 € / mois",
        "Spanish" => "Licencia base: 5 € / mes",
        _ => "[NO TRANSLATION]"
    };

    public string LicenseMonthlyPrice => InstanceLanguage switch 
    {
        "English" => "Monthly price",
        "French" => "Prix mensuel",
        "Spanish" => "Precio mensual",
        _ => "[NO TRANSLATION]" 
    };

    /// <summary>
    /// Takes no arguments, so it is a fixed label that replaces the price text rather than wrapping
    /// a value.
    /// </summary>
    public string LicensePriceUnavailable => InstanceLanguage switch 
    {
        "English" => "Price unavailable",
        "French" => "Prix indisponible",
        "Spanish" => "Precio no disponible",
        _ => "[NO TRANSLATION]" 
    };

    public string DriveUsageFree => InstanceLanguage switch
    {
        "English" => "Free",
        "French" => "Gratuit",
        "Spanish" => "Gratis",
        _ => "[NO TRANSLATION]"
    };

    public string DriveNotIncluded => InstanceLanguage switch
    {
        "English" => "Not included",
        "French" => "Non inclus",
        "Spanish" => "No incluido",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The argument is placed as a euro amount: after the euro sign in English, and before it with
    /// a space in French and Spanish. For example, "1.20" gives "Billable overage: €1.20" but
    /// "Dépassement facturable : 1.20 €", and the decimal separator is whatever the caller
    /// formatted.
    /// </summary>
    public string DriveOverageGb(string quantity) => InstanceLanguage switch
    {
        "English" => $"Billable overage: €{quantity}",
        "French" => $"Dépassement facturable : {quantity} €",
        "Spanish" => $"Exceso facturable: {quantity} €",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The label states that cancellation takes effect at the end of the period. The confirmation
    /// body below spells out what follows, and DriveCancellationEffective shows the date.
    /// </summary>
    public string DriveCancelLicense => InstanceLanguage switch
    {
        "English" => "Cancel at period end",
        "French" => "Annuler en fin de période",
        "Spanish" => "Cancelar al final del período",
        _ => "[NO TRANSLATION]"
    };

    public string DriveCancelLicenseConfirmTitle => InstanceLanguage switch
    {
        "English" => "Cancel Drive license?",
        "French" => "Annuler la licence Drive ?",
        "Spanish" => "¿Cancelar la licencia de Drive?",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Drive stays paid until the period ends. After that, storage above the free allowance becomes
    /// read-only and no files are deleted. DriveReadOnlyNotice describes the resulting state.
    /// </summary>
    public string DriveCancelLicenseConfirmBody => InstanceLanguage switch
    {
        "English" => "Drive stays paid until the end of the billing period. Afterward, storage over the free allowance becomes read-only. Existing files are not deleted.",
        "French" => "Drive reste payant jusqu'à la fin de la période de facturation. Ensuite, le stockage au-delà de l'allocation gratuite devient en lecture seule. Les fichiers existants ne sont pas supprimés.",
        "Spanish" => "Drive permanece de pago hasta el final del período de facturación. Después, el almacenamiento por encima de la asignación gratuita pasa a solo lectura. Los archivos existentes no se eliminan.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Two separate action labels: one covers new uploads, the other covers files already stored.
    /// </summary>
    public string DriveEncryptNewUploads => InstanceLanguage switch
    {
        "English" => "Encrypt new uploads",
        "French" => "Chiffrer les nouveaux envois",
        "Spanish" => "Cifrar nuevas cargas",
        _ => "[NO TRANSLATION]"
    };

    public string DriveEncryptExistingFiles => InstanceLanguage switch
    {
        "English" => "Encrypt existing files",
        "French" => "Chiffrer les fichiers existants",
        "Spanish" => "Cifrar archivos existentes",
        _ => "[NO TRANSLATION]"
    };

    public string DriveEncryptionDisclosureTitle => InstanceLanguage switch
    {
        "English" => "Enable Drive encryption?",
        "French" => "Activer le chiffrement Drive ?",
        "Spanish" => "¿Activar el cifrado de Drive?",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Warns that encryption and decryption draw on the paid allowance, which the pricing texts put
    /// at 5 GB before the €0.02-per-GB overage.
    /// </summary>
    public string DriveEncryptionDisclosureBody => InstanceLanguage switch
    {
        "English" => "New uploads will be encrypted with your organization key. Encryption and decryption usage counts against your paid Drive allowance. Existing files stay unencrypted until migration is available.",
        "French" => "Les nouveaux envois seront chiffrés avec la clé de votre organisation. L'usage de chiffrement et de déchiffrement compte dans votre allocation Drive payante. Les fichiers existants restent non chiffrés jusqu'à ce que la migration soit disponible.",
        "Spanish" => "Las nuevas cargas se cifrarán con la clave de su organización. El uso de cifrado y descifrado cuenta contra su asignación de Drive de pago. Los archivos existentes siguen sin cifrar hasta que la migración esté disponible.",
        _ => "[NO TRANSLATION]"
    };

    public string DriveEncryptionDisableTitle => InstanceLanguage switch
    {
        "English" => "Disable encryption for new uploads?",
        "French" => "Désactiver le chiffrement des nouveaux envois ?",
        "Spanish" => "¿Desactivar el cifrado de nuevas cargas?",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Turning encryption off affects only future uploads. Files that are already encrypted stay
    /// encrypted and can still be downloaded.
    /// </summary>
    public string DriveEncryptionDisableBody => InstanceLanguage switch
    {
        "English" => "Future uploads will be stored without encryption. Existing encrypted files remain encrypted and downloadable.",
        "French" => "Les futurs envois seront stockés sans chiffrement. Les fichiers déjà chiffrés restent chiffrés et téléchargeables.",
        "Spanish" => "Las cargas futuras se almacenarán sin cifrado. Los archivos ya cifrados siguen cifrados y se pueden descargar.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Uploads stay blocked until one of two things happens: Drive is activated, or usage drops
    /// back under the 1 GB free allowance stated in the pricing texts.
    /// </summary>
    public string DriveReadOnlyNotice => InstanceLanguage switch
    {
        "English" => "This organization is over the free storage allowance. New uploads are blocked until you activate Drive or free space.",
        "French" => "Cette organisation dépasse l'allocation de stockage gratuite. Les nouveaux envois sont bloqués jusqu'à l'activation de Drive ou la libération d'espace.",
        "Spanish" => "Esta organización supera la asignación de almacenamiento gratuita. Las nuevas cargas están bloqueadas hasta que active Drive o libere espacio.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Billing and encryption changes are limited to organization administrators. This text only
    /// states that rule and does not enforce it.
    /// </summary>
    public string DriveAdminOnlyMutations => InstanceLanguage switch
    {
        "English" => "Only organization administrators can change billing or encryption settings.",
        "French" => "Seuls les administrateurs de l'organisation peuvent modifier la facturation ou le chiffrement.",
        "Spanish" => "Solo los administradores de la organización pueden cambiar la facturación o el cifrado.",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// Button label for the payment step. DrivePaymentRedirect and DrivePaymentPending describe the
    /// states around it.
    /// </summary>
    public string DrivePaymentComplete => InstanceLanguage switch
    {
        "English" => "Complete payment",
        "French" => "Finaliser le paiement",
        "Spanish" => "Completar el pago",
        _ => "[NO TRANSLATION]"
    };
    
    public string DrivePaymentRedirect => InstanceLanguage switch
    {
        "English" => "Complete payment to finish activating Drive.",
        "French" => "Finalisez le paiement pour activer Drive.",
        "Spanish" => "Complete el pago para terminar de activar Drive.",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// Activation waits for the payment to succeed, so this message covers the time between
    /// starting the payment and DriveActivateSuccess.
    /// </summary>
    public string DrivePaymentPending => InstanceLanguage switch
    {
        "English" => "Payment is pending. Drive will activate when payment succeeds.",
        "French" => "Paiement en attente. Drive s'activera lorsque le paiement réussira.",
        "Spanish" => "El pago está pendiente. Drive se activará cuando el pago se complete.",
        _ => "[NO TRANSLATION]"
    };
    
    public string DriveActivateSuccess => InstanceLanguage switch
    {
        "English" => "Drive license activated.",
        "French" => "Licence Drive activée.",
        "Spanish" => "Licencia de Drive activada.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The em dash is spaced the same way in all three languages. Keep that spacing when editing
    /// any arm.
    /// </summary>
    public string DrivePurchaseThanksTitle => InstanceLanguage switch
    {
        "English" => "Thank you — Drive license is active",
        "French" => "Merci — la licence Drive est active",
        "Spanish" => "Gracias — la licencia de Drive está activa",
        _ => "[NO TRANSLATION]"
    };
}
