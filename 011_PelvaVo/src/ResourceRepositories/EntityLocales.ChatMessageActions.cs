/*
 * Supplies the English, French and Spanish interface text for chat-server message actions:
 * blocking, reporting, deleting, mentions, slash commands, reactions, mobile workspace controls
 * and soft-deleted messages. Every member switches on the instance's InstanceLanguage and returns
 * a literal for the matching language. Any other value, including a differently cased name or
 * null, falls through to the marker "[NO TRANSLATION]". Nothing is cached, so each read reflects
 * the current InstanceLanguage. Four members are methods that splice caller text into a sentence;
 * the rest are get-only properties. Adding a language means adding a case to every member here.
 */
namespace PelvaVo.ResourceRepositories;

public partial class EntityLocales
{
    #region Chat server

    /// <summary>
    /// Short badge text. Only the three case labels are recognised, and string switches compare
    /// with exact, case-sensitive equality, so "english" or "French " with a trailing space returns
    /// the fallback marker.
    /// </summary>
    public string ChatServer_BlockedBadge
    {
        get
        {
            // InstanceLanguage is read on every access rather than stored, so a change of language
            // shows up on the next read without building a new object.
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Blocked";
                case "French":
                    return "Bloqué";
                case "Spanish":
                    return "Bloqueado";
            }

            // Reached for any language the switch does not name, including null. The bracketed
            // marker is returned as display text, so an unsupported language shows it in the
            // interface instead of throwing.
            return "[NO TRANSLATION]";
        }
    }

    #endregion

    #region Chat server — report dialog

    /// <summary>
    /// The Spanish verb 'Denunciar' is reused in ReportSubmit, ReportSent and ErrorReportSelf, and
    /// the French noun 'signalement' likewise. Rewording one of these should be matched in the
    /// others so the dialog stays consistent.
    /// </summary>
    public string ChatServer_ReportTitle
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Report message";
                case "French":
                    return "Signaler le message";
                case "Spanish":
                    return "Denunciar mensaje";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Heading above the seven reason options supplied by the ChatServer_ReportReason_* properties
    /// below, from Spam through Other.
    /// </summary>
    public string ChatServer_ReportReasonLabel
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Reason";
                case "French":
                    return "Motif";
                case "Spanish":
                    return "Motivo";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// All three languages return the same word, 'Spam'. The switch is kept so that an unrecognised
    /// language still gets the fallback marker, as every other entry does, rather than this word.
    /// </summary>
    public string ChatServer_ReportReason_Spam
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Spam";
                case "French":
                    return "Spam";
                case "Spanish":
                    return "Spam";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// The French text contains 'è'. The source file must keep an encoding that preserves non-ASCII
    /// characters, or the accented letters in this and many other entries will be corrupted.
    /// </summary>
    public string ChatServer_ReportReason_Harassment
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Harassment";
                case "French":
                    return "Harcèlement";
                case "Spanish":
                    return "Acoso";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Multi-word reasons are translated as whole phrases rather than built from parts, because
    /// word order differs between languages: 'Hate speech' becomes 'Discours haineux', with the
    /// adjective after the noun.
    /// </summary>
    public string ChatServer_ReportReason_HateSpeech
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Hate speech";
                case "French":
                    return "Discours haineux";
                case "Spanish":
                    return "Discurso de odio";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Shows the same noun-then-adjective order as HateSpeech: 'Contenu sexuel' and 'Contenido
    /// sexual'.
    /// </summary>
    public string ChatServer_ReportReason_SexualContent
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Sexual content";
                case "French":
                    return "Contenu sexuel";
                case "Spanish":
                    return "Contenido sexual";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// English and French share the spelling 'Violence'; only Spanish differs, with 'Violencia'.
    /// </summary>
    public string ChatServer_ReportReason_Violence
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Violence";
                case "French":
                    return "Violence";
                case "Spanish":
                    return "Violencia";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Another whole-phrase translation: French and Spanish each place the adjective after the
    /// noun.
    /// </summary>
    public string ChatServer_ReportReason_IllegalContent
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Illegal content";
                case "French":
                    return "Contenu illégal";
                case "Spanish":
                    return "Contenido ilegal";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Catch-all reason. Spanish uses the masculine 'Otro', which matches the masculine 'Motivo'
    /// returned by ReportReasonLabel.
    /// </summary>
    public string ChatServer_ReportReason_Other
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Other";
                case "French":
                    return "Autre";
                case "Spanish":
                    return "Otro";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Label for the free-text field. ReportDetailsHint below gives the guidance text shown with
    /// it.
    /// </summary>
    public string ChatServer_ReportDetailsLabel
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Details";
                case "French":
                    return "Détails";
                case "Spanish":
                    return "Detalles";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Marks the details field as optional and warns against including secrets. No length limit is
    /// stated in any language.
    /// </summary>
    public string ChatServer_ReportDetailsHint
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Optional. Do not include secrets.";
                case "French":
                    // Like every apostrophe in this file's French strings, 'N’indiquez' uses the
                    // typographic ’ character rather than the ASCII quote. Keep the same character
                    // when editing so the French text stays uniform.
                    return "Facultatif. N’indiquez aucun secret.";
                case "Spanish":
                    return "Opcional. No incluyas secretos.";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// French 'Envoyer le signalement' and Spanish 'Enviar denuncia' use the same nouns as
    /// ReportSent, so the confirmation echoes the button's wording.
    /// </summary>
    public string ChatServer_ReportSubmit
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Submit report";
                case "French":
                    return "Envoyer le signalement";
                case "Spanish":
                    return "Enviar denuncia";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Offers blocking during a report. It uses the same verb in each language as BlockConfirmTitle
    /// and BlockDone ('Bloquer', 'Bloquear').
    /// </summary>
    public string ChatServer_ReportAlsoBlock
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Also block this user";
                case "French":
                    return "Bloquer aussi cet utilisateur";
                case "Spanish":
                    return "Bloquear también a este usuario";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// A full sentence ending with a full stop in all three languages. The other confirmation
    /// messages, such as BlockDone and ResetLocalSuccess, follow the same pattern.
    /// </summary>
    public string ChatServer_ReportSent
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Report sent.";
                case "French":
                    return "Signalement envoyé.";
                case "Spanish":
                    return "Denuncia enviada.";
            }

            return "[NO TRANSLATION]";
        }
    }

    #endregion

    #region Chat server — message actions (member)

    /// <summary>
    /// Question punctuation is part of each literal: French puts a space before '?', and Spanish
    /// opens with the inverted '¿'. Callers get finished text and append nothing.
    /// </summary>
    public string ChatServer_DeleteConfirmTitle
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Delete this message?";
                case "French":
                    return "Supprimer ce message ?";
                case "Spanish":
                    return "¿Eliminar este mensaje?";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// The retention period '7 days' is a literal number inside all three sentences. Nothing here
    /// derives it from a setting, so changing the period means editing all three strings together.
    /// </summary>
    public string ChatServer_DeleteConfirmBody
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "It will be removed for everyone in this channel. Server admins can still see it for up to 7 days. This cannot be undone.";
                case "French":
                    return "Il sera retiré pour tous les membres de ce canal. Les administrateurs du serveur peuvent encore le consulter pendant 7 jours au maximum. Cette action est irréversible.";
                case "Spanish":
                    return "Se eliminará para todos en este canal. Los administradores del servidor aún pueden verlo durante un máximo de 7 días. Esta acción no se puede deshacer.";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Button text that uses the same verb as DeleteConfirmTitle ('Supprimer', 'Eliminar'), so the
    /// button answers the title's question.
    /// </summary>
    public string ChatServer_DeleteConfirmAction
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Delete";
                case "French":
                    return "Supprimer";
                case "Spanish":
                    return "Eliminar";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Spanish uses the informal 'Inténtalo', as do GenericError and ErrorRateLimited. French uses
    /// the formal 'Réessayez' in the same places.
    /// </summary>
    public string ChatServer_DeleteFailed
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Could not delete the message. Try again.";
                case "French":
                    return "Impossible de supprimer le message. Réessayez.";
                case "Spanish":
                    return "No se pudo eliminar el mensaje. Inténtalo de nuevo.";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Question form with the same punctuation rules as DeleteConfirmTitle: a spaced '?' in French
    /// and '¿…?' in Spanish.
    /// </summary>
    public string ChatServer_BlockConfirmTitle
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Block this user?";
                case "French":
                    return "Bloquer cet utilisateur ?";
                case "Spanish":
                    return "¿Bloquear a este usuario?";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Limits the effect to 'this server' in each language. French 'ses messages' does not mark the
    /// blocked user's gender.
    /// </summary>
    public string ChatServer_BlockConfirmBody
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "You will no longer see their messages in this server.";
                case "French":
                    return "Vous ne verrez plus ses messages sur ce serveur.";
                case "Spanish":
                    return "Dejarás de ver sus mensajes en este servidor.";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Single-verb button text matching the verb in BlockConfirmTitle.
    /// </summary>
    public string ChatServer_BlockConfirmAction
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Block";
                case "French":
                    return "Bloquer";
                case "Spanish":
                    return "Bloquear";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Sentence-form confirmation ending with a full stop, like ReportSent.
    /// </summary>
    public string ChatServer_BlockDone
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "User blocked.";
                case "French":
                    return "Utilisateur bloqué.";
                case "Spanish":
                    return "Usuario bloqueado.";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// French 'banni' and Spanish 'expulsado' are masculine forms. The entry has no gendered
    /// variants, so every user receives these same words.
    /// </summary>
    public string ChatServer_BannedTitle
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "You are banned from this server";
                case "French":
                    return "Vous êtes banni de ce serveur";
                case "Spanish":
                    return "Estás expulsado de este servidor";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Two sentences in each language: who acted, then the consequence. The consequence mentions
    /// only sending messages.
    /// </summary>
    public string ChatServer_BannedBody
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "A moderator banned you from this server. You cannot send messages.";
                case "French":
                    return "Un modérateur vous a banni de ce serveur. Vous ne pouvez plus envoyer de messages.";
                case "Spanish":
                    return "Un moderador te expulsó de este servidor. No puedes enviar mensajes.";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Names no cause. The ChatServer_Error* properties that follow each describe one specific
    /// condition instead.
    /// </summary>
    public string ChatServer_GenericError
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Something went wrong. Try again.";
                case "French":
                    return "Une erreur s’est produite. Réessayez.";
                case "Spanish":
                    return "Algo salió mal. Inténtalo de nuevo.";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Asks the user to wait but gives no duration in any language, so no number needs to be kept
    /// in step here.
    /// </summary>
    public string ChatServer_ErrorRateLimited
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "You are doing that too often. Wait and try again.";
                case "French":
                    return "Vous faites cela trop souvent. Patientez, puis réessayez.";
                case "Spanish":
                    return "Lo estás haciendo demasiado seguido. Espera e inténtalo de nuevo.";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Spanish uses 'denunciar' and French 'signaler', the same verbs as the report dialog entries
    /// above.
    /// </summary>
    public string ChatServer_ErrorReportSelf
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "You cannot report your own message.";
                case "French":
                    return "Vous ne pouvez pas signaler votre propre message.";
                case "Spanish":
                    return "No puedes denunciar tu propio mensaje.";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Refers to a report, not a message. This differs from ErrorReactionMessageGone, which speaks
    /// about the message.
    /// </summary>
    public string ChatServer_ErrorReportNotFound
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "That report no longer exists.";
                case "French":
                    return "Ce signalement n’existe plus.";
                case "Spanish":
                    return "Esa denuncia ya no existe.";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Spanish 'mismo' is the masculine form, with no gendered variant, as in BannedTitle.
    /// </summary>
    public string ChatServer_ErrorBlockSelf
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "You cannot block yourself.";
                case "French":
                    return "Vous ne pouvez pas vous bloquer vous-même.";
                case "Spanish":
                    return "No puedes bloquearte a ti mismo.";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Refers to the target as a user that could not be found. It does not say whether the account
    /// exists.
    /// </summary>
    public string ChatServer_ErrorBlockTargetUnknown
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "That user could not be found.";
                case "French":
                    return "Cet utilisateur est introuvable.";
                case "Spanish":
                    return "No se encontró a ese usuario.";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Generic permission message. French 'n’avez pas l’autorisation' contains two typographic
    /// apostrophes.
    /// </summary>
    public string ChatServer_ErrorModerationForbidden
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "You do not have permission to do that.";
                case "French":
                    return "Vous n’avez pas l’autorisation de faire cela.";
                case "Spanish":
                    return "No tienes permiso para hacer eso.";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Says replying to that message is not possible. No reason is included in any language.
    /// </summary>
    public string ChatServer_ErrorReplyTargetInvalid
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "That message cannot be replied to.";
                case "French":
                    return "Impossible de répondre à ce message.";
                case "Spanish":
                    return "No se puede responder a ese mensaje.";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// The caps of 20 members and 5 roles are literal digits inside each of the three sentences.
    /// Changing either number means editing all three strings, and the French wording places 'au
    /// maximum' after the numbers.
    /// </summary>
    public string ChatServer_ErrorMentionLimit
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Too many mentions in one message (max 20 members and 5 roles).";
                case "French":
                    return "Trop de mentions dans un seul message (20 membres et 5 rôles au maximum).";
                case "Spanish":
                    return "Demasiadas menciones en un mensaje (máximo 20 miembros y 5 roles).";
            }

            return "[NO TRANSLATION]";
        }
    }

    #endregion

    #region Chat server — mention picker (member)

    /// <summary>
    /// Prompt for the picker, covering both members and roles. The two group headings follow in
    /// MentionMembers and MentionRoles.
    /// </summary>
    public string ChatServer_MentionPickerLabel
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Mention a member or role";
                case "French":
                    return "Mentionner un membre ou un rôle";
                case "Spanish":
                    return "Mencionar a un miembro o rol";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Returns the same three words as ChatServer_OpenMembers. Because they are separate
    /// properties, either can be reworded without affecting the other.
    /// </summary>
    public string ChatServer_MentionMembers
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Members";
                case "French":
                    return "Membres";
                case "Spanish":
                    return "Miembros";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Spanish matches the English 'Roles' exactly; French adds the circumflex, 'Rôles'.
    /// </summary>
    public string ChatServer_MentionRoles
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Roles";
                case "French":
                    return "Rôles";
                case "Spanish":
                    return "Roles";
            }

            return "[NO TRANSLATION]";
        }
    }

    public string ChatServer_MentionEveryone
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "@everyone";
                case "French":
                    return "@everyone";
                case "Spanish":
                    return "@everyone";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// The leading '@' is inside each literal, so the whole placeholder, sign included, comes from
    /// this entry.
    /// </summary>
    public string ChatServer_MentionUnknownUser
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "@unknown user";
                case "French":
                    return "@utilisateur inconnu";
                case "Spanish":
                    return "@usuario desconocido";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Unlike MentionUnknownUser, whose text says 'unknown', this text says the role was deleted in
    /// all three languages.
    /// </summary>
    public string ChatServer_MentionUnknownRole
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "@deleted role";
                case "French":
                    return "@rôle supprimé";
                case "Spanish":
                    return "@rol eliminado";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Short empty-result text. ReactionSearchNoResults below is a longer, full-sentence equivalent
    /// for emoji search.
    /// </summary>
    public string ChatServer_MentionNoMatches
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "No matches";
                case "French":
                    return "Aucun résultat";
                case "Spanish":
                    return "Sin coincidencias";
            }

            return "[NO TRANSLATION]";
        }
    }

    #endregion

    #region Chat server — slash commands (member)

    /// <summary>
    /// Heading for the command list. English 'Commands', French 'Commandes' and Spanish 'Comandos'
    /// each differ in spelling.
    /// </summary>
    public string ChatServer_SlashCommandsLabel
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Commands";
                case "French":
                    return "Commandes";
                case "Spanish":
                    return "Comandos";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// English and French share 'Arguments'; Spanish uses 'Argumentos'.
    /// </summary>
    public string ChatServer_SlashArgHint
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Arguments";
                case "French":
                    return "Arguments";
                case "Spanish":
                    return "Argumentos";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// A fixed sentence. It carries neither the command name nor a reason, so no arguments are
    /// needed.
    /// </summary>
    public string ChatServer_SlashCommandFailed
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "The command could not be run.";
                case "French":
                    return "La commande n’a pas pu être exécutée.";
                case "Spanish":
                    return "No se pudo ejecutar el comando.";
            }

            return "[NO TRANSLATION]";
        }
    }

    #endregion

    #region Chat server — reactions (member)

    /// <summary>
    /// French is identical to ReactionAddMore ('Ajouter une réaction'), while English and Spanish
    /// differ between the two entries.
    /// </summary>
    public string ChatServer_ReactionPickerTitle
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Add a reaction";
                case "French":
                    return "Ajouter une réaction";
                case "Spanish":
                    return "Añadir una reacción";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Placeholder for the emoji search box. 'emoji' is left untranslated in French and Spanish.
    /// </summary>
    public string ChatServer_ReactionSearchPlaceholder
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Search emoji";
                case "French":
                    return "Rechercher un emoji";
                case "Spanish":
                    return "Buscar emoji";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Full-sentence no-results text, unlike the shorter MentionNoMatches.
    /// </summary>
    public string ChatServer_ReactionSearchNoResults
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "No emoji match that search.";
                case "French":
                    return "Aucun emoji ne correspond à cette recherche.";
                case "Spanish":
                    return "Ningún emoji coincide con esa búsqueda.";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Plain 'Close'. ChatServer_ClosePanel further down is a separate entry that says 'Close
    /// panel'.
    /// </summary>
    public string ChatServer_ReactionClose
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Close";
                case "French":
                    return "Fermer";
                case "Spanish":
                    return "Cerrar";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// First of ten group headings: Recent, followed by the nine category headings from
    /// SmileysEmotion through Flags.
    /// </summary>
    public string ChatServer_ReactionGroup_Recent
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Recent";
                case "French":
                    return "Récents";
                case "Spanish":
                    return "Recientes";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Each language joins the two parts with a word ('and', 'et', 'y') rather than a symbol. The
    /// other two-part group headings do the same.
    /// </summary>
    public string ChatServer_ReactionGroup_SmileysEmotion
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Smileys and emotion";
                case "French":
                    return "Émoticônes et émotions";
                case "Spanish":
                    return "Emoticonos y emoción";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Two-part heading joined with 'et' in French and 'y' in Spanish.
    /// </summary>
    public string ChatServer_ReactionGroup_PeopleBody
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "People and body";
                case "French":
                    return "Personnes et corps";
                case "Spanish":
                    return "Personas y cuerpo";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Two-part heading; the noun order matches English in all three languages.
    /// </summary>
    public string ChatServer_ReactionGroup_AnimalsNature
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Animals and nature";
                case "French":
                    return "Animaux et nature";
                case "Spanish":
                    return "Animales y naturaleza";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// French pluralises the drink, 'boissons', while Spanish keeps 'bebida' singular.
    /// </summary>
    public string ChatServer_ReactionGroup_FoodDrink
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Food and drink";
                case "French":
                    return "Nourriture et boissons";
                case "Spanish":
                    return "Comida y bebida";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// French and Spanish use plural nouns for both parts, 'Voyages et lieux' and 'Viajes y
    /// lugares'.
    /// </summary>
    public string ChatServer_ReactionGroup_TravelPlaces
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Travel and places";
                case "French":
                    return "Voyages et lieux";
                case "Spanish":
                    return "Viajes y lugares";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Single-word heading with an accent in French ('Activités').
    /// </summary>
    public string ChatServer_ReactionGroup_Activities
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Activities";
                case "French":
                    return "Activités";
                case "Spanish":
                    return "Actividades";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Single-word heading; each language uses the plural noun.
    /// </summary>
    public string ChatServer_ReactionGroup_Objects
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Objects";
                case "French":
                    return "Objets";
                case "Spanish":
                    return "Objetos";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// The Spanish text carries an accent ('Símbolos'), another non-ASCII character that depends on
    /// the file's encoding.
    /// </summary>
    public string ChatServer_ReactionGroup_Symbols
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Symbols";
                case "French":
                    return "Symboles";
                case "Spanish":
                    return "Símbolos";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Last of the ten group headings.
    /// </summary>
    public string ChatServer_ReactionGroup_Flags
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Flags";
                case "French":
                    return "Drapeaux";
                case "Spanish":
                    return "Banderas";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Heading for the six skin-tone options below: Default, then five tones from Light to Dark.
    /// </summary>
    public string ChatServer_ReactionSkinTone
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Skin tone";
                case "French":
                    return "Couleur de peau";
                case "Spanish":
                    return "Tono de piel";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Label for the untoned option. French 'Par défaut' is two words.
    /// </summary>
    public string ChatServer_ReactionSkinTone_Default
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Default";
                case "French":
                    return "Par défaut";
                case "Spanish":
                    return "Predeterminado";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// French tones are feminine ('Claire', and 'Foncée' below), agreeing with 'Couleur de peau' in
    /// the heading.
    /// </summary>
    public string ChatServer_ReactionSkinTone_Light
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Light";
                case "French":
                    return "Claire";
                case "Spanish":
                    return "Clara";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// English uses a hyphen. French says 'Moyennement claire', and Spanish reverses the order to
    /// 'Clara media'.
    /// </summary>
    public string ChatServer_ReactionSkinTone_MediumLight
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Medium-light";
                case "French":
                    return "Moyennement claire";
                case "Spanish":
                    return "Clara media";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Middle tone; French 'Moyenne' is also feminine.
    /// </summary>
    public string ChatServer_ReactionSkinTone_Medium
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Medium";
                case "French":
                    return "Moyenne";
                case "Spanish":
                    return "Media";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Mirrors MediumLight: 'Moyennement foncée' and 'Oscura media'.
    /// </summary>
    public string ChatServer_ReactionSkinTone_MediumDark
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Medium-dark";
                case "French":
                    return "Moyennement foncée";
                case "Spanish":
                    return "Oscura media";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Darkest of the five tones.
    /// </summary>
    public string ChatServer_ReactionSkinTone_Dark
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Dark";
                case "French":
                    return "Foncée";
                case "Spanish":
                    return "Oscura";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Places two caller values inside a translated sentence, so word order stays under each
    /// translation's control. For example, who "Host" and emoji "🎉" give "Host a réagi avec 🎉" in
    /// French. A null argument is inserted as empty text, so a null who gives " reacted with 🎉".
    /// </summary>
    public string ChatServer_ReactionChipLabel(string who, string emoji)
    {
        switch (this.InstanceLanguage)
        {
            case "English":
                return $"{who} reacted with {emoji}";
            case "French":
                return $"{who} a réagi avec {emoji}";
            case "Spanish":
                return $"{who} reaccionó con {emoji}";
        }

        // The fallback drops both arguments, so the marker alone is shown, with neither the
        // reactor nor the emoji.
        return "[NO TRANSLATION]";
    }

    /// <summary>
    /// count arrives as a string, so the caller decides how the number is formatted. The
    /// surrounding words do not change with the value passed. Count "3" and emoji "🎉" give "3
    /// réactions, 🎉" in French and "3 reacciones, 🎉" in Spanish.
    /// </summary>
    public string ChatServer_ReactionCountLabel(string count, string emoji)
    {
        switch (this.InstanceLanguage)
        {
            case "English":
                return $"{count} reactions, {emoji}";
            case "French":
                return $"{count} réactions, {emoji}";
            case "Spanish":
                return $"{count} reacciones, {emoji}";
        }

        // As with the other methods, the fallback discards count and emoji.
        return "[NO TRANSLATION]";
    }

    /// <summary>
    /// names is one caller-built string, so any list joining and separators come from the caller.
    /// Passing "Host, Guest" gives "Reacción de Host, Guest" in Spanish.
    /// </summary>
    public string ChatServer_ReactionReactedBy(string names)
    {
        switch (this.InstanceLanguage)
        {
            case "English":
                return $"Reacted by {names}";
            case "French":
                return $"Réaction de {names}";
            case "Spanish":
                return $"Reacción de {names}";
        }

        // The fallback ignores names and returns only the marker.
        return "[NO TRANSLATION]";
    }

    /// <summary>
    /// English 'Add reaction' omits the article that ReactionPickerTitle's 'Add a reaction' has,
    /// and Spanish differs the same way. French is identical for both.
    /// </summary>
    public string ChatServer_ReactionAddMore
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Add reaction";
                case "French":
                    return "Ajouter une réaction";
                case "Spanish":
                    return "Añadir reacción";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Title in each language is a question form without a question mark.
    /// </summary>
    public string ChatServer_ReactionWhoReactedTitle
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Who reacted";
                case "French":
                    return "Qui a réagi";
                case "Spanish":
                    return "Quién reaccionó";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Refers to the chosen emoji being unusable, not to a permission problem;
    /// ErrorReactionForbidden covers that case.
    /// </summary>
    public string ChatServer_ErrorReactionInvalid
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "That emoji cannot be used as a reaction.";
                case "French":
                    return "Cet emoji ne peut pas servir de réaction.";
                case "Spanish":
                    return "Ese emoji no se puede usar como reacción.";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Says the message is no longer available, without saying whether it was deleted.
    /// </summary>
    public string ChatServer_ErrorReactionMessageGone
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "That message is no longer available.";
                case "French":
                    return "Ce message n’est plus disponible.";
                case "Spanish":
                    return "Ese mensaje ya no está disponible.";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Scoped to the channel, unlike ErrorReactionNotSupported, which speaks of the whole server.
    /// </summary>
    public string ChatServer_ErrorReactionForbidden
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "You cannot react in this channel.";
                case "French":
                    return "Vous ne pouvez pas réagir dans ce salon.";
                case "Spanish":
                    return "No puedes reaccionar en este canal.";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// A per-user limit on one message. ErrorReactionMessageCap covers the separate limit on
    /// different reactions per message. Neither string states a number.
    /// </summary>
    public string ChatServer_ErrorReactionUserCap
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "You have used all of your reactions on this message.";
                case "French":
                    return "Vous avez utilisé toutes vos réactions sur ce message.";
                case "Spanish":
                    return "Ya usaste todas tus reacciones en este mensaje.";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Refers to different reactions on one message. It is a separate condition from
    /// ErrorReactionUserCap and has its own wording.
    /// </summary>
    public string ChatServer_ErrorReactionMessageCap
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "This message cannot take any more different reactions.";
                case "French":
                    return "Ce message ne peut plus recevoir d’autres réactions différentes.";
                case "Spanish":
                    return "Este mensaje no admite más reacciones distintas.";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Each language includes 'yet' ('encore', 'aún'), presenting the feature as not yet enabled on
    /// that server.
    /// </summary>
    public string ChatServer_ErrorReactionNotSupported
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Reactions are not available on this server yet.";
                case "French":
                    return "Les réactions ne sont pas encore disponibles sur ce serveur.";
                case "Spanish":
                    return "Las reacciones aún no están disponibles en este servidor.";
            }

            return "[NO TRANSLATION]";
        }
    }

    #endregion

    #region Chat server — mobile workspace (member)

    /// <summary>
    /// French 'Couper le micro' names the microphone explicitly; English and Spanish use a single
    /// verb.
    /// </summary>
    public string ChatServer_Mute
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Mute";
                case "French":
                    return "Couper le micro";
                case "Spanish":
                    return "Silenciar";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Paired with Mute. French 'Activer le micro' and Spanish 'Activar micrófono' are phrased as
    /// enabling, not as negating the Mute text.
    /// </summary>
    public string ChatServer_Unmute
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Unmute";
                case "French":
                    return "Activer le micro";
                case "Spanish":
                    return "Activar micrófono";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// French 'Assourdir' and Spanish 'Ensordecer' are single verbs, like English.
    /// </summary>
    public string ChatServer_Deafen
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Deafen";
                case "French":
                    return "Assourdir";
                case "Spanish":
                    return "Ensordecer";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// French 'Rétablir le son' and Spanish 'Restaurar audio' describe restoring sound rather than
    /// negating 'Deafen'.
    /// </summary>
    public string ChatServer_Undeafen
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Undeafen";
                case "French":
                    return "Rétablir le son";
                case "Spanish":
                    return "Restaurar audio";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Phrased as a state ('Camera on'), not as an action. ScreenshareOn below uses an action verb
    /// instead.
    /// </summary>
    public string ChatServer_CameraOn
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Camera on";
                case "French":
                    return "Caméra activée";
                case "Spanish":
                    return "Cámara activada";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// State wording paired with CameraOn. The French and Spanish past participles are feminine,
    /// agreeing with 'caméra' and 'cámara'.
    /// </summary>
    public string ChatServer_CameraOff
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Camera off";
                case "French":
                    return "Caméra désactivée";
                case "Spanish":
                    return "Cámara desactivada";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Action wording ('Share screen') despite the On suffix, unlike CameraOn's state wording.
    /// French 'l’écran' uses the typographic apostrophe.
    /// </summary>
    public string ChatServer_ScreenshareOn
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Share screen";
                case "French":
                    return "Partager l’écran";
                case "Spanish":
                    return "Compartir pantalla";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Action wording ('Stop sharing'), paired with ScreenshareOn.
    /// </summary>
    public string ChatServer_ScreenshareOff
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Stop sharing";
                case "French":
                    return "Arrêter le partage";
                case "Spanish":
                    return "Dejar de compartir";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Command label. ResetLocalSuccess below is the matching full-sentence confirmation.
    /// </summary>
    public string ChatServer_ResetLocalServer
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Reset local server";
                case "French":
                    return "Réinitialiser le serveur local";
                case "Spanish":
                    return "Restablecer servidor local";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Confirmation ending with a full stop, in the same style as ReportSent and BlockDone.
    /// </summary>
    public string ChatServer_ResetLocalSuccess
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Local server reset.";
                case "French":
                    return "Serveur local réinitialisé.";
                case "Spanish":
                    return "Servidor local restablecido.";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// French 'Canaux' is the plural of 'canal', the noun used in DeleteConfirmBody's 'ce canal'.
    /// </summary>
    public string ChatServer_OpenChannels
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Channels";
                case "French":
                    return "Canaux";
                case "Spanish":
                    return "Canales";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Same words as ChatServer_MentionMembers, but kept as a separate entry.
    /// </summary>
    public string ChatServer_OpenMembers
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Members";
                case "French":
                    return "Membres";
                case "Spanish":
                    return "Miembros";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Says 'Close panel', distinct from ChatServer_ReactionClose's plain 'Close'.
    /// </summary>
    public string ChatServer_ClosePanel
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Close panel";
                case "French":
                    return "Fermer le panneau";
                case "Spanish":
                    return "Cerrar panel";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// French 'Réduire' and Spanish 'Contraer' both mean to shrink or fold the members list.
    /// </summary>
    public string ChatServer_CollapseMembers
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Collapse members";
                case "French":
                    return "Réduire les membres";
                case "Spanish":
                    return "Contraer miembros";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Although the property name is short, every language names the server ('Server settings',
    /// 'Paramètres du serveur', 'Ajustes del servidor').
    /// </summary>
    public string ChatServer_Settings
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Server settings";
                case "French":
                    return "Paramètres du serveur";
                case "Spanish":
                    return "Ajustes del servidor";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// English spells 'License' and French 'Licence'; Spanish uses 'Licencia'.
    /// </summary>
    public string ChatServer_License
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "License";
                case "French":
                    return "Licence";
                case "Spanish":
                    return "Licencia";
            }

            return "[NO TRANSLATION]";
        }
    }

    #endregion

    #region Chat server — More panel (member)

    /// <summary>
    /// Single word; Spanish 'Más' carries an accent.
    /// </summary>
    public string ChatServer_More
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "More";
                case "French":
                    return "Plus";
                case "Spanish":
                    return "Más";
            }

            return "[NO TRANSLATION]";
        }
    }

    #endregion

    #region Chat server — soft-deleted message

    /// <summary>
    /// Wording without an actor. MessageDeletedBy below adds the name of whoever deleted the
    /// message.
    /// </summary>
    public string ChatServer_MessageDeleted
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Message deleted";
                case "French":
                    return "Message supprimé";
                case "Spanish":
                    return "Mensaje eliminado";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Appends the caller's name to a translated phrase. For example, "Host" gives "Message
    /// supprimé par Host" in French, and null gives "Message deleted by " in English.
    /// </summary>
    public string ChatServer_MessageDeletedBy(string name)
    {
        switch (this.InstanceLanguage)
        {
            case "English":
                return $"Message deleted by {name}";
            case "French":
                return $"Message supprimé par {name}";
            case "Spanish":
                return $"Mensaje eliminado por {name}";
        }

        // The name is not included in the fallback text.
        return "[NO TRANSLATION]";
    }

    /// <summary>
    /// Forms a pair with HideDeletedContent; in each language the two differ only in the verb
    /// (Show/Hide, Afficher/Masquer, Mostrar/Ocultar).
    /// </summary>
    public string ChatServer_ShowDeletedContent
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Show deleted message";
                case "French":
                    return "Afficher le message supprimé";
                case "Spanish":
                    return "Mostrar el mensaje eliminado";
            }

            return "[NO TRANSLATION]";
        }
    }

    /// <summary>
    /// Counterpart of ShowDeletedContent, keeping the same object phrase so the two texts read as a
    /// toggle.
    /// </summary>
    public string ChatServer_HideDeletedContent
    {
        get
        {
            switch (this.InstanceLanguage)
            {
                case "English":
                    return "Hide deleted message";
                case "French":
                    return "Masquer le message supprimé";
                case "Spanish":
                    return "Ocultar el mensaje eliminado";
            }

            return "[NO TRANSLATION]";
        }
    }

    #endregion
}
