/*
 * Supplies the user-interface text for sales and cost statistics, organization members, roles and
 * API keys, saved payment methods, card-reader pairing, discounts, tags and tax settings, with one
 * read-only string property per label. Every getter works the same way: it switches on
 * InstanceLanguage and returns a hard-coded English, French or Spanish string. Any other language
 * value returns the "[NO TRANSLATION]" marker. Nothing is cached and no other state is read, so
 * each access reflects InstanceLanguage at that moment and the properties can be read in any
 * order.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace PelvaVo.ResourceRepositories 
{
	public partial class EntityLocales {
		/// <summary>
		/// Label for the pre-tax sales figure. The colon is part of each translation, and the
		/// French text keeps a space before it ("hors taxes :"), as French typography does. A
		/// caller that appends its own colon would therefore show two.
		/// </summary>
		public string StatSalesExclTax
		{
			get
			{
				// Matching is exact and case-sensitive, as a C# string switch is. "English"
				// selects the first branch, but "english", "en" or a value with a trailing space
				// falls to default. A null InstanceLanguage also lands in default rather than
				// throwing.
				switch (InstanceLanguage)
				{
					case "English":
						return "Sales excl. tax:";
					case "French":
						return "Ventes hors taxes :";
					case "Spanish":
						return "Ventas sin impuestos:";
					// The marker is returned instead of throwing or falling back to English, so an
					// unsupported language shows up on screen. Every getter in this class part
					// returns this same marker text, so searching for it finds every label that
					// did not match.
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// French uses TTC for the tax-inclusive figure, the counterpart of the "hors taxes"
		/// wording in StatSalesExclTax. Like the other sales and cost figure labels, each
		/// translation ends with a colon.
		/// </summary>
		public string StatSalesInclTax
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Sales incl. tax:";
					case "French":
						return "Ventes TTC :";
					case "Spanish":
						return "Ventas con impuestos:";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Costs are labelled in three forms: excluding tax, tax alone (StatCostsTax) and including
		/// tax. All three keep the trailing colon that the sales labels use.
		/// </summary>
		public string StatCostsExclTax
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Costs excl. tax:";
					case "French":
						return "Dépenses hors taxes :";
					case "Spanish":
						return "Costos sin impuestos:";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Among the statistics labels here, only costs have a tax-only line; sales have just the
		/// excluding-tax and including-tax forms. French and Spanish phrase this as tax "on" costs
		/// rather than "costs tax".
		/// </summary>
		public string StatCostsTax
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Costs tax:";
					case "French":
						return "Taxe sur les dépenses :";
					case "Spanish":
						return "Impuestos sobre costos:";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string StatCostsInclTax
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Costs incl. tax:";
					case "French":
						return "Dépenses TTC :";
					case "Spanish":
						return "Costos con impuestos:";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Unlike the figure labels above, the credit-note and refund labels have no trailing
		/// colon. Any separator a screen shows after them has to be added where the label is used.
		/// </summary>
		public string StatCreditNotesReceived
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Credit notes received";
					case "French":
						return "Avoirs reçus";
					case "Spanish":
						return "Notas de crédito recibidas";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Differs from StatCreditNotesReceived only by the tax qualifier in parentheses. Each
		/// language uses its own form of that qualifier: "incl. tax", "TTC" or "con impuestos".
		/// </summary>
		public string StatCreditNotesReceivedInclTax
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Credit notes received (incl. tax)";
					case "French":
						return "Avoirs reçus (TTC)";
					case "Spanish":
						return "Notas de crédito recibidas (con impuestos)";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Cost-side counterpart of StatCreditNotesReceivedInclTax. The French "fournisseurs" and
		/// Spanish "de proveedores" name the supplier explicitly, as the English does.
		/// </summary>
		public string StatCostCreditNotesInclTax
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Supplier credit notes (incl. tax)";
					case "French":
						return "Avoirs fournisseurs (TTC)";
					case "Spanish":
						return "Notas de crédito de proveedores (con impuestos)";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// The slash between credits and refunds is part of the text in all three languages. It is
		/// repeated the same way in StatSalesAfterCreditsRefunds, so the two labels read as a pair.
		/// </summary>
		public string StatTotalCreditsRefunds
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Total credits/refunds";
					case "French":
						return "Total avoirs/remboursements";
					case "Spanish":
						return "Total créditos/reembolsos";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string StatSalesAfterCreditsRefunds
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Sales after credits/refunds";
					case "French":
						return "Ventes après avoirs/remboursements";
					case "Spanish":
						return "Ventas después de créditos/reembolsos";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// A general navigation word that is not tied to one screen. Editing it changes every place
		/// that reads Next.
		/// </summary>
		public string Next
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Next";
					case "French":
						return "Suivant";
					case "Spanish":
						return "Siguiente";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// A status sentence with no final period or ellipsis in any language. Any trailing
		/// punctuation has to be added where it is displayed.
		/// </summary>
		public string ReportBeingCreated
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Your report is being created";
					case "French":
						return "Votre rapport est en cours de création";
					case "Spanish":
						return "Su informe está siendo creado";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Heading form that names the object being invited. Invite below returns only the bare
		/// verb, and the two can be changed independently.
		/// </summary>
		public string InviteUser
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Invite user";
					case "French":
						return "Inviter un utilisateur";
					case "Spanish":
						return "Invitar usuario";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string EmailAddress
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Email address";
					case "French":
						return "Adresse e-mail";
					case "Spanish":
						return "Dirección de correo electrónico";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// English and French return the same word. The French branch is still needed, because
		/// without it French would fall to the default marker rather than reach the English text.
		/// </summary>
		public string Message
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Message";
					case "French":
						return "Message";
					case "Spanish":
						return "Mensaje";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Bare verb, as used for an action on its own, as opposed to the InviteUser phrase.
		/// </summary>
		public string Invite
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Invite";
					case "French":
						return "Inviter";
					case "Spanish":
						return "Invitar";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Phrase for managing roles per user. ManageRoles further down is the shorter form without
		/// "user".
		/// </summary>
		public string ManageUserRoles
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Manage user roles";
					case "French":
						return "Gérer les rôles des utilisateurs";
					case "Spanish":
						return "Gestionar los roles de usuario";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// French and Spanish render "namespace" here as compartiment/compartimento.
		/// OrgApiKeysNamespaceRoles returns the same English text but uses espace de noms/espacio
		/// de nombres, so outside English the two properties are not interchangeable.
		/// </summary>
		public string NamespaceRoles
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Namespace roles";
					case "French":
						return "Rôles du compartiment";
					case "Spanish":
						return "Roles de compartimento";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string AssignedRoles
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Assigned roles";
					case "French":
						return "Rôles assignés";
					case "Spanish":
						return "Roles asignados";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// The French and Spanish texts differ only by the accent in "Rôles".
		/// </summary>
		public string AvailableRoles
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Available roles";
					case "French":
						return "Rôles disponibles";
					case "Spanish":
						return "Roles disponibles";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string CreateRole
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Create role";
					case "French":
						return "Créer un rôle";
					case "Spanish":
						return "Crear un rol";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Returns exactly the same text in all three languages as OrgApiKeysOrgPermissions. They
		/// are separate properties, so editing one leaves the other unchanged.
		/// </summary>
		public string OrganizationPermissions
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Organization permissions";
					case "French":
						return "Autorisations de l'organisation";
					case "Spanish":
						return "Permisos de la organización";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string AcceptInvite
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Accept invite";
					case "French":
						return "Accepter l'invitation";
					case "Spanish":
						return "Aceptar invitación";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string ManageOrgMembers
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Manage organization members";
					case "French":
						return "Gérer les membres de l'organisation";
					case "Spanish":
						return "Gestionar los miembros de la organización";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Prompt-style text that ends with three dots in every language.
		/// </summary>
		public string TypeToSearch
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Type to search...";
					case "French":
						return "Tapez pour rechercher...";
					case "Spanish":
						return "Escriba para buscar...";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string SentInvites
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Sent invites";
					case "French":
						return "Invitations envoyées";
					case "Spanish":
						return "Invitaciones enviadas";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// French and Spanish use the delete verbs "Supprimer" and "Eliminar", the same verbs
		/// RemoveAll uses.
		/// </summary>
		public string RemoveUser
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Remove user";
					case "French":
						return "Supprimer l'utilisateur";
					case "Spanish":
						return "Eliminar usuario";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string ManageRoles
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Manage roles";
					case "French":
						return "Gérer les rôles";
					case "Spanish":
						return "Gestionar roles";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string ManageUsers
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Manage users";
					case "French":
						return "Gérer les utilisateurs";
					case "Spanish":
						return "Gestionar usuarios";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Action phrase for the API-key screen. ApiKeyManagement below is the noun-phrase form of
		/// the same idea, and OrgApiKeyCreate is the action to add one.
		/// </summary>
		public string ManageOrgApiKeys
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Manage API keys";
					case "French":
						return "Gérer les clés API";
					case "Spanish":
						return "Gestionar claves API";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string ApiKeyManagement
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "API key management";
					case "French":
						return "Gestion des clés API";
					case "Spanish":
						return "Gestión de claves API";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string OrgApiKeyCreate
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Create API key";
					case "French":
						return "Créer une clé API";
					case "Spanish":
						return "Crear clave API";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// The verb for the revoke action. The state shown after a key is revoked comes from
		/// OrgApiKeyRevokedStatus instead, whose French "Révoquée" and Spanish "Revocada" are
		/// feminine to agree with clé and clave.
		/// </summary>
		public string OrgApiKeyRevoke
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Revoke";
					case "French":
						return "Révoquer";
					case "Spanish":
						return "Revocar";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Generic "Permissions" heading for an API key. OrgApiKeysOrgPermissions is the longer
		/// form that qualifies it with the organization.
		/// </summary>
		public string OrgApiKeyPermissions
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Permissions";
					case "French":
						return "Autorisations";
					case "Spanish":
						return "Permisos";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string Share
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Share";
					case "French":
						return "Partager";
					case "Spanish":
						return "Compartir";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string OrgApiKeysOrgPermissions
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Organization permissions";
					case "French":
						return "Autorisations de l'organisation";
					case "Spanish":
						return "Permisos de la organización";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Forms a pair with OrgApiKeyPermissionDeny. The words are display text only and carry no
		/// permission value themselves.
		/// </summary>
		public string OrgApiKeyPermissionAllow
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Allow";
					case "French":
						return "Autoriser";
					case "Spanish":
						return "Permitir";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// French and Spanish use "Refuser" and "Denegar" here, while RoleDisallow uses "Interdire"
		/// and "Prohibir". The two sets are kept separate.
		/// </summary>
		public string OrgApiKeyPermissionDeny
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Deny";
					case "French":
						return "Refuser";
					case "Spanish":
						return "Denegar";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Same English text as NamespaceRoles but with the espace de noms/espacio de nombres
		/// wording. ManageNamespaceRoles and NamespaceRoles use the compartiment wording instead.
		/// </summary>
		public string OrgApiKeysNamespaceRoles
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Namespace roles";
					case "French":
						return "Rôles d'espace de noms";
					case "Spanish":
						return "Roles del espacio de nombres";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string OrgApiKeyCopySecret
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Copy your API key";
					case "French":
						return "Copiez votre clé API";
					case "Spanish":
						return "Copie su clave API";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// The sentence tells the user the secret is shown once. This getter only supplies the
		/// wording and enforces nothing.
		/// </summary>
		public string OrgApiKeyCopySecretHint
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "This secret is shown only once. Copy it now and store it securely.";
					case "French":
						return "Ce secret n'est affiché qu'une seule fois. Copiez-le maintenant et conservez-le en lieu sûr.";
					case "Spanish":
						return "Este secreto solo se muestra una vez. Cópielo ahora y guárdelo de forma segura.";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Button label for copying. OrgApiKeySecretCopied is the confirmation text for after the
		/// copy.
		/// </summary>
		public string OrgApiKeyCopyToClipboard
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Copy to clipboard";
					case "French":
						return "Copier dans le presse-papiers";
					case "Spanish":
						return "Copiar al portapapeles";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string OrgApiKeySecretCopied
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "API key copied";
					case "French":
						return "Clé API copiée";
					case "Spanish":
						return "Clave API copiada";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Confirmation texts for creation and revocation. Like OrgApiKeyRevokedStatus, their
		/// French and Spanish forms are feminine to agree with clé and clave.
		/// </summary>
		public string OrgApiKeyCreated
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "API key created";
					case "French":
						return "Clé API créée";
					case "Spanish":
						return "Clave API creada";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string OrgApiKeyRevoked
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "API key revoked";
					case "French":
						return "Clé API révoquée";
					case "Spanish":
						return "Clave API revocada";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string OrgApiKeyRevokedStatus
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Revoked";
					case "French":
						return "Révoquée";
					case "Spanish":
						return "Revocada";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// A question for a confirmation prompt. The Spanish text opens with the inverted question
		/// mark Spanish punctuation requires, and the French keeps a space before "?".
		/// </summary>
		public string ConfirmRevokeOrgApiKey
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Revoke this API key? It will stop working immediately.";
					case "French":
						return "Révoquer cette clé API ? Elle cessera de fonctionner immédiatement.";
					case "Spanish":
						return "¿Revocar esta clave API? Dejará de funcionar de inmediato.";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Short text for a key that has no end date. It contains no date or number, so none is
		/// formatted into it.
		/// </summary>
		public string OrgApiKeyNoExpiry
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "No expiry";
					case "French":
						return "Sans expiration";
					case "Spanish":
						return "Sin caducidad";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Heading for the users that hold a role. NoUsersOnRole below is the sentence for when
		/// that list is empty.
		/// </summary>
		public string UsersOnRole
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Users on this role";
					case "French":
						return "Utilisateurs avec ce rôle";
					case "Spanish":
						return "Usuarios con este rol";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string NoUsersOnRole
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "No users have this role";
					case "French":
						return "Aucun utilisateur n'a ce rôle";
					case "Spanish":
						return "Ningún usuario tiene este rol";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Disallow, Read and Write name three access levels. They are plain labels with no
		/// ordering or numeric value attached.
		/// </summary>
		public string RoleDisallow
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Disallow";
					case "French":
						return "Interdire";
					case "Spanish":
						return "Prohibir";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string RoleRead
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Read";
					case "French":
						return "Lire";
					case "Spanish":
						return "Leer";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string RoleWrite
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Write";
					case "French":
						return "Écrire";
					case "Spanish":
						return "Escribir";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Uses the same compartiment/compartimento wording as NamespaceRoles.
		/// </summary>
		public string ManageNamespaceRoles
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Manage namespace roles";
					case "French":
						return "Gérer les rôles du compartiment";
					case "Spanish":
						return "Gestionar roles de compartimento";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string AddMore
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Add more";
					case "French":
						return "Ajouter plus";
					case "Spanish":
						return "Agregar más";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Heading for the per-customer file screen. CustomerFilesEmpty is its empty-state
		/// sentence.
		/// </summary>
		public string CustomerFileManager
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Customer file manager";
					case "French":
						return "Gestionnaire de fichiers clients";
					case "Spanish":
						return "Gestor de archivos de clientes";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Empty-state sentence that names both ways to add files, uploading and sending a request.
		/// If either option changes, the sentence has to change in all three languages.
		/// </summary>
		public string CustomerFilesEmpty
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "No files yet. Upload a file or send a file request to this customer.";
					case "French":
						return "Aucun fichier. Téléversez un fichier ou envoyez une demande de fichiers à ce client.";
					case "Spanish":
						return "Aún no hay archivos. Suba un archivo o envíe una solicitud de archivos a este cliente.";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string UploadNew
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Upload new";
					case "French":
						return "Télécharger un nouveau";
					case "Spanish":
						return "Subir nuevo";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Pairs with UploadNew: one offers a new file, the other an existing one.
		/// </summary>
		public string SelectExisting
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Select existing";
					case "French":
						return "Sélectionner existant";
					case "Spanish":
						return "Seleccionar existente";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string AddPaymentMethod
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Add payment method";
					case "French":
						return "Ajouter un mode de paiement";
					case "Spanish":
						return "Agregar método de pago";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Full phrase for the default payment method. PaymentMethodDefaultBadge returns only the
		/// short word, which suits a tag next to an item.
		/// </summary>
		public string DefaultPaymentMethod
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Default payment method";
					case "French":
						return "Mode de paiement par défaut";
					case "Spanish":
						return "Método de pago predeterminado";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string PaymentMethodDefaultBadge
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Default";
					case "French":
						return "Par défaut";
					case "Spanish":
						return "Predeterminado";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Label for a user-chosen display name. French and Spanish translate "friendly" literally.
		/// </summary>
		public string FriendlyName
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Friendly name";
					case "French":
						return "Nom familier";
					case "Spanish":
						return "Nombre amigable";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Short confirm word. The French drops the object and returns just "Utiliser".
		/// </summary>
		public string UseThis
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Use this";
					case "French":
						return "Utiliser";
					case "Spanish":
						return "Usar esto";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string PairStripeReader
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Pair Stripe reader";
					case "French":
						return "Associer le lecteur Stripe";
					case "Spanish":
						return "Emparejar lector Stripe";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// The reader model name stays the same in all three languages; only the surrounding
		/// sentence is translated.
		/// </summary>
		public string BbposWisePosERequired
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "A BBPOS WisePOS E card reader is necessary to pair";
					case "French":
						return "Un lecteur de carte BBPOS WisePOS E est nécessaire pour l'association";
					case "Spanish":
						return "Se necesita un lector de tarjetas BBPOS WisePOS E para emparejar";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Field label; CopyPairingCode below is the hint for the same field, saying where the code
		/// comes from.
		/// </summary>
		public string PairingCode
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Pairing code";
					case "French":
						return "Code d'association";
					case "Spanish":
						return "Código de emparejamiento";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string CopyPairingCode
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Copy the pairing code from your card reader";
					case "French":
						return "Copiez le code d'association de votre lecteur de carte";
					case "Spanish":
						return "Copie el código de emparejamiento de su lector de tarjetas";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Field label; CopyLocationId below is its hint, which says the ID comes from the payment
		/// provider account.
		/// </summary>
		public string LocationId
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Location ID";
					case "French":
						return "ID de localisation";
					case "Spanish":
						return "ID de ubicación";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string CopyLocationId
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Copy the location ID you created in stripe";
					case "French":
						return "Copiez l'ID de localisation que vous avez créé dans Stripe";
					case "Spanish":
						return "Copie el ID de ubicación que creó en Stripe";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Starts the pairing flow that uses the pairing code and location ID labelled above.
		/// LinkReader is a separate label for linking a card reader.
		/// </summary>
		public string BeginPairing
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Begin pairing";
					case "French":
						return "Commencer l'association";
					case "Spanish":
						return "Comenzar emparejamiento";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string LinkReader
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Link card reader";
					case "French":
						return "Lier le lecteur de carte";
					case "Spanish":
						return "Vincular lector de tarjetas";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Heading for the list of readers. The two add actions below offer a terminal from each of
		/// two providers.
		/// </summary>
		public string CardReaders
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Card readers";
					case "French":
						return "Lecteurs de cartes";
					case "Spanish":
						return "Lectores de tarjetas";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string AddStripeTerminal
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Add Stripe terminal";
					case "French":
						return "Ajouter un terminal Stripe";
					case "Spanish":
						return "Agregar terminal Stripe";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// The property name says reader, but all three texts say terminal, matching
		/// AddStripeTerminal.
		/// </summary>
		public string AddSumupReader
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Add SumUp terminal";
					case "French":
						return "Ajouter un terminal SumUp";
					case "Spanish":
						return "Agregar terminal SumUp";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Instruction for picking a tag from a list. AddProductsByTag and AddByTag are the action
		/// labels that go with it.
		/// </summary>
		public string SelectTagFromListBelow
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Select a tag from the list below";
					case "French":
						return "Sélectionnez une étiquette dans la liste ci-dessous";
					case "Spanish":
						return "Seleccione una etiqueta de la lista a continuación";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string AddProductsByTag
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Add products by tag";
					case "French":
						return "Ajouter des produits par étiquette";
					case "Spanish":
						return "Agregar productos por etiqueta";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Heading for editing one discount. DiscountManager further down is the heading for the
		/// list of discounts.
		/// </summary>
		public string DiscountEditor
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Discount editor";
					case "French":
						return "Éditeur de remise";
					case "Spanish":
						return "Editor de descuento";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// French spells out "all listed items" rather than translating word for word.
		/// </summary>
		public string AddAllListed
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Add all listed";
					case "French":
						return "Ajouter tous les éléments listés";
					case "Spanish":
						return "Agregar todos los listados";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// AvailableProducts and SelectedProducts form the two sides of a product picker. RemoveAll
		/// and AddAllListed move everything at once.
		/// </summary>
		public string AvailableProducts
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Available products";
					case "French":
						return "Produits disponibles";
					case "Spanish":
						return "Productos disponibles";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}


		public string AddByTag
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Add by tag";
					case "French":
						return "Ajouter par étiquette";
					case "Spanish":
						return "Agregar por etiqueta";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string AddTag
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Add tag";
					case "French":
						return "Ajouter une étiquette";
					case "Spanish":
						return "Agregar etiqueta";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Label for adding a value, placed next to AddTag. Nothing here links the two.
		/// </summary>
		public string AddValue
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Add value";
					case "French":
						return "Ajouter une valeur";
					case "Spanish":
						return "Agregar valor";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string SelectedProducts
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Selected products";
					case "French":
						return "Produits sélectionnés";
					case "Spanish":
						return "Productos seleccionados";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string RemoveAll
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Remove all";
					case "French":
						return "Supprimer tout";
					case "Spanish":
						return "Eliminar todo";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Label for editing specific details. French and Spanish use plural nouns for "specifics".
		/// </summary>
		public string EditSpecifics
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Edit specifics";
					case "French":
						return "Modifier les spécificités";
					case "Spanish":
						return "Editar especificaciones";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// The percent sign in parentheses is part of the label in every language, so the input
		/// beside it does not need its own unit.
		/// </summary>
		public string DiscountPercentage
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Discount percentage (%)";
					case "French":
						return "Pourcentage de remise (%)";
					case "Spanish":
						return "Porcentaje de descuento (%)";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// AvailableDays and SelectedDays form the same two-sided picker pattern as the product
		/// labels, here applied to days.
		/// </summary>
		public string AvailableDays
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Available days";
					case "French":
						return "Jours disponibles";
					case "Spanish":
						return "Días disponibles";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string SelectedDays
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Selected days";
					case "French":
						return "Jours sélectionnés";
					case "Spanish":
						return "Días seleccionados";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Warning sentence saying that a new discount replaces an existing one for products that
		/// are already discounted. This getter only supplies the wording.
		/// </summary>
		public string DiscountIncludeDisclaimer
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "If you include any currently discounted products, this resource will override the old one.";
					case "French":
						return "Si vous incluez des produits actuellement remisés, cette ressource remplacera l'ancienne.";
					case "Spanish":
						return "Si incluye productos actualmente descontados, este recurso reemplazará al anterior.";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Label for a single action that both saves and deploys.
		/// </summary>
		public string SaveAndDeploy
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Save and deploy";
					case "French":
						return "Enregistrer et déployer";
					case "Spanish":
						return "Guardar y desplegar";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// StartTime and EndTime label a time window. Neither text includes a format hint, so any
		/// expected format has to be shown elsewhere.
		/// </summary>
		public string StartTime
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Start time";
					case "French":
						return "Heure de début";
					case "Spanish":
						return "Hora de inicio";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string EndTime
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "End time";
					case "French":
						return "Heure de fin";
					case "Spanish":
						return "Hora de finalización";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}
		
		/// <summary>
		/// ProductTaxInclude is about including tax in general; IncludeInPrice below is about
		/// including it in the price. The two are separate labels.
		/// </summary>
		public string ProductTaxInclude
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Include tax";
					case "French":
						return "Inclure la taxe";
					case "Spanish":
						return "Incluir impuestos";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}
		
		public string IncludeInPrice
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Include in price";
					case "French":
						return "Inclure dans le prix";
					case "Spanish":
						return "Incluir en el precio";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// A single-word heading in all three languages.
		/// </summary>
		public string Inventory
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Inventory";
					case "French":
						return "Inventaire";
					case "Spanish":
						return "Inventario";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string SelectTags
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Select tags";
					case "French":
						return "Sélectionnez des étiquettes";
					case "Spanish":
						return "Seleccione etiquetas";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// The text names a comma and a double space as the ways to add the current tag. It only
		/// describes that input; if the accepted keys change, all three translations need updating.
		/// </summary>
		public string TypeTagSeparator
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Type ',' or press space twice to add current";
					case "French":
						return "Tapez ',' ou appuyez deux fois sur espace pour ajouter l'actuel";
					case "Spanish":
						return "Escriba ',' o presione espacio dos veces para agregar el actual";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string SelectedTags
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Selected tags";
					case "French":
						return "Étiquettes sélectionnées";
					case "Spanish":
						return "Etiquetas seleccionadas";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Heading for the list of discounts, as opposed to DiscountEditor for a single one.
		/// </summary>
		public string DiscountManager
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Discount manager";
					case "French":
						return "Gestionnaire de remises";
					case "Spanish":
						return "Gestor de descuentos";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Instruction shown next to a code the user scans with a phone app.
		/// </summary>
		public string ScanCodeWithMobile
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Scan the code with your mobile application";
					case "French":
						return "Scannez le code avec votre application mobile";
					case "Spanish":
						return "Escanee el código con su aplicación móvil";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		public string TaxRateEditor
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Tax rate editor";
					case "French":
						return "Éditeur de taux de taxe";
					case "Spanish":
						return "Editor de tasa de impuestos";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}

		/// <summary>
		/// Action label for setting the payment provider's API key. It is separate from the
		/// organization API-key labels above.
		/// </summary>
		public string SetStripeApiKey
		{
			get
			{
				switch (InstanceLanguage)
				{
					case "English":
						return "Set Stripe API key";
					case "French":
						return "Définir la clé API Stripe";
					case "Spanish":
						return "Establecer la clave API de Stripe";
					default:
						return "[NO TRANSLATION]";
				}
			}
		}
	}
}
