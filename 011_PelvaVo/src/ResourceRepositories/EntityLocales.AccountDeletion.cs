/*
 * Returns the interface and message text for bills, exports, file and folder sharing, tutorials,
 * subscriptions and account deletion in English, French or Spanish. The language comes from the
 * string InstanceLanguage that the class holds. Each member switches on that string against the
 * names of Language members taken with nameof, so the match is exact and case-sensitive. Any other
 * value, including different casing or null, yields the fixed "[NO TRANSLATION]" marker. Nothing
 * is cached, so each read re-runs its switch, and the members that take a parameter insert the
 * argument only into the three translated sentences.
 */
namespace PelvaVo.ResourceRepositories
{
    /// <summary>
    /// Stores all locale translations
    /// </summary>
    public partial class EntityLocales
    {
        // Complex Locales

        public string BillsByUser
        {
            // The text is worked out on every read and not stored, so two reads with a change to
            // InstanceLanguage between them return text in two languages; a caller that keeps the
            // string keeps the old language.
            get
            {
                // The switch tests string equality against constant labels: an InstanceLanguage of
                // "English" selects the first case, while "english" or "en" matches none of the
                // three and reaches the default marker.
                switch (InstanceLanguage)
                {
                    // nameof turns the enum member's identifier into a compile-time constant
                    // string, which a case label needs. If the Language member is renamed, this
                    // label changes with it, so whatever sets InstanceLanguage must then supply
                    // the new name.
                    case nameof(Language.English):
                        return "Bills by user";
                    case nameof(Language.French):
                        return "Factures par utilisateur";
                    case nameof(Language.Spanish):
                        return "Facturas por usuario";
                    default:
                        // A null InstanceLanguage also ends up here, because no case label matches
                        // null. The getter therefore neither throws nor returns null, and the same
                        // holds for every member in the class, since each branch returns a literal
                        // or an interpolated string.
                        return "[NO TRANSLATION]";
                }
            }
        }
        public string Users
        {
            // As in every member here, each case ends in a return, so no branch runs into the
            // next. Adding a language means adding one case to each member; any member left
            // without it returns the marker for that language.
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Users";
                    case nameof(Language.French):
                        return "Utilisateurs";
                    case nameof(Language.Spanish):
                        return "Usuarios";
                    default:
                        // The marker is the same literal in every member, so text that shows it
                        // does not reveal which member was asked for; it is also not translated,
                        // since it is what is returned when no language matched.
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// The French and Spanish values are feminine plural ("Toutes", "Todas"), agreeing with the
        /// feminine plural words for bills ("factures", "facturas"), so they read correctly only
        /// next to a noun of that gender and number.
        /// </summary>
        public string AllBillsSelector
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "All";
                    case nameof(Language.French):
                        return "Toutes";
                    case nameof(Language.Spanish):
                        return "Todas";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// The Spanish value is a three-word phrase of 17 characters ("Cambiar el nombre"), against
        /// 6 for the English "Rename", the widest spread in length among the short labels near it.
        /// </summary>
        public string Rename
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Rename";
                    case nameof(Language.French):
                        return "Renommer";
                    case nameof(Language.Spanish):
                        return "Cambiar el nombre";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// Only the sentence is translated; it holds no path, file name or error detail, so any
        /// such information has to be shown by the caller next to it.
        /// </summary>
        public string FailedToWriteToFile
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Failed to write to file";
                    case nameof(Language.French):
                        return "Échec de l'écriture dans le fichier";
                    case nameof(Language.Spanish):
                        return "No se pudo escribir en el archivo";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// ExportContacts, StartExport and SelectExportFormat are separate members, and each
        /// resolves the language on its own read, so a screen that reads them at different moments
        /// could mix languages if InstanceLanguage changes in between.
        /// </summary>
        public string ExportContacts
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Export contacts";
                    case nameof(Language.French):
                        return "Exporter les contacts";
                    case nameof(Language.Spanish):
                        return "Exportar contactos";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        public string StartExport
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Start export";
                    case nameof(Language.French):
                        return "Démarrer l'exportation";
                    case nameof(Language.Spanish):
                        return "Iniciar exportación";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        public string SelectExportFormat
        {
            get
            {
                switch (InstanceLanguage)
                {
                    // The English text is a plain instruction, and French and Spanish use the
                    // polite imperative ("Sélectionnez", "Seleccione"), so all three are addressed
                    // to the reader and none contains a list of formats.
                    case nameof(Language.English):
                        return "Select an export format";
                    case nameof(Language.French):
                        return "Sélectionnez un format d'exportation";
                    case nameof(Language.Spanish):
                        return "Seleccione un formato de exportación";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// English and French hold the same literal "Page", but the French case is still needed:
        /// without it, a French InstanceLanguage would reach the default marker and not reuse the
        /// English text.
        /// </summary>
        public string Page
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Page";
                    case nameof(Language.French):
                        return "Page";
                    case nameof(Language.Spanish):
                        return "Página";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// This member is a label only and embeds no scale value, unlike MaxFileSizeIsX and
        /// RetryingInXSeconds, which take the number as a parameter.
        /// </summary>
        public string DisplayScale
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Display scale";
                    case nameof(Language.French):
                        return "Échelle d'affichage";
                    case nameof(Language.Spanish):
                        return "Escala de visualización";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        public string Theme
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Theme";
                    case nameof(Language.French):
                        return "Thème";
                    case nameof(Language.Spanish):
                        return "Tema";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// Theme holds the bare noun and this member a phrase around it; the French noun is
        /// capitalised in Theme ("Thème") and lower case here ("thème"), so a search for one inside
        /// the other has to ignore case.
        /// </summary>
        public string ThemeSettings
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Theme settings";
                    case nameof(Language.French):
                        return "Paramètres du thème";
                    case nameof(Language.Spanish):
                        return "Configuración del tema";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// Only the word is returned and no clock is read; any actual date shown beside it has to
        /// come from the caller.
        /// </summary>
        public string Today
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Today";
                    case nameof(Language.French):
                        return "Aujourd'hui";
                    case nameof(Language.Spanish):
                        return "Hoy";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// The message carries neither the rejected value nor a reason, so one text covers every
        /// invalid-date case a caller detects.
        /// </summary>
        public string InvalidDate
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Invalid date";
                    case nameof(Language.French):
                        return "Date invalide";
                    case nameof(Language.Spanish):
                        return "Fecha no válida";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// French and Spanish put the noun first and link it to the word for bill with a
        /// preposition ("de la facture", "de la factura"), the reverse of the English word order.
        /// </summary>
        public string BillPreview
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Bill preview";
                    case nameof(Language.French):
                        return "Aperçu de la facture";
                    case nameof(Language.Spanish):
                        return "Vista previa de la factura";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// Uses the same pattern as BillPreview; the two are separate literals, so rewording
        /// "facture" or "factura" in one does not change the other.
        /// </summary>
        public string BillInformation
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Bill information";
                    case nameof(Language.French):
                        return "Informations sur la facture";
                    case nameof(Language.Spanish):
                        return "Información de la factura";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// None of the three values mentions an editor; each names only the scanning action, so the
        /// text fits a button or a menu entry.
        /// </summary>
        public string ScanBarcodesEditor
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Scan barcodes";
                    case nameof(Language.French):
                        return "Scanner codes";
                    case nameof(Language.Spanish):
                        return "Escanear códigos";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// French and Spanish give the masculine singular adjective ("Décoratif", "Decorativo"),
        /// which agrees only with a masculine singular noun.
        /// </summary>
        public string Decorative
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Decorative";
                    case nameof(Language.French):
                        return "Décoratif";
                    case nameof(Language.Spanish):
                        return "Decorativo";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        public string ClickOrDropToUpload
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Click or drop to upload";
                    case nameof(Language.French):
                        // The French verb "télécharger" is the same one CouldNotDownloadFile uses,
                        // while AllowFolderShareUploads says "téléversements"; code that searches
                        // the French text for either verb has to allow for both words.
                        return "Cliquez ou déposez pour télécharger";
                    case nameof(Language.Spanish):
                        return "Haga clic o suelte para cargar";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// displaySize is inserted as given, so unit and rounding belong to the caller: passing "10
        /// MB" gives "Max file size is 10 MB" in English and "La taille maximale du fichier est de
        /// 10 MB" in French.
        /// </summary>
        public string MaxFileSizeIsX(string displaySize)
        {
            switch (InstanceLanguage)
            {
                case nameof(Language.English):
                    // A null displaySize is interpolated as an empty string, giving "Max file size
                    // is " with a trailing space rather than an exception.
                    return $"Max file size is {displaySize}";
                case nameof(Language.French):
                    return $"La taille maximale du fichier est de {displaySize}";
                case nameof(Language.Spanish):
                    return $"El tamaño máximo de archivo es {displaySize}";
                default:
                    // The fallback leaves out displaySize, so for an unmatched language the size
                    // limit itself is not shown, only the marker.
                    return "[NO TRANSLATION]";
            }
        }
        /// <summary>
        /// This text speaks of a file; FolderIsPubliclyAccessibleWarning gives a parallel text for
        /// a folder, and the two are separate literals in all three languages.
        /// </summary>
        public string FileIsPubliclyAccessibleWarning
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "The file will be publicly accessible";
                    case nameof(Language.French):
                        return "Le fichier sera accessible au public";
                    case nameof(Language.Spanish):
                        return "El expediente será de acceso público";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// The English value says only "Create link", without "share", and the French and Spanish
        /// values are likewise generic ("Créer un lien", "Crear enlace");
        /// CreateFolderExplorerShareLink is the separate label that names the folder explorer.
        /// </summary>
        public string CreateShareLink
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Create link";
                    case nameof(Language.French):
                        return "Créer un lien";
                    case nameof(Language.Spanish):
                        return "Crear enlace";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        public string ActiveShareLinks
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Active links";
                    case nameof(Language.French):
                        return "Liens actifs";
                    case nameof(Language.Spanish):
                        return "Enlaces activos";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// The unit sits in parentheses inside the label, so a value entered next to it is read as
        /// a count of days; the label holds no number and does no conversion.
        /// </summary>
        public string ExpiresInDays
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Expires in (days)";
                    case nameof(Language.French):
                        return "Expire dans (jours)";
                    case nameof(Language.Spanish):
                        return "Expira en (días)";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        public string AllowPublicAccess
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Public access";
                    case nameof(Language.French):
                        return "Accès public";
                    case nameof(Language.Spanish):
                        return "Acceso público";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// ShareLink, DownloadShareLink, ReferenceShareLink and FolderExplorerShareLink are four
        /// labels built the same way: each English value ends in "link", each French value starts
        /// with "Lien" and each Spanish value with "Enlace".
        /// </summary>
        public string ShareLink
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Share link";
                    case nameof(Language.French):
                        return "Lien de partage";
                    case nameof(Language.Spanish):
                        return "Enlace para compartir";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        public string DownloadShareLink
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Download link";
                    case nameof(Language.French):
                        return "Lien de téléchargement";
                    case nameof(Language.Spanish):
                        return "Enlace de descarga";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        public string ReferenceShareLink
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Reference link";
                    case nameof(Language.French):
                        return "Lien de référence";
                    case nameof(Language.Spanish):
                        return "Enlace de referencia";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        public string FolderExplorerShareLink
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Folder explorer link";
                    case nameof(Language.French):
                        // The French value uses the typographic apostrophe ’ rather than the
                        // straight ' found, for example, in FailedToWriteToFile; equality checks
                        // or searches on this text must use the exact character.
                        return "Lien d’explorateur de dossier";
                    case nameof(Language.Spanish):
                        return "Enlace del explorador de carpeta";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        public string CreateFolderExplorerShareLink
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Create folder explorer link";
                    case nameof(Language.French):
                        // Uses the same typographic apostrophe as FolderExplorerShareLink; the
                        // French and Spanish text here is that link's label with the verb for
                        // create in front.
                        return "Créer un lien d’explorateur de dossier";
                    case nameof(Language.Spanish):
                        return "Crear enlace del explorador de carpeta";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        public string ActiveFolderExplorerShareLinks
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Active folder explorer links";
                    case nameof(Language.French):
                        // French puts the adjective "actifs" after the whole noun phrase, while
                        // Spanish puts "activos" right after "Enlaces", so the position of the
                        // word differs between the two.
                        return "Liens d’explorateur de dossier actifs";
                    case nameof(Language.Spanish):
                        return "Enlaces activos del explorador de carpeta";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        public string FolderIsPubliclyAccessibleWarning
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        // Unlike FileIsPubliclyAccessibleWarning, this text limits the public
                        // access to the explorer; the French and Spanish values keep that
                        // qualifier ("dans l’explorateur", "en el explorador").
                        return "The folder will be publicly accessible in the explorer";
                    case nameof(Language.French):
                        return "Le dossier sera accessible au public dans l’explorateur";
                    case nameof(Language.Spanish):
                        return "La carpeta será de acceso público en el explorador";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        public string AllowFolderShareUploads
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        // French uses "téléversements" here for uploads, and Spanish uses
                        // "cargas", the noun matching the verb "cargar" in ClickOrDropToUpload.
                        return "Allow uploads";
                    case nameof(Language.French):
                        return "Autoriser les téléversements";
                    case nameof(Language.Spanish):
                        return "Permitir cargas";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// One message names two conditions, public access and an available organization vault, so
        /// a reader is not told which of the two caused the failure; the getter only picks the
        /// language.
        /// </summary>
        public string FolderShareMintFailed
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        // This is one of the longest texts in the class, two sentences in every
                        // language, and French and Spanish render "mint" as "générer" and
                        // "generar".
                        return "Could not mint a folder explorer link. Public access is required, and the organization vault must be available.";
                    case nameof(Language.French):
                        return "Impossible de générer un lien d’explorateur de dossier. L’accès public est requis et le coffre de l’organisation doit être disponible.";
                    case nameof(Language.Spanish):
                        return "No se pudo generar un enlace del explorador de carpeta. Se requiere acceso público y la bóveda de la organización debe estar disponible.";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        public string Copy
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Copy";
                    case nameof(Language.French):
                        return "Copier";
                    case nameof(Language.Spanish):
                        return "Copiar";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        public string DownloadInProgress
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Download in progress";
                    case nameof(Language.French):
                        return "Téléchargement en cours";
                    case nameof(Language.Spanish):
                        return "Descarga en progreso";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// All three values refer to an organization, the same word used by FolderShareMintFailed
        /// and DeleteAccountPt1.
        /// </summary>
        public string NoCompany
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "No organization";
                    case nameof(Language.French):
                        return "Aucune organisation";
                    case nameof(Language.Spanish):
                        return "Sin organización";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        public string CouldNotDownloadFile
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Could not download file";
                    case nameof(Language.French):
                        // As with ClickOrDropToUpload, the French verb is "télécharger", so in
                        // French the two texts are told apart by their wording around the verb,
                        // not by the verb itself.
                        return "Impossible de télécharger le fichier";
                    case nameof(Language.Spanish):
                        return "No se pudo descargar el archivo";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// seconds is a decimal and is formatted with the thread's current culture, not with
        /// InstanceLanguage: 2.5m prints as "2.5" under an English culture and "2,5" under a French
        /// one, whatever language is chosen here.
        /// </summary>
        public string RetryingInXSeconds(decimal seconds)
        {
            switch (InstanceLanguage)
            {
                case nameof(Language.English):
                    // A decimal keeps its scale when printed, so 3.0m gives "Retry in 3.0 seconds"
                    // and 3m gives "Retry in 3 seconds"; any rounding has to be done before the
                    // call.
                    return $"Retry in {seconds} seconds";
                case nameof(Language.French):
                    return $"Nouvelle tentative dans {seconds} secondes";
                case nameof(Language.Spanish):
                    return $"Inténtalo de nuevo en {seconds} segundos";
                default:
                    // The fallback drops seconds, so for an unmatched language the countdown value
                    // does not appear at all.
                    return "[NO TRANSLATION]";
            }
        }
        public string WaitingForServerResponse
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Waiting for server response";
                    case nameof(Language.French):
                        return "En attente de la réponse du serveur";
                    case nameof(Language.Spanish):
                        return "Esperando la respuesta del servidor";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// Spanish uses "Reiniciar" and French "Réinitialiser"; both are single words, like the
        /// English "Reset".
        /// </summary>
        public string Reset
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Reset";
                    case nameof(Language.French):
                        return "Réinitialiser";
                    case nameof(Language.Spanish):
                        return "Reiniciar";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// The getter reads nothing but InstanceLanguage, so it returns this sentence whatever the
        /// actual storage state is; whether the text applies is for the caller to decide.
        /// </summary>
        public string FileIsStoredSecurely
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "File is stored securely";
                    case nameof(Language.French):
                        return "Le fichier est stocké de manière sécurisée";
                    case nameof(Language.Spanish):
                        return "El archivo se almacena de forma segura";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// The sentence names no file type or field, so one text serves every place that requires a
        /// file before going on.
        /// </summary>
        public string NeedToSelectFile
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "You need to select a file";
                    case nameof(Language.French):
                        return "Vous devez sélectionner un fichier";
                    case nameof(Language.Spanish):
                        return "Necesitas seleccionar un archivo";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// CouldNotDeleteSecret and CouldNotSetSecret follow the same pattern in all three
        /// languages: "Could not"/"Impossible de"/"No se pudo" followed by the verb, with no detail
        /// about the secret or the cause.
        /// </summary>
        public string CouldNotDeleteSecret
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Could not delete secret";
                    case nameof(Language.French):
                        return "Impossible de supprimer le secret";
                    case nameof(Language.Spanish):
                        return "No se pudo eliminar el secreto";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        public string CouldNotSetSecret
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Could not set secret";
                    case nameof(Language.French):
                        return "Impossible de définir le secret";
                    case nameof(Language.Spanish):
                        return "No se pudo establecer el secreto";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// French and Spanish both render "later" as "plus tard" and "más tarde", and none of the
        /// three values holds a time or delay.
        /// </summary>
        public string SetupLater
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Set up later";
                    case nameof(Language.French):
                        return "Configurer plus tard";
                    case nameof(Language.Spanish):
                        return "Configurar más tarde";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// The values label a number of items, not a sum of money: English "Count", French
        /// "Quantité", Spanish "Cantidad".
        /// </summary>
        public string LineItemAmount
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Count";
                    case nameof(Language.French):
                        return "Quantité";
                    case nameof(Language.Spanish):
                        return "Cantidad";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// French and Spanish return the masculine singular "Aucun" and "Ninguno"; NoCompany uses
        /// the feminine "Aucune" because it names its noun, so this bare word fits only where a
        /// masculine noun is implied.
        /// </summary>
        public string None
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "None";
                    case nameof(Language.French):
                        return "Aucun";
                    case nameof(Language.Spanish):
                        return "Ninguno";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// French uses the singular "Aucune invitation" and Spanish the plural "Sin invitaciones",
        /// each the usual form for an empty list in that language.
        /// </summary>
        public string NoInvitations
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "No invitations";
                    case nameof(Language.French):
                        return "Aucune invitation";
                    case nameof(Language.Spanish):
                        return "Sin invitaciones";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// The text holds no address, status code or exception detail, so a caller that needs those
        /// must show them apart from it.
        /// </summary>
        public string CouldNotConnectToServer
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Could not connect to server";
                    case nameof(Language.French):
                        return "Impossible de se connecter au serveurs";
                    case nameof(Language.Spanish):
                        return "No se pudo conectar al servidor";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// TutorialBuildingATemplate is a short heading without a full stop, and
        /// TutorialBuildingATemplateExp holds the one-sentence body text that goes with it.
        /// </summary>
        public string TutorialBuildingATemplate
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Building a template";
                    case nameof(Language.French):
                        return "Construire un modèle";
                    case nameof(Language.Spanish):
                        return "Construyendo una plantilla";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        public string TutorialBuildingATemplateExp
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        // The body states an order of work, template before bills or products, but
                        // the getter enforces nothing; it only returns the sentence.
                        return "Before creating bills or products, you need to create a billing template that will decide the look and feel of your final bills.";
                    case nameof(Language.French):
                        return "Avant de créer des factures ou des produits, vous devez créer un modèle de facturation qui déterminera l'apparence de vos factures finales.";
                    case nameof(Language.Spanish):
                        return "Antes de crear facturas o productos, debe crear una plantilla de facturación que determinará el aspecto de sus facturas finales.";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        public string TutorialCustomizingTheTemplate
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Customizing the template";
                    case nameof(Language.French):
                        return "Personnalisation du modèle";
                    case nameof(Language.Spanish):
                        return "Personalización de la plantilla";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// The customization text is split into Exp1 and Exp2, so a caller reading one member gets
        /// only that sentence and must read both to show the whole text.
        /// </summary>
        public string TutorialCustomizingTheTemplateExp1
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Modify the look and feel of your invoices by entering the information in the form, you can always preview the template to see how your bills will look.";
                    case nameof(Language.French):
                        return "Modifiez l'apparence de vos factures en saisissant les informations dans le formulaire, vous pouvez toujours prévisualiser le modèle pour voir à quoi ressembleront vos factures.";
                    case nameof(Language.Spanish):
                        return "Modifique la apariencia de sus facturas ingresando la información en el formulario, siempre puede obtener una vista previa de la plantilla para ver cómo se verán sus facturas.";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// Exp2 qualifies Exp1 by saying not all fields are required; the two are separate
        /// literals, so a change to the form's rules has to be checked against both.
        /// </summary>
        public string TutorialCustomizingTheTemplateExp2
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Not all information is mandatory to enter, but entering the most information will make your business invoices look more serious.";
                    case nameof(Language.French):
                        return "Toutes les informations ne sont pas obligatoires à saisir, mais en saisissant le plus d'informations possible, vos factures d'entreprise paraîtront plus sérieuses.";
                    case nameof(Language.Spanish):
                        return "No es obligatorio ingresar toda la información, pero ingresar la mayor cantidad de información hará que sus facturas comerciales parezcan más serias.";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// Heading for the Exp1 and Exp2 pair that follows, and like the other tutorial headings it
        /// carries no end punctuation.
        /// </summary>
        public string TutorialMultipleTemplates
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Multiple templates";
                    case nameof(Language.French):
                        return "Plusieurs modèles";
                    case nameof(Language.Spanish):
                        return "Varias plantillas";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        public string TutorialMultipleTemplatesExp1
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "You can have multiple templates for multiple aspects of your business.";
                    case nameof(Language.French):
                        return "Vous pouvez avoir plusieurs modèles pour plusieurs aspects de votre entreprise.";
                    case nameof(Language.Spanish):
                        return "Puede tener múltiples plantillas para múltiples aspectos de su negocio.";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        public string TutorialMultipleTemplatesExp2
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        // The sentence refers to a default template, and the getter returns it
                        // whether or not one has been set.
                        return "Set a default template to use it as the primary when making bills.";
                    case nameof(Language.French):
                        return "Définissez un modèle par défaut à utiliser comme modèle principal lors de la création de factures.";
                    case nameof(Language.Spanish):
                        return "Establezca una plantilla predeterminada para usarla como principal al realizar facturas.";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        public string ReportHistory
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Report history";
                    case nameof(Language.French):
                        return "Historique de rapports";
                    case nameof(Language.Spanish):
                        return "Historial de informes";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// Spanish uses the plural "Configuraciones" and French "Paramètres", both plural like the
        /// English "settings".
        /// </summary>
        public string AccountSettings
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Account settings";
                    case nameof(Language.French):
                        return "Paramètres du compte";
                    case nameof(Language.Spanish):
                        return "Configuraciones de la cuenta";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// This label and AccountDeletionRequestConfirmTitle differ only by the question mark, plus
        /// the opening "¿" in Spanish; they are separate literals, so rewording one leaves the
        /// other unchanged.
        /// </summary>
        public string RequestAccountDeletion
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Request account deletion";
                    case nameof(Language.French):
                        return "Demander la suppression du compte";
                    case nameof(Language.Spanish):
                        return "Solicitar la eliminación de la cuenta";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        public string DeleteAccount
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Delete account";
                    case nameof(Language.French):
                        return "Supprimer le compte";
                    case nameof(Language.Spanish):
                        return "Eliminar cuenta";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// A one-word label with no surrounding punctuation, so a caller that shows it in
        /// parentheses or after a field name must add those characters itself.
        /// </summary>
        public string Optional
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Optional";
                    case nameof(Language.French):
                        return "Facultatif";
                    case nameof(Language.Spanish):
                        return "Opcional";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        public string DeletionRequest
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Deletion request";
                    case nameof(Language.French):
                        return "Demande de suppression";
                    case nameof(Language.Spanish):
                        return "Solicitud de eliminación";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// Spanish gives the infinitive "Eliminar tu cuenta" with the informal "tu", while French
        /// uses the noun "Suppression" with the formal "votre".
        /// </summary>
        public string DeletingYourAccount
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Deleting your account";
                    case nameof(Language.French):
                        return "Suppression de votre compte";
                    case nameof(Language.Spanish):
                        return "Eliminar tu cuenta";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        public string UpdateAccountInfo
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Update account info";
                    case nameof(Language.French):
                        return "Informations du compte";
                    case nameof(Language.Spanish):
                        return "Información de la cuenta";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// A short phrase with no end punctuation, fitting a subject line;
        /// EmailChangeVerificationCodeIsXBody holds the matching body sentence.
        /// </summary>
        public string EmailChangeVerificationCodeSubject
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Verify your new email address";
                    case nameof(Language.French):
                        return "Vérifiez votre nouvelle adresse e-mail";
                    case nameof(Language.Spanish):
                        return "Verifique su nueva dirección de correo electrónico";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// Despite the X in its name, this is a property with no parameter and the text holds no
        /// placeholder; it says the code is below, so the caller must put the code itself after it.
        /// </summary>
        public string EmailChangeVerificationCodeIsXBody
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Your email change verification code is below.";
                    case nameof(Language.French):
                        return "Votre code de vérification de changement d'e-mail est ci-dessous.";
                    case nameof(Language.Spanish):
                        return "Su código de verificación de cambio de correo electrónico está a continuación.";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        public string AccountDeletionRequestConfirmTitle
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Request account deletion?";
                    case nameof(Language.French):
                        return "Demander la suppression du compte ?";
                    case nameof(Language.Spanish):
                        return "¿Solicitar la eliminación de la cuenta?";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// The English value has three sentences: the deletion period, record retention, and that
        /// the request cannot be undone in the app and must be cancelled through support.
        /// </summary>
        public string AccountDeletionRequestConfirmBody
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        // The 30-day period also appears in AccountDeletionRequestSubmitted and
                        // DeleteAccountPt3, once per language in each, so it sits in nine
                        // literals: 3 members × 3 languages.
                        return "Your account and personal data will be deleted within 30 days. Invoices and accounting records are kept for as long as the law requires. You cannot undo this request in the app; to cancel it, contact support.";
                    case nameof(Language.French):
                        return "Votre compte et vos données personnelles seront supprimés sous 30 jours. Les factures et les documents comptables sont conservés aussi longtemps que la loi l'exige. Vous ne pouvez pas annuler cette demande dans l'application ; pour l'annuler, contactez le support.";
                    case nameof(Language.Spanish):
                        return "Su cuenta y sus datos personales se eliminarán en un plazo de 30 días. Las facturas y los registros contables se conservan durante el tiempo que exige la ley. No puede deshacer esta solicitud en la aplicación; para cancelarla, contacte con el soporte.";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// The action label matches the request wording in the title without the question mark or
        /// the word for account, so it reads as the confirming button next to the title and body.
        /// </summary>
        public string AccountDeletionRequestConfirmAction
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Request deletion";
                    case nameof(Language.French):
                        return "Demander la suppression";
                    case nameof(Language.Spanish):
                        return "Solicitar la eliminación";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// Same 30-day period as the confirm body, worded here as work done by the support team,
        /// while DeleteAccountPt3 speaks of automated systems.
        /// </summary>
        public string AccountDeletionRequestSubmitted
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Your deletion request has been received. Our support team will delete your account and personal data within 30 days.";
                    case nameof(Language.French):
                        return "Votre demande de suppression a bien été reçue. Notre équipe support supprimera votre compte et vos données personnelles sous 30 jours.";
                    case nameof(Language.Spanish):
                        return "Hemos recibido su solicitud de eliminación. Nuestro equipo de soporte eliminará su cuenta y sus datos personales en un plazo de 30 días.";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// date is a string, so its format and time zone are set by the caller; it is placed in
        /// parentheses after "requested on", and in French after "demandée le".
        /// </summary>
        public string AccountDeletionRequestAlreadyPending(string date)
        {
            switch (InstanceLanguage)
            {
                case nameof(Language.English):
                    // A null date interpolates as empty, giving "(requested on )"; the method does
                    // no checking of its own.
                    return $"A deletion request for your account is already pending (requested on {date}).";
                case nameof(Language.French):
                    return $"Une demande de suppression de votre compte est déjà en cours (demandée le {date}).";
                case nameof(Language.Spanish):
                    return $"Ya hay una solicitud de eliminación pendiente para su cuenta (solicitada el {date}).";
                default:
                    // The fallback leaves out the date, so an unmatched language loses the fact of
                    // when the pending request was made.
                    return "[NO TRANSLATION]";
            }
        }
        public string AccountDeletionRequestFailed
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        // Unlike the other failure texts, this one ends with an instruction to try
                        // again in each language.
                        return "We could not submit your deletion request. Please try again.";
                    case nameof(Language.French):
                        return "Impossible d'envoyer votre demande de suppression. Veuillez réessayer.";
                    case nameof(Language.Spanish):
                        return "No se pudo enviar su solicitud de eliminación. Inténtelo de nuevo.";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// The text names the two app stores' account settings as the place to cancel; the getter
        /// returns it regardless of which store the app is running on.
        /// </summary>
        public string SubscriptionAutoRenewDisclosure
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Subscriptions renew automatically until cancelled in your App Store or Google Play account settings.";
                    case nameof(Language.French):
                        return "Les abonnements se renouvellent automatiquement jusqu'à leur résiliation dans les réglages de votre compte App Store ou Google Play.";
                    case nameof(Language.Spanish):
                        return "Las suscripciones se renuevan automáticamente hasta que se cancelan en los ajustes de su cuenta de App Store o Google Play.";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// A fixed status phrase with no amount or product name; any such detail has to be shown
        /// next to it.
        /// </summary>
        public string PurchasePendingApproval
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Purchase pending approval";
                    case nameof(Language.French):
                        return "Achat en attente d'approbation";
                    case nameof(Language.Spanish):
                        return "Compra pendiente de aprobación";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        public string AccountDeletionRequest
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "Account deletion request";
                    case nameof(Language.French):
                        return "Demande de suppression de compte";
                    case nameof(Language.Spanish):
                        return "Solicitud de eliminación de cuenta";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// Unlike the second-person account texts, this one speaks of a user in the third person:
        /// fullName "Admin" gives "User Admin requested their account be deleted" in English.
        /// </summary>
        public string AccountDeletionRequestDescription(string fullName)
        {
            switch (InstanceLanguage)
            {
                case nameof(Language.English):
                    return $"User {fullName} requested their account be deleted";
                case nameof(Language.French):
                    // fullName is inserted as given, with no trimming or escaping, so spaces or
                    // markup in the name appear unchanged in every language.
                    return $"L'utilisateur {fullName} a demandé la suppression de son compte";
                case nameof(Language.Spanish):
                    return $"El usuario {fullName} solicitó que se eliminara su cuenta";
                default:
                    // The fallback drops fullName, so for an unmatched language the text no longer
                    // says who made the request.
                    return "[NO TRANSLATION]";
            }
        }

        /// <summary>
        /// French and Spanish translate "self-managed" as "autogéré" and "autogestionado", the same
        /// words used in WhatConstitutesSelfManaged.
        /// </summary>
        public string AsSelfManagedYouCanRequestDelete
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "As a self-managed user, you can request the account deletion.";
                    case nameof(Language.French):
                        return "En tant qu'utilisateur autogéré, vous pouvez demander la suppression du compte.";
                    case nameof(Language.Spanish):
                        return "Como usuario autogestionado, puedes solicitar la eliminación de la cuenta.";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Returned as a question in every language, with French putting a space before "?" and
        /// Spanish opening with "¿", so a caller must not add its own question mark.
        /// </summary>
        public string WhatConstitutesSelfManaged
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "What constitutes a self-managed user?";
                    case nameof(Language.French):
                        return "Qu'est-ce qu'un utilisateur autogéré ?";
                    case nameof(Language.Spanish):
                        return "¿Qué constituye un usuario autogestionado?";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// The first of three paragraph members, Pt1 to Pt3, read separately; this one says a
        /// request removes the organization and all its resources.
        /// </summary>
        public string DeleteAccountPt1
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "If you created your account via our mobile application or simply were invited by someone else in your organization you can simply request your account data to be deleted. This action will delete your organization and all of it's resources.";
                    case nameof(Language.French):
                        return "Si vous avez créé votre compte via notre application mobile ou si vous avez simplement été invité par un membre de votre organisation, vous pouvez simplement demander la suppression de vos données de compte. Cette action supprimera votre organisation et toutes ses ressources.";
                    case nameof(Language.Spanish):
                        return "Si creó su cuenta a través de nuestra aplicación móvil o simplemente fue invitado por otra persona de su organización, puede solicitar la eliminación de los datos de su cuenta. Esta acción eliminará su organización y todos sus recursos.";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// French renders "tenancy-managed" as "géré par la location" and Spanish as "administrada
        /// por tenencia"; the English term appears only here in the class.
        /// </summary>
        public string DeleteAccountPt2
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "If you invite other users to your organization, your account becomes tenancy-managed, requiring more advanced operations to keep other users that are part of your organization connected to it.";
                    case nameof(Language.French):
                        return "Si vous invitez d'autres utilisateurs dans votre organisation, votre compte devient géré par la location, ce qui nécessite des opérations plus avancées pour maintenir la connexion des autres utilisateurs faisant partie de votre organisation.";
                    case nameof(Language.Spanish):
                        return "Si invita a otros usuarios a su organización, su cuenta pasará a estar administrada por tenencia, lo que requerirá operaciones más avanzadas para mantener a otros usuarios que forman parte de su organización conectados a ella.";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// This text gives the same 30-day period as the confirmation strings above. Any
        /// change to either period needs to be checked against both places.
        /// </summary>
        public string DeleteAccountPt3
        {
            get
            {
                // Pt3 is the last of the three paragraphs and the only one that refers to an
                // action below it, so it reads correctly only when placed above the submit
                // control.
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        // Here support is mentioned only for organizations with other users, while
                        // AccountDeletionRequestConfirmBody sends any cancellation to support.
                        return "By submitting the action below, your deletion request will be registered and our automated systems will delete your data within 30 days. If your organization has other users in it, support will contact you for migration options.";
                    case nameof(Language.French):
                        return "En effectuant l'action ci-dessous, votre demande de suppression sera enregistrée et nos systèmes automatisés supprimeront vos données sous 30 jours. Si votre organisation compte d'autres utilisateurs, l'assistance vous contactera pour vous proposer des options de migration.";
                    case nameof(Language.Spanish):
                        return "Al enviar la acción a continuación, su solicitud de eliminación se registrará y nuestros sistemas automatizados eliminarán sus datos en un plazo de 30 días. Si su organización tiene otros usuarios, el equipo de soporte se pondrá en contacto con usted para informarle sobre las opciones de migración.";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
        /// <summary>
        /// Spanish words this as a sentence ("No hay ninguna imagen seleccionada"), while English
        /// and French are short phrases.
        /// </summary>
        public string NoImageSelected
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "No image selected";
                    case nameof(Language.French):
                        return "Aucune image sélectionnée";
                    case nameof(Language.Spanish):
                        return "No hay ninguna imagen seleccionada";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// The Android and IOS members hold the same text apart from the platform name in English
        /// and French; Spanish adds "de" before "Android" only.
        /// </summary>
        public string AndroidAppSupportsAllFunctional
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        return "The Android version supports all billing related functionality, excluding certain enterprise features";
                    case nameof(Language.French):
                        return "La version Android prend en charge toutes les fonctionnalités liées à la facturation, à l'exclusion de certaines fonctionnalités d'entreprise";
                    case nameof(Language.Spanish):
                        return "La versión de Android admite todas las funciones relacionadas con la facturación, excluyendo ciertas funciones empresariales.";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }

        public string IOSAppSupportsAllFunctional
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case nameof(Language.English):
                        // The platform name is written "IOS" in all three languages, so a search
                        // for another spelling will not find this text.
                        return "The IOS version supports all billing related functionality, excluding certain enterprise features";
                    case nameof(Language.French):
                        return "La version IOS prend en charge toutes les fonctionnalités liées à la facturation, à l'exclusion de certaines fonctionnalités d'entreprise";
                    case nameof(Language.Spanish):
                        return "La versión IOS admite todas las funciones relacionadas con la facturación, excluyendo ciertas funciones empresariales.";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }
    }
}
