/*
 * Supplies localized user-facing text for French e-invoicing onboarding, organization compliance
 * settings and submitting a bill to PA, as read-only string properties. Each property is a switch
 * expression over InstanceLanguage and is evaluated again on every read, so a change to
 * InstanceLanguage shows on the next read with no cached state in between. Only the exact,
 * case-sensitive values "English", "French" and "Spanish" select a translation. Any other value,
 * including null or a differently cased name, yields the marker "[NO TRANSLATION]". No property
 * reads another, none depends on call order, and none throws.
 */
namespace PelvaVo.ResourceRepositories;

/// <summary>
/// Data entities from other than the current instance language, based on the instance language set.
/// </summary>
public partial class EntityLocales
{
    #region EinvoicingOnboarding (French e-invoicing / Dokapi PA mandate)

    /// <summary>
    /// The discard arm catches every language that has no explicit arm, so callers always get a
    /// non-null string. Adding a language means adding an arm to every property in this file. The
    /// discard must stay the last arm, or the compiler rejects the arms after it as already
    /// handled.
    /// </summary>
    public string EinvoicingOnboardingPaMandateSignedTitle => InstanceLanguage switch
    {
        "English" => "Signed PA mandate PDF",
        "French" => "PDF du mandat PA signé",
        "Spanish" => "PDF del mandato PA firmado",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Each arm is an independent literal with nothing shared between languages, so a wording
    /// change has to be repeated in all three arms or the languages drift apart.
    /// </summary>
    public string EinvoicingOnboardingPaMandateSignaturePreview => InstanceLanguage switch
    {
        "English" => "Signature preview",
        "French" => "Aperçu de la signature",
        "Spanish" => "Vista previa de la firma",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Unlike the short labels around it, this is a full sentence ending in a period, so it reads
    /// correctly when shown on its own as an error message.
    /// </summary>
    public string EinvoicingOnboardingPaMandateCouldNotGenerate => InstanceLanguage switch
    {
        "English" => "Could not generate the mandate PDF.",
        "French" => "Impossible de générer le PDF du mandat.",
        "Spanish" => "No se pudo generar el PDF del mandato.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Returns exactly the same text in every language as EinvoicingOnboardingPaMandateDrawTitle,
    /// but the two are separate properties, so editing one leaves the other unchanged.
    /// </summary>
    public string EinvoicingOnboardingPaMandateSignByDrawing => InstanceLanguage switch
    {
        "English" => "Sign by drawing",
        "French" => "Signer en dessinant",
        "Spanish" => "Firmar dibujando",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The French uses "Téléverser" rather than a generic "send" verb, so the label specifically
    /// means uploading a file.
    /// </summary>
    public string EinvoicingOnboardingPaMandateUploadImage => InstanceLanguage switch
    {
        "English" => "Upload image",
        "French" => "Téléverser une image",
        "Spanish" => "Subir imagen",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The French "Générée" and Spanish "Generada" are feminine forms that agree with "signature"
    /// and "firma", so reusing this label for a masculine noun would break agreement in those two
    /// languages.
    /// </summary>
    public string EinvoicingOnboardingPaMandateGeneratedSignature => InstanceLanguage switch
    {
        "English" => "Automatically generated",
        "French" => "Générée automatiquement",
        "Spanish" => "Generada automáticamente",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Same text as EinvoicingOnboardingPaMandateSignByDrawing in all three languages; this key
    /// carries the title and the other the option label, so each can be reworded without touching
    /// the other.
    /// </summary>
    public string EinvoicingOnboardingPaMandateDrawTitle => InstanceLanguage switch
    {
        "English" => "Sign by drawing",
        "French" => "Signer en dessinant",
        "Spanish" => "Firmar dibujando",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Imperative button text; French and Spanish keep the article ("la signature", "la firma")
    /// where English has none.
    /// </summary>
    public string EinvoicingOnboardingPaMandateUseSignature => InstanceLanguage switch
    {
        "English" => "Use signature",
        "French" => "Utiliser la signature",
        "Spanish" => "Usar la firma",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// A single-word action label, kept short in every language so it fits a small button beside
    /// the drawing area.
    /// </summary>
    public string EinvoicingOnboardingPaMandateClearDrawing => InstanceLanguage switch
    {
        "English" => "Clear",
        "French" => "Effacer",
        "Spanish" => "Borrar",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Phrased as an instruction rather than a failure notice, telling the user what to do before
    /// continuing when no drawing has been made.
    /// </summary>
    public string EinvoicingOnboardingPaMandateDrawEmpty => InstanceLanguage switch
    {
        "English" => "Draw a signature before continuing.",
        "French" => "Dessinez une signature avant de continuer.",
        "Spanish" => "Dibuje una firma antes de continuar.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The separator is part of each literal: English and French use an em dash while Spanish uses
    /// a colon, so punctuation changes must be made per language.
    /// </summary>
    public string EinvoicingOnboardingPaMandatePendingReviewTitle => InstanceLanguage switch
    {
        "English" => "Submitted — pending review",
        "French" => "Envoyé — en attente de revue",
        "Spanish" => "Enviado: pendiente de revisión",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The text promises that billing opens only once the platform confirms submission, so it pairs
    /// with EinvoicingOnboardingPaMandatePendingReviewTitle and should describe the same waiting
    /// step.
    /// </summary>
    public string EinvoicingOnboardingPaMandatePendingReviewBody => InstanceLanguage switch
    {
        "English" => "Your signed mandate has been submitted. Opening billing when the platform confirms submission.",
        "French" => "Votre mandat signé a été envoyé. Ouverture de la facturation lorsque la plateforme confirme la soumission.",
        "Spanish" => "Su mandato firmado se ha enviado. Se abrirá la facturación cuando la plataforma confirme el envío.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// A one-word closing label; "Listo" and "Terminé" both mean finished, not acknowledged.
    /// </summary>
    public string EinvoicingOnboardingPaMandatePendingReviewDone => InstanceLanguage switch
    {
        "English" => "Done",
        "French" => "Terminé",
        "Spanish" => "Listo",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The reviewing service is named inside all three literals, and the text asks the user to
    /// review the PDF and sign again. A change of provider name therefore means editing three
    /// strings.
    /// </summary>
    public string EinvoicingOnboardingPaMandateResignRequired => InstanceLanguage switch
    {
        "English" => "Dokapi review found a problem with this mandate. Review the PDF and sign again to resubmit.",
        "French" => "L'examen Dokapi a détecté un problème avec ce mandat. Examinez le PDF et signez à nouveau pour le soumettre.",
        "Spanish" => "La revisión de Dokapi encontró un problema con este mandato. Revise el PDF y fírmelo de nuevo para reenviarlo.",
        _ => "[NO TRANSLATION]"
    };

    public string EinvoicingOnboardingContinueToBilling => InstanceLanguage switch
    {
        "English" => "Continue to billing",
        "French" => "Continuer vers la facturation",
        "Spanish" => "Continuar a facturación",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// A plain field label, with no date format shown, so the format presented to the user is not
    /// fixed by this text.
    /// </summary>
    public string EinvoicingOnboardingPaMandateDateOfBirth => InstanceLanguage switch
    {
        "English" => "Date of birth",
        "French" => "Date de naissance",
        "Spanish" => "Fecha de nacimiento",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Error sentence matching the date-of-birth field labelled by
    /// EinvoicingOnboardingPaMandateDateOfBirth.
    /// </summary>
    public string EinvoicingOnboardingPaMandateCouldNotSaveDob => InstanceLanguage switch
    {
        "English" => "Could not save date of birth.",
        "French" => "Impossible d'enregistrer la date de naissance.",
        "Spanish" => "No se pudo guardar la fecha de nacimiento.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// First-person confirmation that refers to information "above", so the wording assumes it sits
    /// below both the company and the personal fields.
    /// </summary>
    public string EinvoicingOnboardingPaMandateAccuracyConfirm => InstanceLanguage switch
    {
        "English" => "I confirm that the company and personal information above is accurate.",
        "French" => "Je confirme que les informations d'entreprise et personnelles ci-dessus sont exactes.",
        "Spanish" => "Confirmo que la información de la empresa y personal anterior es exacta.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Section heading for the personal fields that the accuracy confirmation refers to.
    /// </summary>
    public string EinvoicingOnboardingPaMandatePersonalHeading => InstanceLanguage switch
    {
        "English" => "Personal information",
        "French" => "Informations personnelles",
        "Spanish" => "Información personal",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Title that states the unlock condition as mandate review;
    /// EinvoicingOnboardingBillEditorLockedBody repeats that condition in full.
    /// </summary>
    public string EinvoicingOnboardingBillEditorLockedTitle => InstanceLanguage switch
    {
        "English" => "Bill editor locked until mandate review",
        "French" => "Éditeur de facture verrouillé jusqu'à la revue du mandat",
        "Spanish" => "Editor de facturas bloqueado hasta la revisión del mandato",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Separates what stays usable, the billing workspace, from what stays locked, creating or
    /// editing bills. Both halves should stay in every language so users know which actions are
    /// blocked.
    /// </summary>
    public string EinvoicingOnboardingBillEditorLockedBody => InstanceLanguage switch
    {
        "English" => "Your signed mandate is pending review. You can use the billing workspace, but creating or editing bills stays locked until the mandate is reviewed.",
        "French" => "Votre mandat signé est en attente de revue. Vous pouvez utiliser l'espace de facturation, mais la création ou la modification de factures reste verrouillée jusqu'à la revue du mandat.",
        "Spanish" => "Su mandato firmado está pendiente de revisión. Puede usar el espacio de facturación, pero crear o editar facturas permanece bloqueado hasta que se revise el mandato.",
        _ => "[NO TRANSLATION]"
    };

    public string EinvoicingOnboardingBillEditorViewMandate => InstanceLanguage switch
    {
        "English" => "View mandate",
        "French" => "Voir le mandat",
        "Spanish" => "Ver mandato",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The unlock condition here is completion of e-invoicing setup, not mandate review as for the
    /// bill editor, so the two locked titles are not interchangeable.
    /// </summary>
    public string EinvoicingOnboardingBusinessCostsLockedTitle => InstanceLanguage switch
    {
        "English" => "Business costs locked until e-invoicing setup is complete",
        "French" => "Frais professionnels verrouillés jusqu'à la fin de la configuration de la facturation électronique",
        "Spanish" => "Gastos de negocio bloqueados hasta completar la configuración de facturación electrónica",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Says the mandate is "pending" where the bill-editor body says "pending review", in line with
    /// its different unlock condition of full e-invoicing setup.
    /// </summary>
    public string EinvoicingOnboardingBusinessCostsLockedBody => InstanceLanguage switch
    {
        "English" => "Your signed mandate is pending. You can use the billing workspace, but business costs stay locked until e-invoicing setup is complete.",
        "French" => "Votre mandat signé est en attente. Vous pouvez utiliser l'espace de facturation, mais les frais professionnels restent verrouillés jusqu'à la fin de la configuration de la facturation électronique.",
        "Spanish" => "Su mandato firmado está pendiente. Puede usar el espacio de facturación, pero los gastos de negocio permanecen bloqueados hasta completar la configuración de facturación electrónica.",
        _ => "[NO TRANSLATION]"
    };
    #endregion EinvoicingOnboarding

    #region OrgComplianceSettings

    /// <summary>
    /// English uses title case ("Organization Compliance") while French and Spanish use sentence
    /// case, following each language's usual heading style.
    /// </summary>
    public string OrgComplianceSettings => InstanceLanguage switch
    {
        "English" => "Organization Compliance",
        "French" => "Conformité de l'organisation",
        "Spanish" => "Cumplimiento de la organización",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Empty-state text, phrased for the case where the organization has no compliance requirements
    /// at all.
    /// </summary>
    public string OrgComplianceNoRequirementsYet => InstanceLanguage switch
    {
        "English" => "No compliance requirements yet",
        "French" => "Aucune exigence de conformité pour le moment",
        "Spanish" => "Aún no hay requisitos de cumplimiento",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The French and Spanish arms state the country explicitly ("en France", "en Francia"), while
    /// English carries it in the adjective "French".
    /// </summary>
    public string OrgComplianceFranceHeading => InstanceLanguage switch
    {
        "English" => "French e-invoicing compliance",
        "French" => "Conformité de la facturation électronique en France",
        "Spanish" => "Cumplimiento de facturación electrónica en Francia",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Paired with OrgComplianceSetupIncomplete; the two differ only in the adjective, so both
    /// should be edited together to keep their forms parallel.
    /// </summary>
    public string OrgComplianceSetupComplete => InstanceLanguage switch
    {
        "English" => "Setup complete",
        "French" => "Configuration terminée",
        "Spanish" => "Configuración completa",
        _ => "[NO TRANSLATION]"
    };

    public string OrgComplianceSetupIncomplete => InstanceLanguage switch
    {
        "English" => "Setup incomplete",
        "French" => "Configuration incomplète",
        "Spanish" => "Configuración incompleta",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Label for the mandate's own status, distinct from OrgCompliancePaStatus, which labels the
    /// platform's status.
    /// </summary>
    public string OrgComplianceStatus => InstanceLanguage switch
    {
        "English" => "Mandate status",
        "French" => "Statut du mandat",
        "Spanish" => "Estado del mandato",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The status properties from here on give seven labels: Draft, Waiting for approval,
    /// Submitted, Reviewed, Validated, Error and Resubmission required. They only return text, so
    /// choosing which label to show is up to the caller.
    /// </summary>
    public string OrgComplianceStatusDraft => InstanceLanguage switch
    {
        "English" => "Draft",
        "French" => "Brouillon",
        "Spanish" => "Borrador",
        _ => "[NO TRANSLATION]"
    };

    public string OrgComplianceStatusWaitingForApproval => InstanceLanguage switch
    {
        "English" => "Waiting for approval",
        "French" => "En attente d'approbation",
        "Spanish" => "En espera de aprobación",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Same English word as OrgComplianceSubmittedAt, but the French differs ("Soumis" against
    /// "Soumis le"), so the two keys cannot stand in for each other.
    /// </summary>
    public string OrgComplianceStatusSubmitted => InstanceLanguage switch
    {
        "English" => "Submitted",
        "French" => "Soumis",
        "Spanish" => "Enviado",
        _ => "[NO TRANSLATION]"
    };

    public string OrgComplianceStatusReviewed => InstanceLanguage switch
    {
        "English" => "Reviewed",
        "French" => "Examiné",
        "Spanish" => "Revisado",
        _ => "[NO TRANSLATION]"
    };

    public string OrgComplianceStatusValidated => InstanceLanguage switch
    {
        "English" => "Validated",
        "French" => "Validé",
        "Spanish" => "Validado",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Identical in English and Spanish because both languages spell the word the same, not because
    /// a translation is missing.
    /// </summary>
    public string OrgComplianceStatusError => InstanceLanguage switch
    {
        "English" => "Error",
        "French" => "Erreur",
        "Spanish" => "Error",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The noun differs per language ("resubmission", "nouvelle soumission", "nueva presentación"),
    /// so searching for one wording will not find the others.
    /// </summary>
    public string OrgComplianceStatusResubmissionRequired => InstanceLanguage switch
    {
        "English" => "Resubmission required",
        "French" => "Nouvelle soumission requise",
        "Spanish" => "Nueva presentación requerida",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Every arm ends on a preposition ("at", "à", "en") with nothing after it. The sentence reads
    /// as complete only when the caller appends a contact after it.
    /// </summary>
    public string OrgComplianceSupportInterventionRequired => InstanceLanguage switch
    {
        "English" => "This mandate cannot be resubmitted. Contact technical support at",
        "French" => "Ce mandat ne peut pas être renvoyé. Contactez le support technique à",
        "Spanish" => "Este mandato no se puede volver a enviar. Contacte con el soporte técnico en",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Platform status, as opposed to the mandate status labelled by OrgComplianceStatus.
    /// </summary>
    public string OrgCompliancePaStatus => InstanceLanguage switch
    {
        "English" => "Platform status",
        "French" => "Statut de la plateforme",
        "Spanish" => "Estado de la plataforma",
        _ => "[NO TRANSLATION]"
    };

    public string OrgComplianceEffectiveDate => InstanceLanguage switch
    {
        "English" => "Effective date",
        "French" => "Date d'effet",
        "Spanish" => "Fecha de vigencia",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The French "Signé le" includes "on", while English and Spanish do not, so these date labels
    /// expect a date to follow them directly.
    /// </summary>
    public string OrgComplianceSignedAt => InstanceLanguage switch
    {
        "English" => "Signed",
        "French" => "Signé le",
        "Spanish" => "Firmado",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// See OrgComplianceStatusSubmitted: the English is the same, but the French adds "le" because
    /// this label precedes a date.
    /// </summary>
    public string OrgComplianceSubmittedAt => InstanceLanguage switch
    {
        "English" => "Submitted",
        "French" => "Soumis le",
        "Spanish" => "Enviado",
        _ => "[NO TRANSLATION]"
    };

    public string OrgComplianceReviewedAt => InstanceLanguage switch
    {
        "English" => "Reviewed",
        "French" => "Examiné le",
        "Spanish" => "Revisado",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Last of four date labels (signed, submitted, reviewed, activated) that share the same French
    /// "le" pattern; a new date label should follow it.
    /// </summary>
    public string OrgComplianceActivatedAt => InstanceLanguage switch
    {
        "English" => "Activated",
        "French" => "Activé le",
        "Spanish" => "Activado",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Action text that sends the user back into setup, matching OrgComplianceSetupIncomplete.
    /// </summary>
    public string OrgComplianceContinueSetup => InstanceLanguage switch
    {
        "English" => "Continue compliance setup",
        "French" => "Poursuivre la configuration de conformité",
        "Spanish" => "Continuar la configuración de cumplimiento",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Generic retry label; it names no operation, so it can sit beside any failure in this
    /// section, such as OrgComplianceCouldNotLoad.
    /// </summary>
    public string OrgComplianceRetry => InstanceLanguage switch
    {
        "English" => "Retry",
        "French" => "Réessayer",
        "Spanish" => "Reintentar",
        _ => "[NO TRANSLATION]"
    };

    public string OrgComplianceCouldNotLoad => InstanceLanguage switch
    {
        "English" => "Could not load organization compliance.",
        "French" => "Impossible de charger la conformité de l'organisation.",
        "Spanish" => "No se pudo cargar el cumplimiento de la organización.",
        _ => "[NO TRANSLATION]"
    };
    #endregion OrgComplianceSettings

    #region SubmitToPa

    /// <summary>
    /// Entry-point label. The confirm button uses SubmitToPaConfirm ("Queue for PA"), and in French
    /// and Spanish that confirm text drops "PA", so the two labels differ by design of their
    /// literals.
    /// </summary>
    public string SubmitToPa => InstanceLanguage switch
    {
        "English" => "Submit to PA",
        "French" => "Envoyer à la PA",
        "Spanish" => "Enviar a la PA",
        _ => "[NO TRANSLATION]"
    };

    public string SubmitToPaModalTitle => InstanceLanguage switch
    {
        "English" => "Submit bill to PA",
        "French" => "Envoyer la facture à la PA",
        "Spanish" => "Enviar factura a la PA",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// States three preconditions (the bill is Paid, a Goods or Services choice, the real payment
    /// date) and the outcome: queued, not delivered. SubmitToPaQueued and SubmitToPaRequiresPaid
    /// repeat parts of it, so edits should keep the three consistent.
    /// </summary>
    public string SubmitToPaModalBody => InstanceLanguage switch
    {
        "English" => "The bill must already be Paid. Choose Goods or Services and the actual payment date. Success queues the invoice for PA/Peppol processing; it is not delivered yet.",
        "French" => "La facture doit déjà être payée. Choisissez Biens ou Services et la date de paiement réelle. La réussite met la facture en file d'attente pour le traitement PA/Peppol ; elle n'est pas encore livrée.",
        "Spanish" => "La factura ya debe estar pagada. Elija Bienes o Servicios y la fecha de pago real. El éxito pone la factura en cola para el procesamiento PA/Peppol; aún no se entrega.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Label for the choice between SubmitToPaGoods and SubmitToPaServices;
    /// SubmitToPaMerchandiseKindInvalid is the matching error.
    /// </summary>
    public string SubmitToPaMerchandiseKind => InstanceLanguage switch
    {
        "English" => "Goods or services",
        "French" => "Biens ou services",
        "Spanish" => "Bienes o servicios",
        _ => "[NO TRANSLATION]"
    };

    public string SubmitToPaGoods => InstanceLanguage switch
    {
        "English" => "Goods",
        "French" => "Biens",
        "Spanish" => "Bienes",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// "Services" is the same word in English and French, so the identical arms are correct
    /// translations.
    /// </summary>
    public string SubmitToPaServices => InstanceLanguage switch
    {
        "English" => "Services",
        "French" => "Services",
        "Spanish" => "Servicios",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Field label whose three validation messages are SubmitToPaPaymentDateRequired,
    /// SubmitToPaPaymentDateInvalid and SubmitToPaFutureDate.
    /// </summary>
    public string SubmitToPaPaymentDate => InstanceLanguage switch
    {
        "English" => "Payment date",
        "French" => "Date de paiement",
        "Spanish" => "Fecha de pago",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Error form of the Paid precondition stated in SubmitToPaModalBody.
    /// </summary>
    public string SubmitToPaRequiresPaid => InstanceLanguage switch
    {
        "English" => "Mark the bill as Paid before submitting to PA.",
        "French" => "Marquez la facture comme payée avant de l'envoyer à la PA.",
        "Spanish" => "Marque la factura como pagada antes de enviarla a la PA.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Success text says "queued", matching the modal body's note that the invoice is not delivered
    /// yet.
    /// </summary>
    public string SubmitToPaQueued => InstanceLanguage switch
    {
        "English" => "Invoice queued for PA.",
        "French" => "Facture mise en file d'attente pour la PA.",
        "Spanish" => "Factura en cola para la PA.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Generic failure with no reason given, unlike the specific preflight messages further down.
    /// </summary>
    public string SubmitToPaError => InstanceLanguage switch
    {
        "English" => "Could not submit the bill to PA.",
        "French" => "Impossible d'envoyer la facture à la PA.",
        "Spanish" => "No se pudo enviar la factura a la PA.",
        _ => "[NO TRANSLATION]"
    };

    public string SubmitToPaConfirm => InstanceLanguage switch
    {
        "English" => "Queue for PA",
        "French" => "Mettre en file d'attente",
        "Spanish" => "Poner en cola",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Covers a date that is real but later than today, as distinct from one that is missing or
    /// malformed.
    /// </summary>
    public string SubmitToPaFutureDate => InstanceLanguage switch
    {
        "English" => "Payment date cannot be in the future.",
        "French" => "La date de paiement ne peut pas être dans le futur.",
        "Spanish" => "La fecha de pago no puede ser futura.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Covers an empty date, the first of the three payment-date failures.
    /// </summary>
    public string SubmitToPaPaymentDateRequired => InstanceLanguage switch
    {
        "English" => "Payment date is required.",
        "French" => "La date de paiement est obligatoire.",
        "Spanish" => "La fecha de pago es obligatoria.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Covers input that is not a real day; 31 February, for example, falls here rather than under
    /// the future-date message.
    /// </summary>
    public string SubmitToPaPaymentDateInvalid => InstanceLanguage switch
    {
        "English" => "Payment date must be a valid calendar day.",
        "French" => "La date de paiement doit être un jour calendaire valide.",
        "Spanish" => "La fecha de pago debe ser un día de calendario válido.",
        _ => "[NO TRANSLATION]"
    };

    public string SubmitToPaMerchandiseKindInvalid => InstanceLanguage switch
    {
        "English" => "Choose Goods or Services.",
        "French" => "Choisissez Biens ou Services.",
        "Spanish" => "Elija Bienes o Servicios.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Restricts the operation to French organizations, the same scope as the France heading in the
    /// compliance settings.
    /// </summary>
    public string SubmitToPaOrgCountryRequired => InstanceLanguage switch
    {
        "English" => "This operation is only available for French organizations.",
        "French" => "Cette opération n'est disponible que pour les organisations françaises.",
        "Spanish" => "Esta operación solo está disponible para organizaciones francesas.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Heading for a list of the preflight messages below. The French arm puts a space before the
    /// colon, following French typography.
    /// </summary>
    public string SubmitToPaPreflightTitle => InstanceLanguage switch
    {
        "English" => "Fix the following before submitting:",
        "French" => "Corrigez les points suivants avant l'envoi :",
        "Spanish" => "Corrija lo siguiente antes de enviar:",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Single-currency rule stated in all three languages by the ISO code "EUR".
    /// </summary>
    public string SubmitToPaCurrencyNotEur => InstanceLanguage switch
    {
        "English" => "The bill currency must be EUR.",
        "French" => "La devise de la facture doit être l'EUR.",
        "Spanish" => "La moneda de la factura debe ser EUR.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Covers a bill with zero lines; with one line or more this message no longer applies.
    /// </summary>
    public string SubmitToPaLinesRequired => InstanceLanguage switch
    {
        "English" => "The bill must contain at least one line.",
        "French" => "La facture doit contenir au moins une ligne.",
        "Spanish" => "La factura debe contener al menos una línea.",
        _ => "[NO TRANSLATION]"
    };

    public string SubmitToPaLineInvalid => InstanceLanguage switch
    {
        "English" => "One or more bill lines cannot be converted into a French electronic invoice.",
        "French" => "Une ou plusieurs lignes de la facture ne peuvent pas être converties en facture électronique française.",
        "Spanish" => "Una o varias líneas de la factura no se pueden convertir en una factura electrónica francesa.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Names no allowed rate, so the text stays valid if the set of allowed rates changes.
    /// </summary>
    public string SubmitToPaVatRateNotAllowed => InstanceLanguage switch
    {
        "English" => "A bill line uses a VAT rate that is not allowed for French invoicing.",
        "French" => "Une ligne de la facture utilise un taux de TVA non autorisé pour la facturation française.",
        "Spanish" => "Una línea de la factura usa un tipo de IVA no permitido para la facturación francesa.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Gives the user a remedy, moving the discount onto the lines, instead of only rejecting the
    /// bill.
    /// </summary>
    public string SubmitToPaDiscountUnsupported => InstanceLanguage switch
    {
        "English" => "A bill-level discount cannot be submitted. Apply the discount on the bill lines instead.",
        "French" => "Une remise au niveau de la facture ne peut pas être envoyée. Appliquez plutôt la remise sur les lignes de la facture.",
        "Spanish" => "No se puede enviar un descuento a nivel de factura. Aplique el descuento en las líneas de la factura.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The limits exist only as text: letters, digits, + - _ / and at most 35 characters. For
    /// example, "INV-001/A" (9 characters) fits, while "INV 001" fails because a space is not
    /// listed. Changing the limits means editing all three arms.
    /// </summary>
    public string SubmitToPaDocumentIdInvalid => InstanceLanguage switch
    {
        "English" => "The bill identifier may only contain letters, digits and + - _ / and be at most 35 characters.",
        "French" => "L'identifiant de la facture ne peut contenir que des lettres, des chiffres et + - _ / et comporter au maximum 35 caractères.",
        "Spanish" => "El identificador de la factura solo puede contener letras, dígitos y + - _ / y tener como máximo 35 caracteres.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Tells the user to reopen and save the bill, so the remedy is to save again rather than to
    /// edit line amounts.
    /// </summary>
    public string SubmitToPaTaxTotalMismatch => InstanceLanguage switch
    {
        "English" => "The bill line totals do not match the bill totals. Reopen and save the bill.",
        "French" => "Les totaux des lignes ne correspondent pas aux totaux de la facture. Rouvrez et enregistrez la facture.",
        "Spanish" => "Los totales de las líneas no coinciden con los totales de la factura. Vuelva a abrir y guarde la factura.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The first customer check: no customer at all, before the checks on name, identifiers and
    /// address.
    /// </summary>
    public string SubmitToPaCustomerMissing => InstanceLanguage switch
    {
        "English" => "The bill has no customer.",
        "French" => "La facture n'a pas de client.",
        "Spanish" => "La factura no tiene cliente.",
        _ => "[NO TRANSLATION]"
    };

    public string SubmitToPaCustomerCompanyRequired => InstanceLanguage switch
    {
        "English" => "The customer company name is required.",
        "French" => "Le nom de la société du client est obligatoire.",
        "Spanish" => "El nombre de la empresa del cliente es obligatorio.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// SIREN is fixed at 9 digits; SubmitToPaCustomerSiretInvalid builds on it.
    /// </summary>
    public string SubmitToPaCustomerSirenInvalid => InstanceLanguage switch
    {
        "English" => "The customer SIREN must be 9 digits.",
        "French" => "Le SIREN du client doit comporter 9 chiffres.",
        "Spanish" => "El SIREN del cliente debe tener 9 dígitos.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// A SIRET is the 9-digit SIREN plus 5 more digits, giving 14. With SIREN 123456789,
    /// "12345678900012" matches the wording, while "98765432100012" does not because its first nine
    /// digits differ.
    /// </summary>
    public string SubmitToPaCustomerSiretInvalid => InstanceLanguage switch
    {
        "English" => "The customer SIRET must be 14 digits starting with the SIREN.",
        "French" => "Le SIRET du client doit comporter 14 chiffres et commencer par le SIREN.",
        "Spanish" => "El SIRET del cliente debe tener 14 dígitos y empezar por el SIREN.",
        _ => "[NO TRANSLATION]"
    };

    public string SubmitToPaCustomerAddressMissing => InstanceLanguage switch
    {
        "English" => "The customer has no address.",
        "French" => "Le client n'a pas d'adresse.",
        "Spanish" => "El cliente no tiene dirección.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The street, postcode and city messages each name one missing part of an address that exists;
    /// SubmitToPaCustomerAddressMissing covers no address at all.
    /// </summary>
    public string SubmitToPaCustomerAddressStreetRequired => InstanceLanguage switch
    {
        "English" => "The customer address is missing a street.",
        "French" => "L'adresse du client ne comporte pas de rue.",
        "Spanish" => "A la dirección del cliente le falta la calle.",
        _ => "[NO TRANSLATION]"
    };

    public string SubmitToPaCustomerAddressPostalCodeRequired => InstanceLanguage switch
    {
        "English" => "The customer address is missing a postcode.",
        "French" => "L'adresse du client ne comporte pas de code postal.",
        "Spanish" => "A la dirección del cliente le falta el código postal.",
        _ => "[NO TRANSLATION]"
    };

    public string SubmitToPaCustomerAddressCityRequired => InstanceLanguage switch
    {
        "English" => "The customer address is missing a city.",
        "French" => "L'adresse du client ne comporte pas de ville.",
        "Spanish" => "A la dirección del cliente le falta la ciudad.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Only the first address is meant, so a French address listed later does not meet the rule as
    /// worded.
    /// </summary>
    public string SubmitToPaCustomerAddressCountryNotFrance => InstanceLanguage switch
    {
        "English" => "The first customer address must be in France.",
        "French" => "La première adresse du client doit être en France.",
        "Spanish" => "La primera dirección del cliente debe estar en Francia.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Lists every identity requirement at once (company name, SIREN, SIRET and a complete French
    /// address), in place of the single-field customer messages above.
    /// </summary>
    public string SubmitToPaBuyerIdentityIncomplete => InstanceLanguage switch
    {
        "English" => "The customer identity is incomplete: company name, SIREN, SIRET and a complete French address are required.",
        "French" => "L'identité du client est incomplète : le nom de la société, le SIREN, le SIRET et une adresse française complète sont obligatoires.",
        "Spanish" => "La identidad del cliente está incompleta: se requieren el nombre de la empresa, el SIREN, el SIRET y una dirección francesa completa.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Points the user to the organization compliance settings, whose texts are in the
    /// OrgComplianceSettings region of this file.
    /// </summary>
    public string SubmitToPaMandateNotReady => InstanceLanguage switch
    {
        "English" => "Your French e-invoicing mandate is not ready. Check organization compliance settings.",
        "French" => "Votre mandat de facturation électronique française n'est pas prêt. Vérifiez les paramètres de conformité de l'organisation.",
        "Spanish" => "Su mandato de facturación electrónica francesa no está listo. Revise la configuración de cumplimiento de la organización.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// "Yet" in each language marks mixed goods-and-services invoices as not accepted at present;
    /// the user chooses one kind through SubmitToPaMerchandiseKind.
    /// </summary>
    public string SubmitToPaMixedInvoiceUnsupported => InstanceLanguage switch
    {
        "English" => "Invoices mixing goods and services cannot be submitted yet.",
        "French" => "Les factures mêlant biens et services ne peuvent pas encore être envoyées.",
        "Spanish" => "Las facturas que mezclan bienes y servicios aún no se pueden enviar.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// "franchise en base" stays in French in all three arms because it names the French VAT status
    /// itself; a 0% line is accepted only together with that status.
    /// </summary>
    public string SubmitToPaZeroVatRequiresFranchise => InstanceLanguage switch
    {
        "English" => "A 0% line requires the franchise en base VAT status on your organization.",
        "French" => "Une ligne à 0 % nécessite le statut de TVA franchise en base sur votre organisation.",
        "Spanish" => "Una línea al 0 % requiere el estado de IVA franchise en base en su organización.",
        _ => "[NO TRANSLATION]"
    };
    #endregion SubmitToPa
}
