/*
 * Returns the website's visible text in English, French or Spanish. It covers the landing page,
 * the price table, the downloads and contact pages, the browser-tab titles, the legal-information
 * prompts, a spreadsheet error and the CV headings. Every member is an expression that switches on
 * InstanceLanguage each time it is read. Nothing is cached, so a change to that value takes effect
 * on the next read. The match is exact and case-sensitive: "english", null or any other value
 * falls to the discard arm and yields "[NO TRANSLATION]". The few methods take a number or a name
 * and splice it into the chosen sentence.
 */
namespace PelvaVo.ResourceRepositories;

public partial class EntityLocales
{
	#region Landing page

	/// <summary>
	/// Each property in this file has the same shape: three exact language names and a discard arm.
	/// A newly supported language needs its own arm in every one of them. Until then it reads "[NO
	/// TRANSLATION]", not the English text.
	/// </summary>
	public string DetailedCustomerAnalyticsPromo => InstanceLanguage switch
	{
		"English" => "Detailed customer analytics",
		"French" => "Analyses détaillées des clients",
		"Spanish" => "Análisis detallado de clientes",
		_ => "[NO TRANSLATION]"
	};

	/// <summary>
	/// The French text puts a space before "!" and "?", as in "disponible !", while English and
	/// Spanish do not. Copy edits should keep this spacing, which differs by language.
	/// </summary>
	public string AnalyzeCustomerSpendingPromo => InstanceLanguage switch
	{
		"English" => "(Coming soon!) Analyze customer spending, sold products and payment habits.",
		"French" => "(Bientôt disponible !) Analysez les dépenses des clients, les produits vendus et les habitudes de paiement.",
		"Spanish" => "(Próximamente) Analice los gastos de los clientes, los productos vendidos y los hábitos de pago.",
		_ => "[NO TRANSLATION]"
	};

	/// <summary>
	/// This property lacks the Promo suffix, yet it reads like the short headings that carry it.
	/// The suffix does not predict a string's length or role, so choose a property by its text.
	/// </summary>
	public string AcceptPayments => InstanceLanguage switch
	{
		"English" => "Accept payments",
		"French" => "Acceptez les paiements",
		"Spanish" => "Acepte pagos",
		_ => "[NO TRANSLATION]"
	};

	public string ConnectCardReadersPromo => InstanceLanguage switch
	{
		"English" => "Connect credit card readers",
		"French" => "Connectez des lecteurs de cartes de crédit",
		"Spanish" => "Conecte lectores de tarjetas de crédito",
		_ => "[NO TRANSLATION]"
	};

	/// <summary>
	/// The provider names in the first sentence appear the same in all three arms, and only the
	/// words around them are translated. Renaming a provider means editing every arm.
	/// </summary>
	public string AcceptCardPaymentsPromo => InstanceLanguage switch
	{
		"English" => "Accept card payments by connecting card readers from multiple providers such as Stripe and SumUp. Create a bill and initiate an in-person payment then automatically collect the payment.",
		"French" => "Acceptez les paiements par carte en connectant des lecteurs de cartes de plusieurs fournisseurs tels que Stripe et SumUp. Créez une facture et initiez un paiement en personne, puis collectez automatiquement le paiement.",
		"Spanish" => "Acepte pagos con tarjeta conectando lectores de tarjetas de múltiples proveedores como Stripe y SumUp. Cree una factura e inicie un pago en persona y luego cobre automáticamente el pago.",
		_ => "[NO TRANSLATION]"
	};

	public string CreateBillsSendPaymentsPromo => InstanceLanguage switch
	{
		"English" => "Create bills and send payment requests by email to your customers to remotely collect payments. Bill status is automatically updated upon successful payment.",
		"French" => "Créez des factures et envoyez des demandes de paiement par e-mail à vos clients pour collecter les paiements à distance. Le statut de la facture est automatiquement mis à jour après un paiement réussi.",
		"Spanish" => "Cree facturas y envíe solicitudes de pago por correo electrónico a sus clientes para cobrar pagos de forma remota. El estado de la factura se actualiza automáticamente tras un pago exitoso.",
		_ => "[NO TRANSLATION]"
	};

	public string NoPaymentFees => InstanceLanguage switch
	{
		"English" => "No extra fees",
		"French" => "Aucun frais supplémentaire",
		"Spanish" => "Sin tarifas adicionales",
		_ => "[NO TRANSLATION]"
	};

