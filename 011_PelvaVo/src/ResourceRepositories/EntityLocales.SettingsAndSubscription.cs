/*
 * Supplies the user-facing text for settings, subscription, billing, account, profile and
 * namespace screens, one read-only string property per message on a partial class. Every member
 * switches on InstanceLanguage and compares it with "English", "French" and "Spanish". Any other
 * value, including null, yields the marker "[NO TRANSLATION]" instead of throwing. Nothing is
 * cached: each read runs the switch again, so a change to InstanceLanguage shows up the next time
 * a property is read. MaxLengthOf follows the same pattern but also interpolates its argument into
 * the chosen sentence.
 */
namespace PelvaVo.ResourceRepositories;

/// <summary>
/// Entity ValnoNor API client web locales.<br/>
/// All new locales MUST have the following languages at least: English, French and Spanish!
/// </summary>
public partial class EntityLocales
{
    /// <summary>
    /// The arms use ordinary C# string equality, which is ordinal and case-sensitive. So "English"
    /// returns "API key", but "english" or "ENGLISH" falls through to the discard arm exactly as an
    /// unknown language would. Every property below behaves the same way.
    /// </summary>
    public string ApiKey => InstanceLanguage switch
    {
        "English" => "API key",
        "French" => "Clé API",
        "Spanish" => "Clave API",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// This is the longest notice in the group, and it makes a promise about encryption and support
    /// access. The class only returns the sentence and performs no encryption itself, so if the
    /// stated behaviour changes, all three arms have to be reworded together to stay accurate.
    /// </summary>
    public string ApiNotifyText => InstanceLanguage switch
    {
        "English" => "Your API key will be encrypted on our servers and cannot be retrieved once saved, support staff cannot view your encrypted data",
        "French" => "Votre clé API sera cryptée sur nos serveurs et ne pourra pas être récupérée une fois enregistrée, le personnel de support ne peut pas voir vos données cryptées",
        "Spanish" => "Su clave API será encriptada en nuestros servidores y no podrá ser recuperada una vez guardada, el personal de soporte no puede ver sus datos encriptados",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// English writes "Timezone" as one word here and in SetTimeZone, but "time zone" in
    /// SearchForTimeZone. French and Spanish use one term throughout the three, "fuseau horaire"
    /// and "zona horaria".
    /// </summary>
    public string TimeZoneSelector => InstanceLanguage switch
    {
        "English" => "Timezone selector",
        "French" => "Sélecteur de fuseau horaire",
        "Spanish" => "Selector de zona horaria",
        _ => "[NO TRANSLATION]"
    };
    public string SearchForTimeZone => InstanceLanguage switch
    {
        "English" => "Search for time zone",
        "French" => "Rechercher un fuseau horaire",
        "Spanish" => "Buscar zona horaria",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// French and Spanish render "namespace" as "compartiment" and "compartimento".
    /// NeedToCreateNamespace and CreateNamespace use the same words, so new namespace-related texts
    /// should keep that term rather than translate "namespace" afresh.
    /// </summary>
    public string NamespaceSettings => InstanceLanguage switch
    {
        "English" => "Namespace settings",
        "French" => "Paramètres du compartiment",
        "Spanish" => "Configuración del compartimento",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// The colon is part of the text itself, with a space before it in the French arm as French
    /// punctuation requires. Whatever is displayed next to this label therefore should not add a
    /// colon of its own.
    /// </summary>
    public string DefaultIncludeTax => InstanceLanguage switch
    {
        "English" => "Include tax in prices by default:",
        "French" => "Inclure la taxe dans les prix par défaut :",
        "Spanish" => "Incluir impuestos en los precios por defecto:",
        _ => "[NO TRANSLATION]"
    };
    public string SetDefaultTax => InstanceLanguage switch
    {
        "English" => "Set default tax",
        "French" => "Définir la taxe par défaut",
        "Spanish" => "Establecer impuestos por defecto",
        _ => "[NO TRANSLATION]"
    };
    public string SetBillIdPrefix => InstanceLanguage switch
    {
        "English" => "Set bill ID prefix",
        "French" => "Définir le préfixe d'ID de facture",
        "Spanish" => "Establecer el prefijo de ID de factura",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// The first sentence repeats BillIdPrefixInvalid word for word in each language. If the stated
    /// length or character rule changes, both properties need the same edit in all three arms.
    /// Under the rule as written, "AB12" fits (four uppercase letters or digits), while "ab12"
    /// (lowercase) and "ABCDEF" (six characters) do not.
    /// </summary>
    public string BillIdPrefixHint => InstanceLanguage switch
    {
        "English" => "The prefix must be 1 to 5 uppercase letters or digits. Leave it blank to restore the default prefix derived from your organization. Changing the prefix does not renumber existing bills — the numbering sequence continues under the new prefix.",
        "French" => "Le préfixe doit contenir de 1 à 5 lettres majuscules ou chiffres. Laissez-le vide pour restaurer le préfixe par défaut dérivé de votre organisation. Modifier le préfixe ne renumérote pas les factures existantes — la séquence de numérotation continue sous le nouveau préfixe.",
        "Spanish" => "El prefijo debe tener de 1 a 5 letras mayúsculas o dígitos. Déjelo en blanco para restaurar el prefijo predeterminado derivado de su organización. Cambiar el prefijo no renumera las facturas existentes — la secuencia de numeración continúa con el nuevo prefijo.",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// This class only returns the message. It does no check of the prefix itself, so the 1-to-5
    /// rule in this sentence is text only and must be kept in step with any rule that is actually
    /// applied.
    /// </summary>
    public string BillIdPrefixInvalid => InstanceLanguage switch
    {
        "English" => "The prefix must be 1 to 5 uppercase letters or digits.",
        "French" => "Le préfixe doit contenir de 1 à 5 lettres majuscules ou chiffres.",
        "Spanish" => "El prefijo debe tener de 1 a 5 letras mayúsculas o dígitos.",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// This is a generic label with no subject in any arm. The same text fits any field that can be
    /// reset, not only the bill ID prefix.
    /// </summary>
    public string ResetToDefault => InstanceLanguage switch
    {
        "English" => "Reset to default",
        "French" => "Réinitialiser par défaut",
        "Spanish" => "Restablecer al valor predeterminado",
        _ => "[NO TRANSLATION]"
    };
    public string ManageDiscounts => InstanceLanguage switch
    {
        "English" => "Manage discounts",
        "French" => "Gérer les remises",
        "Spanish" => "Gestionar descuentos",
        _ => "[NO TRANSLATION]"
    };
    public string SetTimeZone => InstanceLanguage switch
    {
        "English" => "Set timezone",
        "French" => "Définir le fuseau horaire",
        "Spanish" => "Establecer zona horaria",
        _ => "[NO TRANSLATION]"
    };
    public string OrganizationSettings => InstanceLanguage switch
    {
        "English" => "Organization settings",
        "French" => "Paramètres de l'organisation",
        "Spanish" => "Configuración de la organización",
        _ => "[NO TRANSLATION]"
    };
    public string ViewPaymentMethods => InstanceLanguage switch
    {
        "English" => "View payment methods",
        "French" => "Voir les méthodes de paiement",
        "Spanish" => "Ver métodos de pago",
        _ => "[NO TRANSLATION]"
    };
    public string ManageSubscription => InstanceLanguage switch
    {
        "English" => "Manage subscription",
        "French" => "Gérer l'abonnement",
        "Spanish" => "Gestionar suscripción",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// The French arm keeps the English word "store" untranslated, while Spanish translates it as
    /// "tienda". Both are real translations, not the fallback.
    /// </summary>
    public string ManageSubscriptionInStore => InstanceLanguage switch
    {
        "English" => "Manage subscription in store",
        "French" => "Gérer l'abonnement dans le store",
        "Spanish" => "Gestionar suscripción en la tienda",
        _ => "[NO TRANSLATION]"
    };
    public string ManageTerminals => InstanceLanguage switch
    {
        "English" => "Manage terminals",
        "French" => "Gérer les terminaux",
        "Spanish" => "Gestionar terminales",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// This is a short action label. Like the other "Manage"/"View" entries above it, English and
    /// Spanish use an imperative verb, while French uses the infinitive form.
    /// </summary>
    public string ConnectMobileDevice => InstanceLanguage switch
    {
        "English" => "Connect mobile device",
        "French" => "Connecter un appareil mobile",
        "Spanish" => "Conectar dispositivo móvil",
        _ => "[NO TRANSLATION]"
    };
    public string ApplicationSettings => InstanceLanguage switch
    {
        "English" => "Application settings",
        "French" => "Paramètres de l'application",
        "Spanish" => "Configuración de la aplicación",
        _ => "[NO TRANSLATION]"
    };
    public string ViewDebugLogs => InstanceLanguage switch
    {
        "English" => "View debug logs",
        "French" => "Afficher les journaux de débogage",
        "Spanish" => "Ver registros de depuración",
        _ => "[NO TRANSLATION]"
    };
    public string SubscriptionStatusLabel => InstanceLanguage switch
    {
        "English" => "Subscription status",
        "French" => "Statut de l'abonnement",
        "Spanish" => "Estado de la suscripción",
        _ => "[NO TRANSLATION]"
    };
    public string CurrentUsersLabel => InstanceLanguage switch
    {
        "English" => "Current users",
        "French" => "Utilisateurs actuels",
        "Spanish" => "Usuarios actuales",
        _ => "[NO TRANSLATION]"
    };
    public string AddUser => InstanceLanguage switch
    {
        "English" => "Add user",
        "French" => "Ajouter un utilisateur",
        "Spanish" => "Agregar usuario",
        _ => "[NO TRANSLATION]"
    };
    public string ActiveUsersLabel => InstanceLanguage switch
    {
        "English" => "Active users",
        "French" => "Utilisateurs actifs",
        "Spanish" => "Usuarios activos",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// CostExclTaxLabel, TaxLabel and SubscriptionTotalLabel end in a colon followed by a trailing
    /// space. A value concatenated straight after them therefore reads, for example, "Tax: 12.50".
    /// French also places a space before the colon ("Taxe : "), so the French label is two
    /// characters longer than its English root.
    /// </summary>
    public string CostExclTaxLabel => InstanceLanguage switch
    {
        "English" => "Cost (excl. tax): ",
        "French" => "Dépenses (hors taxes) : ",
        "Spanish" => "Costo (sin impuestos): ",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// The trailing space is significant here. Trimming it would run the label into the value
    /// placed after it, giving "Tax:12.50".
    /// </summary>
    public string TaxLabel => InstanceLanguage switch
    {
        "English" => "Tax: ",
        "French" => "Taxe : ",
        "Spanish" => "Impuesto: ",
        _ => "[NO TRANSLATION]"
    };
    public string SubscriptionTotalLabel => InstanceLanguage switch
    {
        "English" => "Subscription total: ",
        "French" => "Total de l'abonnement : ",
        "Spanish" => "Total de la suscripción: ",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// The arms of this disclaimer, like those of ApiNotifyText, end without a full stop.
    /// Translations added for a new language should follow the same form so the texts look alike.
    /// </summary>
    public string BankSubscriptionMfaEmailDisclaimer => InstanceLanguage switch
    {
        "English" => "If you select a payment method that requires your bank's approval, you will receive an email asking you to confirm the payment",
        "French" => "Si vous sélectionnez un mode de paiement nécessitant l'approbation de votre banque, vous recevrez un e-mail vous demandant de confirmer le paiement",
        "Spanish" => "Si selecciona un método de pago que requiere la aprobación de su banco, recibirá un correo electrónico solicitándole que confirme el pago",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// This is a statement rather than an action label. It describes the billing anchor in all
    /// three arms, and its wording has to be changed in every arm if the anchoring rule it
    /// describes changes.
    /// </summary>
    public string BillingDateAnchoredToStartOfMonth => InstanceLanguage switch
    {
        "English" => "Billing date will be anchored to the start of each month",
        "French" => "La date de facturation sera fixée au début de chaque mois",
        "Spanish" => "La fecha de facturación se fijará al inicio de cada mes",
        _ => "[NO TRANSLATION]"
    };
    public string CancelSubscription => InstanceLanguage switch
    {
        "English" => "Cancel subscription",
        "French" => "Annuler l'abonnement",
        "Spanish" => "Cancelar suscripción",
        _ => "[NO TRANSLATION]"
    };
    public string AvailableCredits => InstanceLanguage switch
    {
        "English" => "Available credits",
        "French" => "Crédits disponibles",
        "Spanish" => "Créditos disponibles",
        _ => "[NO TRANSLATION]"
    };
    public string LatestBills => InstanceLanguage switch
    {
        "English" => "Latest bills",
        "French" => "Dernières factures",
        "Spanish" => "Últimas facturas",
        _ => "[NO TRANSLATION]"
    };
    public string NoBillsFound => InstanceLanguage switch
    {
        "English" => "No bills found",
        "French" => "Aucune facture trouvée",
        "Spanish" => "No se encontraron facturas",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// This text joins the meaning of NoBillsFound, narrowed to recent bills, with the wording of
    /// OpenFullBillsSearch into one sentence. A change to either of those texts may need mirroring
    /// here to keep the phrasing consistent.
    /// </summary>
    public string HomeLatestBillsSearchEmpty => InstanceLanguage switch
    {
        "English" => "No recent bills found, open full search",
        "French" => "Aucune facture récente trouvée, ouvrir la recherche complète",
        "Spanish" => "No se encontraron facturas recientes, abrir búsqueda completa",
        _ => "[NO TRANSLATION]"
    };
    public string OpenFullBillsSearch => InstanceLanguage switch
    {
        "English" => "Open full search",
        "French" => "Ouvrir la recherche complète",
        "Spanish" => "Abrir búsqueda completa",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// ApplicationNeedsToRestart, Restart and CannotRestartApp cover one restart step: a notice,
    /// the label of the action, and the message for when it cannot be done.
    /// </summary>
    public string ApplicationNeedsToRestart => InstanceLanguage switch
    {
        "English" => "Application needs to restart",
        "French" => "L'application doit redémarrer",
        "Spanish" => "La aplicación necesita reiniciarse",
        _ => "[NO TRANSLATION]"
    };
    public string Restart => InstanceLanguage switch
    {
        "English" => "Restart",
        "French" => "Redémarrer",
        "Spanish" => "Reiniciar",
        _ => "[NO TRANSLATION]"
    };
    public string CannotRestartApp => InstanceLanguage switch
    {
        "English" => "Cannot restart application",
        "French" => "Impossible de redémarrer l'application",
        "Spanish" => "No se puede reiniciar la aplicación",
        _ => "[NO TRANSLATION]"
    };
    public string Home => InstanceLanguage switch
    {
        "English" => "Home",
        "French" => "Accueil",
        "Spanish" => "Inicio",
        _ => "[NO TRANSLATION]"
    };
    public string Disabled => InstanceLanguage switch
    {
        "English" => "Disabled",
        "French" => "Désactivé",
        "Spanish" => "Deshabilitado",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// Spanish does not negate LoggedIn here. It uses "No ha iniciado sesión" against "Conectado",
    /// so the two states are separate phrases in that language rather than one phrase with "No" in
    /// front.
    /// </summary>
    public string NotLoggedIn => InstanceLanguage switch
    {
        "English" => "Not logged in",
        "French" => "Non connecté",
        "Spanish" => "No ha iniciado sesión",
        _ => "[NO TRANSLATION]"
    };
    public string LoggedIn => InstanceLanguage switch
    {
        "English" => "Logged in",
        "French" => "Connecté",
        "Spanish" => "Conectado",
        _ => "[NO TRANSLATION]"
    };
    public string Refresh => InstanceLanguage switch
    {
        "English" => "Refresh",
        "French" => "Actualiser",
        "Spanish" => "Actualizar",
        _ => "[NO TRANSLATION]"
    };
    public string CreateOrganization => InstanceLanguage switch
    {
        "English" => "Create Organization",
        "French" => "Créer une organisation",
        "Spanish" => "Crear organización",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// Each arm ends with three dots to mark an operation still in progress. Shortening the text
    /// should keep the dots so the wording still signals waiting.
    /// </summary>
    public string GettingAccountInformation => InstanceLanguage switch
    {
        "English" => "Getting account information...",
        "French" => "Récupération des informations du compte...",
        "Spanish" => "Obteniendo información de la cuenta...",
        _ => "[NO TRANSLATION]"
    };
    public string NeedToCreateOrJoinOrg => InstanceLanguage switch
    {
        "English" => "You need to create or join an organization",
        "French" => "Vous devez créer ou rejoindre une organisation",
        "Spanish" => "Debe crear o unirse a una organización",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// NotOrgMember, NotOrgAdmin and the other "Not…"/"…DoesntExist" texts below are error
    /// sentences addressed to the user. In French and Spanish they use the formal address (vous,
    /// usted forms), as do the other full sentences in this class.
    /// </summary>
    public string UserInfoIncomplete => InstanceLanguage switch
    {
        "English" => "User information incomplete",
        "French" => "Informations utilisateur incomplètes",
        "Spanish" => "Información del usuario incompleta",
        _ => "[NO TRANSLATION]"
    };
    public string OrgDoesntExist => InstanceLanguage switch
    {
        "English" => "Organization doesn't exist",
        "French" => "L'organisation n'existe pas",
        "Spanish" => "La organización no existe",
        _ => "[NO TRANSLATION]"
    };
    public string NotOrgMember => InstanceLanguage switch
    {
        "English" => "You are not a member of this organization",
        "French" => "Vous n'êtes pas membre de cette organisation",
        "Spanish" => "No es miembro de esta organización",
        _ => "[NO TRANSLATION]"
    };
    public string NotOrgAdmin => InstanceLanguage switch
    {
        "English" => "You are not an administrator of this organization",
        "French" => "Vous n'êtes pas administrateur de cette organisation",
        "Spanish" => "No es administrador de esta organización",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// This text differs from SubForCtLicense only in number: singular "license" here, plural
    /// "licenses" there, in every language. The two are separate members and have to be edited
    /// separately.
    /// </summary>
    public string SubscriptionForLicense => InstanceLanguage switch
    {
        "English" => "Subscription for ValnoNor license",
        "French" => "Abonnement pour la licence ValnoNor",
        "Spanish" => "Suscripción para la licencia de ValnoNor",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// The bounds 1 and 500 are written into the text of all three arms of this property and
    /// Max500Seats. The class holds them nowhere as values, so any change to the seat limits means
    /// rewriting these strings by hand.
    /// </summary>
    public string MinimumOneSeatRequired => InstanceLanguage switch
    {
        "English" => "A minimum of 1 resulting licensed seat is required",
        "French" => "Un minimum d'une place sous licence est requis",
        "Spanish" => "Se requiere un mínimo de 1 asiento con licencia",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// English, French and Spanish all state 500 as a literal inside the sentence. This property
    /// returns the same text regardless of any seat count, so it cannot report a different limit.
    /// </summary>
    public string Max500Seats => InstanceLanguage switch
    {
        "English" => "A maximum of 500 resulting licensed seats can be purchased",
        "French" => "Un maximum de 500 places sous licence peut être acheté",
        "Spanish" => "Se puede comprar un máximo de 500 asientos con licencia",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// This returns the same text in every language as SubscriptionDoesntExist. They are separate
    /// members, so changing the wording of one leaves the other as it was.
    /// </summary>
    public string SubNotFound => InstanceLanguage switch
    {
        "English" => "Subscription doesn't exist",
        "French" => "L'abonnement n'existe pas",
        "Spanish" => "La suscripción no existe",
        _ => "[NO TRANSLATION]"
    };
    public string NotInOrg => InstanceLanguage switch
    {
        "English" => "You are not in any organization",
        "French" => "Vous n'êtes dans aucune organisation",
        "Spanish" => "No está en ninguna organización",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// This reads as a technical message rather than an instruction. French and Spanish translate
    /// "callback" literally ("rappel", "devolución de llamada") and "null" as "nul" and "nulo".
    /// </summary>
    public string DesktopPortIsNull => InstanceLanguage switch
    {
        "English" => "Desktop app callback port is null",
        "French" => "Le port de rappel de l'application de bureau est nul",
        "Spanish" => "El puerto de devolución de llamada de la aplicación de escritorio es nulo",
        _ => "[NO TRANSLATION]"
    };
    public string NotPaymentMethodOwner => InstanceLanguage switch
    {
        "English" => "You are not the owner of this payment method",
        "French" => "Vous n'êtes pas le propriétaire de ce mode de paiement",
        "Spanish" => "No es el propietario de este método de pago",
        _ => "[NO TRANSLATION]"
    };
    public string ErrorGettingPaymentMethod => InstanceLanguage switch
    {
        "English" => "Error getting payment method",
        "French" => "Erreur lors de la récupération du mode de paiement",
        "Spanish" => "Error al obtener el método de pago",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// In every arm the text speaks specifically of updating the payment method, not of actions in
    /// general, so it only fits places where that is the action being refused.
    /// </summary>
    public string ActionRequiresExistingSub => InstanceLanguage switch
    {
        "English" => "You need to have an existing subscription to update the payment method",
        "French" => "Vous devez avoir un abonnement existant pour mettre à jour le mode de paiement",
        "Spanish" => "Debe tener una suscripción existente para actualizar el método de pago",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// The French arm is identical to English. That is the correct French word and not the fallback
    /// marker, so it needs no change.
    /// </summary>
    public string Actions => InstanceLanguage switch
    {
        "English" => "Actions",
        "French" => "Actions",
        "Spanish" => "Acciones",
        _ => "[NO TRANSLATION]"
    };
    public string NotSubOwner => InstanceLanguage switch
    {
        "English" => "You are not the owner of this subscription",
        "French" => "Vous n'êtes pas le propriétaire de cet abonnement",
        "Spanish" => "No es el propietario de esta suscripción",
        _ => "[NO TRANSLATION]"
    };
    public string SubForCtLicense => InstanceLanguage switch
    {
        "English" => "Subscription for ValnoNor licenses",
        "French" => "Abonnement pour les licences ValnoNor",
        "Spanish" => "Suscripción para licencias de ValnoNor",
        _ => "[NO TRANSLATION]"
    };
    public string CouldNotChargeMethod => InstanceLanguage switch
    {
        "English" => "We could not charge your payment method",
        "French" => "Nous n'avons pas pu débiter votre méthode de paiement",
        "Spanish" => "No pudimos cargar su método de pago",
        _ => "[NO TRANSLATION]"
    };
    public string PaymentMethodRequired => InstanceLanguage switch
    {
        "English" => "A payment method is required",
        "French" => "Une méthode de paiement est requise",
        "Spanish" => "Se requiere un método de pago",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// All three arms mention only a retry. None of them has wording for a final failure, so this
    /// sentence alone cannot tell the user that charging has stopped.
    /// </summary>
    public string SubCouldNotBePaidWillRetryOrFail => InstanceLanguage switch
    {
        "English" => "Subscription could not be paid, we will try charging you again",
        "French" => "L'abonnement n'a pas pu être payé, nous essaierons de vous facturer à nouveau",
        "Spanish" => "No se pudo pagar la suscripción, intentaremos cargarle nuevamente",
        _ => "[NO TRANSLATION]"
    };
    public string CouldNotGetSeatInformation => InstanceLanguage switch
    {
        "English" => "Could not get seat information",
        "French" => "Impossible d'obtenir les informations sur les sièges",
        "Spanish" => "No se pudo obtener información sobre los asientos",
        _ => "[NO TRANSLATION]"
    };
    public string StripeSeatCatalogNotReady => InstanceLanguage switch
    {
        "English" => "Seat prices are temporarily unavailable. Please try again shortly.",
        "French" => "Les tarifs des sièges sont temporairement indisponibles. Veuillez réessayer sous peu.",
        "Spanish" => "Los precios de los asientos no están disponibles temporalmente. Inténtelo de nuevo en breve.",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// This sentence lists the same three intervals as StripeSeatDuration1Month,
    /// StripeSeatDuration3Months and StripeSeatDuration1Year. Adding or removing an interval means
    /// updating this sentence in every language as well as the duration labels.
    /// </summary>
    public string StripeSeatVariantUnknown => InstanceLanguage switch
    {
        "English" => "Unknown billing interval. Choose 1 month, 3 months, or 1 year.",
        "French" => "Intervalle de facturation inconnu. Choisissez 1 mois, 3 mois ou 1 an.",
        "Spanish" => "Intervalo de facturación desconocido. Elija 1 mes, 3 meses o 1 año.",
        _ => "[NO TRANSLATION]"
    };
    public string StripeSeatVariantPickerLabel => InstanceLanguage switch
    {
        "English" => "Billing interval",
        "French" => "Intervalle de facturation",
        "Spanish" => "Intervalo de facturación",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// The number is part of each label, so plural forms are handled per language inside the
    /// string. French keeps "mois" for both 1 and 3, while Spanish changes "mes" to "meses", as
    /// StripeSeatDuration3Months shows.
    /// </summary>
    public string StripeSeatDuration1Month => InstanceLanguage switch
    {
        "English" => "1 month",
        "French" => "1 mois",
        "Spanish" => "1 mes",
        _ => "[NO TRANSLATION]"
    };
    public string StripeSeatDuration3Months => InstanceLanguage switch
    {
        "English" => "3 months",
        "French" => "3 mois",
        "Spanish" => "3 meses",
        _ => "[NO TRANSLATION]"
    };
    public string StripeSeatDuration1Year => InstanceLanguage switch
    {
        "English" => "1 year",
        "French" => "1 an",
        "Spanish" => "1 año",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// English states the length ("3-month seats"), while French and Spanish use the word for
    /// quarterly ("trimestriels", "trimestrales"). The meaning is the same, but the wording is not
    /// a literal match.
    /// </summary>
    public string StripeSeatIntervalLine3Months => InstanceLanguage switch
    {
        "English" => "3-month seats",
        "French" => "Sièges trimestriels",
        "Spanish" => "Asientos trimestrales",
        _ => "[NO TRANSLATION]"
    };
    public string StripeSeatIntervalLine1Year => InstanceLanguage switch
    {
        "English" => "Yearly seats",
        "French" => "Sièges annuels",
        "Spanish" => "Asientos anuales",
        _ => "[NO TRANSLATION]"
    };
    public string SubscriptionDoesntExist => InstanceLanguage switch
    {
        "English" => "Subscription doesn't exist",
        "French" => "L'abonnement n'existe pas",
        "Spanish" => "La suscripción no existe",
        _ => "[NO TRANSLATION]"
    };
    public string SubscriptionNotValid => InstanceLanguage switch
    {
        "English" => "Subscription isn't valid",
        "French" => "L'abonnement n'est pas valide",
        "Spanish" => "La suscripción no es válida",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// The text says only that a code was sent by email and gives no length or format, so it stays
    /// correct whatever the code looks like.
    /// </summary>
    public string EnterOtpFromMail => InstanceLanguage switch
    {
        "English" => "Enter the code received by email",
        "French" => "Entrez le code reçu par e-mail",
        "Spanish" => "Ingrese el código recibido por correo electrónico",
        _ => "[NO TRANSLATION]"
    };
    public string CouldNotGetSessionInformation => InstanceLanguage switch
    {
        "English" => "Could not get session information",
        "French" => "Impossible d'obtenir les informations de session",
        "Spanish" => "No se pudo obtener información de la sesión",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// WelcomeToApp and WelcomeToVelleRex each carry a fixed name inside the string. The name is
    /// identical in every arm, and only the surrounding words are translated.
    /// </summary>
    public string WelcomeToApp => InstanceLanguage switch
    {
        "English" => "Welcome to Entity ValnoNor",
        "French" => "Bienvenue sur Entity ValnoNor",
        "Spanish" => "Bienvenido a Entity ValnoNor",
        _ => "[NO TRANSLATION]"
    };
    public string WelcomeToVelleRex => InstanceLanguage switch
    {
        "English" => "Welcome to VelleRex",
        "French" => "Bienvenue sur VelleRex",
        "Spanish" => "Bienvenido a VelleRex",
        _ => "[NO TRANSLATION]"
    };
    public string ProfileDoesntExist => InstanceLanguage switch
    {
        "English" => "Profile doesn't exist",
        "French" => "Le profil n'existe pas",
        "Spanish" => "El perfil no existe",
        _ => "[NO TRANSLATION]"
    };
    public string ContactPhoneOptional => InstanceLanguage switch
    {
        "English" => "Contact phone (optional)",
        "French" => "Téléphone de contact (facultatif)",
        "Spanish" => "Teléfono de contacto (opcional)",
        _ => "[NO TRANSLATION]"
    };
    public string CreateProfile => InstanceLanguage switch
    {
        "English" => "Create your profile",
        "French" => "Créez votre profil",
        "Spanish" => "Cree su perfil",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// English is a short button-style label, while French and Spanish are full imperative
    /// sentences ("Mettez à jour votre profil", "Actualice su perfil"). Unlike CreateProfile, the
    /// three arms do not match in form.
    /// </summary>
    public string UpdateProfile => InstanceLanguage switch
    {
        "English" => "Update profile",
        "French" => "Mettez à jour votre profil",
        "Spanish" => "Actualice su perfil",
        _ => "[NO TRANSLATION]"
    };
    public string Submit => InstanceLanguage switch
    {
        "English" => "Submit",
        "French" => "Soumettre",
        "Spanish" => "Enviar",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// This is a general retry prompt with no detail about the failure. The same sentence is
    /// returned for any network problem in each language.
    /// </summary>
    public string NetworkError => InstanceLanguage switch
    {
        "English" => "Network error, please try again",
        "French" => "Erreur réseau, veuillez réessayer",
        "Spanish" => "Error de red, por favor intente nuevamente",
        _ => "[NO TRANSLATION]"
    };
    public string NeedToCreateProfile => InstanceLanguage switch
    {
        "English" => "You need to create your profile",
        "French" => "Vous devez créer votre profil",
        "Spanish" => "Debe crear su perfil",
        _ => "[NO TRANSLATION]"
    };
    public string NeedToCreateNamespace => InstanceLanguage switch
    {
        "English" => "You need to create a namespace",
        "French" => "Vous devez créer un compartiment",
        "Spanish" => "Debe crear un compartimento",
        _ => "[NO TRANSLATION]"
    };
    public string CreateNamespace => InstanceLanguage switch
    {
        "English" => "Create a namespace",
        "French" => "Créez un compartiment",
        "Spanish" => "Cree un compartimento",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// The example names sit in parentheses. French writes "ex :" with a space before the colon,
    /// and Spanish abbreviates as "ej.:", following each language's punctuation.
    /// </summary>
    public string EnterNamespaceName => InstanceLanguage switch
    {
        "English" => "Enter a name (ex: company, branch)",
        "French" => "Entrez un nom (ex : entreprise, succursale)",
        "Spanish" => "Ingrese un nombre (ej.: empresa, sucursal)",
        _ => "[NO TRANSLATION]"
    };
    public string EnterName => InstanceLanguage switch
    {
        "English" => "Enter a name",
        "French" => "Entrez un nom",
        "Spanish" => "Ingrese un nombre",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// This is the only member here that takes an argument. The value of max is interpolated with
    /// the current culture's number formatting, so 50 gives "Maximum length of 50 characters". A
    /// decimal keeps its scale, so 50.0m prints "50.0", and under a culture with a comma separator
    /// 2.5m prints "2,5". The fallback arm ignores max and returns the marker alone.
    /// </summary>
    public string MaxLengthOf(decimal max) => InstanceLanguage switch
    {
        "English" => $"Maximum length of {max} characters",
        "French" => $"Longueur maximale de {max} caractères",
        "Spanish" => $"Longitud máxima de {max} caracteres",
        _ => "[NO TRANSLATION]"
    };
    /// <summary>
    /// The rule stated here (Latin letters, digits and hyphens, with no case or length limit)
    /// differs from the bill prefix rule in BillIdPrefixInvalid. The two messages describe
    /// different inputs and should not be merged.
    /// </summary>
    public string OnlyCharsNumbersAndHyphensAllowed => InstanceLanguage switch
    {
        "English" => "Only latin characters, numbers and hyphens are allowed",
        "French" => "Seuls les caractères latins, les chiffres et les tirets sont autorisés",
        "Spanish" => "Solo se permiten caracteres latinos, números y guiones",
        _ => "[NO TRANSLATION]"
    };
}
