using LorviZo.Services;
using PelvaVo.ResourceRepositories;
using PelvaVo.Models;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Init;

public static class ClientsV2RoleCheck
{
    public static bool IsCurrentUserOrgAdmin(SessionService session)
    {
        // A session with no user yields false; session.Data.Org may be null and is handled in
        // IsOrgAdmin.
        return IsOrgAdmin(session.User?.Id, session.Data.Org);
    }

    public static bool IsOrgAdmin(Guid? userId, MetaOrg org)
    {
        if (userId is null || org is null)
        {
            return false;
        }

        // The owner counts as an admin even when absent from Admins.
        return org.OwnerUserId == userId.Value || org.Admins.Contains(userId.Value);
    }

    public static bool CanManageUsers(SessionService session, IReadOnlyList<NamespaceRole>? assignedRoles)
    {
        if (IsCurrentUserOrgAdmin(session) || session.IsCurrentUserNamespaceAdmin)
        {
            return true;
        }

        // A role counts only when it holds NamespaceConfig, the permission that makes its holder a
        // namespace admin; other roles do not grant user management.
        return assignedRoles is not null
            && assignedRoles.Any(role => role.Permissions.ContainsKey(ValnoNorPermissionType.NamespaceConfig));
    }

    public static bool CanRenameNamespace(SessionService session)
    {
        return session.IsCurrentUserNamespaceAdmin;
    }

    // ManageOrgApiKeys grants org API key access alongside the org and namespace administrators.
    public static bool CanManageOrgApiKeys(SessionService session, IReadOnlyList<NamespaceRole>? assignedRoles)
    {
        if (IsCurrentUserOrgAdmin(session) || session.IsCurrentUserNamespaceAdmin)
        {
            return true;
        }

        // A role counts only when ApiKeyManagement is explicitly Write; a missing entry or any
        // other access value does not grant.
        return assignedRoles is not null
            && assignedRoles.Any(role =>
                role.Permissions.TryGetValue(ValnoNorPermissionType.ApiKeyManagement, out var access)
                && access == PermissionAccess.Write);
    }

    // TasksAdmin grants tasks admin access alongside the org and namespace administrators.
    public static bool CanTasksAdmin(SessionService session, IReadOnlyList<NamespaceRole>? assignedRoles)
    {
        if (IsCurrentUserOrgAdmin(session) || session.IsCurrentUserNamespaceAdmin)
        {
            return true;
        }

        return assignedRoles is not null
            && assignedRoles.Any(role =>
                role.Permissions.TryGetValue(ValnoNorPermissionType.TasksAdmin, out var access)
                && access == PermissionAccess.Write);
    }

    public static async Task<VoidResult<string>> HasAnyRoleAsync(
        ServerService server,
        SessionService session,
        EntityLocales locales)
    {
        if (IsCurrentUserOrgAdmin(session) || session.IsCurrentUserNamespaceAdmin)
        {
            return VoidResult<string>.Success;
        }

        // Admins short-circuit before any server call, so a server error can only block non-admin
        // users.
        var rolesResult = await server.GetAssignedRolesAsync().ConfigureAwait(false);
        if (rolesResult.IsError)
        {
            return new VoidResult<string>(rolesResult.Error!);
        }

        if (rolesResult.Value.Count == 0)
        {
            // An empty role list is reported as an error with the localised message rather than as
            // success.
            return new VoidResult<string>(locales.NoRolesAssigned);
        }

        return VoidResult<string>.Success;
    }
}
