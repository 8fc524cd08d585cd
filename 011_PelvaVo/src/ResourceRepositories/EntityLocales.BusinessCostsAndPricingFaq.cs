/*
 * Returns interface text in English, French or Spanish, chosen by the string held in
 * InstanceLanguage. Each member is a read-only computed property, except one method that takes a
 * field name. Each one runs a switch on InstanceLanguage every time it is read, so nothing is
 * cached and a language change shows on the next read. A value must equal "English", "French" or
 * "Spanish" exactly; any other value, including null, falls to the discard arm and returns the
 * literal "[NO TRANSLATION]" marker. The texts cover permission notices, form validation, the
 * business-cost pages, the pricing FAQ and volume tiers, the home and download pages, and the
 * French e-invoicing compliance page.
 */
using System;
namespace PelvaVo.ResourceRepositories
{
	public partial class EntityLocales
	{
        // Model Base
        public string PermsInfoTitle => InstanceLanguage switch
        {
            "English" => "Permissions initialization",
            "French" => "Initialisation des permissions",
            "Spanish" => "Inicialización de permisos",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Body text that goes with PermsInfoTitle. It tells a member who has just joined to ask
        /// the person who invited them for a role. The string is picked again on every read, so a
        /// shown notice changes language only when the view reads it again.
        /// </summary>
        public string PermsInfoDescription => InstanceLanguage switch
        {
            "English" => "You have just joined an organization, before performing any actions inside the application you must be assigned an appropriate role by your administrator due to security measures. Please contact the person who invited you and ask them to assign you a role.",
            "French" => "Vous venez de rejoindre une organisation. Avant d'effectuer toute action dans l'application, votre administrateur doit vous attribuer un rôle approprié pour des raisons de sécurité. Veuillez contacter la personne qui vous a invité(e) afin qu'elle vous attribue un rôle.",
            "Spanish" => "Acabas de unirte a una organización. Antes de realizar cualquier acción en la aplicación, tu administrador debe asignarte un rol adecuado por razones de seguridad. Contacta con quien te invitó y pídele que te asigne un rol.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// String patterns in a switch match exactly and are case-sensitive. A value such as
        /// "english", or "English" with a trailing space, misses every arm and returns the marker.
        /// </summary>
        public string AcceptOnlinePayments => InstanceLanguage switch
        {
            "English" => "Accept online payments",
            "French" => "Accepter les paiements en ligne",
            "Spanish" => "Aceptar pagos en línea",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Short action label. Like the other members, it is evaluated when read, so it reflects
        /// InstanceLanguage at that moment and not when the object was built.
        /// </summary>
        public string RequestPayment => InstanceLanguage switch
        {
            "English" => "Request payment",
            "French" => "Demande de paiement",
            "Spanish" => "Solicitar pago",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// If InstanceLanguage is null, no constant arm matches and the discard arm catches it. The
        /// property then returns the marker instead of throwing.
        /// </summary>
        public string UnsupportedDevice => InstanceLanguage switch
        {
            "English" => "Unsupported device",
            "French" => "Appareil non pris en charge",
            "Spanish" => "Dispositivo no compatible",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Status text for an action that is still running. It holds no state of its own and
        /// depends only on InstanceLanguage.
        /// </summary>
        public string WaitForActionToComplete => InstanceLanguage switch
        {
            "English" => "Wait for the action to complete",
            "French" => "Attendez que l'action soit terminée",
            "Spanish" => "Espere a que se complete la acción",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// This is the only member that takes an argument. fieldName is inserted as given between
        /// single quotes and is not translated, so a name shows in whatever language the argument
        /// already uses. For example, with "Spanish" and "Email" it returns "El campo 'Email' es
        /// obligatorio". A null name gives empty quotes, as in "Field '' is required". The discard
        /// arm ignores fieldName completely.
        /// </summary>
        public string FormFieldXRequired(string fieldName) => InstanceLanguage switch
        {
            "English" => $"Field '{fieldName}' is required",
            "French" => $"Le champ '{fieldName}' est obligatoire",
            "Spanish" => $"El campo '{fieldName}' es obligatorio",
            _ => "[NO TRANSLATION]"
        };

        // Instance
        public string CustomerExtraInformationWatermark => InstanceLanguage switch
        {
            "English" => "CRO, registration number...",
            "French" => "SIREN/SIRET, N. TVA...",
            "Spanish" => "Número de registro y otros...",
            _ => "[NO TRANSLATION]"
        };

        // CustomerPortalInstance
        public string City => InstanceLanguage switch
        {
            "English" => "City/Municipality",
            "French" => "Ville/Municipalité",
            "Spanish" => "Ciudad/Municipio",
            _ => "[NO TRANSLATION]"
        };

        // SaleOrderInstanceBase
        public string ProductNotFound => InstanceLanguage switch
        {
            "English" => "Product not found",
            "French" => "Produit introuvable",
            "Spanish" => "Producto no encontrado",
            _ => "[NO TRANSLATION]"
        };

        // Views/Global/DemoData.cshtml & Views/Global/UpdatePage.cshtml
        public string UpdatingApplication => InstanceLanguage switch
        {
            "English" => "Updating application",
            "French" => "Mise à jour en cours",
            "Spanish" => "Actualizando la aplicación",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Title text for the demonstration-data view. It sits in the same section as
        /// UpdatingApplication, and its three arms are independent literals.
        /// </summary>
        public string DemonstrationData => InstanceLanguage switch
        {
            "English" => "Demonstration data",
            "French" => "Données de démonstration",
            "Spanish" => "Datos de demostración",
            _ => "[NO TRANSLATION]"
        };

        // BusinessCosts page (receipt scanner)
        public string BusinessCostsEmptyHint => InstanceLanguage switch
        {
            "English" => "No business expenses in this date range. Scan a receipt or add an item to get started.",
            "French" => "Aucune dépense sur cette période. Numérisez un reçu ou ajoutez une entrée pour commencer.",
            "Spanish" => "No hay gastos en este periodo. Escanee un recibo o agregue un elemento para comenzar.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Heading for the capture workflows on the receipt-scanner page. The French arm uses a
        /// scanning word where the English arm uses capture, so a wording change has to be made in
        /// each arm separately.
        /// </summary>
        public string BusinessCostsScanWorkflows => InstanceLanguage switch
        {
            "English" => "Capture workflows",
            "French" => "Flux de numérisation",
            "Spanish" => "Flujos de captura",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Title of the detail view for a single business cost.
        /// </summary>
        public string BusinessCostDetailTitle => InstanceLanguage switch
        {
            "English" => "Business cost",
            "French" => "Coût d'entreprise",
            "Spanish" => "Coste empresarial",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Disclaimer that the PDF shown was rebuilt from the recorded cost data and is not the
        /// document that was received. All three arms need to keep that distinction, because it is
        /// the whole purpose of the notice.
        /// </summary>
        public string BusinessCostPdfIsReconstruction => InstanceLanguage switch
        {
            "English" => "This is a reconstruction generated from the recorded cost data. It is not the original received document.",
            "French" => "Ceci est une reconstruction générée à partir des données de coût enregistrées. Ce n'est pas le document original reçu.",
            "Spanish" => "Esta es una reconstrucción generada a partir de los datos de coste registrados. No es el documento original recibido.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Message shown when a cost has no attached document. It is a separate case from
        /// BusinessCostUnsupportedFile, where a file exists but cannot be previewed.
        /// </summary>
        public string BusinessCostNoAttachment => InstanceLanguage switch
        {
            "English" => "No document is attached to this cost.",
            "French" => "Aucun document n'est joint à ce coût.",
            "Spanish" => "Este coste no tiene un documento adjunto.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Note that the tax rate is one blended figure for the whole document. The text itself
        /// adds that there are no per-line rates.
        /// </summary>
        public string BusinessCostBlendedTaxRate => InstanceLanguage switch
        {
            "English" => "Document-level blended tax rate (no per-line rates).",
            "French" => "Taux de taxe mixte au niveau du document (pas de taux par ligne).",
            "Spanish" => "Tipo impositivo mixto a nivel de documento (sin tipos por línea).",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Label for the document number field on a business cost.
        /// </summary>
        public string BusinessCostDocumentNumber => InstanceLanguage switch
        {
            "English" => "Document number",
            "French" => "Numéro de document",
            "Spanish" => "Número de documento",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Label for the document type field. It has no connection to BusinessCostKind beyond
        /// sitting on the same page.
        /// </summary>
        public string BusinessCostDocumentType => InstanceLanguage switch
        {
            "English" => "Document type",
            "French" => "Type de document",
            "Spanish" => "Tipo de documento",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Returns the same three texts as CreditNote. The two are separate properties, so editing
        /// one leaves the other unchanged.
        /// </summary>
        public string BusinessCostCreditNote => InstanceLanguage switch
        {
            "English" => "Credit note",
            "French" => "Avoir",
            "Spanish" => "Nota de crédito",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Plural form of CreditNote, in all three languages.
        /// </summary>
        public string CreditNotes => InstanceLanguage switch
        {
            "English" => "Credit notes",
            "French" => "Avoirs",
            "Spanish" => "Notas de crédito",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Singular label. Its text is identical to BusinessCostCreditNote in every language.
        /// </summary>
        public string CreditNote => InstanceLanguage switch
        {
            "English" => "Credit note",
            "French" => "Avoir",
            "Spanish" => "Nota de crédito",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Label for the bill that a credit note is applied against.
        /// </summary>
        public string CreditedBill => InstanceLanguage switch
        {
            "English" => "Credited bill",
            "French" => "Facture créditée",
            "Spanish" => "Factura acreditada",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Heading for the credit notes the business has received.
        /// </summary>
        public string CreditNotesReceived => InstanceLanguage switch
        {
            "English" => "Credit notes received",
            "French" => "Avoirs reçus",
            "Spanish" => "Notas de crédito recibidas",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Text for an empty list of credit notes. It returns the same marker as every other member
        /// when the language is not matched.
        /// </summary>
        public string NoCreditNotes => InstanceLanguage switch
        {
            "English" => "No credit notes",
            "French" => "Aucun avoir",
            "Spanish" => "Ninguna nota de crédito",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Heading for the references a cost carried before.
        /// </summary>
        public string BusinessCostPreviousReferences => InstanceLanguage switch
        {
            "English" => "Previous references",
            "French" => "Références antérieures",
            "Spanish" => "Referencias anteriores",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Heading for the line-item table of a cost. The French and Spanish arms use the shorter
        /// word for lines.
        /// </summary>
        public string BusinessCostLineItems => InstanceLanguage switch
        {
            "English" => "Line items",
            "French" => "Lignes",
            "Spanish" => "Líneas",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Label for the tax scheme that applies to a cost.
        /// </summary>
        public string BusinessCostTaxScheme => InstanceLanguage switch
        {
            "English" => "Tax scheme",
            "French" => "Régime de taxe",
            "Spanish" => "Régimen fiscal",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Label for the document a cost was recorded from.
        /// </summary>
        public string BusinessCostSourceDocument => InstanceLanguage switch
        {
            "English" => "Source document",
            "French" => "Document source",
            "Spanish" => "Documento de origen",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Label for the kind of cost. The French and Spanish words are the same ones used
        /// elsewhere for "type".
        /// </summary>
        public string BusinessCostKind => InstanceLanguage switch
        {
            "English" => "Kind",
            "French" => "Type",
            "Spanish" => "Tipo",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Label that links a cost to the cost it follows.
        /// </summary>
        public string BusinessCostPreviousCost => InstanceLanguage switch
        {
            "English" => "Previous cost",
            "French" => "Coût précédent",
            "Spanish" => "Coste anterior",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Message shown when a file is attached but its type cannot be previewed. Compare
        /// BusinessCostNoAttachment, which is for a cost with no file at all.
        /// </summary>
        public string BusinessCostUnsupportedFile => InstanceLanguage switch
        {
            "English" => "This file type cannot be previewed.",
            "French" => "Ce type de fichier ne peut pas être prévisualisé.",
            "Spanish" => "Este tipo de archivo no se puede previsualizar.",
            _ => "[NO TRANSLATION]"
        };

        // Pricing page
        public string MostPopular => InstanceLanguage switch
        {
            "English" => "Most popular",
            "French" => "Le plus populaire",
            "Spanish" => "El más popular",
            _ => "[NO TRANSLATION]"
        };

        // Pricing page — FAQ & volume tiers
        public string PricingFaqEyebrow => InstanceLanguage switch
        {
            "English" => "FAQ",
            "French" => "FAQ",
            "Spanish" => "FAQ",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Main heading of the pricing FAQ. The short label above it returns "FAQ" in all three
        /// languages, but it still falls to the marker for any other value.
        /// </summary>
        public string PricingFaqTitle => InstanceLanguage switch
        {
            "English" => "Frequently asked questions",
            "French" => "Questions fréquentes",
            "Spanish" => "Preguntas frecuentes",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Subtitle that introduces the FAQ topics: plans, extra bills and the free trial.
        /// </summary>
        public string PricingFaqSubtitle => InstanceLanguage switch
        {
            "English" => "Quick answers about plans, extra bills and the free trial.",
            "French" => "Réponses rapides sur les forfaits, les factures extra et l'essai gratuit.",
            "Spanish" => "Respuestas rápidas sobre los planes, las facturas extra y la prueba gratuita.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Question paired with PricingFaqTrialAnswer.
        /// </summary>
        public string PricingFaqTrialQuestion => InstanceLanguage switch
        {
            "English" => "How does the free trial work?",
            "French" => "Comment fonctionne l'essai gratuit ?",
            "Spanish" => "¿Cómo funciona la prueba gratuita?",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// The trial allowance of 2 bills, 100 emails and 6 exports is written as literal text in
        /// each arm. A change to those figures has to be made three times. Nothing here computes or
        /// reads the allowance.
        /// </summary>
        public string PricingFaqTrialAnswer => InstanceLanguage switch
        {
            "English" => "The free trial includes 2 bills, 100 emails and 6 exports so you can evaluate ValnoNor on real work. No credit card is required to get started.",
            "French" => "L'essai gratuit comprend 2 factures, 100 e-mails et 6 exports pour évaluer ValnoNor sur un usage réel. Aucune carte bancaire n'est requise pour commencer.",
            "Spanish" => "La prueba gratuita incluye 2 facturas, 100 correos y 6 exportaciones para evaluar ValnoNor con trabajo real. No se requiere tarjeta de crédito para empezar.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Question paired with PricingFaqCreditsAnswer.
        /// </summary>
        public string PricingFaqCreditsQuestion => InstanceLanguage switch
        {
            "English" => "What are credits?",
            "French" => "Que sont les crédits ?",
            "Spanish" => "¿Qué son los créditos?",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Says that credits cover extra emails and exports, while extra bills follow the volume
        /// table on the same page. The row labels for that table are the PricingVolumeTier
        /// properties below.
        /// </summary>
        public string PricingFaqCreditsAnswer => InstanceLanguage switch
        {
            "English" => "Credits cover extra emails and exports beyond what your plan includes, billed as small packs so you only pay for what you use. Extra created bills follow the volume table on this page.",
            "French" => "Les crédits couvrent les e-mails et exports au-delà de votre forfait, facturés en petits packs : vous ne payez que ce que vous utilisez. Les factures créées en plus suivent le tableau de volume de cette page.",
            "Spanish" => "Los créditos cubren correos y exportaciones extra más allá de su plan, facturados en paquetes pequeños: solo paga por lo que usa. Las facturas extra siguen la tabla de volumen de esta página.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Question paired with PricingFaqPremiumAnswer.
        /// </summary>
        public string PricingFaqPremiumQuestion => InstanceLanguage switch
        {
            "English" => "What does Premium include?",
            "French" => "Que comprend Premium ?",
            "Spanish" => "¿Qué incluye Premium?",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Gives the plan as 10 € per user per month, with 15 bills, 500 emails and 10 exports per
        /// user. Read that way, a team of 3 users gets 45 bills, 1500 emails and 30 exports a
        /// month. The figures are literals repeated in each arm.
        /// </summary>
        public string PricingFaqPremiumAnswer => InstanceLanguage switch
        {
            "English" => "Premium costs 10 € per user per month and includes 15 bills, 500 emails and 10 exports per user each month. Extra created bills are metered with a monthly volume discount.",
            "French" => "Premium coûte 10 € par utilisateur et par mois et comprend 15 factures, 500 e-mails et 10 exports par utilisateur chaque mois. Les factures créées en plus sont facturées au volume avec une remise mensuelle.",
            "Spanish" => "Premium cuesta 10 € por usuario al mes e incluye 15 facturas, 500 correos y 10 exportaciones por usuario cada mes. Las facturas extra se facturan por volumen con un descuento mensual.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Question paired with PricingFaqOverageAnswer.
        /// </summary>
        public string PricingFaqOverageQuestion => InstanceLanguage switch
        {
            "English" => "How does extra bill pricing work?",
            "French" => "Comment fonctionne le tarif des factures extra ?",
            "Spanish" => "¿Cómo funciona el precio de las facturas extra?",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Lists four unit-price bands by the number of extra bills in a calendar month, counted
        /// from the 1st. For example, 35 extra bills fall under 50 and are quoted at 0.30 each, and
        /// 100 lands in the last band at 0.10. Prices are written by hand in each arm's own number
        /// format, such as "€0.40" against "0,40 €", not formatted from a culture.
        /// </summary>
        public string PricingFaqOverageAnswer => InstanceLanguage switch
        {
            "English" => "After your included bills, extra created bills are billed by volume for that calendar month, counted from the 1st. Under 20 extra bills cost €0.40 each, under 50 cost €0.30, under 100 cost €0.20, and 100 or more cost €0.10 each.",
            "French" => "Après vos factures incluses, les factures créées en plus sont facturées au volume pour le mois calendaire, à compter du 1er. Moins de 20 factures extra coûtent 0,40 € chacune, moins de 50 coûtent 0,30 €, moins de 100 coûtent 0,20 €, et 100 ou plus coûtent 0,10 € chacune.",
            "Spanish" => "Tras las facturas incluidas, las facturas extra se facturan por volumen en ese mes natural, contadas desde el día 1. Menos de 20 facturas extra cuestan 0,40 € cada una, menos de 50 cuestan 0,30 €, menos de 100 cuestan 0,20 €, y 100 o más cuestan 0,10 € cada una.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Title of the volume table that the FAQ answers refer to.
        /// </summary>
        public string PricingVolumeTiersTitle => InstanceLanguage switch
        {
            "English" => "Volume discount on extra bills",
            "French" => "Remise volume sur les factures extra",
            "Spanish" => "Descuento por volumen en facturas extra",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Repeats the counting rule from the overage answer: the count starts on the 1st of each
        /// calendar month and applies only after the included allowance. The two texts are separate
        /// literals, so they must be kept in agreement by hand.
        /// </summary>
        public string PricingVolumeTiersSubtitle => InstanceLanguage switch
        {
            "English" => "Counted from the 1st of each calendar month. The unit price applies to extra created bills after your included monthly allowance.",
            "French" => "Comptées à partir du 1er de chaque mois calendaire. Le prix unitaire s'applique aux factures créées au-delà de votre allocation mensuelle.",
            "Spanish" => "Se cuentan desde el día 1 de cada mes natural. El precio unitario se aplica a las facturas creadas más allá de su asignación mensual.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// First band. Under the stated limits, 19 extra bills belong here and 20 moves to the next
        /// band.
        /// </summary>
        public string PricingVolumeTierUnder20 => InstanceLanguage switch
        {
            "English" => "Under 20 extra bills",
            "French" => "Moins de 20 factures extra",
            "Spanish" => "Menos de 20 facturas extra",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Second band, covering 20 to 49 extra bills. Its upper limit has to match the "under 50"
        /// figure in PricingFaqOverageAnswer.
        /// </summary>
        public string PricingVolumeTierUnder50 => InstanceLanguage switch
        {
            "English" => "Under 50 extra bills",
            "French" => "Moins de 50 factures extra",
            "Spanish" => "Menos de 50 facturas extra",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Third band, covering 50 to 99 extra bills.
        /// </summary>
        public string PricingVolumeTierUnder100 => InstanceLanguage switch
        {
            "English" => "Under 100 extra bills",
            "French" => "Moins de 100 factures extra",
            "Spanish" => "Menos de 100 facturas extra",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Final band, open-ended from exactly 100. A count of 100 is here and not in
        /// PricingVolumeTierUnder100.
        /// </summary>
        public string PricingVolumeTierFrom100 => InstanceLanguage switch
        {
            "English" => "100 extra bills and above",
            "French" => "100 factures extra et plus",
            "Spanish" => "100 facturas extra o más",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Unit suffix for a tier price. It carries no amount, so the figure has to come from
        /// elsewhere.
        /// </summary>
        public string PricingVolumeTierPerExtraBill => InstanceLanguage switch
        {
            "English" => "per extra bill",
            "French" => "par facture extra",
            "Spanish" => "por factura extra",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Label for the counting period of the tiers. It matches the calendar-month wording used
        /// in the FAQ answers.
        /// </summary>
        public string PricingVolumeTierPeriod => InstanceLanguage switch
        {
            "English" => "Calendar month",
            "French" => "Mois calendaire",
            "Spanish" => "Mes natural",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Question paired with PricingFaqEnterpriseAnswer.
        /// </summary>
        public string PricingFaqEnterpriseQuestion => InstanceLanguage switch
        {
            "English" => "Do you offer custom plans?",
            "French" => "Proposez-vous des forfaits sur mesure ?",
            "Spanish" => "¿Ofrecen planes personalizados?",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Describes custom plans with unlimited bills and emails and asks the reader to get in
        /// touch. The Spanish arm uses a colon where the other two use a dash.
        /// </summary>
        public string PricingFaqEnterpriseAnswer => InstanceLanguage switch
        {
            "English" => "Yes. Enterprise plans include unlimited bills and emails with custom pricing and priority feature requests — contact us and we will tailor a plan to your business.",
            "French" => "Oui. Les forfaits Enterprise comprennent des factures et e-mails illimités avec une tarification sur mesure et des demandes de fonctionnalités prioritaires — contactez-nous et nous adapterons un forfait à votre entreprise.",
            "Spanish" => "Sí. Los planes Enterprise incluyen facturas y correos ilimitados con precios personalizados y solicitudes de funciones prioritarias: contáctenos y adaptaremos un plan a su negocio.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Label that marks a download option as suited to the visitor's device.
        /// </summary>
        public string RecommendedForYourDevice => InstanceLanguage switch
        {
            "English" => "Recommended for your device",
            "French" => "Recommandé pour votre appareil",
            "Spanish" => "Recomendado para su dispositivo",
            _ => "[NO TRANSLATION]"
        };

        // Design1/Features page
        public string AnalyzeCustomerSpendingBody => InstanceLanguage switch
        {
            "English" => "Analyze customer spending, sold products and payment habits.",
            "French" => "Analysez les dépenses des clients, les produits vendus et les habitudes de paiement.",
            "Spanish" => "Analice los gastos de los clientes, los productos vendidos y los hábitos de pago.",
            _ => "[NO TRANSLATION]"
        };

        // Design1/Index pages — download
        public string DownloadCompleteInstallHint => InstanceLanguage switch
        {
            "English" => "To use the app, install it by opening the downloaded file and pressing install.",
            "French" => "Pour utiliser l'application, installez-la en ouvrant le fichier téléchargé puis en appuyant sur installer.",
            "Spanish" => "Para usar la aplicación, instálela abriendo el archivo descargado y pulsando instalar.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Second step after DownloadCompleteInstallHint: once installed, launch the app and create
        /// an account.
        /// </summary>
        public string DownloadCompleteLaunchHint => InstanceLanguage switch
        {
            "English" => "Once the app is installed, launch it and create an account.",
            "French" => "Une fois l'application installée, lancez-la et créez un compte.",
            "Spanish" => "Una vez instalada la aplicación, ábrala y cree una cuenta.",
            _ => "[NO TRANSLATION]"
        };

        // Design1/Index pages — home hero
        public string IndexHeroHeadlineLead => InstanceLanguage switch
        {
            "English" => "Run your billing, customers, and payments —",
            "French" => "Gérez votre facturation, vos clients et vos paiements —",
            "Spanish" => "Gestione su facturación, clientes y pagos:",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Continues IndexHeroHeadlineLead. The lead ends with a dash in English and French and
        /// with a colon in Spanish, so the lead followed by this text reads as one headline in the
        /// same language.
        /// </summary>
        public string IndexHeroHeadlineHighlight => InstanceLanguage switch
        {
            "English" => "all in one place",
            "French" => "le tout au même endroit",
            "Spanish" => "todo en un solo lugar",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Alternative text for the hero screenshot. It describes the dashboard content for readers
        /// who cannot see the image.
        /// </summary>
        public string IndexHeroScreenshotAlt => InstanceLanguage switch
        {
            "English" => "Entity ValnoNor dashboard showing bills, customers and earnings",
            "French" => "Tableau de bord Entity ValnoNor affichant les factures, les clients et les revenus",
            "Spanish" => "Panel de Entity ValnoNor mostrando facturas, clientes e ingresos",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Alternative text for the e-invoicing accreditation badge. The English and Spanish arms
        /// keep the French name of the accreditation in brackets.
        /// </summary>
        public string IndexHeroComplianceBadgeAlt => InstanceLanguage switch
        {
            "English" => "Approved platform for French electronic invoicing (Plateforme agréée, République Française)",
            "French" => "Plateforme agréée pour la facturation électronique – République française",
            "Spanish" => "Plataforma acreditada para la facturación electrónica en Francia (República Francesa)",
            _ => "[NO TRANSLATION]"
        };

        // Design1/PaCompliance page
        public string PaCompliancePageIntro => InstanceLanguage switch
        {
            "English" => "France is moving to mandatory electronic invoicing. Entity ValnoNor connects your business to an accredited platform, so your invoices travel over the official network and your reporting obligations are handled as part of your normal billing.",
            "French" => "La France généralise la facturation électronique obligatoire. Entity ValnoNor relie votre entreprise à une plateforme agréée : vos factures circulent sur le réseau officiel et vos obligations d'e-reporting sont prises en charge directement depuis votre facturation habituelle.",
            "Spanish" => "Francia avanza hacia la facturación electrónica obligatoria. Entity ValnoNor conecta su empresa con una plataforma acreditada, de modo que sus facturas circulan por la red oficial y sus obligaciones de declaración se gestionan como parte de su facturación habitual.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Heading above the text that names the accredited platform partner.
        /// </summary>
        public string PaCompliancePartnerHeading => InstanceLanguage switch
        {
            "English" => "Our accredited platform partner",
            "French" => "Notre partenaire Plateforme Agréée",
            "Spanish" => "Nuestro socio de plataforma acreditada",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Names the partner platform. It explains that the business appoints that platform by
        /// signing a mandate inside the application.
        /// </summary>
        public string PaCompliancePartnerBody => InstanceLanguage switch
        {
            "English" => "Entity ValnoNor partners with Dokapi BV, an accredited platform (Plateforme Agréée), to provide a secure and reliable connection to the French tax office through the accredited platform system. You appoint Dokapi as your platform by signing a mandate directly inside Entity ValnoNor.",
            "French" => "Entity ValnoNor s'associe à Dokapi BV, une Plateforme Agréée, pour offrir une connexion sécurisée et fiable à l'administration fiscale française via le système des plateformes agréées. Vous désignez Dokapi comme votre plateforme en signant un mandat directement dans Entity ValnoNor.",
            "Spanish" => "Entity ValnoNor colabora con Dokapi BV, una plataforma acreditada (Plateforme Agréée), para ofrecer una conexión segura y fiable con la administración tributaria francesa a través del sistema de plataformas acreditadas. Usted designa a Dokapi como su plataforma firmando un mandato directamente en Entity ValnoNor.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Heading for the four registration steps. The Step1 to Step4 titles and bodies below
        /// follow the order the texts describe.
        /// </summary>
        public string PaComplianceStepsHeading => InstanceLanguage switch
        {
            "English" => "Getting your business registered",
            "French" => "Enregistrer votre entreprise",
            "Spanish" => "Cómo registrar su empresa",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// First step title. Legal details come before identity checks and signing.
        /// </summary>
        public string PaComplianceStep1Title => InstanceLanguage switch
        {
            "English" => "Provide your legal information",
            "French" => "Renseignez vos informations légales",
            "Spanish" => "Facilite sus datos legales",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Asks for the legal name and the SIREN number, plus SIRET establishment numbers where
        /// they apply.
        /// </summary>
        public string PaComplianceStep1Body => InstanceLanguage switch
        {
            "English" => "Enter your company's legal name and identifiers, including your SIREN and, where relevant, your SIRET establishment numbers.",
            "French" => "Saisissez la raison sociale et les identifiants de votre entreprise, dont votre numéro SIREN et, le cas échéant, les numéros SIRET de vos établissements.",
            "Spanish" => "Introduzca la razón social y los identificadores de su empresa, incluido su número SIREN y, cuando corresponda, los números SIRET de sus establecimientos.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Second step title. It has to come before step three, because its body says the check
        /// happens before the mandate can be signed.
        /// </summary>
        public string PaComplianceStep2Title => InstanceLanguage switch
        {
            "English" => "Verify the signer's identity",
            "French" => "Vérifiez l'identité du signataire",
            "Spanish" => "Verifique la identidad del firmante",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Says that a government-issued ID check on the signer is required before the mandate is
        /// signed.
        /// </summary>
        public string PaComplianceStep2Body => InstanceLanguage switch
        {
            "English" => "Before the mandate can be signed, the signer's identity is verified with a government-issued ID. This check is required for French e-invoicing onboarding.",
            "French" => "Avant la signature du mandat, l'identité du signataire est vérifiée à l'aide d'une pièce d'identité officielle. Ce contrôle est obligatoire pour l'enrôlement à la facturation électronique en France.",
            "Spanish" => "Antes de poder firmar el mandato, se verifica la identidad del firmante con un documento de identidad oficial. Esta comprobación es obligatoria para el alta en la facturación electrónica francesa.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Third step title, for signing the platform mandate.
        /// </summary>
        public string PaComplianceStep3Title => InstanceLanguage switch
        {
            "English" => "Sign the platform mandate",
            "French" => "Signez le mandat de plateforme",
            "Spanish" => "Firme el mandato de la plataforma",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Says the signed mandate goes to the platform operator for review. Activation in step
        /// four depends on that review.
        /// </summary>
        public string PaComplianceStep3Body => InstanceLanguage switch
        {
            "English" => "You sign the document appointing the accredited platform for electronic invoicing and e-reporting. Entity ValnoNor submits it to the platform operator for review.",
            "French" => "Vous signez le document désignant la plateforme agréée pour la facturation électronique et l'e-reporting. Entity ValnoNor le transmet à l'opérateur de la plateforme pour examen.",
            "Spanish" => "Usted firma el documento que designa a la plataforma acreditada para la facturación electrónica y el e-reporting. Entity ValnoNor lo envía al operador de la plataforma para su revisión.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Fourth step title. It applies only once the platform has activated the company.
        /// </summary>
        public string PaComplianceStep4Title => InstanceLanguage switch
        {
            "English" => "Start exchanging invoices",
            "French" => "Commencez à échanger vos factures",
            "Spanish" => "Empiece a intercambiar facturas",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Says that once activated, the company is reachable on the French and European networks,
        /// and incoming invoices arrive in the application.
        /// </summary>
        public string PaComplianceStep4Body => InstanceLanguage switch
        {
            "English" => "Once the platform activates your company, you are reachable on the French network and on the European Peppol network, and incoming invoices arrive directly in Entity ValnoNor.",
            "French" => "Dès que la plateforme active votre entreprise, vous êtes joignable sur le réseau français ainsi que sur le réseau européen Peppol, et les factures entrantes arrivent directement dans Entity ValnoNor.",
            "Spanish" => "En cuanto la plataforma activa su empresa, queda localizable en la red francesa y en la red europea Peppol, y las facturas entrantes llegan directamente a Entity ValnoNor.",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Heading for what is available now.
        /// </summary>
        public string PaComplianceAvailabilityHeading => InstanceLanguage switch
        {
            "English" => "What is available today",
            "French" => "Ce qui est disponible aujourd'hui",
            "Spanish" => "Qué está disponible hoy",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// States that only receiving is available. Incoming documents are turned into bills and
        /// business costs automatically.
        /// </summary>
        public string PaComplianceAvailabilityReceiving => InstanceLanguage switch
        {
            "English" => "Receiving electronic invoices is available. Incoming documents are turned into bills and business costs automatically.",
            "French" => "La réception des factures électroniques est disponible. Les documents entrants sont automatiquement convertis en factures et en dépenses professionnelles.",
            "Spanish" => "La recepción de facturas electrónicas ya está disponible. Los documentos entrantes se convierten automáticamente en facturas y gastos de empresa.",
            _ => "[NO TRANSLATION]"
        };
    }
}
