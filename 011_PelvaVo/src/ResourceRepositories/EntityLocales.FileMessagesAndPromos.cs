/*
 * Supplies localized text for status messages, file and email notices, barcode and bill-scanning
 * prompts, and marketing and site-navigation copy, as one part of the partial EntityLocales class.
 * Each member reads InstanceLanguage and picks the English, French or Spanish text through a
 * switch expression. Any other value, including null, returns "[NO TRANSLATION]". No state is kept
 * here: the choice is made again on each read, so the same instance returns another language as
 * soon as InstanceLanguage changes. The parameterized members insert their arguments with
 * string.Format, which formats numbers by the current thread culture rather than by
 * InstanceLanguage.
 */
namespace PelvaVo.ResourceRepositories;

public partial class EntityLocales
{
    /// <summary>
    /// The match is an exact, case-sensitive string comparison. "English" selects the first arm,
    /// while "english", "en" or "English " (with a trailing space) fall through to the discard arm
    /// and yield "[NO TRANSLATION]".
    /// </summary>
    public string CustomerUpdated => this.InstanceLanguage switch
    {
        "English" => "Customer updated",
        "French" => "Client mis à jour",
        "Spanish" => "Cliente actualizado",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The text names only the failed action and carries no cause, so any reason shown to the user
    /// has to come from elsewhere and be joined to this string.
    /// </summary>
    public string CouldNotUploadFile => this.InstanceLanguage switch
    {
        "English" => "Could not upload file",
        "French" => "Impossible de télécharger le fichier",
        "Spanish" => "No se pudo cargar el archivo",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// Because this is an expression-bodied property, the switch runs on every read and nothing is
    /// cached. Two reads taken before and after a change of InstanceLanguage can therefore return
    /// different languages.
    /// </summary>
    public string FileNotFound => this.InstanceLanguage switch
    {
        "English" => "File not found",
        "French" => "Fichier introuvable",
        "Spanish" => "Archivo no encontrado",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is the singular counterpart of SelectFiles, and the two differ in each language, for
    /// example "Sélectionnez un fichier" against "Sélectionnez des fichiers". Swapping the two
    /// members changes the number the user is asked for.
    /// </summary>
    public string SelectAFile => this.InstanceLanguage switch
    {
        "English" => "Select a file",
        "French" => "Sélectionnez un fichier",
        "Spanish" => "Seleccione un archivo",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// "URL" stays unchanged in all three arms. The French arm contains an apostrophe ("l'URL"),
    /// which sits inside a normal C# string literal and needs no escaping.
    /// </summary>
    public string CannotGenerateUrl => this.InstanceLanguage switch
    {
        "English" => "Cannot generate resource URL",
        "French" => "Impossible de générer l'URL de la ressource",
        "Spanish" => "No se puede generar la URL del recurso",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The French and Spanish arms keep the accented characters directly in the literal
    /// ("Opération", "Operación"), so the source file's encoding must preserve them.
    /// </summary>
    public string OperationCancelled => this.InstanceLanguage switch
    {
        "English" => "Operation cancelled",
        "French" => "Opération annulée",
        "Spanish" => "Operación cancelada",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is a bare confirmation with no file name. Naming the saved file would need a
    /// parameterized member like FileTooLargeMaxX.
    /// </summary>
    public string FileSaved => this.InstanceLanguage switch
    {
        "English" => "File saved",
        "French" => "Fichier enregistré",
        "Spanish" => "Archivo guardado",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is the plural form used when several files are expected; see SelectAFile for the
    /// single-file wording.
    /// </summary>
    public string SelectFiles => this.InstanceLanguage switch
    {
        "English" => "Select files",
        "French" => "Sélectionnez des fichiers",
        "Spanish" => "Seleccione archivos",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// The square brackets belong to each translation. That makes this tag resemble the "[NO
    /// TRANSLATION]" fallback, so the two can be told apart by their words but not by their
    /// brackets.
    /// </summary>
    public string NoInformationTag => this.InstanceLanguage switch
    {
        "English" => "[No information]",
        "French" => "[Aucune information]",
        "Spanish" => "[Sin información]",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is a generic message with no field or value named. InvalidData and PayloadNotValid
    /// return different texts in each language, so they are not interchangeable when a caller
    /// compares strings.
    /// </summary>
    public string InvalidData => this.InstanceLanguage switch
    {
        "English" => "Invalid data",
        "French" => "Données invalides",
        "Spanish" => "Datos inválidos",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// The text has no error code or detail; the three arms only localize the category of failure.
    /// </summary>
    public string DatabaseError => this.InstanceLanguage switch
    {
        "English" => "Database error",
        "French" => "Erreur de base de données",
        "Spanish" => "Error de base de datos",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This mirrors CouldNotUploadFile in shape: the French and Spanish arms both open with the
    /// same "could not" construction ("Impossible de…", "No se pudo…") followed by the action.
    /// </summary>
    public string CouldNotDeleteFile => this.InstanceLanguage switch
    {
        "English" => "Could not delete file",
        "French" => "Impossible de supprimer le fichier",
        "Spanish" => "No se pudo eliminar el archivo",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// This is the generic empty-list text. Card searches use the separate NoBoardCardSearchMatches
    /// and NoBoardCardSearchResults members instead.
    /// </summary>
    public string NoItemsFound => this.InstanceLanguage switch
    {
        "English" => "No items found",
        "French" => "Aucun élément trouvé",
        "Spanish" => "No se encontraron elementos",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The English arm says only "Search cards", without the word "board". The French and Spanish
    /// arms likewise name only cards.
    /// </summary>
    public string SearchBoardCards => this.InstanceLanguage switch
    {
        "English" => "Search cards",
        "French" => "Rechercher des cartes",
        "Spanish" => "Buscar tarjetas",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// This is a short label without a final period. NoBoardCardSearchResults gives a full sentence
    /// ending in one, and both describe an empty card search.
    /// </summary>
    public string NoBoardCardSearchMatches => this.InstanceLanguage switch
    {
        "English" => "No matching cards",
        "French" => "Aucune carte correspondante",
        "Spanish" => "No hay tarjetas coincidentes",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Each arm here ends with a period, unlike most members in this file, so placing it next to
    /// period-less labels shows mixed punctuation.
    /// </summary>
    public string NoBoardCardSearchResults => this.InstanceLanguage switch
    {
        "English" => "No cards match your search.",
        "French" => "Aucune carte ne correspond à votre recherche.",
        "Spanish" => "Ninguna tarjeta coincide con la búsqueda.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Fills the visible and total counts into "{0} of {1} cards" or its translation. For example,
    /// visible 3 and total 12 give "3 of 12 cards" in English and "3 sur 12 cartes" in French.
    /// Because the parameters are decimal, a value that carries scale keeps it: 3.0m prints as
    /// "3.0". The values are printed as given, with no check that visible is at most total.
    /// </summary>
    public string BoardCardSearchResultCount(decimal visible, decimal total) => this.InstanceLanguage switch
    {
        "English" => string.Format("{0} of {1} cards", visible, total),
        "French" => string.Format("{0} sur {1} cartes", visible, total),
        "Spanish" => string.Format("{0} de {1} tarjetas", visible, total),
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Builds an email subject by placing companyName after the translated prefix. For example,
    /// "North Studio" gives "Bill from North Studio" in English and "Factura de North Studio" in
    /// Spanish. string.Format renders a null argument as empty text, so a null name gives "Bill
    /// from ".
    /// </summary>
    public string Subject_BillFromCompany(string companyName)
    {
        // Only the arm that matches is evaluated, so an unmatched language returns the fallback
        // without formatting companyName at all. Braces inside companyName are not read as format
        // items, because only the first argument is parsed as a template.
        return this.InstanceLanguage switch
        {
            "English" => string.Format("Bill from {0}", companyName),
            "French" => string.Format("Facture de {0}", companyName),
            "Spanish" => string.Format("Factura de {0}", companyName),
            _ => "[NO TRANSLATION]"
        };
    }

    /// <summary>
    /// The French arm uses "l'email" while the Spanish arm spells out "correo electrónico";
    /// EmailSent follows the same wording per language.
    /// </summary>
    public string CouldNotSendEmail => this.InstanceLanguage switch
    {
        "English" => "Could not send email",
        "French" => "Impossible d'envoyer l'email",
        "Spanish" => "No se pudo enviar el correo electrónico",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// The condition and the requested action are combined in one string for each language, so the
    /// message can be shown on its own.
    /// </summary>
    public string NoEmailCreditsRemaining => this.InstanceLanguage switch
    {
        "English" => "No email credits remaining, please purchase more",
        "French" => "Aucun crédit email restant, veuillez en acheter davantage",
        "Spanish" => "No quedan créditos de correo electrónico, por favor compre más",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// Returns a single word with no extension or separator. For an unmatched language the result
    /// is the fallback text itself, brackets and space included.
    /// </summary>
    public string FileName_Bill => this.InstanceLanguage switch
    {
        "English" => "Bill",
        "French" => "Facture",
        "Spanish" => "Factura",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// This is the success counterpart of CouldNotSendEmail and uses the same noun in each
    /// language.
    /// </summary>
    public string EmailSent => this.InstanceLanguage switch
    {
        "English" => "Email sent",
        "French" => "Email envoyé",
        "Spanish" => "Correo electrónico enviado",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is a one-word label, and all three arms differ, so each arm is needed to avoid the
    /// fallback.
    /// </summary>
    public string Tools => this.InstanceLanguage switch
    {
        "English" => "Tools",
        "French" => "Outils",
        "Spanish" => "Herramientas",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// Kept separate from InvalidData: the wording differs in each language ("Charge utile non
    /// valide", "Carga no válida").
    /// </summary>
    public string PayloadNotValid => this.InstanceLanguage switch
    {
        "English" => "Payload not valid",
        "French" => "Charge utile non valide",
        "Spanish" => "Carga no válida",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The French and Spanish arms say only that the wait time ran out, with no word for polling.
    /// The three texts are therefore close in meaning rather than literal matches.
    /// </summary>
    public string PollTimeout => this.InstanceLanguage switch
    {
        "English" => "Polling timeout",
        "French" => "Délai d'attente dépassé",
        "Spanish" => "Tiempo de espera agotado",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is a short action label. The English and French arms leave out any article before
    /// "mobile".
    /// </summary>
    public string PayWithMobile => this.InstanceLanguage switch
    {
        "English" => "Pay with mobile",
        "French" => "Payer avec mobile",
        "Spanish" => "Pagar con móvil",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// Wraps productTitle in single quotes inside each template. For example, "Blue Mug" gives
    /// "Barcode is already paired to 'Blue Mug'". A title that itself contains a quote is inserted
    /// unchanged, and a null title leaves the quotes empty ("''").
    /// </summary>
    public string BarcodeAlreadyPairedToX(string productTitle)
    {
        // Selection works as in Subject_BillFromCompany: the language picks the template first,
        // and productTitle is formatted only inside the matching arm.
        return this.InstanceLanguage switch
        {
            "English" => string.Format("Barcode is already paired to '{0}'", productTitle),
            "French" => string.Format("Le code-barres est déjà associé à '{0}'", productTitle),
            "Spanish" => string.Format("El código de barras ya está vinculado a '{0}'", productTitle),
            _ => "[NO TRANSLATION]"
        };
    }
    
    /// <summary>
    /// This message names no product, unlike BarcodeAlreadyPairedToX, so it suits cases where the
    /// owning product's title is not at hand.
    /// </summary>
    public string BarcodeAlreadyUsed => this.InstanceLanguage switch
    {
        "English" => "Barcode already used",
        "French" => "Code-barres déjà utilisé",
        "Spanish" => "Código de barras ya utilizado",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is the success text for binding a barcode; the Spanish arm uses the verb "vincular",
    /// matching BarcodeAlreadyPairedToX.
    /// </summary>
    public string BarcodeBoundToProduct => this.InstanceLanguage switch
    {
        "English" => "Barcode has been bound to product",
        "French" => "Le code-barres a été lié au produit",
        "Spanish" => "El código de barras se ha vinculado al producto",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is an instruction rather than an error statement, worded in the imperative in each
    /// language.
    /// </summary>
    public string SaveProductFirst => this.InstanceLanguage switch
    {
        "English" => "Save the product first",
        "French" => "Enregistrez d'abord le produit",
        "Spanish" => "Guarde primero el producto",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is a label whose French and Spanish arms use the plural "codes-barres" and "códigos de
    /// barras".
    /// </summary>
    public string ManageBarcodes => this.InstanceLanguage switch
    {
        "English" => "Manage barcodes",
        "French" => "Gérer les codes-barres",
        "Spanish" => "Gestionar códigos de barras",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// This is the short action label. ScanBillDocuments carries the longer heading form.
    /// </summary>
    public string ScanBill => this.InstanceLanguage switch
    {
        "English" => "Scan bill",
        "French" => "Scanner la facture",
        "Spanish" => "Escanear factura",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// The size is shown unconverted next to the fixed unit "MB". For example, 2.5 gives "File too
    /// large, max is 2.5 MB" under an English current culture but "max is 2,5 MB" under a French
    /// one, because no format provider is passed. A byte count such as 5242880 would read as
    /// "5242880 MB".
    /// </summary>
    public string FileTooLargeMaxX(decimal maxSizeMB)
    {
        return this.InstanceLanguage switch
        {
            "English" => string.Format("File too large, max is {0} MB", maxSizeMB),
            "French" => string.Format("Fichier trop volumineux, la taille maximale est de {0} MB", maxSizeMB),
            "Spanish" => string.Format("Archivo demasiado grande, el máximo es {0} MB", maxSizeMB),
            _ => "[NO TRANSLATION]"
        };
    }

    /// <summary>
    /// Fills the processed and total counts into each template. For example, (2, 5) gives "2 out of
    /// 5 bills processed" and "2 sur 5 factures traitées". There is no range check, so a current
    /// value above total is printed as given.
    /// </summary>
    public string XOutOfXBillsProcessed(decimal current, decimal total)
    {
        return this.InstanceLanguage switch
        {
            "English" => string.Format("{0} out of {1} bills processed", current, total),
            "French" => string.Format("{0} sur {1} factures traitées", current, total),
            "Spanish" => string.Format("{0} de {1} facturas procesadas", current, total),
            _ => "[NO TRANSLATION]"
        };
    }
    
    /// <summary>
    /// This label names the review action only; the count of unverified items is not part of the
    /// text.
    /// </summary>
    public string ReviewUnverifiedCosts => this.InstanceLanguage switch
    {
        "English" => "Review unverified costs",
        "French" => "Examiner les dépenses non vérifiés",
        "Spanish" => "Revisar costos no verificados",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is a one-line action label with an indefinite article in French and Spanish ("une
    /// feuille", "hoja") but none in English.
    /// </summary>
    public string GenerateSpreadsheet => this.InstanceLanguage switch
    {
        "English" => "Generate spreadsheet",
        "French" => "Générer une feuille de calcul",
        "Spanish" => "Generar hoja de cálculo",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This begins the promotional sentences, which, unlike the labels above, end with a period in
    /// each arm.
    /// </summary>
    public string EasilyGenerateBillsPromo => this.InstanceLanguage switch
    {
        "English" => "Easily generate highly customizable bills that track your earnings and taxes.",
        "French" => "Générez facilement des factures hautement personnalisables qui suivent vos revenus et vos taxes.",
        "Spanish" => "Genere fácilmente facturas altamente personalizables que rastrean sus ingresos e impuestos.",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is a short link-style label, and each arm is worded idiomatically rather than
    /// literally.
    /// </summary>
    public string LearnMore => this.InstanceLanguage switch
    {
        "English" => "Learn more",
        "French" => "En savoir plus",
        "Spanish" => "Aprender más",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is the plural action label, paired in topic with the EasilyGenerateBillsPromo sentence.
    /// </summary>
    public string GenerateBills => this.InstanceLanguage switch
    {
        "English" => "Generate bills",
        "French" => "Générer des factures",
        "Spanish" => "Generar facturas",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is a full sentence ending with a period, in the same style as EasilyGenerateBillsPromo.
    /// </summary>
    public string ManageCustomersPromo => this.InstanceLanguage switch
    {
        "English" => "Create and track customer information, follow acquisition and log data.",
        "French" => "Créez et suivez les informations des clients, suivez les acquisitions et enregistrez les données.",
        "Spanish" => "Cree y rastree información de clientes, siga adquisiciones y registre datos.",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is a heading with no final period; the OurSolutionEnables paragraph that follows
    /// expands on it.
    /// </summary>
    public string WeHelpYouManage => this.InstanceLanguage switch
    {
        "English" => "We help you manage your business",
        "French" => "Nous vous aidons à gérer votre entreprise",
        "Spanish" => "Le ayudamos a gestionar su negocio",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is a two-sentence paragraph in each language. Each arm is one long literal, so edits
    /// must keep the sentences within the same quotes.
    /// </summary>
    public string OurSolutionEnables => this.InstanceLanguage switch
    {
        "English" => "Our solution enables you to quickly create bills at scale using our apps. Ensure your earnings are tracked correctly and your customers can be found again even after years.",
        "French" => "Notre solution vous permet de créer rapidement des factures à grande échelle en utilisant nos applications. Assurez-vous que vos revenus sont correctement suivis et que vos clients peuvent être retrouvés même après des années.",
        "Spanish" => "Nuestra solución le permite crear facturas rápidamente a gran escala utilizando nuestras aplicaciones. Asegúrese de que sus ingresos se rastreen correctamente y de que sus clientes puedan encontrarse nuevamente incluso después de años.",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is a call-to-action label with no punctuation.
    /// </summary>
    public string StartForFree => this.InstanceLanguage switch
    {
        "English" => "Start for free",
        "French" => "Commencez gratuitement",
        "Spanish" => "Comience gratis",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is the footer tagline. It lists three services separated by commas and ends with a
    /// period in each arm.
    /// </summary>
    public string WebFooterTagline => this.InstanceLanguage switch
    {
        "English" => "Invoicing, payments, and cash tracking for growing businesses.",
        "French" => "Facturation, paiements et suivi de trésorerie pour les entreprises en croissance.",
        "Spanish" => "Facturación, pagos y seguimiento de efectivo para empresas en crecimiento.",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// The English and Spanish arms return the same word "Legal". The Spanish arm is still needed,
    /// since removing it would send Spanish to the fallback text.
    /// </summary>
    public string WebFooterLegal => this.InstanceLanguage switch
    {
        "English" => "Legal",
        "French" => "Mentions légales",
        "Spanish" => "Legal",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is a one-word footer label; French and Spanish add accents ("Crédits", "Créditos").
    /// </summary>
    public string WebCredits => this.InstanceLanguage switch
    {
        "English" => "Credits",
        "French" => "Crédits",
        "Spanish" => "Créditos",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is the footer rights line with no leading symbol or year; those would have to be joined
    /// by the caller.
    /// </summary>
    public string AllRightsReserved => this.InstanceLanguage switch
    {
        "English" => "All rights reserved",
        "French" => "Tous droits réservés",
        "Spanish" => "Todos los derechos reservados",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is a heading paired in topic with ConnectCardReaders.
    /// </summary>
    public string AcceptCardPayments => this.InstanceLanguage switch
    {
        "English" => "Accept card payments",
        "French" => "Accepter les paiements par carte",
        "Spanish" => "Aceptar pagos con tarjeta",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// The provider names inside the sentence stay the same in all three arms; only the surrounding
    /// text is translated.
    /// </summary>
    public string ConnectCardReaders => this.InstanceLanguage switch
    {
        "English" => "Connect card readers from Stripe and SumUp to accept in-person payments using credit cards.",
        "French" => "Connectez des lecteurs de cartes de Stripe et SumUp pour accepter les paiements en personne par carte de crédit.",
        "Spanish" => "Conecte lectores de tarjetas de Stripe y SumUp para aceptar pagos en persona con tarjetas de crédito.",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is a heading paired in topic with CreateInvoicesPromo.
    /// </summary>
    public string SendOnlineInvoices => this.InstanceLanguage switch
    {
        "English" => "Send online invoices",
        "French" => "Envoyer des factures en ligne",
        "Spanish" => "Enviar facturas en línea",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is a single sentence ending with a period. The French arm moves "facilement" after the
    /// verb.
    /// </summary>
    public string CreateInvoicesPromo => this.InstanceLanguage switch
    {
        "English" => "Create invoices and accept remote payments easily, with failed payments notifications.",
        "French" => "Créez des factures et acceptez facilement les paiements à distance, avec des notifications de paiements échoués.",
        "Spanish" => "Cree facturas y acepte pagos remotos fácilmente, con notificaciones de pagos fallidos.",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// ValnoNor is the product name and is left untranslated in every arm.
    /// </summary>
    public string ValnoNorEnablesYouToCollect => this.InstanceLanguage switch
    {
        "English" => "ValnoNor enables you to collect payments",
        "French" => "ValnoNor vous permet de collecter des paiements",
        "Spanish" => "ValnoNor le permite cobrar pagos",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// The English arm uses a typographic apostrophe in "today’s", while the French arm uses
    /// straight apostrophes. Any search or comparison on this text must match the exact character
    /// used in each arm.
    /// </summary>
    public string PairingAbilityPromo => this.InstanceLanguage switch
    {
        "English" => "Pairing the ability of bill generation with payment processing is a must in today’s digital age. Create bills using ValnoNor and request either an in-person or online payment, seamlessly updating the status to paid upon success. Get notified of late payments to ensure your earnings are protected.",
        "French" => "Associer la capacité de génération de factures au traitement des paiements est indispensable à l'ère numérique actuelle. Créez des factures avec ValnoNor et demandez un paiement en personne ou en ligne, en mettant à jour automatiquement le statut à payé en cas de succès. Recevez des notifications de paiements en retard pour protéger vos revenus.",
        "Spanish" => "Combinar la capacidad de generación de facturas con el procesamiento de pagos es imprescindible en la era digital actual. Cree facturas con ValnoNor y solicite un pago en persona o en línea, actualizando automáticamente el estado a pagado en caso de éxito. Reciba notificaciones de pagos atrasados para proteger sus ingresos.",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is a heading paired in topic with CustomizeInvoiceLookPromo.
    /// </summary>
    public string EnhancedCustomization => this.InstanceLanguage switch
    {
        "English" => "Enhanced customization",
        "French" => "Personnalisation améliorée",
        "Spanish" => "Personalización mejorada",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is a single sentence with a final period, and the meaning is kept the same across the
    /// three arms.
    /// </summary>
    public string CustomizeInvoiceLookPromo => this.InstanceLanguage switch
    {
        "English" => "Customize the invoice look to fit your customer preferences and legal obligations perfectly.",
        "French" => "Personnalisez l'apparence de la facture pour répondre parfaitement aux préférences de vos clients et aux obligations légales.",
        "Spanish" => "Personalice el aspecto de la factura para adaptarse perfectamente a las preferencias de sus clientes y a las obligaciones legales.",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is a heading paired in topic with TrackExpensesPromo.
    /// </summary>
    public string ExpenseTracking => this.InstanceLanguage switch
    {
        "English" => "Expense tracking",
        "French" => "Suivi des dépenses",
        "Spanish" => "Seguimiento de gastos",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is a single sentence; "at varying rates" is rendered as "à des taux variables" and "a
    /// tasas variables".
    /// </summary>
    public string TrackExpensesPromo => this.InstanceLanguage switch
    {
        "English" => "Track business expenses and calculate net income and tax at varying rates.",
        "French" => "Suivez les dépenses professionnelles et calculez le revenu net et les taxes à des taux variables.",
        "Spanish" => "Rastree los gastos comerciales y calcule el ingreso neto y los impuestos a tasas variables.",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is a heading paired in topic with the KeepingTrackOfEarningsPromo paragraph.
    /// </summary>
    public string AccountingMadeEasy => this.InstanceLanguage switch
    {
        "English" => "Accounting is made easy",
        "French" => "La comptabilité est simplifiée",
        "Spanish" => "La contabilidad se hace fácil",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is a three-sentence paragraph in each arm, held as one literal per language.
    /// </summary>
    public string KeepingTrackOfEarningsPromo => this.InstanceLanguage switch
    {
        "English" => "Keeping track of all your earnings and expenses can be hard. Our solution ensures all the data is tracked correctly for accounting purposes. Export ready-to-go archives of data for your financial team to work faster, generate reports on-demand.",
        "French" => "Suivre tous vos revenus et dépenses peut être difficile. Notre solution garantit que toutes les données sont correctement suivies à des fins comptables. Exportez des archives prêtes à l'emploi pour que votre équipe financière travaille plus rapidement et génère des rapports à la demande.",
        "Spanish" => "Llevar un registro de todos sus ingresos y gastos puede ser complicado. Nuestra solución garantiza que todos los datos se registren correctamente para fines contables. Exporte archivos listos para usar para que su equipo financiero trabaje más rápido y genere informes bajo demanda.",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is the longer heading form of ScanBill. The Spanish arm is in the imperative
    /// ("Escanee") while the English arm is a plain phrase.
    /// </summary>
    public string ScanBillDocuments => this.InstanceLanguage switch
    {
        "English" => "Scan bill documents",
        "French" => "Numériser les factures",
        "Spanish" => "Escanee documentos de facturas",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// Unlike the other promotional sentences, this one has no final period in any arm.
    /// </summary>
    public string ScanExternalInvoicesPromo => this.InstanceLanguage switch
    {
        "English" => "Scan external invoices and bills to extract net costs and tax automatically",
        "French" => "Numérisez les factures et les devis externes pour extraire automatiquement les dépenses nets et les taxes",
        "Spanish" => "Escanee facturas y recibos externos para extraer automáticamente los costos netos y los impuestos",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is a heading paired in topic with ExportZipFiles.
    /// </summary>
    public string GenerateAccountantFiles => this.InstanceLanguage switch
    {
        "English" => "Generate accountant files",
        "French" => "Générez des fichiers comptables",
        "Spanish" => "Genere archivos contables",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// The file extension stays ".zip" in all three arms, and only the surrounding text is
    /// translated.
    /// </summary>
    public string ExportZipFiles => this.InstanceLanguage switch
    {
        "English" => "Export .zip files containing bills, costs and Excel spreadsheets for your accountant",
        "French" => "Exportez des fichiers .zip contenant des factures, des dépenses et des feuilles Excel pour votre comptable",
        "Spanish" => "Exporte archivos .zip que contengan facturas, costos y hojas de cálculo Excel para su contador",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// Each arm starts with the same untranslated prefix and a spaced hyphen, then the localized
    /// description, so the prefix reads identically in every language.
    /// </summary>
    public string PromoTitle => this.InstanceLanguage switch
    {
        "English" => "Entity ValnoNor - Your go-to solution for billing and customer management",
        "French" => "Entity ValnoNor - Votre solution incontournable pour la gestion de la facturation et des clients",
        "Spanish" => "Entity ValnoNor - Su solución ideal para la gestión de facturación y clientes",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// This begins a run of short site-navigation labels, through WebPrivacy, each a word or two
    /// with no punctuation, in the same three-arm shape.
    /// </summary>
    public string WebHome => this.InstanceLanguage switch
    {
        "English" => "Home",
        "French" => "Accueil",
        "Spanish" => "Inicio",
        _ => "[NO TRANSLATION]"
    };
    
    public string WebUseCases => this.InstanceLanguage switch
    {
        "English" => "Use cases",
        "French" => "Cas d'utilisation",
        "Spanish" => "Casos de uso",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is a one-word label; French uses "Tarification" rather than a word for prices.
    /// </summary>
    public string WebPricing => this.InstanceLanguage switch
    {
        "English" => "Pricing",
        "French" => "Tarification",
        "Spanish" => "Precios",
        _ => "[NO TRANSLATION]"
    };
    
    public string WebCompliance => this.InstanceLanguage switch
    {
        "English" => "Compliance",
        "French" => "Conformité",
        "Spanish" => "Cumplimiento",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is a verb label, and it uses the same verb choice as the French upload message
    /// ("télécharger").
    /// </summary>
    public string WebDownload => this.InstanceLanguage switch
    {
        "English" => "Download",
        "French" => "Télécharger",
        "Spanish" => "Descargar",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// The English and French arms are identical; as with WebFooterLegal, both arms are needed to
    /// avoid the fallback.
    /// </summary>
    public string WebDocumentation => this.InstanceLanguage switch
    {
        "English" => "Documentation",
        "French" => "Documentation",
        "Spanish" => "Documentación",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// The English and French arms again share the word "Contact"; only Spanish differs.
    /// </summary>
    public string WebContact => this.InstanceLanguage switch
    {
        "English" => "Contact",
        "French" => "Contact",
        "Spanish" => "Contacto",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is the last of the navigation labels.
    /// </summary>
    public string WebPrivacy => this.InstanceLanguage switch
    {
        "English" => "Privacy",
        "French" => "Confidentialité",
        "Spanish" => "Privacidad",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Despite its suffix, this is a heading with no final period; CreateMultipleTemplatesPromo
    /// holds the longer text on the same topic.
    /// </summary>
    public string CustomizeBillsPromo => this.InstanceLanguage switch
    {
        "English" => "Customize bills to fit your use case",
        "French" => "Personnalisez les factures pour répondre à votre cas d'utilisation",
        "Spanish" => "Personalice las facturas para adaptarse a su caso de uso",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is a long single sentence per language, ending with a period.
    /// </summary>
    public string CreateMultipleTemplatesPromo => this.InstanceLanguage switch
    {
        "English" => "Create multiple templates per organization to provide specific bill formats per department, customize the look, feel and text of your bill to adhere to legal requirements and please your customers.",
        "French" => "Créez plusieurs modèles par organisation pour fournir des formats de factures spécifiques par département, personnalisez l'apparence, le style et le texte de votre facture pour respecter les exigences légales et satisfaire vos clients.",
        "Spanish" => "Cree múltiples plantillas por organización para proporcionar formatos de factura específicos por departamento, personalice el aspecto, el estilo y el texto de su factura para cumplir con los requisitos legales y satisfacer a sus clientes.",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is a heading with no final period; EasilyCollectCustomerInfoPromo expands on it.
    /// </summary>
    public string SharedInvoicesToCustomersPromo => this.InstanceLanguage switch
    {
        "English" => "Share invoices to your customers",
        "French" => "Partagez les factures avec vos clients",
        "Spanish" => "Comparta facturas con sus clientes",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is a two-sentence paragraph in each arm.
    /// </summary>
    public string EasilyCollectCustomerInfoPromo => this.InstanceLanguage switch
    {
        "English" => "Easily collect customer contact information and forward bills to them and collect payments remotely. Ensure your clients can access their bills and keep track of expenses.",
        "French" => "Collectez facilement les informations de contact des clients, transmettez-leur les factures et collectez les paiements à distance. Assurez-vous que vos clients puissent accéder à leurs factures et suivre leurs dépenses.",
        "Spanish" => "Recoja fácilmente la información de contacto de los clientes, envíeles las facturas y cobre los pagos de forma remota. Asegúrese de que sus clientes puedan acceder a sus facturas y realizar un seguimiento de los gastos.",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is a heading paired in topic with GetExactEarningsPromo.
    /// </summary>
    public string TrackEarningsAndCalculateTax => this.InstanceLanguage switch
    {
        "English" => "Track earnings and calculate tax",
        "French" => "Suivez les revenus et calculez les taxes",
        "Spanish" => "Rastree ingresos y calcule impuestos",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is a three-sentence paragraph in each arm.
    /// </summary>
    public string GetExactEarningsPromo => this.InstanceLanguage switch
    {
        "English" => "Get exact earnings, tax owed for all your sales, track unpaid bills. Ensure all data is correct and automate your accounting workflow. Enable accountant access easily.",
        "French" => "Obtenez des revenus exacts, les taxes dues pour toutes vos ventes, suivez les factures impayées. Assurez-vous que toutes les données sont correctes et automatisez votre flux de travail comptable. Activez facilement l'accès au comptable.",
        "Spanish" => "Obtenga ingresos exactos, impuestos adeudados por todas sus ventas, rastree facturas impagas. Asegúrese de que todos los datos sean correctos y automatice su flujo de trabajo contable. Habilite fácilmente el acceso al contador.",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is a short link-style label.
    /// </summary>
    public string ViewExamples => this.InstanceLanguage switch
    {
        "English" => "View examples",
        "French" => "Voir des exemples",
        "Spanish" => "Ver ejemplos",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is a heading despite its suffix; CreateCustomersAndAttachBillsPromo carries the longer
    /// text on the same topic.
    /// </summary>
    public string CreateAndManageCustomersPromo => this.InstanceLanguage switch
    {
        "English" => "Create and manage customers",
        "French" => "Créez et gérez des clients",
        "Spanish" => "Cree y gestione clientes",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is a two-sentence paragraph. Its final sentence closely mirrors the last sentence of
    /// OurSolutionEnables in each language.
    /// </summary>
    public string CreateCustomersAndAttachBillsPromo => this.InstanceLanguage switch
    {
        "English" => "Create customers and attach bills to them, track per-client earnings and generate reports. Ensure your customers can be found again even after years.",
        "French" => "Créez des clients et associez-leur des factures, suivez les revenus par client et générez des rapports. Assurez-vous que vos clients puissent être retrouvés même après des années.",
        "Spanish" => "Cree clientes y adjúnteles facturas, rastree ingresos por cliente y genere informes. Asegúrese de que sus clientes puedan ser encontrados incluso después de años.",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is a heading paired in topic with CreateLogsAndObservationsPromo.
    /// </summary>
    public string CreateLogsPromo => this.InstanceLanguage switch
    {
        "English" => "Create logs and rich history",
        "French" => "Créez des journaux et un historique détaillé",
        "Spanish" => "Cree registros e historial detallado",
        _ => "[NO TRANSLATION]"
    };
    
    /// <summary>
    /// This is the last member of this part. As with the rest, any language other than the three
    /// listed returns "[NO TRANSLATION]", so supporting another language means adding an arm to
    /// each member here.
    /// </summary>
    public string CreateLogsAndObservationsPromo => this.InstanceLanguage switch
    {
        "English" => "Create logs and observations for customers and ensure no related context is lost, such as special orders or bad behavior. Attach files and track bills to ensure all data is preserved.",
        "French" => "Créez des journaux et des observations pour les clients et assurez-vous qu'aucun contexte lié ne soit perdu, comme des commandes spéciales ou un mauvais comportement. Joignez des fichiers et suivez les factures pour garantir que toutes les données soient préservées.",
        "Spanish" => "Cree registros y observaciones para los clientes y asegúrese de que no se pierda ningún contexto relacionado, como pedidos especiales o mal comportamiento. Adjunte archivos y rastree facturas para garantizar que todos los datos se conserven.",
        _ => "[NO TRANSLATION]"
    };
}
