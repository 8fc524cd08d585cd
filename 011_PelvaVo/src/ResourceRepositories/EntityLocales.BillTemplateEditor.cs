/*
 * Supplies the user-facing text for the bill template editor and the screens around it: credits,
 * folders and image uploads, products, customers, the cart, and the labels printed on a bill
 * preview. Each text is given in English, French or Spanish. Every member is an expression-bodied
 * getter or method that switches on InstanceLanguage, which is declared in another part of this
 * partial class. The switch runs on each read and nothing is cached, so a change of language shows
 * on the next access. The match is an exact, case-sensitive string comparison, so "english", null
 * or any unlisted value yields the marker "[NO TRANSLATION]". A few members take an argument and
 * interpolate it into the text.
 */
namespace PelvaVo.ResourceRepositories;
public partial class EntityLocales
{
    /// <summary>
    /// Each member ends with a discard arm for unlisted languages. Adding a fourth language
    /// therefore means adding an arm to every member in this file. Any member that is missed still
    /// compiles and shows "[NO TRANSLATION]" at run time.
    /// </summary>
    public string AlreadyInOrg => InstanceLanguage switch
    {
        "English" => "Already in an organization",
        "French" => "Déjà dans une organisation",
        "Spanish" => "Ya está en una organización",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The ellipsis is already part of the text in all three languages, so a caller that appends
    /// its own gets a doubled one.
    /// </summary>
    public string Loading => InstanceLanguage switch
    {
        "English" => "Loading...",
        "French" => "Chargement...",
        "Spanish" => "Cargando...",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// This label is singular, while EmailCredit and ExportCredit below are plural. They are
    /// independent members, so changing one changes none of the others.
    /// </summary>
    public string BillCredit => InstanceLanguage switch
    {
        "English" => "Bill credit",
        "French" => "Crédit de facture",
        "Spanish" => "Crédito de factura",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// This label and CreditCapAvailable end in a colon with no trailing space, so a caller that
    /// prints an amount after it supplies its own separator. French puts a space before the colon,
    /// following French typography, and English and Spanish do not.
    /// </summary>
    public string CreditCapUsed => InstanceLanguage switch
    {
        "English" => "Used:",
        "French" => "Utilisé :",
        "Spanish" => "Usado:",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The French and Spanish arms differ only by the space before the colon. Both arms are still
    /// needed, because any language without an arm falls through to the marker.
    /// </summary>
    public string CreditCapAvailable => InstanceLanguage switch
    {
        "English" => "Available:",
        "French" => "Disponible :",
        "Spanish" => "Disponible:",
        _ => "[NO TRANSLATION]"
    };

    public string EmailCredit => InstanceLanguage switch
    {
        "English" => "Email credits",
        "French" => "Crédits d'e-mail",
        "Spanish" => "Créditos de correo electrónico",
        _ => "[NO TRANSLATION]"
    };

    public string ExportCredit => InstanceLanguage switch
    {
        "English" => "Export credits",
        "French" => "Crédits d'exportation",
        "Spanish" => "Créditos de exportación",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The slash is part of the text, so one label covers both actions in each language.
    /// </summary>
    public string ViewOrEdit => InstanceLanguage switch
    {
        "English" => "View/Edit",
        "French" => "Voir/Modifier",
        "Spanish" => "Ver/Editar",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// CreateNew, CreateNewFolder and CreateFolder are three separate texts. Picking the wrong
    /// member changes the wording but raises no error.
    /// </summary>
    public string CreateNew => InstanceLanguage switch
    {
        "English" => "Create new",
        "French" => "Créer nouveau",
        "Spanish" => "Crear nuevo",
        _ => "[NO TRANSLATION]"
    };

    public string CreateNewFolder => InstanceLanguage switch
    {
        "English" => "Create new folder",
        "French" => "Créer un nouveau dossier",
        "Spanish" => "Crear nueva carpeta",
        _ => "[NO TRANSLATION]"
    };

    public string CreateFolder => InstanceLanguage switch
    {
        "English" => "Create folder",
        "French" => "Créer un dossier",
        "Spanish" => "Crear carpeta",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// This is the long, two-word form. Upload below is the one-word button text and has its own
    /// translations.
    /// </summary>
    public string UploadFile => InstanceLanguage switch
    {
        "English" => "Upload file",
        "French" => "Téléverser un fichier",
        "Spanish" => "Subir archivo",
        _ => "[NO TRANSLATION]"
    };

    public string ShareFolder => InstanceLanguage switch
    {
        "English" => "Share folder",
        "French" => "Partager le dossier",
        "Spanish" => "Compartir carpeta",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// SelectImage is a prompt, while UseImage, ChangeImage and RemoveImage further down are action
    /// labels. Each one is matched separately per language.
    /// </summary>
    public string SelectImage => InstanceLanguage switch
    {
        "English" => "Select an image",
        "French" => "Sélectionner une image",
        "Spanish" => "Seleccione una imagen",
        _ => "[NO TRANSLATION]"
    };

    public string Upload => InstanceLanguage switch
    {
        "English" => "Upload",
        "French" => "Télécharger",
        "Spanish" => "Subir",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The English and French texts are identical, but the French arm is still required. Without
    /// it, French would hit the discard arm and show "[NO TRANSLATION]".
    /// </summary>
    public string Images => InstanceLanguage switch
    {
        "English" => "Images",
        "French" => "Images",
        "Spanish" => "Imágenes",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// A full sentence ending in an ellipsis, suited to an in-progress notice rather than a button.
    /// </summary>
    public string FileIsUploading => InstanceLanguage switch
    {
        "English" => "File is uploading, please wait...",
        "French" => "Le fichier est en cours de téléchargement, veuillez patienter...",
        "Spanish" => "El archivo se está subiendo, por favor espere...",
        _ => "[NO TRANSLATION]"
    };

    public string UseImage => InstanceLanguage switch
    {
        "English" => "Use image",
        "French" => "Utiliser l'image",
        "Spanish" => "Usar imagen",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Error text for a failed image operation. It carries no detail from the failure itself, which
    /// stays with the caller.
    /// </summary>
    public string CouldNotProcessImage => InstanceLanguage switch
    {
        "English" => "Could not process image",
        "French" => "Impossible de traiter l'image",
        "Spanish" => "No se pudo procesar la imagen",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Unlike most labels here, the English text uses title case. The French and Spanish arms use
    /// sentence case.
    /// </summary>
    public string BillTemplateEditor => InstanceLanguage switch
    {
        "English" => "Bill Template Editor",
        "French" => "Éditeur de modèle de facture",
        "Spanish" => "Editor de plantilla de factura",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// CompanyDetails, BillHeader and BillFooter are section titles in sentence case in all three
    /// languages.
    /// </summary>
    public string CompanyDetails => InstanceLanguage switch
    {
        "English" => "Company details",
        "French" => "Détails de l'entreprise",
        "Spanish" => "Detalles de la empresa",
        _ => "[NO TRANSLATION]"
    };

    public string BillHeader => InstanceLanguage switch
    {
        "English" => "Bill header",
        "French" => "En-tête de facture",
        "Spanish" => "Encabezado de factura",
        _ => "[NO TRANSLATION]"
    };

    public string Delete => InstanceLanguage switch
    {
        "English" => "Delete",
        "French" => "Supprimer",
        "Spanish" => "Eliminar",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// A one-word button text. DiscardUnsavedChanges below is the matching explanatory sentence,
    /// and the two are read separately.
    /// </summary>
    public string Discard => InstanceLanguage switch
    {
        "English" => "Discard",
        "French" => "Abandonner",
        "Spanish" => "Descartar",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// A complete sentence ending in a period in every language, unlike the button labels around
    /// it.
    /// </summary>
    public string DiscardUnsavedChanges => InstanceLanguage switch
    {
        "English" => "Unsaved changes will be lost.",
        "French" => "Les modifications non enregistrées seront perdues.",
        "Spanish" => "Los cambios no guardados se perderán.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// English keeps the two-letter form, while French and Spanish use full words.
    /// </summary>
    public string Ok => InstanceLanguage switch
    {
        "English" => "Ok",
        "French" => "D'accord",
        "Spanish" => "Aceptar",
        _ => "[NO TRANSLATION]"
    };

    public string BillFooter => InstanceLanguage switch
    {
        "English" => "Bill footer",
        "French" => "Pied de facture",
        "Spanish" => "Pie de factura",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Builds a default bill heading around the company name, with the name taken from the argument
    /// and the wording from InstanceLanguage. For example, "Acme" in Spanish gives "Factura de
    /// Acme". A null name is interpolated as an empty string, so English gives "Invoice from " with
    /// a trailing space. In an unlisted language the argument is ignored and only the marker comes
    /// back.
    /// </summary>
    public string BillTemplateDefaultHeader(string? companyName) => InstanceLanguage switch
    {
        "English" => $"Invoice from {companyName}",
        "French" => $"Facture de {companyName}",
        "Spanish" => $"Factura de {companyName}",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The companion default footer is a plain property with no argument, so its text depends on
    /// InstanceLanguage alone.
    /// </summary>
    public string BillTemplateDefaultFooter => InstanceLanguage switch
    {
        "English" => "Thank you for your trust",
        "French" => "Merci pour votre confiance",
        "Spanish" => "Gracias por su confianza",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Cancel and Confirm are dialog button texts. ConfirmAction further down is the dialog title
    /// and has its own translations.
    /// </summary>
    public string Cancel => InstanceLanguage switch
    {
        "English" => "Cancel",
        "French" => "Annuler",
        "Spanish" => "Cancelar",
        _ => "[NO TRANSLATION]"
    };

    public string Confirm => InstanceLanguage switch
    {
        "English" => "Confirm",
        "French" => "Confirmer",
        "Spanish" => "Confirmar",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// BillNotFound and TemplateNotFound are lookup-failure messages. They state what was missing
    /// but not which identifier was searched for.
    /// </summary>
    public string BillNotFound => InstanceLanguage switch
    {
        "English" => "Bill not found",
        "French" => "Facture introuvable",
        "Spanish" => "Factura no encontrada",
        _ => "[NO TRANSLATION]"
    };

    public string TemplateNotFound => InstanceLanguage switch
    {
        "English" => "Template not found",
        "French" => "Modèle introuvable",
        "Spanish" => "Plantilla no encontrada",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// OpenPreviewer is an action label, while TemplatePreviewer further down is the previewer's
    /// title. Each is translated on its own.
    /// </summary>
    public string OpenPreviewer => InstanceLanguage switch
    {
        "English" => "Open previewer",
        "French" => "Ouvrir l'aperçu",
        "Spanish" => "Abrir el visor",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The tax name label stands alone. TemplateTaxNameEmpty is the validation prompt asking for
    /// the same value.
    /// </summary>
    public string TaxName => InstanceLanguage switch
    {
        "English" => "Tax name",
        "French" => "Nom de la taxe",
        "Spanish" => "Nombre del impuesto",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// HeaderSize and FooterSize are only labels; they hold no sizes or units.
    /// </summary>
    public string HeaderSize => InstanceLanguage switch
    {
        "English" => "Header size",
        "French" => "Taille de l'en-tête",
        "Spanish" => "Tamaño del encabezado",
        _ => "[NO TRANSLATION]"
    };

    public string FooterSize => InstanceLanguage switch
    {
        "English" => "Footer size",
        "French" => "Taille du pied de page",
        "Spanish" => "Tamaño del pie de página",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Currency, CurrencyFormat and CurrencyAlignment label three related settings. The texts carry
    /// no currency symbol or format pattern.
    /// </summary>
    public string Currency => InstanceLanguage switch
    {
        "English" => "Currency",
        "French" => "Devise",
        "Spanish" => "Moneda",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// English and French share the same word. Both arms stay, because any language without an arm
    /// falls through to the marker.
    /// </summary>
    public string CurrencyFormat => InstanceLanguage switch
    {
        "English" => "Format",
        "French" => "Format",
        "Spanish" => "Formato",
        _ => "[NO TRANSLATION]"
    };

    public string CurrencyAlignment => InstanceLanguage switch
    {
        "English" => "Symbol alignment",
        "French" => "Alignement du symbole",
        "Spanish" => "Alineación del símbolo",
        _ => "[NO TRANSLATION]"
    };

    public string TemplatePreviewer => InstanceLanguage switch
    {
        "English" => "Template previewer",
        "French" => "Aperçu du modèle",
        "Spanish" => "Visor de plantilla",
        _ => "[NO TRANSLATION]"
    };

    public string ShowImages => InstanceLanguage switch
    {
        "English" => "Show images",
        "French" => "Afficher les images",
        "Spanish" => "Mostrar imágenes",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The label for choosing a date format. It is unrelated to how dates are actually formatted.
    /// </summary>
    public string DateFormat => InstanceLanguage switch
    {
        "English" => "Date format",
        "French" => "Format de date",
        "Spanish" => "Formato de fecha",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The members prefixed Bt label fields on a rendered bill. They fall into two groups. BtDate,
    /// BtTotalExclTax, BtTotalInclTax, BtAmountPaid and BtAmountDue end with a trailing space, so a
    /// value can be concatenated directly. BtBillNumber, BtDueDate, BtBillFrom and BtBillTo end at
    /// the colon with no space.
    /// </summary>
    public string BtDate => InstanceLanguage switch
    {
        "English" => "Date: ",
        "French" => "Date : ",
        "Spanish" => "Fecha: ",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// No trailing space after the colon, in contrast to BtDate above. A value joined straight on
    /// will touch the colon.
    /// </summary>
    public string BtBillNumber => InstanceLanguage switch
    {
        "English" => "Bill number:",
        "French" => "Numéro de facture :",
        "Spanish" => "Número de factura:",
        _ => "[NO TRANSLATION]"
    };

    public string BtDueDate => InstanceLanguage switch
    {
        "English" => "Due date:",
        "French" => "Date d'échéance :",
        "Spanish" => "Fecha de vencimiento:",
        _ => "[NO TRANSLATION]"
    };

    public string BtBillFrom => InstanceLanguage switch
    {
        "English" => "Bill from:",
        "French" => "Facture de :",
        "Spanish" => "Factura de:",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// French uses "à" and Spanish uses "para", so BtBillTo stays distinguishable from BtBillFrom
    /// in every language.
    /// </summary>
    public string BtBillTo => InstanceLanguage switch
    {
        "English" => "Bill to:",
        "French" => "Facture à :",
        "Spanish" => "Factura para:",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// A placeholder for an empty party or detail block on the bill. The caller decides when it is
    /// shown.
    /// </summary>
    public string BtNoInfoProvided => InstanceLanguage switch
    {
        "English" => "No information provided",
        "French" => "Aucune information fournie",
        "Spanish" => "No se proporcionó información",
        _ => "[NO TRANSLATION]"
    };

    public string BtPurchasedItems => InstanceLanguage switch
    {
        "English" => "Purchased items",
        "French" => "Articles achetés",
        "Spanish" => "Artículos comprados",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Returns "SKU" in all three languages, as Sku further down does. They are separate members,
    /// so editing one leaves the other unchanged.
    /// </summary>
    public string BtItemSku => InstanceLanguage switch
    {
        "English" => "SKU",
        "French" => "SKU",
        "Spanish" => "SKU",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Same text as ItemName further down in every language, but kept as its own member.
    /// </summary>
    public string BtItemName => InstanceLanguage switch
    {
        "English" => "Item name",
        "French" => "Nom de l'article",
        "Spanish" => "Nombre del artículo",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// This column header includes tax, while BtPrice is the bare price header. The pair lets a
    /// bill show either price basis.
    /// </summary>
    public string BtPriceInclTax => InstanceLanguage switch
    {
        "English" => "Price (incl. tax)",
        "French" => "Prix (incl. taxe)",
        "Spanish" => "Precio (incl. impuestos)",
        _ => "[NO TRANSLATION]"
    };

    public string BtPrice => InstanceLanguage switch
    {
        "English" => "Price",
        "French" => "Prix",
        "Spanish" => "Precio",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The text is the generic "Tax %" in English, with the local word for tax in French and
    /// Spanish. The header includes the percent sign, so values under it can be printed as plain
    /// numbers.
    /// </summary>
    public string BtVatPercentage => InstanceLanguage switch
    {
        "English" => "Tax %",
        "French" => "Taxe %",
        "Spanish" => "Impuesto %",
        _ => "[NO TRANSLATION]"
    };

    public string BtQuantity => InstanceLanguage switch
    {
        "English" => "Quantity",
        "French" => "Quantité",
        "Spanish" => "Cantidad",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Carries a colon and trailing space for inline use on the bill. TotalExclTax further down has
    /// neither, for use as a plain label.
    /// </summary>
    public string BtTotalExclTax => InstanceLanguage switch
    {
        "English" => "Total (excl. tax): ",
        "French" => "Total (hors taxe) : ",
        "Spanish" => "Total (sin impuestos): ",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The French here reads "incl. taxe", while TotalInclTax further down uses "taxe incluse". The
    /// two members are translated independently.
    /// </summary>
    public string BtTotalInclTax => InstanceLanguage switch
    {
        "English" => "Total (incl. tax): ",
        "French" => "Total (incl. taxe) : ",
        "Spanish" => "Total (incl. impuestos): ",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The French form is feminine to agree with "facture". English and Spanish have no such
    /// agreement in this phrase.
    /// </summary>
    public string BtPartiallyPaid => InstanceLanguage switch
    {
        "English" => "Partially paid",
        "French" => "Partiellement payée",
        "Spanish" => "Pagado parcialmente",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// BtAmountPaid and BtAmountDue end with a trailing space so an amount can follow directly.
    /// Neither one formats the amount.
    /// </summary>
    public string BtAmountPaid => InstanceLanguage switch
    {
        "English" => "Amount paid: ",
        "French" => "Montant payé : ",
        "Spanish" => "Importe pagado: ",
        _ => "[NO TRANSLATION]"
    };

    public string BtAmountDue => InstanceLanguage switch
    {
        "English" => "Amount due: ",
        "French" => "Montant dû : ",
        "Spanish" => "Importe debido: ",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// A section heading with no colon, in contrast to the inline amount labels just above.
    /// </summary>
    public string BtPaymentsReceived => InstanceLanguage switch
    {
        "English" => "Payments received",
        "French" => "Paiements reçus",
        "Spanish" => "Pagos recibidos",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Validation text for an empty template name, worded as an instruction rather than an error.
    /// </summary>
    public string TemplateNameEmpty => InstanceLanguage switch
    {
        "English" => "Enter a name for your template",
        "French" => "Entrez un nom pour votre modèle",
        "Spanish" => "Ingrese un nombre para su plantilla",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Each language gives its own local tax examples in parentheses, so the examples are part of
    /// the translated text rather than passed in.
    /// </summary>
    public string TemplateTaxNameEmpty => InstanceLanguage switch
    {
        "English" => "Enter the name of your local tax (eg. VAT, GST)",
        "French" => "Entrez le nom de votre taxe locale (ex. TVA, TPS)",
        "Spanish" => "Ingrese el nombre de su impuesto local (por ejemplo, IVA, GST)",
        _ => "[NO TRANSLATION]"
    };


    public string Close => InstanceLanguage switch
    {
        "English" => "Close",
        "French" => "Fermer",
        "Spanish" => "Cerrar",
        _ => "[NO TRANSLATION]"
    };

    public string ItemCreated => InstanceLanguage switch
    {
        "English" => "Item created",
        "French" => "Article créé",
        "Spanish" => "Artículo creado",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// NeedToCreateTemplate refers to bill templates and NeedToCreateEstimateTemplate to estimate
    /// templates. They are separate texts, and the second is shorter and worded as an imperative.
    /// </summary>
    public string NeedToCreateTemplate => InstanceLanguage switch
    {
        "English" => "You need to create a bill template first",
        "French" => "Vous devez d'abord créer un modèle de facture",
        "Spanish" => "Primero debe crear una plantilla de factura",
        _ => "[NO TRANSLATION]"
    };

    public string NeedToCreateEstimateTemplate => InstanceLanguage switch
    {
        "English" => "Create estimate template first",
        "French" => "Créez d'abord un modèle de devis",
        "Spanish" => "Cree primero una plantilla de presupuesto",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// ProductName, Description, Category, Price and Tax are field labels. Description is spelled
    /// the same in English and French but needs both arms.
    /// </summary>
    public string ProductName => InstanceLanguage switch
    {
        "English" => "Product name",
        "French" => "Nom du produit",
        "Spanish" => "Nombre del producto",
        _ => "[NO TRANSLATION]"
    };

    public string Description => InstanceLanguage switch
    {
        "English" => "Description",
        "French" => "Description",
        "Spanish" => "Descripción",
        _ => "[NO TRANSLATION]"
    };

    public string Category => InstanceLanguage switch
    {
        "English" => "Category",
        "French" => "Catégorie",
        "Spanish" => "Categoría",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Same text as BtPrice in every language, kept as a separate member.
    /// </summary>
    public string Price => InstanceLanguage switch
    {
        "English" => "Price",
        "French" => "Prix",
        "Spanish" => "Precio",
        _ => "[NO TRANSLATION]"
    };

    public string Tax => InstanceLanguage switch
    {
        "English" => "Tax",
        "French" => "Taxe",
        "Spanish" => "Impuesto",
        _ => "[NO TRANSLATION]"
    };

    public string ChangeImage => InstanceLanguage switch
    {
        "English" => "Change image",
        "French" => "Changer l'image",
        "Spanish" => "Cambiar imagen",
        _ => "[NO TRANSLATION]"
    };

    public string RemoveImage => InstanceLanguage switch
    {
        "English" => "Remove image",
        "French" => "Supprimer l'image",
        "Spanish" => "Eliminar imagen",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Save and SaveAndContinue are distinct button texts. The English ampersand is spelled out in
    /// French and Spanish.
    /// </summary>
    public string Save => InstanceLanguage switch
    {
        "English" => "Save",
        "French" => "Enregistrer",
        "Spanish" => "Guardar",
        _ => "[NO TRANSLATION]"
    };

    public string SaveAndContinue => InstanceLanguage switch
    {
        "English" => "Save & continue",
        "French" => "Enregistrer et continuer",
        "Spanish" => "Guardar y continuar",
        _ => "[NO TRANSLATION]"
    };

    public string BillTemplate => InstanceLanguage switch
    {
        "English" => "Bill template",
        "French" => "Modèle de facture",
        "Spanish" => "Plantilla de factura",
        _ => "[NO TRANSLATION]"
    };

    public string ProductEditor => InstanceLanguage switch
    {
        "English" => "Product editor",
        "French" => "Éditeur de produits",
        "Spanish" => "Editor de productos",
        _ => "[NO TRANSLATION]"
    };

    public string SelectATemplate => InstanceLanguage switch
    {
        "English" => "Select a template",
        "French" => "Sélectionner un modèle",
        "Spanish" => "Seleccionar una plantilla",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The dialog title, paired with body texts such as ConfirmDeleteElement and
    /// ConfirmDeleteFolder.
    /// </summary>
    public string ConfirmAction => InstanceLanguage switch
    {
        "English" => "Confirm action",
        "French" => "Confirmer l'action",
        "Spanish" => "Confirmar acción",
        _ => "[NO TRANSLATION]"
    };

    public string ConfirmDeleteElement => InstanceLanguage switch
    {
        "English" => "Confirm that you want to delete this element",
        "French" => "Confirmez que vous souhaitez supprimer cet élément",
        "Spanish" => "Confirme que desea eliminar este elemento",
        _ => "[NO TRANSLATION]"
    };

    public string DeleteFolder => InstanceLanguage switch
    {
        "English" => "Delete folder",
        "French" => "Supprimer le dossier",
        "Spanish" => "Eliminar carpeta",
        _ => "[NO TRANSLATION]"
    };

    public string ConfirmDeleteFolder => InstanceLanguage switch
    {
        "English" => "Confirm that you want to delete this folder and all of its contents. Files will move to trash; the folder will be removed.",
        "French" => "Confirmez que vous souhaitez supprimer ce dossier et tout son contenu. Les fichiers iront à la corbeille\u00A0; le dossier sera supprimé.",
        "Spanish" => "Confirme que desea eliminar esta carpeta y todo su contenido. Los archivos irán a la papelera; la carpeta se eliminará.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The count is interpolated using the current culture, not InstanceLanguage, and a decimal
    /// keeps its scale. So 3m prints "3", 3.0m prints "3.0", and 2.5m under a French culture prints
    /// "2,5" even when InstanceLanguage is English. The wording is plural for every count, so 1m
    /// gives "delete 1 selected items".
    /// </summary>
    public string ConfirmDeleteSelected(decimal count) => InstanceLanguage switch
    {
        "English" => $"Confirm that you want to delete {count} selected items. Folder contents will also be deleted.",
        "French" => $"Confirmez que vous souhaitez supprimer {count} éléments sélectionnés. Le contenu des dossiers sera également supprimé.",
        "Spanish" => $"Confirme que desea eliminar {count} elementos seleccionados. El contenido de las carpetas también se eliminará.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// A past-tense confirmation sentence. ItemCreated above is the shorter form used after
    /// creation.
    /// </summary>
    public string ItemUpdated => InstanceLanguage switch
    {
        "English" => "Item has been updated",
        "French" => "L'article a été mis à jour",
        "Spanish" => "El artículo ha sido actualizado",
        _ => "[NO TRANSLATION]"
    };

    public string ItemName => InstanceLanguage switch
    {
        "English" => "Item name",
        "French" => "Nom de l'article",
        "Spanish" => "Nombre del artículo",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Formatted the same way as ConfirmDeleteSelected, so 12m in Spanish gives "Encontrados 12
    /// artículos". The plural wording is used for every count.
    /// </summary>
    public string FoundXItems(decimal count) => InstanceLanguage switch
    {
        "English" => $"Found {count} items",
        "French" => $"Trouvé {count} articles",
        "Spanish" => $"Encontrados {count} artículos",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// ThisWillClearCart and YouWillLoseInformation are warning sentences. Clear is the matching
    /// one-word action label.
    /// </summary>
    public string ThisWillClearCart => InstanceLanguage switch
    {
        "English" => "This will clear the cart",
        "French" => "Cela videra le panier",
        "Spanish" => "Esto vaciará el carrito",
        _ => "[NO TRANSLATION]"
    };

    public string Clear => InstanceLanguage switch
    {
        "English" => "Clear",
        "French" => "Effacer",
        "Spanish" => "Limpiar",
        _ => "[NO TRANSLATION]"
    };

    public string YouWillLoseInformation => InstanceLanguage switch
    {
        "English" => "You will lose the information you entered",
        "French" => "Vous perdrez les informations que vous avez saisies",
        "Spanish" => "Perderá la información que ingresó",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// A generic label, separate from ProductName and ItemName.
    /// </summary>
    public string Name => InstanceLanguage switch
    {
        "English" => "Name",
        "French" => "Nom",
        "Spanish" => "Nombre",
        _ => "[NO TRANSLATION]"
    };


    /// <summary>
    /// SelectOrCreateCustomer is a prompt and NoCustomerSelected is an empty-state text. Both are
    /// separate from the not-found and not-available messages below.
    /// </summary>
    public string SelectOrCreateCustomer => InstanceLanguage switch
    {
        "English" => "Select or create a customer",
        "French" => "Sélectionnez ou créez un client",
        "Spanish" => "Seleccione o cree un cliente",
        _ => "[NO TRANSLATION]"
    };

    public string Notes => InstanceLanguage switch
    {
        "English" => "Notes",
        "French" => "Notes",
        "Spanish" => "Notas",
        _ => "[NO TRANSLATION]"
    };

    public string NoCustomerSelected => InstanceLanguage switch
    {
        "English" => "No customer selected",
        "French" => "Aucun client sélectionné",
        "Spanish" => "No se seleccionó ningún cliente",
        _ => "[NO TRANSLATION]"
    };

    public string Address => InstanceLanguage switch
    {
        "English" => "Address",
        "French" => "Adresse",
        "Spanish" => "Dirección",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// CustomerNotAvailable and CustomerNotFound are distinct texts. Which one appears depends only
    /// on which member the caller reads.
    /// </summary>
    public string CustomerNotAvailable => InstanceLanguage switch
    {
        "English" => "Customer not available",
        "French" => "Client non disponible",
        "Spanish" => "Cliente no disponible",
        _ => "[NO TRANSLATION]"
    };

    public string CustomerNotFound => InstanceLanguage switch
    {
        "English" => "Customer not found",
        "French" => "Client introuvable",
        "Spanish" => "Cliente no encontrado",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The text in all three languages speaks of a bill ID, whatever the member is called.
    /// </summary>
    public string CannotGenerateEasyId => InstanceLanguage switch
    {
        "English" => "Could not generate bill ID",
        "French" => "Impossible de générer l'ID de facture",
        "Spanish" => "No se pudo generar el ID de factura",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Only formats the limit into the message and performs no length check itself. For example,
    /// 500m in French gives "Commentaire trop long, maximum 500 caractères". Since the argument is
    /// a decimal, 500.0m would print "500.0".
    /// </summary>
    public string CommentTooLong(decimal maxBillCommentLength) => InstanceLanguage switch
    {
        "English" => $"Comment too long, maximum {maxBillCommentLength} characters",
        "French" => $"Commentaire trop long, maximum {maxBillCommentLength} caractères",
        "Spanish" => $"Comentario demasiado largo, máximo {maxBillCommentLength} caracteres",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Built the same way as CommentTooLong, with the caller supplying the limit. An unlisted
    /// language returns the marker and ignores the argument.
    /// </summary>
    public string EasyIdTooLong(decimal maxBillEasyIdLength) => InstanceLanguage switch
    {
        "English" => $"ID too long, maximum {maxBillEasyIdLength} characters",
        "French" => $"ID trop long, maximum {maxBillEasyIdLength} caractères",
        "Spanish" => $"ID demasiado largo, máximo {maxBillEasyIdLength} caracteres",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// An in-progress text with an ellipsis, like Loading above.
    /// </summary>
    public string LookingForItems => InstanceLanguage switch
    {
        "English" => "Looking for items...",
        "French" => "Recherche d'articles...",
        "Spanish" => "Buscando artículos...",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// "SKU" is kept untranslated in all three arms, but each arm is still needed to avoid the
    /// marker.
    /// </summary>
    public string Sku => InstanceLanguage switch
    {
        "English" => "SKU",
        "French" => "SKU",
        "Spanish" => "SKU",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// A plain label with no colon. BtTotalExclTax is the inline form, with a colon and trailing
    /// space.
    /// </summary>
    public string TotalExclTax => InstanceLanguage switch
    {
        "English" => "Total (excl. tax)",
        "French" => "Total (hors taxe)",
        "Spanish" => "Total (sin impuestos)",
        _ => "[NO TRANSLATION]"
    };

    public string TotalInclTax => InstanceLanguage switch
    {
        "English" => "Total (incl. tax)",
        "French" => "Total (taxe incluse)",
        "Spanish" => "Total (con impuestos)",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Plural heading. Tax above is the singular field label.
    /// </summary>
    public string Taxes => InstanceLanguage switch
    {
        "English" => "Taxes",
        "French" => "Taxes",
        "Spanish" => "Impuestos",
        _ => "[NO TRANSLATION]"
    };

}
