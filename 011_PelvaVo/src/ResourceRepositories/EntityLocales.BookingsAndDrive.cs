/*
 * Returns fixed interface text in English, French or Spanish, one get-only property or method per
 * phrase, for boards, bookings schedules and calendar connections, Drive files and chat servers.
 * Every member switches on the string InstanceLanguage from the same partial class and picks the
 * arm whose label equals it exactly. Any other value, including null or a different casing, falls
 * to the discard arm and yields the marker "[NO TRANSLATION]". No member keeps state or caches a
 * result, so members can be read in any order and each read reflects the current InstanceLanguage.
 * The few methods add a caller-supplied number or identifier to the text.
 */
using System;
using System.Collections.Generic;

namespace PelvaVo.ResourceRepositories
{
    public partial class EntityLocales
    {
        /// <summary>
        /// The expression body runs the switch again on every read, so changing InstanceLanguage
        /// changes the next result with no reset step. String patterns match with case-sensitive
        /// ordinal equality: "English" gives "Create board", while "english", "en" or null all
        /// reach the discard arm and return "[NO TRANSLATION]". A new language therefore needs an
        /// arm added here and in every other member. Any member left without the arm returns the
        /// marker for that language.
        /// </summary>
        public string CreateBoard =>
            InstanceLanguage switch
            {
                "English" => "Create board",
                "French" => "Créer un tableau",
                "Spanish" => "Crear tablero",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// The decimal is formatted by string interpolation with the current thread culture, not
        /// with InstanceLanguage. As a result, 2.5m can print as "2.5 colonnes" or "2,5 columns",
        /// depending on the culture. Decimal scale is kept, so 4.0m gives "4.0 columns" and 4m
        /// gives "4 columns". The wording is fixed, and only the number in front of it varies.
        /// </summary>
        public string BoardColumnCount(decimal count) =>
            InstanceLanguage switch
            {
                "English" => $"{count} columns",
                "French" => $"{count} colonnes",
                "Spanish" => $"{count} columnas",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Same lookup as CreateBoard. Only the three exact labels produce text.
        /// </summary>
        public string CreateCard =>
            InstanceLanguage switch
            {
                "English" => "Create card",
                "French" => "Créer une carte",
                "Spanish" => "Crear tarjeta",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// All three arms return the same word. They are still listed one by one so that an
        /// unsupported language gets "[NO TRANSLATION]" and not "Sprint". Collapsing them into the
        /// discard arm would change what unknown languages see.
        /// </summary>
        public string Sprint =>
            InstanceLanguage switch
            {
                "English" => "Sprint",
                "French" => "Sprint",
                "Spanish" => "Sprint",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Plural label. Unknown languages fall back to the marker as everywhere else.
        /// </summary>
        public string TasksBoards =>
            InstanceLanguage switch
            {
                "English" => "Tasks boards",
                "French" => "Tableaux de tâches",
                "Spanish" => "Tableros de tareas",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Fixed label with no parameters. The French arm is the longest of the three.
        /// </summary>
        public string TasksAdmin =>
            InstanceLanguage switch
            {
                "English" => "Tasks admin",
                "French" => "Administration des tâches",
                "Spanish" => "Administración de tareas",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// First member of the bookings group. The members from here to
        /// BookingsCustomerSavedSnapshotNote all return bookings wording.
        /// </summary>
        public string Bookings =>
            InstanceLanguage switch
            {
                "English" => "Bookings",
                "French" => "Réservations",
                "Spanish" => "Reservas",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Plural form. BookingsCalendarConnection further down holds the singular.
        /// </summary>
        public string BookingsCalendarConnections =>
            InstanceLanguage switch
            {
                "English" => "Calendar connections",
                "French" => "Connexions calendrier",
                "Spanish" => "Conexiones de calendario",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Plural schedules label. BookingsSchedule returns the singular.
        /// </summary>
        public string BookingsSchedules =>
            InstanceLanguage switch
            {
                "English" => "Schedules",
                "French" => "Horaires",
                "Spanish" => "Horarios",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// The provider name stays the same in every arm. Only the verb is translated.
        /// </summary>
        public string BookingsConnectGoogle =>
            InstanceLanguage switch
            {
                "English" => "Connect Google",
                "French" => "Connecter Google",
                "Spanish" => "Conectar Google",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Counterpart of BookingsConnectGoogle, with the same structure.
        /// </summary>
        public string BookingsConnectMicrosoft =>
            InstanceLanguage switch
            {
                "English" => "Connect Microsoft",
                "French" => "Connecter Microsoft",
                "Spanish" => "Conectar Microsoft",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// A single verb. No connection state is consulted to choose the text.
        /// </summary>
        public string BookingsReauth =>
            InstanceLanguage switch
            {
                "English" => "Reauthorize",
                "French" => "Réautoriser",
                "Spanish" => "Reautorizar",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Short action label. The longer confirmation text is in BookingsRevokeConnectionConfirm.
        /// </summary>
        public string BookingsRevokeConnection =>
            InstanceLanguage switch
            {
                "English" => "Revoke connection",
                "French" => "Révoquer la connexion",
                "Spanish" => "Revocar conexión",
                _ => "[NO TRANSLATION]",
            };
        public string BookingsRevokeConnectionConfirm =>
            InstanceLanguage switch
            {
                "English" => "Revoke this calendar connection? Schedules that use it must be reassigned or deleted first.",
                "French" => "Révoquer cette connexion calendrier\u00A0? Les horaires qui l’utilisent doivent d’abord être réassignés ou supprimés.",
                "Spanish" => "¿Revocar esta conexión de calendario? Primero debe reasignar o eliminar los horarios que la usan.",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Label for a new item. BookingsEditSchedule covers the edit case.
        /// </summary>
        public string BookingsNewSchedule =>
            InstanceLanguage switch
            {
                "English" => "New schedule",
                "French" => "Nouvel horaire",
                "Spanish" => "Nuevo horario",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// The French arm uses the typographic apostrophe ’ in "l’horaire".
        /// </summary>
        public string BookingsEditSchedule =>
            InstanceLanguage switch
            {
                "English" => "Edit schedule",
                "French" => "Modifier l’horaire",
                "Spanish" => "Editar horario",
                _ => "[NO TRANSLATION]",
            };
        public string BookingsDeleteScheduleConfirm =>
            InstanceLanguage switch
            {
                "English" => "Delete this schedule? Its public booking link will stop working.",
                "French" => "Supprimer cet horaire\u00A0? Son lien public de réservation ne fonctionnera plus.",
                "Spanish" => "¿Eliminar este horario? Su enlace público de reserva dejará de funcionar.",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Singular of BookingsCalendarConnections.
        /// </summary>
        public string BookingsCalendarConnection =>
            InstanceLanguage switch
            {
                "English" => "Calendar connection",
                "French" => "Connexion calendrier",
                "Spanish" => "Conexión de calendario",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Label only. No time-zone value is read or checked here.
        /// </summary>
        public string BookingsTimeZone =>
            InstanceLanguage switch
            {
                "English" => "Time zone",
                "French" => "Fuseau horaire",
                "Spanish" => "Zona horaria",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Label text only. No range or unit check on the number of days happens in this member.
        /// </summary>
        public string BookingsMaxLookaheadDays =>
            InstanceLanguage switch
            {
                "English" => "Lookahead days",
                "French" => "Jours d’anticipation",
                "Spanish" => "Días de anticipación",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// The unit is written into the label in every language, so a value shown next to it is
        /// expected in minutes.
        /// </summary>
        public string BookingsMeetingDurationMinutes =>
            InstanceLanguage switch
            {
                "English" => "Meeting duration (minutes)",
                "French" => "Durée de rendez-vous (minutes)",
                "Spanish" => "Duración de la reunión (minutos)",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Fixed label. It returns the same text whatever the configured maximum is.
        /// </summary>
        public string BookingsMaxMeetingsPerSlot =>
            InstanceLanguage switch
            {
                "English" => "Max meetings per slot",
                "French" => "Rendez-vous max par créneau",
                "Spanish" => "Máximo de reuniones por franja",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Returns the label only. No link is built here.
        /// </summary>
        public string BookingsPublicBookingLink =>
            InstanceLanguage switch
            {
                "English" => "Public booking link",
                "French" => "Lien public de réservation",
                "Spanish" => "Enlace público de reserva",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Active, revoked and error status labels follow. Nothing in this file maps a status value
        /// to one of them. The reader of the status has to choose the property.
        /// </summary>
        public string BookingsConnectionStatusActive =>
            InstanceLanguage switch
            {
                "English" => "Active",
                "French" => "Actif",
                "Spanish" => "Activa",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// One of three status labels. Unknown languages still get the marker.
        /// </summary>
        public string BookingsConnectionStatusRevoked =>
            InstanceLanguage switch
            {
                "English" => "Revoked",
                "French" => "Révoqué",
                "Spanish" => "Revocada",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// English and Spanish arms share the same word, but each arm is kept so unknown languages
        /// get the marker.
        /// </summary>
        public string BookingsConnectionStatusError =>
            InstanceLanguage switch
            {
                "English" => "Error",
                "French" => "Erreur",
                "Spanish" => "Error",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Fixed success text. It does not depend on which provider was connected.
        /// </summary>
        public string BookingsOAuthComplete =>
            InstanceLanguage switch
            {
                "English" => "Calendar connected",
                "French" => "Calendrier connecté",
                "Spanish" => "Calendario conectado",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Identical in all three languages. Listing the arms keeps the "[NO TRANSLATION]" fallback
        /// for other languages.
        /// </summary>
        public string BookingsProviderGoogle =>
            InstanceLanguage switch
            {
                "English" => "Google",
                "French" => "Google",
                "Spanish" => "Google",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Same pattern as BookingsProviderGoogle.
        /// </summary>
        public string BookingsProviderMicrosoft =>
            InstanceLanguage switch
            {
                "English" => "Microsoft",
                "French" => "Microsoft",
                "Spanish" => "Microsoft",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Start of seven weekday properties, from Sunday to Saturday. Each returns a capitalized
        /// name in all three languages. They are separate properties, so no ordering or index
        /// lookup exists in this file.
        /// </summary>
        public string BookingsDaySunday =>
            InstanceLanguage switch
            {
                "English" => "Sunday",
                "French" => "Dimanche",
                "Spanish" => "Domingo",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Second weekday. Same pattern as BookingsDaySunday.
        /// </summary>
        public string BookingsDayMonday =>
            InstanceLanguage switch
            {
                "English" => "Monday",
                "French" => "Lundi",
                "Spanish" => "Lunes",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Weekday label. No culture data is used; the name is a literal per language.
        /// </summary>
        public string BookingsDayTuesday =>
            InstanceLanguage switch
            {
                "English" => "Tuesday",
                "French" => "Mardi",
                "Spanish" => "Martes",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// The Spanish arm carries an accented "é".
        /// </summary>
        public string BookingsDayWednesday =>
            InstanceLanguage switch
            {
                "English" => "Wednesday",
                "French" => "Mercredi",
                "Spanish" => "Miércoles",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Weekday literal.
        /// </summary>
        public string BookingsDayThursday =>
            InstanceLanguage switch
            {
                "English" => "Thursday",
                "French" => "Jeudi",
                "Spanish" => "Jueves",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Weekday literal.
        /// </summary>
        public string BookingsDayFriday =>
            InstanceLanguage switch
            {
                "English" => "Friday",
                "French" => "Vendredi",
                "Spanish" => "Viernes",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Last of the weekday properties. The Spanish arm carries "á".
        /// </summary>
        public string BookingsDaySaturday =>
            InstanceLanguage switch
            {
                "English" => "Saturday",
                "French" => "Samedi",
                "Spanish" => "Sábado",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Label paired with BookingsOpenEndMinutes. Both state minutes as the unit, and neither
        /// converts or validates a value.
        /// </summary>
        public string BookingsOpenStartMinutes =>
            InstanceLanguage switch
            {
                "English" => "Open start (minutes)",
                "French" => "Début d’ouverture (minutes)",
                "Spanish" => "Inicio de apertura (minutos)",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Counterpart of BookingsOpenStartMinutes, with the same unit wording.
        /// </summary>
        public string BookingsOpenEndMinutes =>
            InstanceLanguage switch
            {
                "English" => "Open end (minutes)",
                "French" => "Fin d’ouverture (minutes)",
                "Spanish" => "Fin de apertura (minutos)",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Plain noun. BookingsLinkedCalendar adds a qualifier.
        /// </summary>
        public string BookingsCalendar =>
            InstanceLanguage switch
            {
                "English" => "Calendar",
                "French" => "Calendrier",
                "Spanish" => "Calendario",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Fixed label. Its French and Spanish arms add accented characters.
        /// </summary>
        public string BookingsLinkedCalendar =>
            InstanceLanguage switch
            {
                "English" => "Linked calendar",
                "French" => "Calendrier lié",
                "Spanish" => "Calendario vinculado",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Singular of BookingsSchedules.
        /// </summary>
        public string BookingsSchedule =>
            InstanceLanguage switch
            {
                "English" => "Schedule",
                "French" => "Horaire",
                "Spanish" => "Horario",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Empty-state sentence. All three arms refer to a settings area by name.
        /// </summary>
        public string BookingsNoSchedulesYet =>
            InstanceLanguage switch
            {
                "English" => "No booking schedules yet. Create one in Settings.",
                "French" => "Aucun horaire de réservation pour le moment. Créez-en un dans les paramètres.",
                "Spanish" => "Aún no hay horarios de reserva. Cree uno en Configuración.",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Empty-state text for the week range. BookingsNoBookingsThisMonth is the month
        /// counterpart.
        /// </summary>
        public string BookingsNoBookingsThisWeek =>
            InstanceLanguage switch
            {
                "English" => "No bookings this week.",
                "French" => "Aucune réservation cette semaine.",
                "Spanish" => "No hay reservas esta semana.",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Month empty-state text, parallel to the week version.
        /// </summary>
        public string BookingsNoBookingsThisMonth =>
            InstanceLanguage switch
            {
                "English" => "No bookings this month.",
                "French" => "Aucune réservation ce mois-ci.",
                "Spanish" => "No hay reservas este mes.",
                _ => "[NO TRANSLATION]",
            };
        public string BookingsTimesShownLocal(string timeZoneId) =>
            InstanceLanguage switch
            {
                "English" => $"Times are shown in your local time. Schedule time zone: {timeZoneId}",
                "French" => $"Les heures sont affichées dans votre heure locale. Fuseau horaire de l’horaire\u00A0: {timeZoneId}",
                "Spanish" => $"Las horas se muestran en su hora local. Zona horaria del horario: {timeZoneId}",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Short label. BookingsViewMonth is the alternative view label.
        /// </summary>
        public string BookingsViewWeek =>
            InstanceLanguage switch
            {
                "English" => "Week",
                "French" => "Semaine",
                "Spanish" => "Semana",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Short label for the month view.
        /// </summary>
        public string BookingsViewMonth =>
            InstanceLanguage switch
            {
                "English" => "Month",
                "French" => "Mois",
                "Spanish" => "Mes",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Navigation label. NextWeek is its pair.
        /// </summary>
        public string PreviousWeek =>
            InstanceLanguage switch
            {
                "English" => "Previous week",
                "French" => "Semaine précédente",
                "Spanish" => "Semana anterior",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Pair of PreviousWeek.
        /// </summary>
        public string NextWeek =>
            InstanceLanguage switch
            {
                "English" => "Next week",
                "French" => "Semaine suivante",
                "Spanish" => "Semana siguiente",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Month navigation label. NextMonth is its pair.
        /// </summary>
        public string PreviousMonth =>
            InstanceLanguage switch
            {
                "English" => "Previous month",
                "French" => "Mois précédent",
                "Spanish" => "Mes anterior",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Pair of PreviousMonth.
        /// </summary>
        public string NextMonth =>
            InstanceLanguage switch
            {
                "English" => "Next month",
                "French" => "Mois suivant",
                "Spanish" => "Mes siguiente",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Column-style label with no parameters.
        /// </summary>
        public string BookingsTime =>
            InstanceLanguage switch
            {
                "English" => "Time",
                "French" => "Heure",
                "Spanish" => "Hora",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Label only. BookingsDurationValue just below formats the number.
        /// </summary>
        public string BookingsDuration =>
            InstanceLanguage switch
            {
                "English" => "Duration",
                "French" => "Durée",
                "Spanish" => "Duración",
                _ => "[NO TRANSLATION]",
            };
        // {0} = minutes
        public string BookingsDurationValue(decimal minutes) =>
            InstanceLanguage switch
            {
                "English" => $"{minutes} min",
                "French" => $"{minutes} min",
                "Spanish" => $"{minutes} min",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// The French and Spanish arms end in a preposition ("le", "el") that expects a date to
        /// follow.
        /// </summary>
        public string BookingsBookedAt =>
            InstanceLanguage switch
            {
                "English" => "Booked at",
                "French" => "Réservé le",
                "Spanish" => "Reservado el",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// The French and Spanish arms use feminine forms, which agree with "réservation" and
        /// "reserva".
        /// </summary>
        public string BookingsStatusConfirmed =>
            InstanceLanguage switch
            {
                "English" => "Confirmed",
                "French" => "Confirmée",
                "Spanish" => "Confirmada",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// The count is printed as passed, with no clamping or plural choice. 5m gives "5 more
        /// bookings", 0m gives "0 more bookings" and -1m gives "-1 more bookings". Formatting
        /// follows the current thread culture, as in BoardColumnCount.
        /// </summary>
        public string BookingsMoreBookings(decimal count) =>
            InstanceLanguage switch
            {
                "English" => $"{count} more bookings",
                "French" => $"{count} réservations de plus",
                "Spanish" => $"{count} reservas más",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// Same formatting rules as BookingsMoreBookings. 12m gives "12 bookings", and 12.50m keeps
        /// its scale as "12.50 bookings".
        /// </summary>
        public string BookingsBookingCount(decimal count) =>
            InstanceLanguage switch
            {
                "English" => $"{count} bookings",
                "French" => $"{count} réservations",
                "Spanish" => $"{count} reservas",
                _ => "[NO TRANSLATION]",
            };
        /// <summary>
        /// The sentence says the booking keeps the contact details given at booking time rather
        /// than the updated customer record. It is static text; nothing in this member reads or
        /// compares either record.
        /// </summary>
        public string BookingsCustomerSavedSnapshotNote =>
            InstanceLanguage switch
            {
                "English" => "Customer updated. This booking keeps the contact details given when it was booked.",
                "French" => "Client mis à jour. Cette réservation conserve les coordonnées données lors de la réservation.",
                "Spanish" => "Cliente actualizado. Esta reserva conserva los datos de contacto indicados al reservar.",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Outside the bookings group. The French arm uses the straight apostrophe ', unlike the ’
        /// used by most French arms above.
        /// </summary>
        public string DueDate =>
            InstanceLanguage switch
            {
                "English" => "Due date",
                "French" => "Date d'échéance",
                "Spanish" => "Fecha de vencimiento",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Identical in all three languages. The arms keep the marker fallback for other languages.
        /// </summary>
        public string Drive =>
            InstanceLanguage switch
            {
                "English" => "Drive",
                "French" => "Drive",
                "Spanish" => "Drive",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// "Drive" is kept untranslated inside each sentence.
        /// </summary>
        public string SaveToDrive =>
            InstanceLanguage switch
            {
                "English" => "Save to Drive",
                "French" => "Enregistrer dans Drive",
                "Spanish" => "Guardar en Drive",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Fixed label. No search term is inserted.
        /// </summary>
        public string SearchDriveFiles =>
            InstanceLanguage switch
            {
                "English" => "Search Drive files",
                "French" => "Rechercher des fichiers Drive",
                "Spanish" => "Buscar archivos de Drive",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Empty-result text. DriveSearchResultsTruncated covers the case where results are cut
        /// off.
        /// </summary>
        public string NoDriveSearchResults =>
            InstanceLanguage switch
            {
                "English" => "No files matched your search.",
                "French" => "Aucun fichier ne correspond à votre recherche.",
                "Spanish" => "Ningún archivo coincide con la búsqueda.",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Text for results cut off at some limit. The limit is not part of the string, so the text
        /// is the same whatever the cut-off is.
        /// </summary>
        public string DriveSearchResultsTruncated =>
            InstanceLanguage switch
            {
                "English" => "Only the first matching results are shown. Refine your search to see more.",
                "French" => "Seuls les premiers résultats correspondants sont affichés. Affinez votre recherche pour en voir davantage.",
                "Spanish" => "Solo se muestran los primeros resultados coincidentes. Refina la búsqueda para ver más.",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Fixed status text. It takes no error detail or code.
        /// </summary>
        public string DriveDownOrUnderMaintenance =>
            InstanceLanguage switch
            {
                "English" => "Drive is down or under maintenance",
                "French" => "Drive est hors service ou en maintenance",
                "Spanish" => "Drive no está disponible o en mantenimiento",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Title of a three-part set: this title, DriveQuotaExceededBody and
        /// DriveQuotaExceededUpgrade. Each must be read separately.
        /// </summary>
        public string DriveQuotaExceededTitle =>
            InstanceLanguage switch
            {
                "English" => "Storage limit reached",
                "French" => "Limite de stockage atteinte",
                "Spanish" => "Límite de almacenamiento alcanzado",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Body text of the quota set. No quota or file size is inserted, so the text is the same
        /// for any overrun.
        /// </summary>
        public string DriveQuotaExceededBody =>
            InstanceLanguage switch
            {
                "English" => "This upload would exceed your Drive storage allowance. Upgrade Drive to add more storage.",
                "French" => "Ce téléversement dépasserait votre quota de stockage Drive. Mettez à niveau Drive pour obtenir plus d’espace.",
                "Spanish" => "Esta carga superaría su cuota de almacenamiento de Drive. Actualice Drive para obtener más espacio.",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Action label of the quota set. The Spanish word is the same as a generic "update".
        /// </summary>
        public string DriveQuotaExceededUpgrade =>
            InstanceLanguage switch
            {
                "English" => "Upgrade",
                "French" => "Mettre à niveau",
                "Spanish" => "Actualizar",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Plain noun with no parameters.
        /// </summary>
        public string Trash =>
            InstanceLanguage switch
            {
                "English" => "Trash",
                "French" => "Corbeille",
                "Spanish" => "Papelera",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Verb label. The French and Spanish arms share the same stem.
        /// </summary>
        public string Restore =>
            InstanceLanguage switch
            {
                "English" => "Restore",
                "French" => "Restaurer",
                "Spanish" => "Restaurar",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Action label. The longer warning is ConfirmDeletePermanently.
        /// </summary>
        public string DeletePermanently =>
            InstanceLanguage switch
            {
                "English" => "Delete permanently",
                "French" => "Supprimer définitivement",
                "Spanish" => "Eliminar permanentemente",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Fixed sentence. No file name is inserted, so it reads the same for any file.
        /// </summary>
        public string ConfirmDeletePermanently =>
            InstanceLanguage switch
            {
                "English" => "Confirm that you want to permanently delete this file. This cannot be undone.",
                "French" => "Confirmez que vous souhaitez supprimer définitivement ce fichier. Cette action est irréversible.",
                "Spanish" => "Confirme que desea eliminar permanentemente este archivo. Esta acción no se puede deshacer.",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Label only. The sort keys are separate properties, such as Size and DateModified.
        /// </summary>
        public string SortBy =>
            InstanceLanguage switch
            {
                "English" => "Sort by",
                "French" => "Trier par",
                "Spanish" => "Ordenar por",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Label only. No size formatting happens here.
        /// </summary>
        public string Size =>
            InstanceLanguage switch
            {
                "English" => "Size",
                "French" => "Taille",
                "Spanish" => "Tamaño",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Label only. No date formatting happens here.
        /// </summary>
        public string DateModified =>
            InstanceLanguage switch
            {
                "English" => "Date modified",
                "French" => "Date de modification",
                "Spanish" => "Fecha de modificación",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Heading-style label.
        /// </summary>
        public string FileInformation =>
            InstanceLanguage switch
            {
                "English" => "File information",
                "French" => "Informations sur le fichier",
                "Spanish" => "Información del archivo",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Label only. No content type value is inserted.
        /// </summary>
        public string ContentType =>
            InstanceLanguage switch
            {
                "English" => "Content type",
                "French" => "Type de contenu",
                "Spanish" => "Tipo de contenido",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Adjective label in masculine form in French and Spanish.
        /// </summary>
        public string Encrypted =>
            InstanceLanguage switch
            {
                "English" => "Encrypted",
                "French" => "Chiffré",
                "Spanish" => "Cifrado",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Masculine past participle in French and Spanish.
        /// </summary>
        public string Created =>
            InstanceLanguage switch
            {
                "English" => "Created",
                "French" => "Créé",
                "Spanish" => "Creado",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Identical in all three languages. This starts the chat group, which runs to the end of
        /// the file.
        /// </summary>
        public string Chat =>
            InstanceLanguage switch
            {
                "English" => "Chat",
                "French" => "Chat",
                "Spanish" => "Chat",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// CreateLocalServer and the mode labels below provide related wording.
        /// </summary>
        public string CreateServer =>
            InstanceLanguage switch
            {
                "English" => "Create server",
                "French" => "Créer un serveur",
                "Spanish" => "Crear servidor",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// A longer variant of CreateServer that adds the word for local.
        /// </summary>
        public string CreateLocalServer =>
            InstanceLanguage switch
            {
                "English" => "Create local server",
                "French" => "Créer un serveur local",
                "Spanish" => "Crear servidor local",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Mode label that is the same word in all three languages. ChatCreateModeCloud is its
        /// pair.
        /// </summary>
        public string ChatCreateModeLocal =>
            InstanceLanguage switch
            {
                "English" => "Local",
                "French" => "Local",
                "Spanish" => "Local",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Pair of ChatCreateModeLocal. Only the Spanish arm differs from English.
        /// </summary>
        public string ChatCreateModeCloud =>
            InstanceLanguage switch
            {
                "English" => "Cloud",
                "French" => "Cloud",
                "Spanish" => "Nube",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Heading for the local/cloud choice labels above.
        /// </summary>
        public string ChatCreateModeLabel =>
            InstanceLanguage switch
            {
                "English" => "Server location",
                "French" => "Emplacement du serveur",
                "Spanish" => "Ubicación del servidor",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// The string is not interpolated, so "{0}" stays as literal text in the result. A value
        /// appears there only if the result is passed as a composite format, for example
        /// string.Format(text, 42) giving "Publishing server image… (42)". The "[NO TRANSLATION]"
        /// arm has no placeholder, so formatting it returns the marker unchanged. The … is a single
        /// ellipsis character, not three dots.
        /// </summary>
        public string ChatCreatePublishingImage =>
            InstanceLanguage switch
            {
                "English" => "Publishing server image… ({0})",
                "French" => "Publication de l'image serveur… ({0})",
                "Spanish" => "Publicando la imagen del servidor… ({0})",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Failure text stating that no server was created. ChatCreatePublishImageTimedOut is the
        /// timeout case.
        /// </summary>
        public string ChatCreatePublishImageFailed =>
            InstanceLanguage switch
            {
                "English" => "Publishing the server image failed. No server was created.",
                "French" => "La publication de l'image serveur a échoué. Aucun serveur n'a été créé.",
                "Spanish" => "La publicación de la imagen del servidor falló. No se creó ningún servidor.",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Timeout counterpart of ChatCreatePublishImageFailed, with the same second sentence.
        /// </summary>
        public string ChatCreatePublishImageTimedOut =>
            InstanceLanguage switch
            {
                "English" => "Publishing the server image timed out. No server was created.",
                "French" => "La publication de l'image serveur a expiré. Aucun serveur n'a été créé.",
                "Spanish" => "La publicación de la imagen del servidor agotó el tiempo. No se creó ningún servidor.",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Action label. ChatCreateOrJoinHint gives the fuller prompt.
        /// </summary>
        public string JoinServer =>
            InstanceLanguage switch
            {
                "English" => "Join server",
                "French" => "Rejoindre un serveur",
                "Spanish" => "Unirse a un servidor",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Prompt text naming both actions. No invite data is inserted.
        /// </summary>
        public string ChatCreateOrJoinHint =>
            InstanceLanguage switch
            {
                "English" => "Create a new chat server or join one with an invite.",
                "French" => "Créez un nouveau serveur de chat ou rejoignez-en un avec une invitation.",
                "Spanish" => "Cree un nuevo servidor de chat o únase a uno con una invitación.",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// VelleRex is a product name and is left untranslated in every language.
        /// </summary>
        public string ChatVelleRexHomeTitle =>
            InstanceLanguage switch
            {
                "English" => "Welcome to VelleRex",
                "French" => "Bienvenue sur VelleRex",
                "Spanish" => "Le damos la bienvenida a VelleRex",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Empty-state text that follows ChatVelleRexHomeTitle. It takes no server count.
        /// </summary>
        public string ChatVelleRexHomeHint =>
            InstanceLanguage switch
            {
                "English" => "You haven't joined any servers yet. Create one, or join with an invite.",
                "French" => "Vous n'avez encore rejoint aucun serveur. Créez-en un ou rejoignez-en un avec une invitation.",
                "Spanish" => "Aún no se ha unido a ningún servidor. Cree uno o únase con una invitación.",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// The French and Spanish arms translate as a task list.
        /// </summary>
        public string ChatTodo =>
            InstanceLanguage switch
            {
                "English" => "Todo list",
                "French" => "Liste de tâches",
                "Spanish" => "Lista de tareas",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Short action label, separate from CreateServer and JoinServer.
        /// </summary>
        public string ChatAddServer =>
            InstanceLanguage switch
            {
                "English" => "Add server",
                "French" => "Ajouter un serveur",
                "Spanish" => "Añadir servidor",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// First of three region labels. Nothing here maps a region code to a label.
        /// </summary>
        public string ChatRegionEurope =>
            InstanceLanguage switch
            {
                "English" => "Europe",
                "French" => "Europe",
                "Spanish" => "Europa",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Region label in the same pattern as ChatRegionEurope.
        /// </summary>
        public string ChatRegionNorthAmerica =>
            InstanceLanguage switch
            {
                "English" => "North America",
                "French" => "Amérique du Nord",
                "Spanish" => "América del Norte",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// English and Spanish share the spelling "Asia".
        /// </summary>
        public string ChatRegionAsia =>
            InstanceLanguage switch
            {
                "English" => "Asia",
                "French" => "Asie",
                "Spanish" => "Asia",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Label for the region choice. The value labels are the three properties above.
        /// </summary>
        public string ChatSelectRegion =>
            InstanceLanguage switch
            {
                "English" => "Region",
                "French" => "Région",
                "Spanish" => "Región",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// The French arm uses "Offre", while English and Spanish share "Plan".
        /// </summary>
        public string ChatSelectPlan =>
            InstanceLanguage switch
            {
                "English" => "Plan",
                "French" => "Offre",
                "Spanish" => "Plan",
                _ => "[NO TRANSLATION]",
            };

        /// <summary>
        /// Label for a choice about listing in a public directory. Only text is returned; no
        /// setting is read.
        /// </summary>
        public string ChatBrowsableServer =>
            InstanceLanguage switch
            {
                "English" => "List in public directory",
                "French" => "Afficher dans l’annuaire public",
                "Spanish" => "Mostrar en el directorio público",
                _ => "[NO TRANSLATION]",
            };
    }
}
