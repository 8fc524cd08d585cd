/*
 * Supplies the text editor's user-facing strings in English, French and Spanish as members of one
 * partial class. Each member picks its string by matching InstanceLanguage against those three
 * exact names. Every property or method evaluates its switch again on each call, so a change to
 * InstanceLanguage shows on the next read and nothing is cached here. Any other value, including
 * null or a different letter case, falls to the discard arm and yields the "[NO TRANSLATION]"
 * marker. Members that take a count or a name insert it by string interpolation: the sentence
 * around it is chosen per language, but the inserted value is formatted by .NET's current culture,
 * not by InstanceLanguage.
 */
namespace PelvaVo.ResourceRepositories
{
    public partial class EntityLocales
    {
        /// <summary>
        /// Title of the "New document" action.
        /// </summary>
        public string CreateTextDocument
        {
            // Evaluated on every access. A C# switch on string constants uses ordinal,
            // case-sensitive equality, so "english" or "English " selects the discard arm rather
            // than the English text.
            get
            {
                // Translated as a whole phrase, so each language keeps its own word order instead
                // of joining a verb to a shared noun.
                return InstanceLanguage switch
                {
                    "English" => "Create text document",
                    "French" => "Créer un document texte",
                    "Spanish" => "Crear documento de texto",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>
        /// Label of the folder-page "new document" button.
        /// </summary>
        public string CreateTextDocumentHere
        {
            // Differs from CreateTextDocument only by the trailing place word ("here", "ici",
            // "aquí"). Keeping both as complete strings lets that word sit wherever each language
            // needs it.
            get
            {
                // A null InstanceLanguage matches none of the constant arms, so it reaches the
                // discard and returns the marker instead of throwing.
                return InstanceLanguage switch
                {
                    "English" => "Create text document here",
                    "French" => "Créer un document texte ici",
                    "Spanish" => "Crear documento de texto aquí",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>
        /// Default name of a brand-new text document.
        /// </summary>
        public string XsdocUntitledDocument
        {
            // No arm carries a file extension or a number, so two new documents get identical text
            // from this getter.
            get
            {
                // French and Spanish put the qualifier after the noun ("Document sans titre",
                // "Documento sin título"), which is why the name is not assembled from a shared
                // "document" word.
                return InstanceLanguage switch
                {
                    "English" => "Untitled document",
                    "French" => "Document sans titre",
                    "Spanish" => "Documento sin título",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>Title of the document rename dialog.</summary>
        public string XsdocRenameDocument
        {
            // The Spanish arm is the longest phrasing ("Cambiar el nombre del documento"), so a
            // title area sized to the English text needs extra room for it.
            get
            {
                // An unrecognised language returns the bracketed marker, which is an ordinary
                // string and is shown wherever the title would be.
                return InstanceLanguage switch
                {
                    "English" => "Rename document",
                    "French" => "Renommer le document",
                    "Spanish" => "Cambiar el nombre del documento",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>
        /// Validation message for an invalid filename.
        /// <paramref name="count"/> is the maximum length in characters.
        /// </summary>
        public string XsdocRenameInvalidName(decimal count)
        {
            // Only the upper bound comes from count; the lower bound 1 is fixed text. Example:
            // count 255m gives "Enter a name of 1 to 255 characters without / or \." because "\\"
            // in the literal is one escaped backslash. Since count is a decimal, 255.0m prints
            // "255.0" (decimal keeps its scale), and the current culture, not InstanceLanguage,
            // chooses the decimal separator.
            return InstanceLanguage switch
            {
                "English" => $"Enter a name of 1 to {count} characters without / or \\.",
                "French" => $"Saisissez un nom de 1 à {count} caractères sans / ni \\.",
                "Spanish" => $"Introduce un nombre de 1 a {count} caracteres sin / ni \\.",
                _ => "[NO TRANSLATION]"
            };
        }

        /// <summary>
        /// Conflict message: the folder already holds a file of this name.
        /// </summary>
        public string XsdocRenameNameTaken
        {
            // Unlike XsdocCopyCreated, this takes no argument, so the clashing name does not
            // appear in the message.
            get
            {
                // All three arms describe a clash with a file in the same folder, not anywhere
                // else.
                return InstanceLanguage switch
                {
                    "English" => "A file with this name already exists in this folder.",
                    "French" => "Un fichier portant ce nom existe déjà dans ce dossier.",
                    "Spanish" => "Ya existe un archivo con este nombre en esta carpeta.",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>Generic rename failure message.</summary>
        public string XsdocRenameFailed
        {
            // The catch-all rename message. XsdocRenameInvalidName and XsdocRenameNameTaken carry
            // the specific causes.
            get
            {
                // Each arm is a complete sentence ending in a period, matching the other rename
                // messages.
                return InstanceLanguage switch
                {
                    "English" => "Couldn't rename the document.",
                    "French" => "Impossible de renommer le document.",
                    "Spanish" => "No se pudo cambiar el nombre del documento.",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>
        /// Encrypted documents cannot be opened in the editor.
        /// </summary>
        public string XsdocEncryptedUnsupported
        {
            // Each arm keeps the "not yet" sense ("yet", "encore", "aún"), so the text describes a
            // current limitation rather than a permanent refusal.
            get
            {
                // Fixed sentence with no parameter; it does not name the document.
                return InstanceLanguage switch
                {
                    "English" => "Encrypted documents can't be edited yet.",
                    "French" => "Les documents chiffrés ne peuvent pas encore être modifiés.",
                    "Spanish" => "Los documentos cifrados aún no se pueden editar.",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>
        /// The document was trashed or deleted.
        /// </summary>
        public string XsdocDocumentTrashed
        {
            // One message covers both outcomes, joined by "or" / "ou" / "o", so callers need not
            // know which of the two happened.
            get
            {
                // Phrased in the past tense in every arm, describing something that already
                // happened to the document.
                return InstanceLanguage switch
                {
                    "English" => "This document was moved to the trash or deleted.",
                    "French" => "Ce document a été placé dans la corbeille ou supprimé.",
                    "Spanish" => "Este documento se movió a la papelera o se eliminó.",
                    _ => "[NO TRANSLATION]"
                };
            }
        }


        /// <summary>
        /// Access to the document was revoked.
        /// </summary>
        public string XsdocAccessLost
        {
            // Addresses the reader directly: the French arm uses formal "Vous", the Spanish arm
            // informal "tienes".
            get
            {
                // No parameter, so neither the document nor the person who changed access is
                // named.
                return InstanceLanguage switch
                {
                    "English" => "You no longer have access to this document.",
                    "French" => "Vous n'avez plus accès à ce document.",
                    "Spanish" => "Ya no tienes acceso a este documento.",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>
        /// Folder-browser row action opening a text document in the editor.
        /// </summary>
        public string XsdocOpenInEditor
        {
            // The French arm elides the article ("l'éditeur") with a straight ASCII apostrophe,
            // like the other French strings here.
            get
            {
                // Short verb phrase in each arm, sized for a row action rather than a sentence.
                return InstanceLanguage switch
                {
                    "English" => "Open in editor",
                    "French" => "Ouvrir dans l'éditeur",
                    "Spanish" => "Abrir en el editor",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>
        /// Editor inline error: creating a new document failed.
        /// </summary>
        public string XsdocCreateFailed
        {
            // Pairs with XsdocOpenFailed: creating and opening get separate messages, so the text
            // tells the user which step failed.
            get
            {
                // Each arm is one sentence with a final period, like XsdocOpenFailed and
                // XsdocCopyFailed.
                return InstanceLanguage switch
                {
                    "English" => "Couldn't create the document.",
                    "French" => "Impossible de créer le document.",
                    "Spanish" => "No se pudo crear el documento.",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>
        /// Editor inline error: opening an existing document failed.
        /// </summary>
        public string XsdocOpenFailed
        {
            // Used for an existing document, as against XsdocCreateFailed for a new one.
            get
            {
                // The French arm elides "de" before the vowel ("d'ouvrir").
                return InstanceLanguage switch
                {
                    "English" => "Couldn't open the document.",
                    "French" => "Impossible d'ouvrir le document.",
                    "Spanish" => "No se pudo abrir el documento.",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>
        /// Editor loading-state label while the document opens.
        /// </summary>
        public string XsdocLoading
        {
            // Every arm ends with the single ellipsis character "…", not three periods, so length
            // or equality checks count it as one character.
            get
            {
                // Worded as an ongoing action ("Opening", "Ouverture", "Abriendo") rather than a
                // finished one.
                return InstanceLanguage switch
                {
                    "English" => "Opening document…",
                    "French" => "Ouverture du document…",
                    "Spanish" => "Abriendo documento…",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>
        /// Editor save-status indicator, saved.
        /// </summary>
        public string XsdocStatusSaved
        {
            // First of seven save-status members (saved, saving, offline, conflict, read-only,
            // invalid, too large); each is a separate property with its own text.
            get
            {
                // Single words in every arm, shorter than the sentence-length statuses that
                // follow.
                return InstanceLanguage switch
                {
                    "English" => "Saved",
                    "French" => "Enregistré",
                    "Spanish" => "Guardado",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>
        /// Editor save-status indicator, saving.
        /// </summary>
        public string XsdocStatusSaving
        {
            // Like XsdocLoading, each arm ends with the "…" character.
            get
            {
                // Present-progressive wording marks a save in progress, as against
                // XsdocStatusSaved.
                return InstanceLanguage switch
                {
                    "English" => "Saving…",
                    "French" => "Enregistrement…",
                    "Spanish" => "Guardando…",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>
        /// Editor save-status indicator, offline.
        /// </summary>
        public string XsdocStatusOffline
        {
            // Two sentences in one string: the state, then what will happen. Callers get both from
            // this one property.
            get
            {
                // The second sentence promises saving on reconnect; this text is shown as is and
                // does not itself start any saving.
                return InstanceLanguage switch
                {
                    "English" => "Offline. Changes will be saved when you reconnect.",
                    "French" => "Hors ligne. Les modifications seront enregistrées à la reconnexion.",
                    "Spanish" => "Sin conexión. Los cambios se guardarán al volver a conectarte.",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>
        /// Editor save-status indicator, conflict.
        /// </summary>
        public string XsdocStatusConflict
        {
            // The instruction names the action that XsdocReload labels: English "Reload" matches
            // that label exactly, while French "Rechargez" and Spanish "Recarga" are imperative
            // forms of "Recharger" and "Recargar".
            get
            {
                // Two short sentences per arm: the cause, then the step to take.
                return InstanceLanguage switch
                {
                    "English" => "Changed elsewhere. Reload to keep editing.",
                    "French" => "Modifié ailleurs. Rechargez pour continuer.",
                    "Spanish" => "Modificado en otro lugar. Recarga para seguir editando.",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>
        /// Editor save-status indicator, read-only.
        /// </summary>
        public string XsdocStatusReadOnly
        {
            // The Spanish "Solo lectura" matches the wording in XsdocLeaseHeld's Spanish arm
            // ("solo lectura"), and French "Lecture seule" matches its "lecture seule".
            get
            {
                // A noun phrase rather than a sentence, so there is no final period.
                return InstanceLanguage switch
                {
                    "English" => "Read-only",
                    "French" => "Lecture seule",
                    "Spanish" => "Solo lectura",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>
        /// Editor save-status indicator, invalid input.
        /// </summary>
        public string XsdocStatusInvalid
        {
            // Tells the user what to do rather than listing the errors; XsdocProblemCount gives
            // the number of problems.
            get
            {
                // Imperative in each arm ("Fix", "Corrigez", "Corrige").
                return InstanceLanguage switch
                {
                    "English" => "Fix the errors to save.",
                    "French" => "Corrigez les erreurs pour enregistrer.",
                    "Spanish" => "Corrige los errores para guardar.",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>
        /// Editor save-status indicator, body too large.
        /// </summary>
        public string XsdocStatusTooLarge
        {
            // States no size limit, unlike XsdocImageTooLarge, which names 20 MB in its text.
            get
            {
                // One sentence with a final period in every arm.
                return InstanceLanguage switch
                {
                    "English" => "The document is too large to save.",
                    "French" => "Le document est trop volumineux pour être enregistré.",
                    "Spanish" => "El documento es demasiado grande para guardarse.",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>
        /// Some changes are still being saved in the background.
        /// </summary>
        public string XsdocUnsavedChangesPending
        {
            // The longest status-style text here; the French arm is over a hundred characters, so
            // wherever it is shown it needs room to wrap.
            get
            {
                // Two sentences: what is unsaved, then that syncing continues in the background.
                return InstanceLanguage switch
                {
                    "English" => "Some changes are not saved yet. They will keep syncing in the background.",
                    "French" => "Certaines modifications ne sont pas encore enregistrées. Elles continueront à se synchroniser en arrière-plan.",
                    "Spanish" => "Algunos cambios aún no se han guardado. Se seguirán sincronizando en segundo plano.",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>
        /// Someone else is editing the document; it opened read-only.
        /// </summary>
        public string XsdocLeaseHeld
        {
            // Joins two facts in one string: someone else is editing, and the document opened
            // read-only.
            get
            {
                // The second sentence states the open mode, so callers do not also need
                // XsdocStatusReadOnly to explain it.
                return InstanceLanguage switch
                {
                    "English" => "Someone else is editing this document. It is open read-only.",
                    "French" => "Quelqu'un d'autre modifie ce document. Il est ouvert en lecture seule.",
                    "Spanish" => "Otra persona está editando este documento. Se abrió en solo lectura.",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>
        /// The formatted view cannot show the document, so it opened as Source.
        /// </summary>
        public string XsdocSourceFallback
        {
            // The Spanish arm calls the Source view "Código", matching XsdocViewSource's Spanish
            // text, so the message names the view as it appears in the View menu.
            get
            {
                // The English and French arms keep "Source", likewise matching XsdocViewSource.
                return InstanceLanguage switch
                {
                    "English" => "The formatted view can't show this document. It opened in Source view.",
                    "French" => "La vue mise en forme ne peut pas afficher ce document. Il a été ouvert en vue Source.",
                    "Spanish" => "La vista con formato no puede mostrar este documento. Se abrió en la vista Código.",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>Editor menubar File menu.</summary>
        public string XsdocMenuFile
        {
            // Menubar labels are single words in every arm.
            get
            {
                // "Fichier" and "Archivo" are the usual File-menu words in French and Spanish.
                return InstanceLanguage switch
                {
                    "English" => "File",
                    "French" => "Fichier",
                    "Spanish" => "Archivo",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>Editor menubar Insert menu.</summary>
        public string XsdocMenuInsert
        {
            // The French arm uses the noun "Insertion" while English and Spanish use the verb.
            get
            {
                // Distinct from the Insert menu's items below (Section, Image, Page break), which
                // have their own members.
                return InstanceLanguage switch
                {
                    "English" => "Insert",
                    "French" => "Insertion",
                    "Spanish" => "Insertar",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>
        /// File menu Export submenu.
        /// </summary>
        public string XsdocMenuExport
        {
            // Heads the submenu whose items are XsdocExportPdf, XsdocExportWord, XsdocExportText
            // and XsdocExportLatex.
            get
            {
                // Verb in every arm ("Export", "Exporter", "Exportar").
                return InstanceLanguage switch
                {
                    "English" => "Export",
                    "French" => "Exporter",
                    "Spanish" => "Exportar",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>Editor menubar View menu.</summary>
        public string XsdocMenuView
        {
            // The French "Affichage" is also the French text of XsdocFontCategoryDisplay, so one
            // French word serves two different labels.
            get
            {
                // The Spanish arm uses the verb "Ver".
                return InstanceLanguage switch
                {
                    "English" => "View",
                    "French" => "Affichage",
                    "Spanish" => "Ver",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>File menu New item.</summary>
        public string XsdocMenuNew
        {
            // Same action as CreateTextDocument but worded as a menu item ("New document" rather
            // than "Create text document").
            get
            {
                // Noun phrase with no final period, like the other menu items.
                return InstanceLanguage switch
                {
                    "English" => "New document",
                    "French" => "Nouveau document",
                    "Spanish" => "Nuevo documento",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>File menu "Open in Drive folder" item.</summary>
        public string XsdocMenuOpenFolder
        {
            // The word "Drive" is left untranslated in every arm.
            get
            {
                // French and Spanish use the preposition "dans"/"en" plus an article, matching the
                // English "in".
                return InstanceLanguage switch
                {
                    "English" => "Open in Drive folder",
                    "French" => "Ouvrir dans le dossier Drive",
                    "Spanish" => "Abrir en la carpeta de Drive",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>File menu "Make a copy" item.</summary>
        public string XsdocMenuMakeCopy
        {
            // Pairs with XsdocCopyCreated and XsdocCopyFailed, which report the outcome of this
            // command.
            get
            {
                // Verb phrase in every arm, no final period.
                return InstanceLanguage switch
                {
                    "English" => "Make a copy",
                    "French" => "Faire une copie",
                    "Spanish" => "Hacer una copia",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>
        /// Confirmation that the copy command finished.
        /// </summary>
        public string XsdocCopyCreated(string name)
        {
            // Example: name "Notes" gives "Copy created: Notes", and in French "Copie créée :
            // Notes", with the space before the colon that French typography uses. The name is
            // inserted as given; a null name interpolates as empty text, giving "Copy created: ".
            return InstanceLanguage switch
            {
                "English" => $"Copy created: {name}",
                "French" => $"Copie créée : {name}",
                "Spanish" => $"Copia creada: {name}",
                _ => "[NO TRANSLATION]"
            };
        }

        /// <summary>Inline error: the copy command failed.</summary>
        public string XsdocCopyFailed
        {
            // The failure counterpart of XsdocCopyCreated; it takes no name.
            get
            {
                // One sentence with a final period in each arm.
                return InstanceLanguage switch
                {
                    "English" => "Couldn't copy the document.",
                    "French" => "Impossible de copier le document.",
                    "Spanish" => "No se pudo copiar el documento.",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>Insert menu Section item.</summary>
        public string XsdocInsertSection
        {
            // English and French return the same word, but it still goes through the switch, so an
            // unknown language gets the marker rather than "Section".
            get
            {
                // Only Spanish differs, with the accented "Sección".
                return InstanceLanguage switch
                {
                    "English" => "Section",
                    "French" => "Section",
                    "Spanish" => "Sección",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>Insert menu Image item.</summary>
        public string XsdocInsertImage
        {
            // Ends with "…", unlike the Section and Page break items.
            get
            {
                // English and French share "Image…"; Spanish uses "Imagen…".
                return InstanceLanguage switch
                {
                    "English" => "Image…",
                    "French" => "Image…",
                    "Spanish" => "Imagen…",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>Insert menu Page break item.</summary>
        public string XsdocInsertPageBreak
        {
            // Translated in every arm, unlike the Section item, which English and French share.
            get
            {
                // Noun phrase with no final period, like the other Insert items.
                return InstanceLanguage switch
                {
                    "English" => "Page break",
                    "French" => "Saut de page",
                    "Spanish" => "Salto de página",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>Export submenu PDF item.</summary>
        public string XsdocExportPdf
        {
            // Every arm returns the same "PDF (.pdf)"; the switch still sends unknown languages to
            // the marker instead of that text.
            get
            {
                // Written as a one-line switch expression; it behaves the same as the multi-line
                // form used elsewhere.
                return InstanceLanguage switch { "English" => "PDF (.pdf)", "French" => "PDF (.pdf)", "Spanish" => "PDF (.pdf)", _ => "[NO TRANSLATION]" };
            }
        }

        /// <summary>Export submenu Word item.</summary>
        public string XsdocExportWord
        {
            // Same pattern as XsdocExportPdf: identical text in every arm, a separate result only
            // for unknown languages.
            get
            {
                // The extension in parentheses is part of the label, not added by any code here.
                return InstanceLanguage switch { "English" => "Word (.docx)", "French" => "Word (.docx)", "Spanish" => "Word (.docx)", _ => "[NO TRANSLATION]" };
            }
        }

        /// <summary>
        /// Export submenu item for plain text; unlike the PDF, Word and LaTeX items, its wording is
        /// translated and only the extension is shared.
        /// </summary>
        public string XsdocExportText
        {
            // Evaluated on each access, like every member here.
            get
            {
                // Example: "Texte brut (.txt)" in French and "Texto sin formato (.txt)" in
                // Spanish.
                return InstanceLanguage switch { "English" => "Plain text (.txt)", "French" => "Texte brut (.txt)", "Spanish" => "Texto sin formato (.txt)", _ => "[NO TRANSLATION]" };
            }
        }

        /// <summary>
        /// Export submenu item for LaTeX; every arm returns "LaTeX (.tex)".
        /// </summary>
        public string XsdocExportLatex
        {
            // Kept as a switch so an unknown language gives the marker and does not silently fall
            // back to English.
            get
            {
                // One-line switch expression, same behaviour as the block-bodied getters.
                return InstanceLanguage switch { "English" => "LaTeX (.tex)", "French" => "LaTeX (.tex)", "Spanish" => "LaTeX (.tex)", _ => "[NO TRANSLATION]" };
            }
        }

        /// <summary>Word export simplified some kinds of content.</summary>
        public string XsdocExportDocxApproximated(decimal count)
        {
            // Opens by confirming the save, so it reports success with a note rather than a
            // failure. Example: count 3m gives "Saved. 3 kinds of content were simplified for
            // Word." and in Spanish "Guardado. 3 tipos de contenido se simplificaron para Word."
            return InstanceLanguage switch
            {
                "English" => $"Saved. {count} kinds of content were simplified for Word.",
                "French" => $"Enregistré. {count} types de contenu ont été simplifiés pour Word.",
                "Spanish" => $"Guardado. {count} tipos de contenido se simplificaron para Word.",
                _ => "[NO TRANSLATION]"
            };
        }

        /// <summary>Export refusal: PDF export is not available on the server.</summary>
        public string XsdocExportUnavailable
        {
            // None of its arms ends with a period, like XsdocExportFailed, whereas
            // XsdocExportCompileFailed and XsdocExportBusy end every sentence with one.
            get
            {
                // Names PDF specifically, so it is not a general message for the other export
                // formats.
                return InstanceLanguage switch
                {
                    "English" => "PDF export is not available on this server",
                    "French" => "L'export PDF n'est pas disponible sur ce serveur",
                    "Spanish" => "La exportación a PDF no está disponible en este servidor",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>Generic export failure.</summary>
        public string XsdocExportFailed
        {
            // The shortest export-failure text; XsdocExportCompileFailed repeats it and adds that
            // no file was saved.
            get
            {
                // No final period in any arm.
                return InstanceLanguage switch
                {
                    "English" => "The export failed",
                    "French" => "L'export a échoué",
                    "Spanish" => "La exportación ha fallado",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>Export failure stating that no file was saved.</summary>
        public string XsdocExportCompileFailed
        {
            // Begins with the same words as XsdocExportFailed, then adds a sentence stating that
            // nothing was written.
            get
            {
                // Two sentences per arm, each ending with a period.
                return InstanceLanguage switch
                {
                    "English" => "The export failed. No file was saved.",
                    "French" => "L'export a échoué. Aucun fichier n'a été enregistré.",
                    "Spanish" => "La exportación ha fallado. No se ha guardado ningún archivo.",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>Busy export message stating that no file was saved.</summary>
        public string XsdocExportBusy
        {
            // Three sentences per arm: the state, a retry hint and the no-file note shared with
            // XsdocExportCompileFailed.
            get
            {
                // The Spanish arm uses the formal "Inténtelo", as XsdocExportRateLimited does.
                return InstanceLanguage switch
                {
                    "English" => "The export is busy. Try again in a moment. No file was saved.",
                    "French" => "L'export est occupé. Réessayez dans un instant. Aucun fichier n'a été enregistré.",
                    "Spanish" => "La exportación está ocupada. Inténtelo de nuevo en un momento. No se ha guardado ningún archivo.",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>File type name of a saved PDF export.</summary>
        public string XsdocFileTypePdf
        {
            // File-type names for saved exports; there is one for each export submenu item (PDF,
            // Word, text, LaTeX).
            get
            {
                // Spanish and French put the format after the noun ("Documento PDF").
                return InstanceLanguage switch { "English" => "PDF document", "French" => "Document PDF", "Spanish" => "Documento PDF", _ => "[NO TRANSLATION]" };
            }
        }

        /// <summary>File type name of a saved Word export.</summary>
        public string XsdocFileTypeWord
        {
            // The Spanish arm adds "de" ("Documento de Word"), which the PDF name does not.
            get
            {
                // One-line switch expression; behaviour matches the multi-line members.
                return InstanceLanguage switch { "English" => "Word document", "French" => "Document Word", "Spanish" => "Documento de Word", _ => "[NO TRANSLATION]" };
            }
        }

        /// <summary>
        /// File-type name for a saved plain-text export; pairs with XsdocExportText.
        /// </summary>
        public string XsdocFileTypeText
        {
            // Evaluated on each access.
            get
            {
                // Uses "file" rather than "document" in every arm, as XsdocFileTypeTex does.
                return InstanceLanguage switch { "English" => "Text file", "French" => "Fichier texte", "Spanish" => "Archivo de texto", _ => "[NO TRANSLATION]" };
            }
        }

        /// <summary>
        /// File-type name for a saved LaTeX export; pairs with XsdocExportLatex.
        /// </summary>
        public string XsdocFileTypeTex
        {
            // Evaluated on each access.
            get
            {
                // "LaTeX" stays unchanged in every arm; only the word for "file" changes.
                return InstanceLanguage switch { "English" => "LaTeX file", "French" => "Fichier LaTeX", "Spanish" => "Archivo LaTeX", _ => "[NO TRANSLATION]" };
            }
        }

        /// <summary>Too many exports in a short time.</summary>
        public string XsdocExportRateLimited
        {
            // The one-minute wait is fixed text in every arm; no member here takes a duration.
            get
            {
                // Formal Spanish "Inténtelo", matching XsdocExportBusy.
                return InstanceLanguage switch
                {
                    "English" => "Too many exports. Try again in a minute.",
                    "French" => "Trop d'exports. Réessayez dans une minute.",
                    "Spanish" => "Demasiadas exportaciones. Inténtelo de nuevo en un minuto.",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>View menu item showing the formatted surface.</summary>
        public string XsdocViewWysiwyg
        {
            // First of three view-mode labels (Formatted, Source, Split); XsdocSourceFallback
            // refers to the first two.
            get
            {
                // The French "Mise en forme" is a noun phrase where English uses an adjective.
                return InstanceLanguage switch
                {
                    "English" => "Formatted",
                    "French" => "Mise en forme",
                    "Spanish" => "Con formato",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>View menu item showing the document as text.</summary>
        public string XsdocViewSource
        {
            // English and French share "Source"; the Spanish "Código" is also the name
            // XsdocSourceFallback uses.
            get
            {
                // Still a switch, so an unknown language gives the marker.
                return InstanceLanguage switch
                {
                    "English" => "Source",
                    "French" => "Source",
                    "Spanish" => "Código",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>View menu item showing both views.</summary>
        public string XsdocViewSplit
        {
            // The French "Côte à côte" describes the layout ("side by side") rather than
            // translating "Split" word for word.
            get
            {
                // Single short phrase in each arm, sized for a menu item.
                return InstanceLanguage switch
                {
                    "English" => "Split",
                    "French" => "Côte à côte",
                    "Spanish" => "Dividida",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>View menu Zoom submenu.</summary>
        public string XsdocZoom
        {
            // Every arm returns "Zoom"; only unknown languages get a different result.
            get
            {
                // Heads the submenu holding XsdocZoomIn and XsdocZoomOut.
                return InstanceLanguage switch
                {
                    "English" => "Zoom",
                    "French" => "Zoom",
                    "Spanish" => "Zoom",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>View menu Zoom in item.</summary>
        public string XsdocZoomIn
        {
            // Spanish uses the single verb "Acercar", English and French a two-word phrase.
            get
            {
                // Pairs with XsdocZoomOut.
                return InstanceLanguage switch
                {
                    "English" => "Zoom in",
                    "French" => "Zoom avant",
                    "Spanish" => "Acercar",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>View menu Zoom out item.</summary>
        public string XsdocZoomOut
        {
            // Spanish "Alejar" is the counterpart of "Acercar" in XsdocZoomIn.
            get
            {
                // Same phrase shape as XsdocZoomIn in every arm.
                return InstanceLanguage switch
                {
                    "English" => "Zoom out",
                    "French" => "Zoom arrière",
                    "Spanish" => "Alejar",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>Bold button accessible name/tooltip.</summary>
        public string XsdocBold
        {
            // One of three formatting-button names (bold, italic, underline) that share this
            // shape.
            get
            {
                // Single words in every arm.
                return InstanceLanguage switch
                {
                    "English" => "Bold",
                    "French" => "Gras",
                    "Spanish" => "Negrita",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>Italic button accessible name/tooltip.</summary>
        public string XsdocItalic
        {
            // Single words in every arm.
            get
            {
                // Spanish "Cursiva", French "Italique".
                return InstanceLanguage switch
                {
                    "English" => "Italic",
                    "French" => "Italique",
                    "Spanish" => "Cursiva",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>Underline button accessible name/tooltip.</summary>
        public string XsdocUnderline
        {
            // French uses the adjective "Souligné", Spanish the noun "Subrayado".
            get
            {
                // Single words in every arm.
                return InstanceLanguage switch
                {
                    "English" => "Underline",
                    "French" => "Souligné",
                    "Spanish" => "Subrayado",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>Undo command accessible name.</summary>
        public string XsdocUndo
        {
            // French "Annuler" is also the verb that opens XsdocImageUploadCancel's French text
            // ("Annuler l'envoi").
            get
            {
                // Pairs with XsdocRedo.
                return InstanceLanguage switch
                {
                    "English" => "Undo",
                    "French" => "Annuler",
                    "Spanish" => "Deshacer",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>Redo command accessible name.</summary>
        public string XsdocRedo
        {
            // French "Rétablir" and Spanish "Rehacer" are the usual counterparts of the Undo
            // words.
            get
            {
                // Single words in every arm.
                return InstanceLanguage switch
                {
                    "English" => "Redo",
                    "French" => "Rétablir",
                    "Spanish" => "Rehacer",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>Font-family control accessible name.</summary>
        public string XsdocFont
        {
            // Returns the same text as XsdocFontPickerLabel in every arm; the two are separate
            // members, so changing one leaves the other unchanged.
            get
            {
                // French "Police", Spanish "Fuente".
                return InstanceLanguage switch
                {
                    "English" => "Font",
                    "French" => "Police",
                    "Spanish" => "Fuente",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>Font-size control accessible name.</summary>
        public string XsdocFontSize
        {
            // Builds on the XsdocFont words ("Taille de police", "Tamaño de fuente").
            get
            {
                // Noun phrase, no final period.
                return InstanceLanguage switch
                {
                    "English" => "Font size",
                    "French" => "Taille de police",
                    "Spanish" => "Tamaño de fuente",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>Text color control accessible name.</summary>
        public string XsdocTextColor
        {
            // Noun phrase in every arm.
            get
            {
                // French and Spanish put "text" after "color" ("Couleur du texte").
                return InstanceLanguage switch
                {
                    "English" => "Text color",
                    "French" => "Couleur du texte",
                    "Spanish" => "Color del texto",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>
        /// Expression-bodied font names with the same fallback as the block getters. XsdocFontSerif
        /// and XsdocFontCategorySerif return the same text in every arm, as do the Sans and Mono
        /// pairs, yet each is its own member.
        /// </summary>
        public string XsdocFontSerif => InstanceLanguage switch { "English" => "Serif", "French" => "Avec empattements", "Spanish" => "Con serifa", _ => "[NO TRANSLATION]" };
        public string XsdocFontSans => InstanceLanguage switch { "English" => "Sans serif", "French" => "Sans empattements", "Spanish" => "Sin serifa", _ => "[NO TRANSLATION]" };
        public string XsdocFontMono => InstanceLanguage switch { "English" => "Monospace", "French" => "Chasse fixe", "Spanish" => "Monoespaciada", _ => "[NO TRANSLATION]" };
        /// <summary>
        /// Category labels start here; only XsdocFontCategoryDisplay has no matching plain font
        /// member.
        /// </summary>
        public string XsdocFontCategorySerif => InstanceLanguage switch { "English" => "Serif", "French" => "Avec empattements", "Spanish" => "Con serifa", _ => "[NO TRANSLATION]" };
        public string XsdocFontCategorySans => InstanceLanguage switch { "English" => "Sans serif", "French" => "Sans empattements", "Spanish" => "Sin serifa", _ => "[NO TRANSLATION]" };
        public string XsdocFontCategoryMono => InstanceLanguage switch { "English" => "Monospace", "French" => "Chasse fixe", "Spanish" => "Monoespaciada", _ => "[NO TRANSLATION]" };
        /// <summary>
        /// The French "Affichage" is the same word as XsdocMenuView's French text; the Spanish arm
        /// uses "Decorativa".
        /// </summary>
        public string XsdocFontCategoryDisplay => InstanceLanguage switch { "English" => "Display", "French" => "Affichage", "Spanish" => "Decorativa", _ => "[NO TRANSLATION]" };

        /// <summary>
        /// Placeholder of the font picker's search field.
        /// </summary>
        public string XsdocFontSearch => InstanceLanguage switch
        {
            "English" => "Search fonts",
            "French" => "Rechercher une police",
            "Spanish" => "Buscar fuentes",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Same text as XsdocFontSearch in every arm; one is the search field's placeholder and
        /// this one is a separate member.
        /// </summary>
        public string XsdocFontSearchLabel => InstanceLanguage switch
        {
            "English" => "Search fonts",
            "French" => "Rechercher une police",
            "Spanish" => "Buscar fuentes",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>
        /// Shown text for an empty search result; a full phrase in each arm with no final period.
        /// </summary>
        public string XsdocFontNoMatch => InstanceLanguage switch
        {
            "English" => "No matching font",
            "French" => "Aucune police correspondante",
            "Spanish" => "Ninguna fuente coincide",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>Accessible name of the font-family picker button.</summary>
        public string XsdocFontPickerLabel => InstanceLanguage switch
        {
            "English" => "Font",
            "French" => "Police",
            "Spanish" => "Fuente",
            _ => "[NO TRANSLATION]"
        };

        /// <summary>Align-left button accessible name.</summary>
        public string XsdocAlignLeft
        {
            // First of four alignment names (left, center, right, justify).
            get
            {
                // Verb phrases in every arm.
                return InstanceLanguage switch
                {
                    "English" => "Align left",
                    "French" => "Aligner à gauche",
                    "Spanish" => "Alinear a la izquierda",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>Align-center button accessible name.</summary>
        public string XsdocAlignCenter
        {
            // English uses "Center" alone, while left and right use "Align …".
            get
            {
                // French "Centrer", Spanish "Centrar".
                return InstanceLanguage switch
                {
                    "English" => "Center",
                    "French" => "Centrer",
                    "Spanish" => "Centrar",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>Align-right button accessible name.</summary>
        public string XsdocAlignRight
        {
            // Mirrors XsdocAlignLeft with "droite"/"derecha".
            get
            {
                // Same phrase shape as XsdocAlignLeft.
                return InstanceLanguage switch
                {
                    "English" => "Align right",
                    "French" => "Aligner à droite",
                    "Spanish" => "Alinear a la derecha",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>Align-justify button accessible name.</summary>
        public string XsdocAlignJustify
        {
            // English "Justify", French "Justifier", Spanish "Justificar": single verbs in every
            // arm.
            get
            {
                // Single verbs in every arm.
                return InstanceLanguage switch
                {
                    "English" => "Justify",
                    "French" => "Justifier",
                    "Spanish" => "Justificar",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>Editor command re-fetching the document.</summary>
        public string XsdocReload
        {
            // The label whose action XsdocStatusConflict asks the user to take.
            get
            {
                // Single verbs in every arm.
                return InstanceLanguage switch
                {
                    "English" => "Reload",
                    "French" => "Recharger",
                    "Spanish" => "Recargar",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>Overflow command revealing further actions.</summary>
        public string XsdocMoreActions
        {
            // Noun phrase in every arm.
            get
            {
                // French elides "de" before the vowel ("Plus d'actions").
                return InstanceLanguage switch
                {
                    "English" => "More actions",
                    "French" => "Plus d'actions",
                    "Spanish" => "Más acciones",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>
        /// Page count in plural form; <see cref="XsdocPageCountOne"/> covers a single page.
        /// </summary>
        public string XsdocPageCount(decimal count)
        {
            // The method does not check count, so it returns the plural for any value; a single
            // page uses XsdocPageCountOne. Example: 12m gives "12 pages" in English and French and
            // "12 páginas" in Spanish.
            return InstanceLanguage switch
            {
                "English" => $"{count} pages",
                "French" => $"{count} pages",
                "Spanish" => $"{count} páginas",
                _ => "[NO TRANSLATION]"
            };
        }

        /// <summary>
        /// Page count for exactly one page.
        /// </summary>
        public string XsdocPageCountOne
        {
            // The "1" is written into the text rather than formatted from a decimal, so the
            // current culture does not change it.
            get
            {
                // Singular noun in every arm ("page", "página").
                return InstanceLanguage switch
                {
                    "English" => "1 page",
                    "French" => "1 page",
                    "Spanish" => "1 página",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>Status bar problem count label.</summary>
        public string XsdocProblemCount(decimal count)
        {
            // Example: 4m gives "4 problems", "4 problèmes" or "4 problemas"; count is formatted
            // by the current culture like the other counts.
            return InstanceLanguage switch
            {
                "English" => $"{count} problems",
                "French" => $"{count} problèmes",
                "Spanish" => $"{count} problemas",
                _ => "[NO TRANSLATION]"
            };
        }

        // ----- image insertion -----

        /// <summary>Image-upload failure naming the file.</summary>
        public string XsdocImageUploadFailed(string name)
        {
            // The name's position varies by arm: first in English and French, last in Spanish ("No
            // se pudo subir Notes.png."), which is why the whole sentence is chosen per language.
            return InstanceLanguage switch
            {
                "English" => $"{name} could not be uploaded.",
                "French" => $"{name} n'a pas pu être envoyé.",
                "Spanish" => $"No se pudo subir {name}.",
                _ => "[NO TRANSLATION]"
            };
        }

        /// <summary>Unsupported image type message.</summary>
        public string XsdocImageUnsupported
        {
            // The list of five formats is fixed text repeated in each arm; changing the accepted
            // formats means editing all three.
            get
            {
                // Format names stay the same in every arm; only the sentence around them is
                // translated.
                return InstanceLanguage switch
                {
                    "English" => "Use a PNG, JPEG, GIF, WebP or BMP image.",
                    "French" => "Utilisez une image PNG, JPEG, GIF, WebP ou BMP.",
                    "Spanish" => "Usa una imagen PNG, JPEG, GIF, WebP o BMP.",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>Image size limit message.</summary>
        public string XsdocImageTooLarge
        {
            // The 20 MB limit is written into each arm's text, not passed in like
            // XsdocImageLimit's count.
            get
            {
                // French uses "Mo" for megabytes; English and Spanish use "MB".
                return InstanceLanguage switch
                {
                    "English" => "Images must be 20 MB or smaller.",
                    "French" => "Les images doivent faire 20 Mo au maximum.",
                    "Spanish" => "Las imágenes deben ocupar 20 MB como máximo.",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>Per-document image cap message.</summary>
        public string XsdocImageLimit(decimal count)
        {
            // Example: count 50m gives "A document can contain at most 50 images."; this is the
            // total per document, while XsdocImageDropTooMany is the number per drop.
            return InstanceLanguage switch
            {
                "English" => $"A document can contain at most {count} images.",
                "French" => $"Un document peut contenir au plus {count} images.",
                "Spanish" => $"Un documento puede contener como máximo {count} imágenes.",
                _ => "[NO TRANSLATION]"
            };
        }

        /// <summary>Image pixel count limit message.</summary>
        public string XsdocImageTooManyPixels
        {
            // The 40-megapixel limit is fixed text in each arm, like the 20 MB in
            // XsdocImageTooLarge.
            get
            {
                // A pixel limit, separate from the file-size limit in XsdocImageTooLarge.
                return InstanceLanguage switch
                {
                    "English" => "This image is larger than 40 megapixels.",
                    "French" => "Cette image dépasse 40 mégapixels.",
                    "Spanish" => "Esta imagen supera los 40 megapíxeles.",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>
        /// Too many images dropped at once.
        /// </summary>
        public string XsdocImageDropTooMany(decimal count)
        {
            // Example: count 10m gives "You can add at most 10 images at a time."; only the number
            // comes from the caller.
            return InstanceLanguage switch
            {
                "English" => $"You can add at most {count} images at a time.",
                "French" => $"Vous pouvez ajouter au plus {count} images à la fois.",
                "Spanish" => $"Puedes añadir como máximo {count} imágenes a la vez.",
                _ => "[NO TRANSLATION]"
            };
        }

        /// <summary>
        /// The upload succeeded but the image could not be inserted.
        /// </summary>
        public string XsdocImageUploadedNotInserted
        {
            // Tells the user the upload itself worked, as against XsdocImageUploadFailed, where it
            // did not.
            get
            {
                // Past tense in both clauses of every arm.
                return InstanceLanguage switch
                {
                    "English" => "The image was uploaded but could not be inserted.",
                    "French" => "L'image a été envoyée mais n'a pas pu être insérée.",
                    "Spanish" => "La imagen se subió pero no se pudo insertar.",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>Cancel-upload button label.</summary>
        public string XsdocImageUploadCancel
        {
            // Verb phrase, no final period, like the other button labels.
            get
            {
                // French uses "l'envoi" and Spanish "la subida" for the upload.
                return InstanceLanguage switch
                {
                    "English" => "Cancel upload",
                    "French" => "Annuler l'envoi",
                    "Spanish" => "Cancelar la subida",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        // ----- section tools -----

        /// <summary>Accessible name of the section toolbar.</summary>
        public string XsdocSectionTools
        {
            // Names the whole toolbar; its buttons follow as separate members.
            get
            {
                // French and Spanish use "of section" phrasing ("de section", "de sección").
                return InstanceLanguage switch
                {
                    "English" => "Section tools",
                    "French" => "Outils de section",
                    "Spanish" => "Herramientas de sección",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>The section toolbar's select button.</summary>
        public string XsdocSectionSelect
        {
            // Verb plus article ("la section", "sección") varies by language.
            get
            {
                // Verb phrase in every arm.
                return InstanceLanguage switch
                {
                    "English" => "Select section",
                    "French" => "Sélectionner la section",
                    "Spanish" => "Seleccionar sección",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>The section toolbar's move-up button.</summary>
        public string XsdocSectionMoveUp
        {
            // Spanish uses the single verb "Subir", French the longer "Déplacer … vers le haut".
            get
            {
                // Pairs with XsdocSectionMoveDown.
                return InstanceLanguage switch
                {
                    "English" => "Move section up",
                    "French" => "Déplacer la section vers le haut",
                    "Spanish" => "Subir la sección",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>The section toolbar's move-down button.</summary>
        public string XsdocSectionMoveDown
        {
            // Spanish "Bajar" is the counterpart of "Subir" in XsdocSectionMoveUp.
            get
            {
                // Same phrase shape as XsdocSectionMoveUp.
                return InstanceLanguage switch
                {
                    "English" => "Move section down",
                    "French" => "Déplacer la section vers le bas",
                    "Spanish" => "Bajar la sección",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>The section toolbar's duplicate button.</summary>
        public string XsdocSectionDuplicate
        {
            // Verb phrase in every arm.
            get
            {
                // "Dupliquer" and "Duplicar" match the English verb.
                return InstanceLanguage switch
                {
                    "English" => "Duplicate section",
                    "French" => "Dupliquer la section",
                    "Spanish" => "Duplicar la sección",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>The section toolbar's delete button.</summary>
        public string XsdocSectionDelete
        {
            // French "Supprimer" and Spanish "Eliminar" are the same verbs used for deletion in
            // XsdocDocumentTrashed.
            get
            {
                // Verb phrase, no final period.
                return InstanceLanguage switch
                {
                    "English" => "Delete section",
                    "French" => "Supprimer la section",
                    "Spanish" => "Eliminar la sección",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>The section toolbar's style menu.</summary>
        public string XsdocSectionStyle
        {
            // Labels a menu rather than a single action, so it is a noun phrase in every arm.
            get
            {
                // French and Spanish put "section" after "style" with "de la".
                return InstanceLanguage switch
                {
                    "English" => "Section style",
                    "French" => "Style de la section",
                    "Spanish" => "Estilo de la sección",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
    }
}