	/// <summary>
	/// The product name in the second sentence is identical in every arm. A rename has to touch
	/// each language here and every other property in this file that embeds it, including the four
	/// browser-tab titles.
	/// </summary>
	public string DirectlyUseYourPaymentMethodsPromo => InstanceLanguage switch
	{
		"English" => "Directly use your own payment providers by passing your API keys. ValnoNor does not charge a commission on payments from payment gateways.",
		"French" => "Utilisez directement vos propres fournisseurs de paiement en transmettant vos clés API. ValnoNor ne prélève aucune commission sur les paiements des passerelles de paiement.",
		"Spanish" => "Utilice directamente sus propios proveedores de pago pasando sus claves API. ValnoNor no cobra comisión por los pagos de las pasarelas de pago.",
		_ => "[NO TRANSLATION]"
	};

	public string EnableAccountantAccessPromo => InstanceLanguage switch
	{
		"English" => "Enable accountant access",
		"French" => "Activez l'accès au comptable",
		"Spanish" => "Habilite el acceso al contador",
		_ => "[NO TRANSLATION]"
	};

	public string CreateRestrictedUserPromo => InstanceLanguage switch
	{
		"English" => "Create a restricted user for your accountant to verify all payment data for easy secure auditing.",
		"French" => "Créez un utilisateur restreint pour votre comptable afin de vérifier toutes les données de paiement pour un audit sécurisé et facile.",
		"Spanish" => "Cree un usuario restringido para su contador para verificar todos los datos de pago y realizar auditorías seguras y sencillas.",
		_ => "[NO TRANSLATION]"
	};

	public string GenerateDetailedReportsPromo => InstanceLanguage switch
	{
		"English" => "Generate detailed reports",
		"French" => "Générez des rapports détaillés",
		"Spanish" => "Genere informes detallados",
		_ => "[NO TRANSLATION]"
	};

	/// <summary>
	/// The ".zip" extension is a literal in each arm and is not localized. Only the sentence around
	/// it changes with the language.
	/// </summary>
	public string GenerateReportsForAccountantPromo => InstanceLanguage switch
	{
		"English" => "Generate reports for your accountant's preferred data format. Bundle all PDF bill and expenses into a single .zip file.",
		"French" => "Générez des rapports dans le format de données préféré de votre comptable. Regroupez toutes les factures et dépenses PDF dans un seul fichier .zip.",
		"Spanish" => "Genere informes en el formato de datos preferido de su contador. Agrupe todas las facturas y gastos en PDF en un solo archivo .zip.",
		_ => "[NO TRANSLATION]"
	};

	public string CalculateCostsPromo => InstanceLanguage switch
	{
		"English" => "Calculate costs and scan invoices",
		"French" => "Calculez les dépenses et numérisez les factures",
		"Spanish" => "Calcule costos y escanee facturas",
		_ => "[NO TRANSLATION]"
	};

	public string UploadBillsPromo => InstanceLanguage switch
	{
		"English" => "Upload bills and automatically extract costs and tax. Calculate net earnings easily to get a precise overview of your business performance.",
		"French" => "Téléchargez des factures et extrayez automatiquement les dépenses et les taxes. Calculez facilement les revenus nets pour obtenir une vue précise de la performance de votre entreprise.",
		"Spanish" => "Suba facturas y extraiga automáticamente los costos y los impuestos. Calcule fácilmente los ingresos netos para obtener una visión precisa del rendimiento de su negocio.",
		_ => "[NO TRANSLATION]"
	};

	public string TryForFree => InstanceLanguage switch
	{
		"English" => "Try for free",
		"French" => "Essayez gratuitement",
		"Spanish" => "Pruebe gratis",
		_ => "[NO TRANSLATION]"
	};

	#endregion
	#region Price table

	/// <summary>
	/// Pricing is the bare word. PricingTitle, further down, is the full browser-tab title with the
	/// suffix, so pick the one that suits the context.
	/// </summary>
	public string Pricing => InstanceLanguage switch
	{
		"English" => "Pricing",
		"French" => "Tarification",
		"Spanish" => "Precios",
		_ => "[NO TRANSLATION]"
	};

