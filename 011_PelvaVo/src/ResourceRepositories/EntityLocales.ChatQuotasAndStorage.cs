/*
 * Supplies the display texts for task-board billing and quotas, chat hosting plans, chat quotas
 * and storage billing, in-app purchase offers and the French accredited-platform consent document,
 * choosing each text by the current InstanceLanguage value. Every member uses the same switch: an
 * exact, case-sensitive match on "English", "French" or "Spanish" returns that language's literal,
 * and any other value, null included, falls to the discard arm and returns "[NO TRANSLATION]".
 * Nothing is cached, so every read runs the switch again and follows the language in effect at
 * that moment. Methods with string parameters insert their arguments verbatim and leave number,
 * unit and currency formatting to the caller. Adding a language means adding an arm to every
 * member.
 */
namespace PelvaVo.ResourceRepositories;

public partial class EntityLocales
{
    /// <summary>
    /// The price and currency are literal text in each arm and are not read from billing data, so a
    /// price change must be made in all three languages; the French and Spanish texts put the euro
    /// sign after the amount.
    /// </summary>
    public string BoardsBaseLicensePrice => InstanceLanguage switch
    {
        "English" => "Base license: €5 / month",
        "French" => "Licence de base : 5 € / mois",
        "Spanish" => "Licencia base: 5 € / mes",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// The label says cancellation takes effect at period end, and BoardsCancelLicenseConfirmBody
    /// and BoardsCancelScheduledSuccess say the same, so these three texts should change together.
    /// </summary>
    public string BoardsCancelLicense => InstanceLanguage switch
    {
        "English" => "Cancel at period end",
        "French" => "Annuler en fin de période",
        "Spanish" => "Cancelar al final del período",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// French keeps a space before the question mark and Spanish opens with an inverted question
    /// mark, and both are part of the literals.
    /// </summary>
    public string BoardsCancelLicenseConfirmTitle => InstanceLanguage switch
    {
        "English" => "Cancel Boards license?",
        "French" => "Annuler la licence Boards ?",
        "Spanish" => "¿Cancelar la licencia de Boards?",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Tells the user that access continues until the current billing period ends and then falls
    /// back to the free allowances, which matches the period-end wording of BoardsCancelLicense.
    /// </summary>
    public string BoardsCancelLicenseConfirmBody => InstanceLanguage switch
    {
        "English" => "Boards remains active until the end of the current billing period, then returns to the free allowances.",
        "French" => "Boards reste actif jusqu'à la fin de la période de facturation en cours, puis revient aux allocations gratuites.",
        "Spanish" => "Boards permanece activo hasta el final del período de facturación actual y luego vuelve a las asignaciones gratuitas.",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Confirms that cancellation was scheduled for period end, not carried out immediately.
    /// </summary>
    public string BoardsCancelScheduledSuccess => InstanceLanguage switch
    {
        "English" => "Boards cancellation scheduled for period end.",
        "French" => "Annulation Boards planifiée pour la fin de période.",
        "Spanish" => "Cancelación de Boards programada para el final del período.",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Reports activation as still pending rather than failed, and sends the user to refresh later
    /// instead of offering a retry.
    /// </summary>
    public string BoardsActivationPollTimeout => InstanceLanguage switch
    {
        "English" => "Activation is still pending. Refresh later to see the updated license status.",
        "French" => "L'activation est toujours en cours. Actualisez plus tard pour voir l'état de licence mis à jour.",
        "Spanish" => "La activación sigue pendiente. Actualice más tarde para ver el estado de la licencia.",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// BoardsTasksMetric and BoardsEmailsMetric are bare metric names; "SLA" stays untranslated in
    /// all three languages.
    /// </summary>
    public string BoardsTasksMetric => InstanceLanguage switch
    {
        "English" => "Board tasks",
        "French" => "Tâches de tableau",
        "Spanish" => "Tareas de tablero",
        _ => "[NO TRANSLATION]",
    };

    public string BoardsEmailsMetric => InstanceLanguage switch
    {
        "English" => "SLA emails",
        "French" => "E-mails SLA",
        "Spanish" => "Correos SLA",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// The three language arms are identical, so the language only decides between the fraction and
    /// the placeholder: used "12" and included "50" give "12 / 50", while an unrecognised language
    /// returns "[NO TRANSLATION]" and drops both numbers.
    /// </summary>
    public string BoardsUsageOfAllowance(string used, string included) => InstanceLanguage switch
    {
        "English" => $"{used} / {included}",
        "French" => $"{used} / {included}",
        "Spanish" => $"{used} / {included}",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Carries no numbers; the counts themselves come from BoardsUsageOfAllowance.
    /// </summary>
    public string BoardsUsageProgress => InstanceLanguage switch
    {
        "English" => "Usage progress",
        "French" => "Progression d'utilisation",
        "Spanish" => "Progreso de uso",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Title, body and action text for the task-limit case form one set: the body tells the user to
    /// activate billing, and BoardsQuotaExceededUpgrade labels the action as viewing billing.
    /// </summary>
    public string BoardsQuotaExceededTitle => InstanceLanguage switch
    {
        "English" => "Board task limit reached",
        "French" => "Limite de tâches atteinte",
        "Spanish" => "Límite de tareas alcanzado",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Names the organization, not the individual user, as the holder of the free allowance and
    /// ties the limit to the current period. Spanish uses the formal register here ("Su",
    /// "Active").
    /// </summary>
    public string BoardsQuotaExceededBody => InstanceLanguage switch
    {
        "English" => "Your organization has used the free board-task allowance for this period. Activate Boards billing to create more tasks.",
        "French" => "Votre organisation a utilisé l'allocation gratuite de tâches pour cette période. Activez la facturation Boards pour créer plus de tâches.",
        "Spanish" => "Su organización ha usado la asignación gratuita de tareas de este período. Active la facturación de Boards para crear más tareas.",
        _ => "[NO TRANSLATION]",
    };

    public string BoardsQuotaExceededUpgrade => InstanceLanguage switch
    {
        "English" => "View billing",
        "French" => "Voir la facturation",
        "Spanish" => "Ver facturación",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Section heading; BoardsReceiveEmailAlertsAssignedSla is the option text under it.
    /// </summary>
    public string BoardsEmailAlertsSection => InstanceLanguage switch
    {
        "English" => "Email alerts",
        "French" => "Alertes e-mail",
        "Spanish" => "Alertas por correo",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// The option covers only tasks assigned to the user that break their SLA, not every task on
    /// the board.
    /// </summary>
    public string BoardsReceiveEmailAlertsAssignedSla => InstanceLanguage switch
    {
        "English" => "Receive email alerts when assigned tasks violate SLA",
        "French" => "Recevoir des alertes e-mail lorsque les tâches assignées violent le SLA",
        "Spanish" => "Recibir alertas por correo cuando las tareas asignadas incumplan el SLA",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// The Dev, Test and Prod free plans and the pool plans display names independent of the
    /// environment key: DevFree, TestFree and ProdFree all render the same "VelleRex Free" text, so
    /// users cannot tell environments apart from this label alone.
    /// </summary>
    public string VelleRexLicensePlan_DevFree => InstanceLanguage switch
    {
        "English"   => "VelleRex Free",
        "French"    => "VelleRex Gratuit",
        "Spanish"   => "VelleRex Gratis",
        _           => "[NO TRANSLATION]",
    };
    
    /// <summary>
    /// Unlike the DevFree label, this plan label carries its monthly price as literal text, so that
    /// amount must be edited in every arm if it changes.
    /// </summary>
    public string VelleRexLicensePlan_DevPaid10 => InstanceLanguage switch
    {
        "English"   => "VelleRex €10 / month",
        "French"    => "VelleRex 10 € / mois",
        "Spanish"   => "VelleRex 10 € / mes",
        _           => "[NO TRANSLATION]",
    };
    
    /// <summary>
    /// Same text as DevFree and ProdFree in every language; changing one free-plan label without
    /// the others makes the environments show different names.
    /// </summary>
    public string VelleRexLicensePlan_TestFree => InstanceLanguage switch
    {
        "English"   => "VelleRex Free",
        "French"    => "VelleRex Gratuit",
        "Spanish"   => "VelleRex Gratis",
        _           => "[NO TRANSLATION]",
    };
    
    public string VelleRexLicensePlan_ProdFree => InstanceLanguage switch
    {
        "English"   => "VelleRex Free",
        "French"    => "VelleRex Gratuit",
        "Spanish"   => "VelleRex Gratis",
        _           => "[NO TRANSLATION]",
    };

    /// <summary>
    /// The English text uses the word "Shared", as ChatHosting_Shared does, but each text is a
    /// separate literal, so a wording change must be made in both places.
    /// </summary>
    public string VelleRexLicensePlan_PoolFree => InstanceLanguage switch
    {
        "English"   => "Shared Free",
        "French"    => "Partagé gratuit",
        "Spanish"   => "Compartido gratis",
        _           => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Identical in all three languages, so the result changes only when the language is
    /// unrecognised and the placeholder is returned.
    /// </summary>
    public string VelleRexLicensePlan_PoolFriendly => InstanceLanguage switch
    {
        "English"   => "Friendly",
        "French"    => "Friendly",
        "Spanish"   => "Friendly",
        _           => "[NO TRANSLATION]",
    };

    public string VelleRexLicensePlan_PoolPlus => InstanceLanguage switch
    {
        "English"   => "Plus",
        "French"    => "Plus",
        "Spanish"   => "Plus",
        _           => "[NO TRANSLATION]",
    };

    /// <summary>
    /// The paid plan labels are tier names with no price: Paid10, Paid24 and Paid50 give
    /// "Dedicated", "Dedicated Pro" and "Dedicated Unlimited" in English, unlike DevPaid10, which
    /// shows a price.
    /// </summary>
    public string VelleRexLicensePlan_Paid10 => InstanceLanguage switch
    {
        "English"   => "Dedicated",
        "French"    => "Dédié",
        "Spanish"   => "Dedicado",
        _           => "[NO TRANSLATION]",
    };

    public string VelleRexLicensePlan_Paid24 => InstanceLanguage switch
    {
        "English"   => "Dedicated Pro",
        "French"    => "Dédié Pro",
        "Spanish"   => "Dedicado Pro",
        _           => "[NO TRANSLATION]",
    };

    public string VelleRexLicensePlan_Paid50 => InstanceLanguage switch
    {
        "English"   => "Dedicated Unlimited",
        "French"    => "Dédié Illimité",
        "Spanish"   => "Dedicado Ilimitado",
        _           => "[NO TRANSLATION]",
    };

    /// <summary>
    /// ChatHosting_Dedicated has the same text as the Paid10 plan label in every language, but the
    /// two are separate literals and do not update each other.
    /// </summary>
    public string ChatHosting_Shared => InstanceLanguage switch
    {
        "English" => "Shared",
        "French" => "Partagé",
        "Spanish" => "Compartido",
        _ => "[NO TRANSLATION]",
    };

    public string ChatHosting_Dedicated => InstanceLanguage switch
    {
        "English" => "Dedicated",
        "French" => "Dédié",
        "Spanish" => "Dedicado",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Uses the single ellipsis character rather than three dots in all three languages.
    /// </summary>
    public string ChatServer_Stopping => InstanceLanguage switch
    {
        "English" => "Server is being stopped, please wait…",
        "French" => "Le serveur est en cours d’arrêt, veuillez patienter…",
        "Spanish" => "El servidor se está deteniendo, espere…",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// ChatQuota_Unlimited and ChatQuota_NotIncluded take no argument, unlike the ChatQuota
    /// formatters further down, which insert a value supplied by the caller.
    /// </summary>
    public string ChatQuota_Unlimited => InstanceLanguage switch
    {
        "English" => "Unlimited",
        "French" => "Illimité",
        "Spanish" => "Ilimitado",
        _ => "[NO TRANSLATION]",
    };

    public string ChatQuota_NotIncluded => InstanceLanguage switch
    {
        "English" => "Not included",
        "French" => "Non inclus",
        "Spanish" => "No incluido",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// ChatQuota_MaxUsers and ChatQuota_MaxMembers take the same kind of value but use different
    /// nouns: value "25" gives "25 users" or "25 members". The value is inserted as given, with no
    /// plural handling.
    /// </summary>
    public string ChatQuota_MaxUsers(string value) => InstanceLanguage switch
    {
        "English" => $"{value} users",
        "French" => $"{value} utilisateurs",
        "Spanish" => $"{value} usuarios",
        _ => "[NO TRANSLATION]",
    };

    public string ChatQuota_MaxMembers(string value) => InstanceLanguage switch
    {
        "English" => $"{value} members",
        "French" => $"{value} membres",
        "Spanish" => $"{value} miembros",
        _ => "[NO TRANSLATION]",
    };

    public string ChatQuota_MaxUsersUnlimited => InstanceLanguage switch
    {
        "English" => "Unlimited members",
        "French" => "Membres illimités",
        "Spanish" => "Miembros ilimitados",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Names two ways out, freeing a seat or upgrading the plan; ChatServer_FullManageMembers and
    /// ChatServer_FullAskOwner supply the follow-up texts for each path.
    /// </summary>
    public string ChatServer_FullBanner => InstanceLanguage switch
    {
        "English" => "This server is full. No one else can join until a seat is freed or the plan is upgraded.",
        "French" => "Ce serveur est complet. Personne d’autre ne peut le rejoindre tant qu’une place n’est pas libérée ou que l’offre n’est pas changée.",
        "Spanish" => "Este servidor está lleno. Nadie más puede unirse hasta que se libere un lugar o se mejore el plan.",
        _ => "[NO TRANSLATION]",
    };

    public string ChatServer_FullManageMembers => InstanceLanguage switch
    {
        "English" => "Manage members",
        "French" => "Gérer les membres",
        "Spanish" => "Gestionar miembros",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// The chat texts address the user informally in Spanish ("Pide", "compra", "elige"), while the
    /// board quota texts use the formal register, so new chat texts should follow the informal
    /// forms.
    /// </summary>
    public string ChatServer_FullAskOwner => InstanceLanguage switch
    {
        "English" => "Ask the owner to upgrade the plan.",
        "French" => "Demandez au propriétaire de changer d’offre.",
        "Spanish" => "Pide al propietario que mejore el plan.",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// ChatStorage_FullBuyMore, ChatStorage_SpendCapReached and ChatStorage_Lapsed each name a
    /// different cause of blocked uploads, along with the step that restores them.
    /// </summary>
    public string ChatStorage_FullBuyMore => InstanceLanguage switch
    {
        "English" => "Storage full — buy more storage",
        "French" => "Stockage plein — achetez plus d’espace",
        "Spanish" => "Almacenamiento lleno — compra más espacio",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Points to the storage settings, whose label, help, save and error texts are the
    /// ChatStorage_SpendCap members that follow.
    /// </summary>
    public string ChatStorage_SpendCapReached => InstanceLanguage switch
    {
        "English" => "Storage spend cap reached — raise the cap in storage settings to keep uploading.",
        "French" => "Plafond de dépenses de stockage atteint — augmentez-le dans les paramètres de stockage pour continuer les envois.",
        "Spanish" => "Límite de gasto de almacenamiento alcanzado — súbelo en los ajustes de almacenamiento para seguir subiendo archivos.",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Close in meaning to ChatLicense_LapsedBanner, but this text names storage as what a paid
    /// plan restores; the two are separate literals.
    /// </summary>
    public string ChatStorage_Lapsed => InstanceLanguage switch
    {
        "English" => "This server's license has lapsed — choose a paid plan to restore storage.",
        "French" => "La licence de ce serveur a expiré — choisissez une offre payante pour rétablir le stockage.",
        "Spanish" => "La licencia de este servidor ha caducado — elige un plan de pago para restaurar el almacenamiento.",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// The label fixes the cap currency as USD in every language. It is literal text and does not
    /// depend on how the amount is formatted.
    /// </summary>
    public string ChatStorage_SpendCapLabel => InstanceLanguage switch
    {
        "English" => "Monthly storage spend cap (USD)",
        "French" => "Plafond mensuel de dépenses de stockage (USD)",
        "Spanish" => "Límite mensual de gasto de almacenamiento (USD)",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// States the cap rules shown to the user: uploads stop when overage reaches the amount, an
    /// empty field means no cap, and only the owner may change it. ChatStorage_SpendCapNotOwner and
    /// ChatStorage_SpendCapOutOfRange are the matching error texts.
    /// </summary>
    public string ChatStorage_SpendCapHelp => InstanceLanguage switch
    {
        "English" => "Uploads stop when overage reaches this amount. Leave empty for no cap. Only the owner can change it.",
        "French" => "Les envois s’arrêtent lorsque le dépassement atteint ce montant. Laissez vide pour aucun plafond. Seul le propriétaire peut le modifier.",
        "Spanish" => "Las subidas se detienen cuando el exceso alcanza este importe. Déjalo vacío para no tener límite. Solo el propietario puede cambiarlo.",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// ChatStorage_SpendCapSave labels the action, and ChatStorage_SpendCapSaved and
    /// ChatStorage_SpendCapSaveFailed are the two outcome messages.
    /// </summary>
    public string ChatStorage_SpendCapSave => InstanceLanguage switch
    {
        "English" => "Save cap",
        "French" => "Enregistrer le plafond",
        "Spanish" => "Guardar límite",
        _ => "[NO TRANSLATION]",
    };

    public string ChatStorage_SpendCapSaved => InstanceLanguage switch
    {
        "English" => "Spend cap saved.",
        "French" => "Plafond enregistré.",
        "Spanish" => "Límite de gasto guardado.",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Gives no bounds, only "whole-dollar" and "allowed range", so this text does not need editing
    /// if the range changes.
    /// </summary>
    public string ChatStorage_SpendCapOutOfRange => InstanceLanguage switch
    {
        "English" => "Enter a whole-dollar amount within the allowed range.",
        "French" => "Saisissez un montant en dollars entiers dans la plage autorisée.",
        "Spanish" => "Introduce un importe en dólares enteros dentro del rango permitido.",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Error counterpart to the owner-only rule stated in ChatStorage_SpendCapHelp.
    /// </summary>
    public string ChatStorage_SpendCapNotOwner => InstanceLanguage switch
    {
        "English" => "Only the server owner can change the storage spend cap.",
        "French" => "Seul le propriétaire du serveur peut modifier le plafond de stockage.",
        "Spanish" => "Solo el propietario del servidor puede cambiar el límite de gasto de almacenamiento.",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Invites a retry, unlike the range and owner errors, which call for a different input or a
    /// different user.
    /// </summary>
    public string ChatStorage_SpendCapSaveFailed => InstanceLanguage switch
    {
        "English" => "Couldn't save the spend cap. Try again.",
        "French" => "Impossible d’enregistrer le plafond. Réessayez.",
        "Spanish" => "No se pudo guardar el límite. Inténtalo de nuevo.",
        _ => "[NO TRANSLATION]",
    };

    public string ChatLicense_StorageTitle => InstanceLanguage switch
    {
        "English" => "Storage",
        "French" => "Stockage",
        "Spanish" => "Almacenamiento",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Units travel with the arguments: used "3.2 GB" and included "10 GB" give "3.2 GB of 10 GB
    /// included". A French caller that builds them with ChatQuota_Gigabytes gets "Go" inside the
    /// French sentence.
    /// </summary>
    public string ChatLicense_StorageUsage(string used, string included) => InstanceLanguage switch
    {
        "English" => $"{used} of {included} included",
        "French" => $"{used} sur {included} inclus",
        "Spanish" => $"{used} de {included} incluidos",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// The amount leads the phrase, so "1.5 GB" gives "1.5 GB over the included storage"; the
    /// caller must include the unit.
    /// </summary>
    public string ChatLicense_StorageOverage(string amount) => InstanceLanguage switch
    {
        "English" => $"{amount} over the included storage",
        "French" => $"{amount} au-dessus du stockage inclus",
        "Spanish" => $"{amount} por encima del almacenamiento incluido",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Carries its own disclaimer in parentheses; ChatLicense_StorageEstimateDisclaimer holds the
    /// same disclaimer as a standalone sentence for use without this text.
    /// </summary>
    public string ChatLicense_StorageEstimate(string amount) => InstanceLanguage switch
    {
        "English" => $"Estimated overage this month: {amount} (estimate; final on invoice)",
        "French" => $"Dépassement estimé ce mois-ci : {amount} (estimation ; montant final sur la facture)",
        "Spanish" => $"Exceso estimado este mes: {amount} (estimación; el importe final figura en la factura)",
        _ => "[NO TRANSLATION]",
    };

    public string ChatLicense_StorageEstimateDisclaimer => InstanceLanguage switch
    {
        "English" => "Estimate; final on invoice.",
        "French" => "Estimation ; montant final sur la facture.",
        "Spanish" => "Estimación; el importe final figura en la factura.",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Near-duplicate of ChatStorage_Lapsed without the mention of storage; edits to one do not
    /// reach the other.
    /// </summary>
    public string ChatLicense_LapsedBanner => InstanceLanguage switch
    {
        "English" => "This server's license has lapsed. Choose a paid plan to restore it.",
        "French" => "La licence de ce serveur a expiré. Choisissez une offre payante pour la rétablir.",
        "Spanish" => "La licencia de este servidor ha caducado. Elige un plan de pago para restaurarla.",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Takes two arguments: includedGb "10" and pricePerGb "0.05 USD" give "10 GB included, then
    /// 0.05 USD/GB-month". The unit words are fixed per language, with Go in French, so includedGb
    /// must be a bare number.
    /// </summary>
    public string ChatLicense_PlanStorageTile(string includedGb, string pricePerGb) => InstanceLanguage switch
    {
        "English" => $"{includedGb} GB included, then {pricePerGb}/GB-month",
        "French" => $"{includedGb} Go inclus, puis {pricePerGb}/Go-mois",
        "Spanish" => $"{includedGb} GB incluidos, luego {pricePerGb}/GB-mes",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// ChatQuota_MessagesPerMinute and ChatQuota_MessagesPerDay insert the value unchanged, so "60"
    /// gives "60 messages per minute"; any thousands separators must already be in the string.
    /// </summary>
    public string ChatQuota_MessagesPerMinute(string value) => InstanceLanguage switch
    {
        "English" => $"{value} messages per minute",
        "French" => $"{value} messages par minute",
        "Spanish" => $"{value} mensajes por minuto",
        _ => "[NO TRANSLATION]",
    };

    public string ChatQuota_MessagesPerDay(string value) => InstanceLanguage switch
    {
        "English" => $"{value} messages per day",
        "French" => $"{value} messages par jour",
        "Spanish" => $"{value} mensajes por día",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// The value follows the word, so "200" gives "Buffer 200".
    /// </summary>
    public string ChatQuota_MessageBuffer(string value) => InstanceLanguage switch
    {
        "English" => $"Buffer {value}",
        "French" => $"Tampon {value}",
        "Spanish" => $"Búfer {value}",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// The value sits before a fixed "/week", so it should carry its own unit, for example "5 GB"
    /// gives "Voice &amp; video 5 GB/week".
    /// </summary>
    public string ChatQuota_Bandwidth(string value) => InstanceLanguage switch
    {
        "English" => $"Voice & video {value}/week",
        "French" => $"Voix et vidéo {value}/semaine",
        "Spanish" => $"Voz y vídeo {value}/semana",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Puts a prefix in front of an already formatted size, so ChatQuota_Gigabytes("5") passed in
    /// gives "Storage 5 GB".
    /// </summary>
    public string ChatQuota_Storage(string value) => InstanceLanguage switch
    {
        "English" => $"Storage {value}",
        "French" => $"Stockage {value}",
        "Spanish" => $"Almacenamiento {value}",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// The unit formatters differ only in suffix: French uses Go, Mo and o, and English and Spanish
    /// use GB, MB and B. Choosing the unit and scaling the number are left to the caller.
    /// </summary>
    public string ChatQuota_Gigabytes(string value) => InstanceLanguage switch
    {
        "English" => $"{value} GB",
        "French" => $"{value} Go",
        "Spanish" => $"{value} GB",
        _ => "[NO TRANSLATION]",
    };

    public string ChatQuota_Megabytes(string value) => InstanceLanguage switch
    {
        "English" => $"{value} MB",
        "French" => $"{value} Mo",
        "Spanish" => $"{value} MB",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// The smallest unit: "512" gives "512 B" in English and "512 o" in French.
    /// </summary>
    public string ChatQuota_Bytes(string value) => InstanceLanguage switch
    {
        "English" => $"{value} B",
        "French" => $"{value} o",
        "Spanish" => $"{value} B",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Offer names and benefits hold the plan name and the bill counts as literal text in each arm.
    /// </summary>
    public string IapOfferProName => InstanceLanguage switch
    {
        "English" => "ValnoNor Pro (1 User)",
        "French" => "ValnoNor Pro (1 utilisateur)",
        "Spanish" => "ValnoNor Pro (1 usuario)",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// The monthly bill count is part of the literal, so changing the allowance means editing all
    /// three arms here and in IapOfferFranceMonthlyBenefit.
    /// </summary>
    public string IapOfferProBenefit => InstanceLanguage switch
    {
        "English" => "15 bills per month, unlimited receive",
        "French" => "15 factures par mois, réception illimitée",
        "Spanish" => "15 facturas al mes, recepción ilimitada",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Heading that groups the three France offer periods that follow.
    /// </summary>
    public string IapOfferFranceSection => InstanceLanguage switch
    {
        "English" => "French e-invoicing compliance",
        "French" => "Conformité de la facturation électronique française",
        "Spanish" => "Cumplimiento de la facturación electrónica francesa",
        _ => "[NO TRANSLATION]",
    };

    public string IapOfferFranceMonthlyName => InstanceLanguage switch
    {
        "English" => "ValnoNor France Basic / 1 month",
        "French" => "ValnoNor France Basic / 1 mois",
        "Spanish" => "ValnoNor France Basic / 1 mes",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// The yearly allowance of 180 in IapOfferFranceYearlyBenefit equals 12 × 15, twelve of these
    /// monthly allowances, so the two texts should change together.
    /// </summary>
    public string IapOfferFranceMonthlyBenefit => InstanceLanguage switch
    {
        "English" => "15 bills created per month, unlimited receive",
        "French" => "15 factures créées par mois, réception illimitée",
        "Spanish" => "15 facturas creadas al mes, recepción ilimitada",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// The period appears only in the name; the plan wording stays the same across the monthly,
    /// quarterly and yearly offers.
    /// </summary>
    public string IapOfferFranceQuarterlyName => InstanceLanguage switch
    {
        "English" => "ValnoNor France Basic / 3 months",
        "French" => "ValnoNor France Basic / 3 mois",
        "Spanish" => "ValnoNor France Basic / 3 meses",
        _ => "[NO TRANSLATION]",
    };

    public string IapOfferFranceYearlyName => InstanceLanguage switch
    {
        "English" => "ValnoNor France Basic / 1 year",
        "French" => "ValnoNor France Basic / 1 an",
        "Spanish" => "ValnoNor France Basic / 1 año",
        _ => "[NO TRANSLATION]",
    };

    public string IapOfferFranceYearlyBenefit => InstanceLanguage switch
    {
        "English" => "180 bills created per year, unlimited receive",
        "French" => "180 factures créées par an, réception illimitée",
        "Spanish" => "180 facturas creadas al año, recepción ilimitada",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Starts the consent document texts: title, version line, subject, eyebrow, test banner,
    /// purpose, and the field and section labels.
    /// </summary>
    public string PdpMcLegalTitle => InstanceLanguage switch
    {
        "English" => "Confirmation of the appointment of a PA / PDP for electronic invoicing and e-reporting",
        "French" => "Confirmation de la désignation d'une PA / PDP pour la facturation électronique et le e-reporting",
        "Spanish" => "Confirmación del nombramiento de una PA / PDP para la facturación electrónica y el e-reporting",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// The version number is embedded in each language's sentence, so a new document version means
    /// editing all three arms.
    /// </summary>
    public string PdpMcDocumentVersion => InstanceLanguage switch
    {
        "English" => "Consent document version 1.0",
        "French" => "Document de consentement version 1.0",
        "Spanish" => "Documento de consentimiento versión 1.0",
        _ => "[NO TRANSLATION]",
    };

    public string PdpMcMetadataSubject => InstanceLanguage switch
    {
        "English" => "France PDP mandate consent",
        "French" => "Consentement de mandat PDP France",
        "Spanish" => "Consentimiento de mandato PDP Francia",
        _ => "[NO TRANSLATION]",
    };

    public string PdpMcHeaderEyebrow => InstanceLanguage switch
    {
        "English" => "Accredited platform (PA / PDP) consent",
        "French" => "Consentement plateforme agréée (PA / PDP)",
        "Spanish" => "Consentimiento de plataforma acreditada (PA / PDP)",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Marks a generated mandate as a test document; it is plain text like the others and depends
    /// on InstanceLanguage, not on any environment setting.
    /// </summary>
    public string PdpMcTestingBanner => InstanceLanguage switch
    {
        "English" => "Fake mandate for testing",
        "French" => "Mandat fictif pour tests",
        "Spanish" => "Mandato ficticio para pruebas",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// States the recording rules shown to the signer: incoming and outgoing invoicing flows are
    /// kept separate, and e-reporting flows A and B are independent of invoicing identifiers.
    /// PdpMcIncomingInvoicing labels the incoming side.
    /// </summary>
    public string PdpMcPurpose => InstanceLanguage switch
    {
        "English" => "This document confirms the appointment of an accredited platform (PA / PDP) for electronic invoicing and e-reporting. It may be used to register a new appointment or to update an existing one. Incoming and outgoing electronic invoicing flows are recorded separately. E-reporting flows A and B are recorded independently of invoicing identifiers.",
        "French" => "Ce document confirme la désignation d'une plateforme agréée (PA / PDP) pour la facturation électronique et le e-reporting. Il peut servir à enregistrer une nouvelle désignation ou à mettre à jour une désignation existante. Les flux de facturation électronique entrants et sortants sont enregistrés séparément. Les flux de e-reporting A et B sont enregistrés indépendamment des identifiants de facturation.",
        "Spanish" => "Este documento confirma el nombramiento de una plataforma acreditada (PA / PDP) para la facturación electrónica y el e-reporting. Puede usarse para registrar un nombramiento nuevo o para actualizar uno existente. Los flujos de facturación electrónica de entrada y de salida se registran por separado. Los flujos de e-reporting A y B se registran con independencia de los identificadores de facturación.",
        _ => "[NO TRANSLATION]",
    };

    public string PdpMcTaxpayer => InstanceLanguage switch
    {
        "English" => "Taxpayer",
        "French" => "Assujetti",
        "Spanish" => "Contribuyente",
        _ => "[NO TRANSLATION]",
    };

    public string PdpMcLegalName => InstanceLanguage switch
    {
        "English" => "Legal name",
        "French" => "Dénomination sociale",
        "Spanish" => "Razón social",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Identical in all three languages, so only an unrecognised language changes the output.
    /// </summary>
    public string PdpMcSiren => InstanceLanguage switch
    {
        "English" => "SIREN",
        "French" => "SIREN",
        "Spanish" => "SIREN",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// The Spanish arm uses the local legal term for a registered office rather than a
    /// word-for-word translation of the English.
    /// </summary>
    public string PdpMcRegisteredPostalAddress => InstanceLanguage switch
    {
        "English" => "Registered postal address",
        "French" => "Adresse postale du siège",
        "Spanish" => "Domicilio social",
        _ => "[NO TRANSLATION]",
    };

    public string PdpMcPaSection => InstanceLanguage switch
    {
        "English" => "PA accredited platform",
        "French" => "Plateforme agréée PA",
        "Spanish" => "Plataforma acreditada PA",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Only tells the reader that the platform block cannot be edited; this property does nothing
    /// to stop edits.
    /// </summary>
    public string PdpMcPaNotEditable => InstanceLanguage switch
    {
        "English" => "Official identity of the appointed platform. This block is not editable.",
        "French" => "Identité officielle de la plateforme désignée. Ce bloc n'est pas modifiable.",
        "Spanish" => "Identidad oficial de la plataforma designada. Este bloque no es editable.",
        _ => "[NO TRANSLATION]",
    };

    public string PdpMcEnterpriseNumber => InstanceLanguage switch
    {
        "English" => "Enterprise number",
        "French" => "Numéro d'entreprise",
        "Spanish" => "Número de empresa",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Spanish writes "matrícula" with an accent, while English keeps the French word unchanged.
    /// </summary>
    public string PdpMcMatriculeNumber => InstanceLanguage switch
    {
        "English" => "Matricule number",
        "French" => "Numéro de matricule",
        "Spanish" => "Número de matrícula",
        _ => "[NO TRANSLATION]",
    };

    public string PdpMcEffectiveDates => InstanceLanguage switch
    {
        "English" => "Effective dates",
        "French" => "Dates d'effet",
        "Spanish" => "Fechas de efecto",
        _ => "[NO TRANSLATION]",
    };

    /// <summary>
    /// Labels only the incoming flow, in line with the separate recording of incoming and outgoing
    /// invoicing described in PdpMcPurpose.
    /// </summary>
    public string PdpMcIncomingInvoicing => InstanceLanguage switch
    {
        "English" => "Incoming electronic invoicing",
        "French" => "Facturation électronique entrante",
        "Spanish" => "Facturación electrónica de entrada",
        _ => "[NO TRANSLATION]",
    };
}
