/*
 * Supplies the voice, video and screen-share interface text for the partial EntityLocales class,
 * one read-only member per message. Each member is an expression-bodied property or method that
 * switches on InstanceLanguage every time it is read. Nothing is cached, so a change to that value
 * shows on the next access. Only the exact, case-sensitive values English, French and Spanish
 * select a translation. Any other value, including null or a differently cased name such as
 * english, falls through to the discard arm and returns the [NO TRANSLATION] marker. The members
 * share no state of their own and can be read in any order.
 */
namespace PelvaVo.ResourceRepositories;
public partial class EntityLocales
{
    /// <summary>
    /// To add a language, add a matching arm to every member in this class. A member without that
    /// arm does not fail at compile time; it returns the fallback marker for that language.
    /// </summary>
    public string ChatMedia_VideoOff => InstanceLanguage switch
    {
        "English" => "Video is turned off for this server.",
        "French" => "La video est desactivee pour ce serveur.",
        "Spanish" => "El video esta desactivado en este servidor.",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// General join-failure text. The permission case has its own wording in
    /// ChatVoice_JoinNotAllowed, so this message does not mention permissions.
    /// </summary>
    public string ChatMedia_JoinFailed => InstanceLanguage switch
    {
        "English" => "Could not join voice.",
        "French" => "Impossible de rejoindre le vocal.",
        "Spanish" => "No se pudo unir al canal de voz.",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Reports a channel-type mismatch rather than a failure. The text names no channel, so it
    /// needs no arguments.
    /// </summary>
    public string ChatMedia_NotVoice => InstanceLanguage switch
    {
        "English" => "That channel is not a voice channel.",
        "French" => "Ce canal n'est pas un canal vocal.",
        "Spanish" => "Ese canal no es un canal de voz.",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Generic permission text that names no action. The join, video and speaking refusals each
    /// have their own, more specific member further down.
    /// </summary>
    public string ChatMedia_Forbidden => InstanceLanguage switch
    {
        "English" => "You do not have permission to do that.",
        "French" => "Vous n'avez pas la permission.",
        "Spanish" => "No tiene permiso para hacer eso.",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Mentions only the browser, unlike the microphone and camera messages that also have desktop
    /// and device variants.
    /// </summary>
    public string ChatMedia_AudioPlaybackUnavailable => InstanceLanguage switch
    {
        "English" => "Audio playback is not supported in this browser.",
        "French" => "La lecture audio n'est pas prise en charge dans ce navigateur.",
        "Spanish" => "La reproducción de audio no es compatible con este navegador.",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// The weekly reset day and hour are fixed wording in all three arms. Nothing here computes
    /// them, so a change to the reset schedule means editing each translation by hand.
    /// </summary>
    public string ChatMedia_BandwidthExhausted => InstanceLanguage switch
    {
        "English" => "This server has used its weekly voice and video allowance. It resets on Monday at 00:00 UTC. The server owner can change the plan for more.",
        "French" => "Ce serveur a utilisé son quota hebdomadaire de voix et de vidéo. Il se réinitialise le lundi à 00:00 UTC. Le propriétaire du serveur peut changer de formule pour en obtenir davantage.",
        "Spanish" => "Este servidor ha agotado su cupo semanal de voz y vídeo. Se restablece el lunes a las 00:00 UTC. El propietario del servidor puede cambiar de plan para obtener más.",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Describes a video stop caused by bandwidth, separate from the server-wide allowance message
    /// above. The two cases keep distinct texts.
    /// </summary>
    public string ChatMedia_BitrateStop => InstanceLanguage switch
    {
        "English" => "Video stopped because it used too much bandwidth.",
        "French" => "La video s'est arretee, bande passante depassee.",
        "Spanish" => "El video se detuvo por usar demasiado ancho de banda.",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// The French and Spanish arms refer to the retry control by its translated label, Réessayer
    /// and Reintentar. These words must stay the same as the label that control shows in each
    /// language, or the instruction points at a button that does not exist.
    /// </summary>
    public string ChatMedia_MicDenied => InstanceLanguage switch
    {
        "English" => "Microphone access was denied. Select Retry to try again.",
        "French" => "L'acces au microphone a ete refuse. Selectionnez Réessayer pour tenter a nouveau.",
        "Spanish" => "Se denego el acceso al microfono. Seleccione Reintentar para intentarlo de nuevo.",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// This is the first of three blocked-microphone variants. They differ only in where access
    /// must be granted: browser site settings here, system privacy settings next, device settings
    /// after that.
    /// </summary>
    public string ChatMedia_MicBlockedBrowser => InstanceLanguage switch
    {
        "English" => "Microphone is blocked. Allow it in your browser's site settings, then select Retry.",
        "French" => "Le microphone est bloque. Autorisez-le dans les parametres du site de votre navigateur, puis selectionnez Réessayer.",
        "Spanish" => "El microfono esta bloqueado. Permitalo en la configuracion del sitio de su navegador y luego seleccione Reintentar.",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// The app name is written literally into each arm of this and the next member. Renaming the
    /// app therefore means editing six strings.
    /// </summary>
    public string ChatMedia_MicBlockedDesktop => InstanceLanguage switch
    {
        "English" => "Microphone is blocked by your system. Allow ValnoNor to use the microphone in your system privacy settings, then select Retry.",
        "French" => "Le microphone est bloque par votre systeme. Autorisez ValnoNor a utiliser le microphone dans les parametres de confidentialite de votre systeme, puis selectionnez Réessayer.",
        "Spanish" => "El microfono esta bloqueado por su sistema. Permita que ValnoNor use el microfono en la configuracion de privacidad de su sistema y luego seleccione Reintentar.",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// This is the device-settings variant of the blocked-microphone text. It keeps the same Retry
    /// wording as the browser and desktop variants.
    /// </summary>
    public string ChatMedia_MicBlockedDevice => InstanceLanguage switch
    {
        "English" => "Microphone is blocked. Allow ValnoNor to use the microphone in your device settings, then select Retry.",
        "French" => "Le microphone est bloque. Autorisez ValnoNor a utiliser le microphone dans les parametres de votre appareil, puis selectionnez Réessayer.",
        "Spanish" => "El microfono esta bloqueado. Permita que ValnoNor use el microfono en la configuracion de su dispositivo y luego seleccione Reintentar.",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// One message covers two causes, a missing microphone and a microphone held by another app.
    /// The text does not say which one applies.
    /// </summary>
    public string ChatMedia_MicUnavailable => InstanceLanguage switch
    {
        "English" => "No microphone is available, or another app is using it. Select Retry to try again.",
        "French" => "Aucun microphone n'est disponible, ou une autre application l'utilise. Selectionnez Réessayer pour tenter a nouveau.",
        "Spanish" => "No hay ningun microfono disponible, o otra aplicacion lo esta usando. Seleccione Reintentar para intentarlo de nuevo.",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// A camera that cannot be opened gets this longer text with a suggested next step.
    /// ChatMedia_DeviceBusy below gives the shorter in-use wording.
    /// </summary>
    public string ChatMedia_CameraUnavailable => InstanceLanguage switch
    {
        "English" => "This camera can't be opened. It may be unplugged or in use by another app. Pick another source or try again.",
        "French" => "Cette caméra ne peut pas être ouverte. Elle est peut-être débranchée ou utilisée par une autre application. Choisissez une autre source ou réessayez.",
        "Spanish" => "No se puede abrir esta cámara. Puede estar desconectada o en uso por otra aplicación. Elija otra fuente o inténtelo de nuevo.",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Combined camera-or-screen refusal text. ChatMedia_CameraAccessDenied and
    /// ChatMedia_ScreenAccessDenied give the separate wordings for each source.
    /// </summary>
    public string ChatMedia_CaptureDenied => InstanceLanguage switch
    {
        "English" => "Camera or screen access was denied.",
        "French" => "L'acces a la camera ou a l'ecran a ete refuse.",
        "Spanish" => "Se denego el acceso a la camara o a la pantalla.",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Describes the user closing the picker. It is phrased as a neutral event, not as an error.
    /// </summary>
    public string ChatMedia_CaptureCancelled => InstanceLanguage switch
    {
        "English" => "The share picker was cancelled.",
        "French" => "Le selecteur de partage a ete annule.",
        "Spanish" => "Se cancelo el selector para compartir.",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Whole-connection reconnect text. Video, stalled-video and per-participant reconnecting each
    /// have their own member with different wording.
    /// </summary>
    public string ChatMedia_Reconnecting => InstanceLanguage switch
    {
        "English" => "Reconnecting to voice.",
        "French" => "Reconnexion au vocal.",
        "Spanish" => "Reconectando al canal de voz.",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Uses a single ellipsis character rather than three periods, unlike
    /// ChatMedia_WaitingForVideo. Text matching or length checks on these strings see different
    /// characters.
    /// </summary>
    public string ChatMedia_VideoReconnecting => InstanceLanguage switch
    {
        "English" => "Reconnecting video…",
        "French" => "Reconnexion de la vidéo…",
        "Spanish" => "Reconectando el vídeo…",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Same state words as ChatMedia_VideoReconnecting, in the opposite order, so the two members
    /// return different strings in every language.
    /// </summary>
    public string ChatMedia_VideoStalled => InstanceLanguage switch
    {
        "English" => "Video reconnecting…",
        "French" => "Vidéo en reconnexion…",
        "Spanish" => "Vídeo reconectando…",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// The text invites a click. Its Spanish arm uses the informal form, while most other ChatMedia
    /// Spanish texts use the formal form.
    /// </summary>
    public string ChatMedia_ShareEnded => InstanceLanguage switch
    {
        "English" => "Share ended. Click to share again.",
        "French" => "Partage terminé. Cliquez pour partager à nouveau.",
        "Spanish" => "Se terminó el uso compartido. Haz clic para volver a compartir.",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Status text only. The matching action label is ChatMedia_Rejoin directly below.
    /// </summary>
    public string ChatMedia_Disconnected => InstanceLanguage switch
    {
        "English" => "Disconnected from voice.",
        "French" => "Deconnecte du vocal.",
        "Spanish" => "Desconectado del canal de voz.",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Bare action label with no room name. ChatVoice_RejoinRoom builds the variant that includes
    /// the name.
    /// </summary>
    public string ChatMedia_Rejoin => InstanceLanguage switch
    {
        "English" => "Rejoin",
        "French" => "Rejoindre",
        "Spanish" => "Volver a unirse",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Short source label with no punctuation, unlike the sentence-style messages around it.
    /// </summary>
    public string ChatMedia_ScreenOrWindow => InstanceLanguage switch
    {
        "English" => "Screen or window",
        "French" => "Écran ou fenêtre",
        "Spanish" => "Pantalla o ventana",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Action label. Its explanation lives in ChatVoice_JoinHereHint so the label itself stays
    /// short.
    /// </summary>
    public string ChatVoice_JoinHere => InstanceLanguage switch
    {
        "English" => "Join here",
        "French" => "Rejoindre ici",
        "Spanish" => "Unirse aquí",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Uses typographic apostrophes in the French arm, unlike several ChatMedia texts that use
    /// plain ones.
    /// </summary>
    public string ChatVoice_JoinHereHint => InstanceLanguage switch
    {
        "English" => "Moves your call from the other tab or window",
        "French" => "Déplace votre appel depuis l’autre onglet ou fenêtre",
        "Spanish" => "Mueve tu llamada desde la otra pestaña o ventana",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Permission refusal specific to joining. It is longer and more specific than
    /// ChatMedia_Forbidden.
    /// </summary>
    public string ChatVoice_JoinNotAllowed => InstanceLanguage switch
    {
        "English" => "You do not have permission to join this voice channel.",
        "French" => "Vous n’avez pas l’autorisation de rejoindre ce canal vocal.",
        "Spanish" => "No tienes permiso para unirte a este canal de voz.",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Permission refusal for sharing video in a channel. It is distinct from ChatMedia_VideoOff,
    /// which describes video being off for the whole server.
    /// </summary>
    public string ChatVoice_VideoNotAllowed => InstanceLanguage switch
    {
        "English" => "You do not have permission to share video in this channel.",
        "French" => "Vous n’avez pas l’autorisation de partager de la vidéo dans ce canal.",
        "Spanish" => "No tienes permiso para compartir video en este canal.",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// No trailing period in any arm, so it reads as a label or status line rather than a sentence.
    /// </summary>
    public string ChatVoice_SpeakNotAllowed => InstanceLanguage switch
    {
        "English" => "Speaking is not allowed in this channel",
        "French" => "Parler n’est pas autorisé dans ce canal",
        "Spanish" => "Hablar no está permitido en este canal",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Status text paired with the ChatVoice_UseHere action below.
    /// </summary>
    public string ChatVoice_ReplacedElsewhere => InstanceLanguage switch
    {
        "English" => "Connected in another tab or window",
        "French" => "Connecté dans un autre onglet ou une autre fenêtre",
        "Spanish" => "Conectado en otra pestaña o ventana",
        _ => "[NO TRANSLATION]",
    };
    public string ChatVoice_UseHere => InstanceLanguage switch
    {
        "English" => "Use here",
        "French" => "Utiliser ici",
        "Spanish" => "Usar aquí",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Dialog title. ChatVoice_SwitchRoomBody supplies the body text with both room names.
    /// </summary>
    public string ChatVoice_SwitchRoomTitle => InstanceLanguage switch
    {
        "English" => "Switch voice channel?",
        "French" => "Changer de canal vocal ?",
        "Spanish" => "¿Cambiar de canal de voz?",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Both names are inserted only inside the matched arm, current first and next second. For
    /// example, current Lobby and next Music give "You'll leave Lobby and join Music." A null name
    /// is rendered as empty text. For an unmatched language the arguments are ignored and the
    /// marker is returned.
    /// </summary>
    public string ChatVoice_SwitchRoomBody(string current, string next) => InstanceLanguage switch
    {
        "English" => $"You'll leave {current} and join {next}.",
        "French" => $"Vous allez quitter {current} et rejoindre {next}.",
        "Spanish" => $"Saldrás de {current} y te unirás a {next}.",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Interpolates the room name after the verb. For example, name General gives "Rejoin General"
    /// in English and "Volver a unirse a General" in Spanish.
    /// </summary>
    public string ChatVoice_RejoinRoom(string name) => InstanceLanguage switch
    {
        "English" => $"Rejoin {name}",
        "French" => $"Rejoindre {name}",
        "Spanish" => $"Volver a unirse a {name}",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Static label with no name, unlike ChatVoice_MiniPanelOpen below, which takes the room name.
    /// </summary>
    public string ChatVoice_MiniPanelLabel => InstanceLanguage switch
    {
        "English" => "Ongoing call",
        "French" => "Appel en cours",
        "Spanish" => "Llamada en curso",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// The name is inserted as given. For example, Lobby gives "Ouvrir Lobby" in French. A null
    /// name leaves the English result as "Open " with a trailing space.
    /// </summary>
    public string ChatVoice_MiniPanelOpen(string name) => InstanceLanguage switch
    {
        "English" => $"Open {name}",
        "French" => $"Ouvrir {name}",
        "Spanish" => $"Abrir {name}",
        _ => "[NO TRANSLATION]",
    };

    public string ChatVoice_MiniPanelMove => InstanceLanguage switch
    {
        "English" => "Move call panel",
        "French" => "Déplacer le panneau d’appel",
        "Spanish" => "Mover el panel de llamada",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Each arm names the arrow and Home keys in that language's own words. The text only describes
    /// these keys; nothing here binds them.
    /// </summary>
    public string ChatVoice_MiniPanelMoveHint => InstanceLanguage switch
    {
        "English" => "Use arrow keys to move, Home to reset",
        "French" => "Utilisez les flèches pour déplacer, Origine pour réinitialiser",
        "Spanish" => "Usa las flechas para mover, Inicio para restablecer",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Paired with ChatVoice_MiniPanelCollapse. The two labels are meant to swap as the panel state
    /// toggles.
    /// </summary>
    public string ChatVoice_MiniPanelExpand => InstanceLanguage switch
    {
        "English" => "Show call controls",
        "French" => "Afficher les commandes d’appel",
        "Spanish" => "Mostrar los controles de llamada",
        _ => "[NO TRANSLATION]",
    };

    public string ChatVoice_MiniPanelCollapse => InstanceLanguage switch
    {
        "English" => "Hide call controls",
        "French" => "Masquer les commandes d’appel",
        "Spanish" => "Ocultar los controles de llamada",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Interpolating a decimal uses the current culture, not InstanceLanguage. A count of 3 gives
    /// "+3 more". The decimal keeps its scale, so 3.0m gives "+3.0 more", and 2.5m gives "+2,5
    /// more" under a comma-decimal culture. The plus sign is literal text and does not depend on
    /// the value.
    /// </summary>
    public string ChatVoice_MoreParticipants(decimal count) => InstanceLanguage switch
    {
        "English" => $"+{count} more",
        "French" => $"+{count} autres",
        "Spanish" => $"+{count} más",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Status line with no trailing period, like the other ChatVoice status texts.
    /// </summary>
    public string ChatVoice_RoomRemoved => InstanceLanguage switch
    {
        "English" => "The voice channel is no longer available",
        "French" => "Le canal vocal n’est plus disponible",
        "Spanish" => "El canal de voz ya no está disponible",
        _ => "[NO TRANSLATION]",
    };
    public string ChatVoice_ParticipantReconnecting => InstanceLanguage switch
    {
        "English" => "Reconnecting…",
        "French" => "Reconnexion…",
        "Spanish" => "Reconectando…",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Returns the same text as ChatVoice_AudioSettingsHeading in every language. The two keys stay
    /// separate, so either can change without affecting the other.
    /// </summary>
    public string ChatSettings_AudioHeading => InstanceLanguage switch
    {
        "English" => "Voice & audio",
        "French" => "Voix et audio",
        "Spanish" => "Voz y audio",
        _ => "[NO TRANSLATION]",
    };
    public string ChatVoice_AudioSettingsHeading => InstanceLanguage switch
    {
        "English" => "Voice & audio",
        "French" => "Voix et audio",
        "Spanish" => "Voz y audio",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Toggle label. Its explanation and its fallback notice are the next two members.
    /// </summary>
    public string ChatVoice_NoiseSuppression => InstanceLanguage switch
    {
        "English" => "Noise suppression",
        "French" => "Suppression du bruit",
        "Spanish" => "Supresión de ruido",
        _ => "[NO TRANSLATION]",
    };
    public string ChatVoice_NoiseSuppressionHint => InstanceLanguage switch
    {
        "English" => "Removes background noise such as fans and typing from your microphone.",
        "French" => "Retire le bruit de fond, comme les ventilateurs et la frappe, de votre microphone.",
        "Spanish" => "Quita el ruido de fondo, como ventiladores y tecleo, de tu micrófono.",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Explains the fallback to the browser's own suppression. It is worded as information, not as
    /// an error.
    /// </summary>
    public string ChatVoice_NoiseSuppressionUnsupported => InstanceLanguage switch
    {
        "English" => "Noise suppression cannot run here. The browser's built-in noise suppression is used instead.",
        "French" => "La suppression du bruit ne peut pas s’exécuter ici. Celle du navigateur est utilisée à la place.",
        "Spanish" => "La supresión de ruido no puede ejecutarse aquí. Se usa la del navegador.",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Heading for the three mode labels that follow: voice activity, push to talk and always on.
    /// </summary>
    public string ChatVoice_InputMode => InstanceLanguage switch
    {
        "English" => "Input mode",
        "French" => "Mode d’entrée",
        "Spanish" => "Modo de entrada",
        _ => "[NO TRANSLATION]",
    };
    public string ChatVoice_InputModeVoiceActivity => InstanceLanguage switch
    {
        "English" => "Voice activity",
        "French" => "Activité vocale",
        "Spanish" => "Actividad de voz",
        _ => "[NO TRANSLATION]",
    };
    public string ChatVoice_InputModePushToTalk => InstanceLanguage switch
    {
        "English" => "Push to talk",
        "French" => "Appuyer pour parler",
        "Spanish" => "Pulsar para hablar",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// The member name says open microphone, but the displayed wording in every arm is always on.
    /// </summary>
    public string ChatVoice_InputModeOpenMic => InstanceLanguage switch
    {
        "English" => "Always on",
        "French" => "Toujours actif",
        "Spanish" => "Siempre activo",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Slider label. The next member explains that transmission happens while the voice is louder
    /// than the set level.
    /// </summary>
    public string ChatVoice_VadThreshold => InstanceLanguage switch
    {
        "English" => "Voice activity threshold",
        "French" => "Seuil d’activité vocale",
        "Spanish" => "Umbral de actividad de voz",
        _ => "[NO TRANSLATION]",
    };
    public string ChatVoice_VadThresholdHint => InstanceLanguage switch
    {
        "English" => "Your microphone transmits while your voice is louder than this level.",
        "French" => "Votre microphone transmet tant que votre voix dépasse ce niveau.",
        "Spanish" => "Tu micrófono transmite mientras tu voz supera este nivel.",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Label for a live level display, separate from the threshold setting above.
    /// </summary>
    public string ChatVoice_InputLevel => InstanceLanguage switch
    {
        "English" => "Input level",
        "French" => "Niveau d’entrée",
        "Spanish" => "Nivel de entrada",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Start and stop labels for the microphone test form a pair. ChatVoice_TestMicFailed covers
    /// the case where the test cannot open the device.
    /// </summary>
    public string ChatVoice_TestMic => InstanceLanguage switch
    {
        "English" => "Test mic",
        "French" => "Tester le micro",
        "Spanish" => "Probar el micrófono",
        _ => "[NO TRANSLATION]",
    };
    public string ChatVoice_StopTestMic => InstanceLanguage switch
    {
        "English" => "Stop test",
        "French" => "Arrêter le test",
        "Spanish" => "Detener la prueba",
        _ => "[NO TRANSLATION]",
    };
    public string ChatVoice_TestMicFailed => InstanceLanguage switch
    {
        "English" => "Could not open the microphone.",
        "French" => "Impossible d’ouvrir le microphone.",
        "Spanish" => "No se pudo abrir el micrófono.",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// This is the first of several push-to-talk texts: the key label, the capture prompt, the
    /// unset state, the clear action and the hold button.
    /// </summary>
    public string ChatVoice_PttKey => InstanceLanguage switch
    {
        "English" => "Push-to-talk key",
        "French" => "Touche d’appui pour parler",
        "Spanish" => "Tecla de pulsar para hablar",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Ends with a single ellipsis character to show that the app is waiting for a key press.
    /// </summary>
    public string ChatVoice_PttKeyPress => InstanceLanguage switch
    {
        "English" => "Press a key…",
        "French" => "Appuyez sur une touche…",
        "Spanish" => "Pulsa una tecla…",
        _ => "[NO TRANSLATION]",
    };
    public string ChatVoice_PttKeyUnset => InstanceLanguage switch
    {
        "English" => "Not set",
        "French" => "Non définie",
        "Spanish" => "Sin definir",
        _ => "[NO TRANSLATION]",
    };
    public string ChatVoice_PttKeyClear => InstanceLanguage switch
    {
        "English" => "Clear key",
        "French" => "Effacer la touche",
        "Spanish" => "Borrar la tecla",
        _ => "[NO TRANSLATION]",
    };
    public string ChatVoice_PttHold => InstanceLanguage switch
    {
        "English" => "Hold to talk",
        "French" => "Maintenir pour parler",
        "Spanish" => "Mantener para hablar",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Notice that the push-to-talk key works only while the window has focus. The mobile hint
    /// below points to the on-screen hold button instead.
    /// </summary>
    public string ChatVoice_PttFocusOnlyHint => InstanceLanguage switch
    {
        "English" => "The push-to-talk key works only while this window is focused.",
        "French" => "La touche fonctionne seulement tant que cette fenêtre est au premier plan.",
        "Spanish" => "La tecla funciona solo mientras esta ventana está enfocada.",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Refers to the button by the same wording that ChatVoice_PttHold returns in each language, so
    /// the two must change together.
    /// </summary>
    public string ChatVoice_PttMobileHint => InstanceLanguage switch
    {
        "English" => "Use the Hold to talk button in the voice bar.",
        "French" => "Utilisez le bouton Maintenir pour parler dans la barre vocale.",
        "Spanish" => "Usa el botón Mantener para hablar en la barra de voz.",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Short title. ChatVoice_OpenAudioSettings below is the link label to the full settings.
    /// </summary>
    public string ChatVoice_VoiceSettings => InstanceLanguage switch
    {
        "English" => "Voice settings",
        "French" => "Paramètres vocaux",
        "Spanish" => "Ajustes de voz",
        _ => "[NO TRANSLATION]",
    };
    public string ChatVoice_OpenAudioSettings => InstanceLanguage switch
    {
        "English" => "All voice settings",
        "French" => "Tous les paramètres vocaux",
        "Spanish" => "Todos los ajustes de voz",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Tells the user which sources still work when tab sharing is unavailable, instead of only
    /// reporting the failure.
    /// </summary>
    public string ChatMedia_TabsUnavailable => InstanceLanguage switch
    {
        "English" => "This browser cannot share a tab. You can still share a screen or a window.",
        "French" => "Ce navigateur ne peut pas partager un onglet. Un ecran ou une fenetre reste possible.",
        "Spanish" => "Este navegador no puede compartir una pestana. Aun puede compartir una pantalla o una ventana.",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Camera-only refusal, split from the combined ChatMedia_CaptureDenied wording.
    /// </summary>
    public string ChatMedia_CameraAccessDenied => InstanceLanguage switch
    {
        "English" => "Camera access was denied.",
        "French" => "L'acces a la camera a ete refuse.",
        "Spanish" => "Se denego el acceso a la camara.",
        _ => "[NO TRANSLATION]",
    };
    public string ChatMedia_ScreenAccessDenied => InstanceLanguage switch
    {
        "English" => "Screen recording access was denied.",
        "French" => "L'acces a l'enregistrement de l'ecran a ete refuse.",
        "Spanish" => "Se denego el acceso a la grabacion de pantalla.",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Covers having no display at all to share, as opposed to a single window being unavailable.
    /// </summary>
    public string ChatMedia_DisplayUnavailable => InstanceLanguage switch
    {
        "English" => "No display is available to share.",
        "French" => "Aucun ecran n'est disponible a partager.",
        "Spanish" => "No hay una pantalla disponible para compartir.",
        _ => "[NO TRANSLATION]",
    };
    public string ChatMedia_DeviceBusy => InstanceLanguage switch
    {
        "English" => "That camera is in use by another app.",
        "French" => "Cette camera est utilisee par une autre application.",
        "Spanish" => "Esa camara esta en uso por otra aplicacion.",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Device-level video unavailability, distinct from ChatMedia_CodecUnsupported, which is about
    /// decoding received video.
    /// </summary>
    public string ChatMedia_NativeVideoUnavailable => InstanceLanguage switch
    {
        "English" => "Video is unavailable on this device.",
        "French" => "La video est indisponible sur cet appareil.",
        "Spanish" => "El video no esta disponible en este dispositivo.",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Gives two recovery steps: restore a minimized window, or share the whole screen.
    /// </summary>
    public string ChatMedia_WindowUnavailable => InstanceLanguage switch
    {
        "English" => "This window can't be shared right now. Restore it if it is minimized, or share the screen instead.",
        "French" => "Cette fenêtre ne peut pas être partagée pour le moment. Restaurez-la si elle est réduite, ou partagez l'écran à la place.",
        "Spanish" => "Esta ventana no se puede compartir ahora. Restáurela si está minimizada, o comparta la pantalla en su lugar.",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Describes a share that stopped after it started. ChatMedia_SourceGone below is the shorter
    /// wording for a source that is gone.
    /// </summary>
    public string ChatMedia_CaptureStopped => InstanceLanguage switch
    {
        "English" => "Sharing stopped because the source is no longer available. Choose it again to continue.",
        "French" => "Le partage s'est arrete car la source n'est plus disponible. Choisissez-la a nouveau pour continuer.",
        "Spanish" => "El uso compartido se detuvo porque la fuente ya no esta disponible. Elijala de nuevo para continuar.",
        _ => "[NO TRANSLATION]",
    };
    public string ChatMedia_SourceGone => InstanceLanguage switch
    {
        "English" => "That window or screen is no longer available.",
        "French" => "Cette fenetre ou cet ecran n'est plus disponible.",
        "Spanish" => "Esa ventana o pantalla ya no esta disponible.",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Uses three periods rather than the single ellipsis character found in the reconnecting
    /// texts.
    /// </summary>
    public string ChatMedia_WaitingForVideo => InstanceLanguage switch
    {
        "English" => "Waiting for video...",
        "French" => "En attente de la video...",
        "Spanish" => "Esperando el video...",
        _ => "[NO TRANSLATION]",
    };
    public string ChatMedia_CodecUnsupported => InstanceLanguage switch
    {
        "English" => "Video can't be decoded on this device",
        "French" => "La video ne peut pas etre decodee sur cet appareil",
        "Spanish" => "El video no se puede decodificar en este dispositivo",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Self label. The Spanish arm has no accent mark, so it differs from the accented pronoun.
    /// </summary>
    public string ChatServer_You => InstanceLanguage switch
    {
        "English" => "You",
        "French" => "Vous",
        "Spanish" => "Tu",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Region label for the participant area. The next members add counts and per-participant
    /// actions.
    /// </summary>
    public string ChatServer_VoiceStage => InstanceLanguage switch
    {
        "English" => "Voice channel participants",
        "French" => "Participants du salon vocal",
        "Spanish" => "Participantes del canal de voz",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Not interpolated, so the result contains a literal {0} token. It becomes a number only
    /// through a composite-format call such as string.Format(text, 7), which gives "View more (7)".
    /// The fallback marker has no token and passes through formatting unchanged. Any other brace
    /// added to this text must be doubled, or string.Format throws FormatException.
    /// </summary>
    public string ChatServer_ViewMoreParticipants => InstanceLanguage switch
    {
        "English" => "View more ({0})",
        "French" => "Voir plus ({0})",
        "Spanish" => "Ver mas ({0})",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Same literal {0} rule as above. The English and French arms are identical, but both are
    /// still needed so that French does not fall back to the marker.
    /// </summary>
    public string ChatServer_ParticipantsTitle => InstanceLanguage switch
    {
        "English" => "Participants ({0})",
        "French" => "Participants ({0})",
        "Spanish" => "Participantes ({0})",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Short state label with no placeholder, unlike the pin and expand labels around it.
    /// </summary>
    public string ChatServer_OnStage => InstanceLanguage switch
    {
        "English" => "On stage",
        "French" => "A l'ecran",
        "Spanish" => "En pantalla",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// The {0} slot takes a participant name through composite formatting. For example, formatting
    /// with Ana gives "Pin Ana" or "Fijar a Ana".
    /// </summary>
    public string ChatServer_PinParticipant => InstanceLanguage switch
    {
        "English" => "Pin {0}",
        "French" => "Epingler {0}",
        "Spanish" => "Fijar a {0}",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Uses the same {0} formatting rule as the pin label. Ana gives "Expand Ana" in English and
    /// "Agrandir Ana" in French.
    /// </summary>
    public string ChatServer_ExpandVideo => InstanceLanguage switch
    {
        "English" => "Expand {0}",
        "French" => "Agrandir {0}",
        "Spanish" => "Ampliar a {0}",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Reverse of ChatServer_PinParticipant, with the same single {0} name slot.
    /// </summary>
    public string ChatServer_UnpinParticipant => InstanceLanguage switch
    {
        "English" => "Unpin {0}",
        "French" => "Desepingler {0}",
        "Spanish" => "Dejar de fijar a {0}",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Lowercase in every arm, so it reads as a fragment placed after a name rather than as a
    /// standalone sentence.
    /// </summary>
    public string ChatServer_SharingScreen => InstanceLanguage switch
    {
        "English" => "sharing screen",
        "French" => "partage l'ecran",
        "Spanish" => "compartiendo pantalla",
        _ => "[NO TRANSLATION]",
    };
}
