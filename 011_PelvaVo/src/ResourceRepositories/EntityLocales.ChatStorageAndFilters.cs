/*
 * Supplies the user-facing text for chat server screens in English, French and Spanish: server
 * search, invites, media and upload rules, channel storage, disk auto-scale, terms notices,
 * account name, resources and the content filter. Each member is an expression-bodied property or
 * method that switches on InstanceLanguage every time it is read, so a language change shows on
 * the next read with no cache to clear. Matching is exact and case-sensitive. Any other value,
 * null included, returns the "[NO TRANSLATION]" marker. Parameterised members splice
 * caller-formatted strings into the sentence, and two properties return composite-format templates
 * that the caller must fill.
 */
namespace PelvaVo.ResourceRepositories
{
    /// <summary>
    /// Models for different locales.
    /// </summary>
    public partial class EntityLocales
    {
        // Server browser
        public string ChatAddServer_QueryHint => InstanceLanguage switch
        {
            "English" => "Type at least 3 characters, or paste an invite link.",
            "French" => "Saisissez au moins 3 caractères ou collez un lien d’invitation.",
            "Spanish" => "Escribe al menos 3 caracteres o pega un enlace de invitación.",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Empty-result text for the server search. The switch compares strings exactly, so a
        /// language value of "english" in lower case misses every arm and returns "[NO
        /// TRANSLATION]".
        /// </summary>
        public string ChatAddServer_NoMatches => InstanceLanguage switch
        {
            "English" => "No public servers match that name.",
            "French" => "Aucun serveur public ne correspond à ce nom.",
            "Spanish" => "Ningún servidor público coincide con ese nombre.",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// A label fragment with no trailing punctuation and no name in it. Whatever follows it on
        /// screen is joined outside this member, so each translation must read correctly with the
        /// name placed after it.
        /// </summary>
        public string ChatAddServer_InviteFor => InstanceLanguage switch
        {
            "English" => "Invite link for",
            "French" => "Lien d’invitation pour",
            "Spanish" => "Enlace de invitación para",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Plain navigation label. The property is recomputed on every read, so a copy of the
        /// returned string kept elsewhere stays in the old language after InstanceLanguage changes.
        /// </summary>
        public string ChatAddServer_Back => InstanceLanguage switch
        {
            "English" => "Back",
            "French" => "Retour",
            "Spanish" => "Volver",
            _ => "[NO TRANSLATION]",
        };

        // Invites tab
        public string ChatSettings_InviteUses => InstanceLanguage switch
        {
            "English" => "Uses",
            "French" => "Utilisations",
            "Spanish" => "Usos",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Confirmation after an invite is made. The language arms are independent, so a fourth
        /// language needs an arm here and in every other member, or the marker text shows instead.
        /// </summary>
        public string ChatSettings_InviteCreated => InstanceLanguage switch
        {
            "English" => "Invite created.",
            "French" => "Invitation créée.",
            "Spanish" => "Invitación creada.",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Past-tense counterpart of the revoke action text that follows. It states the change as
        /// already done.
        /// </summary>
        public string ChatSettings_InviteRevoked => InstanceLanguage switch
        {
            "English" => "Invite revoked.",
            "French" => "Invitation révoquée.",
            "Spanish" => "Invitación revocada.",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Bare verb for the action itself, unlike ChatSettings_RevokeInviteTitle, which asks about
        /// the same action as a question.
        /// </summary>
        public string ChatSettings_RevokeInvite => InstanceLanguage switch
        {
            "English" => "Revoke",
            "French" => "Révoquer",
            "Spanish" => "Revocar",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Dialog title. French puts a space before the question mark and Spanish opens with an
        /// inverted mark, so a new language should follow its own punctuation rules rather than
        /// copy the English form.
        /// </summary>
        public string ChatSettings_RevokeInviteTitle => InstanceLanguage switch
        {
            "English" => "Revoke invite?",
            "French" => "Révoquer l’invitation ?",
            "Spanish" => "¿Revocar invitación?",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Body of the revoke dialog. It presents the effect as final and has no placeholder, so
        /// the invite code itself is not shown in it.
        /// </summary>
        public string ChatSettings_RevokeInviteBody => InstanceLanguage switch
        {
            "English" => "This invite code will stop working.",
            "French" => "Ce code d’invitation ne fonctionnera plus.",
            "Spanish" => "Este código de invitación dejará de funcionar.",
            _ => "[NO TRANSLATION]",
        };

        // Media & uploads tab
        public string ChatSettings_MediaHeading => InstanceLanguage switch
        {
            "English" => "Media & uploads",
            "French" => "Médias et envois",
            "Spanish" => "Medios y cargas",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Label only. It does not say what happens to the extension list below while the switch is
        /// on, so any such note belongs in a separate member.
        /// </summary>
        public string ChatSettings_MediaAllowAllTypes => InstanceLanguage switch
        {
            "English" => "Allow all file types",
            "French" => "Autoriser tous les types de fichiers",
            "Spanish" => "Permitir todos los tipos de archivo",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// The unit is in parentheses inside the label, so the input beside it is read in days.
        /// Each translation keeps the unit inside the label rather than in a separate member.
        /// </summary>
        public string ChatSettings_MediaRetentionDays => InstanceLanguage switch
        {
            "English" => "Keep media for (days)",
            "French" => "Conserver les médias (jours)",
            "Spanish" => "Conservar los medios (días)",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// This label names megabytes, while ChatSettings_ChannelStorageLimit names gigabytes, so
        /// the two inputs use different units. French writes "Mo" for the same unit.
        /// </summary>
        public string ChatSettings_MediaMaxUploadMb => InstanceLanguage switch
        {
            "English" => "Maximum file size (MB)",
            "French" => "Taille maximale d’un fichier (Mo)",
            "Spanish" => "Tamaño máximo de archivo (MB)",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Heading for the exception list whose effect ChatSettings_MediaAllowedExtensionsHint
        /// explains. The heading alone does not say whether the list widens or narrows what is
        /// accepted.
        /// </summary>
        public string ChatSettings_MediaAllowedExtensions => InstanceLanguage switch
        {
            "English" => "Allowed extensions",
            "French" => "Extensions autorisées",
            "Spanish" => "Extensiones permitidas",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Goes with ChatSettings_MediaBlockedExtensionWarning: an extension added here that is
        /// normally blocked is accepted, but with that warning's download-only outcome.
        /// </summary>
        public string ChatSettings_MediaAllowedExtensionsHint => InstanceLanguage switch
        {
            // Tells the owner what adding an extension here actually buys them, so it is
            // clear this list loosens the policy rather than tightening it.
            "English" => "An extension here is allowed even when it is normally blocked.",
            "French" => "Une extension ici est autorisée même si elle est normalement bloquée.",
            "Spanish" => "Una extensión aquí se permite aunque normalmente esté bloqueada.",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Two sentences: the first gives the reason and the second gives the outcome, download
        /// instead of opening in the app. Every translation keeps both, so the outcome is never
        /// left out.
        /// </summary>
        public string ChatSettings_MediaBlockedExtensionWarning => InstanceLanguage switch
        {
            "English" => "This extension is normally blocked. Files will download, never open in the app.",
            "French" => "Cette extension est normalement bloquée. Les fichiers se téléchargent, sans s’ouvrir dans l’application.",
            "Spanish" => "Esta extensión está normalmente bloqueada. Los archivos se descargan y no se abren en la aplicación.",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// The bounds 1 and 16 and the letters-or-digits rule are typed into each language's
        /// sentence by hand. Changing the accepted extension shape means editing all three strings
        /// together.
        /// </summary>
        public string ChatSettings_MediaExtensionInvalid => InstanceLanguage switch
        {
            "English" => "Enter an extension of 1 to 16 letters or digits.",
            "French" => "Saisissez une extension de 1 à 16 lettres ou chiffres.",
            "Spanish" => "Escriba una extensión de 1 a 16 letras o dígitos.",
            _ => "[NO TRANSLATION]",
        };

        // Upload failures, worded for the person attaching the file.
        public string ChatUpload_StorageFull => InstanceLanguage switch
        {
            "English" => "This server's storage is full.",
            "French" => "Le stockage de ce serveur est plein.",
            "Spanish" => "El almacenamiento de este servidor está lleno.",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Per-file size failure. ChatUpload_ExceedsChannelStorageLimit is different: it compares
        /// the file with a channel's total storage limit.
        /// </summary>
        public string ChatUpload_TooLarge => InstanceLanguage switch
        {
            "English" => "That file is larger than this server allows.",
            "French" => "Ce fichier dépasse la taille autorisée par ce serveur.",
            "Spanish" => "Ese archivo supera el tamaño que permite este servidor.",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// For a type the server rejects outright. ChatUpload_TypeNotAllowed below covers the other
        /// case, where only an accepted set of types gets through.
        /// </summary>
        public string ChatUpload_TypeBlocked => InstanceLanguage switch
        {
            "English" => "This server blocks that file type.",
            "French" => "Ce serveur bloque ce type de fichier.",
            "Spanish" => "Este servidor bloquea ese tipo de archivo.",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// The wording points to an allow-list: the file is refused because it is outside the
        /// accepted set, not because it is on a blocked set as in ChatUpload_TypeBlocked.
        /// </summary>
        public string ChatUpload_TypeNotAllowed => InstanceLanguage switch
        {
            "English" => "This server only accepts its safe file types.",
            "French" => "Ce serveur n’accepte que ses types de fichiers sûrs.",
            "Spanish" => "Este servidor solo acepta sus tipos de archivo seguros.",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// For a file whose content does not agree with its extension. The text names neither the
        /// detected type nor the claimed one, so the member takes no parameters.
        /// </summary>
        public string ChatUpload_TypeMismatch => InstanceLanguage switch
        {
            "English" => "That file's contents do not match its extension.",
            "French" => "Le contenu de ce fichier ne correspond pas à son extension.",
            "Spanish" => "El contenido de ese archivo no coincide con su extensión.",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// A permission failure rather than a file-policy failure. The text speaks of pasting in
        /// one channel, so it refers to the user's rights in that channel, not to a server-wide
        /// rule.
        /// </summary>
        public string ChatUpload_NotAllowed => InstanceLanguage switch
        {
            "English" => "You do not have permission to paste that kind of file in this channel.",
            "French" => "Vous n’avez pas l’autorisation de coller ce type de fichier dans ce canal.",
            "Spanish" => "No tienes permiso para pegar ese tipo de archivo en este canal.",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// The single file is larger than the channel's whole limit, so removing older media cannot
        /// make room for it. This differs from the server-wide ChatUpload_StorageFull.
        /// </summary>
        public string ChatUpload_ExceedsChannelStorageLimit => InstanceLanguage switch
        {
            "English" => "This file is larger than the channel's storage limit.",
            "French" => "Ce fichier dépasse la limite de stockage du canal.",
            "Spanish" => "Este archivo supera el límite de almacenamiento del canal.",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// A failure on the user's side: the browser could not read the file, so the text does not
        /// mention the server at all.
        /// </summary>
        public string ChatUpload_LocalPathUnavailable => InstanceLanguage switch
        {
            "English" => "This file could not be read from the browser.",
            "French" => "Ce fichier n’a pas pu être lu depuis le navigateur.",
            "Spanish" => "No se pudo leer este archivo desde el navegador.",
            _ => "[NO TRANSLATION]",
        };

        // Message states
        public string ChatServer_MediaExpiredStorage => InstanceLanguage switch
        {
            "English" => "Media expired - storage constraints",
            "French" => "Média expiré - contraintes de stockage",
            "Spanish" => "Multimedia caducado - restricciones de almacenamiento",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// General fallback next to ChatServer_MediaExpiredStorage. The expired variant gives
        /// storage as the reason; this one gives no reason.
        /// </summary>
        public string ChatServer_MediaUnavailable => InstanceLanguage switch
        {
            "English" => "Media unavailable",
            "French" => "Média indisponible",
            "Spanish" => "Multimedia no disponible",
            _ => "[NO TRANSLATION]",
        };

        // Channel media storage (Media & uploads tab)
        public string ChatSettings_ChannelStorageHeading => InstanceLanguage switch
        {
            "English" => "Media storage",
            "French" => "Stockage des médias",
            "Spanish" => "Almacenamiento de multimedia",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Label in gigabytes. ChatSettings_ChannelStorageLowerConfirmBody also speaks in GB, so an
        /// amount shown there should use the same unit as this input.
        /// </summary>
        public string ChatSettings_ChannelStorageLimit => InstanceLanguage switch
        {
            "English" => "Storage limit (GB)",
            "French" => "Limite de stockage (Go)",
            "Spanish" => "Límite de almacenamiento (GB)",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Both arguments are inserted as given, so the caller supplies the units. For example,
        /// used "1.2 GB" and limit "5 GB" give "1.2 GB of 5 GB used by media in messages". When the
        /// language falls through to the marker, the arguments are ignored.
        /// </summary>
        public string ChatSettings_ChannelStorageUsage(string used, string limit) => InstanceLanguage switch
        {
            "English" => $"{used} of {limit} used by media in messages",
            "French" => $"{used} sur {limit} utilisés par les médias des messages",
            "Spanish" => $"{used} de {limit} usados por multimedia en mensajes",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// The count arrives as text, so the caller handles digit grouping. For example, "1,024"
        /// gives "1,024 files in messages".
        /// </summary>
        public string ChatSettings_ChannelStorageFileCount(string count) => InstanceLanguage switch
        {
            "English" => $"{count} files in messages",
            "French" => $"{count} fichiers dans les messages",
            "Spanish" => $"{count} archivos en mensajes",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Help text for eviction: once a channel passes its limit, the oldest media goes first and
        /// the messages stay. The note they keep is the one ChatServer_MediaExpiredStorage
        /// displays.
        /// </summary>
        public string ChatSettings_ChannelStorageHelp => InstanceLanguage switch
        {
            "English" => "Counts media attached to messages. When this channel goes over its limit, the oldest media is deleted automatically. Messages stay, with a 'media expired' note.",
            "French" => "Compte les médias joints aux messages. Lorsque ce canal dépasse sa limite, les médias les plus anciens sont supprimés automatiquement. Les messages restent, avec une note « média expiré ».",
            "Spanish" => "Cuenta los multimedia adjuntos a mensajes. Cuando este canal supera su límite, los multimedia más antiguos se eliminan automáticamente. Los mensajes permanecen, con una nota de «multimedia caducado».",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// The near-limit stage. ChatSettings_ChannelStorageFull, by contrast, reports that removal
        /// is already under way.
        /// </summary>
        public string ChatSettings_ChannelStorageWarn => InstanceLanguage switch
        {
            "English" => "This channel is close to its storage limit.",
            "French" => "Ce canal est proche de sa limite de stockage.",
            "Spanish" => "Este canal está cerca de su límite de almacenamiento.",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// The ongoing wording says removal is in progress, which matches the automatic deletion
        /// described in ChatSettings_ChannelStorageHelp.
        /// </summary>
        public string ChatSettings_ChannelStorageFull => InstanceLanguage switch
        {
            "English" => "Full — oldest media is being removed.",
            "French" => "Plein — les médias les plus anciens sont en cours de suppression.",
            "Spanish" => "Lleno — se están eliminando los multimedia más antiguos.",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Title of the confirmation raised when a limit is lowered. Its body and action label are
        /// the next two members.
        /// </summary>
        public string ChatSettings_ChannelStorageLowerConfirmTitle => InstanceLanguage switch
        {
            "English" => "Lower the storage limit?",
            "French" => "Réduire la limite de stockage ?",
            "Spanish" => "¿Reducir el límite de almacenamiento?",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// The amount is placed before the unit, so the caller passes only the number. For example,
        /// "3.5" gives "About 3.5 GB of the oldest media will be deleted. This cannot be undone."
        /// French writes "Go" after the number.
        /// </summary>
        public string ChatSettings_ChannelStorageLowerConfirmBody(string amount) => InstanceLanguage switch
        {
            "English" => $"About {amount} GB of the oldest media will be deleted. This cannot be undone.",
            "French" => $"Environ {amount} Go des médias les plus anciens seront supprimés. Cette action est irréversible.",
            "Spanish" => $"Se eliminarán unos {amount} GB de los multimedia más antiguos. Esto no se puede deshacer.",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Action button for that dialog. It names the change itself rather than a generic confirm,
        /// so the button states the step that cannot be undone.
        /// </summary>
        public string ChatSettings_ChannelStorageLowerConfirmAction => InstanceLanguage switch
        {
            "English" => "Lower limit",
            "French" => "Réduire la limite",
            "Spanish" => "Reducir el límite",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Refers to a minimum and maximum without giving their values, so the member has no
        /// parameters. The actual range has to be visible elsewhere for the message to help.
        /// </summary>
        public string ChatSettings_ChannelStorageLimitInvalid => InstanceLanguage switch
        {
            "English" => "Enter a storage limit between the minimum and the maximum.",
            "French" => "Saisissez une limite de stockage comprise entre le minimum et le maximum.",
            "Spanish" => "Escriba un límite de almacenamiento entre el mínimo y el máximo.",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Rejects a single channel limit set above the server quota.
        /// ChatSettings_ChannelStorageQuotaCapped below only informs and does not reject.
        /// </summary>
        public string ChatSettings_ChannelStorageLimitExceedsQuota => InstanceLanguage switch
        {
            "English" => "That limit is above the server's storage quota.",
            "French" => "Cette limite dépasse le quota de stockage du serveur.",
            "Spanish" => "Ese límite supera la cuota de almacenamiento del servidor.",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>Shown next to a channel's limit when the server quota is tighter, so the setting
        /// does not silently show a value the uploads will not win against.</summary>
        public string ChatSettings_ChannelStorageQuotaCapped(string quota) => InstanceLanguage switch
        {
            "English" => $"Limited by the server's storage quota ({quota}).",
            "French" => $"Limité par le quota de stockage du serveur ({quota}).",
            "Spanish" => $"Limitado por la cuota de almacenamiento del servidor ({quota}).",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Concerns the sum of all channel limits, not one channel. The quota is wrapped in
        /// parentheses as given: "50 GB" gives "Channel limits add up to more than the server's
        /// storage (50 GB). Uploads stop when the server is full."
        /// </summary>
        public string ChatSettings_ChannelStorageOvercommitWarn(string quota) => InstanceLanguage switch
        {
            "English" => $"Channel limits add up to more than the server's storage ({quota}). Uploads stop when the server is full.",
            "French" => $"La somme des limites des canaux dépasse le stockage du serveur ({quota}). Les envois s’arrêtent lorsque le serveur est plein.",
            "Spanish" => $"Los límites de los canales suman más que el almacenamiento del servidor ({quota}). Las subidas se detienen cuando el servidor está lleno.",
            _ => "[NO TRANSLATION]",
        };

        // Volume disk auto-scale (Media & uploads)
        public string ChatSettings_DiskAlmostFullBanner => InstanceLanguage switch
        {
            "English" => "Storage is nearly full. Auto-scale grows the disk by 10 GiB when it is on.",
            "French" => "Le stockage est presque plein. L’augmentation automatique ajoute 10 GiB lorsqu’elle est activée.",
            "Spanish" => "El almacenamiento está casi lleno. El aumento automático añade 10 GiB cuando está activado.",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Toggle label that goes with the banner above. The banner's 10 GiB growth step is fixed
        /// text in all three languages, so changing the step means editing each banner string.
        /// </summary>
        public string ChatSettings_StorageAutoScale => InstanceLanguage switch
        {
            "English" => "Auto-scale storage",
            "French" => "Augmenter le stockage automatiquement",
            "Spanish" => "Aumentar el almacenamiento automáticamente",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>Terms of service that gate server creation.</summary>
        public string VelleRexTermsOfService => InstanceLanguage switch
        {
            "English" => "VelleRex Terms of Service",
            "French" => "Conditions d'utilisation de VelleRex",
            "Spanish" => "Términos del servicio de VelleRex",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// The product name is repeated inside each sentence rather than built from
        /// VelleRexTermsOfService. Renaming it means editing both members in every language.
        /// </summary>
        public string VelleRexTermsRequired => InstanceLanguage switch
        {
            "English" => "Accept the VelleRex Terms of Service to create a server.",
            "French" => "Acceptez les conditions d'utilisation de VelleRex pour créer un serveur.",
            "Spanish" => "Acepta los términos del servicio de VelleRex para crear un servidor.",
            _ => "[NO TRANSLATION]",
        };

        // Personal account
        public string ChatSettings_PersonalAccountHeading => InstanceLanguage switch
        {
            "English" => "Personal account",
            "French" => "Compte personnel",
            "Spanish" => "Cuenta personal",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// States that the name belongs to the account, not to any one server. The account label
        /// inside the sentence is fixed text in each language, not a parameter.
        /// </summary>
        public string ChatSettings_PersonalAccountIntro => InstanceLanguage switch
        {
            "English" => "Your name on your Entity account. It is the same on every server.",
            "French" => "Votre nom sur votre compte Entity. Il est identique sur tous les serveurs.",
            "Spanish" => "Tu nombre en tu cuenta Entity. Es el mismo en todos los servidores.",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Opens the name editor. The members that follow cover the empty, not-set, too-long, saved
        /// and failed cases of that editor.
        /// </summary>
        public string ChatSettings_EditFullName => InstanceLanguage switch
        {
            "English" => "Edit full name",
            "French" => "Modifier le nom complet",
            "Spanish" => "Editar nombre completo",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Displayed when no full name exists, in place of an empty value.
        /// </summary>
        public string ChatSettings_FullNameNotSet => InstanceLanguage switch
        {
            "English" => "Not set",
            "French" => "Non renseigné",
            "Spanish" => "Sin definir",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Asks for both first and last name in one message, so a single text covers either part
        /// being blank.
        /// </summary>
        public string ChatSettings_FullNameRequired => InstanceLanguage switch
        {
            "English" => "Enter your first and last name.",
            "French" => "Saisissez votre prénom et votre nom.",
            "Spanish" => "Introduce tu nombre y tu apellido.",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// The 100-character limit is written into each translation. Changing the limit means
        /// editing three strings.
        /// </summary>
        public string ChatSettings_FullNameTooLong => InstanceLanguage switch
        {
            "English" => "Full name must be 100 characters or fewer.",
            "French" => "Le nom complet doit comporter 100 caractères au maximum.",
            "Spanish" => "El nombre completo debe tener 100 caracteres como máximo.",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Success note after the name is saved.
        /// </summary>
        public string ChatSettings_FullNameSaved => InstanceLanguage switch
        {
            "English" => "Full name updated.",
            "French" => "Nom complet mis à jour.",
            "Spanish" => "Nombre completo actualizado.",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Save failure. It is kept separate from ChatSettings_FullNameLoadFailed so the user can
        /// tell a failed write from a failed read.
        /// </summary>
        public string ChatSettings_FullNameSaveFailed => InstanceLanguage switch
        {
            "English" => "Could not update your full name.",
            "French" => "Impossible de mettre à jour votre nom complet.",
            "Spanish" => "No se pudo actualizar tu nombre completo.",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Read failure when the profile cannot be fetched. The name cannot be shown or edited
        /// until the profile loads.
        /// </summary>
        public string ChatSettings_FullNameLoadFailed => InstanceLanguage switch
        {
            "English" => "Could not load your profile.",
            "French" => "Impossible de charger votre profil.",
            "Spanish" => "No se pudo cargar tu perfil.",
            _ => "[NO TRANSLATION]",
        };

        // Resources tab
        public string ChatSettings_ResourcesHeading => InstanceLanguage switch
        {
            "English" => "Resources",
            "French" => "Ressources",
            "Spanish" => "Recursos",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Intro for the resources tab. The product name is fixed text in each language, as in the
        /// terms members above.
        /// </summary>
        public string ChatSettings_ResourcesIntro => InstanceLanguage switch
        {
            "English" => "Terms and privacy policies for the services behind VelleRex.",
            "French" => "Conditions et politiques de confidentialité des services derrière VelleRex.",
            "Spanish" => "Términos y políticas de privacidad de los servicios detrás de VelleRex.",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Heading over the contact sentence that follows.
        /// </summary>
        public string ChatSettings_ReportAbuseHeading => InstanceLanguage switch
        {
            "English" => "Report abuse",
            "French" => "Signaler un abus",
            "Spanish" => "Denunciar abusos",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// The sentence stops at "contact" with no punctuation, so the contact detail is appended
        /// after it outside this member. Spanish "contacta con" needs that detail to follow
        /// directly.
        /// </summary>
        public string ChatSettings_ReportAbuseText => InstanceLanguage switch
        {
            "English" => "To report abuse or illegal content, contact",
            "French" => "Pour signaler un abus ou un contenu illicite, contactez",
            "Spanish" => "Para denunciar abusos o contenido ilegal, contacta con",
            _ => "[NO TRANSLATION]",
        };

        // Terms notice for the Melvotec sign-in.
        public string AuthMelvotecTermsNoticePrefix => InstanceLanguage switch
        {
            "English" => "By logging in with Melvotec, you accept the",
            "French" => "En vous connectant avec Melvotec, vous acceptez les",
            "Spanish" => "Al iniciar sesión con Melvotec, aceptas los",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Link text joined after AuthMelvotecTermsNoticePrefix, which ends mid-sentence ("accept
        /// the", "acceptez les", "aceptas los"). The two must agree in gender and number within
        /// each language.
        /// </summary>
        public string AuthMelvotecTermsNoticeLink => InstanceLanguage switch
        {
            "English" => "terms of service",
            "French" => "conditions d'utilisation",
            "Spanish" => "términos del servicio",
            _ => "[NO TRANSLATION]",
        };

        // Content filter — messages the filter withheld. `_MessageBlockedByFilter` is the tag
        // shown on a withheld message; `_MessageBlockedList` names the list that caught it.
        public string ChatServer_MessageBlockedByFilter => InstanceLanguage switch
        {
            "English" => "Blocked by content filter",
            "French" => "Bloqué par le filtre de contenu",
            "Spanish" => "Bloqueado por el filtro de contenido",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Shown under a withheld message. It states the same visibility rule as
        /// ChatSettings_ContentFilterIntro: the sender and moderators can see the message.
        /// </summary>
        public string ChatServer_MessageBlockedHint => InstanceLanguage switch
        {
            "English" => "Only you and moderators can see this message.",
            "French" => "Seuls vous et les modérateurs pouvez voir ce message.",
            "Spanish" => "Solo tú y los moderadores pueden ver este mensaje.",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// The list name is inserted as given. French puts a space before the colon, so "Profanity"
        /// gives "Liste : Profanity".
        /// </summary>
        public string ChatServer_MessageBlockedList(string name) => InstanceLanguage switch
        {
            "English" => $"List: {name}",
            "French" => $"Liste : {name}",
            "Spanish" => $"Lista: {name}",
            _ => "[NO TRANSLATION]",
        };

        // Server Settings — content filter
        public string ChatSettings_CategoryContentFilter => InstanceLanguage switch
        {
            "English" => "Content filter",
            "French" => "Filtre de contenu",
            "Spanish" => "Filtro de contenido",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Same text as ChatSettings_CategoryContentFilter in every language. Having two members
        /// lets the category label and the page heading change separately.
        /// </summary>
        public string ChatSettings_ContentFilterHeading => InstanceLanguage switch
        {
            "English" => "Content filter",
            "French" => "Filtre de contenu",
            "Spanish" => "Filtro de contenido",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// States the delivery rule: a match stops delivery but not visibility for the sender and
        /// moderators.
        /// </summary>
        public string ChatSettings_ContentFilterIntro => InstanceLanguage switch
        {
            "English" => "Messages that contain a blocked word or phrase are not delivered. The sender and moderators still see them.",
            "French" => "Les messages contenant un mot ou une expression bloqués ne sont pas distribués. L'expéditeur et les modérateurs les voient toujours.",
            "Spanish" => "Los mensajes que contienen una palabra o frase bloqueada no se entregan. El remitente y los moderadores aún pueden verlos.",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Names the required permission by its label in each language. That label has to match how
        /// the permission is named elsewhere in the same language.
        /// </summary>
        public string ChatSettings_ContentFilterNoAccess => InstanceLanguage switch
        {
            "English" => "You need the Manage channels permission to edit content filters.",
            "French" => "Vous devez avoir l'autorisation Gérer les canaux pour modifier les filtres de contenu.",
            "Spanish" => "Necesitas el permiso Gestionar canales para editar los filtros de contenido.",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Button that starts a new list. ChatSettings_ContentFilterError_ListLimit covers the case
        /// where the server is already at its maximum.
        /// </summary>
        public string ChatSettings_ContentFilterCreateList => InstanceLanguage switch
        {
            "English" => "Create list",
            "French" => "Créer une liste",
            "Spanish" => "Crear lista",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Field label for the name that ChatServer_MessageBlockedList later shows on withheld
        /// messages.
        /// </summary>
        public string ChatSettings_ContentFilterListName => InstanceLanguage switch
        {
            "English" => "List name",
            "French" => "Nom de la liste",
            "Spanish" => "Nombre de la lista",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Per-list toggle label. It is a short adjective so it can sit beside each list.
        /// </summary>
        public string ChatSettings_ContentFilterEnabled => InstanceLanguage switch
        {
            "English" => "Enabled",
            "French" => "Activé",
            "Spanish" => "Activado",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Destructive action. The prompt that follows spells out what deleting removes and what it
        /// keeps.
        /// </summary>
        public string ChatSettings_ContentFilterDeleteList => InstanceLanguage switch
        {
            "English" => "Delete list",
            "French" => "Supprimer la liste",
            "Spanish" => "Eliminar lista",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Tells the user that deleting a list does not unblock earlier messages, only its words
        /// are removed.
        /// </summary>
        public string ChatSettings_ContentFilterDeleteListConfirm => InstanceLanguage switch
        {
            "English" => "Delete this list and every word in it? Messages already blocked stay blocked.",
            "French" => "Supprimer cette liste et tous ses mots ? Les messages déjà bloqués le restent.",
            "Spanish" => "¿Eliminar esta lista y todas sus palabras? Los mensajes ya bloqueados siguen bloqueados.",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Heading over the term entry area and the current term list.
        /// </summary>
        public string ChatSettings_ContentFilterTermsHeading => InstanceLanguage switch
        {
            "English" => "Blocked words and phrases",
            "French" => "Mots et expressions bloqués",
            "Spanish" => "Palabras y frases bloqueadas",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Each line is one term, so a phrase with spaces stays a single entry rather than
        /// splitting into words.
        /// </summary>
        public string ChatSettings_ContentFilterTermsPasteLabel => InstanceLanguage switch
        {
            "English" => "One word or phrase per line",
            "French" => "Un mot ou une expression par ligne",
            "Spanish" => "Una palabra o frase por línea",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Submits the pasted lines. The outcome is reported by
        /// ChatSettings_ContentFilterTermsAddedSummary.
        /// </summary>
        public string ChatSettings_ContentFilterTermsAdd => InstanceLanguage switch
        {
            "English" => "Add terms",
            "French" => "Ajouter les termes",
            "Spanish" => "Añadir términos",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// The placeholders are left literal, not interpolated, so the caller fills them, for
        /// example with string.Format, in the order added, duplicates, rejected. The values 5, 2
        /// and 1 give "5 added, 2 duplicates, 1 rejected". The marker has no placeholders, so
        /// formatting it leaves it unchanged.
        /// </summary>
        public string ChatSettings_ContentFilterTermsAddedSummary => InstanceLanguage switch
        {
            "English" => "{0} added, {1} duplicates, {2} rejected",
            "French" => "{0} ajoutés, {1} doublons, {2} rejetés",
            "Spanish" => "{0} añadidos, {1} duplicados, {2} rechazados",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Per-term remove label, separate from deleting a whole list.
        /// </summary>
        public string ChatSettings_ContentFilterTermRemove => InstanceLanguage switch
        {
            "English" => "Remove term",
            "French" => "Retirer le terme",
            "Spanish" => "Quitar término",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Empty state when a list holds no terms.
        /// </summary>
        public string ChatSettings_ContentFilterEmpty => InstanceLanguage switch
        {
            "English" => "No blocked words yet.",
            "French" => "Aucun mot bloqué pour le moment.",
            "Spanish" => "Aún no hay palabras bloqueadas.",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Composite-format template with one placeholder for the number, filled the same way as
        /// the summary above. For example, 12 gives "12 terms".
        /// </summary>
        public string ChatSettings_ContentFilterTermCount => InstanceLanguage switch
        {
            "English" => "{0} terms",
            "French" => "{0} termes",
            "Spanish" => "{0} términos",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Error for a list that is gone, for example one deleted while the page was still open.
        /// </summary>
        public string ChatSettings_ContentFilterError_ListNotFound => InstanceLanguage switch
        {
            "English" => "That content filter list no longer exists.",
            "French" => "Cette liste de filtre de contenu n'existe plus.",
            "Spanish" => "Esa lista del filtro de contenido ya no existe.",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Error for creating a list when the server already has its maximum. The maximum itself is
        /// not in the text.
        /// </summary>
        public string ChatSettings_ContentFilterError_ListLimit => InstanceLanguage switch
        {
            "English" => "This server already has the maximum number of content filter lists.",
            "French" => "Ce serveur a déjà le nombre maximal de listes de filtre de contenu.",
            "Spanish" => "Este servidor ya tiene el número máximo de listas del filtro de contenido.",
            _ => "[NO TRANSLATION]",
        };

        /// <summary>
        /// Error for adding terms that would go past the limit. The word "would" shows the addition
        /// is refused before any term is stored.
        /// </summary>
        public string ChatSettings_ContentFilterError_TermLimit => InstanceLanguage switch
        {
            "English" => "That would pass the blocked-word limit.",
            "French" => "Cela dépasserait la limite de mots bloqués.",
            "Spanish" => "Eso superaría el límite de palabras bloqueadas.",
            _ => "[NO TRANSLATION]",
        };
    }
}
