/*
 * Supplies localized labels for the document editor's section styling, floating layers, images and
 * toolbar, and for the profile-picture controls. Every property switches on InstanceLanguage and
 * returns the English, French or Spanish text. Any other value, including a different spelling or
 * case such as "english", yields "[NO TRANSLATION]". The two page methods also insert their
 * decimal argument into the chosen text. Adding a language means adding an arm to every property
 * here, or its screens show the marker.
 */
namespace PelvaVo.ResourceRepositories;

public partial class EntityLocales {
    /// <summary>
    /// Label for the section border thickness control; the border style choices follow as
    /// XsdocBorderSolid, XsdocBorderDashed and XsdocBorderDotted.
    /// </summary>
    public string XsdocSectionBorderWidth => InstanceLanguage switch {
        "English" => "Border width",
        "French" => "Épaisseur de la bordure",
        "Spanish" => "Grosor del borde",
        _ => "[NO TRANSLATION]"
    };

    public string XsdocSectionBorderStyle => InstanceLanguage switch {
        "English" => "Border style",
        "French" => "Style de la bordure",
        "Spanish" => "Estilo del borde",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The English text uses the British spelling "colour", as XsdocSectionBackground does.
    /// </summary>
    public string XsdocSectionBorderColor => InstanceLanguage switch {
        "English" => "Border colour",
        "French" => "Couleur de la bordure",
        "Spanish" => "Color del borde",
        _ => "[NO TRANSLATION]"
    };

    public string XsdocSectionBackground => InstanceLanguage switch {
        "English" => "Background colour",
        "French" => "Couleur de fond",
        "Spanish" => "Color de fondo",
        _ => "[NO TRANSLATION]"
    };

    public string XsdocSectionPadding => InstanceLanguage switch {
        "English" => "Padding",
        "French" => "Marge intérieure",
        "Spanish" => "Relleno",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Label for rounding a section's corners.
    /// </summary>
    public string XsdocSectionRadius => InstanceLanguage switch {
        "English" => "Corner radius",
        "French" => "Rayon des coins",
        "Spanish" => "Radio de las esquinas",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Names of the three border styles offered under XsdocSectionBorderStyle.
    /// </summary>
    public string XsdocBorderSolid => InstanceLanguage switch {
        "English" => "Solid",
        "French" => "Continue",
        "Spanish" => "Continuo",
        _ => "[NO TRANSLATION]"
    };

    public string XsdocBorderDashed => InstanceLanguage switch {
        "English" => "Dashed",
        "French" => "Tirets",
        "Spanish" => "Discontinuo",
        _ => "[NO TRANSLATION]"
    };

    public string XsdocBorderDotted => InstanceLanguage switch {
        "English" => "Dotted",
        "French" => "Pointillés",
        "Spanish" => "Punteado",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Label for sizing an image, with XsdocImageFitWidth as its fit-to-width option.
    /// </summary>
    public string XsdocImageWidth => InstanceLanguage switch {
        "English" => "Image width",
        "French" => "Largeur de l'image",
        "Spanish" => "Ancho de la imagen",
        _ => "[NO TRANSLATION]"
    };

    public string XsdocImageFitWidth => InstanceLanguage switch {
        "English" => "Fit width",
        "French" => "Ajuster à la largeur",
        "Spanish" => "Ajustar al ancho",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Paired with XsdocFloatToFlow: one label moves an element onto the layer above the text flow,
    /// and the other returns it to the flow.
    /// </summary>
    public string XsdocFloatToLayer => InstanceLanguage switch {
        "English" => "Move to layer above",
        "French" => "Déplacer sur la couche au-dessus",
        "Spanish" => "Mover a la capa superior",
        _ => "[NO TRANSLATION]"
    };

    public string XsdocFloatToFlow => InstanceLanguage switch {
        "English" => "Return to flow",
        "French" => "Revenir au flux",
        "Spanish" => "Volver al flujo",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Labels for raising and lowering a floating element one step in the stacking order.
    /// </summary>
    public string XsdocFloatForward => InstanceLanguage switch {
        "English" => "Bring forward",
        "French" => "Avancer",
        "Spanish" => "Traer adelante",
        _ => "[NO TRANSLATION]"
    };

    public string XsdocFloatBackward => InstanceLanguage switch {
        "English" => "Send backward",
        "French" => "Reculer",
        "Spanish" => "Enviar atrás",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The X and Y labels are the same in every language but still go through the switch, so an
    /// unsupported language shows the marker here too.
    /// </summary>
    public string XsdocFloatX => InstanceLanguage switch {
        "English" => "X",
        "French" => "X",
        "Spanish" => "X",
        _ => "[NO TRANSLATION]"
    };

    public string XsdocFloatY => InstanceLanguage switch {
        "English" => "Y",
        "French" => "Y",
        "Spanish" => "Y",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Width and height of a floating element, given as bare words, unlike XsdocImageWidth.
    /// </summary>
    public string XsdocFloatW => InstanceLanguage switch {
        "English" => "Width",
        "French" => "Largeur",
        "Spanish" => "Ancho",
        _ => "[NO TRANSLATION]"
    };

    public string XsdocFloatH => InstanceLanguage switch {
        "English" => "Height",
        "French" => "Hauteur",
        "Spanish" => "Alto",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// string.Format uses the current culture, and decimal keeps its scale. So 3m gives "Page 3",
    /// 3.0m gives "Page 3.0", and a culture with a comma separator turns 2.5m into "Page 2,5". An
    /// unsupported language returns the marker without the number.
    /// </summary>
    public string XsdocFloatPage(decimal page) => InstanceLanguage switch {
        "English" => string.Format("Page {0}", page),
        "French" => string.Format("Page {0}", page),
        "Spanish" => string.Format("Página {0}", page),
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Formats the page the same way as XsdocFloatPage, with a middle dot between the word for
    /// floating and the page part; French with page 2 gives "Flottant · page 2".
    /// </summary>
    public string XsdocFloatBadge(decimal page) => InstanceLanguage switch {
        "English" => string.Format("Floating · page {0}", page),
        "French" => string.Format("Flottant · page {0}", page),
        "Spanish" => string.Format("Flotante · página {0}", page),
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Placeholder text for an image that cannot be shown.
    /// </summary>
    public string XsdocImageUnavailable => InstanceLanguage switch {
        "English" => "Image unavailable",
        "French" => "Image indisponible",
        "Spanish" => "Imagen no disponible",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Shown while an image uploads; the trailing "…" is one ellipsis character, not three dots.
    /// </summary>
    public string XsdocImageUploading => InstanceLanguage switch {
        "English" => "Uploading image…",
        "French" => "Envoi de l'image…",
        "Spanish" => "Subiendo imagen…",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Labels for the document title field, the editor, its source view and the formatting toolbar.
    /// </summary>
    public string XsdocDocumentTitle => InstanceLanguage switch {
        "English" => "Document title",
        "French" => "Titre du document",
        "Spanish" => "Título del documento",
        _ => "[NO TRANSLATION]"
    };

    public string XsdocEditorLabel => InstanceLanguage switch {
        "English" => "Document editor",
        "French" => "Éditeur de document",
        "Spanish" => "Editor de documentos",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Spanish says "Código" (code) where English and French say source.
    /// </summary>
    public string XsdocSourceEditorLabel => InstanceLanguage switch {
        "English" => "Document source",
        "French" => "Source du document",
        "Spanish" => "Código del documento",
        _ => "[NO TRANSLATION]"
    };

    public string XsdocToolbarLabel => InstanceLanguage switch {
        "English" => "Formatting",
        "French" => "Mise en forme",
        "Spanish" => "Formato",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Paired labels for stepping the font size up and down.
    /// </summary>
    public string XsdocFontSizeIncrease => InstanceLanguage switch {
        "English" => "Increase font size",
        "French" => "Augmenter la taille de police",
        "Spanish" => "Aumentar el tamaño de fuente",
        _ => "[NO TRANSLATION]"
    };

    public string XsdocFontSizeDecrease => InstanceLanguage switch {
        "English" => "Decrease font size",
        "French" => "Diminuer la taille de police",
        "Spanish" => "Reducir el tamaño de fuente",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// "Auto" is identical in all three languages and names the automatic height option for a
    /// floating element.
    /// </summary>
    public string XsdocFloatHeightAuto => InstanceLanguage switch {
        "English" => "Auto",
        "French" => "Auto",
        "Spanish" => "Auto",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Paired with XsdocImageBackInLine: one frees an image from the text flow, and the other puts
    /// it back in line with the text.
    /// </summary>
    public string XsdocImageMoveFreely => InstanceLanguage switch {
        "English" => "Move freely",
        "French" => "Déplacer librement",
        "Spanish" => "Mover libremente",
        _ => "[NO TRANSLATION]"
    };

    public string XsdocImageBackInLine => InstanceLanguage switch {
        "English" => "Back in line",
        "French" => "Remettre dans le texte",
        "Spanish" => "Volver al texto",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The profile-picture group starts here: change, remove, confirmation, hint, errors and
    /// progress messages.
    /// </summary>
    public string ProfilePictureChange => InstanceLanguage switch {
        "English" => "Change picture",
        "French" => "Changer la photo",
        "Spanish" => "Cambiar la foto",
        _ => "[NO TRANSLATION]"
    };

    public string ProfilePictureRemove => InstanceLanguage switch {
        "English" => "Remove picture",
        "French" => "Supprimer la photo",
        "Spanish" => "Quitar la foto",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Confirmation question shown before removal, warning that anyone holding the link loses
    /// access. French puts a space before "?" and Spanish opens with "¿".
    /// </summary>
    public string ProfilePictureRemoveConfirm => InstanceLanguage switch {
        "English" => "Remove your profile picture? Anyone who had the link will no longer see it.",
        "French" => "Supprimer votre photo de profil ? Les personnes qui avaient le lien ne la verront plus.",
        "Spanish" => "¿Quitar tu foto de perfil? Quienes tenían el enlace ya no la verán.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// The 8 MB figure is written into the text of both this hint and ProfilePictureTooLarge in all
    /// three languages, so changing the limit means editing six strings.
    /// </summary>
    public string ProfilePictureHint => InstanceLanguage switch {
        "English" => "PNG, JPEG or WebP, up to 8 MB. Your profile picture is visible to anyone with the link.",
        "French" => "PNG, JPEG ou WebP, 8 Mo maximum. Votre photo de profil est visible par toute personne disposant du lien.",
        "Spanish" => "PNG, JPEG o WebP, hasta 8 MB. Tu foto de perfil es visible para cualquiera que tenga el enlace.",
        _ => "[NO TRANSLATION]"
    };

    public string ProfilePictureTooLarge => InstanceLanguage switch {
        "English" => "That picture is larger than 8 MB.",
        "French" => "Cette photo dépasse 8 Mo.",
        "Spanish" => "Esa foto supera los 8 MB.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Error shown when the user belongs to no organization; ProfilePictureNoNamespace covers an
    /// organization that has no workspace.
    /// </summary>
    public string ProfilePictureNoOrg => InstanceLanguage switch {
        "English" => "Create or join an organization before setting a profile picture.",
        "French" => "Créez ou rejoignez une organisation avant de définir une photo de profil.",
        "Spanish" => "Crea o únete a una organización antes de definir una foto de perfil.",
        _ => "[NO TRANSLATION]"
    };

    public string ProfilePictureNoNamespace => InstanceLanguage switch {
        "English" => "Your organization has no workspace yet, so a profile picture cannot be stored.",
        "French" => "Votre organisation n'a pas encore d'espace de travail, la photo de profil ne peut pas être enregistrée.",
        "Spanish" => "Tu organización aún no tiene un espacio de trabajo, así que no se puede guardar una foto de perfil.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Generic failure message asking the user to retry.
    /// </summary>
    public string ProfilePictureTryAgain => InstanceLanguage switch {
        "English" => "Could not save your profile picture. Please try again.",
        "French" => "Impossible d'enregistrer votre photo de profil. Veuillez réessayer.",
        "Spanish" => "No se pudo guardar tu foto de perfil. Inténtalo de nuevo.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Success messages after saving and after removing a picture.
    /// </summary>
    public string ProfilePictureSaved => InstanceLanguage switch {
        "English" => "Profile picture updated.",
        "French" => "Photo de profil mise à jour.",
        "Spanish" => "Foto de perfil actualizada.",
        _ => "[NO TRANSLATION]"
    };

    public string ProfilePictureRemoved => InstanceLanguage switch {
        "English" => "Profile picture removed.",
        "French" => "Photo de profil supprimée.",
        "Spanish" => "Foto de perfil eliminada.",
        _ => "[NO TRANSLATION]"
    };

    /// <summary>
    /// Progress messages; like XsdocImageUploading, each ends with a single ellipsis character.
    /// </summary>
    public string ProfilePictureUploading => InstanceLanguage switch {
        "English" => "Uploading picture…",
        "French" => "Envoi de la photo…",
        "Spanish" => "Subiendo la foto…",
        _ => "[NO TRANSLATION]"
    };

    public string ProfilePictureRemoving => InstanceLanguage switch {
        "English" => "Removing picture…",
        "French" => "Suppression de la photo…",
        "Spanish" => "Quitando la foto…",
        _ => "[NO TRANSLATION]"
    };
}
