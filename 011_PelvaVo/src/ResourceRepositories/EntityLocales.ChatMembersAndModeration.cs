/*
 * Supplies the localized text for chat member lists, moderation, reports, bans, blocked users,
 * invites and server joining, choosing each entry's wording from InstanceLanguage every time it is
 * read. Every member is an expression-bodied property or method whose switch compares
 * InstanceLanguage with the exact strings "English", "French" and "Spanish". Any other value falls
 * to the discard arm and yields "[NO TRANSLATION]", including null or a different casing such as
 * "english". Nothing is cached, so a change to InstanceLanguage shows on the next read.
 * Parameterized members insert caller strings by interpolation, while ChatSettings_BlockedSince
 * returns a format pattern that the caller fills.
 */
using System.Linq;

namespace PelvaVo.ResourceRepositories
{
    public partial class EntityLocales
    {
        /// <summary>
        /// The label speaks of media, while ChatSettings_Permission_PasteFiles speaks of files, so
        /// the two permission labels never read the same in any of the three languages
        /// ("médias"/"fichiers", "multimedia"/"archivos").
        /// </summary>
        public string ChatSettings_Permission_FileUpload => InstanceLanguage switch
        {
            "English" => "Paste media",
            "French" => "Coller des médias",
            "Spanish" => "Pegar multimedia",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// This covers mentioning individual members; mentioning roles and everyone has its own
        /// label in ChatSettings_Permission_PingRoles, so the two permissions stay separately
        /// nameable.
        /// </summary>
        public string ChatSettings_Permission_PingUser => InstanceLanguage switch
        {
            "English" => "Mention members",
            "French" => "Mentionner des membres",
            "Spanish" => "Mencionar miembros",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_Permission_PingRoles => InstanceLanguage switch
        {
            "English" => "Mention roles and @everyone",
            "French" => "Mentionner des rôles et @everyone",
            "Spanish" => "Mencionar roles y @everyone",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_Permission_PasteFiles => InstanceLanguage switch
        {
            "English" => "Paste files",
            "French" => "Coller des fichiers",
            "Spanish" => "Pegar archivos",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Adding a language means adding an arm to every switch in this class part. Any member
        /// left without that arm keeps returning "[NO TRANSLATION]" for the new language while the
        /// others translate.
        /// </summary>
        public string ChatSettings_Permission_VoiceConnect => InstanceLanguage switch
        {
            "English" => "Join voice",
            "French" => "Rejoindre le vocal",
            "Spanish" => "Unirse a voz",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_Permission_VoiceSpeak => InstanceLanguage switch
        {
            "English" => "Speak in voice",
            "French" => "Parler en vocal",
            "Spanish" => "Hablar en voz",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Camera sharing is labelled separately from screen sharing below, and the wording in each
        /// language keeps the two apart ("caméra"/"écran", "cámara"/"pantalla").
        /// </summary>
        public string ChatSettings_Permission_VideoPublish => InstanceLanguage switch
        {
            "English" => "Share camera",
            "French" => "Partager la caméra",
            "Spanish" => "Compartir cámara",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The French text uses the typographic apostrophe ’ rather than the ASCII ', so any
        /// exact-match comparison against this string must use the same character.
        /// </summary>
        public string ChatSettings_Permission_ScreenShare => InstanceLanguage switch
        {
            "English" => "Share screen",
            "French" => "Partager l’écran",
            "Spanish" => "Compartir pantalla",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_MembersHeading => InstanceLanguage switch
        {
            "English" => "Members",
            "French" => "Membres",
            "Spanish" => "Miembros",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Both values arrive as strings, so digits and grouping are fixed by the caller. With
        /// English, count "48" and limit "50" give "48 / 50 members". The fallback arm drops both
        /// arguments and returns only "[NO TRANSLATION]".
        /// </summary>
        public string ChatMembers_CountOfLimit(string count, string limit) => InstanceLanguage switch
        {
            "English" => $"{count} / {limit} members",
            "French" => $"{count} / {limit} membres",
            "Spanish" => $"{count} / {limit} miembros",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// This is the counterpart of ChatMembers_CountOfLimit without the limit part: with
        /// English, count "7" gives "7 members". Which of the two to show is left to the caller.
        /// </summary>
        public string ChatMembers_CountUnlimited(string count) => InstanceLanguage switch
        {
            "English" => $"{count} members",
            "French" => $"{count} membres",
            "Spanish" => $"{count} miembros",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The text carries no count or threshold, so it reads the same whatever the member total.
        /// Nothing here works out when a server counts as nearly full.
        /// </summary>
        public string ChatMembers_NearLimitUpgrade => InstanceLanguage switch
        {
            "English" => "This server is nearly full. Upgrade the plan to add more members.",
            "French" => "Ce serveur est presque complet. Changez d’offre pour ajouter des membres.",
            "Spanish" => "Este servidor está casi lleno. Mejora el plan para añadir más miembros.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatMembers_ColumnRole => InstanceLanguage switch
        {
            "English" => "Role",
            "French" => "Rôle",
            "Spanish" => "Rol",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The French wording ends with the article "le", so it reads as a complete heading only
        /// when a date follows it in the same column.
        /// </summary>
        public string ChatMembers_ColumnJoined => InstanceLanguage switch
        {
            "English" => "Joined",
            "French" => "Inscrit le",
            "Spanish" => "Se unió",
            _ => "[NO TRANSLATION]"
        };

        public string ChatMembers_OwnerBadge => InstanceLanguage switch
        {
            "English" => "Owner",
            "French" => "Propriétaire",
            "Spanish" => "Propietario",
            _ => "[NO TRANSLATION]"
        };

        public string ChatMembers_Search => InstanceLanguage switch
        {
            "English" => "Search members",
            "French" => "Rechercher des membres",
            "Spanish" => "Buscar miembros",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The count is placed in parentheses after the label: with English, "3" gives "Banned
        /// users (3)". Spanish renders every ban as "expulsar"/"expulsados", matching
        /// ChatMembers_Ban and the ChatSettings ban strings.
        /// </summary>
        public string ChatMembers_BannedLink(string count) => InstanceLanguage switch
        {
            "English" => $"Banned users ({count})",
            "French" => $"Utilisateurs bannis ({count})",
            "Spanish" => $"Usuarios expulsados ({count})",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// "Remove" is the term used for a kick throughout. A change of wording should be made
        /// together in ChatMembers_KickConfirmTitle, ChatMembers_KickConfirmBody,
        /// ChatServer_RemovedTitle and the ChatSettings_ErrorKick members so the dialogs and errors
        /// still match.
        /// </summary>
        public string ChatMembers_Kick => InstanceLanguage switch
        {
            "English" => "Remove",
            "French" => "Retirer",
            "Spanish" => "Quitar",
            _ => "[NO TRANSLATION]"
        };

        public string ChatMembers_Ban => InstanceLanguage switch
        {
            "English" => "Ban",
            "French" => "Bannir",
            "Spanish" => "Expulsar",
            _ => "[NO TRANSLATION]"
        };

        public string ChatMembers_KickConfirmTitle => InstanceLanguage switch
        {
            "English" => "Remove member?",
            "French" => "Retirer ce membre ?",
            "Spanish" => "¿Quitar al miembro?",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The name is inserted as given. A null name interpolates as empty, so English gives
        /// "Remove ? They can rejoin with a new invite.". Spanish wraps the whole sentence in ¿…?
        /// and puts "a" before the name.
        /// </summary>
        public string ChatMembers_KickConfirmBody(string name) => InstanceLanguage switch
        {
            "English" => $"Remove {name}? They can rejoin with a new invite.",
            "French" => $"Retirer {name} ? Il pourra revenir avec une nouvelle invitation.",
            "Spanish" => $"¿Quitar a {name}? Podrá volver a unirse con una invitación nueva.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatMembers_BanConfirmTitle => InstanceLanguage switch
        {
            "English" => "Ban member?",
            "French" => "Bannir ce membre ?",
            "Spanish" => "¿Expulsar al miembro?",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// This takes a name and says the member is disconnected. ChatSettings_BanConfirmBody takes
        /// none and speaks of unbanning, so the choice depends on whether a name is at hand.
        /// </summary>
        public string ChatMembers_BanConfirmBody(string name) => InstanceLanguage switch
        {
            "English" => $"Ban {name}? They are disconnected and cannot rejoin.",
            "French" => $"Bannir {name} ? Il est déconnecté et ne pourra pas revenir.",
            "Spanish" => $"¿Expulsar a {name}? Se le desconecta y no podrá volver a unirse.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Unlike ChatSettings_BanReasonLabel, this label marks the reason as optional in all three
        /// languages. Pairing it with the other dialog would change what the user is told.
        /// </summary>
        public string ChatMembers_ReasonLabel => InstanceLanguage switch
        {
            "English" => "Reason (optional)",
            "French" => "Motif (facultatif)",
            "Spanish" => "Motivo (opcional)",
            _ => "[NO TRANSLATION]"
        };

        public string ChatMembers_LeaveServer => InstanceLanguage switch
        {
            "English" => "Leave server",
            "French" => "Quitter le serveur",
            "Spanish" => "Salir del servidor",
            _ => "[NO TRANSLATION]"
        };

        public string ChatMembers_LeaveConfirmTitle => InstanceLanguage switch
        {
            "English" => "Leave this server?",
            "French" => "Quitter ce serveur ?",
            "Spanish" => "¿Salir de este servidor?",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// This takes no placeholder, so the same body text appears whichever server is being left;
        /// only the title names "this server".
        /// </summary>
        public string ChatMembers_LeaveConfirmBody => InstanceLanguage switch
        {
            "English" => "You will lose access until you are invited again.",
            "French" => "Vous perdrez l’accès jusqu’à une nouvelle invitation.",
            "Spanish" => "Perderás el acceso hasta que te inviten de nuevo.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// This title only states the removal. ChatServer_ErrorRemoved adds that rejoining is not
        /// yet possible, so the two are not interchangeable.
        /// </summary>
        public string ChatServer_RemovedTitle => InstanceLanguage switch
        {
            "English" => "You were removed from this server",
            "French" => "Vous avez été retiré de ce serveur",
            "Spanish" => "Te quitaron de este servidor",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The text names the leave action by its label, repeating ChatMembers_LeaveServer word for
        /// word in each language ("Leave server", "Quitter le serveur", "Salir del servidor").
        /// Renaming that label means editing these arms too.
        /// </summary>
        public string ChatSettings_ErrorKickSelf => InstanceLanguage switch
        {
            "English" => "You cannot remove yourself. Use Leave server instead.",
            "French" => "Vous ne pouvez pas vous retirer vous-même. Utilisez Quitter le serveur.",
            "Spanish" => "No puedes quitarte a ti mismo. Usa Salir del servidor.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_ErrorKickOwner => InstanceLanguage switch
        {
            "English" => "You cannot remove the server owner.",
            "French" => "Vous ne pouvez pas retirer le propriétaire du serveur.",
            "Spanish" => "No puedes quitar al propietario del servidor.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_ErrorKickTargetNotMember => InstanceLanguage switch
        {
            "English" => "That user is not a member of this server.",
            "French" => "Cet utilisateur n’est pas membre de ce serveur.",
            "Spanish" => "Ese usuario no es miembro de este servidor.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The message names equal roles as well as higher ones, so it matches a check that also
        /// rejects a target whose role ties with the actor's.
        /// </summary>
        public string ChatSettings_ErrorKickRoleTooHigh => InstanceLanguage switch
        {
            "English" => "You cannot act on a member whose role is equal to or higher than yours.",
            "French" => "Vous ne pouvez pas agir sur un membre dont le rôle est égal ou supérieur au vôtre.",
            "Spanish" => "No puedes actuar sobre un miembro con un rol igual o superior al tuyo.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// This pairs with ChatMembers_OwnerBadge: the owner is the one member this text says
        /// cannot leave, just as the kick and ban errors say the owner cannot be removed or banned.
        /// </summary>
        public string ChatSettings_ErrorLeaveOwner => InstanceLanguage switch
        {
            "English" => "The server owner cannot leave the server.",
            "French" => "Le propriétaire ne peut pas quitter le serveur.",
            "Spanish" => "El propietario no puede salir del servidor.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatServer_ErrorRemoved => InstanceLanguage switch
        {
            "English" => "You were removed from this server and cannot rejoin yet.",
            "French" => "Vous avez été retiré de ce serveur et ne pouvez pas encore le rejoindre.",
            "Spanish" => "Te quitaron de este servidor y aún no puedes volver a unirte.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_BlockedUsersHeading => InstanceLanguage switch
        {
            "English" => "Blocked users",
            "French" => "Utilisateurs bloqués",
            "Spanish" => "Usuarios bloqueados",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_BlockedUsersEmpty => InstanceLanguage switch
        {
            "English" => "You have not blocked anyone.",
            "French" => "Vous n’avez bloqué personne.",
            "Spanish" => "No has bloqueado a nadie.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_Unblock => InstanceLanguage switch
        {
            "English" => "Unblock",
            "French" => "Débloquer",
            "Spanish" => "Desbloquear",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Unlike the interpolated members, this returns a composite format pattern with a {0} slot
        /// for the caller to fill, for example through string.Format(text, value). The fallback has
        /// no slot, so formatting it returns "[NO TRANSLATION]" and drops the value.
        /// </summary>
        public string ChatSettings_BlockedSince => InstanceLanguage switch
        {
            "English" => "Blocked since {0}",
            "French" => "Bloqué depuis le {0}",
            "Spanish" => "Bloqueado desde {0}",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_CategoryModeration => InstanceLanguage switch
        {
            "English" => "Moderation",
            "French" => "Modération",
            "Spanish" => "Moderación",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// "Reports" is rendered as "Signalements" in French and "Denuncias" in Spanish. The report
        /// strings below agree in gender with those nouns: masculine in French, feminine in
        /// Spanish.
        /// </summary>
        public string ChatSettings_ModerationReports => InstanceLanguage switch
        {
            "English" => "Reports",
            "French" => "Signalements",
            "Spanish" => "Denuncias",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_ModerationBans => InstanceLanguage switch
        {
            "English" => "Bans",
            "French" => "Bannissements",
            "Spanish" => "Expulsiones",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// This is the only moderation text that refuses access. It says nothing about which
        /// permission is missing, although ChatSettings_Permission_ModerationReview labels a
        /// report-review permission.
        /// </summary>
        public string ChatSettings_ModerationNoAccess => InstanceLanguage switch
        {
            "English" => "You cannot review moderation for this server.",
            "French" => "Vous ne pouvez pas examiner la modération de ce serveur.",
            "Spanish" => "No puedes revisar la moderación de este servidor.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Filter labels are plural in French and Spanish ("Ouverts", "Abiertas"), while
        /// ChatSettings_ReportStatus_Open is singular ("Ouvert", "Abierta"). Since English reads
        /// "Open" in both, the two keys must stay separate.
        /// </summary>
        public string ChatSettings_ReportFilter_Open => InstanceLanguage switch
        {
            "English" => "Open",
            "French" => "Ouverts",
            "Spanish" => "Abiertas",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_ReportFilter_Ignored => InstanceLanguage switch
        {
            "English" => "Ignored",
            "French" => "Ignorés",
            "Spanish" => "Ignoradas",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// French and Spanish use "treated" and "resolved" words here, not a literal "actioned".
        /// ChatSettings_ErrorReportAlreadyResolved uses the same verbs, so the terms line up across
        /// filter, status and error.
        /// </summary>
        public string ChatSettings_ReportFilter_Actioned => InstanceLanguage switch
        {
            "English" => "Actioned",
            "French" => "Traités",
            "Spanish" => "Resueltas",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// "Tous" and "Todas" agree with the report nouns' gender, so this label is not shared with
        /// the other "All" texts.
        /// </summary>
        public string ChatSettings_ReportFilter_All => InstanceLanguage switch
        {
            "English" => "All",
            "French" => "Tous",
            "Spanish" => "Todas",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_ReportReporter => InstanceLanguage switch
        {
            "English" => "Reporter",
            "French" => "Auteur du signalement",
            "Spanish" => "Denunciante",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_ReportedUser => InstanceLanguage switch
        {
            "English" => "Reported user",
            "French" => "Utilisateur signalé",
            "Spanish" => "Usuario denunciado",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_ReportMessage => InstanceLanguage switch
        {
            "English" => "Message",
            "French" => "Message",
            "Spanish" => "Mensaje",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_ReportReason => InstanceLanguage switch
        {
            "English" => "Reason",
            "French" => "Motif",
            "Spanish" => "Motivo",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Gender follows the report noun: French "Créé" (masculine, signalement) and Spanish
        /// "Creada" (feminine, denuncia).
        /// </summary>
        public string ChatSettings_ReportCreated => InstanceLanguage switch
        {
            "English" => "Created",
            "French" => "Créé",
            "Spanish" => "Creada",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_ReportStatus => InstanceLanguage switch
        {
            "English" => "Status",
            "French" => "Statut",
            "Spanish" => "Estado",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Singular status labels describe one report, as opposed to the plural filter labels
        /// above; English is identical in both sets.
        /// </summary>
        public string ChatSettings_ReportStatus_Open => InstanceLanguage switch
        {
            "English" => "Open",
            "French" => "Ouvert",
            "Spanish" => "Abierta",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_ReportStatus_Ignored => InstanceLanguage switch
        {
            "English" => "Ignored",
            "French" => "Ignoré",
            "Spanish" => "Ignorada",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_ReportStatus_Actioned => InstanceLanguage switch
        {
            "English" => "Actioned",
            "French" => "Traité",
            "Spanish" => "Resuelta",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_ReportIgnore => InstanceLanguage switch
        {
            "English" => "Ignore",
            "French" => "Ignorer",
            "Spanish" => "Ignorar",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// This differs from ChatMembers_Ban ("Ban") by naming the user, because on a report the
        /// button sits beside both the reporter and the reported user.
        /// </summary>
        public string ChatSettings_ReportBan => InstanceLanguage switch
        {
            "English" => "Ban user",
            "French" => "Bannir l’utilisateur",
            "Spanish" => "Expulsar usuario",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_BanConfirmTitle => InstanceLanguage switch
        {
            "English" => "Ban this user?",
            "French" => "Bannir cet utilisateur ?",
            "Spanish" => "¿Expulsar a este usuario?",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// This takes no name, unlike ChatMembers_BanConfirmBody, and says access lasts until an
        /// unban, which matches ChatSettings_UnbanConfirmBody.
        /// </summary>
        public string ChatSettings_BanConfirmBody => InstanceLanguage switch
        {
            "English" => "They will lose access to this server until you unban them.",
            "French" => "Il perdra l’accès à ce serveur jusqu’à ce que vous leviez le bannissement.",
            "Spanish" => "Perderá el acceso a este servidor hasta que levantes la expulsión.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_BanReasonLabel => InstanceLanguage switch
        {
            "English" => "Ban reason",
            "French" => "Motif du bannissement",
            "Spanish" => "Motivo de la expulsión",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// French and Spanish need a multi-word phrase ("Lever le bannissement", "Levantar
        /// expulsión") where English has one word, so layouts sized for the English text may be too
        /// narrow.
        /// </summary>
        public string ChatSettings_Unban => InstanceLanguage switch
        {
            "English" => "Unban",
            "French" => "Lever le bannissement",
            "Spanish" => "Levantar expulsión",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_UnbanConfirmBody => InstanceLanguage switch
        {
            "English" => "This user will be able to rejoin the server.",
            "French" => "Cet utilisateur pourra rejoindre le serveur.",
            "Spanish" => "Este usuario podrá volver a unirse al servidor.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Empty-state texts here end with a period, while headings and button labels do not.
        /// </summary>
        public string ChatSettings_BansEmpty => InstanceLanguage switch
        {
            "English" => "No banned users.",
            "French" => "Aucun utilisateur banni.",
            "Spanish" => "No hay usuarios expulsados.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_ReportsEmpty => InstanceLanguage switch
        {
            "English" => "No reports.",
            "French" => "Aucun signalement.",
            "Spanish" => "No hay denuncias.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_LoadMore => InstanceLanguage switch
        {
            "English" => "Load more",
            "French" => "Charger la suite",
            "Spanish" => "Cargar más",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_Permission_ModerationReview => InstanceLanguage switch
        {
            "English" => "Review reports",
            "French" => "Examiner les signalements",
            "Spanish" => "Revisar denuncias",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The wording says only that the report is already resolved, not whether it was ignored or
        /// actioned, so it fits either terminal status.
        /// </summary>
        public string ChatSettings_ErrorReportAlreadyResolved => InstanceLanguage switch
        {
            "English" => "That report was already resolved.",
            "French" => "Ce signalement a déjà été traité.",
            "Spanish" => "Esa denuncia ya fue resuelta.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Unlike ChatSettings_ErrorKickSelf, this names no other action, since there is no ban
        /// counterpart to leaving the server.
        /// </summary>
        public string ChatSettings_ErrorBanSelf => InstanceLanguage switch
        {
            "English" => "You cannot ban yourself.",
            "French" => "Vous ne pouvez pas vous bannir vous-même.",
            "Spanish" => "No puedes expulsarte a ti mismo.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_ErrorBanOwner => InstanceLanguage switch
        {
            "English" => "You cannot ban the server owner.",
            "French" => "Vous ne pouvez pas bannir le propriétaire du serveur.",
            "Spanish" => "No puedes expulsar al propietario del servidor.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_MemberName => InstanceLanguage switch
        {
            "English" => "Member",
            "French" => "Membre",
            "Spanish" => "Miembro",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_MemberOverrides => InstanceLanguage switch
        {
            "English" => "Permission overrides",
            "French" => "Exceptions de droits",
            "Spanish" => "Excepciones de permisos",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The sentence states that role assignment is unavailable. Nothing here checks that, so
        /// the text changes only by editing these arms.
        /// </summary>
        public string ChatSettings_MemberOverridesHint => InstanceLanguage switch
        {
            "English" => "Role assignment is not available yet. You can set permission overrides for this member.",
            "French" => "L’attribution de rôles n’est pas encore disponible. Vous pouvez définir des exceptions de droits pour ce membre.",
            "Spanish" => "La asignación de roles aún no está disponible. Puede definir excepciones de permisos para este miembro.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_MemberOverridesSaved => InstanceLanguage switch
        {
            "English" => "Member overrides saved.",
            "French" => "Exceptions enregistrées.",
            "Spanish" => "Excepciones guardadas.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_InvitesHeading => InstanceLanguage switch
        {
            "English" => "Invites",
            "French" => "Invitations",
            "Spanish" => "Invitaciones",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_CreateInvite => InstanceLanguage switch
        {
            "English" => "Create invite",
            "French" => "Créer une invitation",
            "Spanish" => "Crear invitación",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Max uses and expiry in days are separate labels; ChatSettings_InviteExpiry and the
        /// preset members offer a preset-based expiry choice alongside them.
        /// </summary>
        public string ChatSettings_InviteMaxUses => InstanceLanguage switch
        {
            "English" => "Max uses",
            "French" => "Utilisations max",
            "Spanish" => "Usos máximos",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_InviteExpireDays => InstanceLanguage switch
        {
            "English" => "Expires in days",
            "French" => "Expire dans (jours)",
            "Spanish" => "Caduca en días",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_InviteExpiry => InstanceLanguage switch
        {
            "English" => "Choose when this invite expires.",
            "French" => "Choisissez quand cette invitation expire.",
            "Spanish" => "Elija cuándo caduca esta invitación.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The number is part of each string rather than inserted, so another preset needs a new
        /// member. The strings carry no duration value the code could read back.
        /// </summary>
        public string ChatSettings_InvitePreset1Hour => InstanceLanguage switch
        {
            "English" => "1 hour",
            "French" => "1 heure",
            "Spanish" => "1 hora",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_InvitePreset1Day => InstanceLanguage switch
        {
            "English" => "1 day",
            "French" => "1 jour",
            "Spanish" => "1 día",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_InvitePreset7Days => InstanceLanguage switch
        {
            "English" => "7 days",
            "French" => "7 jours",
            "Spanish" => "7 días",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_InvitePreset30Days => InstanceLanguage switch
        {
            "English" => "30 days",
            "French" => "30 jours",
            "Spanish" => "30 días",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Custom pairs with the unit, days, hours and amount labels that follow, which name the
        /// fields for a free-form expiry.
        /// </summary>
        public string ChatSettings_InvitePresetCustom => InstanceLanguage switch
        {
            "English" => "Custom",
            "French" => "Personnalisé",
            "Spanish" => "Personalizado",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_InviteCustomUnit => InstanceLanguage switch
        {
            "English" => "Unit",
            "French" => "Unité",
            "Spanish" => "Unidad",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_InviteCustomDays => InstanceLanguage switch
        {
            "English" => "Days",
            "French" => "Jours",
            "Spanish" => "Días",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_InviteCustomHours => InstanceLanguage switch
        {
            "English" => "Hours",
            "French" => "Heures",
            "Spanish" => "Horas",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_InviteCustomAmount => InstanceLanguage switch
        {
            "English" => "Amount",
            "French" => "Quantité",
            "Spanish" => "Cantidad",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_CopyInviteLink => InstanceLanguage switch
        {
            "English" => "Copy link",
            "French" => "Copier le lien",
            "Spanish" => "Copiar enlace",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The French text uses the typographic apostrophe ’, as the other French strings here do.
        /// </summary>
        public string ChatSettings_InviteLinkCopied => InstanceLanguage switch
        {
            "English" => "Invite link copied.",
            "French" => "Lien d’invitation copié.",
            "Spanish" => "Enlace de invitación copiado.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatSettings_InviteExpires => InstanceLanguage switch
        {
            "English" => "Expires",
            "French" => "Expire",
            "Spanish" => "Caduca",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The English text uses an ASCII apostrophe while French strings elsewhere use the
        /// typographic ’, so exact-text checks must match each string's own character.
        /// </summary>
        public string ChatWarmUp_DontJoin => InstanceLanguage switch
        {
            "English" => "Don't join",
            "French" => "Ne pas rejoindre",
            "Spanish" => "No unirse",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The text says only "unavailable", so it fits any reason an invite link cannot be used,
        /// expiry included.
        /// </summary>
        public string ChatJoin_DeeplinkExpired => InstanceLanguage switch
        {
            "English" => "This invite is unavailable.",
            "French" => "Cette invitation n’est pas disponible.",
            "Spanish" => "Esta invitación no está disponible.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The message offers two remedies, upgrading the plan or freeing a seat, matching the
        /// upgrade suggestion in ChatMembers_NearLimitUpgrade.
        /// </summary>
        public string ChatJoin_ServerFull => InstanceLanguage switch
        {
            "English" => "This server is full. Ask the owner to upgrade the plan or free a seat.",
            "French" => "Ce serveur est complet. Demandez au propriétaire de changer d’offre ou de libérer une place.",
            "Spanish" => "Este servidor está lleno. Pide al propietario que mejore el plan o libere un lugar.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatAddServer_CreateHint => InstanceLanguage switch
        {
            "English" => "Start a new server for your team.",
            "French" => "Créez un nouveau serveur pour votre équipe.",
            "Spanish" => "Crea un nuevo servidor para tu equipo.",
            _ => "[NO TRANSLATION]"
        };

        public string ChatAddServer_JoinHint => InstanceLanguage switch
        {
            "English" => "Find a public server or use an invite link.",
            "French" => "Trouvez un serveur public ou utilisez un lien d’invitation.",
            "Spanish" => "Busca un servidor público o usa un enlace de invitación.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// One label covers both a server name and an invite link. The text does not say how the
        /// input is told apart; that depends on whatever reads the field.
        /// </summary>
        public string ChatAddServer_QueryLabel => InstanceLanguage switch
        {
            "English" => "Server name or invite link",
            "French" => "Nom du serveur ou lien d’invitation",
            "Spanish" => "Nombre del servidor o enlace de invitación",
            _ => "[NO TRANSLATION]"
        };

    }
}
