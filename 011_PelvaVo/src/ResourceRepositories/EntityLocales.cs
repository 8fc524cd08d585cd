/*
 * Supplies the user-facing messages of the program in English, French or Spanish. Each member
 * chooses its text with a case-sensitive switch on the InstanceLanguage string. An instance is
 * built either directly around a LocaleService or through CreateInstance, which configures a new
 * service and returns that service's Repo. Language reads the service's current value on every
 * access, but no message member consults it; they read only InstanceLanguage, so that string must
 * hold exactly "English", "French" or "Spanish" before any text is read. Any other value makes
 * every member return the shared "[NO TRANSLATION]" text, and members that take arguments then
 * drop those arguments.
 */
using PelvaVo.Services;

namespace PelvaVo.ResourceRepositories
{
    public partial class EntityLocales
    {
        /// <summary>
        /// The service this instance wraps. Of the members shown, only Language reads it, so no
        /// returned text depends on it.
        /// </summary>
        private readonly LocaleService _localeService;

        /// <summary>
        /// Stores the given service without checking it. A null service is accepted here and only
        /// fails later, with a NullReferenceException, when Language is read.
        /// </summary>
        public EntityLocales(LocaleService localeService)
        {
            _localeService = localeService;
        }

        /// <summary>
        /// Creates a fresh LocaleService, sets its CurrentLanguage through the object initializer,
        /// and returns that service's Repo rather than constructing an EntityLocales itself. The
        /// result is therefore whatever instance the service exposes. This method does not set
        /// InstanceLanguage on the returned object, so the messages it serves still depend on that
        /// separate string.
        /// </summary>
        public static EntityLocales CreateInstance(ClientLanguage language)
        {
            // The object initializer runs after the parameterless constructor. CurrentLanguage
            // therefore already holds the requested value when Repo is read on the next step.
            var service = new LocaleService()
            {
                CurrentLanguage = language
            };

            return service.Repo;
        }

        /// <summary>
        /// Reads through to the service on every access, so a later change to the service's
        /// CurrentLanguage shows up here at once. It is typed as ClientLanguage and is independent
        /// of InstanceLanguage, which is what the translations actually use.
        /// </summary>
        public ClientLanguage Language => _localeService.CurrentLanguage;

        public void Init()
        {
           
        }

        /// <summary>
        /// The key that every message member switches on. Matching is exact and case-sensitive:
        /// "English" selects English text, but "english", "en", an empty string or null all fall
        /// through to the "[NO TRANSLATION]" arm. Each getter reads this value at call time, so
        /// assigning a new language affects the very next read. Adding a language means adding an
        /// arm to every member; any member left without the new arm returns the fallback text for
        /// that language.
        /// </summary>
        public string InstanceLanguage { get; set; }
        /// <summary>
        /// Recomputed on every get, with no caching; this holds for every property below as well.
        /// Trace: with InstanceLanguage set to "French", the first arm fails, the second matches,
        /// and "Bonjour monde généré !" is returned, including the space before the exclamation
        /// mark.
        /// </summary>
        public string HelloWorld
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Hello generated world!",
                    "French" => "Bonjour monde généré !",
                    "Spanish" => "¡Hola mundo generado!",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Trace with "Spanish": the English and French arms fail, the third arm matches, and
        /// "Iniciar sesión" is returned. A value such as "Spanish " with a trailing space matches
        /// no arm and yields the fallback.
        /// </summary>
        public string Login
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Log in",
                    "French" => "Se connecter",
                    "Spanish" => "Iniciar sesión",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// The key name is inserted verbatim. For example, "Price" in English gives "Value for key
        /// Price not found". A null name interpolates as empty text, leaving two spaces between
        /// "key" and "not". For an unrecognised language the name is discarded and only the
        /// fallback text comes back.
        /// </summary>
        public string ValueForKeyNotFound(string name)
        {
            return InstanceLanguage switch
            {
                "English" => $"Value for key {name} not found",
                "French" => $"Valeur pour la clé {name} introuvable",
                "Spanish" => $"Valor para la clave {name} no encontrado",
                _ => "[NO TRANSLATION]"
            };
        }

