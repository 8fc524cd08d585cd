/*
 * Supplies user-facing text for estimates, bills, credit packs, bill scanning, sign-in and
 * downloads, as read-only properties and formatting methods on the partial EntityLocales class.
 * Every member switches on the InstanceLanguage value of the same instance and returns an English,
 * French or Spanish string, so a caller sets that one shared value once and then reads any member.
 * Nothing is cached: each read runs the switch again, so a change to InstanceLanguage shows up on
 * the next access. Methods that take a company name or a count insert it into the chosen template.
 * Any language that matches none of the arms yields the marker "[NO TRANSLATION]".
 */
namespace PelvaVo.ResourceRepositories
{
    public partial class EntityLocales
    {
        /// <summary>
        /// The match is an exact, case-sensitive ordinal string comparison, so "english" or "en"
        /// falls through to the discard arm. A null InstanceLanguage does too, because a null
        /// string matches none of the constant patterns. The same rule holds for every member
        /// below.
        /// </summary>
        public string EstimatesTemplateEditor => InstanceLanguage switch
        {
            "English" => "Estimates template editor",
            "French" => "Éditeur de modèle de devis",
            "Spanish" => "Editor de plantilla de presupuestos",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Differs from SelectTemplate only in wording. Both read the same InstanceLanguage, so for
        /// one instance at one moment they always come back in the same language.
        /// </summary>
        public string SelectTemplateToEdit => InstanceLanguage switch
        {
            "English" => "Select template to edit",
            "French" => "Sélectionnez le modèle à modifier",
            "Spanish" => "Seleccione la plantilla para editar",
            _ => "[NO TRANSLATION]"
        };
        
        /// <summary>
        /// This expression-bodied property has no setter and stores no value of its own, so
        /// changing the text means editing an arm here, not assigning to the property.
        /// </summary>
        public string EditInformationText => InstanceLanguage switch
        {
            "English" => "Edit information text",
            "French" => "Modifier le texte d'information",
            "Spanish" => "Editar texto de información",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Each call builds no new text; it returns one of the literal strings in the switch.
        /// </summary>
        public string AddParagraph => InstanceLanguage switch
        {
            "English" => "Add paragraph",
            "French" => "Ajouter un paragraphe",
            "Spanish" => "Agregar párrafo",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Shorter sibling of EditInformationText. Because the two switches are separate, changing
        /// one wording does not change the other.
        /// </summary>
        public string InformationText => InstanceLanguage switch
        {
            "English" => "Information text",
            "French" => "Texte d'information",
            "Spanish" => "Texto de información",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// French "Devis" and Spanish "Presupuesto" are the same nouns used in
        /// EstimateReceivedFromXSubject and EstimateReceivedFromXBody. A change of term here needs
        /// the same change there to keep the wording consistent.
        /// </summary>
        public string Estimate => InstanceLanguage switch
        {
            "English" => "Estimate",
            "French" => "Devis",
            "Spanish" => "Presupuesto",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Unlike SelectTemplateToEdit, French and Spanish use an indefinite article here ("un
        /// modèle", "una plantilla").
        /// </summary>
        public string SelectTemplate => InstanceLanguage switch
        {
            "English" => "Select template",
            "French" => "Sélectionnez un modèle",
            "Spanish" => "Seleccione una plantilla",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// EditBill and Bill both use "facture" and "factura", the nouns the status labels Paid and
        /// Void agree with further down.
        /// </summary>
        public string EditBill => InstanceLanguage switch
        {
            "English" => "Edit bill",
            "French" => "Modifier la facture",
            "Spanish" => "Editar factura",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The company argument is inserted as given. A null company becomes an empty string, so
        /// English yields "Estimate received from " with a trailing space. For an unknown language
        /// the argument is ignored and only the marker is returned.
        /// </summary>
        public string EstimateReceivedFromXSubject(string company) => InstanceLanguage switch
        {
            "English" => $"Estimate received from {company}",
            "French" => $"Devis reçu de {company}",
            "Spanish" => $"Presupuesto recibido de {company}",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Body text that goes with EstimateReceivedFromXSubject. Passing the same company to both
        /// keeps subject and body in agreement. For company "X" in French the result is "Vous avez
        /// reçu un devis de X. Le document a été joint à cet e-mail."
        /// </summary>
        public string EstimateReceivedFromXBody(string company) => InstanceLanguage switch
        {
            "English" => $"You received an estimate from {company}. The document has been attached to this email.",
            "French" => $"Vous avez reçu un devis de {company}. Le document a été joint à cet e-mail.",
            "Spanish" => $"Ha recibido un presupuesto de {company}. El documento se ha adjuntado a este correo electrónico.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// This is a finished display string in brackets, not a template. It takes no argument and
        /// returns the bracketed phrase in each known language.
        /// </summary>
        public string UnknownCompany => InstanceLanguage switch
        {
            "English" => "[Unspecified company]",
            "French" => "[Entreprise non spécifiée]",
            "Spanish" => "[Empresa no especificada]",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The platform name stays the same in every arm; only the verb and preposition around it
        /// change.
        /// </summary>
        public string DownloadForMacOS => InstanceLanguage switch
        {
            "English" => "Download for MacOS",
            "French" => "Télécharger pour MacOS",
            "Spanish" => "Descargar para MacOS",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// This is a bare noun with no article, unlike SelectProduct and SelectTemplate, which
        /// carry one in French and Spanish.
        /// </summary>
        public string Bill => InstanceLanguage switch
        {
            "English" => "Bill",
            "French" => "Facture",
            "Spanish" => "Factura",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// French and Spanish use the formal imperative ("Sélectionnez", "Seleccione"), as do the
        /// other select prompts in this class.
        /// </summary>
        public string SelectProduct => InstanceLanguage switch
        {
            "English" => "Select product",
            "French" => "Sélectionnez un produit",
            "Spanish" => "Seleccione un producto",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// This is a label only. The property takes no input and does nothing with a password.
        /// </summary>
        public string ResetPassword => InstanceLanguage switch
        {
            "English" => "Reset password",
            "French" => "Réinitialiser le mot de passe",
            "Spanish" => "Restablecer la contraseña",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The English text offers two kinds of identifier, and each translation keeps both in the
        /// same order.
        /// </summary>
        public string EmailOrUsername => InstanceLanguage switch
        {
            "English" => "Email or username",
            "French" => "E-mail ou nom d'utilisateur",
            "Spanish" => "Correo electrónico o nombre de usuario",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// NewPassword and ConfirmPassword are independent labels. Nothing here compares the two
        /// entered values.
        /// </summary>
        public string NewPassword => InstanceLanguage switch
        {
            "English" => "New password",
            "French" => "Nouveau mot de passe",
            "Spanish" => "Nueva contraseña",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Spanish uses the infinitive "Confirmar" with no article, while ResetPassword keeps "la
        /// contraseña".
        /// </summary>
        public string ConfirmPassword => InstanceLanguage switch
        {
            "English" => "Confirm password",
            "French" => "Confirmer le mot de passe",
            "Spanish" => "Confirmar contraseña",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The English text capitalises both words, unlike most English labels here, which
        /// capitalise only the first.
        /// </summary>
        public string ResendCode => InstanceLanguage switch
        {
            "English" => "Resend Code",
            "French" => "Renvoyer le code",
            "Spanish" => "Reenviar código",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The French and Spanish arms change only the lead-in ("Retour à", "Volver a") in front of
        /// the unchanged name.
        /// </summary>
        public string BackToValnoNor => InstanceLanguage switch
        {
            "English" => "Back to ValnoNor",
            "French" => "Retour à ValnoNor",
            "Spanish" => "Volver a ValnoNor",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Like BackToValnoNor, the product name stays the same in every language.
        /// </summary>
        public string BackToVelleRex => InstanceLanguage switch
        {
            "English" => "Back to VelleRex",
            "French" => "Retour à VelleRex",
            "Spanish" => "Volver a VelleRex",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// English adds "your", and the French "votre" and Spanish "su" keep the formal possessive
        /// used across this class.
        /// </summary>
        public string VerifyIdentity => InstanceLanguage switch
        {
            "English" => "Verify your identity",
            "French" => "Vérifiez votre identité",
            "Spanish" => "Verifique su identidad",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The abbreviation OTP stays untranslated in all three arms; only the email part is
        /// translated.
        /// </summary>
        public string EmailOtp => InstanceLanguage switch
        {
            "English" => "Email OTP",
            "French" => "OTP par e-mail",
            "Spanish" => "OTP por correo electrónico",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The decimal is formatted with the thread's current culture, not with InstanceLanguage.
        /// So 2.5m prints as "2.5" or "2,5" depending on that culture, and 3.0m keeps its scale and
        /// prints "3.0". The same plural wording is used for every count, including 0 and 1.
        /// </summary>
        public string XBillsRemaining(decimal remaining) => InstanceLanguage switch
        {
            "English" => $"{remaining} bills remaining",
            "French" => $"{remaining} factures restantes",
            "Spanish" => $"{remaining} facturas restantes",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Formats the count the same way as XBillsRemaining and adds "free" and the upgrade
        /// request. For remaining 5 in English it gives "You have 5 free bills remaining, please
        /// upgrade your subscription". A negative value is printed with its sign as it is.
        /// </summary>
        public string XBillsRemainingPleaseUpgradeSubscription(decimal remaining) => InstanceLanguage switch
        {
            "English" => $"You have {remaining} free bills remaining, please upgrade your subscription",
            "French" => $"Il vous reste {remaining} factures gratuites, veuillez mettre à niveau votre abonnement",
            "Spanish" => $"Le quedan {remaining} facturas gratuitas, por favor actualice su suscripción",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// French and Spanish give the verb as an infinitive ("S'abonner", "Suscribirse") rather
        /// than an imperative.
        /// </summary>
        public string Subscribe => InstanceLanguage switch
        {
            "English" => "Subscribe",
            "French" => "S'abonner",
            "Spanish" => "Suscribirse",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// This is the label alone. Because the property takes no argument, any expiry date has to
        /// be added outside it.
        /// </summary>
        public string Expires => InstanceLanguage switch
        {
            "English" => "Expires",
            "French" => "Expire",
            "Spanish" => "Expira",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The Spanish arm keeps the accent in "Estadísticas". Matching on the returned text must
        /// use the same characters.
        /// </summary>
        public string Statistics => InstanceLanguage switch
        {
            "English" => "Statistics",
            "French" => "Statistiques",
            "Spanish" => "Estadísticas",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// ReviewLater, KeepAll and DeleteAll are separate labels that share no state. Each one is
        /// only a string.
        /// </summary>
        public string ReviewLater => InstanceLanguage switch
        {
            "English" => "Review later",
            "French" => "Revoir plus tard",
            "Spanish" => "Revisar más tarde",
            _ => "[NO TRANSLATION]"
        };

        public string KeepAll => InstanceLanguage switch
        {
            "English" => "Keep all",
            "French" => "Tout conserver",
            "Spanish" => "Conservar todo",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Has the same shape as KeepAll, with only the verb changed in each language.
        /// </summary>
        public string DeleteAll => InstanceLanguage switch
        {
            "English" => "Delete all",
            "French" => "Tout supprimer",
            "Spanish" => "Eliminar todo",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Spanish "Costo" matches BusinessCost and ViewExistingCosts, so the cost wording stays
        /// consistent across those labels.
        /// </summary>
        public string BaseCost => InstanceLanguage switch
        {
            "English" => "Base cost",
            "French" => "Coût de base",
            "Spanish" => "Costo base",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// French uses a longer phrase ("Faire défiler vers le haut") than the two English words.
        /// Layouts that size to this text should allow for the longest arm.
        /// </summary>
        public string ScrollUp => InstanceLanguage switch
        {
            "English" => "Scroll up",
            "French" => "Faire défiler vers le haut",
            "Spanish" => "Desplazar hacia arriba",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// This is a fixed heading. The count-specific purchase text comes from the
        /// XPurchaseEmailBody methods.
        /// </summary>
        public string ThankYouForYourPurchase => InstanceLanguage switch
        {
            "English" => "Thank you for your purchase",
            "French" => "Merci pour votre achat",
            "Spanish" => "Gracias por su compra",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// count appears twice in each template, so both places always show the same number. For 50
        /// in French the result is "Vous avez acheté 50 crédits de factures, vous pouvez maintenant
        /// créer jusqu'à 50 factures pour vos clients."
        /// </summary>
        public string BillsXPurchaseEmailBody(decimal count) => InstanceLanguage switch
        {
            "English" => $"You have purchased {count} bill credits, you can now create up to {count} bills for your clients.",
            "French" => $"Vous avez acheté {count} crédits de factures, vous pouvez maintenant créer jusqu'à {count} factures pour vos clients.",
            "Spanish" => $"Ha comprado {count} créditos de facturas, ahora puede crear hasta {count} facturas para sus clientes.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// A general label with no credit type in it, unlike NoScanCreditsRemaining, which names
        /// bill scan credits.
        /// </summary>
        public string NoCredits => InstanceLanguage switch
        {
            "English" => "No credits",
            "French" => "Aucun crédit",
            "Spanish" => "Sin créditos",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// GoBack and TryAgain are separate labels; neither starts an action.
        /// </summary>
        public string GoBack => InstanceLanguage switch
        {
            "English" => "Go back",
            "French" => "Retourner",
            "Spanish" => "Regresar",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Spanish uses a two-word phrase ("Intentar de nuevo") where French uses a single verb.
        /// </summary>
        public string TryAgain => InstanceLanguage switch
        {
            "English" => "Try again",
            "French" => "Réessayer",
            "Spanish" => "Intentar de nuevo",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Plural in every language, with a possessive phrase in French and Spanish ("d'audit", "de
        /// auditoría").
        /// </summary>
        public string AuditLogs => InstanceLanguage switch
        {
            "English" => "Audit logs",
            "French" => "Journaux d'audit",
            "Spanish" => "Registros de auditoría",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// A single verb in each language, kept short for use wherever a one-word action fits.
        /// </summary>
        public string Buy => InstanceLanguage switch
        {
            "English" => "Buy",
            "French" => "Acheter",
            "Spanish" => "Comprar",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Spanish uses "Habilitar" here but "Activar" in the Activate labels below, following the
        /// English "Enable" versus "Activate".
        /// </summary>
        public string EnableNotifications => InstanceLanguage switch
        {
            "English" => "Enable notifications",
            "French" => "Activer les notifications",
            "Spanish" => "Habilitar notificaciones",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// ActivateOverlay and ActivateOverlayPermissions differ only in the trailing noun. Each
        /// has its own switch, so editing one leaves the other unchanged.
        /// </summary>
        public string ActivateOverlay => InstanceLanguage switch
        {
            "English" => "Activate overlay",
            "French" => "Activer la superposition",
            "Spanish" => "Activar la superposición",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Spanish and French add an article ("les", "los") that the English text does not have.
        /// </summary>
        public string ActivateOverlayPermissions => InstanceLanguage switch
        {
            "English" => "Activate overlay permissions",
            "French" => "Activer les autorisations de superposition",
            "Spanish" => "Activar los permisos de superposición",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The three arms translate "post notifications" as notifications of publication.
        /// </summary>
        public string ActivatePostNotifications => InstanceLanguage switch
        {
            "English" => "Activate post notifications",
            "French" => "Activer les notifications de publication",
            "Spanish" => "Activar las notificaciones de publicación",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// SelectLanguage is the prompt; ExportLanguage below returns only the bare noun for
        /// language.
        /// </summary>
        public string SelectLanguage => InstanceLanguage switch
        {
            "English" => "Select language",
            "French" => "Sélectionner la langue",
            "Spanish" => "Seleccionar idioma",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Despite the member name, the English text is just "Language", so nothing in the returned
        /// string mentions exporting.
        /// </summary>
        public string ExportLanguage => InstanceLanguage switch
        {
            "English" => "Language",
            "French" => "Langue",
            "Spanish" => "Idioma",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// French has no article before "codes-barres", while Spanish keeps "de" before "códigos de
        /// barras".
        /// </summary>
        public string ScanBarcodes => InstanceLanguage switch
        {
            "English" => "Scan barcodes",
            "French" => "Scanner codes-barres",
            "Spanish" => "Escanear códigos de barras",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Compare CreditsStore, which French and Spanish also build on "Boutique" and "Tienda".
        /// </summary>
        public string Shop => InstanceLanguage switch
        {
            "English" => "Shop",
            "French" => "Boutique",
            "Spanish" => "Tienda",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// In English the count comes first, but in French and Spanish it comes after "Pack de" and
        /// "Paquete de". For 20 the three arms give "20 Bills Pack", "Pack de 20 factures" and
        /// "Paquete de 20 facturas".
        /// </summary>
        public string BillsPackX(decimal count) => InstanceLanguage switch
        {
            "English" => $"{count} Bills Pack",
            "French" => $"Pack de {count} factures",
            "Spanish" => $"Paquete de {count} facturas",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Follows the same pattern as BillsPackX. French uses "courriels" where other members use
        /// "e-mail".
        /// </summary>
        public string EmailPackX(decimal count) => InstanceLanguage switch
        {
            "English" => $"{count} Email Pack",
            "French" => $"Pack de {count} courriels",
            "Spanish" => $"Paquete de {count} correos electrónicos",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Same pattern again, with the count after "Pack de" or "Paquete de" outside English.
        /// </summary>
        public string ExportPackX(decimal count) => InstanceLanguage switch
        {
            "English" => $"{count} Exports Pack",
            "French" => $"Pack de {count} exportations",
            "Spanish" => $"Paquete de {count} exportaciones",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The count is inserted once. The default decimal format uses no group separator, so 1000m
        /// prints as "1000" rather than with a thousands mark.
        /// </summary>
        public string CreateUptoXBills(decimal count) => InstanceLanguage switch
        {
            "English" => $"Create up to {count} bills for your clients and track detailed earnings.",
            "French" => $"Créez jusqu'à {count} factures pour vos clients et suivez les revenus détaillés.",
            "Spanish" => $"Cree hasta {count} facturas para sus clientes y rastree ingresos detallados.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Formats the count the same way as CreateUptoXBills. The English text ends with a full
        /// stop, as that one does.
        /// </summary>
        public string SendUptoXEmails(decimal count) => InstanceLanguage switch
        {
            "English" => $"Send up to {count} bill emails to your clients.",
            "French" => $"Envoyez jusqu'à {count} courriels de factures à vos clients.",
            "Spanish" => $"Envíe hasta {count} correos electrónicos de facturas a sus clientes.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Unlike CreateUptoXBills and SendUptoXEmails, none of the three arms ends with a full
        /// stop.
        /// </summary>
        public string CreateUptoXExports(decimal count) => InstanceLanguage switch
        {
            "English" => $"Create up to {count} data exports for your accountant",
            "French" => $"Créez jusqu'à {count} exportations de données pour votre comptable",
            "Spanish" => $"Cree hasta {count} exportaciones de datos para su contador",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Names the store for credits in general; the specific packs are labelled by the PackX
        /// methods.
        /// </summary>
        public string CreditsStore => InstanceLanguage switch
        {
            "English" => "Credits store",
            "French" => "Boutique de crédits",
            "Spanish" => "Tienda de créditos",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Mirrors BillsXPurchaseEmailBody for email credits and repeats count in both places. For
        /// 10 in English the result is "You have purchased 10 email credits, you can now send up to
        /// 10 emails to your clients."
        /// </summary>
        public string EmailsXPurchaseEmailBody(decimal count) => InstanceLanguage switch
        {
            "English" => $"You have purchased {count} email credits, you can now send up to {count} emails to your clients.",
            "French" => $"Vous avez acheté {count} crédits de courriels, vous pouvez maintenant envoyer jusqu'à {count} courriels à vos clients.",
            "Spanish" => $"Ha comprado {count} créditos de correo electrónico, ahora puede enviar hasta {count} correos electrónicos a sus clientes.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Same two-place template as the other purchase bodies, with count shown twice. For 3 in
        /// Spanish it starts "Ha comprado 3 créditos de exportación de datos".
        /// </summary>
        public string ExportsXPurchaseEmailBody(decimal count) => InstanceLanguage switch
        {
            "English" => $"You have purchased {count} data export credits, you can now create up to {count} data exports for your accountant.",
            "French" => $"Vous avez acheté {count} crédits d'exportation de données, vous pouvez maintenant créer jusqu'à {count} exportations de données pour votre comptable.",
            "Spanish" => $"Ha comprado {count} créditos de exportación de datos, ahora puede crear hasta {count} exportaciones de datos para su contador.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Uses the same two-place shape as the other purchase bodies, with count repeated in both
        /// places.
        /// </summary>
        public string BillScansXPurchaseEmailBody(decimal count) => InstanceLanguage switch
        {
            "English" => $"You have purchased {count} bill scan credits, you can now scan up to {count} data exports for your accountant.",
            "French" => $"Vous avez acheté {count} crédits de numérisation de factures, vous pouvez maintenant numériser jusqu'à {count} exportations de données pour votre comptable.",
            "Spanish" => $"Ha comprado {count} créditos de escaneo de facturas, ahora puede escanear hasta {count} exportaciones de datos para su contador.",
            _ => "[NO TRANSLATION]"
        };


        /// <summary>
        /// The word order flips between languages: English puts "Incl." first, while French and
        /// Spanish put the tax noun first.
        /// </summary>
        public string InclTax => InstanceLanguage switch
        {
            "English" => "Incl. tax",
            "French" => "Taxes incl.",
            "Spanish" => "Impuestos incl.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Unpaid, Paid and Void are separate status labels. Each returns one fixed word per
        /// language.
        /// </summary>
        public string Unpaid => InstanceLanguage switch
        {
            "English" => "Unpaid",
            "French" => "Non payé",
            "Spanish" => "No pagado",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The French and Spanish forms "Payée" and "Pagada" are feminine, agreeing with "facture"
        /// and "factura".
        /// </summary>
        public string Paid => InstanceLanguage switch
        {
            "English" => "Paid",
            "French" => "Payée",
            "Spanish" => "Pagada",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Also feminine in French and Spanish ("Annulée", "Anulada"), the same as Paid.
        /// </summary>
        public string Void => InstanceLanguage switch
        {
            "English" => "Void",
            "French" => "Annulée",
            "Spanish" => "Anulada",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// In English the text is just "Issued". Only the member name ties it to credit notes.
        /// </summary>
        public string CreditNoteStatusIssued => InstanceLanguage switch
        {
            "English" => "Issued",
            "French" => "Émis",
            "Spanish" => "Emitida",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// French "non finalisés" and Spanish "no finalizados" are masculine plural, agreeing with
        /// "Autres" and "Otros".
        /// </summary>
        public string OthersNotFinalized => InstanceLanguage switch
        {
            "English" => "Others (not finalized)",
            "French" => "Autres (non finalisés)",
            "Spanish" => "Otros (no finalizados)",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// A plain action label. No chart data passes through this member.
        /// </summary>
        public string ViewEarningsChart => InstanceLanguage switch
        {
            "English" => "View earnings chart",
            "French" => "Voir le graphique des revenus",
            "Spanish" => "Ver el gráfico de ingresos",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Spanish uses the longer phrase "de un solo uso" for "single use".
        /// </summary>
        public string SingleUseProduct => InstanceLanguage switch
        {
            "English" => "Single use product",
            "French" => "Produit à usage unique",
            "Spanish" => "Producto de un solo uso",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// A full sentence, unlike the short labels around it, and the English has no closing full
        /// stop.
        /// </summary>
        public string NeedToPurchaseExportCredits => InstanceLanguage switch
        {
            "English" => "You need to purchase data export credits",
            "French" => "Vous devez acheter des crédits d'exportation de données",
            "Spanish" => "Debe comprar créditos de exportación de datos",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// French gives a noun ("Paiement") while Spanish gives a verb ("Pagar"), so the two are
        /// not word-for-word matches of "Checkout".
        /// </summary>
        public string Checkout => InstanceLanguage switch
        {
            "English" => "Checkout",
            "French" => "Paiement",
            "Spanish" => "Pagar",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// A status line with no ellipsis, unlike SubscriptionPaymentStillChecking.
        /// </summary>
        public string WaitingForPurchaseToBeProcessed => InstanceLanguage switch
        {
            "English" => "Waiting for purchase to be processed",
            "French" => "En attente du traitement de l'achat",
            "Spanish" => "Esperando que se procese la compra",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The ellipsis in each arm is the single Unicode character …, not three full stops, so
        /// length checks and comparisons count it as one character.
        /// </summary>
        public string SubscriptionPaymentStillChecking => InstanceLanguage switch
        {
            "English" => "We're still checking your payment. Please wait…",
            "French" => "Nous vérifions toujours votre paiement. Veuillez patienter…",
            "Spanish" => "Todavía estamos comprobando su pago. Espere…",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Each arm names the button "Complete payment" in its own language's words. That wording
        /// needs to match the button's actual label to make sense to the user.
        /// </summary>
        public string SubscriptionPaymentWindowBlocked => InstanceLanguage switch
        {
            "English" => "Your browser blocked the payment window. Allow pop-ups for this site, then select Complete payment again.",
            "French" => "Votre navigateur a bloqué la fenêtre de paiement. Autorisez les fenêtres contextuelles pour ce site, puis sélectionnez à nouveau Effectuer le paiement.",
            "Spanish" => "Su navegador bloqueó la ventana de pago. Permita las ventanas emergentes para este sitio y vuelva a seleccionar Completar el pago.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// A past-action phrase for log entries, with a noun ("Purchase", "Achat", "Compra") at the
        /// start of every arm.
        /// </summary>
        public string BillScanCreditPurchaseLog => InstanceLanguage switch
        {
            "English" => "Purchase of bill scan credits",
            "French" => "Achat de crédits de numérisation de factures",
            "Spanish" => "Compra de créditos de escaneo de facturas",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// ViewExistingCosts, Amount and BusinessCost share no state. Each one is only a label.
        /// </summary>
        public string ViewExistingCosts => InstanceLanguage switch
        {
            "English" => "View existing costs",
            "French" => "Voir les dépenses existants",
            "Spanish" => "Ver los costos existentes",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Spanish uses "Cantidad" for this label.
        /// </summary>
        public string Amount => InstanceLanguage switch
        {
            "English" => "Amount",
            "French" => "Montant",
            "Spanish" => "Cantidad",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// French and Spanish build the phrase as cost "of business" ("d'entreprise",
        /// "empresarial").
        /// </summary>
        public string BusinessCost => InstanceLanguage switch
        {
            "English" => "Business cost",
            "French" => "Coût d'entreprise",
            "Spanish" => "Costo empresarial",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Here the count leads in every language, unlike BillsPackX. For 100 in French the result
        /// is "100 numérisations de factures".
        /// </summary>
        public string BillScanPackX(decimal count) => InstanceLanguage switch
        {
            "English" => $"{count} Bill Scans",
            "French" => $"{count} numérisations de factures",
            "Spanish" => $"{count} escaneos de facturas",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The count is inserted once, formatted by the current culture as in the other decimal
        /// methods. For 5 in English the result is "Scan up to 5 bills with AI to simplify
        /// accounting".
        /// </summary>
        public string ScanUptoXBills(decimal count) => InstanceLanguage switch
        {
            "English" => $"Scan up to {count} bills with AI to simplify accounting",
            "French" => $"Numérisez jusqu'à {count} factures avec l'IA pour simplifier la comptabilité",
            "Spanish" => $"Escanee hasta {count} facturas con IA para simplificar la contabilidad",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// A one-word action label in each language.
        /// </summary>
        public string Accept => InstanceLanguage switch
        {
            "English" => "Accept",
            "French" => "Accepter",
            "Spanish" => "Aceptar",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Spanish "Solo" is written without an accent. Any comparison against this text must use
        /// the same spelling.
        /// </summary>
        public string OnlyImagesAreSupported => InstanceLanguage switch
        {
            "English" => "Only images are supported",
            "French" => "Seules les images sont prises en charge",
            "Spanish" => "Solo se admiten imágenes",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// ScanCompleted, DoYouWantToReviewCosts, Review and ScanAnother are separate labels with
        /// no shared state.
        /// </summary>
        public string ScanCompleted => InstanceLanguage switch
        {
            "English" => "Scan completed",
            "French" => "Numérisation terminée",
            "Spanish" => "Escaneo completado",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The Spanish arm opens with the inverted mark "¿", and the French arm puts a space before
        /// "?".
        /// </summary>
        public string DoYouWantToReviewCosts => InstanceLanguage switch
        {
            "English" => "Do you want to review the bills?",
            "French" => "Souhaitez-vous examiner les factures ?",
            "Spanish" => "¿Desea revisar las facturas?",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// French uses "Examiner" here, the same verb as in DoYouWantToReviewCosts.
        /// </summary>
        public string Review => InstanceLanguage switch
        {
            "English" => "Review",
            "French" => "Examiner",
            "Spanish" => "Revisar",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// French "une autre" and Spanish "otra" are feminine, agreeing with "facture" and
        /// "factura".
        /// </summary>
        public string ScanAnother => InstanceLanguage switch
        {
            "English" => "Scan another",
            "French" => "Numériser une autre",
            "Spanish" => "Escanear otra",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Singular in every language, unlike the plural "crédits" and "créditos" in
        /// NoScanCreditsRemaining.
        /// </summary>
        public string BillScanCredit => InstanceLanguage switch
        {
            "English" => "Bill scan credit",
            "French" => "Crédit de numérisation de factures",
            "Spanish" => "Crédito de escaneo de facturas",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Names the credit type, unlike the general NoCredits label.
        /// </summary>
        public string NoScanCreditsRemaining => InstanceLanguage switch
        {
            "English" => "No bill scan credits remaining",
            "French" => "Aucun crédit de numérisation de factures restant",
            "Spanish" => "No quedan créditos de escaneo de facturas",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// French and Spanish both keep "QR" as it is inside their phrases.
        /// </summary>
        public string LoginWithQr => InstanceLanguage switch
        {
            "English" => "Log in with QR code",
            "French" => "Se connecter avec un code QR",
            "Spanish" => "Iniciar sesión con código QR",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Spanish uses "los datos" with an article, while English has none.
        /// </summary>
        public string CouldNotScanData => InstanceLanguage switch
        {
            "English" => "Could not scan data",
            "French" => "Impossible de numériser les données",
            "Spanish" => "No se pudo escanear los datos",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// French writes "site web" in lower case with a space.
        /// </summary>
        public string ViewWebsite => InstanceLanguage switch
        {
            "English" => "View website",
            "French" => "Voir le site web",
            "Spanish" => "Ver el sitio web",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// French and Spanish use their words for "compartment" rather than a literal rendering of
        /// "namespace".
        /// </summary>
        public string NamespaceNotFound => InstanceLanguage switch
        {
            "English" => "Namespace not found",
            "French" => "Compartiment introuvable",
            "Spanish" => "Compartimento no encontrado",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The apostrophes here are the typographic ’ character, not the ASCII ' used in arms such
        /// as French EditInformationText. Any match on this text must use the same character.
        /// </summary>
        public string OrgDoesntMatch => InstanceLanguage switch
        {
            "English" => "Organization doesn’t match",
            "French" => "L’organisation ne correspond pas",
            "Spanish" => "La organización no coincide",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The message is the same in spirit in every language and carries no details about the
        /// user.
        /// </summary>
        public string UserContextNull => InstanceLanguage switch
        {
            "English" => "User context is null",
            "French" => "Le contexte utilisateur est nul",
            "Spanish" => "El contexto del usuario es nulo",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Despite the member name, the text is only "Last date"; no verb is added in any language.
        /// </summary>
        public string UseLastDate => InstanceLanguage switch
        {
            "English" => "Last date",
            "French" => "Dernière date",
            "Spanish" => "Última fecha",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The French and Spanish arms say "reinstall the program" rather than a word-for-word
        /// "repair".
        /// </summary>
        public string RepairApplication => InstanceLanguage switch
        {
            "English" => "Repair application",
            "French" => "Réinstaller le programme",
            "Spanish" => "Reinstalar el programa",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The text names only Linux. The package format wording is in LinuxFormatDebX64 and
        /// LinuxFormatRpmX64.
        /// </summary>
        public string DownloadLinuxDebX64 => InstanceLanguage switch
        {
            "English" => "Download for Linux",
            "French" => "Télécharger pour Linux",
            "Spanish" => "Descargar para Linux",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The text is identical in all three known languages. An unknown language still gets the
        /// marker rather than "deb x64", because the discard arm applies here as it does everywhere
        /// else.
        /// </summary>
        public string LinuxFormatDebX64 => InstanceLanguage switch
        {
            "English" => "deb x64",
            "French" => "deb x64",
            "Spanish" => "deb x64",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Same as LinuxFormatDebX64, with the same fallback to the marker for an unknown language.
        /// </summary>
        public string LinuxFormatRpmX64 => InstanceLanguage switch
        {
            "English" => "rpm x64",
            "French" => "rpm x64",
            "Spanish" => "rpm x64",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// A heading for the format choice, with "Linux" kept unchanged in every arm.
        /// </summary>
        public string LinuxPackageFormat => InstanceLanguage switch
        {
            "English" => "Linux package format",
            "French" => "Format de paquet Linux",
            "Spanish" => "Formato de paquete Linux",
            _ => "[NO TRANSLATION]"
        };
    }
}