	/// <summary>
	/// The name speaks of pricing, but every arm asks how usage is calculated. Go by the text.
	/// </summary>
	public string HowIsPricingCalculated => InstanceLanguage switch
	{
		"English" => "How is usage calculated?",
		"French" => "Comment l'utilisation est-elle calculée ?",
		"Spanish" => "¿Cómo se calcula el uso?",
		_ => "[NO TRANSLATION]"
	};

	/// <summary>
	/// The Pt prefix groups the price-table labels. Most of them are one to three words in each
	/// language, so longer translations may not fit the same space.
	/// </summary>
	public string PtProduct => InstanceLanguage switch
	{
		"English" => "Product",
		"French" => "Produit",
		"Spanish" => "Producto",
		_ => "[NO TRANSLATION]"
	};

	public string PtPrice => InstanceLanguage switch
	{
		"English" => "Price",
		"French" => "Prix",
		"Spanish" => "Precio",
		_ => "[NO TRANSLATION]"
	};

	public string PtUsage => InstanceLanguage switch
	{
		"English" => "Usage",
		"French" => "Utilisation",
		"Spanish" => "Uso",
		_ => "[NO TRANSLATION]"
	};

	/// <summary>
	/// "Mode" is spelled the same in English and French, and PtFraction further down does the same.
	/// The arms stay separate so that either language can change without affecting the other.
	/// </summary>
	public string PtMode => InstanceLanguage switch
	{
		"English" => "Mode",
		"French" => "Mode",
		"Spanish" => "Modo",
		_ => "[NO TRANSLATION]"
	};

	public string PtUser => InstanceLanguage switch
	{
		"English" => "User",
		"French" => "Utilisateur",
		"Spanish" => "Usuario",
		_ => "[NO TRANSLATION]"
	};

	/// <summary>
	/// Unlike the capitalized labels around it, PtPerUser is lowercase in all three languages, so
	/// it reads as a continuation of text placed before it.
	/// </summary>
	public string PtPerUser => InstanceLanguage switch
	{
		"English" => "per user",
		"French" => "par utilisateur",
		"Spanish" => "por usuario",
		_ => "[NO TRANSLATION]"
	};

	public string PtMonthly => InstanceLanguage switch
	{
		"English" => "Monthly",
		"French" => "Mensuel",
		"Spanish" => "Mensual",
		_ => "[NO TRANSLATION]"
	};

	public string PtBillCredits => InstanceLanguage switch
	{
		"English" => "Bill credits",
		"French" => "Crédits de factures",
		"Spanish" => "Créditos de facturas",
		_ => "[NO TRANSLATION]"
	};

	public string PtBillOverage => InstanceLanguage switch
	{
		"English" => "Bill overage",
		"French" => "Dépassement de factures",
		"Spanish" => "Exceso de facturas",
		_ => "[NO TRANSLATION]"
	};

	public string PtMeteredVolume => InstanceLanguage switch
	{
		"English" => "Metered / volume",
		"French" => "Mesuré / volume",
		"Spanish" => "Medido / volumen",
		_ => "[NO TRANSLATION]"
	};

	/// <summary>
	/// {amount} is formatted with the thread's current culture, not with InstanceLanguage. Under an
	/// English culture PtXBills(2.5m) gives "2.5 bills"; under a French one it gives "2,5 bills".
	/// Decimal keeps its scale, so 100.00m renders as "100.00 bills". The discard arm ignores
	/// amount.
	/// </summary>
	public string PtXBills(decimal amount) => InstanceLanguage switch
	{
		"English" => $"{amount} bills",
		"French" => $"{amount} factures",
		"Spanish" => $"{amount} facturas",
		_ => "[NO TRANSLATION]"
	};

	/// <summary>
	/// PtXBills always uses the plural noun, so PtXBills(1m) reads "1 bills". This fixed string
	/// supplies the singular wording for a count of one.
	/// </summary>
	public string PtOneBill => InstanceLanguage switch
	{
		"English" => "1 bill",
		"French" => "1 facture",
		"Spanish" => "1 factura",
		_ => "[NO TRANSLATION]"
	};
	public string PtEmailCredits => InstanceLanguage switch
	{
		"English" => "Email credits",
		"French" => "Crédits d'e-mails",
		"Spanish" => "Créditos de correos electrónicos",
		_ => "[NO TRANSLATION]" 
	};

