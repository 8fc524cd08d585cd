/*
 * Supplies the user-facing text, in English, French or Spanish, for an organization's legal
 * details (VAT number and status, SIREN, SIRET), for French e-invoicing onboarding and the mandate
 * signing screens, and for error messages about the signed mandate PDF. Each member reads
 * InstanceLanguage when it is called and picks its text with a switch on that exact string, so the
 * members keep no state of their own and can be read in any order. A value other than the three
 * matched names, including null or a name with different casing, gets the shared fallback marker.
 * PdpMcDatesFootnote is the only member here that takes arguments; it splices them into its
 * sentence.
 */
namespace PelvaVo.ResourceRepositories
{
    public partial class EntityLocales
    {
        /// <summary>
        /// Heading for the outgoing side of e-invoicing. Like every getter in this file, it works
        /// out its text again on each read, so a change to InstanceLanguage shows up on the next
        /// access and nothing needs resetting.
        /// </summary>
        public string PdpMcOutgoingInvoicing
        {
            get
            {
                // A C# switch on a string compares ordinally and case-sensitively. "english",
                // "ENGLISH" or "English " with a trailing space match no case and fall through to
                // the default marker, and so does null.
                switch (InstanceLanguage)
                {
                    case "English": return "Outgoing electronic invoicing";
                    case "French": return "Facturation électronique sortante";
                    case "Spanish": return "Facturación electrónica de salida";
                    // Every member in this file returns this same literal for an unmatched
                    // language. A new language therefore needs a case added to each member, or
                    // each one shows this marker instead of text.
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Builds a two-sentence notice by plain string concatenation and inserts both values
        /// exactly as given, with no formatting or checks. For example, with InstanceLanguage
        /// "English", incoming "X" and outgoing "Y", the result is "Incoming effective date cannot
        /// be earlier than X. Outgoing effective date cannot be earlier than Y.". A null argument
        /// concatenates as an empty string, which gives "earlier than ." instead of an exception.
        /// </summary>
        public string PdpMcDatesFootnote(string incoming, string outgoing)
        {
            switch (InstanceLanguage)
            {
                case "English":
                    return "Incoming effective date cannot be earlier than " + incoming + ". Outgoing effective date cannot be earlier than " + outgoing + ".";
                case "French":
                    // In French the inserted value comes right after "au", and in Spanish right
                    // after "al". Whatever text the caller passes must therefore read naturally in
                    // that spot, because this method formats nothing itself.
                    return "La date d'effet entrante ne peut pas être antérieure au " + incoming + ". La date d'effet sortante ne peut pas être antérieure au " + outgoing + ".";
                case "Spanish":
                    return "La fecha de efecto de entrada no puede ser anterior al " + incoming + ". La fecha de efecto de salida no puede ser anterior al " + outgoing + ".";
                // For an unmatched language only the marker comes back, without either argument,
                // so both values are dropped without notice in that case.
                default:
                    return "[NO TRANSLATION]";
            }
        }

        /// <summary>
        /// Section heading for incoming identifiers. Its three translations differ from those of
        /// PdpMcOutgoingIdentifiers only in the incoming or outgoing word, so a change to one
        /// wording usually belongs in both.
        /// </summary>
        public string PdpMcIncomingIdentifiers
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Incoming electronic invoicing identifiers";
                    case "French": return "Identifiants de facturation électronique entrante";
                    case "Spanish": return "Identificadores de facturación electrónica de entrada";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Outgoing counterpart of PdpMcIncomingIdentifiers. It uses "sortante" and "de salida" in
        /// the same way PdpMcOutgoingInvoicing does, which keeps the outgoing terms consistent
        /// across headings.
        /// </summary>
        public string PdpMcOutgoingIdentifiers
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Outgoing electronic invoicing identifiers";
                    case "French": return "Identifiants de facturation électronique sortante";
                    case "Spanish": return "Identificadores de facturación electrónica de salida";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Describes in prose the scheme that PdpMcIdentifiersLegend gives as patterns: one main
        /// address in SIREN form, then optional extras of three kinds. Those three kinds match the
        /// labels PdpMcFunctionalSuffix, PdpMcEstablishmentSiret and PdpMcRoutingCode, so rewording
        /// one of them means checking the others and this note together.
        /// </summary>
        public string PdpMcIdentifiersNote
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English":
                        // The English, French and Spanish sentences each list the extras in the
                        // same order (suffix, establishment SIRET, SIRET plus routing code), which
                        // is also the order of the last three legend patterns.
                        return "Main electronic address is always the SIREN form. Extra identifiers, when present, use a functional suffix, an establishment SIRET, or a SIRET plus routing code.";
                    case "French":
                        return "L'adresse électronique principale est toujours la forme SIREN. Les identifiants supplémentaires, le cas échéant, utilisent un suffixe fonctionnel, un SIRET d'établissement, ou un SIRET plus un code de routage.";
                    case "Spanish":
                        return "La dirección electrónica principal es siempre la forma SIREN. Los identificadores adicionales, si existen, usan un sufijo funcional, un SIRET de establecimiento, o un SIRET más un código de enrutamiento.";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Label for the main address. "(SIREN)" stays unchanged in all three languages because it
        /// is the identifier's name, not a word to translate.
        /// </summary>
        public string PdpMcMainElectronicAddress
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Main electronic address (SIREN)";
                    case "French": return "Adresse électronique principale (SIREN)";
                    case "Spanish": return "Dirección electrónica principal (SIREN)";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Caption that marks a preview as sample content and not a completed appointment, so
        /// readers don't take the values shown as their own.
        /// </summary>
        public string PdpMcPreviewExampleOnly
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Example only — this preview is not a filled appointment.";
                    case "French": return "Exemple uniquement — cet aperçu n'est pas une désignation renseignée.";
                    case "Spanish": return "Solo ejemplo: esta vista previa no es un nombramiento cumplimentado.";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Returns the identifier patterns with their brace placeholders as literal text in every
        /// language; this getter does not fill them in. Read as patterns, {siren} alone is the main
        /// address, an underscore joins a suffix or routing code onto a SIREN or SIRET, and a bare
        /// {siret} stands for an establishment. That gives four shapes, the main address plus the
        /// three extras in PdpMcIdentifiersNote.
        /// </summary>
        public string PdpMcIdentifiersLegend
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English":
                        // The placeholders, the colons, the underscores and the "·" separators are
                        // the same across all three languages; only the words in parentheses and
                        // the word for "Legend" are translated.
                        return "Legend: {icd}:{siren} (SIREN) · {icd}:{siren}_{suffix} (functional suffix) · {icd}:{siret} (establishment) · {icd}:{siret}_{code} (routing).";
                    case "French":
                        return "Légende : {icd}:{siren} (SIREN) · {icd}:{siren}_{suffix} (suffixe fonctionnel) · {icd}:{siret} (établissement) · {icd}:{siret}_{code} (routage).";
                    case "Spanish":
                        return "Leyenda: {icd}:{siren} (SIREN) · {icd}:{siren}_{suffix} (sufijo funcional) · {icd}:{siret} (establecimiento) · {icd}:{siret}_{code} (enrutamiento).";
                    default:
                        return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Field label for the extra identifier that the legend writes as {icd}:{siren}_{suffix}.
        /// </summary>
        public string PdpMcFunctionalSuffix
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Functional suffix";
                    case "French": return "Suffixe fonctionnel";
                    case "Spanish": return "Sufijo funcional";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Field label for the extra identifier written as {icd}:{siret}. By OrgLegalSiretInvalid
        /// and OrgLegalSiretMustMatchSiren, a SIRET has 14 digits and its first nine are the SIREN.
        /// </summary>
        public string PdpMcEstablishmentSiret
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Establishment SIRET";
                    case "French": return "SIRET d'établissement";
                    case "Spanish": return "SIRET de establecimiento";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Field label for the code in the legend's {icd}:{siret}_{code} pattern, the only extra
        /// that joins a code onto a SIRET instead of a SIREN.
        /// </summary>
        public string PdpMcRoutingCode
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Routing code";
                    case "French": return "Code de routage";
                    case "Spanish": return "Código de enrutamiento";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// All three languages return the same "E-reporting" text, but the switch still matters: an
        /// unmatched language gets the fallback marker and not this term.
        /// </summary>
        public string PdpMcEReporting
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "E-reporting";
                    case "French": return "E-reporting";
                    case "Spanish": return "E-reporting";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// The letter stays untranslated and only the word for flow changes ("Flux", "Flujo").
        /// PdpMcFlowB follows the same pattern with a different letter.
        /// </summary>
        public string PdpMcFlowA
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Flow A";
                    case "French": return "Flux A";
                    case "Spanish": return "Flujo A";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Kept as a separate member from PdpMcFlowA, so each label can be placed or reworded on
        /// its own.
        /// </summary>
        public string PdpMcFlowB
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Flow B";
                    case "French": return "Flux B";
                    case "Spanish": return "Flujo B";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Label for the reporting scope. The French and Spanish use the word for a declaration, in
        /// line with the e-reporting terms above.
        /// </summary>
        public string PdpMcReportingScope
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Reporting scope";
                    case "French": return "Périmètre de déclaration";
                    case "Spanish": return "Ámbito de declaración";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Status label saying that the named platform has been appointed. The platform name is
        /// left as is, and only the participle changes with the language ("désigné", "designado").
        /// </summary>
        public string PdpMcDokapiAppointed
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Dokapi appointed";
                    case "French": return "Dokapi désigné";
                    case "Spanish": return "Dokapi designado";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Returns the same three strings as EinvoicingOnboardingPaMandateFunction. The two are
        /// separate members, so changing one translation leaves the other as it is.
        /// </summary>
        public string PdpMcFunction
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Function";
                    case "French": return "Fonction";
                    case "Spanish": return "Función";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Reads as the start of a phrase. The French "le" and Spanish "el" make sense only when a
        /// date follows right after the returned text.
        /// </summary>
        public string PdpMcSignedOn
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Signed on";
                    case "French": return "Signé le";
                    case "Spanish": return "Firmado el";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Message saying a French mandate was already submitted. It names no date or identifier,
        /// so the same text fits every repeated attempt.
        /// </summary>
        public string PdpMcAlreadySubmitted
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "A French mandate has already been submitted.";
                    case "French": return "Un mandat français a déjà été soumis.";
                    case "Spanish": return "Ya se ha enviado un mandato francés.";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// One of a set of error messages, each naming the step before which cleanup of the signed
        /// mandate PDF failed. This one covers failure after retention setup; its siblings cover
        /// usage setup and a rejected submission, with an otherwise identical sentence.
        /// </summary>
        public string PdpMcSignedPdfCleanupAfterRetentionSetup
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "French mandate signed PDF cleanup failed after retention setup.";
                    case "French": return "Le nettoyage du PDF signé du mandat français a échoué après la configuration de la conservation.";
                    case "Spanish": return "La limpieza del PDF firmado del mandato francés ha fallado después de configurar la retención.";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Same sentence as PdpMcSignedPdfCleanupAfterRetentionSetup, with the preceding step
        /// changed to usage setup.
        /// </summary>
        public string PdpMcSignedPdfCleanupAfterUsageSetup
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "French mandate signed PDF cleanup failed after usage setup.";
                    case "French": return "Le nettoyage du PDF signé du mandat français a échoué après la configuration de l'utilisation.";
                    case "Spanish": return "La limpieza del PDF firmado del mandato francés ha fallado después de configurar el uso.";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Same sentence again, with the preceding step being a rejected submission. In French the
        /// step is "un envoi rejeté", a different noun from the "soumis" used in
        /// PdpMcAlreadySubmitted.
        /// </summary>
        public string PdpMcSignedPdfCleanupAfterRejectedSubmission
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "French mandate signed PDF cleanup failed after a rejected submission.";
                    case "French": return "Le nettoyage du PDF signé du mandat français a échoué après un envoi rejeté.";
                    case "Spanish": return "La limpieza del PDF firmado del mandato francés ha fallado después de un envío rechazado.";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Unlike the three messages before it, this one names no preceding step. It only says that
        /// cleanup of the signed PDF could not be completed safely.
        /// </summary>
        public string PdpMcUnassociatedDocumentCompensation
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "French mandate signed PDF cleanup could not be completed safely.";
                    case "French": return "Le nettoyage du PDF signé du mandat français n'a pas pu être effectué en toute sécurité.";
                    case "Spanish": return "La limpieza del PDF firmado del mandato francés no se pudo completar de forma segura.";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Message for when an existing signed PDF can't be verified before a retry. It talks about
        /// a file that already exists, while the cleanup messages above talk about removing one.
        /// </summary>
        public string PdpMcExistingSignedPdfCouldNotBeVerified
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "The existing signed French mandate PDF could not be verified for retry.";
                    case "French": return "Le PDF existant du mandat français signé n'a pas pu être vérifié pour une nouvelle tentative.";
                    case "Spanish": return "No se pudo verificar el PDF existente del mandato francés firmado para reintentar.";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Wording for an unavailable state, phrased as temporary and asking the user to retry. It
        /// gives no technical cause, so it can be shown directly to users.
        /// </summary>
        public string PdpMcSchemaNotReady
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "French e-invoicing is temporarily unavailable. Please try again shortly.";
                    case "French": return "La facturation électronique française est temporairement indisponible. Veuillez réessayer sous peu.";
                    case "Spanish": return "La facturación electrónica francesa no está disponible temporalmente. Inténtelo de nuevo en breve.";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Heading for the company section of the legal information form.
        /// </summary>
        public string OrgLegalCompanyHeading
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Company";
                    case "French": return "Entreprise";
                    case "Spanish": return "Empresa";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Label for the optional case; OrgLegalVatNumberMandatory is the same label without the
        /// "(optional)" suffix. Choosing between the two members is how the field shows whether it
        /// may be left empty, and OrgLegalVatNumberRequired is the matching validation message.
        /// </summary>
        public string OrgLegalVatNumber
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "VAT number (optional)";
                    case "French": return "Numéro de TVA (facultatif)";
                    case "Spanish": return "Número de IVA (opcional)";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Hint under the VAT field; "if your organization has one" matches the optional label in
        /// OrgLegalVatNumber.
        /// </summary>
        public string OrgLegalVatNumberHint
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Tax identification number used on bills, if your organization has one.";
                    case "French": return "Numéro d'identification fiscale utilisé sur les factures, si votre organisation en a un.";
                    case "Spanish": return "Número de identificación fiscal usado en las facturas, si su organización tiene uno.";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Label for the case where the VAT number must be filled in. OrgLegalVatNumber has the
        /// same words plus "(optional)" in each language.
        /// </summary>
        public string OrgLegalVatNumberMandatory
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "VAT number";
                    case "French": return "Numéro de TVA";
                    case "Spanish": return "Número de IVA";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Short validation message for an empty VAT number when one is required.
        /// OrgLegalVatNumberRequiredUpdateApp is the longer form that also gives the reason.
        /// </summary>
        public string OrgLegalVatNumberRequired
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "VAT number is required.";
                    case "French": return "Le numéro de TVA est obligatoire.";
                    case "Spanish": return "El número de IVA es obligatorio.";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Longer requirement message that gives the reason, namely that the organization charges
        /// VAT, and sends the reader to a different app to change the VAT status. The app name is
        /// the same in all three languages.
        /// </summary>
        public string OrgLegalVatNumberRequiredUpdateApp
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "A VAT number is required because this organization charges VAT. Update to the new ValnoNor app to change your VAT status.";
                    case "French": return "Un numéro de TVA est obligatoire car cette organisation facture la TVA. Passez à la nouvelle application ValnoNor pour modifier votre statut de TVA.";
                    case "Spanish": return "Se requiere un número de IVA porque esta organización aplica IVA. Actualice a la nueva aplicación ValnoNor para cambiar su estado de IVA.";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// The label is the identifier's name and is the same in all three languages. The switch
        /// still sends unmatched languages to the marker.
        /// </summary>
        public string OrgLegalSiren
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "SIREN";
                    case "French": return "SIREN";
                    case "Spanish": return "SIREN";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Hint giving the expected length of 9 digits, the same number that OrgLegalSirenInvalid
        /// states as an error.
        /// </summary>
        public string OrgLegalSirenHint
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "9 digits";
                    case "French": return "9 chiffres";
                    case "Spanish": return "9 dígitos";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Same pattern as OrgLegalSiren: one identical label in each language, with the fallback
        /// marker for any other value.
        /// </summary>
        public string OrgLegalSiret
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "SIRET";
                    case "French": return "SIRET";
                    case "Spanish": return "SIRET";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Hint giving 14 digits. Because OrgLegalSiretMustMatchSiren requires the SIRET to begin
        /// with the 9-digit SIREN, 14 − 9 = 5 digits follow it: a SIREN written d1…d9 gives a SIRET
        /// d1…d9 plus five more digits.
        /// </summary>
        public string OrgLegalSiretHint
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "14 digits. This is the company's primary SIRET.";
                    case "French": return "14 chiffres. Il s'agit du SIRET principal de l'entreprise.";
                    case "Spanish": return "14 dígitos. Este es el SIRET principal de la empresa.";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Error text for a SIREN of the wrong length or with non-digits. "Exactly 9" excludes both
        /// 8 and 10 digits.
        /// </summary>
        public string OrgLegalSirenInvalid
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "SIREN must be exactly 9 digits.";
                    case "French": return "Le SIREN doit comporter exactement 9 chiffres.";
                    case "Spanish": return "El SIREN debe tener exactamente 9 dígitos.";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Error text for the SIRET length. Like the SIREN message, it says "exactly", here with 14
        /// digits.
        /// </summary>
        public string OrgLegalSiretInvalid
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "SIRET must be exactly 14 digits.";
                    case "French": return "Le SIRET doit comporter exactement 14 chiffres.";
                    case "Spanish": return "El SIRET debe tener exactamente 14 dígitos.";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Error text tying the two identifiers together: the first nine digits of the SIRET must
        /// equal the SIREN. For example, a 14-digit SIRET whose first nine digits differ from the
        /// SIREN fails this rule even if both lengths are valid.
        /// </summary>
        public string OrgLegalSiretMustMatchSiren
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "SIRET must start with the 9-digit SIREN.";
                    case "French": return "Le SIRET doit commencer par le SIREN à 9 chiffres.";
                    case "Spanish": return "El SIRET debe comenzar por el SIREN de 9 dígitos.";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Label for the VAT status field. In each language it is the same text as
        /// OrgLegalVatStatusHelpTitle, kept as a separate member so the two can differ later.
        /// </summary>
        public string OrgLegalVatStatus
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "VAT status";
                    case "French": return "Statut TVA";
                    case "Spanish": return "Estado de IVA";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Label for the first of the two VAT status options; the help body quotes this same option
        /// name.
        /// </summary>
        public string OrgLegalVatStatusTvaApplicable
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "VAT applicable";
                    case "French": return "TVA applicable";
                    case "Spanish": return "IVA aplicable";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Label for the franchise option. The legal references in parentheses are the same in all
        /// three languages, and only the words for franchise and VAT are translated.
        /// </summary>
        public string OrgLegalVatStatusFranchise
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "VAT franchise (art. 293 B CGI / L. 223-3 CIBS)";
                    case "French": return "Franchise en base de TVA (art. 293 B CGI / L. 223-3 CIBS)";
                    case "Spanish": return "Franquicia de IVA (art. 293 B CGI / L. 223-3 CIBS)";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Hint that links the status choice to French e-invoicing. It notes that franchise
        /// businesses charge no VAT and that their invoices must carry a legal mention, which
        /// matches BillTemplateFooterLockedFranchise and FranchiseTaxLockedHint.
        /// </summary>
        public string OrgLegalVatStatusHint
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Required for French e-invoicing. Franchise businesses charge no VAT; invoices must carry the legal mention.";
                    case "French": return "Obligatoire pour la facturation électronique. Les entreprises en franchise ne facturent pas de TVA ; les factures doivent porter la mention légale.";
                    case "Spanish": return "Obligatorio para la facturación electrónica francesa. Las empresas en franquicia no cobran IVA; las facturas deben incluir la mención legal.";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Short phrase ("About VAT status") that suits a label for a help control better than body
        /// text. OrgLegalVatStatusHelpTitle and OrgLegalVatStatusHelpBody give the help content
        /// itself.
        /// </summary>
        public string OrgLegalVatStatusHelpAria
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "About VAT status";
                    case "French": return "À propos du statut TVA";
                    case "Spanish": return "Acerca del estado de IVA";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Title for the VAT status help. It has the same words as OrgLegalVatStatus in each
        /// language.
        /// </summary>
        public string OrgLegalVatStatusHelpTitle
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "VAT status";
                    case "French": return "Statut TVA";
                    case "Spanish": return "Estado de IVA";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Help body describing the two selectable statuses and one kind of activity described as
        /// not supported. The English and Spanish literals escape their double quotes with \" so
        /// they stay inside the C# string, while the French uses « » guillemets, which need no
        /// escaping.
        /// </summary>
        public string OrgLegalVatStatusHelpBody
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "\"VAT applicable\": you charge VAT on invoices; a VAT number is required. \"VAT franchise\" (art. 293 B CGI / L. 223-3 CIBS): no VAT is charged and invoices carry the legal mention. Exempt activities (\"exonéré\", art. 261 CGI — e.g. medical, training, associations) are not supported by this application.";
                    case "French": return "« TVA applicable » : vous facturez la TVA ; le numéro de TVA est obligatoire. « Franchise en base » (art. 293 B CGI / L. 223-3 CIBS) : aucune TVA facturée, mention légale portée sur les factures. Les activités exonérées (« Exonéré », art. 261 CGI — ex. médical, formation, associations) ne sont pas prises en charge par cette application.";
                    case "Spanish": return "\"IVA aplicable\": se cobra IVA en las facturas; el número de IVA es obligatorio. \"Franquicia de IVA\" (art. 293 B CGI / L. 223-3 CIBS): no se cobra IVA y las facturas llevan la mención legal. Las actividades exentas (« Exonéré », art. 261 CGI — p. ej. médico, formación, asociaciones) no son compatibles con esta aplicación.";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// One-line validation message for a missing selection. The Title, Body and Action members
        /// below form the longer notice for the same situation.
        /// </summary>
        public string OrgLegalVatStatusRequired
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Select a VAT status.";
                    case "French": return "Sélectionnez un statut TVA.";
                    case "Spanish": return "Seleccione un estado de IVA.";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Title of the notice shown when no VAT status is recorded.
        /// </summary>
        public string OrgLegalVatStatusRequiredTitle
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "VAT status required";
                    case "French": return "Statut TVA requis";
                    case "Spanish": return "Estado de IVA obligatorio";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Body of the notice. It ties the missing status to editing bill templates, saying the
        /// status must be set before templates can be edited.
        /// </summary>
        public string OrgLegalVatStatusRequiredBody
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Your organization has no VAT status recorded. Set it before you can edit bill templates.";
                    case "French": return "Le statut TVA de votre organisation n'est pas renseigné. Définissez-le avant de modifier les modèles de facture.";
                    case "Spanish": return "Su organización no tiene un estado de IVA registrado. Defínalo antes de editar las plantillas de factura.";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Action label that goes with the notice above. In French and Spanish it reads as an
        /// infinitive phrase ("Mettre à jour", "Actualizar").
        /// </summary>
        public string OrgLegalVatStatusRequiredAction
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Update VAT status";
                    case "French": return "Mettre à jour le statut TVA";
                    case "Spanish": return "Actualizar el estado de IVA";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Explains why a bill template footer cannot be edited: the franchise status sets it. This
        /// matches the legal-mention rule in OrgLegalVatStatusHint.
        /// </summary>
        public string BillTemplateFooterLockedFranchise
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "This footer is set by your VAT franchise status and cannot be edited.";
                    case "French": return "Ce pied de page est imposé par votre statut de franchise en base de TVA et ne peut pas être modifié.";
                    case "Spanish": return "Este pie de página lo impone su franquicia de IVA y no se puede editar.";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Hint that franchise forces a 0% tax rate. The French and Spanish write "0 %" with a
        /// space before the percent sign, following their typography, while English writes "0%".
        /// </summary>
        public string FranchiseTaxLockedHint
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "VAT franchise requires a 0% tax rate.";
                    case "French": return "La franchise en base de TVA impose un taux de 0 %.";
                    case "Spanish": return "La franquicia de IVA impone un tipo del 0 %.";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Load failure message for legal information. OrgLegalCouldNotSave is the matching message
        /// for saving.
        /// </summary>
        public string OrgLegalCouldNotLoad
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Could not load legal information.";
                    case "French": return "Impossible de charger les informations légales.";
                    case "Spanish": return "No se pudo cargar la información legal.";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Save failure message with the same sentence shape as OrgLegalCouldNotLoad, only the verb
        /// changing.
        /// </summary>
        public string OrgLegalCouldNotSave
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Could not save legal information.";
                    case "French": return "Impossible d'enregistrer les informations légales.";
                    case "Spanish": return "No se pudo guardar la información legal.";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Title of the onboarding step that asks for the organization's legal information.
        /// </summary>
        public string EinvoicingOnboardingLegalTitle
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Organization legal information";
                    case "French": return "Informations légales de l'organisation";
                    case "Spanish": return "Información legal de la organización";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Subtitle asking the user to confirm details even if they are already filled in, so the
        /// step asks for review and not just entry.
        /// </summary>
        public string EinvoicingOnboardingLegalSubtitle
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Confirm your country and organization legal information, even if it is already filled in.";
                    case "French": return "Confirmez le pays et les informations légales de votre organisation, même si elles sont déjà renseignées.";
                    case "Spanish": return "Confirme el país y la información legal de su organización, aunque ya estén completados.";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Title for the accredited platform section. "PA" stays in each language as the
        /// abbreviation for the French term, which PdpMcEReporting-style labels likewise leave
        /// untranslated.
        /// </summary>
        public string EinvoicingOnboardingFrancePaTitle
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Accredited platform (PA)";
                    case "French": return "Plateforme agréée (PA)";
                    case "Spanish": return "Plataforma acreditada (PA)";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Explains that businesses must register with an accredited platform to send and receive
        /// bills. The English and Spanish give the French name in parentheses, which the French
        /// text does not need.
        /// </summary>
        public string EinvoicingOnboardingFrancePaBody
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Businesses must register with an accredited platform (Plateforme Agréée, PA) to send and receive bills.";
                    case "French": return "Les entreprises doivent s'enregistrer auprès d'une plateforme agréée (PA) pour envoyer et recevoir des factures.";
                    case "Spanish": return "Las empresas deben registrarse en una plataforma acreditada (Plateforme Agréée, PA) para enviar y recibir facturas.";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Title of the subscribe step. EinvoicingOnboardingFranceSubscribeBody gives the reason a
        /// paid plan is needed.
        /// </summary>
        public string EinvoicingOnboardingFranceSubscribeTitle
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Choose a paid plan";
                    case "French": return "Choisissez un abonnement";
                    case "Spanish": return "Elija un plan de pago";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Explains why a paid plan is required for French businesses, linking the subscribe step
        /// to the platform registration described in EinvoicingOnboardingFrancePaBody.
        /// </summary>
        public string EinvoicingOnboardingFranceSubscribeBody
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "French businesses must register through an accredited platform (Plateforme Agréée), so a paid plan is required.";
                    case "French": return "Les entreprises françaises doivent s'enregistrer auprès d'une plateforme agréée (PA), un abonnement payant est donc requis.";
                    case "Spanish": return "Las empresas francesas deben registrarse en una plataforma acreditada (Plateforme Agréée), por lo que se requiere un plan de pago.";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// The three billing interval labels (1 month, 3 months, 1 year) each put the number before
        /// the unit. Singular or plural is written into each literal and not worked out from the
        /// number, so a new interval needs its own member.
        /// </summary>
        public string EinvoicingOnboardingFranceSubscribeDuration1Month
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Billed every 1 month";
                    case "French": return "Facturé tous les 1 mois";
                    case "Spanish": return "Facturado cada 1 mes";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Second interval label. Only the number and the plural unit differ from the 1-month
        /// member.
        /// </summary>
        public string EinvoicingOnboardingFranceSubscribeDuration3Months
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Billed every 3 months";
                    case "French": return "Facturé tous les 3 mois";
                    case "Spanish": return "Facturado cada 3 meses";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Third interval label. It keeps the "every 1" phrasing used by the monthly member, with
        /// "year" in the singular.
        /// </summary>
        public string EinvoicingOnboardingFranceSubscribeDuration1Year
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Billed every 1 year";
                    case "French": return "Facturé tous les 1 an";
                    case "Spanish": return "Facturado cada 1 año";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Heading above the organization's legal information as it is currently recorded.
        /// </summary>
        public string EinvoicingOnboardingCurrentLegalHeading
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Current organization legal information";
                    case "French": return "Informations légales actuelles de l'organisation";
                    case "Spanish": return "Información legal actual de la organización";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Action label for starting the mandate signature. The French and Spanish keep "PA" after
        /// the word for mandate.
        /// </summary>
        public string EinvoicingOnboardingSignPaMandate
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Sign PA Mandate";
                    case "French": return "Signer le mandat PA";
                    case "Spanish": return "Firmar el mandato PA";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Message saying legal information must be complete before a mandate is signed, which sets
        /// the order of the onboarding steps.
        /// </summary>
        public string EinvoicingOnboardingPaLegalIncomplete
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Complete organization legal information before signing a PA mandate.";
                    case "French": return "Complétez les informations légales de l'organisation avant de signer un mandat PA.";
                    case "Spanish": return "Complete la información legal de la organización antes de firmar un mandato PA.";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Title of the mandate signing page.
        /// </summary>
        public string EinvoicingOnboardingPaMandateTitle
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "PA Mandate Signing";
                    case "French": return "Signature du mandat PA";
                    case "Spanish": return "Firma del mandato PA";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        public string EinvoicingOnboardingPaMandateTodoBody
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "TODO: This page will be iterated later with Dokapi mandate signing and the consent PDF.";
                    case "French": return "À FAIRE : cette page sera itérée plus tard avec la signature du mandat Dokapi et le PDF de consentement.";
                    case "Spanish": return "PENDIENTE: esta página se iterará más adelante con la firma del mandato Dokapi y el PDF de consentimiento.";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Load failure message for the e-invoicing setup. EinvoicingOnboardingCouldNotComplete is
        /// the matching message for finishing it.
        /// </summary>
        public string EinvoicingOnboardingCouldNotLoad
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Could not load e-invoicing setup.";
                    case "French": return "Impossible de charger la configuration de la facturation électronique.";
                    case "Spanish": return "No se pudo cargar la configuración de facturación electrónica.";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Failure message for completing the e-invoicing setup, with the same shape as the load
        /// message.
        /// </summary>
        public string EinvoicingOnboardingCouldNotComplete
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Could not complete e-invoicing setup.";
                    case "French": return "Impossible de terminer la configuration de la facturation électronique.";
                    case "Spanish": return "No se pudo completar la configuración de facturación electrónica.";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Instruction asking for the signer's details in order to review the consent PDF, so
        /// details come before review.
        /// </summary>
        public string EinvoicingOnboardingPaMandateFormBody
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Enter the signer details to review the PA mandate consent PDF.";
                    case "French": return "Saisissez les informations du signataire pour examiner le PDF de consentement du mandat PA.";
                    case "Spanish": return "Introduzca los datos del firmante para revisar el PDF de consentimiento del mandato PA.";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Form label with the same text as PdpMcFunction in each language. The two are separate
        /// members, so each can change on its own.
        /// </summary>
        public string EinvoicingOnboardingPaMandateFunction
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Function";
                    case "French": return "Fonction";
                    case "Spanish": return "Función";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Label for the contact email field. The Spanish spells out "correo electrónico", while
        /// the French uses "courriel".
        /// </summary>
        public string EinvoicingOnboardingPaMandateContactEmail
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Contact email";
                    case "French": return "Courriel de contact";
                    case "Spanish": return "Correo electrónico de contacto";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Button labels for reviewing the PDF, signing and confirming the signature are separate
        /// members, so each step can be worded on its own.
        /// </summary>
        public string EinvoicingOnboardingPaMandateReviewPdf
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Review PDF";
                    case "French": return "Examiner le PDF";
                    case "Spanish": return "Revisar el PDF";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Short sign label. EinvoicingOnboardingPaMandateConfirmSign is the longer confirmation
        /// wording.
        /// </summary>
        public string EinvoicingOnboardingPaMandateSign
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Sign";
                    case "French": return "Signer";
                    case "Spanish": return "Firmar";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Confirmation label. In French and Spanish it uses the noun for signature ("la
        /// signature", "firma") and not the verb.
        /// </summary>
        public string EinvoicingOnboardingPaMandateConfirmSign
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Confirm sign";
                    case "French": return "Confirmer la signature";
                    case "Spanish": return "Confirmar firma";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Label for uploading a signature image, one of the two ways to sign that
        /// EinvoicingOnboardingPaMandateDrawLater mentions.
        /// </summary>
        public string EinvoicingOnboardingPaMandateUploadSignature
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Upload signature image";
                    case "French": return "Téléverser une image de signature";
                    case "Spanish": return "Subir imagen de firma";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Says that hand-drawn signatures are not yet offered and points to the typed name or an
        /// uploaded image. The "above" in the text assumes the typed name is shown earlier on the
        /// page.
        /// </summary>
        public string EinvoicingOnboardingPaMandateDrawLater
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "Hand-drawn signatures will be available later. Use the typed name shown above or upload an image for now.";
                    case "French": return "La signature manuscrite à la main sera disponible plus tard. Utilisez pour l'instant le nom tapé ci-dessus ou téléversez une image.";
                    case "Spanish": return "La firma dibujada a mano estará disponible más adelante. Por ahora use el nombre escrito de arriba o suba una imagen.";
                    default: return "[NO TRANSLATION]";
                }
            }
        }

        /// <summary>
        /// Title for the consent PDF. It uses the same wording as the consent PDF named in
        /// EinvoicingOnboardingPaMandateFormBody.
        /// </summary>
        public string EinvoicingOnboardingPaMandatePdfTitle
        {
            get
            {
                switch (InstanceLanguage)
                {
                    case "English": return "PA mandate consent PDF";
                    case "French": return "PDF de consentement du mandat PA";
                    case "Spanish": return "PDF de consentimiento del mandato PA";
                    default: return "[NO TRANSLATION]";
                }
            }
        }
    }
}
