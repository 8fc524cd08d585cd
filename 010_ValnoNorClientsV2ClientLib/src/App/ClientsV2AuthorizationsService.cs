/*
 * Computes the navigation menu's role-gate flags for the current session. Assigned namespace roles
 * are fetched from the server only when a namespace is selected and the user is neither a
 * namespace admin nor an org admin. A failed fetch is logged at debug level and leaves the roles
 * null. The four namespace-bound flags are false without a valid selection, while orgAdmin is
 * reported regardless, and the response is always successful.
 */
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Init;
using ValnoNor.ClientsV2.UiBridge;
using PelvaVo.Models;
using PelvaVo.Types;
using System.Text.Json;

namespace ValnoNor.ClientsV2.ClientLib.App;

/// <summary>
/// Desktop source for the web navigation menu's role-gate flags.
/// </summary>
public sealed class ClientsV2AuthorizationsService
{
	private readonly ClientsV2ClientBootstrap _bootstrap;
	private readonly ICtLogger _logger;

	public ClientsV2AuthorizationsService(ClientsV2ClientBootstrap bootstrap, ICtLogger logger)
	{
		_bootstrap = bootstrap;
		_logger = logger;
	}

	public async Task<BridgeInvokeResponse> GetAuthorizationsAsync(string correlationId, CancellationToken cancellationToken)
	{
		_bootstrap.EnsureInitialized();
		cancellationToken.ThrowIfCancellationRequested();

		var session = _bootstrap.Session;
		var selectedNamespace = session.Data.SelectedNamespace;
		bool hasSelectedNamespace = selectedNamespace != null && selectedNamespace.Id != Guid.Empty;
		IReadOnlyList<NamespaceRole>? assignedRoles = null;
		// Admins skip the server round trip, so the role checks below receive null roles for them.
		if (hasSelectedNamespace
			&& !session.IsCurrentUserNamespaceAdmin
			&& !ClientsV2RoleCheck.IsCurrentUserOrgAdmin(session))
		{
			var rolesResult = await _bootstrap.Server.GetAssignedRolesAsync().ConfigureAwait(false);
			if (rolesResult.IsError)
			{
				_logger.LogDebug(
					"namespace menu authorizations: assigned roles unavailable",
					data: new Dictionary<string, object> { ["error"] = rolesResult.Error },
					eventName: "clientsv2.app.authorizations.get");
			}
			else
			{
				assignedRoles = rolesResult.Value;
			}
		}

		// Short-circuiting on hasSelectedNamespace means no role check runs when there is no
		// selection or the Id is Guid.Empty.
		bool manageUsers = hasSelectedNamespace && ClientsV2RoleCheck.CanManageUsers(session, assignedRoles);
		bool renameNamespace = hasSelectedNamespace && ClientsV2RoleCheck.CanRenameNamespace(session);
		bool apiKeys = hasSelectedNamespace && ClientsV2RoleCheck.CanManageOrgApiKeys(session, assignedRoles);
		bool tasksAdmin = hasSelectedNamespace && ClientsV2RoleCheck.CanTasksAdmin(session, assignedRoles);
		var payload = JsonSerializer.SerializeToElement(new
		{
			orgAdmin = ClientsV2RoleCheck.IsCurrentUserOrgAdmin(session),
			manageUsers,
			renameNamespace,
			apiKeys,
			tasksAdmin,
			hasSelectedNamespace,
		}, ClientsV2BridgeJson.Options);
		return new BridgeInvokeResponse(correlationId, true, payload, null, null);
	}
}
