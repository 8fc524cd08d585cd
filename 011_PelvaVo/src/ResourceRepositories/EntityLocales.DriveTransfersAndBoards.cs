/*
 * Supplies the user-facing text for Drive licensing, file requests, file transfers and Boards
 * billing in English, French or Spanish. Every member is expression-bodied and switches on
 * InstanceLanguage, returning the matching literal or interpolated string. Any other value,
 * including null or a name with different casing such as "english", falls to the discard arm and
 * returns the literal "[NO TRANSLATION]". Nothing is cached, so each access reads InstanceLanguage
 * again and a language change shows up on the next call. Methods insert their arguments unchanged
 * into every translation, so callers must pass text that is already formatted, such as names,
 * dates and price lines.
 */
namespace PelvaVo.ResourceRepositories
{
    public partial class EntityLocales
    {
        #region Drive
        /// <summary>
        /// Thank-you text for the purchaser. orgName goes inside the first sentence and
        /// basePriceLine is appended after "\n\n", so the price stands as its own paragraph. A null
        /// basePriceLine interpolates as empty text, which leaves the body ending in two line
        /// breaks.
        /// </summary>
        public string DrivePurchaseThanksBody(string orgName, string basePriceLine) => InstanceLanguage switch
        {
            "English"  => $"Your purchase for {orgName} is complete. The Drive license is now active.\n\n{basePriceLine}",
            "French"   => $"Votre achat pour {orgName} est terminé. La licence Drive est maintenant active.\n\n{basePriceLine}",
            "Spanish"  => $"Su compra para {orgName} se ha completado. La licencia de Drive ya está activa.\n\n{basePriceLine}",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Title for the notice whose body is DrivePurchaseAdminNoticeBody. It takes no arguments,
        /// so it reads the same no matter who purchased or for which organization.
        /// </summary>
        public string DrivePurchaseAdminNoticeTitle => InstanceLanguage switch
        {
            "English" => "Drive license purchased for your organization",
            "French" => "Licence Drive achetée pour votre organisation",
            "Spanish" => "Licencia de Drive comprada para su organización",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Admin-facing counterpart of DrivePurchaseThanksBody, with the same trailing price
        /// paragraph. The sentence opens with purchaserName as its subject. For example,
        /// purchaserName "P" and orgName "O" give "P activated the Drive license for O. The license
        /// is now active." in English, followed by a blank line and the price line.
        /// </summary>
        public string DrivePurchaseAdminNoticeBody(string orgName, string purchaserName, string basePriceLine) => InstanceLanguage switch
        {
            "English"  => $"{purchaserName} activated the Drive license for {orgName}. The license is now active.\n\n{basePriceLine}",
            "French"   => $"{purchaserName} a activé la licence Drive pour {orgName}. La licence est maintenant active.\n\n{basePriceLine}",
            "Spanish"  => $"{purchaserName} activó la licencia de Drive para {orgName}. La licencia ya está activa.\n\n{basePriceLine}",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Confirmation after a cancellation request. The wording says the cancellation takes
        /// effect at period end, so it fits only a flow that schedules cancellation rather than
        /// ending the license at once.
        /// </summary>
        public string DriveCancelScheduledSuccess => InstanceLanguage switch
        {
            "English" => "Drive cancellation scheduled for period end.",
            "French" => "Annulation Drive planifiée pour la fin de période.",
            "Spanish" => "Cancelación de Drive programada para el final del período.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Generic success text that does not name the chosen value, so one string serves both
        /// turning encryption on and turning it off.
        /// </summary>
        public string DriveEncryptionUpdated => InstanceLanguage switch
        {
            "English" => "Encryption setting updated.",
            "French" => "Paramètre de chiffrement mis à jour.",
            "Spanish" => "Configuración de cifrado actualizada.",
            _ => "[NO TRANSLATION]"
        };

        public string DriveUsageProgress => InstanceLanguage switch
        {
            "English" => "Usage progress",
            "French" => "Progression d'utilisation",
            "Spanish" => "Progreso de uso",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Shown when waiting for the license state ends without a result. The text names a Refresh
        /// control ("Actualiser", "Actualizar"), so if that control's label changes, this wording
        /// no longer matches it.
        /// </summary>
        public string DriveActivationPollTimeout => InstanceLanguage switch
        {
            "English" => "Drive license is still updating. Click Refresh to check again.",
            "French" => "La licence Drive est encore en cours de mise à jour. Cliquez sur Actualiser pour vérifier à nouveau.",
            "Spanish" => "La licencia de Drive aún se está actualizando. Haga clic en Actualizar para comprobar de nuevo.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The 1 GB figure is literal text repeated in each translation and is not derived from any
        /// value. Changing the allowance means editing all three strings. French writes the unit as
        /// "Go".
        /// </summary>
        public string DriveFreeAllowanceHint => InstanceLanguage switch
        {
            "English" => "Free plan includes 1 GB of organization storage. Paid overage requires an active Drive license.",
            "French" => "Le forfait gratuit inclut 1 Go de stockage d'organisation. Le dépassement payant nécessite une licence Drive active.",
            "Spanish" => "El plan gratuito incluye 1 GB de almacenamiento de la organización. El exceso de pago requiere una licencia de Drive activa.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Subject line for the file-request email. namespaceName is placed verbatim at the start
        /// as the party asking for files. A null value interpolates as empty text, so the subject
        /// would begin with the verb.
        /// </summary>
        public string DriveFileRequestEmailSubject(string namespaceName) => InstanceLanguage switch
        {
            "English" => $"{namespaceName} requested files from you",
            "French" => $"{namespaceName} vous a demandé des fichiers",
            "Spanish" => $"{namespaceName} le ha solicitado archivos",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The body tells the reader to use "the button below", which is labelled by
        /// DriveFileRequestEmailCta. Keep the two in step if either changes.
        /// </summary>
        public string DriveFileRequestEmailBody(string namespaceName) => InstanceLanguage switch
        {
            "English" => $"{namespaceName} has requested files from you. Use the button below to upload them securely.",
            "French" => $"{namespaceName} vous a demandé des fichiers. Utilisez le bouton ci-dessous pour les téléverser en toute sécurité.",
            "Spanish" => $"{namespaceName} le ha solicitado archivos. Use el botón de abajo para cargarlos de forma segura.",
            _ => "[NO TRANSLATION]"
        };

        public string DriveFileRequestEmailCta => InstanceLanguage switch
        {
            "English" => "Upload files",
            "French" => "Téléverser les fichiers",
            "Spanish" => "Subir archivos",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Labels for the file-request editor follow from here to DriveFileRequestSelectFolder: the
        /// form heading, the action that adds a field, and the per-field options.
        /// </summary>
        public string DriveFileRequestForm => InstanceLanguage switch
        {
            "English" => "Request files",
            "French" => "Demander des fichiers",
            "Spanish" => "Solicitar archivos",
            _ => "[NO TRANSLATION]"
        };

        public string DriveFileRequestAddField => InstanceLanguage switch
        {
            "English" => "Add field",
            "French" => "Ajouter un champ",
            "Spanish" => "Añadir campo",
            _ => "[NO TRANSLATION]"
        };

        public string DriveFileRequestFileName => InstanceLanguage switch
        {
            "English" => "File name",
            "French" => "Nom du fichier",
            "Spanish" => "Nombre del archivo",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// French and Spanish use the masculine forms "Obligatoire" and "Obligatorio", which agree
        /// with "champ" and "campo". That is why this label suits a field, not a request.
        /// </summary>
        public string DriveFileRequestRequired => InstanceLanguage switch
        {
            "English" => "Required",
            "French" => "Obligatoire",
            "Spanish" => "Obligatorio",
            _ => "[NO TRANSLATION]"
        };

        public string DriveFileRequestAllowMultiple => InstanceLanguage switch
        {
            "English" => "Allow multiple files",
            "French" => "Autoriser plusieurs fichiers",
            "Spanish" => "Permitir varios archivos",
            _ => "[NO TRANSLATION]"
        };

        public string DriveFileRequestSelectFolder => InstanceLanguage switch
        {
            "English" => "Choose destination folder",
            "French" => "Choisir le dossier de destination",
            "Spanish" => "Elegir carpeta de destino",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Warning shown when the customer has no stored email. It offers two ways forward: type an
        /// address at send time, or copy the link and share it by hand.
        /// </summary>
        public string DriveFileRequestNoCustomerEmail => InstanceLanguage switch
        {
            "English" => "This customer has no email on file. Enter an address when sending, or copy the link to share it.",
            "French" => "Ce client n'a pas d'adresse e-mail enregistrée. Saisissez une adresse lors de l'envoi, ou copiez le lien pour le partager.",
            "Spanish" => "Este cliente no tiene correo electrónico registrado. Introduzca una dirección al enviar, o copie el enlace para compartirlo.",
            _ => "[NO TRANSLATION]"
        };

        public string DriveFileRequestCreated => InstanceLanguage switch
        {
            "English" => "File request created",
            "French" => "Demande de fichiers créée",
            "Spanish" => "Solicitud de archivos creada",
            _ => "[NO TRANSLATION]"
        };

        public string DriveFileRequestCreatorInstructions => InstanceLanguage switch
        {
            "English" => "Instructions for recipient",
            "French" => "Instructions pour le destinataire",
            "Spanish" => "Instrucciones para el destinatario",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Checkbox label for a notification to the requester on submission. The help text below
        /// names the account email as the destination, not the customer's address.
        /// </summary>
        public string DriveFileRequestReceiveEmailOnSubmit => InstanceLanguage switch
        {
            "English" => "Email me when files are submitted",
            "French" => "M'envoyer un e-mail lorsque les fichiers sont soumis",
            "Spanish" => "Enviarme un correo cuando se envíen los archivos",
            _ => "[NO TRANSLATION]"
        };

        public string DriveFileRequestReceiveEmailOnSubmitHelp => InstanceLanguage switch
        {
            "English" => "Send a notification to your ValnoNor account email after the recipient uploads files.",
            "French" => "Envoyer une notification à l'e-mail de votre compte ValnoNor après le téléversement par le destinataire.",
            "Spanish" => "Enviar una notificación al correo de su cuenta ValnoNor después de que el destinatario suba los archivos.",
            _ => "[NO TRANSLATION]"
        };

        public string DriveFileRequestSubmittedEmailSubject(string formTitle) => InstanceLanguage switch
        {
            "English" => $"Files received: {formTitle}",
            "French" => $"Fichiers reçus\u00A0: {formTitle}",
            "Spanish" => $"Archivos recibidos: {formTitle}",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// fileCount is a decimal, and interpolation formats it with the current culture rather
        /// than InstanceLanguage. So 3 prints "3", but 3.0m prints "3.0" because decimal keeps its
        /// scale, and a comma-decimal culture would print "3,0". The "(s)" suffix avoids a singular
        /// or plural choice. French wraps the title in guillemets with non-breaking spaces inside
        /// them, while the other languages use escaped straight quotes.
        /// </summary>
        public string DriveFileRequestSubmittedEmailBody(string formTitle, string customerName, decimal fileCount) => InstanceLanguage switch
        {
            "English" => $"Your file request \"{formTitle}\" was submitted by {customerName} with {fileCount} file(s).",
            "French" => $"Votre demande de fichiers «\u00A0{formTitle}\u00A0» a été soumise par {customerName} avec {fileCount} fichier(s).",
            "Spanish" => $"Su solicitud de archivos \"{formTitle}\" fue enviada por {customerName} con {fileCount} archivo(s).",
            _ => "[NO TRANSLATION]"
        };

        public string DriveFileRequestSendEmailTitle => InstanceLanguage switch
        {
            "English" => "Send file request email",
            "French" => "Envoyer la demande de fichiers par e-mail",
            "Spanish" => "Enviar solicitud de archivos por correo",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Plural list heading. The singular FileRequest below has no Drive prefix but shares the
        /// same translations.
        /// </summary>
        public string DriveFileRequests => InstanceLanguage switch
        {
            "English" => "File requests",
            "French" => "Demandes de fichiers",
            "Spanish" => "Solicitudes de archivos",
            _ => "[NO TRANSLATION]"
        };

        public string FileRequest => InstanceLanguage switch
        {
            "English" => "File request",
            "French" => "Demande de fichiers",
            "Spanish" => "Solicitud de archivos",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The two status labels use feminine forms in French and Spanish ("Ouverte", "Soumise",
        /// "Abierta", "Enviada"), which agree with "demande" and "solicitud". Reusing them for
        /// another noun could break agreement.
        /// </summary>
        public string DriveFileRequestStatusOpen => InstanceLanguage switch
        {
            "English" => "Open",
            "French" => "Ouverte",
            "Spanish" => "Abierta",
            _ => "[NO TRANSLATION]"
        };

        public string DriveFileRequestStatusSubmitted => InstanceLanguage switch
        {
            "English" => "Submitted",
            "French" => "Soumise",
            "Spanish" => "Enviada",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Confirmation prompt stating that the receive link stops working. French puts a
        /// non-breaking space before the question mark, and Spanish opens with an inverted question
        /// mark.
        /// </summary>
        public string DriveFileRequestRevokeConfirm => InstanceLanguage switch
        {
            "English" => "Revoke this file request? The receive link will stop working.",
            "French" => "Révoquer cette demande de fichiers\u00A0? Le lien de réception ne fonctionnera plus.",
            "Spanish" => "¿Revocar esta solicitud de archivos? El enlace de recepción dejará de funcionar.",
            _ => "[NO TRANSLATION]"
        };

        public string DriveViewInFolder => InstanceLanguage switch
        {
            "English" => "View in Drive folder",
            "French" => "Voir dans le dossier Drive",
            "Spanish" => "Ver en la carpeta de Drive",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Labels for the send/receive hub follow: an entry title, then a label and hint for each
        /// of the two directions.
        /// </summary>
        public string DriveSendReceiveFiles => InstanceLanguage switch
        {
            "English" => "Send / receive files",
            "French" => "Envoyer / recevoir des fichiers",
            "Spanish" => "Enviar / recibir archivos",
            _ => "[NO TRANSLATION]"
        };

        public string DriveSendFiles => InstanceLanguage switch
        {
            "English" => "Send files",
            "French" => "Envoyer des fichiers",
            "Spanish" => "Enviar archivos",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The hint names both kinds of recipient, existing customers and raw email addresses,
        /// matching the recipient input that accepts either.
        /// </summary>
        public string DriveSendFilesHint => InstanceLanguage switch
        {
            "English" => "Send files to customers or email addresses.",
            "French" => "Envoyez des fichiers à des clients ou à des adresses e-mail.",
            "Spanish" => "Envíe archivos a clientes o direcciones de correo.",
            _ => "[NO TRANSLATION]"
        };

        public string DriveReceiveFiles => InstanceLanguage switch
        {
            "English" => "Receive files",
            "French" => "Recevoir des fichiers",
            "Spanish" => "Recibir archivos",
            _ => "[NO TRANSLATION]"
        };

        public string DriveReceiveFilesHint => InstanceLanguage switch
        {
            "English" => "Ask someone to upload files into Drive.",
            "French" => "Demandez à quelqu'un de téléverser des fichiers dans Drive.",
            "Spanish" => "Pida a alguien que suba archivos a Drive.",
            _ => "[NO TRANSLATION]"
        };

        public string DriveSendFilesChooseFiles => InstanceLanguage switch
        {
            "English" => "Choose files",
            "French" => "Choisir les fichiers",
            "Spanish" => "Elegir archivos",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Drop-zone prompt. The three actions, upload, drop and searching Drive, are separate
        /// strings so each source can be labelled on its own.
        /// </summary>
        public string DriveSendFilesUploadDrop => InstanceLanguage switch
        {
            "English" => "Drop files or click to select",
            "French" => "Déposez des fichiers ou cliquez pour sélectionner",
            "Spanish" => "Suelte archivos o haga clic para seleccionar",
            _ => "[NO TRANSLATION]"
        };

        public string DriveSendFilesSearchDrive => InstanceLanguage switch
        {
            "English" => "Search Drive",
            "French" => "Rechercher dans Drive",
            "Spanish" => "Buscar en Drive",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// count is a decimal formatted with the current culture, so 2 gives "2 selected" and 0
        /// gives "0 selected". French and Spanish add "(s)" to avoid choosing a plural form.
        /// </summary>
        public string DriveSendFilesSelectedCount(decimal count) => InstanceLanguage switch
        {
            "English" => $"{count} selected",
            "French" => $"{count} sélectionné(s)",
            "Spanish" => $"{count} seleccionado(s)",
            _ => "[NO TRANSLATION]"
        };

        public string DriveSendFilesRecipients => InstanceLanguage switch
        {
            "English" => "Recipients",
            "French" => "Destinataires",
            "Spanish" => "Destinatarios",
            _ => "[NO TRANSLATION]"
        };

        public string DriveSendFilesAddEmail => InstanceLanguage switch
        {
            "English" => "Add email",
            "French" => "Ajouter un e-mail",
            "Spanish" => "Añadir correo",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Validation messages for the recipient list follow: an address that fails the check, and
        /// an entry already present. Neither includes the offending value, so the caller must point
        /// at the field itself.
        /// </summary>
        public string DriveSendFilesInvalidEmail => InstanceLanguage switch
        {
            "English" => "Enter a valid email address.",
            "French" => "Saisissez une adresse e-mail valide.",
            "Spanish" => "Introduzca una dirección de correo válida.",
            _ => "[NO TRANSLATION]"
        };

        public string DriveSendFilesDuplicateRecipient => InstanceLanguage switch
        {
            "English" => "This recipient is already in the list.",
            "French" => "Ce destinataire est déjà dans la liste.",
            "Spanish" => "Este destinatario ya está en la lista.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// French returns the same word as English because "Message" is spelled alike in both
        /// languages.
        /// </summary>
        public string DriveSendFilesMessage => InstanceLanguage switch
        {
            "English" => "Message",
            "French" => "Message",
            "Spanish" => "Mensaje",
            _ => "[NO TRANSLATION]"
        };

        public string DriveSendFilesSend => InstanceLanguage switch
        {
            "English" => "Send",
            "French" => "Envoyer",
            "Spanish" => "Enviar",
            _ => "[NO TRANSLATION]"
        };

        public string DriveSendFilesSent => InstanceLanguage switch
        {
            "English" => "Files sent",
            "French" => "Fichiers envoyés",
            "Spanish" => "Archivos enviados",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Reports that some sends failed without naming which recipients, so the text suits a
        /// summary after all sends were attempted.
        /// </summary>
        public string DriveSendFilesPartialFailure => InstanceLanguage switch
        {
            "English" => "Some emails could not be sent.",
            "French" => "Certains e-mails n'ont pas pu être envoyés.",
            "Spanish" => "No se pudieron enviar algunos correos.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The limit errors from here through DriveSendFilesMessageTooLong state no numbers. They
        /// stay correct whatever the actual limits are, but they give the user no threshold to aim
        /// for.
        /// </summary>
        public string DriveSendFilesTooLarge => InstanceLanguage switch
        {
            "English" => "These files are too large to send.",
            "French" => "Ces fichiers sont trop volumineux pour être envoyés.",
            "Spanish" => "Estos archivos son demasiado grandes para enviarlos.",
            _ => "[NO TRANSLATION]"
        };

        public string DriveSendFilesTooManyRecipients => InstanceLanguage switch
        {
            "English" => "Too many recipients.",
            "French" => "Trop de destinataires.",
            "Spanish" => "Demasiados destinatarios.",
            _ => "[NO TRANSLATION]"
        };

        public string DriveSendFilesTooManyFiles => InstanceLanguage switch
        {
            "English" => "Too many files.",
            "French" => "Trop de fichiers.",
            "Spanish" => "Demasiados archivos.",
            _ => "[NO TRANSLATION]"
        };

        public string DriveSendFilesMessageTooLong => InstanceLanguage switch
        {
            "English" => "Message is too long.",
            "French" => "Le message est trop long.",
            "Spanish" => "El mensaje es demasiado largo.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// days is a decimal formatted with the current culture, not with InstanceLanguage. So 7
        /// prints "Expires in 7 days", and 7.5m prints "7.5", or "7,5" under a comma-decimal
        /// culture.
        /// </summary>
        public string DriveSendFilesExpiresIn(decimal days) => InstanceLanguage switch
        {
            "English" => $"Expires in {days} days",
            "French" => $"Expire dans {days} jours",
            "Spanish" => $"Caduca en {days} días",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Transfer subject mirroring DriveFileRequestEmailSubject: namespaceName comes first as
        /// the sender.
        /// </summary>
        public string DriveFileTransferEmailSubject(string namespaceName) => InstanceLanguage switch
        {
            "English" => $"{namespaceName} sent you files",
            "French" => $"{namespaceName} vous a envoyé des fichiers",
            "Spanish" => $"{namespaceName} le ha enviado archivos",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// expiryDate is inserted unchanged, so the caller chooses its format and language. The
        /// French "le" and Spanish "el" that come before it read naturally only if that text is a
        /// bare date.
        /// </summary>
        public string DriveFileTransferEmailBody(string namespaceName, string expiryDate) => InstanceLanguage switch
        {
            "English" => $"{namespaceName} sent you files. The link expires on {expiryDate}.",
            "French" => $"{namespaceName} vous a envoyé des fichiers. Le lien expire le {expiryDate}.",
            "Spanish" => $"{namespaceName} le ha enviado archivos. El enlace caduca el {expiryDate}.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Label for the download button in the transfer email, the counterpart of
        /// DriveFileRequestEmailCta.
        /// </summary>
        public string DriveFileTransferEmailCta => InstanceLanguage switch
        {
            "English" => "Download files",
            "French" => "Télécharger les fichiers",
            "Spanish" => "Descargar archivos",
            _ => "[NO TRANSLATION]"
        };

        public string DriveFileTransferPageTitle => InstanceLanguage switch
        {
            "English" => "Files shared with you",
            "French" => "Fichiers partagés avec vous",
            "Spanish" => "Archivos compartidos con usted",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// One message covers both an expired link and one that is gone for any other reason, so a
        /// page can show it without knowing which case applies.
        /// </summary>
        public string DriveFileTransferExpired => InstanceLanguage switch
        {
            "English" => "This link has expired or is no longer available.",
            "French" => "Ce lien a expiré ou n'est plus disponible.",
            "Spanish" => "Este enlace ha caducado o ya no está disponible.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Unlike most members in this region it has no Drive prefix, but it is resolved the same
        /// way.
        /// </summary>
        public string DownloadAll => InstanceLanguage switch
        {
            "English" => "Download all",
            "French" => "Tout télécharger",
            "Spanish" => "Descargar todo",
            _ => "[NO TRANSLATION]"
        };
        #endregion

        #region Boards
        /// <summary>
        /// Boards billing text starts here. Amounts and allowances below are literal strings, so a
        /// price change means editing every language in every member that repeats the figure.
        /// </summary>
        public string BoardsBillingNav => InstanceLanguage switch
        {
            "English" => "Billing",
            "French" => "Facturation",
            "Spanish" => "Facturación",
            _ => "[NO TRANSLATION]"
        };

        public string BoardsBillingTitle => InstanceLanguage switch
        {
            "English" => "Boards billing",
            "French" => "Facturation Boards",
            "Spanish" => "Facturación de Boards",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Message stating that only organization administrators can change billing. It is text
        /// only and enforces nothing.
        /// </summary>
        public string BoardsAdminOnlyMutations => InstanceLanguage switch
        {
            "English" => "Only organization administrators can change Boards billing.",
            "French" => "Seuls les administrateurs de l'organisation peuvent modifier la facturation Boards.",
            "Spanish" => "Solo los administradores de la organización pueden cambiar la facturación de Boards.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The 30 tasks and 5 SLA emails repeat the figures in BoardsPricingFreeTasks and
        /// BoardsPricingFreeEmails. These three members must change together. This hint says "per
        /// billing period", while the table strings say "/ month".
        /// </summary>
        public string BoardsFreeAllowanceHint => InstanceLanguage switch
        {
            "English" => "Free plan includes 30 board tasks and 5 SLA emails per billing period.",
            "French" => "Le plan gratuit inclut 30 tâches de tableau et 5 e-mails SLA par période de facturation.",
            "Spanish" => "El plan gratuito incluye 30 tareas de tablero y 5 correos SLA por período de facturación.",
            _ => "[NO TRANSLATION]"
        };

        public string BoardsActivateLicense => InstanceLanguage switch
        {
            "English" => "Activate Boards license",
            "French" => "Activer la licence Boards",
            "Spanish" => "Activar licencia de Boards",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The €5 figure also appears in BoardsPricingPaidMonthlyFee. English puts the euro sign
        /// before the number, while French and Spanish write "5 €" with a space, the same pattern
        /// the fee strings below follow.
        /// </summary>
        public string BoardsActivateLicensePrice => InstanceLanguage switch
        {
            "English" => "Paid license: €5 / month with higher included allowances.",
            "French" => "Licence payante : 5 € / mois avec des allocations plus élevées.",
            "Spanish" => "Licencia de pago: 5 € / mes con asignaciones más altas.",
            _ => "[NO TRANSLATION]"
        };

        public string BoardsManageLicense => InstanceLanguage switch
        {
            "English" => "Manage license",
            "French" => "Gérer la licence",
            "Spanish" => "Gestionar licencia",
            _ => "[NO TRANSLATION]"
        };

        public string BoardsViewPricing => InstanceLanguage switch
        {
            "English" => "View pricing",
            "French" => "Voir les tarifs",
            "Spanish" => "Ver precios",
            _ => "[NO TRANSLATION]"
        };

        public string BoardsActivateModalTitle => InstanceLanguage switch
        {
            "English" => "Activate Boards",
            "French" => "Activer Boards",
            "Spanish" => "Activar Boards",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Modal body that asks for a payment method. When there is none,
        /// BoardsActivatePaymentMethodsEmpty gives the empty-state text, which asks the user to add
        /// one first.
        /// </summary>
        public string BoardsActivateModalBody => InstanceLanguage switch
        {
            "English" => "Choose a payment method to activate the Boards paid license.",
            "French" => "Choisissez un moyen de paiement pour activer la licence Boards payante.",
            "Spanish" => "Elija un método de pago para activar la licencia de pago de Boards.",
            _ => "[NO TRANSLATION]"
        };

        public string BoardsActivatePaymentMethodsEmpty => InstanceLanguage switch
        {
            "English" => "No payment methods yet. Add one to continue.",
            "French" => "Aucun moyen de paiement pour l'instant. Ajoutez-en un pour continuer.",
            "Spanish" => "Aún no hay métodos de pago. Agregue uno para continuar.",
            _ => "[NO TRANSLATION]"
        };

        public string BoardsActivateSuccess => InstanceLanguage switch
        {
            "English" => "Boards license activated.",
            "French" => "Licence Boards activée.",
            "Spanish" => "Licencia de Boards activada.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Payment flow messages follow in order: finish paying in the opened window, payment still
        /// processing, and the label for reopening the payment page.
        /// </summary>
        public string BoardsPaymentRedirect => InstanceLanguage switch
        {
            "English" => "Complete payment in the opened window to finish activation.",
            "French" => "Terminez le paiement dans la fenêtre ouverte pour finaliser l'activation.",
            "Spanish" => "Complete el pago en la ventana abierta para finalizar la activación.",
            _ => "[NO TRANSLATION]"
        };

        public string BoardsPaymentPending => InstanceLanguage switch
        {
            "English" => "Payment is processing. Boards activation will update shortly.",
            "French" => "Le paiement est en cours. L'activation Boards sera mise à jour sous peu.",
            "Spanish" => "El pago se está procesando. La activación de Boards se actualizará en breve.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// In every language this text is an action that opens the payment page, not a completion
        /// notice.
        /// </summary>
        public string BoardsPaymentComplete => InstanceLanguage switch
        {
            "English" => "Open payment page",
            "French" => "Ouvrir la page de paiement",
            "Spanish" => "Abrir página de pago",
            _ => "[NO TRANSLATION]"
        };

        public string BoardsPricingModalTitle => InstanceLanguage switch
        {
            "English" => "Boards pricing",
            "French" => "Tarifs Boards",
            "Spanish" => "Precios de Boards",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Caption for the Free versus Paid table. Each cell below is its own member, so a row is
        /// built from a Free member, a Paid member and, for metered items, an Overage member.
        /// </summary>
        public string BoardsPricingTableCaption => InstanceLanguage switch
        {
            "English" => "Boards Free vs Paid allowances",
            "French" => "Allocations Boards Gratuit vs Payant",
            "Spanish" => "Asignaciones Boards Gratis vs Pago",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// English writes "€0" with the sign first, while French and Spanish write "0 €". This
        /// matches the placement in BoardsPricingPaidMonthlyFee.
        /// </summary>
        public string BoardsPricingFreeMonthlyFee => InstanceLanguage switch
        {
            "English" => "€0",
            "French" => "0 €",
            "Spanish" => "0 €",
            _ => "[NO TRANSLATION]"
        };

        public string BoardsPricingPaidMonthlyFee => InstanceLanguage switch
        {
            "English" => "€5 / month",
            "French" => "5 € / mois",
            "Spanish" => "5 € / mes",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The task allowance is 30 per month on Free and 250 on Paid. These numbers appear only as
        /// text.
        /// </summary>
        public string BoardsPricingFreeTasks => InstanceLanguage switch
        {
            "English" => "30 / month",
            "French" => "30 / mois",
            "Spanish" => "30 / mes",
            _ => "[NO TRANSLATION]"
        };

        public string BoardsPricingPaidTasks => InstanceLanguage switch
        {
            "English" => "250 / month",
            "French" => "250 / mois",
            "Spanish" => "250 / mes",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// As worded, extra tasks are billed per 10, with any remainder counted up each week. For
        /// example, 25 tasks over the allowance in a week make 2 full units plus 5 left over,
        /// rounded up to 3 units, or 3¢.
        /// </summary>
        public string BoardsPricingOverageTasks => InstanceLanguage switch
        {
            "English" => "1¢ per 10 tasks (weekly ceil)",
            "French" => "1 ¢ pour 10 tâches (plafond hebdomadaire)",
            "Spanish" => "1 ¢ por 10 tareas (tope semanal)",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The email allowance is 5 per month on Free and 80 on Paid. The Free figure also appears
        /// in BoardsFreeAllowanceHint.
        /// </summary>
        public string BoardsPricingFreeEmails => InstanceLanguage switch
        {
            "English" => "5 / month",
            "French" => "5 / mois",
            "Spanish" => "5 / mes",
            _ => "[NO TRANSLATION]"
        };

        public string BoardsPricingPaidEmails => InstanceLanguage switch
        {
            "English" => "80 / month",
            "French" => "80 / mois",
            "Spanish" => "80 / mes",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Email overage is a flat 1¢ per email, with no grouping, unlike the 10-task units used
        /// for tasks.
        /// </summary>
        public string BoardsPricingOverageEmails => InstanceLanguage switch
        {
            "English" => "1¢ / email",
            "French" => "1 ¢ / e-mail",
            "Spanish" => "1 ¢ / correo",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Restates both overage rules in full sentences. It must stay in step with
        /// BoardsPricingOverageTasks and BoardsPricingOverageEmails, which give the same rules in
        /// short form.
        /// </summary>
        public string BoardsPricingMeteredNote => InstanceLanguage switch
        {
            "English" => "Task overage is billed in 10-task units with a weekly remainder ceil. Email overage is 1¢ per email after the included allowance.",
            "French" => "Le dépassement de tâches est facturé par lots de 10 avec un plafond hebdomadaire du reste. Le dépassement d'e-mails est de 1 ¢ par e-mail après l'allocation incluse.",
            "Spanish" => "El exceso de tareas se factura en unidades de 10 con un tope semanal del resto. El exceso de correos es 1 ¢ por correo después de la asignación incluida.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Title of the dialog that the BoardsManageLicense button leads to. French and Spanish
        /// reuse that button's wording with "Boards" added.
        /// </summary>
        public string BoardsManageModalTitle => InstanceLanguage switch
        {
            "English" => "Manage Boards license",
            "French" => "Gérer la licence Boards",
            "Spanish" => "Gestionar licencia de Boards",
            _ => "[NO TRANSLATION]"
        };
        #endregion
    }
}
