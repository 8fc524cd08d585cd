/*
 * Supplies interface text in English, French and Spanish for a chat server's settings page
 * (content filter, alias, storage and deletion), its license and plan-change screens, the
 * workspace mode switcher, and sign-in and estimate labels. Every member is a read-only string
 * worked out on each read by switching on InstanceLanguage. Because nothing is cached, a change of
 * language shows up on the very next read with no refresh step. The switch uses exact,
 * case-sensitive string equality, so "english" or a null language both fall through to the "[NO
 * TRANSLATION]" marker rather than to English. No member keeps state or reads another member, so
 * they can be read in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelvaVo.ResourceRepositories;

public partial class EntityLocales
{
    /// <summary>
    /// The range 1 to 64 is written as a literal in all three languages. A change to the allowed
    /// list-name length has to be repeated in each string, or the languages will state different
    /// limits.
    /// </summary>
    public string ChatSettings_ContentFilterError_NameInvalid => InstanceLanguage switch
    {
        "English" => "Enter a list name between 1 and 64 characters.",
        "French" => "Saisissez un nom de liste de 1 à 64 caractères.",
        "Spanish" => "Escribe un nombre de lista de 1 a 64 caracteres.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Kept apart from NameInvalid so a duplicate name and a badly formed name give different
    /// messages. For example, a 10-character name that another list already uses gets this text,
    /// not the length rule.
    /// </summary>
    public string ChatSettings_ContentFilterError_NameTaken => InstanceLanguage switch
    {
        "English" => "A content filter list already uses that name.",
        "French" => "Une liste de filtre de contenu porte déjà ce nom.",
        "Spanish" => "Una lista del filtro de contenido ya usa ese nombre.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// States two limits at once: a length of 1 to 100 characters and at most 8 words. A term that
    /// breaks either limit gets the same text, so the message does not say which one failed. A
    /// 9-word term of 40 characters and a 120-character single word both land here.
    /// </summary>
    public string ChatSettings_ContentFilterError_TermInvalid => InstanceLanguage switch
    {
        "English" => "A term must be 1 to 100 characters and at most 8 words.",
        "French" => "Un terme doit faire de 1 à 100 caractères et 8 mots au plus.",
        "Spanish" => "Un término debe tener de 1 a 100 caracteres y como máximo 8 palabras.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Names no cause at all. It fits any content filter update failure that the name and term
    /// messages above do not describe.
    /// </summary>
    public string ChatSettings_ContentFilterError_Generic => InstanceLanguage switch
    {
        "English" => "The content filter could not be updated.",
        "French" => "Le filtre de contenu n'a pas pu être mis à jour.",
        "Spanish" => "No se pudo actualizar el filtro de contenido.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// This is a title for the terms document only. The value is the document's name in each
    /// language, not its content.
    /// </summary>
    public string PolicyTermsOfService => InstanceLanguage switch
    {
        "English" => "Terms of Service",
        "French" => "Conditions d'utilisation",
        "Spanish" => "Términos del servicio",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Same pattern as PolicyTermsOfService. Only the title is localized here.
    /// </summary>
    public string PolicyPrivacyPolicy => InstanceLanguage switch
    {
        "English" => "Privacy Policy",
        "French" => "Politique de confidentialité",
        "Spanish" => "Política de privacidad",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Heading text only. Its three arms have no placeholders and take no input.
    /// </summary>
    public string ChatSettings_AccountHeading => InstanceLanguage switch
    {
        "English" => "Server account",
        "French" => "Compte du serveur",
        "Spanish" => "Cuenta del servidor",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// All three arms hold the same word. They stay separate so that one language can change
    /// without touching the others. A language outside the three still gets the marker, not
    /// "Alias".
    /// </summary>
    public string ChatSettings_AliasLabel => InstanceLanguage switch
    {
        "English" => "Alias",
        "French" => "Alias",
        "Spanish" => "Alias",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Covers a clash with another member's alias. A clash with a username has its own text next,
    /// so the two causes can be told apart.
    /// </summary>
    public string ChatSettings_AliasTaken => InstanceLanguage switch
    {
        "English" => "Another member already uses this alias.",
        "French" => "Un autre membre utilise déjà cet alias.",
        "Spanish" => "Otro miembro ya usa este alias.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The companion to AliasTaken: here the alias equals someone's username rather than their
    /// alias.
    /// </summary>
    public string ChatSettings_AliasMatchesUsername => InstanceLanguage switch
    {
        "English" => "This alias matches another member's username.",
        "French" => "Cet alias correspond au nom d’un autre membre.",
        "Spanish" => "Este alias coincide con el nombre de otro miembro.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Gives the allowed character kinds and the 2-to-32 length in every language. For example, a
    /// one-letter alias, or one that contains a period, falls outside what this text describes.
    /// </summary>
    public string ChatSettings_AliasInvalid => InstanceLanguage switch
    {
        "English" => "Use 2 to 32 letters, digits, spaces, underscores or hyphens.",
        "French" => "Utilisez 2 à 32 lettres, chiffres, espaces, traits de soulignement ou tirets.",
        "Spanish" => "Use de 2 a 32 letras, dígitos, espacios, guiones bajos o guiones.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The words "now uses" fit an alias that was fine when chosen and conflicts only later. That
    /// is unlike AliasTaken, which reads as a rejection at the moment of choosing.
    /// </summary>
    public string ChatSettings_AliasConflictNotice => InstanceLanguage switch
    {
        "English" => "Another member now uses this name. Choose a new alias.",
        "French" => "Un autre membre utilise maintenant ce nom. Choisissez un nouvel alias.",
        "Spanish" => "Otro miembro usa ahora este nombre. Elija un alias nuevo.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Heading text only, shown above the storage figures.
    /// </summary>
    public string ChatSettings_StorageHeading => InstanceLanguage switch
    {
        "English" => "Storage",
        "French" => "Stockage",
        "Spanish" => "Almacenamiento",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Says usage is not available for this server, as opposed to a usage of zero. This keeps a
    /// missing value from reading as an empty disk.
    /// </summary>
    public string ChatSettings_StorageUnavailable => InstanceLanguage switch
    {
        "English" => "Storage usage is not available for this server.",
        "French" => "L’utilisation du stockage n’est pas disponible pour ce serveur.",
        "Spanish" => "El uso de almacenamiento no está disponible para este servidor.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// GiB is a binary unit: 1 GiB = 1,073,741,824 bytes. A figure placed next to this label must
    /// be in that unit, not in decimal gigabytes of 1,000,000,000 bytes.
    /// </summary>
    public string ChatSettings_StorageAllocated => InstanceLanguage switch
    {
        "English" => "Allocated GiB",
        "French" => "GiB alloués",
        "Spanish" => "GiB asignados",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Same unit as ChatSettings_StorageAllocated, so used and allocated figures can be compared
    /// directly.
    /// </summary>
    public string ChatSettings_StorageUsed => InstanceLanguage switch
    {
        "English" => "Used GiB",
        "French" => "GiB utilisés",
        "Spanish" => "GiB usados",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Tells the user to connect to the chat server first, which is why channel, role and member
    /// management is not offered yet.
    /// </summary>
    public string ChatSettings_EdgeUnavailable => InstanceLanguage switch
    {
        "English" => "Connect to the chat server to manage channels, roles, and members.",
        "French" => "Connectez-vous au serveur de chat pour gérer les canaux, les rôles et les membres.",
        "Spanish" => "Conéctese al servidor de chat para gestionar canales, roles y miembros.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Heading text only.
    /// </summary>
    public string ChatSettings_ManagementHeading => InstanceLanguage switch
    {
        "English" => "Management",
        "French" => "Gestion",
        "Spanish" => "Administración",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Label text only, with no placeholder for the current name.
    /// </summary>
    public string ChatSettings_EditName => InstanceLanguage switch
    {
        "English" => "Edit name",
        "French" => "Modifier le nom",
        "Spanish" => "Editar el nombre",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Heading for the deletion section. The dialog title below is worded as a question instead.
    /// </summary>
    public string ChatSettings_DeleteHeading => InstanceLanguage switch
    {
        "English" => "Delete server",
        "French" => "Supprimer le serveur",
        "Spanish" => "Eliminar el servidor",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// One of two impact texts that differ by hosting kind. This one names a virtual machine, while
    /// the pooled text names a stopped instance and adds that other servers are unaffected. The
    /// text shown should match the server's hosting kind.
    /// </summary>
    public string ChatSettings_DeleteImpactDedicated => InstanceLanguage switch
    {
        "English" => "The virtual machine, its volume, and DNS are destroyed.",
        "French" => "La machine virtuelle, son volume et le DNS sont détruits.",
        "Spanish" => "La máquina virtual, su volumen y el DNS se destruyen.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The pooled counterpart to ChatSettings_DeleteImpactDedicated. Only this instance is stopped,
    /// and the sentence about other servers is what sets it apart.
    /// </summary>
    public string ChatSettings_DeleteImpactPooled => InstanceLanguage switch
    {
        "English" => "The instance is stopped and its volume and DNS are destroyed. Other servers are unaffected.",
        "French" => "L'instance est arrêtée et son volume et le DNS sont détruits. Les autres serveurs ne sont pas affectés.",
        "Spanish" => "La instancia se detiene y su volumen y el DNS se destruyen. Los demás servidores no se ven afectados.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Promises a refund to the card only for unused time paid by card. Any other unused credit is
    /// left to review by staff, so the text commits to no automatic refund for it.
    /// </summary>
    public string ChatSettings_DeleteBillingPaid => InstanceLanguage switch
    {
        "English" => "Unused time paid by card will be refunded to that card. Any other unused credit is reviewed by our team.",
        "French" => "Le temps non utilisé payé par carte sera remboursé sur cette carte. Tout autre crédit non utilisé est examiné par notre équipe.",
        "Spanish" => "El tiempo no usado pagado con tarjeta se reembolsará a esa tarjeta. Cualquier otro crédito no usado lo revisa nuestro equipo.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// A short billing line for a server that carries no charge.
    /// </summary>
    public string ChatSettings_DeleteBillingFree => InstanceLanguage switch
    {
        "English" => "No charge",
        "French" => "Aucun frais",
        "Spanish" => "Sin cargo",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Three clauses separated by semicolons: payment is not completed, nothing is charged, and a
    /// payment that arrives later is reversed automatically.
    /// </summary>
    public string ChatSettings_DeleteBillingAwaitingPayment => InstanceLanguage switch
    {
        "English" => "Payment not completed; nothing is charged; a late payment is reversed automatically.",
        "French" => "Paiement non terminé ; aucun montant n'est facturé ; un paiement tardif est annulé automatiquement.",
        "Spanish" => "Pago no completado; no se cobra nada; un pago tardío se revierte automáticamente.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// A generic in-progress notice with no hosting detail. The two variants that follow add the
    /// release of cloud resources.
    /// </summary>
    public string ChatSettings_DeleteDeleting => InstanceLanguage switch
    {
        "English" => "This server is being deleted.",
        "French" => "Ce serveur est en cours de suppression.",
        "Spanish" => "Este servidor se está eliminando.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Adds the release of cloud resources to ChatSettings_DeleteDeleting. It fits dedicated
    /// hosting.
    /// </summary>
    public string ChatSettings_DeleteDeletingDedicated => InstanceLanguage switch
    {
        "English" => "This server is being deleted. Cloud resources are being released.",
        "French" => "Ce serveur est en cours de suppression. Les ressources cloud sont en cours de libération.",
        "Spanish" => "Este servidor se está eliminando. Se están liberando los recursos en la nube.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Same as the dedicated variant plus the sentence about other servers, matching
    /// ChatSettings_DeleteImpactPooled.
    /// </summary>
    public string ChatSettings_DeleteDeletingPooled => InstanceLanguage switch
    {
        "English" => "This server is being deleted. Cloud resources are being released. Other servers are unaffected.",
        "French" => "Ce serveur est en cours de suppression. Les ressources cloud sont en cours de libération. Les autres serveurs ne sont pas affectés.",
        "Spanish" => "Este servidor se está eliminando. Se están liberando los recursos en la nube. Los demás servidores no se ven afectados.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Past tense, for a server whose deletion has finished. Compare it with the in-progress texts
    /// above.
    /// </summary>
    public string ChatSettings_DeleteDestroyed => InstanceLanguage switch
    {
        "English" => "This server has been deleted.",
        "French" => "Ce serveur a été supprimé.",
        "Spanish" => "Este servidor se ha eliminado.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Button text that leads back to the chat.
    /// </summary>
    public string ChatSettings_DeleteGoHome => InstanceLanguage switch
    {
        "English" => "Back to chat",
        "French" => "Retour au chat",
        "Spanish" => "Volver al chat",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Worded as a question, unlike ChatSettings_DeleteHeading. It is the title of the confirming
    /// dialog.
    /// </summary>
    public string ChatSettings_DeleteDialogTitle => InstanceLanguage switch
    {
        "English" => "Delete this server?",
        "French" => "Supprimer ce serveur ?",
        "Spanish" => "¿Eliminar este servidor?",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// "This name" refers to a server name shown beside the hint. The string does not contain the
    /// name itself.
    /// </summary>
    public string ChatSettings_DeleteConfirmHint => InstanceLanguage switch
    {
        "English" => "Type this name to confirm.",
        "French" => "Saisissez ce nom pour confirmer.",
        "Spanish" => "Escriba este nombre para confirmar.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// A field label only. The text the user types is checked against the name, and a failed check
    /// matches ChatSettings_DeleteConfirmMismatch.
    /// </summary>
    public string ChatSettings_DeleteConfirmLabel => InstanceLanguage switch
    {
        "English" => "Confirmation",
        "French" => "Confirmation",
        "Spanish" => "Confirmación",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Says deletion is complete, whereas ChatSettings_DeleteStarted says it has begun and
    /// resources are still being released. The first fits a finished result and the second an
    /// ongoing one.
    /// </summary>
    public string ChatSettings_DeleteSucceeded => InstanceLanguage switch
    {
        "English" => "Server deleted.",
        "French" => "Serveur supprimé.",
        "Spanish" => "Servidor eliminado.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Two clauses joined by a semicolon in every language.
    /// </summary>
    public string ChatSettings_DeleteStarted => InstanceLanguage switch
    {
        "English" => "Deletion started; cloud resources are being released.",
        "French" => "Suppression commencée ; les ressources cloud sont en cours de libération.",
        "Spanish" => "Eliminación iniciada; se están liberando los recursos en la nube.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Reports that the server was not found, which is distinct from a refusal (DeleteDenied) and
    /// from a failure (DeleteFailed).
    /// </summary>
    public string ChatSettings_DeleteNotFound => InstanceLanguage switch
    {
        "English" => "This server was not found.",
        "French" => "Ce serveur est introuvable.",
        "Spanish" => "No se encontró este servidor.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// States that only the owner may delete the server. That makes it a permanent refusal, so it
    /// carries no advice to retry.
    /// </summary>
    public string ChatSettings_DeleteDenied => InstanceLanguage switch
    {
        "English" => "Only the server owner can delete this server.",
        "French" => "Seul le propriétaire du serveur peut le supprimer.",
        "Spanish" => "Solo el propietario del servidor puede eliminarlo.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Reports that the typed confirmation differs from the server name, matching the hint in
    /// ChatSettings_DeleteConfirmHint.
    /// </summary>
    public string ChatSettings_DeleteConfirmMismatch => InstanceLanguage switch
    {
        "English" => "The confirmation does not match the server name.",
        "French" => "La confirmation ne correspond pas au nom du serveur.",
        "Spanish" => "La confirmación no coincide con el nombre del servidor.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Advises retrying after a moment, which fits a temporary condition rather than a permanent
    /// refusal like DeleteDenied.
    /// </summary>
    public string ChatSettings_DeleteBusy => InstanceLanguage switch
    {
        "English" => "This server is busy. Try again in a moment.",
        "French" => "Ce serveur est occupé. Réessayez dans un instant.",
        "Spanish" => "Este servidor está ocupado. Inténtelo de nuevo en un momento.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Advises retrying at once with no wait, unlike DeleteBusy.
    /// </summary>
    public string ChatSettings_DeleteFailed => InstanceLanguage switch
    {
        "English" => "The server could not be deleted. Try again.",
        "French" => "Le serveur n'a pas pu être supprimé. Réessayez.",
        "Spanish" => "No se pudo eliminar el servidor. Inténtelo de nuevo.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Screen title text only.
    /// </summary>
    public string ChatLicense_Title => InstanceLanguage switch
    {
        "English" => "License",
        "French" => "Licence",
        "Spanish" => "Licencia",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// French uses "Offre" for plan here and in every other plan text in this file, so the wording
    /// stays the same across the license screen.
    /// </summary>
    public string ChatLicense_PlanHeading => InstanceLanguage switch
    {
        "English" => "Plan",
        "French" => "Offre",
        "Spanish" => "Plan",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Label for the billing period. The weekly and monthly price labels that follow name the two
    /// price kinds.
    /// </summary>
    public string ChatLicense_Period => InstanceLanguage switch
    {
        "English" => "Billing period",
        "French" => "Période de facturation",
        "Spanish" => "Periodo de facturación",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Paired with ChatLicense_MonthlyPrice. Only the label changes, and no amount or currency is
    /// formatted here.
    /// </summary>
    public string ChatLicense_WeeklyPrice => InstanceLanguage switch
    {
        "English" => "Weekly price",
        "French" => "Prix hebdomadaire",
        "Spanish" => "Precio semanal",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Label only. The amount and its currency are not part of this text.
    /// </summary>
    public string ChatLicense_MonthlyPrice => InstanceLanguage switch
    {
        "English" => "Monthly price",
        "French" => "Prix mensuel",
        "Spanish" => "Precio mensual",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Label for a limit on user count. The limit itself is not included in the string.
    /// </summary>
    public string ChatLicense_LimitUsers => InstanceLanguage switch
    {
        "English" => "User limit",
        "French" => "Limite d’utilisateurs",
        "Spanish" => "Límite de usuarios",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The unit is messages per day, so a figure shown with this label must be counted over one
    /// day.
    /// </summary>
    public string ChatLicense_LimitMessages => InstanceLanguage switch
    {
        "English" => "Messages per day",
        "French" => "Messages par jour",
        "Spanish" => "Mensajes por día",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Button text that starts cancelling the plan.
    /// </summary>
    public string ChatLicense_Cancel => InstanceLanguage switch
    {
        "English" => "Cancel plan",
        "French" => "Annuler l’offre",
        "Spanish" => "Cancelar plan",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Title of the cancel dialog, worded as a question.
    /// </summary>
    public string ChatLicense_CancelTitle => InstanceLanguage switch
    {
        "English" => "Cancel this plan?",
        "French" => "Annuler cette offre ?",
        "Spanish" => "¿Cancelar este plan?",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Tells the user that cancelling does not end the plan at once: it stays active until the
    /// current period ends.
    /// </summary>
    public string ChatLicense_CancelBody => InstanceLanguage switch
    {
        "English" => "The plan stays active until the end of the current period.",
        "French" => "L’offre reste active jusqu’à la fin de la période en cours.",
        "Spanish" => "El plan sigue activo hasta el final del periodo actual.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Confirmation text with a final period. The state label ChatLicense_State_CancelScheduled is
    /// a separate member without one.
    /// </summary>
    public string ChatLicense_CancelScheduled => InstanceLanguage switch
    {
        "English" => "Cancellation scheduled.",
        "French" => "Annulation planifiée.",
        "Spanish" => "Cancelación programada.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The date is inserted as given, with no formatting, so the caller must pass it already
    /// formatted for the language. A null date becomes an empty string in the interpolation, and
    /// the fallback arm ignores the date altogether. For example, "2 June" gives "Cancels on 2
    /// June." in English.
    /// </summary>
    public string ChatLicense_CancelAt(string date) => InstanceLanguage switch
    {
        "English" => $"Cancels on {date}.",
        "French" => $"Annulation le {date}.",
        "Spanish" => $"Se cancela el {date}.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Heading for the usage figures that follow.
    /// </summary>
    public string ChatLicense_UsageHeading => InstanceLanguage switch
    {
        "English" => "Usage",
        "French" => "Utilisation",
        "Spanish" => "Uso",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Label for a count of licensed servers.
    /// </summary>
    public string ChatLicense_MetricSlots => InstanceLanguage switch
    {
        "English" => "Licensed servers",
        "French" => "Serveurs sous licence",
        "Spanish" => "Servidores con licencia",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Label for a count of members.
    /// </summary>
    public string ChatLicense_MetricMembers => InstanceLanguage switch
    {
        "English" => "Members",
        "French" => "Membres",
        "Spanish" => "Miembros",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Asks the user to remove members first. It gives no count and does not name the plan's member
    /// limit.
    /// </summary>
    public string ChatChangePlan_TooManyMembers => InstanceLanguage switch
    {
        "English" => "Remove members before switching to this plan.",
        "French" => "Retirez des membres avant de passer à cette offre.",
        "Spanish" => "Quita miembros antes de cambiar a este plan.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// One of three plan-change rules stated by these texts. Free is closed once a server has had
    /// any paid plan. Shared hosting is closed once it has used dedicated hosting. A lower paid
    /// plan is never allowed.
    /// </summary>
    public string ChatChangePlan_FreeNotAvailableAfterPaid => InstanceLanguage switch
    {
        "English" => "The Free plan isn't available after a server has had a paid plan.",
        "French" => "L'offre gratuite n'est plus disponible après qu'un serveur a eu une offre payante.",
        "Spanish" => "El plan gratuito no está disponible después de que un servidor haya tenido un plan de pago.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The hosting-kind rule: shared-hosting plans are not available after dedicated hosting has
    /// been used.
    /// </summary>
    public string ChatChangePlan_PooledNotAvailableAfterDedicated => InstanceLanguage switch
    {
        "English" => "Shared-hosting plans aren't available after a server has used dedicated hosting.",
        "French" => "Les offres en hébergement partagé ne sont plus disponibles après qu'un serveur a utilisé l'hébergement dédié.",
        "Spanish" => "Los planes de alojamiento compartido no están disponibles después de que un servidor haya usado alojamiento dedicado.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Blocks a move to a lower paid plan. It says nothing about Free, which the message above
    /// covers.
    /// </summary>
    public string ChatChangePlan_LowerPaidNotAvailable => InstanceLanguage switch
    {
        "English" => "You can't switch to a lower paid plan.",
        "French" => "Vous ne pouvez pas passer à une offre payante inférieure.",
        "Spanish" => "No puedes cambiar a un plan de pago inferior.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Warns in advance about both one-way rules at once: no return to shared hosting and no return
    /// to Free.
    /// </summary>
    public string ChatChangePlan_DedicatedNoReturnNotice => InstanceLanguage switch
    {
        "English" => "After you move to dedicated hosting, you can't go back to shared hosting or to the Free plan.",
        "French" => "Une fois passé à l'hébergement dédié, vous ne pourrez plus revenir à l'hébergement partagé ni à l'offre gratuite.",
        "Spanish" => "Después de pasar al alojamiento dedicado, no podrás volver al alojamiento compartido ni al plan gratuito.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// An acknowledgment sentence in the first person for the user to confirm. It mentions only
    /// shared hosting, not Free.
    /// </summary>
    public string ChatChangePlan_DedicatedNoReturnAck => InstanceLanguage switch
    {
        "English" => "I understand I can't go back to shared hosting.",
        "French" => "Je comprends que je ne pourrai pas revenir à l'hébergement partagé.",
        "Spanish" => "Entiendo que no podré volver al alojamiento compartido.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Heading text only.
    /// </summary>
    public string ChatLicense_CompareHeading => InstanceLanguage switch
    {
        "English" => "Compare plans",
        "French" => "Comparer les offres",
        "Spanish" => "Comparar planes",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The first of eight state labels, Free through Unknown.
    /// </summary>
    public string ChatLicense_State_Free => InstanceLanguage switch
    {
        "English" => "Free",
        "French" => "Gratuit",
        "Spanish" => "Gratis",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Present-participle wording, for a plan that is being activated.
    /// </summary>
    public string ChatLicense_State_Activating => InstanceLanguage switch
    {
        "English" => "Activating",
        "French" => "Activation",
        "Spanish" => "Activando",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Label for a plan in the active state.
    /// </summary>
    public string ChatLicense_State_Active => InstanceLanguage switch
    {
        "English" => "Active",
        "French" => "Actif",
        "Spanish" => "Activo",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The state label, without a final period, as distinct from the confirmation
    /// ChatLicense_CancelScheduled.
    /// </summary>
    public string ChatLicense_State_CancelScheduled => InstanceLanguage switch
    {
        "English" => "Cancel scheduled",
        "French" => "Annulation planifiée",
        "Spanish" => "Cancelación programada",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Label for a plan whose payment is past due.
    /// </summary>
    public string ChatLicense_State_PastDue => InstanceLanguage switch
    {
        "English" => "Past due",
        "French" => "En retard",
        "Spanish" => "Vencido",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Past tense, for a plan that has already ended. That differs from CancelScheduled, where the
    /// plan is still running.
    /// </summary>
    public string ChatLicense_State_Canceled => InstanceLanguage switch
    {
        "English" => "Canceled",
        "French" => "Annulé",
        "Spanish" => "Cancelado",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// All three arms read much the same, but each language keeps its own arm.
    /// </summary>
    public string ChatLicense_State_Error => InstanceLanguage switch
    {
        "English" => "Error",
        "French" => "Erreur",
        "Spanish" => "Error",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Text for a state that matches none of the other seven labels.
    /// </summary>
    public string ChatLicense_State_Unknown => InstanceLanguage switch
    {
        "English" => "Unknown",
        "French" => "Inconnu",
        "Spanish" => "Desconocido",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Name of the switcher control. ChangeWorkspaceMode below is the action label for it.
    /// </summary>
    public string MacroserviceSwitcher => InstanceLanguage switch
    {
        "English" => "Workspace mode",
        "French" => "Mode d'espace de travail",
        "Spanish" => "Modo de espacio de trabajo",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Label text only.
    /// </summary>
    public string EInvoicing => InstanceLanguage switch
    {
        "English" => "E-Invoicing",
        "French" => "Facturation électronique",
        "Spanish" => "Facturación electrónica",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Prompt asking the user to choose a primary workload.
    /// </summary>
    public string SelectYourPrimaryWorkload => InstanceLanguage switch
    {
        "English" => "Select your primary workload",
        "French" => "Sélectionnez votre charge de travail principale",
        "Spanish" => "Seleccione su carga de trabajo principal",
        _ => "[NO TRANSLATION]"
    };

    public string DefaultWorkloadConfirmTitle => InstanceLanguage switch
    {
        "English" => "Set as default workspace?",
        "French" => "Définir comme espace de travail par défaut\u00A0?",
        "Spanish" => "¿Establecer como espacio de trabajo predeterminado?",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Sets out the condition for the default: it applies only when no other page is restored at
    /// sign-in, and it can be changed later from the switcher.
    /// </summary>
    public string DefaultWorkloadConfirmBody => InstanceLanguage switch
    {
        "English" => "This becomes your default workspace for future sign-ins when nothing else is restored. You can change it later from the workspace mode switcher.",
        "French" => "Ceci devient votre espace de travail par défaut pour les prochaines connexions lorsqu'aucune autre page n'est restaurée. Vous pourrez le modifier plus tard depuis le sélecteur de mode.",
        "Spanish" => "Esto será su espacio de trabajo predeterminado en futuros inicios de sesión cuando no se restaure otra página. Puede cambiarlo más tarde en el selector de modo.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Button text. The shorter DefaultWorkspaceMode below is a marker for the mode that is already
    /// the default.
    /// </summary>
    public string SetAsDefaultWorkspace => InstanceLanguage switch
    {
        "English" => "Set as default",
        "French" => "Définir par défaut",
        "Spanish" => "Establecer como predeterminado",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Label text only.
    /// </summary>
    public string DefaultWorkspaceMode => InstanceLanguage switch
    {
        "English" => "Default",
        "French" => "Par défaut",
        "Spanish" => "Predeterminado",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The getter body behaves the same as the expression-bodied members above; it is just written
    /// as a block.
    /// </summary>
    public string ChangeWorkspaceMode
    {
        get
        {
            return InstanceLanguage switch
            {
                "English" => "Change workspace mode",
                "French" => "Changer le mode d'espace de travail",
                "Spanish" => "Cambiar el modo de espacio de trabajo",
                _ => "[NO TRANSLATION]"
            };
        }
    }

    /// <summary>
    /// Button or link text for signing up.
    /// </summary>
    public string Register
    {
        get
        {
            return InstanceLanguage switch
            {
                "English" => "Register",
                "French" => "S'inscrire",
                "Spanish" => "Registrarse",
                _ => "[NO TRANSLATION]"
            };
        }
    }

    /// <summary>
    /// Field label only.
    /// </summary>
    public string Username
    {
        get
        {
            return InstanceLanguage switch
            {
                "English" => "Username",
                "French" => "Nom d'utilisateur",
                "Spanish" => "Nombre de usuario",
                _ => "[NO TRANSLATION]"
            };
        }
    }

    /// <summary>
    /// Field label only. It holds no password or hint text.
    /// </summary>
    public string Password
    {
        get
        {
            return InstanceLanguage switch
            {
                "English" => "Password",
                "French" => "Mot de passe",
                "Spanish" => "Contraseña",
                _ => "[NO TRANSLATION]"
            };
        }
    }

    /// <summary>
    /// French "Devis" and Spanish "Presupuestos" are the usual words for quote documents, not
    /// word-for-word translations.
    /// </summary>
    public string Estimates
    {
        get
        {
            return InstanceLanguage switch
            {
                "English" => "Estimates",
                "French" => "Devis",
                "Spanish" => "Presupuestos",
                _ => "[NO TRANSLATION]"
            };
        }
    }

    /// <summary>
    /// Button text for producing an estimate.
    /// </summary>
    public string GenerateEstimate
    {
        get
        {
            return InstanceLanguage switch
            {
                "English" => "Generate estimate",
                "French" => "Générer un devis",
                "Spanish" => "Generar presupuesto",
                _ => "[NO TRANSLATION]"
            };
        }
    }

    /// <summary>
    /// A failure message for PDF generation. It gives no cause.
    /// </summary>
    public string CouldNotGeneratePdf
    {
        get
        {
            return InstanceLanguage switch
            {
                "English" => "Could not generate pdf",
                "French" => "Impossible de générer le PDF",
                "Spanish" => "No se pudo generar el PDF",
                _ => "[NO TRANSLATION]"
            };
        }
    }

    /// <summary>
    /// English abbreviates the phrase, while French and Spanish write it out in full.
    /// </summary>
    public string ExclTax
    {
        get
        {
            return InstanceLanguage switch
            {
                "English" => "Excl. tax",
                "French" => "Hors taxes",
                "Spanish" => "Sin impuestos",
                _ => "[NO TRANSLATION]"
            };
        }
    }

    /// <summary>
    /// All three arms hold the same word, but the arms stay separate.
    /// </summary>
    public string Total
    {
        get
        {
            return InstanceLanguage switch
            {
                "English" => "Total",
                "French" => "Total",
                "Spanish" => "Total",
                _ => "[NO TRANSLATION]"
            };
        }
    }

    /// <summary>
    /// Label for a signature field or line.
    /// </summary>
    public string Signature
    {
        get
        {
            return InstanceLanguage switch
            {
                "English" => "Signature",
                "French" => "Signature",
                "Spanish" => "Firma",
                _ => "[NO TRANSLATION]"
            };
        }
    }

    /// <summary>
    /// Label text only. Any actual date is formatted elsewhere, unlike ChatLicense_CancelAt.
    /// </summary>
    public string Date
    {
        get
        {
            return InstanceLanguage switch
            {
                "English" => "Date",
                "French" => "Date",
                "Spanish" => "Fecha",
                _ => "[NO TRANSLATION]"
            };
        }
    }

    /// <summary>
    /// Column label for quantity.
    /// </summary>
    public string Units
    {
        get
        {
            return InstanceLanguage switch
            {
                "English" => "Units",
                "French" => "Unités",
                "Spanish" => "Unidades",
                _ => "[NO TRANSLATION]"
            };
        }
    }

    /// <summary>
    /// Column label for the product name.
    /// </summary>
    public string Product
    {
        get
        {
            return InstanceLanguage switch
            {
                "English" => "Product",
                "French" => "Produit",
                "Spanish" => "Producto",
                _ => "[NO TRANSLATION]"
            };
        }
    }

    /// <summary>
    /// The last label: its French and Spanish arms use the local words for templates.
    /// </summary>
    public string Templates
    {
        get
        {
            return InstanceLanguage switch
            {
                "English" => "Templates",
                "French" => "Modèles",
                "Spanish" => "Plantillas",
                _ => "[NO TRANSLATION]"
            };
        }
    }
}
