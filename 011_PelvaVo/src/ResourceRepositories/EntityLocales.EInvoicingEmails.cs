/*
 * Supplies the localized user-facing text for e-invoicing submission errors, French mandate
 * notifications, staff record exports and emails about inbound e-invoicing documents. Every member
 * is a switch expression over InstanceLanguage. Each returns the English, French or Spanish
 * literal on an exact, case-sensitive match of the language name, and the marker "[NO
 * TRANSLATION]" for any other value, null included. Nothing is cached, so every read re-evaluates
 * the switch and a change to InstanceLanguage shows on the next access. The members share no state
 * besides InstanceLanguage, so callers may read them in any order. Members that take arguments
 * interpolate them into each language's sentence, and the fallback arm drops those arguments.
 */
namespace PelvaVo.ResourceRepositories;

public partial class EntityLocales
{
    /// <summary>
    /// The phrase "franchise en base" is left in French inside the English and Spanish sentences
    /// too, so a translator editing those arms should keep it as it stands. A language name such as
    /// "english" in lower case falls through to the "[NO TRANSLATION]" arm, because the match is an
    /// exact string comparison.
    /// </summary>
    public string SubmitToPaFranchiseCannotChargeVat => InstanceLanguage switch
    {
        "English" => "An organization under franchise en base cannot charge VAT on bill lines.",
        "French" => "Une organisation en franchise en base ne peut pas facturer de TVA sur les lignes.",
        "Spanish" => "Una organización en franchise en base no puede cobrar IVA en las líneas.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The text sends the user to compliance settings to set the VAT status before submitting. The
    /// English, French and Spanish arms each name that settings area in their own wording, so
    /// renaming it means editing all three arms.
    /// </summary>
    public string SubmitToPaSellerVatStatusMissing => InstanceLanguage switch
    {
        "English" => "Set your organization VAT status in compliance settings before submitting.",
        "French" => "Définissez le statut de TVA de votre organisation dans les paramètres de conformité avant l'envoi.",
        "Spanish" => "Configure el estado de IVA de su organización en la configuración de cumplimiento antes de enviar.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Gives no reason and no error detail, so the same wording fits any temporary failure and asks
    /// the user to retry later.
    /// </summary>
    public string SubmitToPaTemporarilyUnavailable => InstanceLanguage switch
    {
        "English" => "Submission is temporarily unavailable. Please try again shortly.",
        "French" => "L'envoi est temporairement indisponible. Veuillez réessayer sous peu.",
        "Spanish" => "El envío no está disponible temporalmente. Vuelva a intentarlo en breve.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Subject line paired with FranceMandateSubmissionFailedBody below. The French arm leaves out
    /// the word for "French" that the English and Spanish subjects carry, because in French the
    /// mandate needs no nationality qualifier.
    /// </summary>
    public string FranceMandateSubmissionFailedSubject => InstanceLanguage switch
    {
        "English" => "Your French e-invoicing mandate could not be submitted",
        "French" => "Votre mandat de facturation électronique n'a pas pu être transmis",
        "Spanish" => "No se pudo enviar su mandato de facturación electrónica francesa",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Unlike a retry message, the body tells the user to create and submit a new mandate from
    /// organization compliance settings, so the signed mandate is not to be submitted again.
    /// </summary>
    public string FranceMandateSubmissionFailedBody => InstanceLanguage switch
    {
        "English" => "We could not complete submission of your signed French e-invoicing mandate. Please create and submit a new mandate from organization compliance settings.",
        "French" => "Nous n'avons pas pu terminer la transmission de votre mandat de facturation électronique signé. Veuillez créer et soumettre un nouveau mandat depuis les paramètres de conformité de l'organisation.",
        "Spanish" => "No pudimos completar el envío de su mandato de facturación electrónica francesa firmado. Cree y envíe un nuevo mandato desde la configuración de cumplimiento de la organización.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Subject paired with FranceMandateResignRequiredBody. It asks for a new signature on the same
    /// mandate rather than a new mandate, which is the difference from
    /// FranceMandateSubmissionFailedSubject above.
    /// </summary>
    public string FranceMandateResignRequiredSubject => InstanceLanguage switch
    {
        "English" => "Your French e-invoicing mandate must be re-signed",
        "French" => "Votre mandat de facturation électronique doit être signé à nouveau",
        "Spanish" => "Debe volver a firmar su mandato de facturación electrónica francesa",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The body names the reviewing service by name in every language. It asks the user to re-sign
    /// and resubmit from organization compliance settings, the same location the other mandate
    /// messages point to.
    /// </summary>
    public string FranceMandateResignRequiredBody => InstanceLanguage switch
    {
        "English" => "Dokapi review found a problem with your French e-invoicing mandate. Please re-sign and resubmit it from organization compliance settings.",
        "French" => "L'examen Dokapi a détecté un problème avec votre mandat de facturation électronique. Veuillez le signer à nouveau et le soumettre depuis les paramètres de conformité de l'organisation.",
        "Spanish" => "La revisión de Dokapi encontró un problema con su mandato de facturación electrónica francesa. Vuelva a firmarlo y envíelo desde la configuración de cumplimiento de la organización.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Subject paired with FranceMandateAlreadyEnrolledBody, whose own summary covers the
    /// abbreviation and name kept across languages.
    /// </summary>
    public string FranceMandateAlreadyEnrolledSubject => InstanceLanguage switch
    {
        "English" => "Your company is already enrolled with another e-invoicing platform",
        "French" => "Votre entreprise est déjà inscrite auprès d'une autre plateforme de facturation électronique",
        "Spanish" => "Su empresa ya está inscrita en otra plataforma de facturación electrónica",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// "PA" is kept as the abbreviation in the French and Spanish text too. "Entity ValnoNor" is a
    /// fixed name in every language.
    /// </summary>
    public string FranceMandateAlreadyEnrolledBody => InstanceLanguage switch
    {
        "English" => "Your company is already enrolled with another platform operator (PA) for French e-invoicing. Keep using that PA until Entity ValnoNor emails you when you can switch. Do not create a new ValnoNor mandate.",
        "French" => "Votre entreprise est déjà inscrite auprès d'un autre opérateur de plateforme (PA) pour la facturation électronique. Continuez à utiliser ce PA jusqu'à ce qu'Entity ValnoNor vous envoie un e-mail lorsque le changement sera possible. Ne créez pas un nouveau mandat ValnoNor.",
        "Spanish" => "Su empresa ya está inscrita en otro operador de plataforma (PA) para la facturación electrónica francesa. Siga usando ese PA hasta que Entity ValnoNor le envíe un correo cuando pueda cambiar. No cree un nuevo mandato de ValnoNor.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Subject of the confirmation sent once a mandate is signed. It goes with
    /// FranceMandateSignedConfirmationTitle and FranceMandateSignedConfirmationBody just below,
    /// which should be edited together so the three stay consistent.
    /// </summary>
    public string FranceMandateSignedConfirmationSubject => InstanceLanguage switch
    {
        "English" => "Your French e-invoicing mandate has been signed",
        "French" => "Votre mandat de facturation électronique a été signé",
        "Spanish" => "Su mandato de facturación electrónica francesa ha sido firmado",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Short heading for the signed-mandate confirmation, separate from the subject line so it can
    /// be shown as its own heading.
    /// </summary>
    public string FranceMandateSignedConfirmationTitle => InstanceLanguage switch
    {
        "English" => "Mandate signed",
        "French" => "Mandat signé",
        "Spanish" => "Mandato firmado",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The body tells the reader that a signed copy is attached, but the text itself checks
    /// nothing, so it should only be sent together with that attachment. The closing sentence says
    /// the mandate goes on to review.
    /// </summary>
    public string FranceMandateSignedConfirmationBody => InstanceLanguage switch
    {
        "English" => "Thank you. A signed copy of your French e-invoicing mandate is attached. Entity ValnoNor will submit it to the platform operator for review.",
        "French" => "Merci. Une copie signée de votre mandat de facturation électronique est jointe. Entity ValnoNor le transmettra à l'opérateur de plateforme pour examen.",
        "Spanish" => "Gracias. Se adjunta una copia firmada de su mandato de facturación electrónica francesa. Entity ValnoNor la enviará al operador de plataforma para su revisión.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Subject of the activation notice; the French arm says "française" where the English and
    /// Spanish arms speak of French e-invoicing.
    /// </summary>
    public string FranceMandateActivatedSubject => InstanceLanguage switch
    {
        "English" => "Your company is now registered for French e-invoicing",
        "French" => "Votre entreprise est désormais inscrite à la facturation électronique française",
        "Spanish" => "Su empresa ya está inscrita en la facturación electrónica francesa",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Heading paired with FranceMandateActivatedSubject and FranceMandateActivatedBody.
    /// </summary>
    public string FranceMandateActivatedTitle => InstanceLanguage switch
    {
        "English" => "Registration complete",
        "French" => "Inscription terminée",
        "Spanish" => "Inscripción completada",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Builds a five-paragraph body separated by blank lines ("\n\n"), inserting siren and
    /// peppolAddress as given. For example, siren "123" yields "...with SIREN 123." in the first
    /// paragraph. A null argument interpolates as empty text rather than throwing. On an unknown
    /// language both arguments are ignored and only the marker is returned.
    /// </summary>
    public string FranceMandateActivatedBody(string siren, string peppolAddress) => InstanceLanguage switch
    {
        "English" => $"Your company is now registered on the French PA network and the European Peppol network, with SIREN {siren}.\n\nIts Peppol electronic address is {peppolAddress}.\n\nYou can now receive invoices via either network.\n\nWe will notify you when documents arrive via either network.\n\nSending invoices via Peppol will become available in the near future.",
        "French" => $"Votre entreprise est désormais inscrite sur le réseau PA français et sur le réseau européen Peppol, sous le SIREN {siren}.\n\nSon adresse électronique Peppol est {peppolAddress}.\n\nVous pouvez désormais recevoir des factures via l'un ou l'autre réseau.\n\nNous vous préviendrons dès qu'un document arrivera, quel que soit le réseau.\n\nL'envoi de factures via Peppol sera disponible prochainement.",
        "Spanish" => $"Su empresa ya está inscrita en la red PA francesa y en la red europea Peppol, con el SIREN {siren}.\n\nSu dirección electrónica Peppol es {peppolAddress}.\n\nYa puede recibir facturas a través de cualquiera de las dos redes.\n\nLe avisaremos cuando lleguen documentos, sea cual sea la red utilizada.\n\nEl envío de facturas a través de Peppol estará disponible en breve.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Returns the same wording as EmailActionOpenEInvoicing further down, but the two are separate
    /// members, so editing one leaves the other unchanged.
    /// </summary>
    public string FranceMandateActivatedCta => InstanceLanguage switch
    {
        "English" => "Open e-invoicing",
        "French" => "Ouvrir la facturation électronique",
        "Spanish" => "Abrir facturación electrónica",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Subject for a finished staff records export. The French and Spanish arms say only "records"
    /// ("enregistrements", "registros") with no word for staff.
    /// </summary>
    public string StaffExportCompletedSubject => InstanceLanguage switch
    {
        "English" => "Your staff records export is ready",
        "French" => "Votre export des enregistrements est prêt",
        "Spanish" => "Su exportación de registros está lista",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Heading paired with StaffExportCompletedSubject and StaffExportCompletedBody.
    /// </summary>
    public string StaffExportCompletedTitle => InstanceLanguage switch
    {
        "English" => "Export completed",
        "French" => "Export terminé",
        "Spanish" => "Exportación completada",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Both arguments are strings, so the caller decides how completedAt is formatted, and the text
    /// shows it exactly as given. Example: exportName "Q1" and completedAt "3 May" give "Your
    /// export \"Q1\" completed on 3 May." The seven-day retention is a literal in each arm and is
    /// not tied to any value here, so a changed retention period has to be edited in all three.
    /// </summary>
    public string StaffExportCompletedBody(string exportName, string completedAt) => InstanceLanguage switch
    {
        "English" => $"Your export \"{exportName}\" completed on {completedAt}.\n\nOpen the Staff records page to download it. The file is kept for 7 days; download it from the dashboard.",
        "French" => $"Votre export « {exportName} » s'est terminé le {completedAt}.\n\nOuvrez la page des enregistrements pour le télécharger. Le fichier est conservé 7 jours ; téléchargez-le depuis le tableau de bord.",
        "Spanish" => $"Su exportación «{exportName}» finalizó el {completedAt}.\n\nAbra la página de registros para descargarla. El archivo se conserva durante 7 días; descárguelo desde el panel.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Subject for a failed staff records export. It is the counterpart of
    /// StaffExportCompletedSubject and uses the same "records" wording in French and Spanish.
    /// </summary>
    public string StaffExportFailedSubject => InstanceLanguage switch
    {
        "English" => "Your staff records export failed",
        "French" => "Votre export des enregistrements a échoué",
        "Spanish" => "Su exportación de registros ha fallado",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Heading paired with StaffExportFailedSubject and StaffExportFailedBody.
    /// </summary>
    public string StaffExportFailedTitle => InstanceLanguage switch
    {
        "English" => "Export failed",
        "French" => "Échec de l'export",
        "Spanish" => "Exportación fallida",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// failureCode is inserted inside parentheses after a "code" label. The French arm puts a space
    /// before the colon, "code : X", which the other arms do not. English quotes the export name
    /// with escaped double quotes, while French and Spanish use « » marks, so each arm keeps its
    /// own quoting.
    /// </summary>
    public string StaffExportFailedBody(string exportName, string failureCode) => InstanceLanguage switch
    {
        "English" => $"Your export \"{exportName}\" failed (code: {failureCode}).\n\nOpen the Staff records page for details. You can start a new export from there.",
        "French" => $"Votre export « {exportName} » a échoué (code : {failureCode}).\n\nOuvrez la page des enregistrements pour plus de détails. Vous pouvez y lancer un nouvel export.",
        "Spanish" => $"Su exportación «{exportName}» ha fallado (código: {failureCode}).\n\nAbra la página de registros para ver los detalles. Desde allí puede iniciar una nueva exportación.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Button text shared by the completed and failed export emails, as both bodies point the user
    /// to that page.
    /// </summary>
    public string StaffExportOpenDashboardCta => InstanceLanguage switch
    {
        "English" => "Open Staff records",
        "French" => "Ouvrir les enregistrements",
        "Spanish" => "Abrir registros",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Name of an export kind. The abbreviation "PDP" is kept as it stands in all three languages;
    /// only the word for mandates is translated.
    /// </summary>
    public string StaffExportKindPdpMandates => InstanceLanguage switch
    {
        "English" => "PDP mandates",
        "French" => "Mandats PDP",
        "Spanish" => "Mandatos PDP",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Second export-kind name, used alongside StaffExportKindPdpMandates.
    /// </summary>
    public string StaffExportKindServiceInvoices => InstanceLanguage switch
    {
        "English" => "Service invoices",
        "French" => "Factures de service",
        "Spanish" => "Facturas de servicio",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Subject for an inbound supplier invoice. supplierName is inserted after "from", "de" or
    /// "de", and a null name leaves the sentence ending on that preposition.
    /// </summary>
    public string IncomingSupplierInvoiceEmailSubject(string supplierName) => InstanceLanguage switch
    {
        "English" => $"New supplier invoice from {supplierName}",
        "French" => $"Nouvelle facture fournisseur de {supplierName}",
        "Spanish" => $"Nueva factura de proveedor de {supplierName}",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Fixed body with no arguments; details such as the supplier appear only in the subject from
    /// IncomingSupplierInvoiceEmailSubject.
    /// </summary>
    public string IncomingSupplierInvoiceEmailBody => InstanceLanguage switch
    {
        "English" => "A new supplier invoice has been received.",
        "French" => "Une nouvelle facture fournisseur a été reçue.",
        "Spanish" => "Se ha recibido una nueva factura de proveedor.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Credit-note counterpart of IncomingSupplierInvoiceEmailSubject. French uses "avoir", a
    /// masculine noun, hence "Nouvel" rather than "Nouvelle".
    /// </summary>
    public string IncomingSupplierCreditNoteEmailSubject(string supplierName) => InstanceLanguage switch
    {
        "English" => $"New supplier credit note from {supplierName}",
        "French" => $"Nouvel avoir fournisseur de {supplierName}",
        "Spanish" => $"Nueva nota de crédito de proveedor de {supplierName}",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Fixed body, with gender agreement following "avoir" in French ("Un nouvel ... reçu").
    /// </summary>
    public string IncomingSupplierCreditNoteEmailBody => InstanceLanguage switch
    {
        "English" => "A new supplier credit note has been received.",
        "French" => "Un nouvel avoir fournisseur a été reçu.",
        "Spanish" => "Se ha recibido una nueva nota de crédito de proveedor.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Self-billed subjects take customerName after "for", "pour" or "para", whereas the supplier
    /// subjects take supplierName after "from".
    /// </summary>
    public string IncomingSelfBilledInvoiceEmailSubject(string customerName) => InstanceLanguage switch
    {
        "English" => $"New self-billed invoice for {customerName}",
        "French" => $"Nouvelle autofacture pour {customerName}",
        "Spanish" => $"Nueva autofactura para {customerName}",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Fixed body for a self-billed invoice, using "autofactura" in Spanish and "autofacture" in
    /// French.
    /// </summary>
    public string IncomingSelfBilledInvoiceEmailBody => InstanceLanguage switch
    {
        "English" => "A new self-billed invoice has been received.",
        "French" => "Une nouvelle autofacture a été reçue.",
        "Spanish" => "Se ha recibido una nueva autofactura.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Subject for a self-billed credit note; customerName goes at the end in every language.
    /// </summary>
    public string IncomingSelfBilledCreditNoteEmailSubject(string customerName) => InstanceLanguage switch
    {
        "English" => $"New self-billed credit note for {customerName}",
        "French" => $"Nouvel avoir d'autofacturation pour {customerName}",
        "Spanish" => $"Nueva nota de crédito de autofacturación para {customerName}",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Fixed body; the French arm agrees with the masculine "avoir" as in
    /// IncomingSupplierCreditNoteEmailBody.
    /// </summary>
    public string IncomingSelfBilledCreditNoteEmailBody => InstanceLanguage switch
    {
        "English" => "A new self-billed credit note has been received.",
        "French" => "Un nouvel avoir d'autofacturation a été reçu.",
        "Spanish" => "Se ha recibido una nueva nota de crédito de autofacturación.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Subject shared by all lifecycle status updates. The particular status is carried by the
    /// EmailDocumentLifecycleStatus members below, not by this text.
    /// </summary>
    public string IncomingLifecycleStatusEmailSubject => InstanceLanguage switch
    {
        "English" => "E-invoice status update",
        "French" => "Mise à jour du statut de facture électronique",
        "Spanish" => "Actualización del estado de factura electrónica",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Fixed body saying only that an update arrived for one of the user's e-invoices.
    /// </summary>
    public string IncomingLifecycleStatusEmailBody => InstanceLanguage switch
    {
        "English" => "A lifecycle status update has been received for one of your e-invoices.",
        "French" => "Une mise à jour du cycle de vie a été reçue pour une de vos factures électroniques.",
        "Spanish" => "Se ha recibido una actualización del ciclo de vida de una de sus facturas electrónicas.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Subject for an inbound document that the app does not process.
    /// </summary>
    public string IncomingUnsupportedDocumentEmailSubject => InstanceLanguage switch
    {
        "English" => "Unsupported e-invoicing document received",
        "French" => "Document de facturation électronique non pris en charge",
        "Spanish" => "Documento de facturación electrónica no compatible",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Tells the reader that nothing can be done in the app and to contact support, so this email
    /// offers no action link of its own.
    /// </summary>
    public string IncomingUnsupportedDocumentEmailBody => InstanceLanguage switch
    {
        "English" => "An inbound e-invoicing document could not be processed in the app. No action is possible in-app; please contact support.",
        "French" => "Un document de facturation électronique entrant n'a pas pu être traité dans l'application. Aucune action n'est possible dans l'application ; veuillez contacter l'assistance.",
        "Spanish" => "Un documento de facturación electrónica entrante no se ha podido procesar en la aplicación. No es posible ninguna acción en la aplicación; póngase en contacto con el soporte.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Start of the field labels for the document details in emails. Each returns one short term
    /// per language. The French and English "Description" are identical on purpose, and the term is
    /// still translated in Spanish.
    /// </summary>
    public string EmailDocumentLabelSupplier => InstanceLanguage switch
    {
        "English" => "Supplier",
        "French" => "Fournisseur",
        "Spanish" => "Proveedor",
        _ => "[NO TRANSLATION]"
    };

    public string EmailDocumentLabelCustomer => InstanceLanguage switch
    {
        "English" => "Customer",
        "French" => "Client",
        "Spanish" => "Cliente",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// French and Spanish shorten "number" to "N°" and "N.º", so these labels are shorter than the
    /// English.
    /// </summary>
    public string EmailDocumentLabelDocumentNumber => InstanceLanguage switch
    {
        "English" => "Document number",
        "French" => "N° de document",
        "Spanish" => "N.º de documento",
        _ => "[NO TRANSLATION]"
    };

    public string EmailDocumentLabelIssueDate => InstanceLanguage switch
    {
        "English" => "Issue date",
        "French" => "Date d'émission",
        "Spanish" => "Fecha de emisión",
        _ => "[NO TRANSLATION]"
    };

    public string EmailDocumentLabelDescription => InstanceLanguage switch
    {
        "English" => "Description",
        "French" => "Description",
        "Spanish" => "Descripción",
        _ => "[NO TRANSLATION]"
    };

    public string EmailDocumentLabelQuantity => InstanceLanguage switch
    {
        "English" => "Quantity",
        "French" => "Quantité",
        "Spanish" => "Cantidad",
        _ => "[NO TRANSLATION]"
    };

    public string EmailDocumentLabelUnitPrice => InstanceLanguage switch
    {
        "English" => "Unit price",
        "French" => "Prix unitaire",
        "Spanish" => "Precio unitario",
        _ => "[NO TRANSLATION]"
    };

    public string EmailDocumentLabelNetAmount => InstanceLanguage switch
    {
        "English" => "Net amount",
        "French" => "Montant net",
        "Spanish" => "Importe neto",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// French names VAT explicitly ("Taux de TVA") while Spanish uses the general "Tipo
    /// impositivo", so the two are not word-for-word translations of each other.
    /// </summary>
    public string EmailDocumentLabelTaxRate => InstanceLanguage switch
    {
        "English" => "Tax rate",
        "French" => "Taux de TVA",
        "Spanish" => "Tipo impositivo",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Same pattern as the tax-rate label: French says VAT, Spanish says taxes in general.
    /// </summary>
    public string EmailDocumentLabelTaxAmount => InstanceLanguage switch
    {
        "English" => "Tax amount",
        "French" => "Montant de TVA",
        "Spanish" => "Importe de impuestos",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Paired with EmailDocumentLabelTotalInclTax. The bracketed qualifier is the only difference
    /// between the two in every language.
    /// </summary>
    public string EmailDocumentLabelTotalExclTax => InstanceLanguage switch
    {
        "English" => "Total (excl. tax)",
        "French" => "Total (hors taxe)",
        "Spanish" => "Total (sin impuestos)",
        _ => "[NO TRANSLATION]"
    };

    public string EmailDocumentLabelTotalInclTax => InstanceLanguage switch
    {
        "English" => "Total (incl. tax)",
        "French" => "Total (taxe incluse)",
        "Spanish" => "Total (con impuestos)",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Label for the amount still owed, kept apart from the settled-amount labels further down.
    /// </summary>
    public string EmailDocumentLabelAmountDue => InstanceLanguage switch
    {
        "English" => "Amount due",
        "French" => "Montant dû",
        "Spanish" => "Importe adeudado",
        _ => "[NO TRANSLATION]"
    };

    public string EmailDocumentLabelStatus => InstanceLanguage switch
    {
        "English" => "Status",
        "French" => "Statut",
        "Spanish" => "Estado",
        _ => "[NO TRANSLATION]"
    };

    public string EmailDocumentLabelStatusReason => InstanceLanguage switch
    {
        "English" => "Status reason",
        "French" => "Motif du statut",
        "Spanish" => "Motivo del estado",
        _ => "[NO TRANSLATION]"
    };

    public string EmailDocumentLabelSender => InstanceLanguage switch
    {
        "English" => "Sender",
        "French" => "Expéditeur",
        "Spanish" => "Remitente",
        _ => "[NO TRANSLATION]"
    };

    public string EmailDocumentLabelDocumentType => InstanceLanguage switch
    {
        "English" => "Document type",
        "French" => "Type de document",
        "Spanish" => "Tipo de documento",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// count is a decimal and is formatted with the current culture, keeping its scale: 3m gives
    /// "+3 more", 3.0m gives "+3.0 more", and under a French culture 2.5m prints as "2,5". A
    /// whole-number decimal therefore prints no decimal places.
    /// </summary>
    public string EmailDocumentLabelMoreLines(decimal count) => InstanceLanguage switch
    {
        "English" => $"+{count} more",
        "French" => $"+{count} de plus",
        "Spanish" => $"+{count} más",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// vatPercent is printed as given, with a percent sign added, so it must already be a
    /// percentage. 20m gives "Settled at 20% VAT", while 0.2m would read "0.2%". English puts no
    /// space before "%" but French and Spanish do, and decimal separators follow the current
    /// culture.
    /// </summary>
    public string EmailDocumentLabelSettledAtRate(decimal vatPercent) => InstanceLanguage switch
    {
        "English" => $"Settled at {vatPercent}% VAT",
        "French" => $"Encaissé au taux de TVA {vatPercent} %",
        "Spanish" => $"Cobrado al {vatPercent} % de IVA",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Amount for this single notice, as opposed to EmailDocumentLabelSettledToDate just below,
    /// which is the running total.
    /// </summary>
    public string EmailDocumentLabelAmountSettled => InstanceLanguage switch
    {
        "English" => "Amount settled (this notice)",
        "French" => "Montant encaissé (cet avis)",
        "Spanish" => "Importe cobrado (este aviso)",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Cumulative settled amount, shown next to EmailDocumentLabelAmountSettled.
    /// </summary>
    public string EmailDocumentLabelSettledToDate => InstanceLanguage switch
    {
        "English" => "Total settled to date",
        "French" => "Total encaissé à ce jour",
        "Spanish" => "Total cobrado hasta la fecha",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Action link text for the business costs area, shown on emails about inbound supplier
    /// documents.
    /// </summary>
    public string EmailActionOpenBusinessCosts => InstanceLanguage switch
    {
        "English" => "Open business costs",
        "French" => "Ouvrir les dépenses d'entreprise",
        "Spanish" => "Abrir costes empresariales",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Action link text for the customer bills area.
    /// </summary>
    public string EmailActionOpenCustomerBills => InstanceLanguage switch
    {
        "English" => "Open customer bills",
        "French" => "Ouvrir les factures clients",
        "Spanish" => "Abrir facturas de clientes",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Same text as FranceMandateActivatedCta; the two members are kept separate, so each has to be
    /// edited on its own.
    /// </summary>
    public string EmailActionOpenEInvoicing => InstanceLanguage switch
    {
        "English" => "Open e-invoicing",
        "French" => "Ouvrir la facturation électronique",
        "Spanish" => "Abrir facturación electrónica",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Nine members from here on end in a number and each returns one status label. The number
    /// exists only in the member name, and nothing in this file maps a received code to a member,
    /// so the caller picks which one to read.
    /// </summary>
    public string EmailDocumentLifecycleStatus204 => InstanceLanguage switch
    {
        "English" => "Acknowledged",
        "French" => "Prise en charge",
        "Spanish" => "Recibida",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// French and Spanish status labels take feminine endings ("Approuvée", "Aprobada"), agreeing
    /// with the feminine words for invoice, and new labels in this set keep that form.
    /// </summary>
    public string EmailDocumentLifecycleStatus205 => InstanceLanguage switch
    {
        "English" => "Approved",
        "French" => "Approuvée",
        "Spanish" => "Aprobada",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Word order differs by language: English puts "Partially" first, while French and Spanish put
    /// the adverb after the participle.
    /// </summary>
    public string EmailDocumentLifecycleStatus206 => InstanceLanguage switch
    {
        "English" => "Partially approved",
        "French" => "Approuvée partiellement",
        "Spanish" => "Aprobada parcialmente",
        _ => "[NO TRANSLATION]"
    };

    public string EmailDocumentLifecycleStatus208 => InstanceLanguage switch
    {
        "English" => "Suspended",
        "French" => "Suspendue",
        "Spanish" => "Suspendida",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// "Refused" here and "Rejected" in EmailDocumentLifecycleStatus213 are separate labels with
    /// separate French and Spanish words, so they should not be merged.
    /// </summary>
    public string EmailDocumentLifecycleStatus210 => InstanceLanguage switch
    {
        "English" => "Refused",
        "French" => "Refusée",
        "Spanish" => "Rehusada",
        _ => "[NO TRANSLATION]"
    };

    public string EmailDocumentLifecycleStatus211 => InstanceLanguage switch
    {
        "English" => "Payment transmitted",
        "French" => "Paiement transmis",
        "Spanish" => "Pago transmitido",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// "Collected" in English becomes "Encaissée" and "Cobrada", the same verbs used by the
    /// settled-amount labels above.
    /// </summary>
    public string EmailDocumentLifecycleStatus212 => InstanceLanguage switch
    {
        "English" => "Collected",
        "French" => "Encaissée",
        "Spanish" => "Cobrada",
        _ => "[NO TRANSLATION]"
    };

    public string EmailDocumentLifecycleStatus213 => InstanceLanguage switch
    {
        "English" => "Rejected",
        "French" => "Rejetée",
        "Spanish" => "Rechazada",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The only status member here with a number outside the two-hundreds; it follows the same
    /// feminine agreement in French and Spanish.
    /// </summary>
    public string EmailDocumentLifecycleStatus501 => InstanceLanguage switch
    {
        "English" => "Inadmissible",
        "French" => "Irrecevable",
        "Spanish" => "Inadmisible",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Document-type names carry their network in brackets, which tells apart two kinds of status
    /// response that would otherwise read alike.
    /// </summary>
    public string EmailDocumentTypeLifecycleCdar => InstanceLanguage switch
    {
        "English" => "Invoice status notice (French e-invoicing)",
        "French" => "Avis de statut de facture (facturation électronique française)",
        "Spanish" => "Aviso de estado de factura (facturación electrónica francesa)",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Bracketed network name, as in EmailDocumentTypeLifecycleCdar.
    /// </summary>
    public string EmailDocumentTypeInvoiceResponse => InstanceLanguage switch
    {
        "English" => "Invoice response (Peppol)",
        "French" => "Réponse à la facture (Peppol)",
        "Spanish" => "Respuesta a la factura (Peppol)",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The self-billed invoice type gets its own label separate from EmailDocumentTypeInvoice, and
    /// the same split holds for credit notes below.
    /// </summary>
    public string EmailDocumentTypeSelfBilledInvoice => InstanceLanguage switch
    {
        "English" => "Self-billed invoice",
        "French" => "Autofacture",
        "Spanish" => "Autofactura",
        _ => "[NO TRANSLATION]"
    };

    public string EmailDocumentTypeInvoice => InstanceLanguage switch
    {
        "English" => "Invoice",
        "French" => "Facture",
        "Spanish" => "Factura",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Self-billed credit note type; the French and Spanish wording matches the incoming
    /// self-billed credit note subject above.
    /// </summary>
    public string EmailDocumentTypeSelfBilledCreditNote => InstanceLanguage switch
    {
        "English" => "Self-billed credit note",
        "French" => "Avoir d'autofacturation",
        "Spanish" => "Nota de crédito de autofacturación",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Plain credit note type, "Avoir" in French and "Nota de crédito" in Spanish.
    /// </summary>
    public string EmailDocumentTypeCreditNote => InstanceLanguage switch
    {
        "English" => "Credit note",
        "French" => "Avoir",
        "Spanish" => "Nota de crédito",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Title paired with FrancePaAlreadyEnrolledBody. Its wording stands apart from
    /// FranceMandateAlreadyEnrolledSubject, so each message is edited on its own.
    /// </summary>
    public string FrancePaAlreadyEnrolledTitle => InstanceLanguage switch
    {
        "English" => "Already enrolled with another platform",
        "French" => "Déjà inscrit auprès d'une autre plateforme",
        "Spanish" => "Ya inscrito en otra plataforma",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Close to FranceMandateAlreadyEnrolledBody but a separate member. This one says "This
    /// company" and points to the original account the mandate is tied to instead of forbidding a
    /// new mandate.
    /// </summary>
    public string FrancePaAlreadyEnrolledBody => InstanceLanguage switch
    {
        "English" => "This company is already enrolled with another platform operator for French e-invoicing. Use the original account the mandate is tied to. Entity ValnoNor will email you when switch-over is eligible.",
        "French" => "Cette entreprise est déjà inscrite auprès d'un autre opérateur de plateforme pour la facturation électronique. Utilisez le compte d'origine auquel le mandat est lié. Entity ValnoNor vous enverra un e-mail lorsque le changement sera possible.",
        "Spanish" => "Esta empresa ya está inscrita en otro operador de plataforma para la facturación electrónica francesa. Use la cuenta original a la que está vinculado el mandato. Entity ValnoNor le enviará un correo cuando el cambio sea posible.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Identity verification title; this is the last member, and, like the rest, it falls back to
    /// the marker for any language other than the three listed.
    /// </summary>
    public string PdpIdentityVerificationSucceededTitle => InstanceLanguage switch
    {
        "English" => "Identity verification completed",
        "French" => "Vérification d'identité réussie",
        "Spanish" => "Verificación de identidad completada",
        _ => "[NO TRANSLATION]"
    };
}
