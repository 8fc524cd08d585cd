/*
 * Supplies the app's user-facing text in English, French or Spanish. Each property or method
 * switches on InstanceLanguage and returns that language's wording, or "[NO TRANSLATION]" for any
 * other value, null included. The match is an exact, case-sensitive string comparison, so values
 * such as "english" or "French " fall through to the placeholder. Nothing is cached: each read
 * runs the switch again, so a change to InstanceLanguage shows on the next access. The
 * parameterized methods insert their arguments into the chosen sentence, and the placeholder arm
 * drops them.
 */
namespace PelvaVo.ResourceRepositories;

public partial class EntityLocales
{
    /// <summary>
    /// The version floor is written into each language's literal, so raising it means editing all
    /// three arms. Only this iOS text adds that barcode scanning is unavailable; the Android text
    /// below gives the version floor alone.
    /// </summary>
    public string IOSAppMinLimitations => InstanceLanguage switch
    {
        "English" => "Entity ValnoNor requires iOS 15.0 or above. Barcode scanning is not available",
        "French" => "Entity ValnoNor nécessite iOS 15.0 ou une version ultérieure. La lecture de codes-barres n'est pas disponible",
        "Spanish" => "Entity ValnoNor requiere iOS 15.0 o superior. No es posible escanear códigos de barras",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// Same pattern as the iOS text. Each arm repeats the Android version number, and the three
    /// copies are not tied to each other or to any constant.
    /// </summary>
    public string AndroidAppMinLimitations => InstanceLanguage switch
    {
        "English" => "Entity ValnoNor requires Android 8.0 or above.",
        "French" => "Entity ValnoNor nécessite Android 8.0 ou supérieur",
        "Spanish" => "Entity ValnoNor requiere Android 8.0 o superior",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// A fixed warning with no parameter. The text does not name the bill, so a caller that needs
    /// to identify it has to build that text around this value.
    /// </summary>
    public string BillWillBeDeletedForever => InstanceLanguage switch
    {
        "English" => "Bill will be deleted forever",
        "French" => "La facture sera suprimée pour toujours",
        "Spanish" => "La factura será eliminada para siempre",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// Works with HidePassword as a pair of toggle labels. Both fall back to the same placeholder,
    /// so with an unsupported language the two states show identical text.
    /// </summary>
    public string ShowPassword => InstanceLanguage switch
    {
        "English" => "Show password",
        "French" => "Afficher le mot de passe",
        "Spanish" => "Mostrar contraseña",
        _ => "[NO TRANSLATION]"
    };
    
    public string HidePassword => InstanceLanguage switch
    {
        "English" => "Hide password",
        "French" => "Masquer le mot de passe",
        "Spanish" => "Ocultar contraseña",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// A plain label. Like every member here, it has no arm for a fourth language, so a new
    /// language needs an arm added to each member or it shows the placeholder.
    /// </summary>
    public string Title => InstanceLanguage switch
    {
        "English" => "Title",
        "French" => "Titre",
        "Spanish" => "Título",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// Names no particular operation, so the same sentence fits any action that needs credits.
    /// NoCreditsRemaining further down is the shorter status form.
    /// </summary>
    public string NeedToPurchaseCreditsForOperation => InstanceLanguage switch
    {
        "English" => "You need to purchase credits for this operation",
        "French" => "Vous devez acheter des crédits pour cette opération",
        "Spanish" => "Necesitas comprar créditos para esta operación.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Together with OAuthSessionNotStarted, this gives two separate error texts. An invalid state
    /// value and a session that never began can then be reported differently.
    /// </summary>
    public string InvalidOAuthState => InstanceLanguage switch
    {
        "English" => "Invalid OAuth state",
        "French" => "État OAuth non valide",
        "Spanish" => "Estado de OAuth no válido",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// The second OAuth error text. Its wording is independent of InvalidOAuthState, so changing
    /// one does not change the other.
    /// </summary>
    public string OAuthSessionNotStarted => InstanceLanguage switch
    {
        "English" => "OAuth session not started",
        "French" => "La session OAuth n'a pas démarré",
        "Spanish" => "Sesión OAuth no iniciada",
        _ => "[NO TRANSLATION]"
    };
    
    public string MelvotecLogin => InstanceLanguage switch
    {
        "English" => "Melvotec login",
        "French" => "Connexion Melvotec",
        "Spanish" => "Inicio de sesión en Melvotec",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// A label for the second login choice, shown beside the login label above. Both follow the
    /// same language match.
    /// </summary>
    public string LegacyLogin => InstanceLanguage switch
    {
        "English" => "Legacy login",
        "French" => "Connexion Ancienne",
        "Spanish" => "Iniciar Sesión Antiguo",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// A general sign-in prompt. It carries no parameter and names no screen or feature.
    /// </summary>
    public string NeedToLoginOrCreateAccount => InstanceLanguage switch
    {
        "English" => "You need to login or create an account",
        "French" => "Vous devez vous connecter ou créer un compte",
        "Spanish" => "Necesita iniciar sesión o crear una cuenta",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Within EntityLocales, the simple name ValueType now refers to this string property, so code
    /// in this class that means System.ValueType must write it fully qualified.
    /// </summary>
    public string ValueType => InstanceLanguage switch
    {
        "English" => "Value type",
        "French" => "Type de valeur",
        "Spanish" => "Tipo de valor",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// Tax-inclusive amounts use "incl. tax" in English, "TTC" in French and "imp. inc." in
    /// Spanish. Tax-exclusive ones use "excl. tax", "HT" and "sin imp.". The sales, cost and price
    /// labels below follow the same scheme.
    /// </summary>
    public string TotalSalesInclTax => InstanceLanguage switch
    {
        "English" => "Total sales (incl. tax)",
        "French" => "Ventes totales (TTC)",
        "Spanish" => "Ventas totales (imp. inc.)",
        _ => "[NO TRANSLATION]"
    };
    
    public string TotalSalesExclTax => InstanceLanguage switch
    {
        "English" => "Total sales (excl. tax)",
        "French" => "Ventes totales (HT)",
        "Spanish" => "Ventas totales (sin imp.)",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// Labels the tax part of sales, kept separate from the inclusive and exclusive totals above.
    /// The text holds no arithmetic.
    /// </summary>
    public string TotalSalesTax => InstanceLanguage switch
    {
        "English" => "Total sales tax",
        "French" => "Taxe de ventes",
        "Spanish" => "Impuesto sobre las ventas",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// The cost labels mirror the three sales labels: exclusive, tax and inclusive. Each has its
    /// own literal, so a wording change must be made on each one.
    /// </summary>
    public string TotalCostsExclTax => InstanceLanguage switch
    {
        "English" => "Total costs (excl. tax)",
        "French" => "Dépenses totales (HT)",
        "Spanish" => "Costes totales (sin imp.)",
        _ => "[NO TRANSLATION]"
    };

    public string TotalCostsTax => InstanceLanguage switch
    {
        "English" => "Total costs tax",
        "French" => "Taxe sur les dépenses",
        "Spanish" => "Impuesto sobre el costo",
        _ => "[NO TRANSLATION]"
    };

    public string TotalCostsInclTax => InstanceLanguage switch
    {
        "English" => "Total costs (incl. tax)",
        "French" => "Coût total (TTC)",
        "Spanish" => "Costes totales (imp. inc.)",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// A label only. Whatever net tax figure it captions is computed outside this switch.
    /// </summary>
    public string NetTax => InstanceLanguage switch
    {
        "English" => "Net tax",
        "French" => "Taxes net",
        "Spanish" => "Impuesto neto",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// Another caption with no logic behind it. It returns fixed text for each of the three
    /// languages.
    /// </summary>
    public string NetEarnings => InstanceLanguage switch
    {
        "English" => "Net earnings",
        "French" => "Bénéfices nets",
        "Spanish" => "Ganancias netas",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// Plural heading for a list of sales. SaleCount below captions a number rather than a list.
    /// </summary>
    public string SalesRecords => InstanceLanguage switch
    {
        "English" => "Sales records",
        "French" => "Données de vente",
        "Spanish" => "Registros de ventas",
        _ => "[NO TRANSLATION]"
    };
    
    public string SaleCount => InstanceLanguage switch
    {
        "English" => "Sale count",
        "French" => "Nombre de ventes",
        "Spanish" => "Número de ventas",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// UnitPrice, PriceExclTax and PriceInclTax are separate captions. Only the last two carry the
    /// tax markers described above.
    /// </summary>
    public string UnitPrice => InstanceLanguage switch
    {
        "English" => "Unit price",
        "French" => "Prix unitaire",
        "Spanish" => "Precio unitario",
        _ => "[NO TRANSLATION]"
    };
    
    public string PriceExclTax => InstanceLanguage switch
    {
        "English" => "Price (excl. tax)",
        "French" => "Prix (HT)",
        "Spanish" => "Precio (sin imp.)",
        _ => "[NO TRANSLATION]"
    };
    
    public string PriceInclTax => InstanceLanguage switch
    {
        "English" => "Price (incl. tax)",
        "French" => "Prix (TTC)",
        "Spanish" => "Precio (imp. inc.)",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// A one-word caption. The Spanish arm returns "Pantalla".
    /// </summary>
    public string Display => InstanceLanguage switch
    {
        "English" => "Display",
        "French" => "Affichage",
        "Spanish" => "Pantalla",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// An error text with no file name or reason included. Any detail has to be added by the
    /// caller.
    /// </summary>
    public string CouldNotConvertPdfFile => InstanceLanguage switch
    {
        "English" => "Could not convert PDF file",
        "French" => "Impossible de convertir le fichier PDF",
        "Spanish" => "No se pudo convertir el archivo PDF",
        _ => "[NO TRANSLATION]"
    };
    
    public string Generated => InstanceLanguage switch
    {
        "English" => "Generated",
        "French" => "Généré",
        "Spanish" => "Generado",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// The French arm uses "Période", which reads as a span of time rather than a numeric range.
    /// </summary>
    public string Range => InstanceLanguage switch
    {
        "English" => "Range",
        "French" => "Période",
        "Spanish" => "Rango",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// Together with UpdateTheApp and DoNotUpdate, this forms a prompt with two choices. All three
    /// fall back together, so an unsupported language shows three identical placeholder strings.
    /// </summary>
    public string AnUpdateIsAvailable => InstanceLanguage switch
    {
        "English" => "An update is available",
        "French" => "Une mise à jour est disponible",
        "Spanish" => "Hay una actualización disponible",
        _ => "[NO TRANSLATION]"
    };
    
    public string UpdateTheApp => InstanceLanguage switch
    {
        "English" => "Update the application",
        "French" => "Mettre à jour l'application",
        "Spanish" => "Actualizar la aplicación",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// The refusal choice in the update prompt. Its wording is a plain negation in all three
    /// languages.
    /// </summary>
    public string DoNotUpdate => InstanceLanguage switch
    {
        "English" => "Do not update",
        "French" => "Ne pas mettre à jour",
        "Spanish" => "No actualizar",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Inserts status unchanged. UploadStatusIsX("Done") in English gives "Upload status: Done". A
    /// null status interpolates as an empty string, giving "Upload status: ". The French arm labels
    /// the status "Transmission".
    /// </summary>
    public string UploadStatusIsX(string status) => InstanceLanguage switch
    {
        "English" => $"Upload status: {status}",
        "French" => $"Transmission: {status}",
        "Spanish" => $"Estado de carga: {status}",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// A completion message with no count or file name. DownloadCompleted is a separate member with
    /// its own literals.
    /// </summary>
    public string UploadCompleted => InstanceLanguage switch
    {
        "English" => "Upload completed",
        "French" => "Téléchargement terminé",
        "Spanish" => "Carga completada",
        _ => "[NO TRANSLATION]"
    };
    
    public string DownloadCompleted => InstanceLanguage switch
    {
        "English" => "Download completed",
        "French" => "Téléchargement terminé",
        "Spanish" => "Descarga completada",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// A validation message with no parameter. The rejected name does not appear in the text.
    /// </summary>
    public string InvalidItemName => InstanceLanguage switch
    {
        "English" => "Invalid item name",
        "French" => "Nom d'objet invalide",
        "Spanish" => "Nombre de ítem no válido",
        _ => "[NO TRANSLATION]"
    };
    
    public string FilesUploaded => InstanceLanguage switch
    {
        "English" => "Files uploaded",
        "French" => "Fichiers téléchargés",
        "Spanish" => "Archivos subidos",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// States two facts in every language: the scan runs in the background and it consumes credits.
    /// ProcessInBackground and NoCreditsRemaining reuse those ideas as short labels.
    /// </summary>
    public string FilesReadyForScanJob => InstanceLanguage switch
    {
        "English" => "Files are ready to be scanned, this operation will run in the background and consume credits",
        "French" => "Les fichiers sont prêts à être analysés. Cette opération s'exécutera en arrière-plan et consommera des crédits.",
        "Spanish" => "Los archivos están listos para ser escaneados, esta operación se ejecutará en segundo plano y consumirá créditos.",
        _ => "[NO TRANSLATION]"
    };
    
    public string AddMoreFiles => InstanceLanguage switch
    {
        "English" => "Add more files",
        "French" => "Ajouter d'autres fichiers",
        "Spanish" => "Agregar más archivos",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// Fixed wording that parallels BillWillBeDeletedForever above. Neither includes the item being
    /// deleted.
    /// </summary>
    public string ImageWillBeDeletedForever => InstanceLanguage switch
    {
        "English" => "The image will be deleted forever",
        "French" => "L'image sera supprimée définitivement.",
        "Spanish" => "La imagen será borrada para siempre",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// A heading for the batch flow. ScanInvoices further down is the same action without the batch
    /// wording.
    /// </summary>
    public string BatchScanInvoices => InstanceLanguage switch
    {
        "English" => "Batch scan invoices",
        "French" => "Numériser les factures par lots",
        "Spanish" => "Escanear las facturas por lotes",
        _ => "[NO TRANSLATION]"
    };

    public string InvoicesToScan => InstanceLanguage switch
    {
        "English" => "Invoices to scan",
        "French" => "Factures à numériser",
        "Spanish" => "Facturas para escanear",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// An action label for starting the scan. It takes no count of files.
    /// </summary>
    public string StartScanning => InstanceLanguage switch
    {
        "English" => "Start scanning",
        "French" => "Démarrer la numérisation",
        "Spanish" => "Iniciar escaneo",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Both numbers are decimals, formatted by interpolation with the thread's current culture, not
    /// with InstanceLanguage. UploadingFileXOfY(3, 10) gives "Uploading file 3 of 10", but 3.0m
    /// keeps its scale and prints "3.0". Under a culture with a comma decimal separator, that would
    /// print "3,0" even in the English arm.
    /// </summary>
    public string UploadingFileXOfY(decimal current, decimal total) => InstanceLanguage switch
    {
        "English" => $"Uploading file {current} of {total}",
        "French" => $"Téléchargement du fichier {current} sur {total}",
        "Spanish" => $"Subiendo archivo {current} de {total}",
        _ => "[NO TRANSLATION]"
    };

    public string ScanInvoices => InstanceLanguage switch
    {
        "English" => "Scan invoices",
        "French" => "Numériser les factures",
        "Spanish" => "Escanear facturas",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// The plural heading, paired with the singular BatchScanningJob below. They are independent
    /// literals.
    /// </summary>
    public string BatchScanningJobs => InstanceLanguage switch
    {
        "English" => "Batch scanning jobs",
        "French" => "Travaux de numérisation par lots",
        "Spanish" => "Trabajos de escaneo por lotes",
        _ => "[NO TRANSLATION]"
    };

    public string BatchScanningJob => InstanceLanguage switch
    {
        "English" => "Batch scanning job",
        "French" => "Travail de numérisation",
        "Spanish" => "Trabajo de escaneo",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// A short status form for the out-of-credits case. It carries no remaining balance.
    /// </summary>
    public string NoCreditsRemaining => InstanceLanguage switch
    {
        "English" => "No credits remaining",
        "French" => "Plus aucun crédit restant",
        "Spanish" => "No quedan créditos",
        _ => "[NO TRANSLATION]"
    };

    public string ProcessInBackground => InstanceLanguage switch
    {
        "English" => "Process in background",
        "French" => "Traitement en arrière-plan",
        "Spanish" => "Procesar en segundo plano",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// A navigation label. The Spanish arm says "tareas" here, while the job headings above use
    /// "Trabajo(s)".
    /// </summary>
    public string ViewAllJobs => InstanceLanguage switch
    {
        "English" => "View all jobs",
        "French" => "Afficher tous les travaux",
        "Spanish" => "Ver todas las tareas",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// A heading for reviewing scan results. NoPendingScansToVerify gives the matching empty-list
    /// text.
    /// </summary>
    public string VerifyScannedDocuments => InstanceLanguage switch
    {
        "English" => "Verify scanned documents",
        "French" => "Vérifier les documents numérisés",
        "Spanish" => "Verificar documentos escaneados",
        _ => "[NO TRANSLATION]"
    };
    
    public string NoPendingScansToVerify => InstanceLanguage switch
    {
        "English" => "No pending scans to verify",
        "French" => "Aucune analyse en attente de vérification",
        "Spanish" => "No hay escaneos pendientes para verificar",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// A one-word action label. Each language returns a single word.
    /// </summary>
    public string Validate => InstanceLanguage switch
    {
        "English" => "Validate",
        "French" => "Valider",
        "Spanish" => "Validar",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Tells the user that an email follows completion. ScanJobCompletedMailSubject and
    /// ScanJobCompletedMailBody below supply that email's text.
    /// </summary>
    public string YouCanCloseTheAppWhileJobRuns => InstanceLanguage switch
    {
        "English" => "You can close the app while the job runs. An email will be sent upon completion.",
        "French" => "Vous pouvez fermer l'application pendant l'exécution de la tâche. Un courriel vous sera envoyé une fois celle-ci terminée.",
        "Spanish" => "Puedes cerrar la aplicación mientras se ejecuta el trabajo. Recibirás un correo electrónico al finalizar.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The Table labels caption rows of item fields. Most arms already end in a colon, so text
    /// placed after them sits directly beside the label.
    /// </summary>
    public string TableFriendlyName => InstanceLanguage switch
    {
        "English" => "Friendly name:",
        "French" => "Nom familier:",
        "Spanish" => "Nombre del artículo:",
        _ => "[NO TRANSLATION]"
    };

    public string TableCostAmount => InstanceLanguage switch
    {
        "English" => "Amount:",
        "French" => "Montant:",
        "Spanish" => "Monto:",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The label itself carries the "(%)" unit. The French arm puts a space before its colon, while
    /// the others do not.
    /// </summary>
    public string TableTaxPercentage => InstanceLanguage switch
    {
        "English" => "Tax percentage (%):",
        "French" => "Pourcentage de taxes (%) :",
        "Spanish" => "Porcentaje de impuesto (%):",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Captions a yes/no field that sets whether tax is included in the amount. Like the other
    /// Table labels, it returns only text.
    /// </summary>
    public string TableTaxIncludeInAmount => InstanceLanguage switch
    {
        "English" => "Include tax?:",
        "French" => "Inclure les taxes?",
        "Spanish" => "¿Incluir impuestos?:",
        _ => "[NO TRANSLATION]"
    };

    public string TableDate => InstanceLanguage switch
    {
        "English" => "Date:",
        "French" => "Date:",
        "Spanish" => "Fecha:",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Together with TableInclTaxAmount and TableTaxAmount, this captions the three amount parts of
    /// a row. Spanish words them with "IVA" rather than the "imp." used in the totals above.
    /// </summary>
    public string TableExclTaxAmount => InstanceLanguage switch
    {
        "English" => "Amount excl. tax:",
        "French" => "Montant HT:",
        "Spanish" => "Importe sin IVA:",
        _ => "[NO TRANSLATION]"
    };

    public string TableInclTaxAmount => InstanceLanguage switch
    {
        "English" => "Amount incl. tax:",
        "French" => "Montant TTC:",
        "Spanish" => "Importe IVA incluido:",
        _ => "[NO TRANSLATION]"
    };

    public string TableTaxAmount => InstanceLanguage switch
    {
        "English" => "Tax amount:",
        "French" => "Montant de taxes:",
        "Spanish" => "Importe de IVA:",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// ScanSingle and ScanMultiple are the two choices under the SelectMode and
    /// DoYouWantToBatchScan prompts. All four fall back to the same placeholder together.
    /// </summary>
    public string ScanSingle => InstanceLanguage switch
    {
        "English" => "Scan single",
        "French" => "Numériser une seule",
        "Spanish" => "Escanear una sola",
        _ => "[NO TRANSLATION]"
    };
    
    public string ScanMultiple => InstanceLanguage switch
    {
        "English" => "Scan multiple",
        "French" => "Numériser en lot",
        "Spanish" => "Escanear varias",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// Asked as a question in every language. The Spanish arm opens with "¿" as Spanish requires.
    /// </summary>
    public string DoYouWantToBatchScan => InstanceLanguage switch
    {
        "English" => "Do you want to scan multiple bills at once?",
        "French" => "Souhaitez-vous scanner plusieurs factures simultanément?",
        "Spanish" => "¿Quieres escanear varias facturas a la vez?",
        _ => "[NO TRANSLATION]"
    };
    
    public string SelectMode => InstanceLanguage switch
    {
        "English" => "Select mode",
        "French" => "Sélectionner le mode",
        "Spanish" => "Seleccionar modo",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// Stand-alone status words. The StatusX members further down hold their own literals for
    /// similar words, so editing one set does not change the other.
    /// </summary>
    public string Processing => InstanceLanguage switch
    {
        "English" => "Processing",
        "French" => "Traitement",
        "Spanish" => "Tratamiento",
        _ => "[NO TRANSLATION]"
    };
    
    public string Failed => InstanceLanguage switch
    {
        "English" => "Failed",
        "French" => "Échoué",
        "Spanish" => "Fallido",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// Spanish returns "Preparado" here, while StatusStaged returns "Preparación". The two members
    /// are not interchangeable.
    /// </summary>
    public string Staged => InstanceLanguage switch
    {
        "English" => "Staged",
        "French" => "Préparation",
        "Spanish" => "Preparado",
        _ => "[NO TRANSLATION]"
    };
    
    public string Pending => InstanceLanguage switch
    {
        "English" => "Pending",
        "French" => "En attente",
        "Spanish" => "Pendiente",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// The subject line for the completion email. ScanJobCompletedMailBody supplies its body.
    /// </summary>
    public string ScanJobCompletedMailSubject => InstanceLanguage switch
    {
        "English" => "Invoice scanning job completed",
        "French" => "Numérisation des factures terminée",
        "Spanish" => "Trabajo de escaneo de factura completado",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// Captions content left out because there are too many items. The threshold is not part of
    /// this text.
    /// </summary>
    public string HiddenForSizeConstraints => InstanceLanguage switch
    {
        "English" => "Hidden (too many items)",
        "French" => "Masqué (trop d'éléments)",
        "Spanish" => "Oculto (demasiados elementos)",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// Both counts are decimals formatted with the current culture. ScanJobCompletedMailBody(12, 2)
    /// in English ends with "Results: 12 scanned / 2 errors.". The placeholder arm drops both
    /// counts, so an email built for an unsupported language carries no results.
    /// </summary>
    public string ScanJobCompletedMailBody(decimal completed, decimal errors) => InstanceLanguage switch
    {
        "English" => $"Hey! You recently initiated a scanning job. We're happy to say it has completed. Results: {completed} scanned / {errors} errors.",
        "French" => $"Salut ! Vous avez récemment lancé une analyse. Nous sommes heureux de vous annoncer qu'elle est terminée. Résultats: {completed} éléments analysés / {errors} erreur.",
        "Spanish" => $"¡Hola! Recientemente iniciaste un escaneo. Nos complace informarte que se completó. Resultados: {completed} escaneos / {errors} errores.",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// Each StatusXTable value equals the matching StatusX value plus a trailing colon in every
    /// arm; for example, Spanish Failed gives "Error" and "Error:". A wording change must be made
    /// in both members to keep the pair aligned.
    /// </summary>
    public string StatusPendingTable => InstanceLanguage switch
    {
        "English" => "Pending:",
        "French" => "En attente:",
        "Spanish" => "Pendiente:",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// A colon form of StatusStaged. In Spanish it returns "Preparación:".
    /// </summary>
    public string StatusStagedTable => InstanceLanguage switch
    {
        "English" => "Staged:",
        "French" => "Préparation:",
        "Spanish" => "Preparación:",
        _ => "[NO TRANSLATION]"
    };
    
    public string StatusProcessingTable => InstanceLanguage switch
    {
        "English" => "Processing:",
        "French" => "Traitement:",
        "Spanish" => "Tratamiento:",
        _ => "[NO TRANSLATION]"
    };
    
    public string StatusCompletedTable => InstanceLanguage switch
    {
        "English" => "Completed:",
        "French" => "Complété:",
        "Spanish" => "Terminado:",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// A colon form of StatusFailed. Spanish returns "Error:" rather than a literal translation of
    /// "Failed".
    /// </summary>
    public string StatusFailedTable => InstanceLanguage switch
    {
        "English" => "Failed:",
        "French" => "Échoué:",
        "Spanish" => "Error:",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// The colon form of StatusUploading. It completes the six table status labels.
    /// </summary>
    public string StatusUploadingTable => InstanceLanguage switch
    {
        "English" => "Uploading:",
        "French" => "Téléchargement:",
        "Spanish" => "Subiendo:",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// The six plain status words: Pending, Staged, Processing, Completed, Failed and Uploading.
    /// Each has a colon twin above.
    /// </summary>
    public string StatusPending => InstanceLanguage switch
    {
        "English" => "Pending",
        "French" => "En attente",
        "Spanish" => "Pendiente",
        _ => "[NO TRANSLATION]"
    };
    
    public string StatusStaged => InstanceLanguage switch
    {
        "English" => "Staged",
        "French" => "Préparation",
        "Spanish" => "Preparación",
        _ => "[NO TRANSLATION]"
    };
    
    public string StatusProcessing => InstanceLanguage switch
    {
        "English" => "Processing",
        "French" => "Traitement",
        "Spanish" => "Tratamiento",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// Completed has no counterpart among the stand-alone status words earlier in the file. Only
    /// StatusCompleted and StatusCompletedTable supply it.
    /// </summary>
    public string StatusCompleted => InstanceLanguage switch
    {
        "English" => "Completed",
        "French" => "Complété",
        "Spanish" => "Terminado",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// Spanish returns "Error" here, while the earlier Failed member returns "Fallido".
    /// </summary>
    public string StatusFailed => InstanceLanguage switch
    {
        "English" => "Failed",
        "French" => "Échoué",
        "Spanish" => "Error",
        _ => "[NO TRANSLATION]"
    };
    
    public string StatusUploading => InstanceLanguage switch
    {
        "English" => "Uploading",
        "French" => "Téléchargement",
        "Spanish" => "Subiendo",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// A message for results that are not yet final. It names neither the job nor a status value.
    /// </summary>
    public string ProcessingNotCompleted => InstanceLanguage switch
    {
        "English" => "Processing not completed",
        "French" => "Traitement non terminé",
        "Spanish" => "Procesamiento no completado",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// The member name is plural, but every arm returns a singular "product" wording.
    /// </summary>
    public string SearchByProducts => InstanceLanguage switch
    {
        "English" => "Search by product",
        "French" => "Recherche par produit",
        "Spanish" => "Buscar por producto",
        _ => "[NO TRANSLATION]"
    };

    public string Alignment => InstanceLanguage switch
    {
        "English" => "Alignment",
        "French" => "Alignement",
        "Spanish" => "Alineación",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// English and French return the same word, but they are still separate arms, so either can
    /// change alone.
    /// </summary>
    public string Invitations => InstanceLanguage switch
    {
        "English" => "Invitations",
        "French" => "Invitations",
        "Spanish" => "Invitaciones",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// A fixed message for an empty invitation list. It addresses administrators in general, with
    /// no name inserted.
    /// </summary>
    public string NoInvitesAskOwner => InstanceLanguage switch
    {
        "English" => "No invites. If you are trying to join an organization, please ask and administrator to invite you.",
        "French" => "Aucune invitation. Si vous souhaitez rejoindre une organisation, veuillez demander à un administrateur de vous inviter.",
        "Spanish" => "No se aceptan invitaciones. Si intenta unirse a una organización, pídale a un administrador que lo invite.",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// Warns in every language that creating an organization makes the user its administrator and
    /// prevents joining another one. The text states this rule but does not enforce it.
    /// </summary>
    public string ConfirmCreateOrgDisclaimer => InstanceLanguage switch
    {
        "English" => "If you create an organization you will be the administrator and cannot join another organization. If you're joining at the request of a work colleague, kindly wait for their invitation.",
        "French" => "Si vous créez une organisation, vous en serez l'administrateur et ne pourrez pas rejoindre une autre organisation. Si vous rejoignez une organisation à la demande d'un collègue, veuillez attendre son invitation.",
        "Spanish" => "Si creas una organización, serás el administrador y no podrás unirte a otra. Si te unes a petición de un compañero de trabajo, espera su invitación.",
        _ => "[NO TRANSLATION]"
    };
    
    public string SelectUser => InstanceLanguage switch
    {
        "English" => "Select user",
        "French" => "Sélectionner l'utilisateur",
        "Spanish" => "Seleccionar usuario",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// EnterFirstName and EnterLastName are prompt labels. The French and Spanish pairs use
    /// different sentence forms from each other.
    /// </summary>
    public string EnterFirstName => InstanceLanguage switch
    {
        "English" => "Enter first name",
        "French" => "Entrez le prénom",
        "Spanish" => "Ingrese el nombre",
        _ => "[NO TRANSLATION]"
    };
    
    public string EnterLastName => InstanceLanguage switch
    {
        "English" => "Enter last name",
        "French" => "Veuillez saisir le nom de famille",
        "Spanish" => "Introduzca el apellido",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// A conflict message with no parameter. The existing profile is not identified in the text.
    /// </summary>
    public string ProfileAlreadyExists => InstanceLanguage switch
    {
        "English" => "Profile already exists",
        "French" => "Ce profil existe déjà.",
        "Spanish" => "El perfil ya existe",
        _ => "[NO TRANSLATION]"
    };
    
    public string PermissionsMissing => InstanceLanguage switch
    {
        "English" => "Permissions missing",
        "French" => "Autorisations manquantes",
        "Spanish" => "Permisos faltantes",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// Both arguments are inserted as given. PermissionXRequired("X1", "export data") in English
    /// gives "Permission 'X1' is required, reason: export data. Please contact your
    /// administrator.". French quotes the code with « » instead of single quotes.
    /// </summary>
    public string PermissionXRequired(string permissionCode, string permissionDescription) => InstanceLanguage switch
    {
        "English" => $"Permission '{permissionCode}' is required, reason: {permissionDescription}. Please contact your administrator.",
        "French" => $"L'autorisation «{permissionCode}» est requise, motif: {permissionDescription}. Veuillez contacter votre administrateur.",
        "Spanish" => $"Se requiere el permiso '{permissionCode}', motivo: {permissionDescription}. Contacte con su administrador.",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// A fixed message for a user with no role. It carries no user name or role list.
    /// </summary>
    public string NoRolesAssigned => InstanceLanguage switch
    {
        "English" => "No roles assigned",
        "French" => "Aucun rôle attribué",
        "Spanish" => "No hay roles asignados",
        _ => "[NO TRANSLATION]"
    };
}
