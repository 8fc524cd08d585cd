/*
 * Supplies the user-visible text for creating and joining chat servers, choosing and paying for
 * plans, pricing details, server warm-up, and the channel and message screens, in English, French
 * or Spanish. Every member is an expression-bodied property or method that switches on
 * InstanceLanguage each time it is read, so a new language value shows up on the next read with
 * nothing cached. Matching is exact, case-sensitive string equality, and any other value, null
 * included, yields the literal marker "[NO TRANSLATION]". Methods with parameters interpolate
 * strings the caller has already formatted, while ChatServer_ReplyingTo returns a format
 * placeholder for the caller to fill.
 */
namespace PelvaVo.ResourceRepositories
{
    public partial class EntityLocales
    {
        /// <summary>
        /// Short label for the open-join setting. ChatAllowPublicJoinHint holds the sentence that
        /// explains it, so the two should be edited together to keep label and hint consistent in
        /// all three languages.
        /// </summary>
        public string ChatAllowPublicJoin => InstanceLanguage switch
        {
            "English" => "Allow public join",
            "French" => "Autoriser l’adhésion publique",
            "Spanish" => "Permitir unión pública",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Returns only the label; the invite code itself is never part of this string.
        /// </summary>
        public string ChatInviteCode => InstanceLanguage switch
        {
            "English" => "Invite code",
            "French" => "Code d’invitation",
            "Spanish" => "Código de invitación",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Heading for the public server list. ChatNoBrowsableServers holds the text for the same
        /// list when it is empty.
        /// </summary>
        public string ChatBrowsableServers => InstanceLanguage switch
        {
            "English" => "Public servers",
            "French" => "Serveurs publics",
            "Spanish" => "Servidores públicos",
            _ => "[NO TRANSLATION]"
        };

        public string ChatJoinByInvite => InstanceLanguage switch
        {
            "English" => "Join with invite",
            "French" => "Rejoindre avec une invitation",
            "Spanish" => "Unirse con invitación",
            _ => "[NO TRANSLATION]"
        };

        public string ChatJoinPublic => InstanceLanguage switch
        {
            "English" => "Join",
            "French" => "Rejoindre",
            "Spanish" => "Unirse",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// A full sentence ending in a period, unlike the bare headings around it, so it reads as a
        /// complete empty-state message on its own.
        /// </summary>
        public string ChatNoBrowsableServers => InstanceLanguage switch
        {
            "English" => "No public servers are available to join.",
            "French" => "Aucun serveur public n’est disponible.",
            "Spanish" => "No hay servidores públicos disponibles.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatChangePlan => InstanceLanguage switch
        {
            "English" => "Change plan",
            "French" => "Changer d’offre",
            "Spanish" => "Cambiar plan",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// States the billing rule in prose only: changes are prorated, credits go to the next
        /// invoice, and there are no refunds. Nothing is computed here, so if the billing behavior
        /// changes, all three translations must be rewritten by hand to match.
        /// </summary>
        public string ChatProrationNotice => InstanceLanguage switch
        {
            "English" => "Plan changes are prorated. Credits apply to the next invoice; no refunds.",
            "French" => "Les changements d’offre sont proratisés. Les crédits s’appliquent à la prochaine facture ; aucun remboursement.",
            "Spanish" => "Los cambios de plan se prorratean. Los créditos se aplican a la próxima factura; no hay reembolsos.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatCreateSubmit => InstanceLanguage switch
        {
            "English" => "Create server",
            "French" => "Créer le serveur",
            "Spanish" => "Crear servidor",
            _ => "[NO TRANSLATION]"
        };

        public string ChatCreateSectionRegion => InstanceLanguage switch
        {
            "English" => "Region",
            "French" => "Région",
            "Spanish" => "Región",
            _ => "[NO TRANSLATION]"
        };

        public string ChatCreateSectionPlan => InstanceLanguage switch
        {
            "English" => "Plan",
            "French" => "Formule",
            "Spanish" => "Plan",
            _ => "[NO TRANSLATION]"
        };

        public string ChatCreateSectionDetails => InstanceLanguage switch
        {
            "English" => "Name & visibility",
            "French" => "Nom et visibilité",
            "Spanish" => "Nombre y visibilidad",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Text for the local development case, saying that region and plan do not apply. It refers
        /// to the sections labelled by ChatCreateSectionRegion and ChatCreateSectionPlan, so
        /// renaming those sections may call for rewording this hint.
        /// </summary>
        public string ChatCreateLocalHint => InstanceLanguage switch
        {
            "English" => "Creates the local development server. Region and plan do not apply.",
            "French" => "Crée le serveur de développement local. La région et la formule ne s'appliquent pas.",
            "Spanish" => "Crea el servidor de desarrollo local. La región y el plan no se aplican.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Each translation begins with its language's "for example" abbreviation ("e.g.", "ex.",
        /// "p. ej."), so the text reads as a sample name and not as a value.
        /// </summary>
        public string ChatCreateNamePlaceholder => InstanceLanguage switch
        {
            "English" => "e.g. Team chat",
            "French" => "ex. Chat d'équipe",
            "Spanish" => "p. ej. Chat del equipo",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Describes the outcome of leaving the name empty ("Default name"); it does not contain
        /// the default name itself.
        /// </summary>
        public string ChatCreateNameEmptySummary => InstanceLanguage switch
        {
            "English" => "Default name",
            "French" => "Nom par défaut",
            "Spanish" => "Nombre predeterminado",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// First of three visibility labels (Private, Listed publicly, Public and open to join)
        /// that read as rising openness. Each is separate text, so adding a level means adding a
        /// new member with all three languages.
        /// </summary>
        public string ChatCreateVisibilityPrivate => InstanceLanguage switch
        {
            "English" => "Private",
            "French" => "Privé",
            "Spanish" => "Privado",
            _ => "[NO TRANSLATION]"
        };

        public string ChatCreateVisibilityListed => InstanceLanguage switch
        {
            "English" => "Listed publicly",
            "French" => "Répertorié publiquement",
            "Spanish" => "Listado públicamente",
            _ => "[NO TRANSLATION]"
        };

        public string ChatCreateVisibilityOpenJoin => InstanceLanguage switch
        {
            "English" => "Public, open to join",
            "French" => "Public, ouvert à tous",
            "Spanish" => "Público, abierto a todos",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Explains the listed state: anyone can find the server in the public directory.
        /// ChatAllowPublicJoinHint then explains the further step of joining without an invite.
        /// </summary>
        public string ChatBrowsableServerHint => InstanceLanguage switch
        {
            "English" => "Anyone can find this server in the public directory.",
            "French" => "Tout le monde peut trouver ce serveur dans l'annuaire public.",
            "Spanish" => "Cualquiera puede encontrar este servidor en el directorio público.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatAllowPublicJoinHint => InstanceLanguage switch
        {
            "English" => "People who find it can join without an invite.",
            "French" => "Les personnes qui le trouvent peuvent le rejoindre sans invitation.",
            "Spanish" => "Quienes lo encuentren pueden unirse sin invitación.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Terser summary words. "Listed" here and "Invite only" and "Open" below describe the
        /// directory and join settings separately, in fewer words than the visibility choices
        /// above.
        /// </summary>
        public string ChatCreateDirectoryListed => InstanceLanguage switch
        {
            "English" => "Listed",
            "French" => "Répertorié",
            "Spanish" => "Listado",
            _ => "[NO TRANSLATION]"
        };

        public string ChatCreateJoinInviteOnly => InstanceLanguage switch
        {
            "English" => "Invite only",
            "French" => "Sur invitation",
            "Spanish" => "Solo invitación",
            _ => "[NO TRANSLATION]"
        };

        public string ChatCreateJoinOpen => InstanceLanguage switch
        {
            "English" => "Open",
            "French" => "Ouvert",
            "Spanish" => "Abierto",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Wraps an amount the caller has already formatted; no currency or number formatting
        /// happens here. In English "$9" gives "$9 / month", in French "$9 / mois". The fallback
        /// drops the value and returns only the marker.
        /// </summary>
        public string ChatPlanPricePerMonth(string value) => InstanceLanguage switch
        {
            "English" => $"{value} / month",
            "French" => $"{value} / mois",
            "Spanish" => $"{value} / mes",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Same shape as the monthly form with a weekly unit. The value is inserted verbatim, so an
        /// empty string gives " / week" in English.
        /// </summary>
        public string ChatPlanPricePerWeek(string value) => InstanceLanguage switch
        {
            "English" => $"{value} / week",
            "French" => $"{value} / semaine",
            "Spanish" => $"{value} / semana",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Takes no amount. A zero passed to ChatPlanPricePerMonth as "0" would instead read "0 /
        /// month", so a free plan needs this member picked explicitly.
        /// </summary>
        public string ChatPlanPriceFree => InstanceLanguage switch
        {
            "English" => "Free",
            "French" => "Gratuit",
            "Spanish" => "Gratis",
            _ => "[NO TRANSLATION]"
        };

        public string ChatPlanViewFullPricing => InstanceLanguage switch
        {
            "English" => "View full pricing",
            "French" => "Voir le tarif complet",
            "Spanish" => "Ver el precio completo",
            _ => "[NO TRANSLATION]"
        };

        public string ChatPlanPricingTitle => InstanceLanguage switch
        {
            "English" => "Full pricing",
            "French" => "Tarif complet",
            "Spanish" => "Precio completo",
            _ => "[NO TRANSLATION]"
        };

        public string ChatPlanPricingBase => InstanceLanguage switch
        {
            "English" => "Base price",
            "French" => "Prix de base",
            "Spanish" => "Precio base",
            _ => "[NO TRANSLATION]"
        };

        public string ChatPlanPricingEgress => InstanceLanguage switch
        {
            "English" => "Bandwidth",
            "French" => "Bande passante",
            "Spanish" => "Ancho de banda",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Both arguments are inserted as given. With includedGb "100" and perTb "$5", English
        /// yields "100 GB/month included, then $5/TB (USD)" and French "100 Go/mois inclus, puis
        /// $5/To (USD)". The "(USD)" suffix is fixed text in every language, so the per-TB figure
        /// is labelled as US dollars whatever string is passed. Units here are decimal GB and TB.
        /// </summary>
        public string ChatPlanPricingEgressValue(string includedGb, string perTb) => InstanceLanguage switch
        {
            "English" => $"{includedGb} GB/month included, then {perTb}/TB (USD)",
            "French" => $"{includedGb} Go/mois inclus, puis {perTb}/To (USD)",
            "Spanish" => $"{includedGb} GB/mes incluidos y luego {perTb}/TB (USD)",
            _ => "[NO TRANSLATION]"
        };

        public string ChatPlanPricingMetered => InstanceLanguage switch
        {
            "English" => "What is metered",
            "French" => "Ce qui est compté",
            "Spanish" => "Qué se mide",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Lists the metered items in prose: images served, files downloaded, voice chat and video
        /// chat, with everything else called unmetered. The list is text only, so any change to
        /// what is metered must be made in all three translations.
        /// </summary>
        public string ChatPlanPricingMeteredValue => InstanceLanguage switch
        {
            "English" => "Images served from the server, files downloaded from the server, voice chat, and video chat. Everything else is unmetered.",
            "French" => "Images servies par le serveur, fichiers téléchargés depuis le serveur, discussion vocale et discussion vidéo. Le reste n'est pas compté.",
            "Spanish" => "Imágenes servidas desde el servidor, archivos descargados desde el servidor, chat de voz y chat de vídeo. El resto no se mide.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatPlanPricingStorage => InstanceLanguage switch
        {
            "English" => "Storage",
            "French" => "Stockage",
            "Spanish" => "Almacenamiento",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Uses binary units (GiB, "Gio" in French), unlike the decimal GB and TB of the bandwidth
        /// line. With includedGiB "10" and perGiB "$0.02", English gives "10 GiB included, then
        /// $0.02 per GiB each month". The "each month" wording lives in the text, not in the
        /// arguments.
        /// </summary>
        public string ChatPlanPricingStorageValue(string includedGiB, string perGiB) => InstanceLanguage switch
        {
            "English" => $"{includedGiB} GiB included, then {perGiB} per GiB each month",
            "French" => $"{includedGiB} Gio inclus, puis {perGiB} par Gio et par mois",
            "Spanish" => $"{includedGiB} GiB incluidos y luego {perGiB} por GiB al mes",
            _ => "[NO TRANSLATION]"
        };

        public string ChatPlanRow_Users => InstanceLanguage switch
        {
            "English" => "Users",
            "French" => "Utilisateurs",
            "Spanish" => "Usuarios",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The French text is the same as the English, but it is still written out as its own case,
        /// because otherwise the fallback would return the marker for French.
        /// </summary>
        public string ChatPlanRow_MessagesPerMinute => InstanceLanguage switch
        {
            "English" => "Messages / minute",
            "French" => "Messages / minute",
            "Spanish" => "Mensajes / minuto",
            _ => "[NO TRANSLATION]"
        };

        public string ChatPlanRow_MessagesPerDay => InstanceLanguage switch
        {
            "English" => "Messages / day",
            "French" => "Messages / jour",
            "Spanish" => "Mensajes / día",
            _ => "[NO TRANSLATION]"
        };

        public string ChatPlanRow_MessageBuffer => InstanceLanguage switch
        {
            "English" => "Message buffer",
            "French" => "Tampon de messages",
            "Spanish" => "Búfer de mensajes",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Despite the member name, the text names voice and video per week, not general bandwidth.
        /// It shares the weekly unit with ChatPlanPricePerWeek, not the monthly allowance in
        /// ChatPlanPricingEgressValue. Voice and video also appear among the metered items in
        /// ChatPlanPricingMeteredValue.
        /// </summary>
        public string ChatPlanRow_Bandwidth => InstanceLanguage switch
        {
            "English" => "Voice & video / week",
            "French" => "Voix et vidéo / semaine",
            "Spanish" => "Voz y vídeo / semana",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Returns the same words as ChatPlanPricingStorage but is a separate member, so the plan
        /// row and the pricing label can change independently.
        /// </summary>
        public string ChatPlanRow_Storage => InstanceLanguage switch
        {
            "English" => "Storage",
            "French" => "Stockage",
            "Spanish" => "Almacenamiento",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Plain confirmation. ChatCreatePaymentProcessing and ChatCreatePaymentFailed are the
        /// variants that also report the payment state after creation.
        /// </summary>
        public string ChatCreateSuccess => InstanceLanguage switch
        {
            "English" => "Server created.",
            "French" => "Serveur créé.",
            "Spanish" => "Servidor creado.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatJoinSuccess => InstanceLanguage switch
        {
            "English" => "Joined server.",
            "French" => "Serveur rejoint.",
            "Spanish" => "Se unió al servidor.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatPlanChangeSuccess => InstanceLanguage switch
        {
            "English" => "Server plan updated.",
            "French" => "Offre du serveur mise à jour.",
            "Spanish" => "Plan del servidor actualizado.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// First of the plan-change payment states: pending asks the viewer to pay, expired says
        /// the plan was not changed, awaiting-owner is for a viewer who is not the one paying, and
        /// processing and failed report the result. Each state is a separate member, and none of
        /// them chooses between the states.
        /// </summary>
        public string ChatPlanChangePaymentPending => InstanceLanguage switch
        {
            "English" => "Complete the payment to apply the plan change.",
            "French" => "Terminez le paiement pour appliquer le changement d'offre.",
            "Spanish" => "Complete el pago para aplicar el cambio de plan.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatPlanChangePaymentExpired => InstanceLanguage switch
        {
            "English" => "The payment was not completed. Your plan was not changed.",
            "French" => "Le paiement n'a pas été terminé. Votre offre n'a pas été modifiée.",
            "Spanish" => "El pago no se completó. Su plan no se cambió.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Names the payment provider in each language. Only the message lives here; this property
        /// does not check the link.
        /// </summary>
        public string ChatPlanChangePaymentLinkRejected => InstanceLanguage switch
        {
            "English" => "The payment link is not a valid Stripe page.",
            "French" => "Le lien de paiement n'est pas une page Stripe valide.",
            "Spanish" => "El enlace de pago no es una página de Stripe válida.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Worded for a viewer who is waiting on the server owner, unlike
        /// ChatPlanChangePaymentPending, which addresses the person who has to pay.
        /// </summary>
        public string ChatPlanChangeAwaitingOwner => InstanceLanguage switch
        {
            "English" => "Waiting for the server owner to complete the payment.",
            "French" => "En attente du paiement par le propriétaire du serveur.",
            "Spanish" => "Esperando a que el propietario del servidor complete el pago.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatPlanChangeProcessing => InstanceLanguage switch
        {
            "English" => "Your plan change is being processed.",
            "French" => "Votre changement d'offre est en cours de traitement.",
            "Spanish" => "Su cambio de plan se está procesando.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatPlanChangeFailed => InstanceLanguage switch
        {
            "English" => "The plan could not be changed. Please try again.",
            "French" => "L'offre n'a pas pu être modifiée. Veuillez réessayer.",
            "Spanish" => "No se pudo cambiar el plan. Inténtelo de nuevo.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The 30-second interval is literal text in all three languages and is not taken from any
        /// value. A different interval must be edited into each translation.
        /// </summary>
        public string ChatPlanChangeServerUpgrading => InstanceLanguage switch
        {
            "English" => "This server is being upgraded. Please wait — we'll retry automatically every 30 seconds.",
            "French" => "Ce serveur est en cours de mise à niveau. Veuillez patienter — nous réessaierons automatiquement toutes les 30 secondes.",
            "Spanish" => "Este servidor se está actualizando. Espere, por favor — lo volveremos a intentar automáticamente cada 30 segundos.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Both payment outcomes begin by saying the server was created, so creation reads as done
        /// even while payment is still processing or has failed.
        /// </summary>
        public string ChatCreatePaymentProcessing => InstanceLanguage switch
        {
            "English" => "Server created. The payment is being processed.",
            "French" => "Serveur créé. Le paiement est en cours de traitement.",
            "Spanish" => "Servidor creado. El pago se está procesando.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatCreatePaymentFailed => InstanceLanguage switch
        {
            "English" => "Server created, but the payment could not be completed.",
            "French" => "Serveur créé, mais le paiement n'a pas pu être effectué.",
            "Spanish" => "Servidor creado, pero no se pudo completar el pago.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// States the rule that only an organization administrator can create chat servers. This
        /// property only supplies the message and enforces nothing.
        /// </summary>
        public string ChatCreateDenied => InstanceLanguage switch
        {
            "English" => "Only an organization administrator can create chat servers.",
            "French" => "Seul un administrateur de l'organisation peut créer des serveurs de chat.",
            "Spanish" => "Solo un administrador de la organización puede crear servidores de chat.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Gives no number in any language, so the text stays accurate if the limit value changes.
        /// </summary>
        public string ChatCreateLimitReached => InstanceLanguage switch
        {
            "English" => "This organization has reached its chat server limit.",
            "French" => "Cette organisation a atteint sa limite de serveurs de chat.",
            "Spanish" => "Esta organización ha alcanzado su límite de servidores de chat.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Full sentence prompting the user to add a payment method before continuing with a paid
        /// plan. The text gives no payment details, so it reads the same whichever plan is chosen.
        /// </summary>
        public string ChatActivatePaymentMethodsEmpty => InstanceLanguage switch
        {
            "English" => "Add a payment method to continue with a paid plan.",
            "French" => "Ajoutez un moyen de paiement pour continuer avec une offre payante.",
            "Spanish" => "Añada un método de pago para continuar con un plan de pago.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// First of four step labels for starting a server: allocating the VM, setting up the
        /// network, restoring storage, and connecting. They are progressive phrases without final
        /// punctuation, and the order in which they appear is not set here.
        /// </summary>
        public string ChatWarmUp_AllocatingVm => InstanceLanguage switch
        {
            "English" => "Allocating virtual machine",
            "French" => "Allocation de la machine virtuelle",
            "Spanish" => "Asignando máquina virtual",
            _ => "[NO TRANSLATION]"
        };

        public string ChatWarmUp_SettingUpNetwork => InstanceLanguage switch
        {
            "English" => "Setting up network",
            "French" => "Configuration du réseau",
            "Spanish" => "Configurando la red",
            _ => "[NO TRANSLATION]"
        };

        public string ChatWarmUp_RestoringStorage => InstanceLanguage switch
        {
            "English" => "Restoring storage data",
            "French" => "Restauration des données de stockage",
            "Spanish" => "Restaurando datos de almacenamiento",
            _ => "[NO TRANSLATION]"
        };

        public string ChatWarmUp_Connecting => InstanceLanguage switch
        {
            "English" => "Connecting to chat",
            "French" => "Connexion au chat",
            "Spanish" => "Conectando al chat",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The failure text is a full sentence with a period, while ChatWarmUp_Retry below is a
        /// bare verb sized for a button.
        /// </summary>
        public string ChatWarmUp_Failed => InstanceLanguage switch
        {
            "English" => "Could not start the chat server.",
            "French" => "Impossible de démarrer le serveur de chat.",
            "Spanish" => "No se pudo iniciar el servidor de chat.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatWarmUp_Retry => InstanceLanguage switch
        {
            "English" => "Retry",
            "French" => "Réessayer",
            "Spanish" => "Reintentar",
            _ => "[NO TRANSLATION]"
        };

        public string ChatLive_Connected => InstanceLanguage switch
        {
            "English" => "Connected",
            "French" => "Connecté",
            "Spanish" => "Conectado",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Placeholder sentence for an empty channel area. The text says channels will appear here,
        /// but the property does not check whether any channels exist.
        /// </summary>
        public string ChatChannels_Placeholder => InstanceLanguage switch
        {
            "English" => "Channels will appear here.",
            "French" => "Les canaux apparaîtront ici.",
            "Spanish" => "Los canales aparecerán aquí.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatServer_TextChannels => InstanceLanguage switch
        {
            "English" => "Text channels",
            "French" => "Canaux texte",
            "Spanish" => "Canales de texto",
            _ => "[NO TRANSLATION]"
        };

        public string ChatServer_VoiceChannels => InstanceLanguage switch
        {
            "English" => "Voice channels",
            "French" => "Canaux vocaux",
            "Spanish" => "Canales de voz",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// ChatServer_CreateChannel and ChatAddChannel are separate members with different verbs
        /// ("create" and "add"), so changing one leaves the other as it is.
        /// </summary>
        public string ChatServer_CreateChannel => InstanceLanguage switch
        {
            "English" => "Create channel",
            "French" => "Créer un canal",
            "Spanish" => "Crear canal",
            _ => "[NO TRANSLATION]"
        };

        public string ChatAddChannel => InstanceLanguage switch
        {
            "English" => "Add channel",
            "French" => "Ajouter un canal",
            "Spanish" => "Añadir canal",
            _ => "[NO TRANSLATION]"
        };

        public string ChatServer_ChannelName => InstanceLanguage switch
        {
            "English" => "Channel name",
            "French" => "Nom du canal",
            "Spanish" => "Nombre del canal",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Single-word kind labels. The plural section headings are in ChatServer_TextChannels and
        /// ChatServer_VoiceChannels.
        /// </summary>
        public string ChatServer_KindText => InstanceLanguage switch
        {
            "English" => "Text",
            "French" => "Texte",
            "Spanish" => "Texto",
            _ => "[NO TRANSLATION]"
        };

        public string ChatServer_KindVoice => InstanceLanguage switch
        {
            "English" => "Voice",
            "French" => "Vocal",
            "Spanish" => "Voz",
            _ => "[NO TRANSLATION]"
        };

        public string ChatServer_Send => InstanceLanguage switch
        {
            "English" => "Send",
            "French" => "Envoyer",
            "Spanish" => "Enviar",
            _ => "[NO TRANSLATION]"
        };

        public string ChatServer_AttachFile => InstanceLanguage switch
        {
            "English" => "Attach file",
            "French" => "Joindre un fichier",
            "Spanish" => "Adjuntar archivo",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// French matches English here as well, and again it is listed explicitly so French does
        /// not fall through to the marker.
        /// </summary>
        public string ChatServer_ComposerPlaceholder => InstanceLanguage switch
        {
            "English" => "Message",
            "French" => "Message",
            "Spanish" => "Mensaje",
            _ => "[NO TRANSLATION]"
        };

        public string ChatServer_ResizeComposer => InstanceLanguage switch
        {
            "English" => "Resize message composer",
            "French" => "Redimensionner la zone de saisie",
            "Spanish" => "Cambiar tamaño del compositor",
            _ => "[NO TRANSLATION]"
        };

        public string ChatServer_LoadOlder => InstanceLanguage switch
        {
            "English" => "Load older messages",
            "French" => "Charger les messages plus anciens",
            "Spanish" => "Cargar mensajes anteriores",
            _ => "[NO TRANSLATION]"
        };

        public string ChatServer_Members => InstanceLanguage switch
        {
            "English" => "Members",
            "French" => "Membres",
            "Spanish" => "Miembros",
            _ => "[NO TRANSLATION]"
        };

        public string ChatServer_Online => InstanceLanguage switch
        {
            "English" => "Online",
            "French" => "En ligne",
            "Spanish" => "En línea",
            _ => "[NO TRANSLATION]"
        };

        public string ChatServer_Offline => InstanceLanguage switch
        {
            "English" => "Offline",
            "French" => "Hors ligne",
            "Spanish" => "Desconectado",
            _ => "[NO TRANSLATION]"
        };

        public string ChatServer_Owner => InstanceLanguage switch
        {
            "English" => "Owner",
            "French" => "Propriétaire",
            "Spanish" => "Propietario",
            _ => "[NO TRANSLATION]"
        };

        public string ChatServer_MessageActions => InstanceLanguage switch
        {
            "English" => "Message actions",
            "French" => "Actions du message",
            "Spanish" => "Acciones del mensaje",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The member name mentions a user, but the text is just "Report" in every language.
        /// </summary>
        public string ChatServer_MenuReportUser => InstanceLanguage switch
        {
            "English" => "Report",
            "French" => "Signaler",
            "Spanish" => "Denunciar",
            _ => "[NO TRANSLATION]"
        };

        public string ChatServer_MenuReply => InstanceLanguage switch
        {
            "English" => "Reply",
            "French" => "Répondre",
            "Spanish" => "Responder",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Block and unblock are a pair of separate members. Any choice between them is made
        /// outside these properties.
        /// </summary>
        public string ChatServer_MenuBlockUser => InstanceLanguage switch
        {
            "English" => "Block user",
            "French" => "Bloquer l’utilisateur",
            "Spanish" => "Bloquear usuario",
            _ => "[NO TRANSLATION]"
        };

        public string ChatServer_MenuUnblockUser => InstanceLanguage switch
        {
            "English" => "Unblock user",
            "French" => "Débloquer l’utilisateur",
            "Spanish" => "Desbloquear usuario",
            _ => "[NO TRANSLATION]"
        };

        public string ChatServer_MenuAddReaction => InstanceLanguage switch
        {
            "English" => "Add reaction",
            "French" => "Ajouter une réaction",
            "Spanish" => "Añadir reacción",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Cancels the message menu. It is distinct from ChatServer_ReplyCancel, which cancels a
        /// pending reply.
        /// </summary>
        public string ChatServer_MenuCancel => InstanceLanguage switch
        {
            "English" => "Cancel",
            "French" => "Annuler",
            "Spanish" => "Cancelar",
            _ => "[NO TRANSLATION]"
        };

        public string ChatServer_MenuDelete => InstanceLanguage switch
        {
            "English" => "Delete message",
            "French" => "Supprimer le message",
            "Spanish" => "Eliminar mensaje",
            _ => "[NO TRANSLATION]"
        };

        public string ChatServer_MenuCopyText => InstanceLanguage switch
        {
            "English" => "Copy text",
            "French" => "Copier le texte",
            "Spanish" => "Copiar texto",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Success and failure results of copying are both full sentences with a period, so either
        /// fits the same notice slot.
        /// </summary>
        public string ChatServer_TextCopied => InstanceLanguage switch
        {
            "English" => "Text copied.",
            "French" => "Texte copié.",
            "Spanish" => "Texto copiado.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatServer_CopyFailed => InstanceLanguage switch
        {
            "English" => "Could not copy the text.",
            "French" => "Impossible de copier le texte.",
            "Spanish" => "No se pudo copiar el texto.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Unlike the interpolated members above, this returns a composite format string containing
        /// a literal {0}. The caller fills it, e.g. string.Format(text, "user42") gives "Replying
        /// to user42" in English, and skipping that step leaves "{0}" visible. The fallback has no
        /// placeholder, so formatting it returns the marker unchanged. A literal brace added to a
        /// translation must be doubled, or string.Format throws a FormatException.
        /// </summary>
        public string ChatServer_ReplyingTo => InstanceLanguage switch
        {
            "English" => "Replying to {0}",
            "French" => "Réponse à {0}",
            "Spanish" => "Respondiendo a {0}",
            _ => "[NO TRANSLATION]"
        };

        public string ChatServer_ReplyCancel => InstanceLanguage switch
        {
            "English" => "Cancel reply",
            "French" => "Annuler la réponse",
            "Spanish" => "Cancelar respuesta",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// First of three reasons a replied-to message cannot be shown: it was deleted, it is from
        /// a blocked user, or it is not loaded. Each is a separate member, so the caller decides
        /// which case applies.
        /// </summary>
        public string ChatServer_ReplyOriginalDeleted => InstanceLanguage switch
        {
            "English" => "Original message was deleted",
            "French" => "Le message d’origine a été supprimé",
            "Spanish" => "El mensaje original fue eliminado",
            _ => "[NO TRANSLATION]"
        };

        public string ChatServer_ReplyOriginalBlocked => InstanceLanguage switch
        {
            "English" => "Original message is from a blocked user",
            "French" => "Le message d’origine vient d’un utilisateur bloqué",
            "Spanish" => "El mensaje original es de un usuario bloqueado",
            _ => "[NO TRANSLATION]"
        };

        public string ChatServer_ReplyOriginalNotLoaded => InstanceLanguage switch
        {
            "English" => "Original message is not loaded",
            "French" => "Le message d’origine n’est pas chargé",
            "Spanish" => "El mensaje original no está cargado",
            _ => "[NO TRANSLATION]"
        };

    }
}
