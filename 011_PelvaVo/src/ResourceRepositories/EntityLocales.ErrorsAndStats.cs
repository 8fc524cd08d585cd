/*
 * Returns display text in three languages for account, organization, product, billing, export and
 * statistics wording. Each member picks its text by matching InstanceLanguage against the exact
 * labels English, French and Spanish, and any other value yields the marker [NO TRANSLATION].
 * Every member is a computed property or method with no stored state, so the text follows
 * InstanceLanguage each time it is read rather than being fixed when the object is built. The
 * parameterized members insert numbers or characters supplied by the caller into the chosen
 * sentence.
 */
using System;

namespace PelvaVo.ResourceRepositories {
    public partial class EntityLocales {
        /// <summary>
        /// The switch compares InstanceLanguage with ordinal, case-sensitive string equality, so
        /// "english" or "English " with a trailing space falls through to the discard arm. A null
        /// InstanceLanguage matches none of the constant patterns, so it also returns the marker
        /// instead of throwing.
        /// </summary>
        public string EmailInvalid => InstanceLanguage switch { "English" => "The email is either invalid or not available", "French" => "L'email est soit invalide, soit indisponible", "Spanish" => "El correo electrónico es inválido o no está disponible", _ => "[NO TRANSLATION]" };
        /// <summary>
        /// The property body runs again on every access. A caller that stores the returned string
        /// keeps the old language after InstanceLanguage changes, and reading the property again
        /// picks up the new one.
        /// </summary>
        public string UsernameInvalid => InstanceLanguage switch { "English" => "The username is not available", "French" => "Le nom d'utilisateur n'est pas disponible", "Spanish" => "El nombre de usuario no está disponible", _ => "[NO TRANSLATION]" };
        /// <summary>
        /// This text covers both fields at once and does not say which of the two was rejected.
        /// EmailInvalid and UsernameInvalid above each name a single field.
        /// </summary>
        public string UsernameEmailUnavailable => InstanceLanguage switch { "English" => "Username/email are either invalid or unavailable", "French" => "Le nom d'utilisateur/email sont soit invalides, soit indisponibles", "Spanish" => "El nombre de usuario/correo electrónico son inválidos o no están disponibles", _ => "[NO TRANSLATION]" };
        /// <summary>
        /// This is a fixed sentence with no length figure. PasswordBoundsError below is the variant
        /// that carries the actual limits.
        /// </summary>
        public string PasswordTooShort => InstanceLanguage switch { "English" => "Password is too short", "French" => "Le mot de passe est trop court", "Spanish" => "La contraseña es demasiado corta", _ => "[NO TRANSLATION]" };
        public string UserNotFound => InstanceLanguage switch { "English" => "User not found", "French" => "Utilisateur non trouvé", "Spanish" => "Usuario no encontrado", _ => "[NO TRANSLATION]" };
        /// <summary>
        /// Every member in this class repeats the same three arms. Adding a fourth language means
        /// adding an arm to each member, and any member without the new arm returns the marker for
        /// that language.
        /// </summary>
        public string InvalidPassword => InstanceLanguage switch { "English" => "Invalid password", "French" => "Mot de passe invalide", "Spanish" => "Contraseña inválida", _ => "[NO TRANSLATION]" };
        /// <summary>
        /// String interpolation inserts min and max, formatting the decimals with the current
        /// culture and keeping their scale. For example, with French, PasswordBoundsError(8, 64)
        /// gives "Le mot de passe doit contenir entre 8 et 64 caractères". Passing 8.0m prints
        /// "8.0", and under a culture with a comma separator 8.5m prints "8,5". Int arguments
        /// convert implicitly to decimal. Nothing checks that min is below max, so the numbers are
        /// printed in the order given.
        /// </summary>
        public string PasswordBoundsError(decimal min, decimal max) => InstanceLanguage switch {
            "English" => $"Password must be between {min} and {max} characters",
            "French" => $"Le mot de passe doit contenir entre {min} et {max} caractères",
            "Spanish" => $"La contraseña debe tener entre {min} y {max} caracteres",
            _ => "[NO TRANSLATION]" };
        /// <summary>
        /// Formatting follows the same rules as PasswordBoundsError: with English and arguments 3
        /// and 20 the result is "Username must be between 3 and 20 characters". The default arm
        /// ignores both arguments and returns only the marker, so no number reaches the output for
        /// an unmatched language.
        /// </summary>
        public string UsernameBoundsError(decimal min, decimal max) => InstanceLanguage switch {
        "English" => $"Username must be between {min} and {max} characters",
            "French" => $"Le nom d'utilisateur doit contenir entre {min} et {max} caractères",
            "Spanish" => $"El nombre de usuario debe tener entre {min} y {max} caracteres",
            _ => "[NO TRANSLATION]" };
        /// <summary>
        /// requiredChars goes into the sentence as is, with no separators added, so the caller
        /// decides how the list looks. With English and "!@#" the text reads "Password must contain
        /// one of: !@#". Interpolation renders a null argument as nothing, so the sentence then
        /// ends after the colon and space.
        /// </summary>
        public string PasswordRequiresChars(string requiredChars) => InstanceLanguage switch {
            "English" => $"Password must contain one of: {requiredChars}",
            "French" => $"Le mot de passe doit contenir l'un des caractères suivants : {requiredChars}",
            "Spanish" => $"La contraseña debe contener uno de los siguientes caracteres: {requiredChars}",
            _ => "[NO TRANSLATION]" };
        /// <summary>
        /// The English arm uses a typographic right single quotation mark, not an ASCII apostrophe.
        /// This matters to any code or test that compares this string exactly. UserHasNoOrg below
        /// does the same.
        /// </summary>
        public string PasswordsDontMatch => InstanceLanguage switch {
        "English" => "Passwords don’t match",
            "French" => "Les mots de passe ne correspondent pas",
            "Spanish" => "Las contraseñas no coinciden",
            _ => "[NO TRANSLATION]" };

