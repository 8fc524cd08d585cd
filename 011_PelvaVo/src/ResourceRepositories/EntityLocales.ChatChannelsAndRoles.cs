/*
 * Supplies the chat-server and server-settings labels as read-only string properties of the
 * partial EntityLocales class. Each property runs a switch expression over InstanceLanguage,
 * matches the exact names English, French and Spanish, and returns the literal for that language.
 * Any other value, including a name in a different case or null, falls to the discard arm and
 * returns the [NO TRANSLATION] marker. Nothing is cached, so each read runs the switch again and a
 * change to InstanceLanguage shows on the next read. Some texts carry a {0} placeholder and have
 * to go through string.Format before they are shown.
 */
namespace PelvaVo.ResourceRepositories
{
    public partial class EntityLocales
    {
        /// <summary>
        /// String constant patterns compare ordinally and are case-sensitive. If InstanceLanguage
        /// is "english", this property returns the fallback marker instead of the English text, and
        /// the same holds for every property in this class.
        /// </summary>
        public string ChatServer_NoMessages => InstanceLanguage switch
        {
            "English" => "No messages yet.",
            "French" => "Aucun message pour le moment.",
            "Spanish" => "Aún no hay mensajes.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Adding a language means adding one arm to this switch and to every sibling property. Any
        /// property left without the new arm returns the fallback marker for that language, with no
        /// error.
        /// </summary>
        public string ChatServer_VoiceChannel => InstanceLanguage switch
        {
            "English" => "Voice channel",
            "French" => "Canal vocal",
            "Spanish" => "Canal de voz",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Reading this property only yields the refusal text. It grants or denies nothing, so
        /// changing the wording cannot change who may post.
        /// </summary>
        public string ChatServer_WriteDenied => InstanceLanguage switch
        {
            "English" => "You cannot send messages in this channel.",
            "French" => "Vous ne pouvez pas envoyer de messages dans ce canal.",
            "Spanish" => "No puede enviar mensajes en este canal.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The French literal uses the typographic apostrophe U+2019, not the ASCII one. String
        /// comparison treats the two as different characters, so any exact-text match against this
        /// value depends on which one is kept.
        /// </summary>
        public string ChatServer_Today => InstanceLanguage switch
        {
            "English" => "Today",
            "French" => "Aujourd’hui",
            "Spanish" => "Hoy",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Like Today, it has no placeholder, so its value can be shown directly without
        /// string.Format.
        /// </summary>
        public string ChatServer_Yesterday => InstanceLanguage switch
        {
            "English" => "Yesterday",
            "French" => "Hier",
            "Spanish" => "Ayer",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Lengths differ across languages, for example 5 characters in English against 11 in
        /// French. A layout sized to the English word may clip the other two.
        /// </summary>
        public string ChatServer_MicMuted => InstanceLanguage switch
        {
            "English" => "Muted",
            "French" => "Micro coupé",
            "Spanish" => "Silenciado",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// This is a state label for an active camera. It is separate from the Video and Stop video
        /// labels that follow, and each of the three is read on its own.
        /// </summary>
        public string ChatServer_VideoOn => InstanceLanguage switch
        {
            "English" => "Camera on",
            "French" => "Caméra activée",
            "Spanish" => "Cámara activada",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// The Spanish arm keeps the accented form Vídeo, which matches the spelling used in the
        /// other Spanish video labels in this class.
        /// </summary>
        public string ChatServer_Video => InstanceLanguage switch
        {
            "English" => "Video",
            "French" => "Vidéo",
            "Spanish" => "Vídeo",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// Unlike the noun in ChatServer_Video, this is an action phrase in all three languages.
        /// </summary>
        public string ChatServer_VideoStop => InstanceLanguage switch
        {
            "English" => "Stop video",
            "French" => "Arrêter la vidéo",
            "Spanish" => "Detener el vídeo",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// French uses a noun phrase while English and Spanish use a progressive verb. The three
        /// arms need to match in meaning when edited, not in grammar.
        /// </summary>
        public string ChatServer_ScreenSharing => InstanceLanguage switch
        {
            "English" => "Sharing screen",
            "French" => "Partage d’écran",
            "Spanish" => "Compartiendo pantalla",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// This empty-state text is a full sentence ending in a period, like the matching member
        /// and message texts.
        /// </summary>
        public string ChatServer_NoChannels => InstanceLanguage switch
        {
            "English" => "No channels yet.",
            "French" => "Aucun canal pour le moment.",
            "Spanish" => "Aún no hay canales.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// It has the same sentence shape in each language as ChatServer_NoChannels, with only the
        /// noun changed.
        /// </summary>
        public string ChatServer_NoMembers => InstanceLanguage switch
        {
            "English" => "No members yet.",
            "French" => "Aucun membre pour le moment.",
            "Spanish" => "Aún no hay miembros.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The Spanish text is longer because it spells out the voice channel, where English says
        /// only voice.
        /// </summary>
        public string ChatServer_LeaveVoice => InstanceLanguage switch
        {
            "English" => "Leave voice",
            "French" => "Quitter le vocal",
            "Spanish" => "Salir del canal de voz",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The title says server settings, and the ChatSettings_ prefix groups every label from
        /// here on.
        /// </summary>
        public string ChatSettings_Title => InstanceLanguage switch
        {
            "English" => "Server settings",
            "French" => "Paramètres du serveur",
            "Spanish" => "Ajustes del servidor",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// It has no placeholder. The server is named by the surrounding UI, not inside this
        /// string.
        /// </summary>
        public string ChatSettings_SelectServer => InstanceLanguage switch
        {
            "English" => "Select a chat server to manage its settings.",
            "French" => "Sélectionnez un serveur de chat pour gérer ses paramètres.",
            "Spanish" => "Seleccione un servidor de chat para gestionar sus ajustes.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// It states an owner-only rule as text only. The property does no ownership check of its
        /// own.
        /// </summary>
        public string ChatSettings_MemberReadOnly => InstanceLanguage switch
        {
            "English" => "Only the server owner can change these settings.",
            "French" => "Seul le propriétaire du serveur peut modifier ces paramètres.",
            "Spanish" => "Solo el propietario del servidor puede cambiar estos ajustes.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// This is a section heading, and the ServerName and IdentitySaved labels below belong to
        /// the same section.
        /// </summary>
        public string ChatSettings_IdentityHeading => InstanceLanguage switch
        {
            "English" => "Identity and visibility",
            "French" => "Identité et visibilité",
            "Spanish" => "Identidad y visibilidad",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_ServerName => InstanceLanguage switch
        {
            "English" => "Server name",
            "French" => "Nom du serveur",
            "Spanish" => "Nombre del servidor",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// It confirms a save in three languages but carries no data about what was saved.
        /// </summary>
        public string ChatSettings_IdentitySaved => InstanceLanguage switch
        {
            "English" => "Server settings saved.",
            "French" => "Paramètres du serveur enregistrés.",
            "Spanish" => "Ajustes del servidor guardados.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The rate exists only as words inside each literal. French writes kbit/s while English
        /// and Spanish keep kbps, and no number can be read back from this property, so changing
        /// the rate means editing all three literals.
        /// </summary>
        public string ChatSettings_AudioBitrate16 => InstanceLanguage switch
        {
            "English" => "16 kbps",
            "French" => "16 kbit/s",
            "Spanish" => "16 kbps",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// It follows the same pattern as the 16 label, with 24 written in each literal and the
        /// unit spelled kbit/s in French.
        /// </summary>
        public string ChatSettings_AudioBitrate24 => InstanceLanguage switch
        {
            "English" => "24 kbps",
            "French" => "24 kbit/s",
            "Spanish" => "24 kbps",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// It follows the same pattern again with 32. All three audio bitrate labels have to change
        /// together if the unit style changes.
        /// </summary>
        public string ChatSettings_AudioBitrate32 => InstanceLanguage switch
        {
            "English" => "32 kbps",
            "French" => "32 kbit/s",
            "Spanish" => "32 kbps",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_VoiceHeading => InstanceLanguage switch
        {
            "English" => "Voice and video",
            "French" => "Voix et vidéo",
            "Spanish" => "Voz y vídeo",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The unit in parentheses differs by language: Mbps in English and Spanish, Mbit/s in
        /// French.
        /// </summary>
        public string ChatSettings_VoiceBitrate => InstanceLanguage switch
        {
            "English" => "Video bitrate cap (Mbps)",
            "French" => "Plafond débit vidéo (Mbit/s)",
            "Spanish" => "Tope de bitrate de vídeo (Mbps)",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The 1 to 10 range and the default of 3 appear only as words in three literals. This
        /// property does not enforce or read them, so a change to the real limits leaves these
        /// texts stating the old values until each arm is edited.
        /// </summary>
        public string ChatSettings_VoiceBitrateHint => InstanceLanguage switch
        {
            "English" => "1 to 10 Mbps. Default is 3. Lowering a limit does not remove anyone already in a channel.",
            "French" => "De 1 à 10 Mbit/s. La valeur par défaut est 3. Baisser une limite ne retire personne déjà dans le canal.",
            "Spanish" => "De 1 a 10 Mbps. El valor predeterminado es 3. Bajar un límite no expulsa a quien ya está en el canal.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_VoiceAudioBitrate => InstanceLanguage switch
        {
            "English" => "Audio bitrate",
            "French" => "Débit audio",
            "Spanish" => "Bitrate de audio",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Opus is the codec name and stays untranslated in every arm. The rest of the sentence is
        /// free text.
        /// </summary>
        public string ChatSettings_VoiceAudioBitrateHint => InstanceLanguage switch
        {
            "English" => "Opus voice bitrate for everyone on this server. Lower values save bandwidth.",
            "French" => "Débit Opus de la voix pour tout le monde sur ce serveur. Une valeur plus basse économise la bande passante.",
            "Spanish" => "Bitrate Opus de voz para todos en este servidor. Los valores más bajos ahorran ancho de banda.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// This is a toggle-style label with no number in it, while the cap value itself is
        /// labelled by ChatSettings_ChannelVoiceCap.
        /// </summary>
        public string ChatSettings_VoiceParticipantCap => InstanceLanguage switch
        {
            "English" => "Limit voice participants",
            "French" => "Limiter les participants vocaux",
            "Spanish" => "Limitar participantes de voz",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_VideoPublisherCap => InstanceLanguage switch
        {
            "English" => "Limit video publishers",
            "French" => "Limiter les émetteurs vidéo",
            "Spanish" => "Limitar emisores de vídeo",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The text says that 0 turns the cap off. French and Spanish write this as 0 = followed by
        /// the word for disabled, and the property itself does not interpret any number.
        /// </summary>
        public string ChatSettings_ChannelVoiceCap => InstanceLanguage switch
        {
            "English" => "Voice participant cap (0 off)",
            "French" => "Plafond vocal (0 = désactivé)",
            "Spanish" => "Tope de voz (0 = desactivado)",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// It uses the same 0-means-off wording as the voice cap label, so the two should be edited
        /// as a pair.
        /// </summary>
        public string ChatSettings_ChannelVideoCap => InstanceLanguage switch
        {
            "English" => "Video publisher cap (0 off)",
            "French" => "Plafond vidéo (0 = désactivé)",
            "Spanish" => "Tope de vídeo (0 = desactivado)",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// This confirmation covers the voice and video section, just as IdentitySaved covers the
        /// identity section.
        /// </summary>
        public string ChatSettings_MediaSaved => InstanceLanguage switch
        {
            "English" => "Voice and video settings saved.",
            "French" => "Paramètres voix et vidéo enregistrés.",
            "Spanish" => "Ajustes de voz y vídeo guardados.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_ChannelsHeading => InstanceLanguage switch
        {
            "English" => "Channels",
            "French" => "Canaux",
            "Spanish" => "Canales",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_CreateChannel => InstanceLanguage switch
        {
            "English" => "Create channel",
            "French" => "Créer un canal",
            "Spanish" => "Crear canal",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_EditChannel => InstanceLanguage switch
        {
            "English" => "Edit channel",
            "French" => "Modifier le canal",
            "Spanish" => "Editar canal",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_ChannelName => InstanceLanguage switch
        {
            "English" => "Channel name",
            "French" => "Nom du canal",
            "Spanish" => "Nombre del canal",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// The English and French literals are the same word, Type. Both arms are still needed,
        /// because dropping the French one would send French to the fallback marker.
        /// </summary>
        public string ChatSettings_ChannelKind => InstanceLanguage switch
        {
            "English" => "Type",
            "French" => "Type",
            "Spanish" => "Tipo",
            _ => "[NO TRANSLATION]"
        };
        public string ChatSettings_ChannelKindText => InstanceLanguage switch
        {
            "English" => "Text",
            "French" => "Texte",
            "Spanish" => "Texto",
            _ => "[NO TRANSLATION]"
        };
        public string ChatSettings_ChannelKindVoice => InstanceLanguage switch
        {
            "English" => "Voice",
            "French" => "Vocal",
            "Spanish" => "Voz",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// This is a third kind label next to Text and Voice. It is a plain word with no
        /// placeholder.
        /// </summary>
        public string ChatSettings_ChannelKindUnknown => InstanceLanguage switch
        {
            "English" => "Unknown",
            "French" => "Inconnu",
            "Spanish" => "Desconocido",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The English and French text is identical to ChatSettings_RolePosition. These are two
        /// separate properties, so changing one does not change the other.
        /// </summary>
        public string ChatSettings_ChannelPosition => InstanceLanguage switch
        {
            "English" => "Position",
            "French" => "Position",
            "Spanish" => "Posición",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// This heading covers the three access labels that follow: read, post and paste media.
        /// </summary>
        public string ChatSettings_ChannelAccessHeading => InstanceLanguage switch
        {
            "English" => "Role access",
            "French" => "Accès par rôle",
            "Spanish" => "Acceso por rol",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_ChannelAccessRead => InstanceLanguage switch
        {
            "English" => "Read messages",
            "French" => "Lire les messages",
            "Spanish" => "Leer mensajes",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_ChannelAccessPost => InstanceLanguage switch
        {
            "English" => "Post messages",
            "French" => "Publier des messages",
            "Spanish" => "Publicar mensajes",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Paste is kept as the verb in all three languages, as Coller and Pegar.
        /// </summary>
        public string ChatSettings_ChannelAccessMedia => InstanceLanguage switch
        {
            "English" => "Paste media",
            "French" => "Coller des médias",
            "Spanish" => "Pegar multimedia",
            _ => "[NO TRANSLATION]"
        };
        public string ChatSettings_ChannelSaved => InstanceLanguage switch
        {
            "English" => "Channel saved.",
            "French" => "Canal enregistré.",
            "Spanish" => "Canal guardado.",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// The text names the Deleted channels list. It has to stay in step with
        /// ChatSettings_CategoryDeletedChannels in each language, or the message will point to a
        /// name that does not appear.
        /// </summary>
        public string ChatSettings_ChannelDeleted => InstanceLanguage switch
        {
            "English" => "Channel moved to Deleted channels.",
            "French" => "Canal déplacé vers Canaux supprimés.",
            "Spanish" => "Canal movido a Canales eliminados.",
            _ => "[NO TRANSLATION]"
        };
        public string ChatSettings_DeleteChannelTitle => InstanceLanguage switch
        {
            "English" => "Delete channel?",
            "French" => "Supprimer le canal ?",
            "Spanish" => "¿Eliminar canal?",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// The 7-day window is written in this body and in ChatSettings_DeletedChannelsIntro.
        /// Changing the period means editing six literals across the two properties.
        /// </summary>
        public string ChatSettings_DeleteChannelBody => InstanceLanguage switch
        {
            "English" => "The channel disappears for everyone now. Admins can restore it from Deleted channels for 7 days; after that it is permanently deleted with all its messages and files.",
            "French" => "Le canal disparaît immédiatement pour tous. Les administrateurs peuvent le restaurer depuis Canaux supprimés pendant 7 jours ; ensuite, il est définitivement supprimé avec tous ses messages et fichiers.",
            "Spanish" => "El canal desaparece ahora para todos. Los administradores pueden restaurarlo desde Canales eliminados durante 7 días; después se elimina definitivamente con todos sus mensajes y archivos.",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// Its text in every language is identical to ChatSettings_DeletedChannelsHeading. The two
        /// keys can still be edited independently.
        /// </summary>
        public string ChatSettings_CategoryDeletedChannels => InstanceLanguage switch
        {
            "English" => "Deleted channels",
            "French" => "Canaux supprimés",
            "Spanish" => "Canales eliminados",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_DeletedChannelsHeading => InstanceLanguage switch
        {
            "English" => "Deleted channels",
            "French" => "Canaux supprimés",
            "Spanish" => "Canales eliminados",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// It repeats the 7-day figure stated in ChatSettings_DeleteChannelBody. Nothing links the
        /// two, so they can drift apart if only one is changed.
        /// </summary>
        public string ChatSettings_DeletedChannelsIntro => InstanceLanguage switch
        {
            "English" => "Deleted channels can be restored for 7 days. After that, they are permanently deleted with all their messages and files.",
            "French" => "Les canaux supprimés peuvent être restaurés pendant 7 jours. Ensuite, ils sont définitivement supprimés avec tous leurs messages et fichiers.",
            "Spanish" => "Los canales eliminados se pueden restaurar durante 7 días. Después, se eliminan definitivamente con todos sus mensajes y archivos.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The permission name inside this sentence matches ChatSettings_Permission_ChannelsAdmin
        /// in each language, so renaming that permission should also update this text.
        /// </summary>
        public string ChatSettings_DeletedChannelsNoAccess => InstanceLanguage switch
        {
            "English" => "You need the Manage channels permission to see deleted channels.",
            "French" => "Vous devez avoir l'autorisation Gérer les canaux pour voir les canaux supprimés.",
            "Spanish" => "Necesitas el permiso Gestionar canales para ver los canales eliminados.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_DeletedChannelsEmpty => InstanceLanguage switch
        {
            "English" => "No deleted channels.",
            "French" => "Aucun canal supprimé.",
            "Spanish" => "No hay canales eliminados.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// This is a load-failure text with no placeholder, so no error detail reaches the user
        /// through this string.
        /// </summary>
        public string ChatSettings_DeletedChannelsLoadFailed => InstanceLanguage switch
        {
            "English" => "Could not load deleted channels.",
            "French" => "Impossible de charger les canaux supprimés.",
            "Spanish" => "No se pudieron cargar los canales eliminados.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// {0} is a composite-format slot. Calling
        /// string.Format(ChatSettings_DeletedChannelsDeletedBy, "mod") gives "Deleted by mod", and
        /// showing the raw value leaves the braces visible.
        /// </summary>
        public string ChatSettings_DeletedChannelsDeletedBy => InstanceLanguage switch
        {
            "English" => "Deleted by {0}",
            "French" => "Supprimé par {0}",
            "Spanish" => "Eliminado por {0}",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// This is the form without a placeholder, shown as is when no name is available to fill
        /// the {0} of the sibling property.
        /// </summary>
        public string ChatSettings_DeletedChannelsDeletedByUnknown => InstanceLanguage switch
        {
            "English" => "Deleted by an unknown member",
            "French" => "Supprimé par un membre inconnu",
            "Spanish" => "Eliminado por un miembro desconocido",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// When {0} gets a DateTime through string.Format with no format specifier, the current
        /// culture's general date and time pattern is used, so the date part follows the thread
        /// culture rather than InstanceLanguage.
        /// </summary>
        public string ChatSettings_DeletedChannelsDeletedAt => InstanceLanguage switch
        {
            "English" => "Deleted on {0}",
            "French" => "Supprimé le {0}",
            "Spanish" => "Eliminado el {0}",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Formatting with 5 gives "Permanently deleted in 5 days" in English and "Se eliminará
        /// definitivamente en 5 días" in Spanish. The plural noun is fixed in the text.
        /// </summary>
        public string ChatSettings_DeletedChannelsPurgesInDays => InstanceLanguage switch
        {
            "English" => "Permanently deleted in {0} days",
            "French" => "Supprimé définitivement dans {0} jours",
            "Spanish" => "Se eliminará definitivamente en {0} días",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// This is the hour form of the days text. It uses the same single {0} slot and the same
        /// wording apart from the unit.
        /// </summary>
        public string ChatSettings_DeletedChannelsPurgesInHours => InstanceLanguage switch
        {
            "English" => "Permanently deleted in {0} hours",
            "French" => "Supprimé définitivement dans {0} heures",
            "Spanish" => "Se eliminará definitivamente en {0} horas",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// It has no placeholder, unlike the days and hours texts, so no count is needed to show
        /// it.
        /// </summary>
        public string ChatSettings_DeletedChannelsPurgePending => InstanceLanguage switch
        {
            "English" => "Permanent deletion pending",
            "French" => "Suppression définitive en attente",
            "Spanish" => "Eliminación definitiva pendiente",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_DeletedChannelsRestore => InstanceLanguage switch
        {
            "English" => "Restore",
            "French" => "Restaurer",
            "Spanish" => "Restaurar",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_DeletedChannelsRestored => InstanceLanguage switch
        {
            "English" => "Channel restored.",
            "French" => "Canal restauré.",
            "Spanish" => "Canal restaurado.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// This failure text has no placeholder, and it suggests retrying in all three languages.
        /// </summary>
        public string ChatSettings_DeletedChannelsRestoreFailed => InstanceLanguage switch
        {
            "English" => "Could not restore the channel. Try again.",
            "French" => "Impossible de restaurer le canal. Réessayez.",
            "Spanish" => "No se pudo restaurar el canal. Inténtalo de nuevo.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// It differs from RestoreFailed by not suggesting a retry, which marks this case as final
        /// in the text.
        /// </summary>
        public string ChatSettings_DeletedChannelsRestoreExpired => InstanceLanguage switch
        {
            "English" => "This channel can no longer be restored.",
            "French" => "Ce canal ne peut plus être restauré.",
            "Spanish" => "Este canal ya no se puede restaurar.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// This one string reports the restore as done and also gives the name-clash warning. The
        /// text is not a failure message.
        /// </summary>
        public string ChatSettings_DeletedChannelsNameConflict => InstanceLanguage switch
        {
            "English" => "Channel restored. Another channel already uses this name; consider renaming one of them.",
            "French" => "Canal restauré. Un autre canal utilise déjà ce nom ; pensez à renommer l'un des deux.",
            "Spanish" => "Canal restaurado. Otro canal ya usa este nombre; considera cambiar el nombre de uno de ellos.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_DeletedChannelsDeleteNow => InstanceLanguage switch
        {
            "English" => "Delete permanently",
            "French" => "Supprimer définitivement",
            "Spanish" => "Eliminar definitivamente",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_DeletedChannelsDeleteNowTitle => InstanceLanguage switch
        {
            "English" => "Permanently delete this channel?",
            "French" => "Supprimer définitivement ce canal ?",
            "Spanish" => "¿Eliminar definitivamente este canal?",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The quoting differs by language: escaped ASCII double quotes in English, guillemets with
        /// inner spaces in French, and guillemets without spaces in Spanish. In each case {0} sits
        /// inside the quotes, so a formatted name appears quoted.
        /// </summary>
        public string ChatSettings_DeletedChannelsDeleteNowBody => InstanceLanguage switch
        {
            "English" => "\"{0}\" and all its messages and files will be deleted. This cannot be undone.",
            "French" => "« {0} » et tous ses messages et fichiers seront supprimés. Cette action est irréversible.",
            "Spanish" => "«{0}» y todos sus mensajes y archivos se eliminarán. Esta acción no se puede deshacer.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_DeletedChannelsPurgeAll => InstanceLanguage switch
        {
            "English" => "Purge all",
            "French" => "Tout purger",
            "Spanish" => "Purgar todo",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_DeletedChannelsPurgeAllTitle => InstanceLanguage switch
        {
            "English" => "Permanently delete all deleted channels?",
            "French" => "Supprimer définitivement tous les canaux supprimés ?",
            "Spanish" => "¿Eliminar definitivamente todos los canales eliminados?",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// {0} takes the count. Formatting with 3 gives "Deleted channels to remove: 3." followed
        /// by the warning, in each language.
        /// </summary>
        public string ChatSettings_DeletedChannelsPurgeAllBody => InstanceLanguage switch
        {
            "English" => "Deleted channels to remove: {0}. All their messages and files will be deleted. This cannot be undone.",
            "French" => "Canaux supprimés à effacer : {0}. Tous leurs messages et fichiers seront supprimés. Cette action est irréversible.",
            "Spanish" => "Canales eliminados que se borrarán: {0}. Todos sus mensajes y archivos se eliminarán. Esta acción no se puede deshacer.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_DeletedChannelsPurged => InstanceLanguage switch
        {
            "English" => "Channels permanently deleted.",
            "French" => "Canaux définitivement supprimés.",
            "Spanish" => "Canales eliminados definitivamente.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_DeletedChannelsPurgeFailed => InstanceLanguage switch
        {
            "English" => "Could not delete the channels. Try again.",
            "French" => "Impossible de supprimer les canaux. Réessayez.",
            "Spanish" => "No se pudieron eliminar los canales. Inténtalo de nuevo.",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// It carries the ChatServer_ prefix although it sits among the settings texts. It reports
        /// a removed channel with no placeholder.
        /// </summary>
        public string ChatServer_ChannelRemoved => InstanceLanguage switch
        {
            "English" => "This channel was removed.",
            "French" => "Ce canal a été supprimé.",
            "Spanish" => "Este canal se eliminó.",
            _ => "[NO TRANSLATION]"
        };
        public string ChatSettings_RolesHeading => InstanceLanguage switch
        {
            "English" => "Roles",
            "French" => "Rôles",
            "Spanish" => "Roles",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_CreateRole => InstanceLanguage switch
        {
            "English" => "Create role",
            "French" => "Créer un rôle",
            "Spanish" => "Crear rol",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_EditRole => InstanceLanguage switch
        {
            "English" => "Edit role",
            "French" => "Modifier le rôle",
            "Spanish" => "Editar rol",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_RoleName => InstanceLanguage switch
        {
            "English" => "Role name",
            "French" => "Nom du rôle",
            "Spanish" => "Nombre del rol",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_RolePosition => InstanceLanguage switch
        {
            "English" => "Position",
            "French" => "Position",
            "Spanish" => "Posición",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// This is a single-word tag with no placeholder.
        /// </summary>
        public string ChatSettings_RoleSystem => InstanceLanguage switch
        {
            "English" => "System",
            "French" => "Système",
            "Spanish" => "Sistema",
            _ => "[NO TRANSLATION]"
        };
        public string ChatSettings_RoleSaved => InstanceLanguage switch
        {
            "English" => "Role saved.",
            "French" => "Rôle enregistré.",
            "Spanish" => "Rol guardado.",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// This load-failure text suggests a retry, and it uses the formal Spanish form Inténtelo,
        /// where the deleted-channel texts use Inténtalo.
        /// </summary>
        public string ChatSettings_GrantsNotLoaded => InstanceLanguage switch
        {
            "English" => "Permissions could not be loaded. Try again.",
            "French" => "Les autorisations n'ont pas pu être chargées. Réessayez.",
            "Spanish" => "No se pudieron cargar los permisos. Inténtelo de nuevo.",
            _ => "[NO TRANSLATION]"
        };
        public string ChatSettings_RoleDeleted => InstanceLanguage switch
        {
            "English" => "Role deleted.",
            "French" => "Rôle supprimé.",
            "Spanish" => "Rol eliminado.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_DeleteRoleTitle => InstanceLanguage switch
        {
            "English" => "Delete role?",
            "French" => "Supprimer le rôle ?",
            "Spanish" => "¿Eliminar rol?",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// The role name is not included in this text, which has no placeholder.
        /// </summary>
        public string ChatSettings_DeleteRoleBody => InstanceLanguage switch
        {
            "English" => "Members will lose this role’s grants.",
            "French" => "Les membres perdront les droits de ce rôle.",
            "Spanish" => "Los miembros perderán los permisos de este rol.",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// Not set, Allow and Deny are the three grant labels that follow one another here, each a
        /// plain word in every language.
        /// </summary>
        public string ChatSettings_GrantUnset => InstanceLanguage switch
        {
            "English" => "Not set",
            "French" => "Non défini",
            "Spanish" => "Sin definir",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_GrantAllow => InstanceLanguage switch
        {
            "English" => "Allow",
            "French" => "Autoriser",
            "Spanish" => "Permitir",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Spanish uses Denegar here, while Refuser is the French counterpart.
        /// </summary>
        public string ChatSettings_GrantDeny => InstanceLanguage switch
        {
            "English" => "Deny",
            "French" => "Refuser",
            "Spanish" => "Denegar",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The wording matches the permission name quoted inside
        /// ChatSettings_DeletedChannelsNoAccess in each language, so the two should be kept in
        /// step.
        /// </summary>
        public string ChatSettings_Permission_ChannelsAdmin => InstanceLanguage switch
        {
            "English" => "Manage channels",
            "French" => "Gérer les canaux",
            "Spanish" => "Gestionar canales",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_Permission_ChannelRead => InstanceLanguage switch
        {
            "English" => "Read channel",
            "French" => "Lire le canal",
            "Spanish" => "Leer canal",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The English and French labels say send, while ChatSettings_ChannelAccessPost says post.
        /// The two properties are independent strings.
        /// </summary>
        public string ChatSettings_Permission_ChannelWrite => InstanceLanguage switch
        {
            "English" => "Send messages",
            "French" => "Envoyer des messages",
            "Spanish" => "Enviar mensajes",
            _ => "[NO TRANSLATION]"
        };
    }
}
