/*
 * Supplies the display text for bill editing, customers, addresses, checkout, exporting and
 * navigation in English, French and Spanish, as one part of a partial class. Each member is a
 * get-only expression property or a method that switches on InstanceLanguage every time it is read
 * and returns the literal for the matching language. Nothing is cached, so a change to
 * InstanceLanguage shows up on the next read. Any other value, including null or a differently
 * cased name such as "english", falls to the discard arm and yields "[NO TRANSLATION]". No member
 * calls another, so they can be read in any order, and the System import serves
 * Environment.NewLine in XInviteMessage.
 */
using System;

namespace PelvaVo.ResourceRepositories;

public partial class EntityLocales
{
    /// <summary>
    /// The match is an ordinal, case-sensitive string comparison against the three language names.
    /// "English" selects the first arm, but "English " with a trailing space does not and returns
    /// the marker.
    /// </summary>
    public string TagKeyRequired => InstanceLanguage switch
    {
        "English" => "Tag key must not be empty.",
        "French" => "La clé d'étiquette ne doit pas être vide.",
        "Spanish" => "La clave de etiqueta no debe estar vacía.",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// This arm has the same shape as every other member here. To add a language, each member needs
    /// its own new arm, because there is no shared table. A member that misses the new arm keeps
    /// returning "[NO TRANSLATION]" for that language.
    /// </summary>
    public string DuplicateTagKeys => InstanceLanguage switch
    {
        "English" => "Duplicate tag keys are not allowed.",
        "French" => "Les clés d'étiquette en double ne sont pas autorisées.",
        "Spanish" => "No se permiten claves de etiqueta duplicadas.",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// This is label text only. The prefix value itself is not stored or checked here.
    /// </summary>
    public string CardIdPrefix => InstanceLanguage switch
    {
        "English" => "Card ID prefix",
        "French" => "Préfixe d'ID de carte",
        "Spanish" => "Prefijo de ID de tarjeta",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// The label is the same in every language however many cards exist. The number itself is shown
    /// beside it by whatever reads this property.
    /// </summary>
    public string NextCardId => InstanceLanguage switch
    {
        "English" => "Next card ID",
        "French" => "Prochain ID de carte",
        "Spanish" => "Próximo ID de tarjeta",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// The English and French arms name a "last issued" number, which is a different value from the
    /// next ID that NextCardId labels.
    /// </summary>
    public string LastCardIdNumber => InstanceLanguage switch
    {
        "English" => "Last issued number",
        "French" => "Dernier numéro émis",
        "Spanish" => "Último número emitido",
        _ => "[NO TRANSLATION]",
    };
    public string Remove => InstanceLanguage switch
    {
        "English" => "Remove",
        "French" => "Supprimer",
        "Spanish" => "Eliminar",
        _ => "[NO TRANSLATION]",
    };
    public string InviteSent => InstanceLanguage switch
    {
        "English" => "Invite sent",
        "French" => "Invitation envoyée",
        "Spanish" => "Invitación enviada",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// The resource string is placed into the template unchanged. When the language matches no arm,
    /// the discard arm returns the marker and the argument is dropped, so EditingX("Invoice 7")
    /// under "German" gives "[NO TRANSLATION]" with no resource name.
    /// </summary>
    public string EditingX(string resource) => InstanceLanguage switch
    {
        "English" => $"Editing: {resource}",
        "French" => $"Modification : {resource}",
        "Spanish" => $"Editando: {resource}",
        _ => "[NO TRANSLATION]",
    };
    public string UserWillBeRemovedFromRole => InstanceLanguage switch
    {
        "English" => "User will be removed from the role",
        "French" => "L'utilisateur sera retiré du rôle",
        "Spanish" => "El usuario será eliminado del rol",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// In every arm orgName sits inside the sentence rather than at its end. A null orgName
    /// interpolates as an empty string, so "the  organization" appears with a double space in
    /// English.
    /// </summary>
    public string InvitationFromX(string orgName) => InstanceLanguage switch
    {
        "English" => $"You were invited to the {orgName} organization",
        "French" => $"Vous avez été invité à l'organisation {orgName}",
        "Spanish" => $"Ha sido invitado a la organización {orgName}",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Environment.NewLine puts the message on its own line after the heading. It is "\r\n" on
    /// Windows and "\n" elsewhere, so the same call produces different bytes on different hosts. A
    /// null message leaves only the heading and the line break.
    /// </summary>
    public string XInviteMessage(string message) => InstanceLanguage switch
    {
        "English" => $"The administrator's message:{Environment.NewLine}{message}",
        "French" => $"Le message de l'administrateur :{Environment.NewLine}{message}",
        "Spanish" => $"El mensaje del administrador:{Environment.NewLine}{message}",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// This is a fixed fallback label. It carries no parameter and does not check whether a name
    /// exists.
    /// </summary>
    public string NoNameSet => InstanceLanguage switch
    {
        "English" => "No name set",
        "French" => "Aucun nom défini",
        "Spanish" => "No se ha establecido un nombre",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// This is a plain label for a resource with no elements. No count is passed in.
    /// </summary>
    public string ResourceContainsNoElements => InstanceLanguage switch
    {
        "English" => "Resource contains no elements",
        "French" => "La ressource ne contient aucun élément",
        "Spanish" => "El recurso no contiene elementos",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// The decimal is formatted by the interpolation using the thread's current culture, not
    /// InstanceLanguage. So 12.5m can print as "12,5" inside the English sentence when the current
    /// culture is French. Decimal also keeps its scale, so 20.00m prints "20.00".
    /// </summary>
    public string MaxPercentageIsX(decimal percentage) => InstanceLanguage switch
    {
        "English" => $"The maximum percentage is {percentage}",
        "French" => $"Le pourcentage maximum est de {percentage}",
        "Spanish" => $"El porcentaje máximo es {percentage}",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// This only words the date-order error. The comparison itself happens in whatever code shows
    /// it.
    /// </summary>
    public string SecondDateMustBeAfterFirst => InstanceLanguage switch
    {
        "English" => "Second date must be after the first",
        "French" => "La deuxième date doit être postérieure à la première",
        "Spanish" => "La segunda fecha debe ser posterior a la primera",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// The English arm says "End time" while the property name says "Second time". The text
    /// returned is what the arms contain.
    /// </summary>
    public string SecondTimeMustBeAfterFirst => InstanceLanguage switch
    {
        "English" => "End time must be after the first",
        "French" => "L'heure de fin doit être postérieure à la première",
        "Spanish" => "La hora de finalización debe ser posterior a la primera",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// The example values in parentheses are literal text in each language. They are not generated
    /// from any setting.
    /// </summary>
    public string InvalidDiscountPercentageMustBeANumber => InstanceLanguage switch
    {
        "English" => "Invalid discount percentage, the value must be a number (20, 30, 40...)",
        "French" => "Pourcentage de réduction invalide, la valeur doit être un nombre (20, 30, 40...)",
        "Spanish" => "Porcentaje de descuento inválido, el valor debe ser un número (20, 30, 40...)",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// The text reports that the old order's deletion failed. This property returns only the
    /// message and does not touch any order.
    /// </summary>
    public string CannotReplaceDiscountDeleteFailed => InstanceLanguage switch
    {
        "English" => "Cannot replace discount, deletion of old order failed",
        "French" => "Impossible de remplacer la réduction, la suppression de l'ancienne commande a échoué",
        "Spanish" => "No se puede reemplazar el descuento, la eliminación del pedido anterior falló",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// The count is a decimal, so 3m prints "3" but 3.0m prints "3.0". Its decimal separator
    /// follows the current culture, as it does in MaxPercentageIsX.
    /// </summary>
    public string MaxItemCountIsX(decimal count) => InstanceLanguage switch
    {
        "English" => $"Max items count is {count}",
        "French" => $"Le nombre maximum d'articles est de {count}",
        "Spanish" => $"El número máximo de artículos es {count}",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// As with the other decimal templates, the rate is inserted with current-culture formatting
    /// and its scale is kept, so 0.50m prints "0.50" in the English culture.
    /// </summary>
    public string MinimumRateIsX(decimal rate) => InstanceLanguage switch
    {
        "English" => $"Minimum rate is {rate}",
        "French" => $"Le taux minimum est de {rate}",
        "Spanish" => $"La tarifa mínima es {rate}",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// The wording states that removal is permanent. This property only returns that text and
    /// performs no removal.
    /// </summary>
    public string ConfirmRemoveUser => InstanceLanguage switch
    {
        "English" => "Confirm user removal, this cannot be reverted",
        "French" => "Confirmez la suppression de l'utilisateur, cela ne peut pas être annulé",
        "Spanish" => "Confirme la eliminación del usuario, esto no se puede revertir",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// The seats value is inserted as it is. 1m reads "Maximum 1 seat(s)", and the "(s)" stays
    /// fixed for any count because no plural is chosen.
    /// </summary>
    public string MaxXSeatsInSubscriptionBuyMore(decimal seats) => InstanceLanguage switch
    {
        "English" => $"Maximum {seats} seat(s) are included in your subscription, please upgrade",
        "French" => $"Un maximum de {seats} siège(s) est inclus dans votre abonnement, veuillez le mettre à niveau",
        "Spanish" => $"Se incluyen un máximo de {seats} asiento(s) en su suscripción, por favor actualice",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Both dates arrive as strings that are already formatted, so their format is set by the
    /// caller. Every arm keeps start before end.
    /// </summary>
    public string DataExportFromXToX(string start, string end) => InstanceLanguage switch
    {
        "English" => $"Data export from {start} to {end}",
        "French" => $"Exportation de données de {start} à {end}",
        "Spanish" => $"Exportación de datos de {start} a {end}",
        _ => "[NO TRANSLATION]",
    };
    public string SaveFile => InstanceLanguage switch
    {
        "English" => "Save file",
        "French" => "Enregistrer le fichier",
        "Spanish" => "Guardar archivo",
        _ => "[NO TRANSLATION]",
    };
    public string FileCouldNotBeSaved => InstanceLanguage switch
    {
        "English" => "The file could not be saved",
        "French" => "Le fichier n'a pas pu être enregistré",
        "Spanish" => "El archivo no se pudo guardar",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// The value is the bare words "Financial Report" or its translation. It has no extension or
    /// date added.
    /// </summary>
    public string ReportFileName => InstanceLanguage switch
    {
        "English" => "Financial Report",
        "French" => "Rapport financier",
        "Spanish" => "Informe financiero",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// This is a plain field label.
    /// </summary>
    public string RoadNumberAndName => InstanceLanguage switch
    {
        "English" => "Road number and name",
        "French" => "Numéro et nom de la rue",
        "Spanish" => "Número y nombre de la calle",
        _ => "[NO TRANSLATION]",
    };
    public string AddressComplement => InstanceLanguage switch
    {
        "English" => "Address complement",
        "French" => "Complément d'adresse",
        "Spanish" => "Complemento de dirección",
        _ => "[NO TRANSLATION]",
    };
    public string ZipCode => InstanceLanguage switch
    {
        "English" => "ZIP code",
        "French" => "Code postal",
        "Spanish" => "Código postal",
        _ => "[NO TRANSLATION]",
    };
    public string Country => InstanceLanguage switch
    {
        "English" => "Country",
        "French" => "Pays",
        "Spanish" => "País",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// The property name says subentity, but every arm returns the word for region.
    /// </summary>
    public string CountrySubentity => InstanceLanguage switch
    {
        "English" => "Region",
        "French" => "Région",
        "Spanish" => "Región",
        _ => "[NO TRANSLATION]",
    };
    public string SaveAddress => InstanceLanguage switch
    {
        "English" => "Save address",
        "French" => "Enregistrer l'adresse",
        "Spanish" => "Guardar dirección",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// This is a plain action label.
    /// </summary>
    public string DeleteAddress => InstanceLanguage switch
    {
        "English" => "Delete address",
        "French" => "Supprimer l'adresse",
        "Spanish" => "Eliminar dirección",
        _ => "[NO TRANSLATION]",
    };
    public string AddressDetails => InstanceLanguage switch
    {
        "English" => "Address details",
        "French" => "Détails de l'adresse",
        "Spanish" => "Detalles de la dirección",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// This is a plain action label, separate from EditCustomer and EditingX.
    /// </summary>
    public string Edit => InstanceLanguage switch
    {
        "English" => "Edit",
        "French" => "Modifier",
        "Spanish" => "Editar",
        _ => "[NO TRANSLATION]",
    };
    public string NewBill => InstanceLanguage switch
    {
        "English" => "New Bill",
        "French" => "Nouvelle facture",
        "Spanish" => "Nueva factura",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// The name says bills, but the returned text is "Outgoing Invoices" and its translations.
    /// BusinessCosts is the counterpart that returns incoming invoices.
    /// </summary>
    public string ManageBills => InstanceLanguage switch
    {
        "English" => "Outgoing Invoices",
        "French" => "Factures sortantes",
        "Spanish" => "Facturas salientes",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// The name is BillTemplates, but the text is the action "Manage Templates" rather than a plain
    /// title.
    /// </summary>
    public string BillTemplates => InstanceLanguage switch
    {
        "English" => "Manage Templates",
        "French" => "Gérer les modèles",
        "Spanish" => "Gestionar plantillas",
        _ => "[NO TRANSLATION]",
    };
    public string ManageCustomers => InstanceLanguage switch
    {
        "English" => "Manage Customers",
        "French" => "Gérer les clients",
        "Spanish" => "Gestionar clientes",
        _ => "[NO TRANSLATION]",
    };
    public string ManageProducts => InstanceLanguage switch
    {
        "English" => "Manage Products",
        "French" => "Gérer les produits",
        "Spanish" => "Gestionar productos",
        _ => "[NO TRANSLATION]",
    };
    public string DataExplorer => InstanceLanguage switch
    {
        "English" => "Data Explorer",
        "French" => "Explorateur de données",
        "Spanish" => "Explorador de datos",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// The name says costs, but the text is "Incoming Invoices", which pairs with the "Outgoing
    /// Invoices" from ManageBills.
    /// </summary>
    public string BusinessCosts => InstanceLanguage switch
    {
        "English" => "Incoming Invoices",
        "French" => "Factures entrantes",
        "Spanish" => "Facturas entrantes",
        _ => "[NO TRANSLATION]",
    };
    public string Settings => InstanceLanguage switch
    {
        "English" => "Settings",
        "French" => "Paramètres",
        "Spanish" => "Configuraciones",
        _ => "[NO TRANSLATION]",
    };
    public string Logout => InstanceLanguage switch
    {
        "English" => "Logout",
        "French" => "Déconnexion",
        "Spanish" => "Cerrar sesión",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Previous and Forward form a pair. The French and Spanish arms of Forward use the words for
    /// "next".
    /// </summary>
    public string Previous => InstanceLanguage switch
    {
        "English" => "Previous",
        "French" => "Précédent",
        "Spanish" => "Anterior",
        _ => "[NO TRANSLATION]",
    };
    public string Forward => InstanceLanguage switch
    {
        "English" => "Forward",
        "French" => "Suivant",
        "Spanish" => "Siguiente",
        _ => "[NO TRANSLATION]",
    };
    public string View => InstanceLanguage switch
    {
        "English" => "View",
        "French" => "Voir",
        "Spanish" => "Ver",
        _ => "[NO TRANSLATION]",
    };
    public string CreateCustomer => InstanceLanguage switch
    {
        "English" => "Create customer",
        "French" => "Créer un client",
        "Spanish" => "Crear cliente",
        _ => "[NO TRANSLATION]",
    };
    public string Phone => InstanceLanguage switch
    {
        "English" => "Phone",
        "French" => "Téléphone",
        "Spanish" => "Teléfono",
        _ => "[NO TRANSLATION]",
    };
    public string AddAddress => InstanceLanguage switch
    {
        "English" => "Add address",
        "French" => "Ajouter une adresse",
        "Spanish" => "Agregar dirección",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// The French arm uses "Courriel" here, while the email-sending labels below use "email".
    /// </summary>
    public string Email => InstanceLanguage switch
    {
        "English" => "Email",
        "French" => "Courriel",
        "Spanish" => "Correo electrónico",
        _ => "[NO TRANSLATION]",
    };
    public string FirstName => InstanceLanguage switch
    {
        "English" => "First name",
        "French" => "Prénom",
        "Spanish" => "Nombre",
        _ => "[NO TRANSLATION]",
    };
    public string LastName => InstanceLanguage switch
    {
        "English" => "Last name",
        "French" => "Nom de famille",
        "Spanish" => "Apellido",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// The name says company, but every arm returns "organization name".
    /// </summary>
    public string CompanyName => InstanceLanguage switch
    {
        "English" => "Organization name",
        "French" => "Nom de l'organisation",
        "Spanish" => "Nombre de la organización",
        _ => "[NO TRANSLATION]",
    };
    public string CustomerFinder => InstanceLanguage switch
    {
        "English" => "Customer finder",
        "French" => "Recherche de client",
        "Spanish" => "Buscador de clientes",
        _ => "[NO TRANSLATION]",
    };
    public string Search => InstanceLanguage switch
    {
        "English" => "Search",
        "French" => "Rechercher",
        "Spanish" => "Buscar",
        _ => "[NO TRANSLATION]",
    };
    public string TypeToGet => InstanceLanguage switch
    {
        "English" => "Type to get results...",
        "French" => "Tapez pour obtenir des résultats...",
        "Spanish" => "Escriba para obtener resultados...",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// The English arm reads "Add custom product", while the French and Spanish arms return only
    /// the noun phrase, the same text as CustomProduct.
    /// </summary>
    public string AddCustomProduct => InstanceLanguage switch
    {
        "English" => "Add custom product",
        "French" => "Produit personnalisé",
        "Spanish" => "Producto personalizado",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// The French and Spanish arms match those of AddCustom, so those two properties give identical
    /// text in both languages.
    /// </summary>
    public string CustomProduct => InstanceLanguage switch
    {
        "English" => "Custom product",
        "French" => "Produit unique",
        "Spanish" => "Producto único",
        _ => "[NO TRANSLATION]",
    };
    public string ProductPrice => InstanceLanguage switch
    {
        "English" => "Product price",
        "French" => "Prix du produit",
        "Spanish" => "Precio del producto",
        _ => "[NO TRANSLATION]",
    };
    public string Create => InstanceLanguage switch
    {
        "English" => "Create",
        "French" => "Créer",
        "Spanish" => "Crear",
        _ => "[NO TRANSLATION]",
    };
    public string CreateNewBill => InstanceLanguage switch
    {
        "English" => "Create new bill",
        "French" => "Créer une nouvelle facture",
        "Spanish" => "Crear nueva factura",
        _ => "[NO TRANSLATION]",
    };
    public string CreateEstimate => InstanceLanguage switch
    {
        "English" => "Create estimate",
        "French" => "Créer un devis",
        "Spanish" => "Crear presupuesto",
        _ => "[NO TRANSLATION]",
    };
    public string CreateTemplate => InstanceLanguage switch
    {
        "English" => "Create template",
        "French" => "Créer un modèle",
        "Spanish" => "Crear plantilla",
        _ => "[NO TRANSLATION]",
    };
    public string SearchTerms => InstanceLanguage switch
    {
        "English" => "Search terms",
        "French" => "Termes de recherche",
        "Spanish" => "Términos de búsqueda",
        _ => "[NO TRANSLATION]",
    };
    public string Filter => InstanceLanguage switch
    {
        "English" => "Filter",
        "French" => "Filtrer",
        "Spanish" => "Filtrar",
        _ => "[NO TRANSLATION]",
    };
    public string CreateItem => InstanceLanguage switch
    {
        "English" => "Create item",
        "French" => "Créer un article",
        "Spanish" => "Crear artículo",
        _ => "[NO TRANSLATION]",
    };
    public string AddSelected => InstanceLanguage switch
    {
        "English" => "Add selected",
        "French" => "Ajouter la sélection",
        "Spanish" => "Agregar seleccionado",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// The name says AddCustom, but the English text is "Unique product", which matches the French
    /// and Spanish words.
    /// </summary>
    public string AddCustom => InstanceLanguage switch
    {
        "English" => "Unique product",
        "French" => "Produit unique",
        "Spanish" => "Producto único",
        _ => "[NO TRANSLATION]",
    };
    public string ClearCart => InstanceLanguage switch
    {
        "English" => "Clear cart",
        "French" => "Vider le panier",
        "Spanish" => "Vaciar carrito",
        _ => "[NO TRANSLATION]",
    };
    public string RemoveSelected => InstanceLanguage switch
    {
        "English" => "Remove selected",
        "French" => "Supprimer la sélection",
        "Spanish" => "Eliminar seleccionado",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// This is a plain field label for the bill date.
    /// </summary>
    public string DateOnBill => InstanceLanguage switch
    {
        "English" => "Date on bill",
        "French" => "Date sur la facture",
        "Spanish" => "Fecha en la factura",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// The "(optional)" marker is part of the returned literal. This property does not enforce
    /// whether an ID is given.
    /// </summary>
    public string BillIdOptional => InstanceLanguage switch 
    {
        "English" => "Bill ID (optional)",
        "French" => "ID de facture (optionnel)",
        "Spanish" => "ID de factura (opcional)",
        _ => "[NO TRANSLATION]",
    };
    public string CustomerInformation => InstanceLanguage switch 
    { 
        "English" => "Customer information",
        "French" => "Informations sur le client",
        "Spanish" => "Información del cliente",
        _ => "[NO TRANSLATION]",
    };
    public string NewCustomer => InstanceLanguage switch 
    { 
        "English" => "New customer",
        "French" => "Nouveau client",
        "Spanish" => "Nuevo cliente",
        _ => "[NO TRANSLATION]",
    };
    public string ExistingCustomer => InstanceLanguage switch 
    { 
        "English" => "Existing customer",
        "French" => "Client existant",
        "Spanish" => "Cliente existente",
        _ => "[NO TRANSLATION]",
    };
    public string EditCustomer => InstanceLanguage switch 
    { 
        "English" => "Edit customer",
        "French" => "Modifier le client",
        "Spanish" => "Editar cliente",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// This is a plain label naming a default template choice.
    /// </summary>
    public string DefaultTemplate => InstanceLanguage switch 
    { 
        "English" => "Default template",
        "French" => "Modèle par défaut",
        "Spanish" => "Plantilla predeterminada",
        _ => "[NO TRANSLATION]",
    };
    public string BillPricingInformation => InstanceLanguage switch 
    { 
        "English" => "Bill pricing information",
        "French" => "Informations sur les prix de la facture",
        "Spanish" => "Información de precios de la factura",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// This is a static hint with no count of items.
    /// </summary>
    public string AddBillItemsToSee => InstanceLanguage switch 
    { 
        "English" => "Add items to see more",
        "French" => "Ajoutez des articles pour en voir plus",
        "Spanish" => "Agregue artículos para ver más",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// The name says SaveDraft, but each arm returns only the noun "Draft" without a verb.
    /// </summary>
    public string SaveDraft => InstanceLanguage switch 
    { 
        "English" => "Draft",
        "French" => "Brouillon",
        "Spanish" => "Borrador",
        _ => "[NO TRANSLATION]",
    };
    public string Publish => InstanceLanguage switch
    {
        "English" => "Publish",
        "French" => "Publier",
        "Spanish" => "Publicar",
        _ => "[NO TRANSLATION]",
    };
    public string CheckoutWithCardTerminal => InstanceLanguage switch 
    { 
        "English" => "Checkout with card terminal",
        "French" => "Paiement avec terminal de carte",
        "Spanish" => "Pago con terminal de tarjeta",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// This is one fixed sentence that points the reader to settings. It does not check whether any
    /// terminal exists.
    /// </summary>
    public string NoPaymentTerminalsAssigned => InstanceLanguage switch 
    { 
        "English" => "No payment terminals assigned to this application, add them in settings",
        "French" => "Aucun terminal de paiement n'est attribué à cette application, ajoutez-les dans les paramètres",
        "Spanish" => "No se han asignado terminales de pago a esta aplicación, agréguelos en la configuración",
        _ => "[NO TRANSLATION]",
    };
    public string StartPayment => InstanceLanguage switch 
    { 
        "English" => "Start payment",
        "French" => "Démarrer le paiement",
        "Spanish" => "Iniciar el pago",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// The French and Spanish arms shorten the phrase and leave out the customer.
    /// </summary>
    public string EmailBillToCustomer => InstanceLanguage switch 
    { 
        "English" => "Email bill to customer",
        "French" => "Envoyer la facture par email",
        "Spanish" => "Enviar la factura por correo electrónico",
        _ => "[NO TRANSLATION]",
    };
    public string SendEmail => InstanceLanguage switch 
    { 
        "English" => "Send email",
        "French" => "Envoyer un email",
        "Spanish" => "Enviar correo electrónico",
        _ => "[NO TRANSLATION]",
    };
    public string BillManager => InstanceLanguage switch 
    { 
        "English" => "Bill manager",
        "French" => "Gestionnaire de factures",
        "Spanish" => "Gestor de facturas",
        _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// Each arm lists the search fields as plain text. What a search actually matches is decided
    /// elsewhere.
    /// </summary>
    public string SearchByTermsIdCnCmp => InstanceLanguage switch
    {
        "English" => "Search by ID, client name, company...",
        "French" => "Rechercher par ID, nom du client, entreprise...",
        "Spanish" => "Buscar por ID, nombre del cliente, empresa...",
         _ => "[NO TRANSLATION]",
    };
    /// <summary>
    /// This has the same switch as above with the closing brace moved onto the last arm. The result
    /// is identical.
    /// </summary>
    public string StartDate => InstanceLanguage switch 
    {
        "English" => "Start date",
        "French" => "Date de début",
        "Spanish" => "Fecha de inicio",
        _ => "[NO TRANSLATION]" };
    /// <summary>
    /// From here each member is written on one line with the same three arms and the same fallback.
    /// The behaviour is unchanged.
    /// </summary>
    public string EndDate => InstanceLanguage switch { "English" => "End date", "French" => "Date de fin", "Spanish" => "Fecha de finalización", _ => "[NO TRANSLATION]" };
    public string BillExport => InstanceLanguage switch { "English" => "Bill export", "French" => "Exportation de factures", "Spanish" => "Exportación de facturas", _ => "[NO TRANSLATION]" };
    public string Template => InstanceLanguage switch { "English" => "Template", "French" => "Modèle", "Spanish" => "Plantilla", _ => "[NO TRANSLATION]" };
    public string SaveToFile => InstanceLanguage switch { "English" => "Save to file", "French" => "Enregistrer dans un fichier", "Spanish" => "Guardar en archivo", _ => "[NO TRANSLATION]" };
    public string SendByEmail => InstanceLanguage switch { "English" => "Send by email", "French" => "Envoyer par email", "Spanish" => "Enviar por correo electrónico", _ => "[NO TRANSLATION]" };
    public string UpdateStatus => InstanceLanguage switch { "English" => "Update status", "French" => "Mettre à jour le statut", "Spanish" => "Actualizar estado", _ => "[NO TRANSLATION]" };
    /// <summary>
    /// The returned text names the format as PDF in all three languages.
    /// </summary>
    public string OpenPdf => InstanceLanguage switch { "English" => "Open PDF", "French" => "Ouvrir le PDF", "Spanish" => "Abrir PDF", _ => "[NO TRANSLATION]" };
    public string CheckoutControls => InstanceLanguage switch { "English" => "Checkout controls", "French" => "Contrôles de paiement", "Spanish" => "Controles de pago", _ => "[NO TRANSLATION]" };
    /// <summary>
    /// PayWithCard, PayWithCash and PayOnline are three separate labels. Each one switches on
    /// InstanceLanguage independently.
    /// </summary>
    public string PayWithCard => InstanceLanguage switch { "English" => "Pay with card", "French" => "Payer avec une carte", "Spanish" => "Pagar con tarjeta", _ => "[NO TRANSLATION]" };
    public string PayWithCash => InstanceLanguage switch { "English" => "Pay with cash", "French" => "Payer en espèces", "Spanish" => "Pagar en efectivo", _ => "[NO TRANSLATION]" };
    public string PayOnline => InstanceLanguage switch { "English" => "Pay online", "French" => "Payer en ligne", "Spanish" => "Pagar en línea", _ => "[NO TRANSLATION]" };
    public string DataControls => InstanceLanguage switch { "English" => "Data controls", "French" => "Contrôles des données", "Spanish" => "Controles de datos", _ => "[NO TRANSLATION]" };
    public string ViewAllBills => InstanceLanguage switch { "English" => "View all bills", "French" => "Voir toutes les factures", "Spanish" => "Ver todas las facturas", _ => "[NO TRANSLATION]" };
    /// <summary>
    /// This is the last member of this part, with the same switch and the same "[NO TRANSLATION]"
    /// fallback as the rest.
    /// </summary>
    public string ViewCustomer => InstanceLanguage switch { "English" => "View customer", "French" => "Voir le client", "Spanish" => "Ver cliente", _ => "[NO TRANSLATION]" };
}
