namespace PelvaVo.ResourceRepositories;
public partial class EntityLocales
{
    /// <summary>
    /// The match on InstanceLanguage is exact and case-sensitive, so "english" or "en" falls
    /// through to the marker. A null InstanceLanguage matches none of the constant arms and also
    /// ends at the discard arm, so the getter never throws. Every entry in this class follows the
    /// same three-language rule, and adding a language means adding an arm to each one.
    /// </summary>
    public string ChatServer_CameraOnLabel => InstanceLanguage switch
    {
        "English" => "camera on",
        "French"  => "camera activee",
        "Spanish" => "camara activada",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>
    /// Returns a composite format string, not finished text. The caller fills {0} with
    /// string.Format, for example "{0} started sharing" with "Ana" gives "Ana started sharing". The
    /// fallback marker has no {0}, so formatting it still succeeds and simply leaves out the name.
    /// </summary>
    public string ChatServer_StartedSharing => InstanceLanguage switch
    {
        "English" => "{0} started sharing",
        "French"  => "{0} a commence a partager",
        "Spanish" => "{0} empezo a compartir",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>
    /// This is the progress text shown while the list of sources is loading. If the load fails, the
    /// matching error is ChatMedia_SourcesLoadFailed.
    /// </summary>
    public string ChatMedia_LoadingSources => InstanceLanguage switch
    {
        "English" => "Loading sources...",
        "French"  => "Chargement des sources...",
        "Spanish" => "Cargando fuentes...",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>
    /// This is the progress text for the first start of video. It pairs with
    /// ChatMedia_VideoStartTimeout when the start takes too long.
    /// </summary>
    public string ChatMedia_Starting => InstanceLanguage switch
    {
        "English" => "Starting video...",
        "French"  => "Démarrage de la vidéo...",
        "Spanish" => "Iniciando el vídeo...",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>
    /// This is the progress text while changing an active source. It pairs with
    /// ChatMedia_SwitchTimeout when the change takes too long.
    /// </summary>
    public string ChatMedia_Switching => InstanceLanguage switch
    {
        "English" => "Switching source...",
        "French"  => "Changement de source...",
        "Spanish" => "Cambiando de fuente...",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>
    /// This is the timeout for the first start, where nothing was showing before. Use
    /// ChatMedia_SwitchTimeout when a source was already live.
    /// </summary>
    public string ChatMedia_VideoStartTimeout => InstanceLanguage switch
    {
        "English" => "Video took too long to start. Try again.",
        "French"  => "La vidéo a mis trop de temps à démarrer. Réessayez.",
        "Spanish" => "El vídeo tardó demasiado en iniciarse. Inténtelo de nuevo.",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>
    /// This text says the previous source is still showing. It fits only when a failed switch
    /// leaves the old stream running, so it is not a general timeout message.
    /// </summary>
    public string ChatMedia_SwitchTimeout => InstanceLanguage switch
    {
        "English" => "Switching took too long. Still showing the previous source.",
        "French"  => "Le changement a pris trop de temps. La source précédente reste affichée.",
        "Spanish" => "El cambio tardó demasiado. Se sigue mostrando la fuente anterior.",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>
    /// This text asks the user to try again, so the caller should leave a way to retry loading the
    /// sources.
    /// </summary>
    public string ChatMedia_SourcesLoadFailed => InstanceLanguage switch
    {
        "English" => "Could not load sources. Try again.",
        "French"  => "Impossible de charger les sources. Réessayez.",
        "Spanish" => "No se pudieron cargar las fuentes. Inténtelo de nuevo.",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>
    /// This message is about the format of the selected camera, not about the encoder, so it is
    /// separate from ChatMedia_NoVideoEncoder.
    /// </summary>
    public string ChatMedia_CameraFormatUnsupported => InstanceLanguage switch
    {
        "English" => "This camera's video format is not supported.",
        "French"  => "Le format vidéo de cette caméra n'est pas pris en charge.",
        "Spanish" => "El formato de vídeo de esta cámara no es compatible.",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>
    /// The text tells the user that audio keeps running and that details are in the app log. Show
    /// it only where video alone is dropped and the cause is logged, otherwise the message promises
    /// things that did not happen.
    /// </summary>
    public string ChatMedia_NoVideoEncoder => InstanceLanguage switch
    {
        "English" => "No working video encoder was found on this device. Audio is still on. Details are in the app log.",
        "French"  => "Aucun encodeur video fonctionnel n'a ete trouve sur cet appareil. L'audio reste actif. Les details sont dans le journal de l'application.",
        "Spanish" => "No se encontro un codificador de video funcional en este dispositivo. El audio sigue activo. Los detalles estan en el registro de la aplicacion.",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>
    /// This describes an installation that lacks the video components. It is separate from
    /// ChatMedia_NoVideoEncoder, where the components are present but no encoder works on the
    /// device.
    /// </summary>
    public string ChatMedia_VideoBackendMissing => InstanceLanguage switch
    {
        "English" => "Video components are missing from this installation.",
        "French"  => "Les composants video sont absents de cette installation.",
        "Spanish" => "Faltan los componentes de video en esta instalacion.",
        _         => "[NO TRANSLATION]"
    };
    // Encoder-tier footer — which encoder is in use, so an operator can tell
    // whether the CPU-hungry VP8 software fallback is active.
    public string ChatMedia_EncoderTier_Av1Hardware => InstanceLanguage switch
    {
        "English" => "Video: AV1 · hardware",
        "French"  => "Video : AV1 · materiel",
        "Spanish" => "Video: AV1 · hardware",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>
    /// This is one of a fixed set of four tier labels: AV1, H.265, H.264 and VP8. Each active
    /// encoder tier needs exactly one label here, so a new tier needs a new property rather than a
    /// reused one.
    /// </summary>
    public string ChatMedia_EncoderTier_HevcHardware => InstanceLanguage switch
    {
        "English" => "Video: H.265 · hardware",
        "French"  => "Video : H.265 · materiel",
        "Spanish" => "Video: H.265 · hardware",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>
    /// The hardware H.264 tier label has the same format as the other tiers, "Video: codec · kind",
    /// so the footer keeps the same layout whichever tier is in use.
    /// </summary>
    public string ChatMedia_EncoderTier_H264Hardware => InstanceLanguage switch
    {
        "English" => "Video: H.264 · hardware",
        "French"  => "Video : H.264 · materiel",
        "Spanish" => "Video: H.264 · hardware",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>
    /// This is the only tier that is labelled software and that warns about higher CPU use. It is
    /// the label the footer comment above relies on to tell the operator that the fallback is
    /// active.
    /// </summary>
    public string ChatMedia_EncoderTier_Vp8Software => InstanceLanguage switch
    {
        "English" => "Video: VP8 · software (fallback, higher CPU)",
        "French"  => "Video : VP8 · logiciel (secours, CPU plus eleve)",
        "Spanish" => "Video: VP8 · software (respaldo, mas CPU)",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>
    /// The message does not name the tier. Pair it with one of the ChatMedia_EncoderTier_* labels
    /// if the user should see which tier is now active.
    /// </summary>
    public string ChatMedia_EncoderFallback => InstanceLanguage switch
    {
        "English" => "Video encoder failed; switched to a lower tier",
        "French"  => "L'encodeur video a echoue ; passage a un niveau inferieur",
        "Spanish" => "El codificador de video fallo; se cambio a un nivel inferior",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Button in the <i>enable notifications?</i> prompt that remembers
    /// “don't ask again” so the prompt does not return.
    /// </summary>
    public string NotificationsPromptNeverAsk => InstanceLanguage switch
    {
        "English" => "Don't ask again",
        "French"  => "Ne plus demander",
        "Spanish" => "No volver a preguntar",
        _         => "[NO TRANSLATION]"
    };

    // ── Drive — resumable uploads ─────────────────────────────────────────

    /// <summary>
    /// Progress label shown once every chunk of an upload has been sent and
    /// the server is stitching them into the final file.
    /// </summary>
    public string DriveUploadPreparing => InstanceLanguage switch
    {
        "English" => "Preparing upload",
        "French"  => "Préparation du téléversement",
        "Spanish" => "Preparando la carga",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>Progress label for an in-flight upload: <c>Chunk 34 / 154</c></summary>
    public string DriveUploadChunkXOfY(decimal saved, decimal total) => InstanceLanguage switch
    {
        "English" => $"Chunk {saved} / {total}",
        "French"  => $"Bloc {saved} / {total}",
        "Spanish" => $"Bloque {saved} / {total}",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Shown on an upload row that is waiting in the server's processing queue.
    /// </summary>
    public string DriveUploadQueuedForProcessing => InstanceLanguage switch
    {
        "English" => "Queued for processing",
        "French"  => "En attente de traitement",
        "Spanish" => "En cola para procesamiento",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>Server is joining accepted chunks into the final file.</summary>
    public string DriveUploadPhaseAssembling => InstanceLanguage switch
    {
        "English" => "Assembling file",
        "French"  => "Assemblage du fichier",
        "Spanish" => "Ensamblando el archivo",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>At-rest encryption phase of processing.</summary>
    public string DriveUploadPhaseEncrypting => InstanceLanguage switch
    {
        "English" => "Encrypting",
        "French"  => "Chiffrement",
        "Spanish" => "Cifrando",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>Writing the finished file out.</summary>
    public string DriveUploadPhaseSavingToStorage => InstanceLanguage switch
    {
        "English" => "Saving to storage",
        "French"  => "Enregistrement dans le stockage",
        "Spanish" => "Guardando en el almacenamiento",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>Last step of processing.</summary>
    public string DriveUploadPhaseFinalizing => InstanceLanguage switch
    {
        "English" => "Finalizing",
        "French"  => "Finalisation",
        "Spanish" => "Finalizando",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The job failed but retries are left, so the row shows a wait state
    /// instead of an error.
    /// </summary>
    public string DriveUploadPhaseRetryWait => InstanceLanguage switch
    {
        "English" => "Waiting to retry",
        "French"  => "En attente d'une nouvelle tentative",
        "Spanish" => "Esperando para reintentar",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>Which attempt is currently running, e.g. “Retry 2”.</summary>
    public string DriveUploadRetryX(decimal retry) => InstanceLanguage switch
    {
        "English" => $"Retry {retry}",
        "French"  => $"Nouvel essai {retry}",
        "Spanish" => $"Reintento {retry}",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The server discarded an upload session before it completed.
    /// </summary>
    public string DriveUploadErrorExpired => InstanceLanguage switch
    {
        "English" => "The upload expired before it finished",
        "French"  => "Le téléversement a expiré avant la fin",
        "Spanish" => "La carga caducó antes de terminar",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>A file with the same name exists at the destination.</summary>
    public string DriveUploadErrorNameConflict => InstanceLanguage switch
    {
        "English" => "A file with this name already exists",
        "French"  => "Un fichier portant ce nom existe déjà",
        "Spanish" => "Ya existe un archivo con este nombre",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>The destination folder is gone.</summary>
    public string DriveUploadErrorDirectoryMissing => InstanceLanguage switch
    {
        "English" => "The destination folder no longer exists",
        "French"  => "Le dossier de destination n'existe plus",
        "Spanish" => "La carpeta de destino ya no existe",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>The received file size does not match the original.</summary>
    public string DriveUploadErrorSizeMismatch => InstanceLanguage switch
    {
        "English" => "The received file size does not match the original",
        "French"  => "La taille du fichier reçu ne correspond pas à l'original",
        "Spanish" => "El tamaño del archivo recibido no coincide con el original",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>The upload could not be processed.</summary>
    public string DriveUploadErrorPoisoned => InstanceLanguage switch
    {
        "English" => "This upload could not be processed",
        "French"  => "Ce téléversement n'a pas pu être traité",
        "Spanish" => "No se pudo procesar esta carga",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Per-file rejection for a file over the upload size limit.
    /// </summary>
    public string DriveUploadErrorTooLarge(string displaySize) => InstanceLanguage switch
    {
        "English" => $"This file is larger than the {displaySize} upload limit.",
        "French"  => $"Ce fichier dépasse la limite de téléversement de {displaySize}.",
        "Spanish" => $"Este archivo supera el límite de carga de {displaySize}.",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The selected file changed while it was being sent; tells the user to
    /// upload it again.
    /// </summary>
    public string DriveUploadErrorTempChanged => InstanceLanguage switch
    {
        "English" => "The file changed while it was being uploaded. Please upload it again.",
        "French"  => "Le fichier a changé pendant le téléversement. Veuillez le téléverser à nouveau.",
        "Spanish" => "El archivo cambió mientras se cargaba. Vuelva a cargarlo.",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Checkbox under the Send Files button that opts into waiting for
    /// uploads before continuing.
    /// </summary>
    public string DriveSendFilesWaitForUploads => InstanceLanguage switch
    {
        "English" => "Wait for uploads to finish before continuing",
        "French"  => "Attendez la fin des téléversements avant de continuer",
        "Spanish" => "Espere a que terminen las cargas antes de continuar",
        _         => "[NO TRANSLATION]"
    };

    // ── Entity attachment viewer ──────────────────────────────────────────

    /// <summary>
    /// Text for the link that opens an attachment in a new browser tab.
    /// </summary>
    public string ViewInNewTab => InstanceLanguage switch
    {
        "English" => "Open in a new tab",
        "French"  => "Ouvrir dans un nouvel onglet",
        "Spanish" => "Abrir en una pestaña nueva",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The attachment cannot be viewed in the browser; the user should
    /// download instead.
    /// </summary>
    public string AttachmentViewUnsupported => InstanceLanguage switch
    {
        "English" => "This file type can't be opened in the browser. Use Download instead.",
        "French"  => "Ce type de fichier ne peut pas être ouvert dans le navigateur. Utilisez Télécharger.",
        "Spanish" => "Este tipo de archivo no se puede abrir en el navegador. Use Descargar.",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The browser blocked opening the new tab, so the user clicks once more.
    /// </summary>
    public string AttachmentViewPopupBlocked => InstanceLanguage switch
    {
        "English" => "Your browser blocked the new tab. Click View again to open it.",
        "French"  => "Votre navigateur a bloqué le nouvel onglet. Cliquez à nouveau sur Voir pour l'ouvrir.",
        "Spanish" => "Su navegador bloqueó la nueva pestaña. Haga clic de nuevo en Ver para abrirla.",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Heading of the video settings section.
    /// </summary>
    public string ChatMedia_VideoHeading => InstanceLanguage switch
    {
        "English" => "Video",
        "French"  => "Vidéo",
        "Spanish" => "Vídeo",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>Video encoder picker label.</summary>
    public string ChatMedia_VideoEncoder => InstanceLanguage switch
    {
        "English" => "Video encoder",
        "French"  => "Encodeur vidéo",
        "Spanish" => "Codificador de vídeo",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>The automatic encoder option.</summary>
    public string ChatMedia_VideoEncoder_Automatic => InstanceLanguage switch
    {
        "English" => "Automatic",
        "French"  => "Automatique",
        "Spanish" => "Automático",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>Shown in place of the encoder option list while available
    /// encoders are being checked.</summary>
    public string ChatMedia_VideoEncoderLoading => InstanceLanguage switch
    {
        "English" => "Checking available encoders…",
        "French"  => "Recherche des encodeurs disponibles…",
        "Spanish" => "Comprobando los codificadores disponibles…",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>
    /// This is the label of the mode picker. Its three options are Quality, Smooth and Ultrafast,
    /// and each has a matching *Hint property.
    /// </summary>
    public string ChatMedia_VideoMode => InstanceLanguage switch
    {
        "English" => "Video mode",
        "French"  => "Mode vidéo",
        "Spanish" => "Modo de vídeo",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>
    /// This is the option label for Quality mode. The text of its hint,
    /// ChatMedia_VideoMode_QualityHint, says up to 30 fps, or 15 fps on the VP8 fallback.
    /// </summary>
    public string ChatMedia_VideoMode_Quality => InstanceLanguage switch
    {
        "English" => "Quality",
        "French"  => "Qualité",
        "Spanish" => "Calidad",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>Quality-mode hint.</summary>
    public string ChatMedia_VideoMode_QualityHint => InstanceLanguage switch
    {
        "English" => "Sharpest picture at up to 30 fps; on the VP8 fallback encoder the frame rate may drop to 15 fps under load.",
        "French"  => "Image la plus nette jusqu'à 30 i/s ; avec l'encodeur de secours VP8, la fréquence peut descendre à 15 i/s en cas de charge.",
        "Spanish" => "Imagen más nítida hasta 30 fps; con el codificador VP8 de reserva, la frecuencia puede bajar a 15 fps con carga.",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>
    /// This is the option label for Smooth mode. Its hint says the frame rate stays at 30 fps and
    /// the resolution gives way instead.
    /// </summary>
    public string ChatMedia_VideoMode_Smooth => InstanceLanguage switch
    {
        "English" => "Smooth",
        "French"  => "Fluide",
        "Spanish" => "Fluido",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>
    /// The numbers here have to stay in line with the other hints: Smooth holds 30 fps, while
    /// Ultrafast goes up to 60 fps.
    /// </summary>
    public string ChatMedia_VideoMode_SmoothHint => InstanceLanguage switch
    {
        "English" => "Steady 30 fps; resolution may drop to keep motion smooth.",
        "French"  => "30 i/s constants ; la résolution peut baisser pour garder un mouvement fluide.",
        "Spanish" => "30 fps estables; la resolución puede bajar para mantener el movimiento fluido.",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>
    /// This is the option label for Ultrafast mode. Its hint gives the 60 fps ceiling.
    /// </summary>
    public string ChatMedia_VideoMode_Ultrafast => InstanceLanguage switch
    {
        "English" => "Ultrafast",
        "French"  => "Ultrarapide",
        "Spanish" => "Ultrarrápido",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>
    /// "Up to 60 fps" is the highest rate named in any mode hint. If the mode limits change, update
    /// all three languages together.
    /// </summary>
    public string ChatMedia_VideoMode_UltrafastHint => InstanceLanguage switch
    {
        "English" => "Highest frame rate (up to 60 fps) at lower picture quality.",
        "French"  => "Fréquence maximale (jusqu'à 60 i/s) avec une qualité d'image réduite.",
        "Spanish" => "Máxima frecuencia (hasta 60 fps) con menor calidad de imagen.",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>
    /// This is the label of the resolution picker. Its options are 720p, 1080p and Native, and the
    /// shared hint says sources are only ever scaled down.
    /// </summary>
    public string ChatMedia_VideoResolution => InstanceLanguage switch
    {
        "English" => "Resolution",
        "French"  => "Résolution",
        "Spanish" => "Resolución",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>720p tier label; the same text in every supported language.</summary>
    public string ChatMedia_VideoResolution_720p => InstanceLanguage switch
    {
        "English" => "720p",
        "French"  => "720p",
        "Spanish" => "720p",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>1080p tier label; the same text in every supported language.</summary>
    public string ChatMedia_VideoResolution_1080p => InstanceLanguage switch
    {
        "English" => "1080p",
        "French"  => "1080p",
        "Spanish" => "1080p",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>
    /// Native is the one resolution label that is translated. The French and Spanish words differ,
    /// unlike the numeric tiers.
    /// </summary>
    public string ChatMedia_VideoResolution_Native => InstanceLanguage switch
    {
        "English" => "Native",
        "French"  => "Native",
        "Spanish" => "Nativa",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>Resolution hint — sources are scaled down, never up.</summary>
    public string ChatMedia_VideoResolution_Hint => InstanceLanguage switch
    {
        "English" => "Scaled down to fit, never upscaled.",
        "French"  => "Réduite pour s'adapter, jamais agrandie.",
        "Spanish" => "Se reduce para ajustarse, nunca se amplía.",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>
    /// This is the label of the bandwidth picker. The footer under it comes from
    /// ChatMedia_VideoBandwidth_Hint when a value is known, and from HintNoValue when it is not.
    /// </summary>
    public string ChatMedia_VideoBandwidth => InstanceLanguage switch
    {
        "English" => "Bandwidth",
        "French"  => "Bande passante",
        "Spanish" => "Ancho de banda",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>
    /// This is the lowest of the three bandwidth options, Low, Medium and Max.
    /// </summary>
    public string ChatMedia_VideoBandwidth_Low => InstanceLanguage switch
    {
        "English" => "Low",
        "French"  => "Faible",
        "Spanish" => "Baja",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>
    /// This is the middle bandwidth option.
    /// </summary>
    public string ChatMedia_VideoBandwidth_Medium => InstanceLanguage switch
    {
        "English" => "Medium",
        "French"  => "Moyenne",
        "Spanish" => "Media",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>
    /// This is the highest bandwidth option. French keeps the English abbreviation, while Spanish
    /// spells the word out.
    /// </summary>
    public string ChatMedia_VideoBandwidth_Max => InstanceLanguage switch
    {
        "English" => "Max",
        "French"  => "Max",
        "Spanish" => "Máxima",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>
    /// Footer hint below the bandwidth row; <paramref name="mbps"/> is a
    /// pre-formatted value.
    /// </summary>
    public string ChatMedia_VideoBandwidth_Hint(string mbps) => InstanceLanguage switch
    {
        "English" => $"Up to {mbps} Mbps",
        "French"  => $"Jusqu'à {mbps} Mbit/s",
        "Spanish" => $"Hasta {mbps} Mbps",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>Footer hint below the bandwidth row when no value is known yet.</summary>
    public string ChatMedia_VideoBandwidth_HintNoValue => InstanceLanguage switch
    {
        "English" => "Applies when you join a room",
        "French"  => "S'applique quand vous rejoignez un salon",
        "Spanish" => "Se aplica al unirte a una sala",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Sound-alert section in the Options flyout: plays an audible cue on new
    /// chat messages while the app is connected.
    /// </summary>
    public string ChatNotify_SoundLabel => InstanceLanguage switch
    {
        "English" => "Message sound",
        "French"  => "Son des messages",
        "Spanish" => "Sonido de mensajes",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>
    /// This is the hint under the sound setting. It says sounds play only while the app is
    /// connected.
    /// </summary>
    public string ChatNotify_SoundHint => InstanceLanguage switch
    {
        "English" => "Play a sound for new messages while connected",
        "French"  => "Jouer un son pour les nouveaux messages lorsque vous êtes connecté",
        "Spanish" => "Reproducir un sonido para los mensajes nuevos mientras estás conectado",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>
    /// This is one of three options for message sound: All, Mentions only and Off.
    /// </summary>
    public string ChatNotify_SoundAll => InstanceLanguage switch
    {
        "English" => "All messages",
        "French"  => "Tous les messages",
        "Spanish" => "Todos los mensajes",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The property is named Pings but the text says Mentions, in keeping with
    /// ChatNotify_PingsAria.
    /// </summary>
    public string ChatNotify_SoundPings => InstanceLanguage switch
    {
        "English" => "Mentions only",
        "French"  => "Mentions uniquement",
        "Spanish" => "Solo menciones",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>
    /// This option turns message sounds off. It is the third choice next to All and Mentions only.
    /// </summary>
    public string ChatNotify_SoundOff => InstanceLanguage switch
    {
        "English" => "Off",
        "French"  => "Désactivé",
        "Spanish" => "Desactivado",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>Aria label for the unread-messages indicator.</summary>
    public string ChatNotify_UnreadAria(decimal count) => InstanceLanguage switch
    {
        "English" => $"{count} unread messages",
        "French"  => $"{count} messages non lus",
        "Spanish" => $"{count} mensajes no leídos",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>Aria label for unread mentions.</summary>
    public string ChatNotify_PingsAria(decimal count) => InstanceLanguage switch
    {
        "English" => $"{count} mentions",
        "French"  => $"{count} mentions",
        "Spanish" => $"{count} menciones",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>Aria label for activity with no count.</summary>
    public string ChatNotify_NewActivityAria => InstanceLanguage switch
    {
        "English" => "New activity",
        "French"  => "Nouvelle activité",
        "Spanish" => "Actividad nueva",
        _         => "[NO TRANSLATION]"
    };

    // ── Entity attachment viewer — PDF pane ───────────────────────────────

    /// <summary>Accessible name (and label text) for the zoom-in button.</summary>
    public string PdfViewerZoomIn => InstanceLanguage switch
    {
        "English" => "Zoom in",
        "French"  => "Zoom avant",
        "Spanish" => "Acercar",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>Accessible name (and label text) for the zoom-out button.</summary>
    public string PdfViewerZoomOut => InstanceLanguage switch
    {
        "English" => "Zoom out",
        "French"  => "Zoom arrière",
        "Spanish" => "Alejar",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>Accessible name (and label text) for the fit-to-width button.</summary>
    public string PdfViewerFitWidth => InstanceLanguage switch
    {
        "English" => "Fit to width",
        "French"  => "Ajuster à la largeur",
        "Spanish" => "Ajustar al ancho",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>Zoom-percent readout.</summary>
    public string PdfViewerZoomLevel(decimal percent) => InstanceLanguage switch
    {
        "English" => $"Zoom level {percent}%",
        "French"  => $"Niveau de zoom {percent} %",
        "Spanish" => $"Nivel de zoom {percent} %",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>
    /// Accessible name given to each PDF page — "Page n of N".
    /// </summary>
    public string PdfViewerPageOf(decimal page, decimal total) => InstanceLanguage switch
    {
        "English" => $"Page {page} of {total}",
        "French"  => $"Page {page} sur {total}",
        "Spanish" => $"Página {page} de {total}",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>Shown when the PDF cannot be displayed.</summary>
    public string PdfViewerLoadError => InstanceLanguage switch
    {
        "English" => "The document could not be displayed.",
        "French"  => "Le document n'a pas pu être affiché.",
        "Spanish" => "No se pudo mostrar el documento.",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>
    /// Shown when the document is too large for the in-browser preview.
    /// </summary>
    public string PdfViewerTooLarge => InstanceLanguage switch
    {
        "English" => "This document is too large to preview.",
        "French"  => "Ce document est trop volumineux pour l'aperçu.",
        "Spanish" => "Este documento es demasiado grande para la vista previa.",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>
    /// Shown when the document is password-protected and cannot be previewed.
    /// </summary>
    public string PdfViewerPasswordProtected => InstanceLanguage switch
    {
        "English" => "This document is password-protected and cannot be previewed.",
        "French"  => "Ce document est protégé par un mot de passe et ne peut pas être prévisualisé.",
        "Spanish" => "Este documento está protegido con contraseña y no se puede previsualizar.",
        _         => "[NO TRANSLATION]"
    };
    /// <summary>Accessible name for the document viewer region.</summary>
    public string PdfViewerRegion => InstanceLanguage switch
    {
        "English" => "Document viewer",
        "French"  => "Visionneuse de document",
        "Spanish" => "Visor de documentos",
        _         => "[NO TRANSLATION]"
    };

    // ── Drive — move ──────────────────────────────────────────────────────

    /// <summary>Action to move the current selection.</summary>
    public string MoveTo => InstanceLanguage switch
    {
        "English" => "Move to…",
        "French"  => "Déplacer vers…",
        "Spanish" => "Mover a…",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>Action that completes the move into the navigated folder.</summary>
    public string MoveHere => InstanceLanguage switch
    {
        "English" => "Move here",
        "French"  => "Déplacer ici",
        "Spanish" => "Mover aquí",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>Heading when more than one item is being moved.</summary>
    public string MoveItemsTitle => InstanceLanguage switch
    {
        "English" => "Move {0} items",
        "French"  => "Déplacer {0} éléments",
        "Spanish" => "Mover {0} elementos",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>Heading when exactly one item is being moved.</summary>
    public string MoveItemTitle => InstanceLanguage switch
    {
        "English" => "Move \"{0}\"",
        "French"  => "Déplacer « {0} »",
        "Spanish" => "Mover \"{0}\"",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>Success message after a move; {0} count, {1} destination folder name.</summary>
    public string MoveSucceeded => InstanceLanguage switch
    {
        "English" => "Moved {0} items to \"{1}\"",
        "French"  => "{0} éléments déplacés vers « {1} »",
        "Spanish" => "Se movieron {0} elementos a \"{1}\"",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The move completed for some entries and failed for others;
    /// {0} moved, {1} total, {2} failed count.
    /// </summary>
    public string MovePartiallyFailed => InstanceLanguage switch
    {
        "English" => "Moved {0} of {1}. {2} couldn't be moved.",
        "French"  => "{0} éléments sur {1} déplacés. {2} n'ont pas pu être déplacés.",
        "Spanish" => "Se movieron {0} de {1}. {2} no se pudieron mover.",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>Name-conflict dialog title.</summary>
    public string MoveNameConflictTitle => InstanceLanguage switch
    {
        "English" => "Name already in use",
        "French"  => "Nom déjà utilisé",
        "Spanish" => "Nombre ya en uso",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>Name-conflict dialog body; {0} conflict count, {1} folder name.</summary>
    public string MoveNameConflictBody => InstanceLanguage switch
    {
        "English" => "{0} items already exist in \"{1}\".",
        "French"  => "{0} éléments existent déjà dans « {1} ».",
        "Spanish" => "{0} elementos ya existen en \"{1}\".",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>Name-conflict dialog action: keep both items.</summary>
    public string KeepBoth => InstanceLanguage switch
    {
        "English" => "Keep both",
        "French"  => "Garder les deux",
        "Spanish" => "Conservar ambos",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>Name-conflict dialog action: leave the conflicting entries behind.</summary>
    public string Skip => InstanceLanguage switch
    {
        "English" => "Skip",
        "French"  => "Ignorer",
        "Spanish" => "Omitir",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>The destination is the selected folder itself.</summary>
    public string MoveIntoItselfNotAllowed => InstanceLanguage switch
    {
        "English" => "Can't move a folder into itself",
        "French"  => "Impossible de déplacer un dossier dans lui-même",
        "Spanish" => "No se puede mover una carpeta dentro de sí misma",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>Label on the current folder row.</summary>
    public string AlreadyInThisFolder => InstanceLanguage switch
    {
        "English" => "Already in this folder",
        "French"  => "Déjà dans ce dossier",
        "Spanish" => "Ya está en esta carpeta",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>Empty destination listing message.</summary>
    public string NoFoldersHere => InstanceLanguage switch
    {
        "English" => "No folders here",
        "French"  => "Aucun dossier ici",
        "Spanish" => "No hay carpetas aquí",
        _         => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Selection over the per-move item limit; {0} is the limit.
    /// </summary>
    public string MoveTooManyItems => InstanceLanguage switch
    {
        "English" => "Select at most {0} items to move.",
        "French"  => "Sélectionnez au plus {0} éléments à déplacer.",
        "Spanish" => "Selecciona como máximo {0} elementos para mover.",
        _         => "[NO TRANSLATION]"
    };

    // ── Drive — entry type labels ─────────────────────────────────────────

    /// <summary>
    /// Label for a document entry with no narrower known kind.
    /// </summary>
    public string DriveDocument => InstanceLanguage switch
    {
        "English" => "Document",
        "French"  => "Document",
        "Spanish" => "Documento",
        _         => "[NO TRANSLATION]"
    };
}
