/*
 * Supplies localized user-facing text for CV sections, terms acceptance, pricing tiers, payment
 * providers, bill notices, support emails and a few navigation labels, as members of the partial
 * EntityLocales class. Every member switches on InstanceLanguage, which is declared in another
 * part of the class, and returns English, French or Spanish wording for an exact, case-sensitive
 * match on those names, or else the marker "[NO TRANSLATION]". Members are expression-bodied, so
 * nothing is cached: each read evaluates the switch again against the current InstanceLanguage,
 * and changing that value changes the next result. Parameterized members splice their arguments
 * into interpolated strings, and decimals are formatted with the thread's current culture rather
 * than the selected language. The fallback never contains the arguments, so every input gives the
 * same marker for an unknown language.
 */
namespace PelvaVo.ResourceRepositories;

public partial class EntityLocales
{
    /// <summary>
    /// Heading text for a work-history section. With InstanceLanguage "French" it returns
    /// "Expérience professionnelle", but "french" or null returns "[NO TRANSLATION]", because
    /// string patterns in a switch compare by exact ordinal equality and a null value matches only
    /// the discard.
    /// </summary>
    public string CvExperience =>
        InstanceLanguage switch
        {
            "English" => "Work experience",
            "French" => "Expérience professionnelle",
            "Spanish" => "Experiencia laboral",
            _ => "[NO TRANSLATION]",
        };

    /// <summary>
    /// Puts the company after a language-specific preposition: company "ABC" gives "at ABC", "chez
    /// ABC" or "en ABC". A null company is interpolated as an empty string, so English returns "at
    /// " with a trailing space instead of throwing.
    /// </summary>
    public string AtXCompany(string company) =>
        InstanceLanguage switch
        {
            "English" => $"at {company}",
            "French" => $"chez {company}",
            "Spanish" => $"en {company}",
            _ => "[NO TRANSLATION]",
        };

    /// <summary>
    /// All three forms are lower-case, unlike the capitalized headings around it, so text that
    /// starts with this value is not capitalized unless the caller changes the case.
    /// </summary>
    public string CvCurrent =>
        InstanceLanguage switch
        {
            "English" => "current",
            "French" => "actuel",
            "Spanish" => "actual",
            _ => "[NO TRANSLATION]",
        };

