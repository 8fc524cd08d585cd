/*
 * Supplies localized UI text for French e-invoicing identity verification, bill and business-cost
 * payment lifecycles, the notification prompt and the chat media source picker. Every member is an
 * expression-bodied getter or method that switches on InstanceLanguage and returns English, French
 * or Spanish text. Any other value, null included, returns the literal "[NO TRANSLATION]" marker.
 * Nothing is cached, so each access reads InstanceLanguage again and returns text for the language
 * in effect at that moment. The members share no state except InstanceLanguage, so callers can use
 * them in any order.
 */
namespace PelvaVo.ResourceRepositories;

public partial class EntityLocales
{
    /// <summary>
    /// orgName is placed into each template as given, with no trimming or escaping. A null orgName
    /// becomes an empty string, so English reads "Identity verification for  is complete." The
    /// fallback arm ignores orgName and returns only the marker.
    /// </summary>
    public string PdpIdentityVerificationSucceededBody(string orgName) => InstanceLanguage switch
    {
        "English" => $"Identity verification for {orgName} is complete. You can continue French e-invoicing onboarding.",
        "French" => $"La vérification d'identité pour {orgName} est terminée. Vous pouvez poursuivre l'inscription à la facturation électronique.",
        "Spanish" => $"La verificación de identidad para {orgName} se ha completado. Puede continuar con el alta de facturación electrónica francesa.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Takes no arguments, so it can head the failure message before the organization or the reason
    /// is known. The body text comes from PdpIdentityVerificationFailedBody.
    /// </summary>
    public string PdpIdentityVerificationFailedTitle => InstanceLanguage switch
    {
        "English" => "Identity verification could not be completed",
        "French" => "La vérification d'identité n'a pas pu aboutir",
        "Spanish" => "No se pudo completar la verificación de identidad",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Both arguments are inserted as given. The template adds its own period after failureReason,
    /// so "document expired" gives "... Reason: document expired. You can retry ...". The French
    /// arm writes "Motif :" with a space before the colon, following French punctuation.
    /// </summary>
    public string PdpIdentityVerificationFailedBody(string orgName, string failureReason) => InstanceLanguage switch
    {
        "English" => $"Identity verification for {orgName} could not be completed. Reason: {failureReason}. You can retry from French e-invoicing onboarding.",
        "French" => $"La vérification d'identité pour {orgName} n'a pas pu aboutir. Motif : {failureReason}. Vous pouvez réessayer depuis l'inscription à la facturation électronique.",
        "Spanish" => $"No se pudo completar la verificación de identidad para {orgName}. Motivo: {failureReason}. Puede reintentarlo desde el alta de facturación electrónica francesa.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Heading for the onboarding step whose explanation is
    /// EinvoicingOnboardingIdentityVerificationBody and whose action label is
    /// EinvoicingOnboardingVerifyIdentity.
    /// </summary>
    public string EinvoicingOnboardingIdentityVerificationTitle => InstanceLanguage switch
    {
        "English" => "Identity verification",
        "French" => "Vérification d'identité",
        "Spanish" => "Verificación de identidad",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// All three arms say identity is checked before the PA mandate is signed. If the onboarding
    /// order changes, each arm must be reworded to match.
    /// </summary>
    public string EinvoicingOnboardingIdentityVerificationBody => InstanceLanguage switch
    {
        "English" => "Before signing the PA mandate, verify the signer's identity with a government ID. This check is required for French e-invoicing onboarding.",
        "French" => "Avant de signer le mandat PA, vérifiez l'identité du signataire avec une pièce d'identité officielle. Cette étape est obligatoire pour l'inscription à la facturation électronique.",
        "Spanish" => "Antes de firmar el mandato PA, verifique la identidad del firmante con un documento de identidad oficial. Esta comprobación es obligatoria para el alta de facturación electrónica francesa.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Short action label with no organization name, so it reads the same whatever account is
    /// onboarding.
    /// </summary>
    public string EinvoicingOnboardingVerifyIdentity => InstanceLanguage switch
    {
        "English" => "Verify Identity",
        "French" => "Vérifier l'identité",
        "Spanish" => "Verificar identidad",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The text tells the user the page refreshes on its own when the check ends. Show it only
    /// where the screen really updates without user action.
    /// </summary>
    public string EinvoicingOnboardingIdentityVerificationPending => InstanceLanguage switch
    {
        "English" => "Identity verification is in progress. This page updates when the check finishes.",
        "French" => "La vérification d'identité est en cours. Cette page se met à jour lorsque le contrôle est terminé.",
        "Spanish" => "La verificación de identidad está en curso. Esta página se actualiza cuando termine la comprobación.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Label for trying the check again after a failure. It pairs with
    /// EinvoicingOnboardingIdentityVerificationFailed, which already says a retry is possible.
    /// </summary>
    public string EinvoicingOnboardingIdentityVerificationRetry => InstanceLanguage switch
    {
        "English" => "Retry",
        "French" => "Réessayer",
        "Spanish" => "Reintentar",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// A separate label from Retry, so a screen can offer both reopening a verification and
    /// retrying a failed one.
    /// </summary>
    public string EinvoicingOnboardingIdentityVerificationReopen => InstanceLanguage switch
    {
        "English" => "Reopen verification",
        "French" => "Rouvrir la vérification",
        "Spanish" => "Reabrir verificación",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Inline failure text with no organization or reason, unlike
    /// PdpIdentityVerificationFailedBody, which interpolates both.
    /// </summary>
    public string EinvoicingOnboardingIdentityVerificationFailed => InstanceLanguage switch
    {
        "English" => "Identity verification could not be completed. You can retry.",
        "French" => "La vérification d'identité n'a pas pu aboutir. Vous pouvez réessayer.",
        "Spanish" => "No se pudo completar la verificación de identidad. Puede reintentarlo.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Each arm ends with the single ellipsis character "…", not three dots, marking that the flow
    /// continues to the PA mandate.
    /// </summary>
    public string EinvoicingOnboardingIdentityVerificationComplete => InstanceLanguage switch
    {
        "English" => "Identity verified. Continuing to the PA mandate…",
        "French" => "Identité vérifiée. Poursuite vers le mandat PA…",
        "Spanish" => "Identidad verificada. Continuando al mandato PA…",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Refusal text tied to the event having come from a provider. It names no specific event, so
    /// it fits any such refusal.
    /// </summary>
    public string LifecycleEventImmutable => InstanceLanguage switch
    {
        "English" => "This lifecycle event was issued by a provider and cannot be deleted",
        "French" => "Cet événement de cycle de vie a été émis par un fournisseur et ne peut pas être supprimé",
        "Spanish" => "Este evento de ciclo de vida fue emitido por un proveedor y no se puede eliminar",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Label for a lifecycle entry recorded by hand. It is separate from the source tag
    /// LifecycleSourceManual, so entry and source can be worded differently.
    /// </summary>
    public string LifecycleManualPayment => InstanceLanguage switch
    {
        "English" => "Manual payment",
        "French" => "Paiement manuel",
        "Spanish" => "Pago manual",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// French uses the feminine "Marquée ... payée" to agree with "facture". Spanish uses the
    /// masculine "Marcado ... pagado", which carries no noun agreement.
    /// </summary>
    public string LifecycleMarkedPaid => InstanceLanguage switch
    {
        "English" => "Marked as paid",
        "French" => "Marquée comme payée",
        "Spanish" => "Marcado como pagado",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Mirror of LifecycleMarkedPaid with the same gender pattern per language. Keep the two in
    /// step when rewording either.
    /// </summary>
    public string LifecycleMarkedUnpaid => InstanceLanguage switch
    {
        "English" => "Marked as unpaid",
        "French" => "Marquée comme impayée",
        "Spanish" => "Marcado como no pagado",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Imperative action label. LifecycleMarkedPaid gives the past-tense wording for the resulting
    /// event.
    /// </summary>
    public string MarkAsPaid => InstanceLanguage switch
    {
        "English" => "Mark as paid",
        "French" => "Marquer comme payée",
        "Spanish" => "Marcar como pagado",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Imperative counterpart of LifecycleMarkedUnpaid, with the same feminine French and masculine
    /// Spanish forms.
    /// </summary>
    public string MarkAsUnpaid => InstanceLanguage switch
    {
        "English" => "Mark as unpaid",
        "French" => "Marquer comme impayée",
        "Spanish" => "Marcar como no pagado",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The confirmation states that only ValnoNor changes and that the supplier and the
    /// e-invoicing platform are not notified. Reuse this prompt only where the status change really
    /// stays local.
    /// </summary>
    public string ConfirmMarkBusinessCostAsPaid => InstanceLanguage switch
    {
        "English" => "Mark this invoice as paid? This only updates ValnoNor; the supplier and the e-invoicing platform are not notified.",
        "French" => "Marquer cette facture comme payée ? Cela met à jour ValnoNor uniquement ; le fournisseur et la plateforme de facturation électronique ne sont pas notifiés.",
        "Spanish" => "¿Marcar esta factura como pagada? Esto solo actualiza ValnoNor; ni el proveedor ni la plataforma de facturación electrónica reciben notificación.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Matches ConfirmMarkBusinessCostAsPaid word for word except for the target status. A change
    /// to the "only updates" wording has to be made in both properties and in all three arms.
    /// </summary>
    public string ConfirmMarkBusinessCostAsUnpaid => InstanceLanguage switch
    {
        "English" => "Mark this invoice as unpaid? This only updates ValnoNor; the supplier and the e-invoicing platform are not notified.",
        "French" => "Marquer cette facture comme impayée ? Cela met à jour ValnoNor uniquement ; le fournisseur et la plateforme de facturation électronique ne sont pas notifiés.",
        "Spanish" => "¿Marcar esta factura como no pagada? Esto solo actualiza ValnoNor; ni el proveedor ni la plataforma de facturación electrónica reciben notificación.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Confirms a completed change. Spanish names "Factura" here and so uses the feminine "marcada
    /// ... pagada", unlike the generic LifecycleMarkedPaid.
    /// </summary>
    public string BusinessCostMarkedPaid => InstanceLanguage switch
    {
        "English" => "Invoice marked as paid",
        "French" => "Facture marquée comme payée",
        "Spanish" => "Factura marcada como pagada",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Feminine forms in both French and Spanish, as in BusinessCostMarkedPaid.
    /// </summary>
    public string BusinessCostMarkedUnpaid => InstanceLanguage switch
    {
        "English" => "Invoice marked as unpaid",
        "French" => "Facture marquée comme impayée",
        "Spanish" => "Factura marcada como no pagada",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Names neither the current nor the requested status, so the same text covers refusals in both
    /// directions, paid and unpaid.
    /// </summary>
    public string CostMarkPaidStatusNotAllowed => InstanceLanguage switch
    {
        "English" => "This payment status change is not allowed for this cost.",
        "French" => "Ce changement de statut de paiement n'est pas autorisé pour cette dépense.",
        "Spanish" => "Este cambio de estado de pago no está permitido para este gasto.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Lifecycle label for a payment made through invoice checkout. Spanish keeps the English
    /// loanword "checkout" inside the sentence.
    /// </summary>
    public string LifecycleInvoiceCheckoutPaid => InstanceLanguage switch
    {
        "English" => "Paid via invoice checkout",
        "French" => "Payée via le paiement de facture",
        "Spanish" => "Pagado mediante checkout de factura",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Section heading. NoLifecycleEvents supplies the text for when the list has no entries.
    /// </summary>
    public string LifecycleEvents => InstanceLanguage switch
    {
        "English" => "Lifecycle events",
        "French" => "Événements du cycle de vie",
        "Spanish" => "Eventos del ciclo de vida",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Empty-state text paired with the LifecycleEvents heading.
    /// </summary>
    public string NoLifecycleEvents => InstanceLanguage switch
    {
        "English" => "No lifecycle events",
        "French" => "Aucun événement de cycle de vie",
        "Spanish" => "No hay eventos de ciclo de vida",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Action label that opens the payment entry, whose fields use PaymentAmount, PaymentDate and
    /// PaymentNote.
    /// </summary>
    public string AddPayment => InstanceLanguage switch
    {
        "English" => "Add payment",
        "French" => "Ajouter un paiement",
        "Spanish" => "Añadir pago",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Field label only. Formatting of the amount and currency is not handled here.
    /// </summary>
    public string PaymentAmount => InstanceLanguage switch
    {
        "English" => "Payment amount",
        "French" => "Montant du paiement",
        "Spanish" => "Importe del pago",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Field label only. The date format is not decided by this text.
    /// </summary>
    public string PaymentDate => InstanceLanguage switch
    {
        "English" => "Payment date",
        "French" => "Date du paiement",
        "Spanish" => "Fecha del pago",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// English and French are both "Note". The French arm is still needed, because without it
    /// French would fall through to the "[NO TRANSLATION]" marker.
    /// </summary>
    public string PaymentNote => InstanceLanguage switch
    {
        "English" => "Note",
        "French" => "Note",
        "Spanish" => "Nota",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Label for the sum of recorded payments, shown together with RemainingDue.
    /// </summary>
    public string TotalPaid => InstanceLanguage switch
    {
        "English" => "Total paid",
        "French" => "Total payé",
        "Spanish" => "Total pagado",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Spanish uses the single word "Pendiente" where English and French use two words, so the
    /// Spanish label is noticeably shorter.
    /// </summary>
    public string RemainingDue => InstanceLanguage switch
    {
        "English" => "Remaining due",
        "French" => "Reste dû",
        "Spanish" => "Pendiente",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Returns "PDP" in all three arms, yet an unlisted language still gets the marker, because
    /// only the three named values are matched.
    /// </summary>
    public string LifecycleSourcePdp => InstanceLanguage switch
    {
        "English" => "PDP",
        "French" => "PDP",
        "Spanish" => "PDP",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Source tag for hand-entered events. Spanish "Manual" equals English, while French uses the
    /// masculine "Manuel".
    /// </summary>
    public string LifecycleSourceManual => InstanceLanguage switch
    {
        "English" => "Manual",
        "French" => "Manuel",
        "Spanish" => "Manual",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// French translates the tag as "Paiement en ligne", while English and Spanish keep "Checkout".
    /// Column widths therefore differ by language.
    /// </summary>
    public string LifecycleSourceCheckout => InstanceLanguage switch
    {
        "English" => "Checkout",
        "French" => "Paiement en ligne",
        "Spanish" => "Checkout",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Describes bills treated as settled by their status until a first lifecycle event exists. The
    /// French and Spanish arms use feminine forms ("Soldée", "Liquidada").
    /// </summary>
    public string LifecycleLegacyBill => InstanceLanguage switch
    {
        "English" => "Settled by status until the first lifecycle event",
        "French" => "Soldée par le statut jusqu'au premier événement de cycle de vie",
        "Spanish" => "Liquidada por el estado hasta el primer evento de ciclo de vida",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// First of the PdpLifecycleStatus properties. Each takes its name from a numeric suffix and
    /// its label from its arms. In this file the suffixes are 200–214, 220, 221, 224–228, 250, 251,
    /// 300, 301, 400, 401, 500, 501 and 601.
    /// </summary>
    public string PdpLifecycleStatus200 => InstanceLanguage switch
    {
        "English" => "Deposited",
        "French" => "Déposée",
        "Spanish" => "Depositada",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The label names the platform as the actor. PdpLifecycleStatus202 uses the same phrasing for
    /// reception, so the two can be told apart in a list.
    /// </summary>
    public string PdpLifecycleStatus201 => InstanceLanguage switch
    {
        "English" => "Issued by the platform",
        "French" => "Émise par la plateforme",
        "Spanish" => "Emitida por la plataforma",
        _ => "[NO TRANSLATION]"
    };

    public string PdpLifecycleStatus202 => InstanceLanguage switch
    {
        "English" => "Received by the platform",
        "French" => "Reçue par la plateforme",
        "Spanish" => "Recibida por la plataforma",
        _ => "[NO TRANSLATION]"
    };

    public string PdpLifecycleStatus203 => InstanceLanguage switch
    {
        "English" => "Made available",
        "French" => "Mise à disposition",
        "Spanish" => "Puesta a disposición",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Spanish "Recibida" is close to PdpLifecycleStatus202's "Recibida por la plataforma". Only
    /// the added phrase tells the two apart in Spanish.
    /// </summary>
    public string PdpLifecycleStatus204 => InstanceLanguage switch
    {
        "English" => "Acknowledged",
        "French" => "Prise en charge",
        "Spanish" => "Recibida",
        _ => "[NO TRANSLATION]"
    };

    public string PdpLifecycleStatus205 => InstanceLanguage switch
    {
        "English" => "Approved",
        "French" => "Approuvée",
        "Spanish" => "Aprobada",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Qualified form of PdpLifecycleStatus205. Each language adds an adverb to the same participle
    /// rather than using a new word.
    /// </summary>
    public string PdpLifecycleStatus206 => InstanceLanguage switch
    {
        "English" => "Partially approved",
        "French" => "Approuvée partiellement",
        "Spanish" => "Aprobada parcialmente",
        _ => "[NO TRANSLATION]"
    };

    public string PdpLifecycleStatus207 => InstanceLanguage switch
    {
        "English" => "In dispute",
        "French" => "En litige",
        "Spanish" => "En disputa",
        _ => "[NO TRANSLATION]"
    };

    public string PdpLifecycleStatus208 => InstanceLanguage switch
    {
        "English" => "Suspended",
        "French" => "Suspendue",
        "Spanish" => "Suspendida",
        _ => "[NO TRANSLATION]"
    };

    public string PdpLifecycleStatus209 => InstanceLanguage switch
    {
        "English" => "Completed",
        "French" => "Complétée",
        "Spanish" => "Completada",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// "Refused" here and "Rejected" in PdpLifecycleStatus213 use distinct words in every language,
    /// so the two statuses never share a label.
    /// </summary>
    public string PdpLifecycleStatus210 => InstanceLanguage switch
    {
        "English" => "Refused",
        "French" => "Refusée",
        "Spanish" => "Rehusada",
        _ => "[NO TRANSLATION]"
    };

    public string PdpLifecycleStatus211 => InstanceLanguage switch
    {
        "English" => "Payment transmitted",
        "French" => "Paiement transmis",
        "Spanish" => "Pago transmitido",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// English says "Payment received", while French "Encaissée" and Spanish "Cobrada" are single
    /// participles. Translations are by meaning, not word for word.
    /// </summary>
    public string PdpLifecycleStatus212 => InstanceLanguage switch
    {
        "English" => "Payment received",
        "French" => "Encaissée",
        "Spanish" => "Cobrada",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Plain "Rejected". PdpLifecycleStatus251, PdpLifecycleStatus301, PdpLifecycleStatus401 and
    /// PdpLifecycleStatus601 add a parenthetical qualifier to keep their labels distinct from this
    /// one.
    /// </summary>
    public string PdpLifecycleStatus213 => InstanceLanguage switch
    {
        "English" => "Rejected",
        "French" => "Rejetée",
        "Spanish" => "Rechazada",
        _ => "[NO TRANSLATION]"
    };

    public string PdpLifecycleStatus214 => InstanceLanguage switch
    {
        "English" => "Reviewed",
        "French" => "Visée",
        "Spanish" => "Visada",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Suffixes in this file jump from 214 to 220. A caller that builds a property name from a
    /// number must not expect one for every value in between.
    /// </summary>
    public string PdpLifecycleStatus220 => InstanceLanguage switch
    {
        "English" => "Cancelled",
        "French" => "Annulée",
        "Spanish" => "Anulada",
        _ => "[NO TRANSLATION]"
    };

    public string PdpLifecycleStatus221 => InstanceLanguage switch
    {
        "English" => "Routing error",
        "French" => "Erreur de routage",
        "Spanish" => "Error de enrutamiento",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// In this file the suffixes go from 221 to 224, followed by the group 225–228.
    /// </summary>
    public string PdpLifecycleStatus224 => InstanceLanguage switch
    {
        "English" => "Direct payment request",
        "French" => "Demande de paiement direct",
        "Spanish" => "Solicitud de pago directo",
        _ => "[NO TRANSLATION]"
    };

    public string PdpLifecycleStatus225 => InstanceLanguage switch
    {
        "English" => "Factored",
        "French" => "Affacturée",
        "Spanish" => "Factorizada",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Extends PdpLifecycleStatus225 with a qualifier, in the same way 206 extends 205.
    /// </summary>
    public string PdpLifecycleStatus226 => InstanceLanguage switch
    {
        "English" => "Factored confidential",
        "French" => "Affacturée confidentielle",
        "Spanish" => "Factorizada confidencial",
        _ => "[NO TRANSLATION]"
    };

    public string PdpLifecycleStatus227 => InstanceLanguage switch
    {
        "English" => "Change of accounts payable",
        "French" => "Changement de compte à payer",
        "Spanish" => "Cambio de cuenta a pagar",
        _ => "[NO TRANSLATION]"
    };

    public string PdpLifecycleStatus228 => InstanceLanguage switch
    {
        "English" => "Non-factored",
        "French" => "Non affacturée",
        "Spanish" => "No factorizada",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The parenthetical qualifier is the only thing that separates this label from
    /// PdpLifecycleStatus200's plain "Deposited".
    /// </summary>
    public string PdpLifecycleStatus250 => InstanceLanguage switch
    {
        "English" => "Deposited (regulatory data)",
        "French" => "Déposée (données réglementaires)",
        "Spanish" => "Depositada (datos regulatorios)",
        _ => "[NO TRANSLATION]"
    };

    public string PdpLifecycleStatus251 => InstanceLanguage switch
    {
        "English" => "Rejected (regulatory data)",
        "French" => "Rejetée (données réglementaires)",
        "Spanish" => "Rechazada (datos regulatorios)",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Same pattern as PdpLifecycleStatus250, with the "transaction/payment" qualifier. The slash
    /// is kept in every language.
    /// </summary>
    public string PdpLifecycleStatus300 => InstanceLanguage switch
    {
        "English" => "Deposited (transaction/payment)",
        "French" => "Déposée (transaction/paiement)",
        "Spanish" => "Depositada (transacción/pago)",
        _ => "[NO TRANSLATION]"
    };

    public string PdpLifecycleStatus301 => InstanceLanguage switch
    {
        "English" => "Rejected (transaction/payment)",
        "French" => "Rejetée (transaction/paiement)",
        "Spanish" => "Rechazada (transacción/pago)",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Pairs with PdpLifecycleStatus401. Both use the "directory line" qualifier.
    /// </summary>
    public string PdpLifecycleStatus400 => InstanceLanguage switch
    {
        "English" => "Accepted (directory line)",
        "French" => "Acceptée (ligne d'annuaire)",
        "Spanish" => "Aceptada (línea de directorio)",
        _ => "[NO TRANSLATION]"
    };

    public string PdpLifecycleStatus401 => InstanceLanguage switch
    {
        "English" => "Rejected (directory line)",
        "French" => "Rejetée (ligne d'annuaire)",
        "Spanish" => "Rechazada (línea de directorio)",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Pairs with PdpLifecycleStatus501. Only the positive form carries the "(flow)" qualifier.
    /// </summary>
    public string PdpLifecycleStatus500 => InstanceLanguage switch
    {
        "English" => "Admissible (flow)",
        "French" => "Recevable (flux)",
        "Spanish" => "Admisible (flujo)",
        _ => "[NO TRANSLATION]"
    };

    public string PdpLifecycleStatus501 => InstanceLanguage switch
    {
        "English" => "Inadmissible",
        "French" => "Irrecevable",
        "Spanish" => "Inadmisible",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The French arm uses the masculine "Rejeté", while the other French status labels in this
    /// file are feminine.
    /// </summary>
    public string PdpLifecycleStatus601 => InstanceLanguage switch
    {
        "English" => "Rejected (lifecycle)",
        "French" => "Rejeté (cycle de vie)",
        "Spanish" => "Rechazado (ciclo de vida)",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Heading of the notification permission prompt. The body and the two buttons come from the
    /// three properties that follow.
    /// </summary>
    public string NotificationsPromptTitle => InstanceLanguage switch
    {
        "English" => "Enable notifications",
        "French" => "Activer les notifications",
        "Spanish" => "Activar las notificaciones",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Names the app in each arm and points the user to system settings for changing the choice
    /// later. The text does not offer an in-app setting.
    /// </summary>
    public string NotificationsPromptBody => InstanceLanguage switch
    {
        "English" => "ValnoNor can let you know when something needs your attention. You can change this later in system settings.",
        "French" => "ValnoNor peut vous prévenir lorsqu'une activité demande votre attention. Vous pourrez modifier ce choix plus tard dans les réglages du système.",
        "Spanish" => "ValnoNor puede avisarle cuando haya algo que requiera su atención. Puede cambiarlo más tarde en los ajustes del sistema.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Accept button of the prompt. NotificationsPromptNotNow is the matching decline button.
    /// </summary>
    public string NotificationsPromptEnable => InstanceLanguage switch
    {
        "English" => "Enable",
        "French" => "Activer",
        "Spanish" => "Activar",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Decline button. The wording postpones rather than refuses, which agrees with the body's note
    /// that the choice can change later.
    /// </summary>
    public string NotificationsPromptNotNow => InstanceLanguage switch
    {
        "English" => "Not now",
        "French" => "Plus tard",
        "Spanish" => "Ahora no",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Heading of the video source picker. Screens, windows, tabs and cameras are labeled by the
    /// four properties that follow.
    /// </summary>
    public string ChatMedia_ChooseSource => InstanceLanguage switch
    {
        "English" => "Choose a video source",
        "French" => "Choisir une source video",
        "Spanish" => "Elegir una fuente de video",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// One of four category labels. ChatMedia_Windows, ChatMedia_Tabs and ChatMedia_Cameras are the
    /// others.
    /// </summary>
    public string ChatMedia_Screens => InstanceLanguage switch
    {
        "English" => "Screens",
        "French" => "Ecrans",
        "Spanish" => "Pantallas",
        _ => "[NO TRANSLATION]"
    };

    public string ChatMedia_Windows => InstanceLanguage switch
    {
        "English" => "Windows",
        "French" => "Fenetres",
        "Spanish" => "Ventanas",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// English adds "Browser", while French and Spanish use the bare word for tabs.
    /// </summary>
    public string ChatMedia_Tabs => InstanceLanguage switch
    {
        "English" => "Browser tabs",
        "French" => "Onglets",
        "Spanish" => "Pestanas",
        _ => "[NO TRANSLATION]"
    };

    public string ChatMedia_Cameras => InstanceLanguage switch
    {
        "English" => "Cameras",
        "French" => "Cameras",
        "Spanish" => "Camaras",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Confirms the chosen source. ChatMedia_PickerHint refers to this step by the same verb in
    /// each language.
    /// </summary>
    public string ChatMedia_GoLive => InstanceLanguage switch
    {
        "English" => "Go live",
        "French" => "Passer en direct",
        "Spanish" => "Emitir",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// A separate Cancel string under the ChatMedia prefix, so the picker's wording can change on
    /// its own.
    /// </summary>
    public string ChatMedia_Cancel => InstanceLanguage switch
    {
        "English" => "Cancel",
        "French" => "Annuler",
        "Spanish" => "Cancelar",
        _ => "[NO TRANSLATION]"
    };

    public string ChatMedia_ChangeSource => InstanceLanguage switch
    {
        "English" => "Change source",
        "French" => "Changer de source",
        "Spanish" => "Cambiar fuente",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Status text warning of higher CPU use when video is encoded in software.
    /// </summary>
    public string ChatMedia_SoftwareEncoding => InstanceLanguage switch
    {
        "English" => "Video: software encoding (higher CPU)",
        "French" => "Video : encodage logiciel (CPU plus eleve)",
        "Spanish" => "Video: codificacion por software (mas CPU)",
        _ => "[NO TRANSLATION]"
    };

    public string ChatMedia_VideoUnavailable => InstanceLanguage switch
    {
        "English" => "Video unavailable on this device",
        "French" => "Video indisponible sur cet appareil",
        "Spanish" => "Video no disponible en este dispositivo",
        _ => "[NO TRANSLATION]"
    };

    public string ChatMedia_FormatUnsupported => InstanceLanguage switch
    {
        "English" => "Video format not supported on this device",
        "French" => "Format video non pris en charge sur cet appareil",
        "Spanish" => "Formato de video no compatible en este dispositivo",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Describes a platform limit in the mobile app. ChatMedia_ScreenShareNotAllowed covers a
    /// channel rule instead, so pick the one that matches the cause.
    /// </summary>
    public string ChatMedia_ScreenShareUnavailable => InstanceLanguage switch
    {
        "English" => "Screen sharing isn't available in the mobile app yet",
        "French" => "Le partage d'ecran n'est pas encore disponible dans l'application mobile",
        "Spanish" => "Compartir pantalla aun no esta disponible en la aplicacion movil",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Scoped to the current channel, so the same user may be allowed to share screens elsewhere.
    /// </summary>
    public string ChatMedia_ScreenShareNotAllowed => InstanceLanguage switch
    {
        "English" => "Screen sharing isn't allowed in this channel",
        "French" => "Le partage d'ecran n'est pas autorise dans ce salon",
        "Spanish" => "Compartir pantalla no esta permitido en este canal",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Placeholder for the preview area before any source is picked. ChatMedia_EmptySources is the
    /// text for a category that lists no sources.
    /// </summary>
    public string ChatMedia_PreviewEmpty => InstanceLanguage switch
    {
        "English" => "Select a source to preview it",
        "French" => "Selectionnez une source pour la previsualiser",
        "Spanish" => "Seleccione una fuente para previsualizarla",
        _ => "[NO TRANSLATION]"
    };

    public string ChatMedia_EmptySources => InstanceLanguage switch
    {
        "English" => "No sources",
        "French" => "Aucune source",
        "Spanish" => "No hay fuentes",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Says the browser's own chooser still confirms screen and window sharing, while cameras can
    /// be picked directly.
    /// </summary>
    public string ChatMedia_ChromiumHint => InstanceLanguage switch
    {
        "English" => "Pick a camera, or share a screen or window. The browser chooser still confirms screen and window sharing.",
        "French" => "Choisissez une camera, ou partagez un ecran ou une fenetre. Le selecteur du navigateur confirme le partage d'ecran et de fenetre.",
        "Spanish" => "Elige una camara, o comparte una pantalla o ventana. El selector del navegador confirma el uso compartido de pantalla y ventana.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Tells the user the browser's chooser cannot be restyled by the app. This differs from
    /// ChatMedia_ChromiumHint, which also offers camera selection.
    /// </summary>
    public string ChatMedia_ChooserHint => InstanceLanguage switch
    {
        "English" => "Your browser will ask what to share. This app cannot restyle that chooser.",
        "French" => "Le navigateur demandera quoi partager. Cette application ne peut pas modifier ce selecteur.",
        "Spanish" => "El navegador preguntara que compartir. Esta aplicacion no puede cambiar ese selector.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Lists the three steps in order: pick, preview, go live. This matches ChatMedia_Preview and
    /// ChatMedia_GoLive.
    /// </summary>
    public string ChatMedia_PickerHint => InstanceLanguage switch
    {
        "English" => "Pick a source, check the preview, then go live.",
        "French" => "Choisissez une source, verifiez l'apercu, puis passez en direct.",
        "Spanish" => "Elija una fuente, revise la vista previa y luego emita.",
        _ => "[NO TRANSLATION]"
    };

    public string ChatMedia_Preview => InstanceLanguage switch
    {
        "English" => "Preview",
        "French" => "Apercu",
        "Spanish" => "Vista previa",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Capacity message for the whole voice channel. ChatMedia_PublishersFull limits only video
    /// senders.
    /// </summary>
    public string ChatMedia_ChannelFull => InstanceLanguage switch
    {
        "English" => "This voice channel is full.",
        "French" => "Ce canal vocal est plein.",
        "Spanish" => "Este canal de voz esta lleno.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Applies when video senders are at their limit, which is separate from the channel being full
    /// as covered by ChatMedia_ChannelFull.
    /// </summary>
    public string ChatMedia_PublishersFull => InstanceLanguage switch
    {
        "English" => "No more video publishers can join this channel.",
        "French" => "Plus aucun envoi video ne peut rejoindre ce canal.",
        "Spanish" => "No pueden unirse mas emisores de video a este canal.",
        _ => "[NO TRANSLATION]"
    };
}