	/// <summary>
	/// This formats like PtXBills. PtXEmails(500m) gives "500 emails", "500 e-mails" or "500
	/// correos electrónicos", and the decimal separator follows the current culture.
	/// </summary>
	public string PtXEmails(decimal amount) => InstanceLanguage switch
	{
		"English" => $"{amount} emails",
		"French" => $"{amount} e-mails",
		"Spanish" => $"{amount} correos electrónicos",
		_ => "[NO TRANSLATION]"
	};

	public string PtExportCredits => InstanceLanguage switch
	{
		"English" => "Export credits",
		"French" => "Crédits d'exportation",
		"Spanish" => "Créditos de exportación",
		_ => "[NO TRANSLATION]" 
	};

	/// <summary>
	/// No singular counterpart exists here as PtOneBill does for bills, so PtXExports(1m) gives "1
	/// exports" or "1 exportaciones". Any count the caller passes gets the plural noun.
	/// </summary>
	public string PtXExports(decimal amount) => InstanceLanguage switch
	{
		"English" => $"{amount} exports",
		"French" => $"{amount} exportations",
		"Spanish" => $"{amount} exportaciones",
		_ => "[NO TRANSLATION]"
	};

	public string PtDataTransfer => InstanceLanguage switch
	{
		"English" => "Data transfer",
		"French" => "Transfert de données", 
		"Spanish" => "Transferencia de datos", 
		_ => "[NO TRANSLATION]"
	};

	public string PtFraction => InstanceLanguage switch
	{
		"English" => "Fraction",
		"French" => "Fraction",
		"Spanish" => "Fracción",
		_ => "[NO TRANSLATION]"
	};

	public string PtDataStorage => InstanceLanguage switch
	{
		"English" => "Data storage",
		"French" => "Stockage de données",
		"Spanish" => "Almacenamiento de datos", 
		_ => "[NO TRANSLATION]"
	};

	public string PtBillScanning => InstanceLanguage switch
	{
		"English" => "Bill scanning",
		"French" => "Numérisation de factures",
		"Spanish" => "Escaneo de facturas",
		_ => "[NO TRANSLATION]"
	};

	public string PtUnit => InstanceLanguage switch
	{
		"English" => "Unit",
		"French" => "Unité",
		"Spanish" => "Unidad",
		_ => "[NO TRANSLATION]"
	};

	public string PtScannedBill => InstanceLanguage switch
	{
		"English" => "Scanned bill",
		"French" => "Facture numérisée",
		"Spanish" => "Factura escaneada",
		_ => "[NO TRANSLATION]"
	};

	/// <summary>
	/// PtCredit is the singular noun, while PtBillCredits, PtEmailCredits and PtExportCredits
	/// combine "credits" with the thing counted. They are separate strings and do not share text.
	/// </summary>
	public string PtCredit => InstanceLanguage switch
	{
		"English" => "Credit",
		"French" => "Crédit",
		"Spanish" => "Crédito",
		_ => "[NO TRANSLATION]"
	};

	public string PtEncryption => InstanceLanguage switch
	{
		"English" => "Data encryption",
		"French" => "Cryptage des données",
		"Spanish" => "Cifrado de datos",
		_ => "[NO TRANSLATION]"
	};

	#endregion
	#region Downloads page

	/// <summary>
	/// Only the French arm puts a space before "?". The Spanish arm opens the question with "¿", so
	/// each language's punctuation lives in its own string.
	/// </summary>
	public string InterestedDownloadValnoNorForFree => InstanceLanguage switch
	{
		"English" => "Interested? Download ValnoNor for free",
		"French" => "Intéressé ? Téléchargez ValnoNor gratuitement",
		"Spanish" => "¿Interesado? Descargue ValnoNor gratis",
		_ => "[NO TRANSLATION]"
	};

	public string DownloadNow => InstanceLanguage switch
	{
		"English" => "Download now",
		"French" => "Téléchargez maintenant",
		"Spanish" => "Descargar ahora",
		_ => "[NO TRANSLATION]"
	};