    public string CvEducation =>
        InstanceLanguage switch
        {
            "English" => "Education \\\\u0026 licenses",
            "French" => "Éducation \\\\u0026 licences",
            "Spanish" => "Educación \\\\u0026 licencias",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// Full-sentence refusal text, separate from the acceptance labels below. It is not built from
    /// TermsAndConditions, so edits to that noun phrase do not carry over here.
    /// </summary>
    public string YouNeedToAcceptToS =>
        InstanceLanguage switch
        {
            "English" => "You need to accept the terms and conditions",
            "French" => "Vous devez accepter les termes et conditions",
            "Spanish" => "Debe aceptar los términos y condiciones",
            _ => "[NO TRANSLATION]",
        };
    public string IAcceptTheToS =>
        InstanceLanguage switch
        {
            "English" => "I accept the terms and conditions",
            "French" => "J'accepte les termes et conditions",
            "Spanish" => "Acepto los términos y condiciones",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// Leading fragment with no trailing space, so anything joined after it must supply the
    /// separating space. The French "les" and Spanish "los" are plural articles that agree only
    /// with the plural noun phrase that TermsAndConditions returns.
    /// </summary>
    public string IAcceptTheToSPrefix =>
        InstanceLanguage switch
        {
            "English" => "I accept the",
            "French" => "J'accepte les",
            "Spanish" => "Acepto los",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// Lower-case noun phrase that can stand alone or follow IAcceptTheToSPrefix. For an unknown
    /// language both members return the marker, so joining them with a space gives "[NO
    /// TRANSLATION] [NO TRANSLATION]".
    /// </summary>
    public string TermsAndConditions =>
        InstanceLanguage switch
        {
            "English" => "terms and conditions",
            "French" => "termes et conditions",
            "Spanish" => "términos y condiciones",
            _ => "[NO TRANSLATION]",
        };
    public string ViewConditions =>
        InstanceLanguage switch
        {
            "English" => "View conditions",
            "French" => "Voir les conditions",
            "Spanish" => "Ver condiciones",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// The text is the full label "Payment method", while PaymentMethod below returns the shorter
    /// "Payment". The member names and the texts do not pair up one to one, so pick a member by the
    /// text it returns.
    /// </summary>
    public string SetPaymentMethod =>
        InstanceLanguage switch
        {
            "English" => "Payment method",
            "French" => "Mode de paiement",
            "Spanish" => "Método de pago",
            _ => "[NO TRANSLATION]",
        };
    public string PaymentMethod =>
        InstanceLanguage switch
        {
            "English" => "Payment",
            "French" => "Paiement",
            "Spanish" => "Pago",
            _ => "[NO TRANSLATION]",
        };
    public string ServiceInvoices =>
        InstanceLanguage switch
        {
            "English" => "Service invoices",
            "French" => "Factures de service",
            "Spanish" => "Facturas de servicio",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// Returns caption text only ("Complete payment" in English), never a URL. Any link target has
    /// to be supplied beside it.
    /// </summary>
    public string SubscriptionPaymentLink =>
        InstanceLanguage switch
        {
            "English" => "Complete payment",
            "French" => "Effectuer le paiement",
            "Spanish" => "Completar el pago",
            _ => "[NO TRANSLATION]",
        };

    public string ResourceIsRestricted =>
        InstanceLanguage switch
        {
            "English" => "Resource is restricted",
            "French" => "La ressource est restreinte",
            "Spanish" => "El recurso está restringido",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// Status label with no placeholder. The status value itself is not formatted or translated
    /// here.
    /// </summary>
    public string SetPaymentStatus =>
        InstanceLanguage switch
        {
            "English" => "Payment status",
            "French" => "Statut du paiement",
            "Spanish" => "Estado de pago",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// The plural and singular forms are separate members. Nothing here chooses between Items and
    /// Item by count.
    /// </summary>
    public string Items =>
        InstanceLanguage switch
        {
            "English" => "Items",
            "French" => "Articles",
            "Spanish" => "Artículos",
            _ => "[NO TRANSLATION]",
        };

    public string Item =>
        InstanceLanguage switch
        {
            "English" => "Item",
            "French" => "Article",
            "Spanish" => "Artículo",
            _ => "[NO TRANSLATION]",
        };
    public string ViewAuditLogs =>
        InstanceLanguage switch
        {
            "English" => "View audit logs",
            "French" => "Afficher les journaux d'audit",
            "Spanish" => "Ver registros de auditoría",
            _ => "[NO TRANSLATION]",
        };
    public string SwitchAccount =>
        InstanceLanguage switch
        {
            "English" => "Switch account",
            "French" => "Changer de compte",
            "Spanish" => "Cambiar cuenta",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// Both arguments are decimals formatted with the current culture, not the selected language.
    /// With billCount 3 and totalAmount 120.50m under an invariant-style culture it returns
    /// "Customer has 3 unpaid bills worth 120.50". Decimal keeps its scale, so billCount 3.0m would
    /// print "3.0". No currency symbol is added to totalAmount.
    /// </summary>
    public string CustomerHasXUnpaidBillsWorthX(decimal billCount, decimal totalAmount) =>
        InstanceLanguage switch
        {
            "English" => $"Customer has {billCount} unpaid bills worth {totalAmount}",
            "French" => $"Le client a {billCount} factures impayées d'une valeur de {totalAmount}",
            "Spanish" => $"El cliente tiene {billCount} facturas impagas por un valor de {totalAmount}",
            _ => "[NO TRANSLATION]",
        };
    public string CustomerWarnings =>
        InstanceLanguage switch
        {
            "English" => "Customer warnings",
            "French" => "Avertissements client",
            "Spanish" => "Advertencias del cliente",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// The amount is printed as it is, before the noun: 50m gives "50 free bills" and 50.00m gives
    /// "50.00 free bills", because decimal keeps trailing zeros. The two members that follow use
    /// the same pattern with other nouns.
    /// </summary>
    public string FreeBillsX(decimal amount) =>
        InstanceLanguage switch
        {
            "English" => $"{amount} free bills",
            "French" => $"{amount} factures gratuites",
            "Spanish" => $"{amount} facturas gratuitas",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// Same shape as FreeBillsX. The Spanish plural adjective "gratuitos" agrees with the masculine
    /// "correos".
    /// </summary>
    public string FreeEmailsX(decimal amount) =>
        InstanceLanguage switch
        {
            "English" => $"{amount} free emails",
            "French" => $"{amount} e-mails gratuits",
            "Spanish" => $"{amount} correos electrónicos gratuitos",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// Same shape again. The French and Spanish adjectives take feminine plural forms to agree with
    /// "exportations" and "exportaciones".
    /// </summary>
    public string FreeExportsX(decimal amount) =>
        InstanceLanguage switch
        {
            "English" => $"{amount} free data exports",
            "French" => $"{amount} exportations de données gratuites",
            "Spanish" => $"{amount} exportaciones de datos gratuitas",
            _ => "[NO TRANSLATION]",
        };
    public string NoCreditCardRequired =>
        InstanceLanguage switch
        {
            "English" => "No credit card required",
            "French" => "Aucune carte de crédit requise",
            "Spanish" => "No se requiere tarjeta de crédito",
            _ => "[NO TRANSLATION]",
        };
    public string FreeDownload =>
        InstanceLanguage switch
        {
            "English" => "Free download",
            "French" => "Téléchargement gratuit",
            "Spanish" => "Descarga gratuita",
            _ => "[NO TRANSLATION]",
        };
    public string ViewFullPricing =>
        InstanceLanguage switch
        {
            "English" => "View full pricing",
            "French" => "Voir les tarifs complets",
            "Spanish" => "Ver precios completos",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// Rate text for a monthly per-user allowance. bills 100m gives "100 bills/user/month" in
    /// English and "100 factures/utilisateur/mois" in French. The slashes have no spaces around
    /// them, unlike XPerMonthPerUser.
    /// </summary>
    public string XBillsPerUserPerMonth(decimal bills) =>
        InstanceLanguage switch
        {
            "English" => $"{bills} bills/user/month",
            "French" => $"{bills} factures/utilisateur/mois",
            "Spanish" => $"{bills} facturas/usuario/mes",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// Same slash layout as XBillsPerUserPerMonth. Decimal formatting follows the current culture,
    /// so 1000.5m prints as "1000,5" under a culture that uses a comma decimal separator.
    /// </summary>
    public string XEmailsPerUserPerMonth(decimal emails) =>
        InstanceLanguage switch
        {
            "English" => $"{emails} emails/user/month",
            "French" => $"{emails} e-mails/utilisateur/mois",
            "Spanish" => $"{emails} correos electrónicos/usuario/mes",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// Third member of the per-user rate set. It has the same layout and the same culture-dependent
    /// number formatting as the two members above.
    /// </summary>
    public string XExportsPerUserPerMonth(decimal exports) =>
        InstanceLanguage switch
        {
            "English" => $"{exports} exports/user/month",
            "French" => $"{exports} exportations/utilisateur/mois",
            "Spanish" => $"{exports} exportaciones/usuario/mes",
            _ => "[NO TRANSLATION]",
        };

    public string AutomaticCreditPurchase =>
        InstanceLanguage switch
        {
            "English" => "Automatic credit purchase",
            "French" => "Achat de crédit automatique",
            "Spanish" => "Compra automática de crédito",
            _ => "[NO TRANSLATION]",
        };
    public string MeteredExtraUsage =>
        InstanceLanguage switch
        {
            "English" => "Metered extra usage",
            "French" => "Utilisation supplémentaire mesurée",
            "Spanish" => "Uso adicional medido",
            _ => "[NO TRANSLATION]",
        };
    public string ExtraCreatedBillsVolumeDiscount =>
        InstanceLanguage switch
        {
            "English" => "Extra created bills metered with a monthly volume discount",
            "French" => "Factures créées en plus facturées au volume avec remise mensuelle",
            "Spanish" => "Facturas extra medidas con descuento de volumen mensual",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// Takes a price string that the caller has already formatted, instead of a decimal, so the
    /// currency symbol, decimal separator and rounding all come from the caller. "€9.99" gives
    /// "€9.99 / month / user", with a space on each side of every slash.
    /// </summary>
    public string XPerMonthPerUser(string priceWithCurrency) =>
        InstanceLanguage switch
        {
            "English" => $"{priceWithCurrency} / month / user",
            "French" => $"{priceWithCurrency} / mois / utilisateur",
            "Spanish" => $"{priceWithCurrency} / mes / usuario",
            _ => "[NO TRANSLATION]",
        };
    public string UnlimitedBills =>
        InstanceLanguage switch
        {
            "English" => "Unlimited bills",
            "French" => "Factures illimitées",
            "Spanish" => "Facturas ilimitadas",
            _ => "[NO TRANSLATION]",
        };
    public string UnlimitedEmails =>
        InstanceLanguage switch
        {
            "English" => "Unlimited emails",
            "French" => "E-mails illimités",
            "Spanish" => "Correos electrónicos ilimitados",
            _ => "[NO TRANSLATION]",
        };
    public string MeteredDataAndExtras =>
        InstanceLanguage switch
        {
            "English" => "Metered data and extras",
            "French" => "Données mesurées et extras",
            "Spanish" => "Datos medidos y extras",
            _ => "[NO TRANSLATION]",
        };
    public string CustomPricing =>
        InstanceLanguage switch
        {
            "English" => "Custom pricing",
            "French" => "Tarification personnalisée",
            "Spanish" => "Precios personalizados",
            _ => "[NO TRANSLATION]",
        };
    public string PriorityFeatureRequests =>
        InstanceLanguage switch
        {
            "English" => "Priority feature requests",
            "French" => "Demandes de fonctionnalités prioritaires",
            "Spanish" => "Solicitudes de funciones prioritarias",
            _ => "[NO TRANSLATION]",
        };
    public string FreeTrial =>
        InstanceLanguage switch
        {
            "English" => "Free trial",
            "French" => "Essai gratuit",
            "Spanish" => "Prueba gratuita",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// The text is identical in all three languages, but the explicit branches still matter.
    /// Without them those languages would fall through to "[NO TRANSLATION]" instead of "Premium".
    /// </summary>
    public string Premium =>
        InstanceLanguage switch
        {
            "English" => "Premium",
            "French" => "Premium",
            "Spanish" => "Premium",
            _ => "[NO TRANSLATION]",
        };
    public string Enterprise =>
        InstanceLanguage switch
        {
            "English" => "Enterprise",
            "French" => "Entreprise",
            "Spanish" => "Empresa",
            _ => "[NO TRANSLATION]",
        };
    public string LegalInfoMissing =>
        InstanceLanguage switch
        {
            "English" => "Missing legal information",
            "French" => "Informations légales manquantes",
            "Spanish" => "Información legal faltante",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// Account-creation failure message. StripeConnectCreationFailed further down has its own
    /// wording that names Stripe Connect, so the two texts can change independently.
    /// </summary>
    public string FailedToCreateStripeAccount =>
        InstanceLanguage switch
        {
            "English" => "Failed to create Stripe account",
            "French" => "Échec de la création du compte Stripe",
            "Spanish" => "Error al crear la cuenta de Stripe",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// Message for an account that already exists. Its opposite case, where no account exists yet,
    /// is the separate member CreateStripeAccountFirst.
    /// </summary>
    public string StripeAccountAlreadyCreated =>
        InstanceLanguage switch
        {
            "English" => "Stripe account already created",
            "French" => "Compte Stripe déjà créé",
            "Spanish" => "Cuenta de Stripe ya creada",
            _ => "[NO TRANSLATION]",
        };
    public string CreateStripeAccountFirst =>
        InstanceLanguage switch
        {
            "English" => "Create a Stripe account first",
            "French" => "Créez d'abord un compte Stripe",
            "Spanish" => "Cree primero una cuenta de Stripe",
            _ => "[NO TRANSLATION]",
        };
    public string StripeSettings =>
        InstanceLanguage switch
        {
            "English" => "Stripe settings",
            "French" => "Paramètres Stripe",
            "Spanish" => "Configuración de Stripe",
            _ => "[NO TRANSLATION]",
        };
    public string SetUpConnectAccount =>
        InstanceLanguage switch
        {
            "English" => "Set up Stripe account",
            "French" => "Configurer le compte Stripe",
            "Spanish" => "Configurar la cuenta de Stripe",
            _ => "[NO TRANSLATION]",
        };
    public string ViewStripeDashboard =>
        InstanceLanguage switch
        {
            "English" => "View Stripe dashboard",
            "French" => "Voir le tableau de bord Stripe",
            "Spanish" => "Ver el panel de Stripe",
            _ => "[NO TRANSLATION]",
        };
    public string UpdateStripeData =>
        InstanceLanguage switch
        {
            "English" => "Update Stripe data",
            "French" => "Mettre à jour les données Stripe",
            "Spanish" => "Actualizar datos de Stripe",
            _ => "[NO TRANSLATION]",
        };
    public string StripeAccountIsValid =>
        InstanceLanguage switch
        {
            "English" => "Stripe account is valid",
            "French" => "Le compte Stripe est valide",
            "Spanish" => "La cuenta de Stripe es válida",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// Single sentence that combines the problem and the requested action, joined by a comma in
    /// every language. No account details are inserted.
    /// </summary>
    public string StripeNeedsMoreInformationForPayouts =>
        InstanceLanguage switch
        {
            "English" => "Stripe needs more information for payouts, update your information",
            "French" => "Stripe nécessite plus d'informations pour les paiements, mettez à jour vos informations",
            "Spanish" => "Stripe necesita más información para los pagos, actualice su información",
            _ => "[NO TRANSLATION]",
        };
    public string YouNeedToSetupConnectAccount =>
        InstanceLanguage switch
        {
            "English" => "You need to set up your Stripe Connect account",
            "French" => "Vous devez configurer votre compte Stripe Connect",
            "Spanish" => "Debe configurar su cuenta de Stripe Connect",
            _ => "[NO TRANSLATION]",
        };
    public string CreateStripeAccount =>
        InstanceLanguage switch
        {
            "English" => "Create Stripe account",
            "French" => "Créer un compte Stripe",
            "Spanish" => "Crear cuenta de Stripe",
            _ => "[NO TRANSLATION]",
        };
    public string ResetStripeAccount =>
        InstanceLanguage switch
        {
            "English" => "Reset Stripe account",
            "French" => "Réinitialiser le compte Stripe",
            "Spanish" => "Restablecer cuenta de Stripe",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// Provider names are left untranslated in every branch. PayWithSumUp below follows the same
    /// rule.
    /// </summary>
    public string PayWithStripe =>
        InstanceLanguage switch
        {
            "English" => "Pay with Stripe",
            "French" => "Payer avec Stripe",
            "Spanish" => "Pagar con Stripe",
            _ => "[NO TRANSLATION]",
        };
    public string PayWithSumUp =>
        InstanceLanguage switch
        {
            "English" => "Pay with SumUp",
            "French" => "Payer avec SumUp",
            "Spanish" => "Pagar con SumUp",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// Validation message with no placeholder. It differs from InvalidEmail further down, which
    /// covers an address that is present but rejected.
    /// </summary>
    public string CustomerEmailRequired =>
        InstanceLanguage switch
        {
            "English" => "Customer email required",
            "French" => "E-mail client requis",
            "Spanish" => "Correo electrónico del cliente requerido",
            _ => "[NO TRANSLATION]",
        };
    public string BillIsNotOnlineCheckout =>
        InstanceLanguage switch
        {
            "English" => "This bill is not configured to be paid online",
            "French" => "Cette facture n'est pas configurée pour être payée en ligne",
            "Spanish" => "Esta factura no está configurada para ser pagada en línea",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// The provider is inserted unchanged in every language, so "Stripe" gives "Bill is not
    /// configured to be paid via Stripe". A null provider leaves the sentence ending in "via ".
    /// </summary>
    public string BillProviderIsNotX(string provider) =>
        InstanceLanguage switch
        {
            "English" => $"Bill is not configured to be paid via {provider}",
            "French" => $"La facture n'est pas configurée pour être payée via {provider}",
            "Spanish" => $"La factura no está configurada para ser pagada a través de {provider}",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// One message covers both end states, so paid bills and void bills get the same text.
    /// </summary>
    public string BillIsPaidOrVoid =>
        InstanceLanguage switch
        {
            "English" => "Bill is either paid or void",
            "French" => "La facture est soit payée, soit annulée",
            "Spanish" => "La factura está pagada o anulada",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// The bill and cost variants differ in grammatical gender in French and Spanish: "facture" is
    /// feminine and "coût" masculine. That is why the participles read "émise/modifiée" and
    /// "emitida" here but "émis/modifié" and "emitido" in the cost message.
    /// </summary>
    public string BillIsExternallyIssued =>
        InstanceLanguage switch
        {
            "English" => "This bill was issued externally and cannot be modified",
            "French" => "Cette facture a été émise de façon externe et ne peut pas être modifiée",
            "Spanish" => "Esta factura fue emitida externamente y no se puede modificar",
            _ => "[NO TRANSLATION]",
        };
    public string CostIsExternallyIssued =>
        InstanceLanguage switch
        {
            "English" => "This cost was issued externally and cannot be modified",
            "French" => "Ce coût a été émis de façon externe et ne peut pas être modifié",
            "Spanish" => "Este coste fue emitido externamente y no se puede modificar",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// Inserts the company after "to", "à" or "a". UnspecifiedCompanyPlaceholder is a string that
    /// can fill this argument.
    /// </summary>
    public string PaymentToXCompany(string company) =>
        InstanceLanguage switch
        {
            "English" => $"Payment to {company}",
            "French" => $"Paiement à {company}",
            "Spanish" => $"Pago a {company}",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// Short one-line form. BillReceivedFromXContent builds the longer letter body around the same
    /// company text.
    /// </summary>
    public string BillReceivedFromX(string company) =>
        InstanceLanguage switch
        {
            "English" => $"You received a bill from {company}",
            "French" => $"Vous avez reçu une facture de {company}",
            "Spanish" => $"Ha recibido una factura de {company}",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// Builds three blocks: a salutation with "\n\n", the interpolated sentence, then "\n\n" and a
    /// closing. For "ABC" and "€120.00" English gives "Dear Sir, Madam,\n\nYou received a bill from
    /// ABC worth €120.00. We will wait for your payment. \n\nWarm regards.", keeping the space
    /// before the final line breaks. The amount arrives as a formatted string, so no culture
    /// formatting happens here.
    /// </summary>
    public string BillReceivedFromXContent(string company, string displayAmountWithCurrency) =>
        InstanceLanguage switch
        {
            "English" => "Dear Sir, Madam,\n\n" + $"You received a bill from {company} worth {displayAmountWithCurrency}. We will wait for your payment. " + "\n\nWarm regards.",
            "French" => "Cher Monsieur, Madame,\n\n" + $"Vous avez reçu une facture de {company} d'un montant de {displayAmountWithCurrency}. Nous attendrons votre paiement. " + "\n\nCordialement.",
            "Spanish" => "Estimado/a Señor/a,\n\n" + $"Ha recibido una factura de {company} por un importe de {displayAmountWithCurrency}. Esperaremos su pago. " + "\n\nSaludos cordiales.",
            _ => "[NO TRANSLATION]",
        };
    public string YouHaveAnUnpaidBillFromX(string company) =>
        InstanceLanguage switch
        {
            "English" => $"You have an unpaid bill from {company}",
            "French" => $"Vous avez une facture impayée de {company}",
            "Spanish" => $"Tiene una factura pendiente de {company}",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// Same three-block layout and line breaks as BillReceivedFromXContent, with reminder wording.
    /// An unknown language returns the bare marker with no salutation or line breaks.
    /// </summary>
    public string YouHaveAnUnpaidBillFromXContent(string company, string displayAmountWithCurrency) =>
        InstanceLanguage switch
        {
            "English" => "Dear Sir, Madam,\n\n" + $"You have an unpaid bill from {company} worth {displayAmountWithCurrency}. Please pay it as soon as possible. " + "\n\nWarm regards.",
            "French" => "Cher Monsieur, Madame,\n\n" + $"Vous avez une facture impayée de {company} d'un montant de {displayAmountWithCurrency}. Veuillez la régler dès que possible. " + "\n\nCordialement.",
            "Spanish" => "Estimado/a Señor/a,\n\n" + $"Tiene una factura pendiente de {company} por un importe de {displayAmountWithCurrency}. Por favor, páguela lo antes posible. " + "\n\nSaludos cordiales.",
            _ => "[NO TRANSLATION]",
        };
    public string PayBill =>
        InstanceLanguage switch
        {
            "English" => "Pay bill",
            "French" => "Payer la facture",
            "Spanish" => "Pagar la factura",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// Expiry message with no placeholder, so it does not say which code expired or when.
    /// </summary>
    public string CodeExpired =>
        InstanceLanguage switch
        {
            "English" => "The code has expired",
            "French" => "Le code a expiré",
            "Spanish" => "El código ha expirado",
            _ => "[NO TRANSLATION]",
        };
    public string InvalidPaymentMethodExternal =>
        InstanceLanguage switch
        {
            "English" => "Invalid payment method, this bill doesn’t support online payments",
            "French" => "Méthode de paiement invalide, cette facture ne prend pas en charge les paiements en ligne",
            "Spanish" => "Método de pago inválido, esta factura no admite pagos en línea",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// A single message names both zero balances and credit balances, so there is no separate text
    /// for each case.
    /// </summary>
    public string PaymentCollectionUnavailableForZeroOrCreditBalance =>
        InstanceLanguage switch
        {
            "English" => "Payment collection is not available for zero or credit balances",
            "French" => "L'encaissement n'est pas disponible pour les soldes nuls ou créditeurs",
            "Spanish" => "El cobro no está disponible para saldos cero o acreedores",
            _ => "[NO TRANSLATION]",
        };
    public string PaymentSystemNotSupported =>
        InstanceLanguage switch
        {
            "English" => "Payment system not supported",
            "French" => "Système de paiement non pris en charge",
            "Spanish" => "Sistema de pago no compatible",
            _ => "[NO TRANSLATION]",
        };
    public string SubscriptionsComingSoon =>
        InstanceLanguage switch
        {
            "English" => "Subscriptions coming soon",
            "French" => "Abonnements bientôt disponibles",
            "Spanish" => "Suscripciones próximamente",
            _ => "[NO TRANSLATION]",
        };
    public string SubscriptionsCancelOnDesktop =>
        InstanceLanguage switch
        {
            "English" => "To cancel, use the desktop or web app.",
            "French" => "Pour annuler, utilisez l'application de bureau ou web.",
            "Spanish" => "Para cancelar, usa la aplicación de escritorio o web.",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// Bracketed placeholder whose style resembles the fallback marker. Unlike "[NO TRANSLATION]",
    /// it has a real translation in each branch, so both kinds of bracketed text can appear in
    /// output.
    /// </summary>
    public string UnspecifiedCompanyPlaceholder =>
        InstanceLanguage switch
        {
            "English" => "[Unspecified company]",
            "French" => "[Entreprise non spécifiée]",
            "Spanish" => "[Empresa no especificada]",
            _ => "[NO TRANSLATION]",
        };
    public string PaymentConfirmation =>
        InstanceLanguage switch
        {
            "English" => "Payment confirmation",
            "French" => "Confirmation de paiement",
            "Spanish" => "Confirmación de pago",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// Email body sentence that refers to an attachment. The text itself does not attach anything.
    /// </summary>
    public string ThanksYouPaidABillSeeAttached =>
        InstanceLanguage switch
        {
            "English" => "We thank you for your trust, please find the bill document attached to this email.",
            "French" => "Nous vous remercions de votre confiance, veuillez trouver le document de la facture en pièce jointe à cet e-mail.",
            "Spanish" => "Le agradecemos su confianza, por favor encuentre el documento de la factura adjunto a este correo electrónico.",
            _ => "[NO TRANSLATION]",
        };
    public string PaymentsPortal =>
        InstanceLanguage switch
        {
            "English" => "Payments portal",
            "French" => "Portail de paiements",
            "Spanish" => "Portal de pagos",
            _ => "[NO TRANSLATION]",
        };
    public string InvalidEmail =>
        InstanceLanguage switch
        {
            "English" => "Invalid email",
            "French" => "E-mail invalide",
            "Spanish" => "Correo electrónico inválido",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// Status sentence in two parts, issued and waiting. The customer is not named.
    /// </summary>
    public string InvoiceIssuedWaitingForPayment =>
        InstanceLanguage switch
        {
            "English" => "Invoice issued, waiting for payment from customer",
            "French" => "Facture émise, en attente de paiement du client",
            "Spanish" => "Factura emitida, esperando el pago del cliente",
            _ => "[NO TRANSLATION]",
        };
    public string PaymentAlreadyInProgress =>
        InstanceLanguage switch
        {
            "English" => "Payment is already in progress",
            "French" => "Le paiement est déjà en cours",
            "Spanish" => "El pago ya está en curso",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// Failure text that names Stripe Connect. It is separate from FailedToCreateStripeAccount, so
    /// the two can be edited apart.
    /// </summary>
    public string StripeConnectCreationFailed =>
        InstanceLanguage switch
        {
            "English" => "Stripe Connect account creation failed",
            "French" => "La création du compte Stripe Connect a échoué",
            "Spanish" => "La creación de la cuenta de Stripe Connect falló",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// The product name ValnoNor is kept untranslated in every branch.
    /// </summary>
    public string ValnoNorSupportRequest =>
        InstanceLanguage switch
        {
            "English" => "ValnoNor support request",
            "French" => "Demande de support ValnoNor",
            "Spanish" => "Solicitud de soporte de ValnoNor",
            _ => "[NO TRANSLATION]",
        };
    public string NewSupportTicket =>
        InstanceLanguage switch
        {
            "English" => "New support ticket",
            "French" => "Nouveau ticket de support",
            "Spanish" => "Nuevo ticket de soporte",
            _ => "[NO TRANSLATION]",
        };
    public string Subject =>
        InstanceLanguage switch
        {
            "English" => "Subject",
            "French" => "Sujet",
            "Spanish" => "Asunto",
            _ => "[NO TRANSLATION]",
        };
    public string Help =>
        InstanceLanguage switch
        {
            "English" => "Help",
            "French" => "Aide",
            "Spanish" => "Ayuda",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// The name is inserted verbatim. An empty or null name gives "Hey , we received your support
    /// request...", with a space left before the comma.
    /// </summary>
    public string EmailWeReceivedYourTicketNameX(string name) =>
        InstanceLanguage switch
        {
            "English" => $"Hey {name}, we received your support request. Please expect a response soon.",
            "French" => $"Bonjour {name}, nous avons reçu votre demande de support. Vous recevrez une réponse prochainement.",
            "Spanish" => $"Hola {name}, hemos recibido su solicitud de soporte. Espere una respuesta pronto.",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// Progress label in the continuous form in English and Spanish ("Configuring",
    /// "Configurando"), while French uses the noun "Configuration".
    /// </summary>
    public string ConfiguringDevice =>
        InstanceLanguage switch
        {
            "English" => "Configuring device",
            "French" => "Configuration de l'appareil",
            "Spanish" => "Configurando el dispositivo",
            _ => "[NO TRANSLATION]",
        };
    public string Billing =>
        InstanceLanguage switch
        {
            "English" => "Billing",
            "French" => "Facturation",
            "Spanish" => "Facturación",
            _ => "[NO TRANSLATION]",
        };
    public string Boards =>
        InstanceLanguage switch
        {
            "English" => "Boards",
            "French" => "Tableaux",
            "Spanish" => "Tableros",
            _ => "[NO TRANSLATION]",
        };
    /// <summary>
    /// Last of a group of short section labels (Billing, Boards, Tasks) with no placeholders. Each
    /// switch lists its languages itself, so adding a language means adding a branch to every
    /// member here, or that member returns "[NO TRANSLATION]" for it.
    /// </summary>
    public string Tasks =>
        InstanceLanguage switch
        {
            "English" => "Tasks",
            "French" => "Tâches",
            "Spanish" => "Tareas",
            _ => "[NO TRANSLATION]",
        };
}
