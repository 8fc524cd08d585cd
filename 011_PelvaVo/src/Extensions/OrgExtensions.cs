using PelvaVo.Models;
using PelvaVo.ResourceRepositories;
using PelvaVo.Types;
using Microsoft.EntityFrameworkCore;

namespace PelvaVo.Extensions
{
    /// <summary>
    /// Admin checks used by org-scoped operations; both overloads treat a null user as not an
    /// admin.
    /// </summary>
    public static class OrgExtensions
    {
        /// <summary>
        /// Determines whether a specified user is an administrator of a given organization.
        /// </summary>
        /// <remarks>A user is considered an administrator if they are the organization's owner or are
        /// included in the organization's list of administrators.</remarks>
        /// <param name="org">The organization to check for administrative permissions. Cannot be null.</param>
        /// <param name="userId">The unique identifier of the user to check. Can be null to indicate an unauthenticated user.</param>
        /// <returns>true if the specified user is an administrator of the organization; otherwise, false.</returns>
        public static bool IsUserAdmin(this MetaOrg org, Guid? userId)
        {
            // A null user id means no signed-in user, so it can never match the owner or an admin
            // entry.
            if (userId is null)
                return false;

            // The owner counts as an admin even when absent from Admins, so removing the owner
            // from that list does not revoke access.
            return org.OwnerUserId == userId ||
                   org.Admins.Contains(userId.Value);
        }

        /// <summary>
        /// Determines whether the specified user has administrative access to the organization identified by <paramref name="orgId"/>.
        /// </summary>
        /// <param name="table">The set of <see cref="MetaOrg"/> entities to query.</param>
        /// <param name="orgId">The unique identifier of the organization to check.</param>
        /// <param name="userId">The unique identifier of the user to check, or <see langword="null"/> if the user is not authenticated.</param>
        /// <param name="locales">Localized error messages returned when access is denied.</param>
        /// <returns>
        /// <see cref="VoidResult{T}.Success"/> if the user is an administrator of the organization;
        /// otherwise an error result with the <see cref="EntityLocales.UserNotFound"/>,
        /// <see cref="EntityLocales.OrgDoesntExist"/>, or <see cref="EntityLocales.NotOrgAdmin"/> message.
        /// </returns>
        public static async Task<VoidResult<string>> IsUserAdminAsync(
            this DbSet<MetaOrg> table,
            Guid orgId,
            Guid? userId,
            EntityLocales locales)
        {
            // Checked before the database query so unauthenticated calls cost no round trip and
            // report UserNotFound rather than OrgDoesntExist.
            if (userId is null)
                return new VoidResult<string>(locales.UserNotFound);

            // Only the org row is loaded here; IsUserAdmin then reads Admins from this instance.
            MetaOrg? org = await table.FirstOrDefaultAsync(x => x.Id == orgId);
            if (org is null)
                return new VoidResult<string>(locales.OrgDoesntExist);

            // Failure order is fixed: missing user, then missing org, then not an admin. Callers
            // see only the first failure.
            if (!org.IsUserAdmin(userId))
                return new VoidResult<string>(locales.NotOrgAdmin);

            return VoidResult<string>.Success;
        }
    }
}