	/// <summary>
	/// The name speaks of being designed for one platform first, but the text calls it the
	/// recommended desktop experience. Pick properties in this region by their text, not their
	/// names.
	/// </summary>
	public string AppDesignedForWindowsFirst => InstanceLanguage switch
	{
		"English" => "Entity ValnoNor on Windows is our recommended desktop experience.",
		"French" => "Entity ValnoNor sur Windows est notre expérience bureau recommandée.",
		"Spanish" => "Entity ValnoNor en Windows es nuestra experiencia de escritorio recomendada.",
		_ => "[NO TRANSLATION]"
	};

	public string WindowsUsersGivenPriority => InstanceLanguage switch
	{
		"English" => "Windows receives full product support and updates on our standard release schedule.",
		"French" => "Windows bénéficie d'une prise en charge complète et de mises à jour selon notre calendrier de publication standard.",
		"Spanish" => "Windows cuenta con soporte completo del producto y actualizaciones según nuestro calendario de lanzamiento estándar.",
		_ => "[NO TRANSLATION]"
	};

	public string DownloadForWindows => InstanceLanguage switch
	{
		"English" => "Download for Windows",
		"French" => "Télécharger pour Windows",
		"Spanish" => "Descargar para Windows",
		_ => "[NO TRANSLATION]"
	};

	/// <summary>
	/// DownloadWebVersionHeading, DownloadWebVersionCopy and DownloadWebVersionCta share one prefix
	/// and describe the browser version. The heading names the product in full and the copy does
	/// not.
	/// </summary>
	public string DownloadWebVersionHeading => InstanceLanguage switch
	{
		"English" => "Use Entity ValnoNor in your browser",
		"French" => "Utilisez Entity ValnoNor dans votre navigateur",
		"Spanish" => "Use Entity ValnoNor en su navegador",
		_ => "[NO TRANSLATION]"
	};

	public string DownloadWebVersionCopy => InstanceLanguage switch
	{
		"English" => "No installation needed: open the web version and work from any computer, with the same account and the same data.",
		"French" => "Aucune installation n'est nécessaire : ouvrez la version web et travaillez depuis n'importe quel ordinateur, avec le même compte et les mêmes données.",
		"Spanish" => "No hace falta instalar nada: abra la versión web y trabaje desde cualquier ordenador, con la misma cuenta y los mismos datos.",
		_ => "[NO TRANSLATION]"
	};

	public string DownloadWebVersionCta => InstanceLanguage switch
	{
		"English" => "Open the web app",
		"French" => "Ouvrir l'application web",
		"Spanish" => "Abrir la aplicación web",
		_ => "[NO TRANSLATION]"
	};

	/// <summary>
	/// The name speaks of delayed releases, but the text states the build's target and its full
	/// feature set. AllFeaturesEventuallySupported, just below, likewise states a regular release
	/// schedule.
	/// </summary>
	public string ReleasesForMacOSDelayed => InstanceLanguage switch
	{
		"English" => "The macOS build targets Apple Silicon and includes the full Entity ValnoNor feature set.",
		"French" => "La version macOS cible Apple Silicon et inclut l'ensemble complet des fonctionnalités d'Entity ValnoNor.",
		"Spanish" => "La versión para macOS está orientada a Apple Silicon e incluye el conjunto completo de funciones de Entity ValnoNor.",
		_ => "[NO TRANSLATION]"
	};

	public string AllFeaturesEventuallySupported => InstanceLanguage switch
	{
		"English" => "macOS updates follow our standard release schedule, with regular new versions for your Mac.",
		"French" => "Les mises à jour macOS suivent notre calendrier de publication standard, avec des versions régulières pour votre Mac.",
		"Spanish" => "Las actualizaciones de macOS siguen nuestro calendario de lanzamiento estándar, con versiones nuevas periódicas para su Mac.",
		_ => "[NO TRANSLATION]"
	};

	/// <summary>
	/// The same wording is embedded inside AnalyzeCustomerSpendingPromo, in parentheses. Editing
	/// this property does not change that sentence, and the reverse is also true.
	/// </summary>
	public string ComingSoon => InstanceLanguage switch
	{
		"English" => "Coming soon!",
		"French" => "Bientôt disponible !",
		"Spanish" => "¡Próximamente!",
		_ => "[NO TRANSLATION]"
	};

	public string NewVersionsAvailableInstantly => InstanceLanguage switch
	{
		"English" => "New Linux packages are published as soon as each build is ready.",
		"French" => "Les nouveaux paquets Linux sont publiés dès que chaque version est prête.",
		"Spanish" => "Los nuevos paquetes de Linux se publican en cuanto cada compilación está lista.",
		_ => "[NO TRANSLATION]"
	};