        /// <summary>
        /// The abbreviation OTP stays untranslated in all three arms, and only the adjective
        /// changes from language to language.
        /// </summary>
        public string InvalidOtp => InstanceLanguage switch { "English" => "Invalid OTP", "French" => "OTP invalide", "Spanish" => "OTP inválido", _ => "[NO TRANSLATION]" };
        /// <summary>
        /// Unlike EmailInvalid and UsernameInvalid, which leave the reason open, this text and
        /// EmailTaken below state that the value is already in use.
        /// </summary>
        public string UsernameTaken => InstanceLanguage switch { "English" => "Username already taken", "French" => "Nom d'utilisateur déjà pris", "Spanish" => "Nombre de usuario ya tomado", _ => "[NO TRANSLATION]" };
        public string EmailTaken => InstanceLanguage switch { "English" => "Email already taken", "French" => "Email déjà pris", "Spanish" => "Correo electrónico ya tomado", _ => "[NO TRANSLATION]" };
        /// <summary>
        /// This success text sits among the error texts and follows the same fallback rule, so an
        /// unmatched language gets the marker even on success.
        /// </summary>
        public string RegisterSuccess => InstanceLanguage switch { "English" => "Account created", "French" => "Compte créé", "Spanish" => "Cuenta creada", _ => "[NO TRANSLATION]" };
        /// <summary>
        /// For an unmatched language this generic text cannot be told apart from any other member,
        /// because every member returns the same marker.
        /// </summary>
        public string UnknownError => InstanceLanguage switch { "English" => "Unknown error", "French" => "Erreur inconnue", "Spanish" => "Error desconocido", _ => "[NO TRANSLATION]" };
        /// <summary>
        /// The English arm abbreviates the word to "Org", while the French and Spanish arms spell
        /// out organization in full.
        /// </summary>
        public string OrgAlreadyExists => InstanceLanguage switch { "English" => "Org already exists", "French" => "L'organisation existe déjà", "Spanish" => "La organización ya existe", _ => "[NO TRANSLATION]" };
        public string InviteNotFound => InstanceLanguage switch { "English" => "Invite not found", "French" => "Invitation introuvable", "Spanish" => "Invitación no encontrada", _ => "[NO TRANSLATION]" };
        /// <summary>
        /// The text speaks to the reader in the second person, and the French and Spanish arms use
        /// the formal form of address.
        /// </summary>
        public string NotOrgOwner => InstanceLanguage switch { "English" => "You are not the owner of this organization", "French" => "Vous n'êtes pas le propriétaire de cette organisation", "Spanish" => "No es el propietario de esta organización", _ => "[NO TRANSLATION]" };
        /// <summary>
        /// NotFound and ItemAlreadyExists name only a generic item, translated as élément and
        /// elemento, so these texts do not say what kind of thing was involved.
        /// </summary>
        public string NotFound => InstanceLanguage switch { "English" => "Item not found", "French" => "Élément introuvable", "Spanish" => "Elemento no encontrado", _ => "[NO TRANSLATION]" };
        public string NotPermitted => InstanceLanguage switch { "English" => "Action not permitted", "French" => "Action non autorisée", "Spanish" => "Acción no permitida", _ => "[NO TRANSLATION]" };
        public string ItemAlreadyExists => InstanceLanguage switch { "English" => "Item already exists", "French" => "L'élément existe déjà", "Spanish" => "El elemento ya existe", _ => "[NO TRANSLATION]" };
        /// <summary>
        /// This method takes one decimal limit. With English and 100 the result is "Name too long,
        /// 100 max characters". A value of 100.00m keeps its scale and shows as "100.00" in the
        /// text.
        /// </summary>
        public string ProductNameTooLongMaxChars(decimal maxLength) => InstanceLanguage switch { "English" => $"Name too long, {maxLength} max characters", "French" => $"Nom trop long, {maxLength} caractères maximum", "Spanish" => $"Nombre demasiado largo, {maxLength} caracteres máximo", _ => "[NO TRANSLATION]" };
        /// <summary>
        /// This method and the category and SKU variants below share the name message's shape, and
        /// only the noun changes. SKU stays as is in the French and Spanish arms.
        /// </summary>
        public string ProductDescriptionTooLongMaxChars(decimal maxLength) => InstanceLanguage switch { "English" => $"Description too long, {maxLength} max characters", "French" => $"Description trop longue, {maxLength} caractères maximum", "Spanish" => $"Descripción demasiado larga, {maxLength} caracteres máximo", _ => "[NO TRANSLATION]" };
        public string ProductCategoryTooLongMaxChars(decimal maxLength) => InstanceLanguage switch { "English" => $"Category name too long, {maxLength} max characters", "French" => $"Nom de catégorie trop long, {maxLength} caractères maximum", "Spanish" => $"Nombre de categoría demasiado largo, {maxLength} caracteres máximo", _ => "[NO TRANSLATION]" };
        public string ProductSkuTooLongMaxChars(decimal maxLength) => InstanceLanguage switch { "English" => $"SKU too long, {maxLength} max characters", "French" => $"SKU trop long, {maxLength} caractères maximum", "Spanish" => $"SKU demasiado largo, {maxLength} caracteres máximo", _ => "[NO TRANSLATION]" };
        /// <summary>
        /// The French and Spanish arms use the local tax names TVA and IVA instead of repeating
        /// VAT.
        /// </summary>
        public string VatCannotBeNegative => InstanceLanguage switch
        {
            "English" => "VAT cannot be negative",
            "French" => "La TVA ne peut pas être négative",
            "Spanish" => "El IVA no puede ser negativo",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// The English arm contains the same typographic apostrophe as PasswordsDontMatch, while
        /// the French arm uses an ASCII apostrophe.
        /// </summary>
        public string UserHasNoOrg => InstanceLanguage switch
        {
            "English" => "You don’t have an organization",
            "French" => "Vous n'avez pas d'organisation",
            "Spanish" => "No tiene una organización",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// Like VatCannotBeNegative, this text states the rule as "not negative", so its wording
        /// allows zero.
        /// </summary>
        public string PriceCannotBeNegative => InstanceLanguage switch
        {
            "English" => "Price cannot be negative",
            "French" => "Le prix ne peut pas être négatif",
            "Spanish" => "El precio no puede ser negativo",
            _ => "[NO TRANSLATION]"
        };
        public string NegativeBalance => InstanceLanguage switch
        {
            "English" => "Negative balance",
            "French" => "Solde négatif",
            "Spanish" => "Saldo negativo",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// This text states the rule as strictly greater than zero, so its wording excludes zero,
        /// unlike the "cannot be negative" texts above.
        /// </summary>
        public string NegativeBalanceAmountMustBePositive => InstanceLanguage switch
        {
            "English" => "Negative balance amount must be greater than zero",
            "French" => "Le montant du solde négatif doit être supérieur à zéro",
            "Spanish" => "El importe del saldo negativo debe ser mayor que cero",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// Speaks of a bill line, translated as ligne de facture and línea de factura, tying this
        /// text to the negative balance texts just above.
        /// </summary>
        public string InvalidNegativeBalanceLine => InstanceLanguage switch
        {
            "English" => "Invalid negative balance bill line",
            "French" => "Ligne de facture de solde négatif invalide",
            "Spanish" => "Línea de factura de saldo negativo no válida",
            _ => "[NO TRANSLATION]"
        };
        public string Unauthorized => InstanceLanguage switch
        {
            "English" => "Unauthorized",
            "French" => "Non autorisé",
            "Spanish" => "No autorizado",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// This text, BillCreditPurchaseLog and ExportCreditPurchaseLog share one pattern,
        /// "Purchase of X credits", and differ only in the noun. The French and Spanish arms keep
        /// the same pattern with achat and compra.
        /// </summary>
        public string EmailCreditPurchaseLog => InstanceLanguage switch
        {
            "English" => "Purchase of email credits",
            "French" => "Achat de crédits email",
            "Spanish" => "Compra de créditos de correo electrónico",
            _ => "[NO TRANSLATION]"
        };
        public string BillCreditPurchaseLog => InstanceLanguage switch
        {
            "English" => "Purchase of bill credits",
            "French" => "Achat de crédits de facturation",
            "Spanish" => "Compra de créditos de facturación",
            _ => "[NO TRANSLATION]"
        };
        public string ExportCreditPurchaseLog => InstanceLanguage switch
        {
            "English" => "Purchase of export credits",
            "French" => "Achat de crédits d'exportation",
            "Spanish" => "Compra de créditos de exportación",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// Unlike the three credit texts above, this one names no kind of credit.
        /// </summary>
        public string OtherPurchases => InstanceLanguage switch
        {
            "English" => "Other purchases",
            "French" => "Autres achats",
            "Spanish" => "Otras compras",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// The word zip stays in lowercase in all three arms, while ZipArchive further down writes
        /// ZIP in capitals.
        /// </summary>
        public string ErrorCreatingZipFile => InstanceLanguage switch
        {
            "English" => "Error creating zip file",
            "French" => "Erreur lors de la création du fichier zip",
            "Spanish" => "Error al crear el archivo zip",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// A full sentence in the past tense, unlike the short noun-phrase error texts around it.
        /// </summary>
        public string PaymentProviderError => InstanceLanguage switch
        {
            "English" => "The payment provider had an error",
            "French" => "Le fournisseur de paiement a rencontré une erreur",
            "Spanish" => "El proveedor de pagos tuvo un error",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// Short noun phrase with no number or time window, so the text does not say how long to
        /// wait.
        /// </summary>
        public string TooManyRequests => InstanceLanguage switch
        {
            "English" => "Too many requests",
            "French" => "Trop de requêtes",
            "Spanish" => "Demasiadas solicitudes",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// This is a noun phrase, not a command, and the French and Spanish arms translate it as a
        /// noun, not as an imperative.
        /// </summary>
        public string PasswordReset => InstanceLanguage switch
        {
            "English" => "Password reset",
            "French" => "Réinitialisation du mot de passe",
            "Spanish" => "Restablecimiento de contraseña",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// LogoSize, ItemImageSize and BillItemSize are bare labels with no number. Any size value
        /// has to come from the caller.
        /// </summary>
        public string LogoSize => InstanceLanguage switch
        {
            "English" => "Logo size",
            "French" => "Taille du logo",
            "Spanish" => "Tamaño del logotipo",
            _ => "[NO TRANSLATION]"
        };
        public string ItemImageSize => InstanceLanguage switch
        {
            "English" => "Item image size",
            "French" => "Taille de l'image de l'élément",
            "Spanish" => "Tamaño de la imagen del elemento",
            _ => "[NO TRANSLATION]"
        };
        public string BillItemSize => InstanceLanguage switch
        {
            "English" => "Bill item size",
            "French" => "Taille de l'élément de facture",
            "Spanish" => "Tamaño del elemento de factura",
            _ => "[NO TRANSLATION]"
        };
        public string Alignments => InstanceLanguage switch
        {
            "English" => "Alignments",
            "French" => "Alignements",
            "Spanish" => "Alineaciones",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// The English and French texts are identical here, but the French arm still needs its own
        /// entry. Otherwise French would fall to the marker.
        /// </summary>
        public string Logo => InstanceLanguage switch
        {
            "English" => "Logo",
            "French" => "Logo",
            "Spanish" => "Logotipo",
            _ => "[NO TRANSLATION]"
        };
        public string Header => InstanceLanguage switch
        {
            "English" => "Header",
            "French" => "En-tête",
            "Spanish" => "Encabezado",
            _ => "[NO TRANSLATION]"
        };
        public string Footer => InstanceLanguage switch
        {
            "English" => "Footer",
            "French" => "Pied de page",
            "Spanish" => "Pie de página",
            _ => "[NO TRANSLATION]"
        };
        public string SubFooter => InstanceLanguage switch
        {
            "English" => "Sub-footer",
            "French" => "Sous-pied de page",
            "Spanish" => "Sub-pie de página",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// Company and Organization are separate labels with separate translations, Entreprise
        /// versus Organisation and Empresa versus Organización.
        /// </summary>
        public string Company => InstanceLanguage switch
        {
            "English" => "Company",
            "French" => "Entreprise",
            "Spanish" => "Empresa",
            _ => "[NO TRANSLATION]"
        };
        public string Organization => InstanceLanguage switch
        {
            "English" => "Organization",
            "French" => "Organisation",
            "Spanish" => "Organización",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// The member name speaks of a company, but in all three languages the text speaks of an
        /// organization and of bills.
        /// </summary>
        public string HideCustomerNameWhenCompanyPresent => InstanceLanguage switch
        {
            "English" => "Hide personal name on bills when organization is set",
            "French" => "Masquer le nom personnel sur les factures lorsqu'une organisation est renseignée",
            "Spanish" => "Ocultar el nombre personal en las facturas cuando hay una organización",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// The French arm uses dépense, an expense, and the Spanish arm uses costo.
        /// IncludeBusinessCosts below uses the same words.
        /// </summary>
        public string AddBusinessCost => InstanceLanguage switch
        {
            "English" => "Add business cost",
            "French" => "Ajouter une dépense d'entreprise",
            "Spanish" => "Agregar costo empresarial",
            _ => "[NO TRANSLATION]"
        };
        public string EffectiveDate => InstanceLanguage switch
        {
            "English" => "Effective date",
            "French" => "Date d'effet",
            "Spanish" => "Fecha de vigencia",
            _ => "[NO TRANSLATION]"
        };
        public string Add => InstanceLanguage switch
        {
            "English" => "Add",
            "French" => "Ajouter",
            "Spanish" => "Agregar",
            _ => "[NO TRANSLATION]"
        };
        public string ViewBill => InstanceLanguage switch
        {
            "English" => "View bill",
            "French" => "Voir la facture",
            "Spanish" => "Ver factura",
            _ => "[NO TRANSLATION]"
        };
        public string Download => InstanceLanguage switch
        {
            "English" => "Download",
            "French" => "Télécharger",
            "Spanish" => "Descargar",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// Returns only "View" in English, the same verb that opens ViewBill and ViewBills. The
        /// French arm uses Afficher here but Voir in those two.
        /// </summary>
        public string ShareView => InstanceLanguage switch
        {
            "English" => "View",
            "French" => "Afficher",
            "Spanish" => "Ver",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// All three arms include their own parentheses, so a caller that wraps this text in
        /// parentheses gets doubled ones.
        /// </summary>
        public string OpensInNewTab => InstanceLanguage switch
        {
            "English" => "(opens in a new tab)",
            "French" => "(s'ouvre dans un nouvel onglet)",
            "Spanish" => "(se abre en una pestaña nueva)",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// Translated as journaux and registros, plural nouns for logs, while AddLog at the end
        /// uses the singular.
        /// </summary>
        public string ClientLogs => InstanceLanguage switch
        {
            "English" => "Client logs",
            "French" => "Journaux des clients",
            "Spanish" => "Registros de clientes",
            _ => "[NO TRANSLATION]"
        };
        public string CustomerView => InstanceLanguage switch
        {
            "English" => "Customer view",
            "French" => "Vue client",
            "Spanish" => "Vista del cliente",
            _ => "[NO TRANSLATION]"
        };
        public string CustomerDetails => InstanceLanguage switch
        {
            "English" => "Customer details",
            "French" => "Détails du client",
            "Spanish" => "Detalles del cliente",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// The French and Spanish arms use fiche and ficha, a record card, for the English page.
        /// </summary>
        public string OpenCustomerPage => InstanceLanguage switch
        {
            "English" => "Open customer page",
            "French" => "Ouvrir la fiche client",
            "Spanish" => "Abrir la ficha del cliente",
            _ => "[NO TRANSLATION]"
        };
        public string ViewBills => InstanceLanguage switch
        {
            "English" => "View bills",
            "French" => "Voir les factures",
            "Spanish" => "Ver facturas",
            _ => "[NO TRANSLATION]"
        };
        public string ManageFiles => InstanceLanguage switch
        {
            "English" => "Manage files",
            "French" => "Gérer les fichiers",
            "Spanish" => "Gestionar archivos",
            _ => "[NO TRANSLATION]"
        };
        public string Customers => InstanceLanguage switch
        {
            "English" => "Customers",
            "French" => "Clients",
            "Spanish" => "Clientes",
            _ => "[NO TRANSLATION]"
        };
        public string BillsAndCustomers => InstanceLanguage switch
        {
            "English" => "Bills and customers",
            "French" => "Factures et clients",
            "Spanish" => "Facturas y clientes",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// The statistics labels from here through NetIncomeMonth end with a colon and no trailing
        /// space. The French arms put a space before the colon, as French typography does.
        /// </summary>
        public string Bills24H => InstanceLanguage switch
        {
            "English" => "Bills for last 24 hours:",
            "French" => "Factures des dernières 24 heures :",
            "Spanish" => "Facturas de las últimas 24 horas:",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// The English text has no "for", unlike Bills24H, while the French and Spanish arms keep
        /// the same structure as their 24-hour labels.
        /// </summary>
        public string Bills7D => InstanceLanguage switch
        {
            "English" => "Bills last 7 days:",
            "French" => "Factures des 7 derniers jours :",
            "Spanish" => "Facturas de los últimos 7 días:",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// The three "this month" labels that follow share the same ending in each language: ce
        /// mois-ci in French and este mes in Spanish.
        /// </summary>
        public string BillsMonth => InstanceLanguage switch
        {
            "English" => "Bills this month:",
            "French" => "Factures ce mois-ci :",
            "Spanish" => "Facturas este mes:",
            _ => "[NO TRANSLATION]"
        };
        public string CustomersMonth => InstanceLanguage switch
        {
            "English" => "Customers this month:",
            "French" => "Clients ce mois-ci :",
            "Spanish" => "Clientes este mes:",
            _ => "[NO TRANSLATION]"
        };
        public string ItemsSoldMonth => InstanceLanguage switch
        {
            "English" => "Items sold this month:",
            "French" => "Articles vendus ce mois-ci :",
            "Spanish" => "Artículos vendidos este mes:",
            _ => "[NO TRANSLATION]"
        };
        public string GrossIncomeMonth => InstanceLanguage switch
        {
            "English" => "Gross income this month:",
            "French" => "Revenu brut ce mois-ci :",
            "Spanish" => "Ingresos brutos este mes:",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// Taxes and Impuestos are plural in French and Spanish, while the English "Tax" is
        /// singular.
        /// </summary>
        public string TaxMonth => InstanceLanguage switch
        {
            "English" => "Tax this month:",
            "French" => "Taxes ce mois-ci :",
            "Spanish" => "Impuestos este mes:",
            _ => "[NO TRANSLATION]"
        };
        public string NetIncomeMonth => InstanceLanguage switch
        {
            "English" => "Net income this month:",
            "French" => "Revenu net ce mois-ci :",
            "Spanish" => "Ingresos netos este mes:",
            _ => "[NO TRANSLATION]"
        };
        public string GenerateReport => InstanceLanguage switch
        {
            "English" => "Generate report",
            "French" => "Générer un rapport",
            "Spanish" => "Generar informe",
            _ => "[NO TRANSLATION]"
        };
        public string ConfigureDataExport => InstanceLanguage switch
        {
            "English" => "Configure data export",
            "French" => "Configurer l'exportation des données",
            "Spanish" => "Configurar exportación de datos",
            _ => "[NO TRANSLATION]"
        };
        public string AttachBillsAsDocuments => InstanceLanguage switch
        {
            "English" => "Attach bills as documents",
            "French" => "Joindre les factures en tant que documents",
            "Spanish" => "Adjuntar facturas como documentos",
            _ => "[NO TRANSLATION]"
        };
        public string IncludeBusinessCosts => InstanceLanguage switch
        {
            "English" => "Include business costs",
            "French" => "Inclure les dépenses de l'entreprise",
            "Spanish" => "Incluir costos empresariales",
            _ => "[NO TRANSLATION]"
        };
        public string GroupBillsBy => InstanceLanguage switch
        {
            "English" => "Group bills by",
            "French" => "Regrouper les factures par",
            "Spanish" => "Agrupar facturas por",
            _ => "[NO TRANSLATION]"
        };
        public string CompleteExport => InstanceLanguage switch
        {
            "English" => "Complete export",
            "French" => "Exportation complète",
            "Spanish" => "Exportación completa",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// ExportReady and ExportArchiveCreated are full sentences, and ExportArchiveCreated ends
        /// with a period in every arm, unlike the short labels around it.
        /// </summary>
        public string ExportReady => InstanceLanguage switch
        {
            "English" => "Your export is ready",
            "French" => "Votre exportation est prête",
            "Spanish" => "Su exportación está lista",
            _ => "[NO TRANSLATION]"
        };
        public string ExportArchiveCreated => InstanceLanguage switch
        {
            "English" => "The archive with your report files was created successfully.",
            "French" => "L'archive contenant les fichiers de votre rapport a été créée.",
            "Spanish" => "El archivo con los ficheros de su informe se creó correctamente.",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// The acronym ZIP stays in capitals in all three arms, and the French and Spanish arms
        /// only translate the noun archive.
        /// </summary>
        public string ZipArchive => InstanceLanguage switch
        {
            "English" => "ZIP archive",
            "French" => "Archive ZIP",
            "Spanish" => "Archivo ZIP",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// English "Done" maps to the French infinitive Terminer and to Spanish Listo, so the three
        /// arms are not word-for-word translations of one another.
        /// </summary>
        public string Done => InstanceLanguage switch
        {
            "English" => "Done",
            "French" => "Terminer",
            "Spanish" => "Listo",
            _ => "[NO TRANSLATION]"
        };
        public string Earnings => InstanceLanguage switch
        {
            "English" => "Earnings",
            "French" => "Revenus",
            "Spanish" => "Ganancias",
            _ => "[NO TRANSLATION]"
        };
        public string ProductsSold => InstanceLanguage switch
        {
            "English" => "Products sold",
            "French" => "Produits vendus",
            "Spanish" => "Productos vendidos",
            _ => "[NO TRANSLATION]"
        };
        public string DataExport => InstanceLanguage switch
        {
            "English" => "Data export",
            "French" => "Exportation de données",
            "Spanish" => "Exportación de datos",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// StatBillCount, StatItemsSold and StatSalesTax end with a colon and no trailing space,
        /// like the monthly statistics labels above.
        /// </summary>
        public string StatBillCount => InstanceLanguage switch
        {
            "English" => "Bill count:",
            "French" => "Nombre de factures :",
            "Spanish" => "Cantidad de facturas:",
            _ => "[NO TRANSLATION]"
        };
        public string StatItemsSold => InstanceLanguage switch
        {
            "English" => "Items sold:",
            "French" => "Articles vendus :",
            "Spanish" => "Artículos vendidos:",
            _ => "[NO TRANSLATION]"
        };
        public string StatSalesTax => InstanceLanguage switch
        {
            "English" => "Sales tax:",
            "French" => "Taxe de vente :",
            "Spanish" => "Impuesto sobre ventas:",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// Unlike the statistics labels, the Cost labels end with a space after the colon, so a
        /// value added directly after them is separated from the label.
        /// </summary>
        public string CostDate => InstanceLanguage switch
        {
            "English" => "Date: ",
            "French" => "Date : ",
            "Spanish" => "Fecha: ",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The Spanish arm is identical to English but is still written out, so Spanish does not
        /// fall to the marker.
        /// </summary>
        public string CostTotal => InstanceLanguage switch
        {
            "English" => "Total: ",
            "French" => "Total : ",
            "Spanish" => "Total: ",
            _ => "[NO TRANSLATION]"
        };
        public string CostTaxAmount => InstanceLanguage switch
        {
            "English" => "Tax amount: ",
            "French" => "Montant de la taxe : ",
            "Spanish" => "Monto del impuesto: ",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// The label has no percent sign, so any % shown with the value comes from the caller.
        /// </summary>
        public string CostTaxPercentage => InstanceLanguage switch
        {
            "English" => "Tax percentage: ",
            "French" => "Pourcentage de taxe : ",
            "Spanish" => "Porcentaje de impuesto: ",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// The Spanish arm opens with an inverted question mark, and the French arm puts a space
        /// before the question mark. The three strings differ in punctuation as well as in words.
        /// </summary>
        public string IncludeTaxInTotalQuestion => InstanceLanguage switch
        {
            "English" => "Include tax in total?",
            "French" => "Inclure la taxe dans le total ?",
            "Spanish" => "¿Incluir impuestos en el total?",
            _ => "[NO TRANSLATION]"
        };
        public string AttachFile => InstanceLanguage switch
        {
            "English" => "Attach file",
            "French" => "Joindre un fichier",
            "Spanish" => "Adjuntar archivo",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// A full sentence with no period, while the French and Spanish arms use the formal
        /// imperative déposez and suelte.
        /// </summary>
        public string DropFilesHere => InstanceLanguage switch
        {
            "English" => "Drop files here to upload",
            "French" => "Déposez les fichiers ici pour les téléverser",
            "Spanish" => "Suelte los archivos aquí para subirlos",
            _ => "[NO TRANSLATION]"
        };
        public string OpenFile => InstanceLanguage switch
        {
            "English" => "Open file",
            "French" => "Ouvrir le fichier",
            "Spanish" => "Abrir archivo",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// Like every member here, this one only reads InstanceLanguage, has no side effects and
        /// returns a non-null string for every input, including null.
        /// </summary>
        public string NoDataPresent => InstanceLanguage switch
        {
            "English" => "No data present",
            "French" => "Aucune donnée présente",
            "Spanish" => "No hay datos presentes",
            _ => "[NO TRANSLATION]"
        };
        public string NewItem => InstanceLanguage switch
        {
            "English" => "New item",
            "French" => "Nouvel élément",
            "Spanish" => "Nuevo elemento",
            _ => "[NO TRANSLATION]"
        };
        /// <summary>
        /// The last member in this part follows the same three-arm pattern, and the Spanish arm
        /// uses Agregar, as Add and AddBusinessCost above do.
        /// </summary>
        public string AddLog => InstanceLanguage switch
        {
            "English" => "Add log",
            "French" => "Ajouter un journal",
            "Spanish" => "Agregar registro",
            _ => "[NO TRANSLATION]"
        };
    }
}