        /// <summary>
        /// Both arguments are interpolated in order and neither is translated. For example, ("Tax",
        /// "decimal") with InstanceLanguage "French" gives "Valeur pour la clé Tax non convertible
        /// au type decimal".
        /// </summary>
        public string ValueForKeyNotConvertible(string name, string type)
        {
            return InstanceLanguage switch
            {
                "English" => $"Value for key {name} not convertible to type {type}",
                "French" => $"Valeur pour la clé {name} non convertible au type {type}",
                "Spanish" => $"Valor para la clave {name} no convertible al tipo {type}",
                _ => "[NO TRANSLATION]"
            };
        }
        /// <summary>
        /// A plain title string. The switch arms are tested top to bottom, but each is a distinct
        /// constant, so at most one can match and their order does not change the result.
        /// </summary>
        public string UpdateManager
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Update Manager",
                    "French" => "Gestionnaire de mise à jour",
                    "Spanish" => "Administrador de actualizaciones",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Returns only message text; no exception or status object is attached, so the caller
        /// decides how the failure is reported.
        /// </summary>
        public string CannotGetUpdateInformation
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Could not get update information",
                    "French" => "Impossible d'obtenir les informations de mise à jour",
                    "Spanish" => "No se pudo obtener la información de actualización",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// The discard arm covers every value not listed, so this getter, like every member in the
        /// class, never returns null. With "Spanish" it returns "Completado".
        /// </summary>
        public string Completed
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Completed",
                    "French" => "Terminé",
                    "Spanish" => "Completado",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Supplies wording only; it does not inspect or validate any tax figure itself.
        /// </summary>
        public string InvalidTax
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Invalid tax amount",
                    "French" => "Montant de taxe invalide",
                    "Spanish" => "Cantidad de impuesto inválida",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Text only; whatever rejects the price must choose to show this message.
        /// </summary>
        public string InvalidPrice
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Invalid price",
                    "French" => "Prix invalide",
                    "Spanish" => "Precio inválido",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Prompt text. The French and Spanish versions use the formal imperative ("Entrez",
        /// "Ingrese"), and the English one is a plain instruction.
        /// </summary>
        public string EnterProductName
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Enter product name",
                    "French" => "Entrez le nom du produit",
                    "Spanish" => "Ingrese el nombre del producto",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// A generic success message. For unknown languages it returns the same fallback as the
        /// failure messages, so callers cannot tell success from failure by this text alone.
        /// </summary>
        public string OperationSucceeded
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Operation succeeded",
                    "French" => "Opération réussie",
                    "Spanish" => "Operación exitosa",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// A single-word label: "Statut" in French, "Estado" in Spanish.
        /// </summary>
        public string Status
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Status",
                    "French" => "Statut",
                    "Spanish" => "Estado",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Message text only; it performs no check of any time service.
        /// </summary>
        public string TimeServiceNotConfigured
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Time service not configured",
                    "French" => "Service de temps non configuré",
                    "Spanish" => "Servicio de tiempo no configurado",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// The blank line between the declaration and its opening brace is insignificant to C#, so
        /// this property behaves exactly like the others.
        /// </summary>
        public string CustomerBillCreated

        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Customer bill created",
                    "French" => "Facture client créée",
                    "Spanish" => "Factura del cliente creada",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Prompt text for picking a time zone. English writes "timezone" as one word, and the
        /// French and Spanish versions use their own terms for it.
        /// </summary>
        public string SelectATimeZone
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Select a timezone",
                    "French" => "Sélectionnez un fuseau horaire",
                    "Spanish" => "Seleccione una zona horaria",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// The failure counterpart to SelectATimeZone; both are fixed strings with no time zone
        /// identifier inserted.
        /// </summary>
        public string CannotSetTimezone
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Cannot set a timezone",
                    "French" => "Impossible de définir un fuseau horaire",
                    "Spanish" => "No se puede establecer una zona horaria",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Prompt text with no date inserted; the caller shows any chosen date separately.
        /// </summary>
        public string SelectADate
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Select a date",
                    "French" => "Sélectionnez une date",
                    "Spanish" => "Seleccione una fecha",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Fixed text; no template name is interpolated, so the message reads the same whatever
        /// template is involved.
        /// </summary>
        public string NoDefaultTemplateSet
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "No default template set",
                    "French" => "Aucun modèle par défaut défini",
                    "Spanish" => "No se ha establecido una plantilla predeterminada",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Action label. English "Set as default" and Spanish "Establecer predeterminado" differ
        /// slightly in structure, but each is a complete label on its own.
        /// </summary>
        public string SetDefault
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Set as default",
                    "French" => "Définir par défaut",
                    "Spanish" => "Establecer predeterminado",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// One of several independent payment-state strings (complete, processing, failed). Each
        /// has its own switch, so a new language needs an arm in every one of them.
        /// </summary>
        public string PaymentComplete
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Payment complete",
                    "French" => "Paiement terminé",
                    "Spanish" => "Pago completado",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Status text for a payment in progress; with "French" it returns "Traitement du
        /// paiement".
        /// </summary>
        public string PaymentProcessing
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Payment processing",
                    "French" => "Traitement du paiement",
                    "Spanish" => "Procesamiento de pago",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// A short failure message. PaymentFailedDueToError below is a separate property with
        /// longer wording.
        /// </summary>
        public string PaymentFailed
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Payment failed",
                    "French" => "Échec du paiement",
                    "Spanish" => "Pago fallido",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Fixed text; the unsupported method's name is not inserted.
        /// </summary>
        public string PaymentMethodUnsupported
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Payment method unsupported",
                    "French" => "Méthode de paiement non prise en charge",
                    "Spanish" => "Método de pago no compatible",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// The abbreviation URL stays untranslated in all three languages; only the adjective
        /// changes ("invalide", "inválida").
        /// </summary>
        public string InvalidUrl
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Invalid URL",
                    "French" => "URL invalide",
                    "Spanish" => "URL inválida",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Failure text for creating a payment method; its success counterpart is
        /// PaymentMethodCreated.
        /// </summary>
        public string CouldNotCreatePaymentMethod
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Could not create payment method",
                    "French" => "Impossible de créer une méthode de paiement",
                    "Spanish" => "No se pudo crear un método de pago",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Success counterpart to CouldNotCreatePaymentMethod. With "Spanish" it returns "Método de
        /// pago creado".
        /// </summary>
        public string PaymentMethodCreated
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Payment method created",
                    "French" => "Méthode de paiement créée",
                    "Spanish" => "Método de pago creado",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>
        /// A label naming the field, not any particular provider.
        /// </summary>
        public string PaymentProvider
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Payment provider",
                    "French" => "Fournisseur de paiement",
                    "Spanish" => "Proveedor de pago",
                    _ => "[NO TRANSLATION]"
                };
            }
        }

        /// <summary>
        /// A single-word label; the French and Spanish forms are masculine singular ("Préféré",
        /// "Preferido").
        /// </summary>
        public string Preferred
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Preferred",
                    "French" => "Préféré",
                    "Spanish" => "Preferido",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Button or action label; trace with "English": the first arm matches and "Continue" is
        /// returned unchanged.
        /// </summary>
        public string Continue
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Continue",
                    "French" => "Continuer",
                    "Spanish" => "Continuar",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// A state label; the French and Spanish forms are masculine singular.
        /// </summary>
        public string Selected
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Selected",
                    "French" => "Sélectionné",
                    "Spanish" => "Seleccionado",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// The decimal count is formatted by the current thread culture, not by InstanceLanguage.
        /// For example, 1500.5m prints as "1500.5" under an invariant culture but as "1500,5" under
        /// a French culture, whatever language is selected. The default format adds no thousands
        /// separators.
        /// </summary>
        public string XRegisteredUsers(decimal count)
        {
            return InstanceLanguage switch
            {
                "English" => $"{count} registered users",
                "French" => $"{count} utilisateurs enregistrés",
                "Spanish" => $"{count} usuarios registrados",
                _ => "[NO TRANSLATION]"
            };
        }
        /// <summary>
        /// A decimal keeps its scale when printed, so 2.0m produces "2.0 seats" while 2m produces
        /// "2 seats". Callers should pass whole values to get whole-number text.
        /// </summary>
        public string XSeats(decimal count)
        {
            return InstanceLanguage switch
            {
                "English" => $"{count} seats",
                "French" => $"{count} sièges",
                "Spanish" => $"{count} asientos",
                _ => "[NO TRANSLATION]"
            };
        }

        public string Minimum1Seat
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "A single seat is required",
                    "French" => "Un seul siège est requis",
                    "Spanish" => "Se requiere un solo asiento",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Fixed text with no identifier inserted; with "French" it returns "Méthode de paiement
        /// introuvable".
        /// </summary>
        public string PaymentMethodNotFound
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Payment method not found",
                    "French" => "Méthode de paiement introuvable",
                    "Spanish" => "Método de pago no encontrado",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Tells the user the required order of actions: cancel first, then modify. The wording
        /// only describes that rule; the string itself enforces nothing.
        /// </summary>
        public string SubProviderCannotBeModifiedCancelFirst
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Subscription provider cannot be modified, cancel first",
                    "French" => "Le fournisseur d'abonnement ne peut pas être modifié, annulez d'abord",
                    "Spanish" => "El proveedor de suscripción no se puede modificar, primero cancele",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Paired with Inactive. Both are independent switches, so a caller chooses between them
        /// itself.
        /// </summary>
        public string Active
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Active",
                    "French" => "Actif",
                    "Spanish" => "Activo",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// The counterpart of Active; with "Spanish" it returns "Inactivo".
        /// </summary>
        public string Inactive
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Inactive",
                    "French" => "Inactif",
                    "Spanish" => "Inactivo",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Instruction text only; no authentication step or link is attached to the string.
        /// </summary>
        public string YouNeedToAuthenticateThePayment
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "You need to authenticate the payment",
                    "French" => "Vous devez authentifier le paiement",
                    "Spanish" => "Debe autenticar el pago",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Fixed message; no remaining or required credit amount is interpolated.
        /// </summary>
        public string NoBillCreditsRemaining
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "No bill credits remaining",
                    "French" => "Aucun crédit de facture restant",
                    "Spanish" => "No quedan créditos de factura",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// A message about a key being absent; it never contains any key value.
        /// </summary>
        public string SecretKeyMissing
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Secret key missing",
                    "French" => "Clé secrète manquante",
                    "Spanish" => "Falta la clave secreta",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// The retrieval-failure counterpart to SecretKeyMissing; like that one, it embeds no key
        /// material.
        /// </summary>
        public string CouldNotGetSecretKey
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Could not get secret key",
                    "French" => "Impossible d'obtenir la clé secrète",
                    "Spanish" => "No se pudo obtener la clave secreta",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Generic not-found text with no record identifier inserted.
        /// </summary>
        public string DataRecordNotFound
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Data record not found",
                    "French" => "Enregistrement de données introuvable",
                    "Spanish" => "Registro de datos no encontrado",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// The required device model appears inside single quotes and is left untranslated in every
        /// language; only the surrounding sentence changes.
        /// </summary>
        public string CardReaderTypeInvalidMustBeBBPOSWisePosE
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Card reader type is invalid, the device must be a 'BBPOS WisePOS E'",
                    "French" => "Le type de lecteur de carte est invalide, l'appareil doit être un 'BBPOS WisePOS E'",
                    "Spanish" => "El tipo de lector de tarjetas es inválido, el dispositivo debe ser un 'BBPOS WisePOS E'",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Fixed text; the conflicting name is not inserted, so the caller must show it separately
        /// if needed.
        /// </summary>
        public string NameAlreadyTaken
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Name already taken",
                    "French" => "Nom déjà pris",
                    "Spanish" => "Nombre ya tomado",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Prompt text; it does not validate or format any pairing code.
        /// </summary>
        public string EnterPairingCode
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Enter pairing code",
                    "French" => "Entrez le code d'appairage",
                    "Spanish" => "Ingrese el código de emparejamiento",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// The abbreviation API stays untranslated; French and Spanish move it after "clé" and
        /// "clave".
        /// </summary>
        public string EnterApiKey
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Enter API key",
                    "French" => "Entrez la clé API",
                    "Spanish" => "Ingrese la clave API",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// The prompt names Stripe explicitly in every language, so the expected ID is a Stripe
        /// location ID, not a generic location.
        /// </summary>
        public string EnterLocationId
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Enter Stripe location ID",
                    "French" => "Entrez l'identifiant de localisation Stripe",
                    "Spanish" => "Ingrese el ID de ubicación de Stripe",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Fixed text with no terminal identifier inserted.
        /// </summary>
        public string TerminalNotFound
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Terminal not found",
                    "French" => "Terminal introuvable",
                    "Spanish" => "Terminal no encontrado",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Tells the user where to fix the problem, namely the settings page. Each language keeps
        /// both parts: the missing key and that instruction.
        /// </summary>
        public string StripeApiKeyMissingSetItInSettings
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Stripe API key not found, set it in the settings page",
                    "French" => "Clé API Stripe introuvable, configurez-la dans la page des paramètres",
                    "Spanish" => "Clave API de Stripe no encontrada, configúrela en la página de configuración",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Fixed text; with "Spanish" it returns "Terminal no compatible".
        /// </summary>
        public string TerminalNotSupported
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Terminal not supported",
                    "French" => "Terminal non pris en charge",
                    "Spanish" => "Terminal no compatible",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// In French and Spanish, "checkout session" becomes "payment session" ("Session de
        /// paiement", "Sesión de pago").
        /// </summary>
        public string CheckoutSessionNotFound
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Checkout session not found",
                    "French" => "Session de paiement introuvable",
                    "Spanish" => "Sesión de pago no encontrada",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Longer failure wording than PaymentFailed. No error detail is inserted; only the
        /// sentence says an error occurred.
        /// </summary>
        public string PaymentFailedDueToError
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Payment failed due to error",
                    "French" => "Le paiement a échoué en raison d'une erreur",
                    "Spanish" => "El pago falló debido a un error",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// A payment-state string alongside the complete, processing and failed messages above.
        /// </summary>
        public string PaymentExpired
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Payment expired",
                    "French" => "Paiement expiré",
                    "Spanish" => "Pago expirado",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Generic text; no reason for the invalidity is included.
        /// </summary>
        public string InvalidPayment
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Invalid payment",
                    "French" => "Paiement invalide",
                    "Spanish" => "Pago inválido",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// A label only; the amount itself is not interpolated, so it must be displayed beside this
        /// text.
        /// </summary>
        public string TotalToPay
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Total to pay",
                    "French" => "Total à payer",
                    "Spanish" => "Total a pagar",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Prompt text; the separate Select property below gives the bare action word.
        /// </summary>
        public string SelectATerminal
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Select a terminal",
                    "French" => "Sélectionnez un terminal",
                    "Spanish" => "Seleccione un terminal",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// A bare action verb, in the infinitive in French and Spanish ("Sélectionner",
        /// "Seleccionar").
        /// </summary>
        public string Select
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Select",
                    "French" => "Sélectionner",
                    "Spanish" => "Seleccionar",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Warns of a consequence ahead of an action; the string performs no unlinking itself.
        /// </summary>
        public string TerminalWillBeUnlinkedFromOtherRegisters
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Terminal will be unlinked from other registers",
                    "French" => "Le terminal sera dissocié des autres registres",
                    "Spanish" => "El terminal se desvinculará de otros registros",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Failure text for saving; no detail of the failing data is included.
        /// </summary>
        public string CouldNotSaveData
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Could not save data",
                    "French" => "Impossible de sauvegarder les données",
                    "Spanish" => "No se pudo guardar los datos",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Reports that data was loaded. It pairs with LoadExistingDataQuestion, which asks before
        /// loading.
        /// </summary>
        public string LoadedExistingData
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Loaded existing data",
                    "French" => "Données existantes chargées",
                    "Spanish" => "Datos existentes cargados",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// With "Spanish" it returns "Sí", with its accent.
        /// </summary>
        public string Yes
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Yes",
                    "French" => "Oui",
                    "Spanish" => "Sí",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// The English and Spanish arms return the identical text "No"; only French differs
        /// ("Non").
        /// </summary>
        public string No
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "No",
                    "French" => "Non",
                    "Spanish" => "No",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// A detection notice with no bill identifier inserted; it can precede
        /// LoadExistingDataQuestion.
        /// </summary>
        public string DraftBillDetected
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Draft bill detected",
                    "French" => "Brouillon de facture détecté",
                    "Spanish" => "Borrador de factura detectado",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// The French text keeps a space before the question mark, as in "existantes ?", and the
        /// Spanish text opens with an inverted question mark. Both marks are part of the literals
        /// and must be kept when the text is edited.
        /// </summary>
        public string LoadExistingDataQuestion
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Do you want to load the existing data?",
                    "French" => "Voulez-vous charger les données existantes ?",
                    "Spanish" => "¿Desea cargar los datos existentes?",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Failure text for buying credit; no amount or reason is inserted.
        /// </summary>
        public string CouldNotPurchaseCredit
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Could not purchase credit",
                    "French" => "Impossible d'acheter du crédit",
                    "Spanish" => "No se pudo comprar crédito",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// A label for an unnamed party; with "French" it returns "Invité".
        /// </summary>
        public string Guest
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Guest",
                    "French" => "Invité",
                    "Spanish" => "Invitado",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// A fallback label; with "Spanish" it returns "No especificado".
        /// </summary>
        public string NotSpecified
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Not specified",
                    "French" => "Non spécifié",
                    "Spanish" => "No especificado",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// The product name after "Entity" is identical in all three languages; only the verb
        /// phrase is translated.
        /// </summary>
        public string GeneratedByValnoNor
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Generated by Entity ValnoNor",
                    "French" => "Généré par Entity ValnoNor",
                    "Spanish" => "Generado por Entity ValnoNor",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// The field name is wrapped in single quotes in every language, and the limit is a decimal
        /// formatted by the current culture. For example, ("Name", 40m) in English gives "Field
        /// 'Name' is limited to 40 characters", while 40.0m would print "40.0".
        /// </summary>
        public string FieldXMaxLengthIsX(string fieldName, decimal maxChars)
        {
            return InstanceLanguage switch
            {
                "English" => $"Field '{fieldName}' is limited to {maxChars} characters",
                "French" => $"Le champ '{fieldName}' est limité à {maxChars} caractères",
                "Spanish" => $"El campo '{fieldName}' está limitado a {maxChars} caracteres",
                _ => "[NO TRANSLATION]"
            };
        }
        /// <summary>
        /// Only the number varies; with "French" and 5m the result is "Maximum 5 adresses".
        /// </summary>
        public string MaxXAddresses(decimal maxCount)
        {
            return InstanceLanguage switch
            {
                "English" => $"Maximum {maxCount} addresses",
                "French" => $"Maximum {maxCount} adresses",
                "Spanish" => $"Máximo {maxCount} direcciones",
                _ => "[NO TRANSLATION]"
            };
        }
        /// <summary>
        /// A section label; French and Spanish use "supplementary" and "additional" wording
        /// ("supplémentaires", "adicional").
        /// </summary>
        public string ExtraInformation
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Extra information",
                    "French" => "Informations supplémentaires",
                    "Spanish" => "Información adicional",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// English phrases this as a full sentence ("Device is not registered"), unlike the shorter
        /// DeviceNotFound below.
        /// </summary>
        public string UnregisteredDevice
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Device is not registered",
                    "French" => "L'appareil n'est pas enregistré",
                    "Spanish" => "El dispositivo no está registrado",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Fixed text with no device identifier inserted.
        /// </summary>
        public string DeviceNotFound
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Device not found",
                    "French" => "Appareil introuvable",
                    "Spanish" => "Dispositivo no encontrado",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        public string DeviceLockedCurrentIsX(string deviceName)
        {
            return InstanceLanguage switch
            {
                "English" => $"Device locked",
                "French" => $"Appareil verrouillé",
                "Spanish" => $"Dispositivo bloqueado",
                _ => "[NO TRANSLATION]"
            };
        }
        /// <summary>
        /// An action label; with "French" it returns "Déverrouiller l'appareil".
        /// </summary>
        public string UnlockDevice
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Unlock device",
                    "French" => "Déverrouiller l'appareil",
                    "Spanish" => "Desbloquear dispositivo",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// A heading-style label; in Spanish it becomes "Confirmación de inicio de sesión".
        /// </summary>
        public string LoginConfirmation
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Login confirmation",
                    "French" => "Confirmation de connexion",
                    "Spanish" => "Confirmación de inicio de sesión",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// No code is interpolated into this text, and every language points to a code "below". The
        /// code must therefore be rendered separately, after this sentence.
        /// </summary>
        public string WelcomeBackYourOtpIsX
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Welcome back to ValnoNor! To continue logging in please use the code below.",
                    "French" => "Bienvenue à nouveau sur ValnoNor ! Pour continuer à vous connecter, veuillez utiliser le code ci-dessous.",
                    "Spanish" => "¡Bienvenido de nuevo a ValnoNor! Para continuar iniciando sesión, utilice el código a continuación.",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Confirmation prompt text only; answering it is up to whatever shows the prompt with Yes
        /// and No.
        /// </summary>
        public string ConfirmLogout
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Confirm you want to log out",
                    "French" => "Confirmez que vous souhaitez vous déconnecter",
                    "Spanish" => "Confirme que desea cerrar sesión",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// A placeholder label; with "Spanish" it returns "Sin información".
        /// </summary>
        public string NoInformation
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "No information",
                    "French" => "Aucune information",
                    "Spanish" => "Sin información",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Fixed text; the organization is not named.
        /// </summary>
        public string UserAlreadyInOrg
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "User is already in an organization",
                    "French" => "L'utilisateur est déjà dans une organisation",
                    "Spanish" => "El usuario ya está en una organización",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// The name is inserted first, then the organization, in all three languages. For example,
        /// ("Admin", "Sales Team") with "Spanish" gives "Admin de Sales Team le ha invitado a
        /// unirse a su organización". Null arguments become empty text.
        /// </summary>
        public string UserXFromOrgX(string name, string org)
        {
            return InstanceLanguage switch
            {
                "English" => $"{name} from {org} has invited you to join their organization",
                "French" => $"{name} de {org} vous a invité à rejoindre leur organisation",
                "Spanish" => $"{name} de {org} le ha invitado a unirse a su organización",
                _ => "[NO TRANSLATION]"
            };
        }
        /// <summary>
        /// The square brackets are part of the returned text in every language, and unlike the "[NO
        /// TRANSLATION]" fallback, the words inside them are translated.
        /// </summary>
        public string DefaultOrgName
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "[Unnamed organization]",
                    "French" => "[Organisation sans nom]",
                    "Spanish" => "[Organización sin nombre]",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// The invitation subject line; the product name is the same in every language.
        /// </summary>
        public string BeenInvitedToValnoNor
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "You have been invited to ValnoNor",
                    "French" => "Vous avez été invité à ValnoNor",
                    "Spanish" => "Ha sido invitado a ValnoNor",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Refers to "the button below", so the message must place the download button after this
        /// sentence. DownloadValnoNor supplies its label.
        /// </summary>
        public string ToJoinClickOnButton
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "To join them, please download the ValnoNor app by clicking on the button below.",
                    "French" => "Pour les rejoindre, veuillez télécharger l'application ValnoNor en cliquant sur le bouton ci-dessous.",
                    "Spanish" => "Para unirse, descargue la aplicación ValnoNor haciendo clic en el botón a continuación.",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Supplies the button label that ToJoinClickOnButton's sentence refers to. It includes
        /// "Entity" before the product name in every language.
        /// </summary>
        public string DownloadValnoNor
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Download Entity ValnoNor",
                    "French" => "Télécharger Entity ValnoNor",
                    "Spanish" => "Descargar Entity ValnoNor",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// The label is phrased as a yes/no attribute, so it pairs with the Yes and No strings.
        /// </summary>
        public string IsAdmin
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Is admin",
                    "French" => "Est administrateur",
                    "Spanish" => "Es administrador",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// The count is a decimal formatted by the current culture, so 12m gives "12 membres" in
        /// French, while 12.0m would give "12.0 membres".
        /// </summary>
        public string XMembers(decimal count)
        {
            return InstanceLanguage switch
            {
                "English" => $"{count} members",
                "French" => $"{count} membres",
                "Spanish" => $"{count} miembros",
                _ => "[NO TRANSLATION]"
            };
        }
        /// <summary>
        /// A bare action verb; AssignPeople below is the longer label.
        /// </summary>
        public string Assign
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Assign",
                    "French" => "Attribuer",
                    "Spanish" => "Asignar",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// The longer form of Assign; with "French" it returns "Attribuer des personnes".
        /// </summary>
        public string AssignPeople
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Assign people",
                    "French" => "Attribuer des personnes",
                    "Spanish" => "Asignar personas",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// The empty-state text for an assignee list; with "French" it returns "Aucun assigné".
        /// </summary>
        public string NoAssignees
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "No assignees",
                    "French" => "Aucun assigné",
                    "Spanish" => "Sin asignados",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// An action label; Spanish uses "Administrar".
        /// </summary>
        public string Manage
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Manage",
                    "French" => "Gérer",
                    "Spanish" => "Administrar",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// An action label; with "Spanish" it returns "Aplicar".
        /// </summary>
        public string Apply
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Apply",
                    "French" => "Appliquer",
                    "Spanish" => "Aplicar",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// Hint text describing a drag gesture for the status column; the string itself carries no
        /// drag behaviour.
        /// </summary>
        public string ReorderStatusColumn
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Drag to reorder status column",
                    "French" => "Faire glisser pour réordonner la colonne de statut",
                    "Spanish" => "Arrastrar para reordenar la columna de estado",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// The tag counterpart to ReorderStatusColumn, with the same drag wording.
        /// </summary>
        public string ReorderTagDefinition
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Drag to reorder tag",
                    "French" => "Faire glisser pour réordonner l'étiquette",
                    "Spanish" => "Arrastrar para reordenar la etiqueta",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// A field label. French and Spanish put the colour before the tag ("Couleur de
        /// l'étiquette", "Color de la etiqueta").
        /// </summary>
        public string TagColor
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Tag color",
                    "French" => "Couleur de l'étiquette",
                    "Spanish" => "Color de la etiqueta",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// The plural label; French capitalises the accented initial as "Étiquettes".
        /// </summary>
        public string Tags
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Tags",
                    "French" => "Étiquettes",
                    "Spanish" => "Etiquetas",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
        /// <summary>
        /// A field label and the last member; like every other member, unknown languages get "[NO
        /// TRANSLATION]".
        /// </summary>
        public string AllowedValues
        {
            get
            {
                return InstanceLanguage switch
                {
                    "English" => "Allowed values",
                    "French" => "Valeurs autorisées",
                    "Spanish" => "Valores permitidos",
                    _ => "[NO TRANSLATION]"
                };
            }
        }
    }
}