	public string LinuxPortIsCourtesy => InstanceLanguage switch
	{
		"English" => "Linux is offered as a courtesy port: updates ship quickly, but some features may be missing or not work correctly.",
		"French" => "Linux est proposé à titre gracieux\u00A0: les mises à jour sont rapides, mais certaines fonctionnalités peuvent manquer ou ne pas fonctionner correctement.",
		"Spanish" => "Linux se ofrece como cortesía: las actualizaciones son rápidas, pero algunas funciones pueden faltar o no funcionar correctamente.",
		_ => "[NO TRANSLATION]"
	};

	public string AssistantAppAvailableOnPlayStore => InstanceLanguage switch
	{
		"English" => "The assistant app is available on the Play Store.",
		"French" => "L'application assistante est disponible sur le Play Store.",
		"Spanish" => "La aplicación asistente está disponible en Play Store.",
		_ => "[NO TRANSLATION]"
	};

	public string ViewOnPlayStore => InstanceLanguage switch
	{
		"English" => "View on Play Store",
		"French" => "Voir sur le Play Store",
		"Spanish" => "Ver en Play Store",
		_ => "[NO TRANSLATION]"
	};

	/// <summary>
	/// AppUnderDevelopment and WillBeAvailableInFuture are separate sentences, each ending with its
	/// own period. The French "Elle" in the second refers back to the feminine "application" in
	/// this one.
	/// </summary>
	public string AppUnderDevelopment => InstanceLanguage switch
	{
		"English" => "The app is under development.",
		"French" => "L'application est en cours de développement.",
		"Spanish" => "La aplicación está en desarrollo.",
		_ => "[NO TRANSLATION]"
	};

	public string WillBeAvailableInFuture => InstanceLanguage switch
	{
		"English" => "It will be available in the future.",
		"French" => "Elle sera disponible à l'avenir.",
		"Spanish" => "Estará disponible en el futuro.",
		_ => "[NO TRANSLATION]"
	};

	/// <summary>
	/// Like WillBeAvailableInFuture, the French arm opens with "Elle" and the Spanish arm has no
	/// stated subject. Both read correctly only after a sentence that names the application.
	/// </summary>
	public string AllowsForCollectingMobilePaymentScans => InstanceLanguage switch
	{
		"English" => "It allows for collecting mobile payments and scanning barcodes/invoices.",
		"French" => "Elle permet de collecter des paiements mobiles et de scanner des codes-barres/factures.",
		"Spanish" => "Permite recopilar pagos móviles y escanear códigos de barras/facturas.",
		_ => "[NO TRANSLATION]"
	};

	#endregion
	#region Contact page

	public string ContactUs => InstanceLanguage switch
	{
		"English" => "Contact us",
		"French" => "Contactez-nous",
		"Spanish" => "Contáctenos",
		_ => "[NO TRANSLATION]"
	};

	public string FullName => InstanceLanguage switch
	{
		"English" => "Full name",
		"French" => "Nom complet",
		"Spanish" => "Nombre completo",
		_ => "[NO TRANSLATION]"
	};

	/// <summary>
	/// OptionalSmall is lowercase in every language, so it can follow a field label such as
	/// FullName rather than start a line.
	/// </summary>
	public string OptionalSmall => InstanceLanguage switch
	{
		"English" => "optional",
		"French" => "optionnel",
		"Spanish" => "opcional",
		_ => "[NO TRANSLATION]"
	};

	public string AskUsAnything => InstanceLanguage switch
	{
		"English" => "Ask us anything!",
		"French" => "Posez-nous vos questions !",
		"Spanish" => "¡Pregúntenos cualquier cosa!",
		_ => "[NO TRANSLATION]"
	};

	public string ThanksForInterest => InstanceLanguage switch
	{
		"English" => "Thank you for your interest!",
		"French" => "Merci pour votre intérêt !",
		"Spanish" => "¡Gracias por su interés!",
		_ => "[NO TRANSLATION]"
	};

	/// <summary>
	/// The contact-page strings are static sentences with no placeholders, so callers cannot insert
	/// a name or a delay into them.
	/// </summary>
	public string WeWillGetBackToYou => InstanceLanguage switch
	{
		"English" => "We will get back to you soon.",
		"French" => "Nous vous répondrons bientôt.",
		"Spanish" => "Nos pondremos en contacto con usted pronto.",
		_ => "[NO TRANSLATION]"
	};

	#endregion

	#region Products

	public string Examples => InstanceLanguage switch
	{
		"English" => "Examples",
		"French" => "Exemples",
		"Spanish" => "Ejemplos",
		_ => "[NO TRANSLATION]"
	};

	#endregion

	#region QR
	/// <summary>
	/// The one-hour window is fixed text in each arm and nothing here computes it. If that delay
	/// changes, every arm must be edited by hand.
	/// </summary>
	public string CancellationSuccessInfoWillEventuallyBeReflected => InstanceLanguage switch
	{
		"English" => "Cancellation success, information will be reflected within 1 hour",
		"French" => "Annulation réussie, les informations seront reflétées dans l'heure",
		"Spanish" => "Cancelación exitosa, la información se reflejará dentro de 1 hora",
		_ => "[NO TRANSLATION]"
	};

	#endregion

	public string Customer => InstanceLanguage switch
	{
		"English" => "Customer",
		"French" => "Client",
		"Spanish" => "Cliente",
		_ => "[NO TRANSLATION]"
	};

	/// <summary>
	/// BtCustomer differs from Customer by its colon and trailing space, so a name can be appended
	/// directly. "Customer: " plus "X" gives "Customer: X". The French arm also puts a space before
	/// the colon.
	/// </summary>
	public string BtCustomer => InstanceLanguage switch
	{
		"English" => "Customer: ",
		"French" => "Client : ",
		"Spanish" => "Cliente: ",
		_ => "[NO TRANSLATION]"
	};

	public string NoRecordPresent => InstanceLanguage switch
	{
		"English" => "No record is present",
		"French" => "Aucun enregistrement n'est présent",
		"Spanish" => "No hay registro presente",
		_ => "[NO TRANSLATION]"
	};

	public string OrgLegalInfo => InstanceLanguage switch
	{
		"English" => "Organization legal information",
		"French" => "Informations légales de l'organisation",
		"Spanish" => "Información legal de la organización",
		_ => "[NO TRANSLATION]"
	};

	public string YouNeedToEnterInfo => InstanceLanguage switch
	{
		"English" => "You need to enter your information",
		"French" => "Vous devez entrer vos informations",
		"Spanish" => "Debe ingresar su información",
		_ => "[NO TRANSLATION]"
	};

	public string EnterInfo => InstanceLanguage switch
	{
		"English" => "Enter information",
		"French" => "Entrer les informations",
		"Spanish" => "Ingresar información",
		_ => "[NO TRANSLATION]"
	};

	/// <summary>
	/// PromptOrgName, PromptCompanyReg and PromptCompanyCountry are plain labels with no trailing
	/// colon or space. Any separator has to be added where they are shown.
	/// </summary>
	public string PromptOrgName => InstanceLanguage switch
	{
		"English" => "Organization name",
		"French" => "Nom de l'organisation", 
		"Spanish" => "Nombre de la organización", 
		_ => "[NO TRANSLATION]"
	};

	public string PromptCompanyReg => InstanceLanguage switch
	{
		"English" => "Company registration number",
		"French" => "Numéro d'enregistrement de l'entreprise", 
		"Spanish" => "Número de registro de la empresa", 
		_ => "[NO TRANSLATION]"
	};

	public string PromptCompanyCountry => InstanceLanguage switch
	{
		"English" => "Company registration country",
		"French" => "Pays d'enregistrement de l'entreprise",
		"Spanish" => "País de registro de la empresa", 
		_ => "[NO TRANSLATION]"
	};

	public string ManageLegalInfo => InstanceLanguage switch
	{
		"English" => "Manage legal information",
		"French" => "Gérer les informations légales",
		"Spanish" => "Gestionar información legal",
		_ => "[NO TRANSLATION]"
	};
	
	/// <summary>
	/// UseCasesTitle has no " - " suffix, unlike PrivacyTitle and the three titles after it.
	/// Changing that suffix means editing four properties with three arms each, 12 strings in all;
	/// this one stays untouched.
	/// </summary>
	public string UseCasesTitle => InstanceLanguage switch
	{
		"English" => "Use cases for ValnoNor",
		"French" => "Cas d'utilisation pour ValnoNor",
		"Spanish" => "Casos de uso para ValnoNor",
		_ => "[NO TRANSLATION]"
	};
	
	/// <summary>
	/// The page titles use the form "&lt;page&gt; - Entity ValnoNor" in all languages, so a
	/// browser tab shows the page name first.
	/// </summary>
	public string PrivacyTitle => InstanceLanguage switch
	{
		"English" => "Privacy policy - Entity ValnoNor",
		"French" => "Politique de confidentialité - Entity ValnoNor",
		"Spanish" => "Política de privacidad - Entity ValnoNor",
		_ => "[NO TRANSLATION]"
	};
	
	public string PricingTitle => InstanceLanguage switch
	{
		"English" => "Pricing and usage - Entity ValnoNor",
		"French" => "Tarification et utilisation - Entity ValnoNor",
		"Spanish" => "Precios y uso - Entity ValnoNor",
		_ => "[NO TRANSLATION]"
	};
	
	public string DownloadTitle => InstanceLanguage switch
	{
		"English" => "Downloads and apps - Entity ValnoNor",
		"French" => "Téléchargements et applications - Entity ValnoNor",
		"Spanish" => "Descargas y aplicaciones - Entity ValnoNor",
		_ => "[NO TRANSLATION]"
	};
	
	public string ContactTitle => InstanceLanguage switch
	{
		"English" => "Contact us - Entity ValnoNor",
		"French" => "Contactez-nous - Entity ValnoNor",
		"Spanish" => "Contáctenos - Entity ValnoNor",
		_ => "[NO TRANSLATION]"
	};
	
	public string CouldNotCreateSheetsDataMayBeUnavailable => InstanceLanguage switch
	{
		"English" => "Could not create spreadsheet, data may not be unavailable for specified date range",
		"French" => "Impossible de créer la feuille de calcul, les données peuvent ne pas être disponibles pour la plage de dates spécifiée",
		"Spanish" => "No se pudo crear la hoja de cálculo, los datos pueden no estar disponibles para el rango de fechas especificado",
		_ => "[NO TRANSLATION]"
	};

	public string MaxXDaysForModeX(decimal days, string mode) => InstanceLanguage switch
	{
		"English" => $"Maximum {days} days for grouping: \u0027{mode}\u0027",
		"French" => $"Maximum {days} jours pour le regroupement : \u0027{mode}\u0027",
		"Spanish" => $"Máximo {days} días para agrupar: \u0027{mode}\u0027",
		_ => "[NO TRANSLATION]"
	};
	
	public string WebTerms => InstanceLanguage switch
	{
		"English" => "Terms of service",
		"French" => "Conditions d'utilisation",
		"Spanish" => "Términos de servicio",
		_ => "[NO TRANSLATION]"
	};

#region CV

/// <summary>
/// These members are indented differently but still sit inside EntityLocales, before its closing
/// brace. The name CvNotableExp does not match the text, which is "Skills" and its translations.
/// </summary>
public string CvNotableExp => InstanceLanguage switch
{
    "English" => "Skills",
    "French" => "Compétences",
    "Spanish" => "Habilidades",
    _ => "[NO TRANSLATION]"
};

public string CvKnownLangs => InstanceLanguage switch
{
    "English" => "Languages",
    "French" => "Langues",
    "Spanish" => "Idiomas",
    _ => "[NO TRANSLATION]"
};

/// <summary>
/// The company name is inserted unchanged in every arm. A null company interpolates as empty text,
/// so the English result becomes "Applying at ".
/// </summary>
public string CvApplyingToXCompany(string company) => InstanceLanguage switch
{
    "English" => $"Applying at {company}",
    "French" => $"Postuler chez {company}",
    "Spanish" => $"Aplicando en {company}",
    _ => "[NO TRANSLATION]"
};

/// <summary>
/// "Introduction" is the same in English and French. The arms stay separate so that either can
/// change alone.
/// </summary>
public string CvIntroduction => InstanceLanguage switch
{
    "English" => "Introduction",
    "French" => "Introduction",
    "Spanish" => "Introducción",
    _ => "[NO TRANSLATION]"
};

#endregion
	}
