/*
 * Wraps gRPC calls for namespace roles, role membership and permissions, the selected namespace's
 * default tax rate, and organisation API keys, turning each reply into a Result or VoidResult
 * carrying either a model or an error string. Each public method builds a fresh exchange client on
 * _handler.Invoker, sends its request, and returns the server's Meta.Info text when Meta.IsError
 * is set. The try-wrapped methods log exceptions and return the localized UnknownError text
 * instead. Several calls read _sessionData.SelectedNamespace, which must be set before they run.
 */
using ValnoNor.Proto;
using static ValnoNor.Proto.MetaOrgUserExchange;
using static ValnoNor.Proto.NamespaceExchange;
using static ValnoNor.Proto.OrgApiKeyExchange;
using LorviZo.Models.OrgApiKeys;
using PelvaVo.Models;
using PelvaVo.ResourceRepositories;
using PelvaVo.Types;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;

namespace LorviZo.Services;

public partial class ServerService
{
    /// <summary>
    /// Fans out one role request per namespace in _sessionData.Namespaces and keys the combined
    /// result by display name. There is no try/catch here and Meta.IsError is not checked, so an
    /// RPC exception reaches the caller through the awaited task.
    /// </summary>
    public async Task<Result<Dictionary<string /* namespace name*/, List<NamespaceRole>>, string>> GetAllNamespacesAvailableRolesAsync()
    {
        var client = new NamespaceExchangeClient(_handler.Invoker);
        // Capacity is preset to the namespace count because exactly one task is added per
        // namespace.
        var namespaceTasks = new List<Task<(List<NamespaceRole> roles, string nsName)>>(_sessionData.Namespaces.Count);
        foreach (var ns in _sessionData.Namespaces)
        {
            var id = ns.Id.ToString();
            var name = ns.DisplayName;
            // Each task is started without being awaited, so all requests are in flight at the
            // same time.
            namespaceTasks.Add(FetchNamespaceRolesAsync(client, id, name));
        }

        // Task.WhenAll returns results in the order the tasks were added. ToDictionary throws
        // ArgumentException if two namespaces share a display name, and an empty namespace list
        // yields an empty dictionary.
        var resolved = await Task.WhenAll(namespaceTasks).ConfigureAwait(false);
        return new Result<
            Dictionary<string, List<NamespaceRole>>,
            string>(resolved.ToDictionary(x => x.nsName, x => x.roles));
    }

    /// <summary>
    /// Returns the namespace name together with its roles so the caller can build dictionary keys
    /// without matching tasks back to namespaces.
    /// </summary>
    private static async Task<(List<NamespaceRole>, string)> FetchNamespaceRolesAsync(NamespaceExchangeClient client,
        string namespaceId, string namespaceName)
    {
        // ConfigureAwait(false) lets the continuation run without returning to the caller's
        // synchronization context.
        var resp = await client.GetNamespaceRolesRpcAsync(new GetNamespaceRolesMessage { NamespaceId = namespaceId, }).ConfigureAwait(false);
        var result = resp.Roles.Select(NamespaceRole.FromProto).ToList();
        return (result, namespaceName);
    }

    public async Task<VoidResult<string>> AddUserToNamespaceRole(Guid roleId, Guid userId)
    {
        try
        {
            var client = new NamespaceExchangeClient(_handler.Invoker);
            // Both Guids are sent in their default string form, the format every request in this
            // class uses for IDs.
            var result = await client.AddUserToRoleRpcAsync(new AddUserToRoleMessage { RoleId = roleId.ToString(), UserId = userId.ToString(), });

            // A server-side failure comes back as a normal reply with Meta.IsError set, not as an
            // exception, and its Info text becomes the error string.
            if (result.Meta.IsError)
                return new(result.Meta.Info);

            return VoidResult<string>.Success;
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            // should never reach here normally, fallback handling
            return new(_localeService.Repo.UnknownError);
        }
    }

    public async Task<VoidResult<string>> RemoveUserFromNamespaceRole(Guid roleId, Guid userId)
    {
        try
        {
            var client = new NamespaceExchangeClient(_handler.Invoker);
            var result =
                await client.RemoveUserFromRoleRpcAsync(new RemoveUserFromRoleMessage { RoleId = roleId.ToString(), UserId = userId.ToString(), });

            if (result.Meta.IsError)
                return new(result.Meta.Info);

            return VoidResult<string>.Success;
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            // should never reach here normally, fallback handling
            return new(_localeService.Repo.UnknownError);
        }
    }

    public async Task<Result<NamespaceRole, string>> CreateNamespaceRoleAsync(string name)
    {
        try
        {
            var client = new NamespaceExchangeClient(_handler.Invoker);
            // The new role is created in the currently selected namespace, and the null-forgiving
            // operator assumes one is set. If it is null, the NullReferenceException is caught
            // below and reported as UnknownError.
            var result = await client.CreateNamespaceRoleRpcAsync(new CreateNamespaceRoleMessage { Name = name, NamespaceId = _sessionData.SelectedNamespace!.Id.ToString() });

            if (result.Meta.IsError)
                return new(result.Meta.Info);

            // The reply carries the created role, converted with the same FromProto mapping used
            // by the other role calls.
            return new(NamespaceRole.FromProto(result.Role));
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            // should never reach here normally, fallback handling
            return new(_localeService.Repo.UnknownError);
        }
    }

    public async Task<Result<NamespaceRole, string>> UpdateNamespaceRoleAsync(Guid roleId, string name)
    {
        try
        {
            var client = new NamespaceExchangeClient(_handler.Invoker);
            // The role is identified only by its ID, so no selected namespace is needed here.
            var result = await client.UpdateNamespaceRoleRpcAsync(new UpdateNamespaceRoleMessage { RoleId = roleId.ToString(), Name = name });

            if (result.Meta.IsError)
                return new(result.Meta.Info);

            return new(NamespaceRole.FromProto(result.Role));
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            // should never reach here normally, fallback handling
            return new(_localeService.Repo.UnknownError);
        }
    }

    public async Task<VoidResult<string>> UpdateNamespaceRolePermissionAsync(Guid roleId, ValnoNorPermissionType permissionType,
       PermissionAccess permissionAccess = 0, bool remove = false)
    {
        try
        {
            var client = new NamespaceExchangeClient(_handler.Invoker);
            // Both enums are sent as their integer values.
            var request = new UpdateRolePermissionsMessage()
            {
                RoleId = roleId.ToString(), PermissionName = (int)permissionType, PermissionAccess = (int)permissionAccess,
                RemovePermission = remove ? remove : null
            };
            var result = await client.UpdateRolePermissionRpcAsync(request);

            if (result.Meta.IsError)
                return new(result.Meta.Info);

            return VoidResult<string>.Success;
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            // should never reach here normally, fallback handling
            return new(_localeService.Repo.UnknownError);
        }
    }

    public async Task<VoidResult<string>> DeleteNamespaceRoleAsync(Guid roleId)
    {
        try
        {
            var client = new NamespaceExchangeClient(_handler.Invoker);
            var result = await client.DeleteNamespaceRoleRpcAsync(new DeleteNamespaceRoleMessage { RoleId = roleId.ToString() });

            if (result.Meta.IsError)
                return new(result.Meta.Info);

            return VoidResult<string>.Success;
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            // should never reach here normally, fallback handling
            return new(_localeService.Repo.UnknownError);
        }
    }

    public async Task<Result<List<NamespaceRole>, string>> GetNamespaceRolesAsync()
    {
        try
        {
            var client = new NamespaceExchangeClient(_handler.Invoker);
            // Roles are read only for the selected namespace. GetAllNamespacesAvailableRolesAsync
            // covers every namespace.
            var result = await client.GetNamespaceRolesRpcAsync(new GetNamespaceRolesMessage { NamespaceId = _sessionData.SelectedNamespace!.Id.ToString(), });

            if (result.Meta.IsError)
                return new(result.Meta.Info);

            return new(result.Roles.Select(NamespaceRole.FromProto).ToList());
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            return new(_localeService.Repo.UnknownError);
        }
    }

    /// <summary>
    /// Resolving a user's roles takes two calls, and the second runs only if the first succeeds.
    /// </summary>
    public async Task<Result<List<NamespaceRole>, string>> GetAllUserRolesAsync(Guid userId)
    {
        try
        {
            var metaClient = new MetaOrgUserExchangeClient(_handler.Invoker);
            var nsClient = new NamespaceExchangeClient(_handler.Invoker);
            
            // The first call returns the IDs of the user's namespace roles from the org-user
            // service.
            var rolesLite = await metaClient.GetUserRolesRpcAsync(new GetUserRolesMessage { UserId = userId.ToString(), });
            if (rolesLite.Meta.IsError)
                return new(rolesLite.Meta.Info);

            // The collection initializer adds those IDs to the repeated RoleIds field, which has
            // no setter. The namespace service then returns the full role records for them.
            var result = await nsClient.GetNamespaceDesignatedRolesRpcAsync(new GetNamespaceDesignatedRolesMessage { RoleIds = { rolesLite.NamespaceRoles } });
            if (result.Meta.IsError)
                return new(result.Meta.Info);

            return new(result.Roles.Select(NamespaceRole.FromProto).ToList());
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            return new(_localeService.Repo.UnknownError);
        }
    }

    public async Task<VoidResult<string>> SetNamespaceDefaultTaxRateAsync(decimal taxRate)
    {
        try
        {
            var client = new NamespaceExchangeClient(_handler.Invoker);
            // The decimal is sent as a string produced with Formats.DecimalFormat, so its
            // precision is set by that format and not by the proto field.
            var result = await client.SetNamespaceDefaultTaxRateRpcAsync(new SetNamespaceDefaultTaxRateMessage
            {
                NamespaceId = _sessionData.SelectedNamespace!.Id.ToString(),
                TaxRate = taxRate.ToString(Formats.DecimalFormat),
            });

            if (result.Meta.IsError)
                return new(result.Meta.Info);

            return VoidResult<string>.Success;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new(_localeService.Repo.UnknownError);
        }
    }

    // ============= Org API Keys =============

    public async Task<Result<OrgApiKeyListResult, string>> ListOrgApiKeysAsync()
    {
        try
        {
            var client = new OrgApiKeyExchangeClient(_handler.Invoker);
            // The list request has no filters. The reply also carries the caller's CanCreate and
            // CanManageOrgWide rights, which are passed through with the keys.
            var result = await client.ListOrgApiKeysRpcAsync(new ListOrgApiKeysMessage());
            if (result.Meta.IsError)
                return new(result.Meta.Info);

            // Each summary is converted with FromSummaryProto. A malformed ID throws
            // FormatException, which is caught below and reported as UnknownError.
            var keys = result.Keys.Select(FromSummaryProto).ToList();
            return new(new OrgApiKeyListResult(keys, result.CanCreate, result.CanManageOrgWide));
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            return new(_localeService.Repo.UnknownError);
        }
    }

    public async Task<Result<OrgApiKeyDetail, string>> GetOrgApiKeyDetailAsync(Guid keyId)
    {
        try
        {
            var client = new OrgApiKeyExchangeClient(_handler.Invoker);
            var result = await client.GetOrgApiKeyRpcAsync(new GetOrgApiKeyMessage { KeyId = keyId.ToString() });
            if (result.Meta.IsError)
                return new(result.Meta.Info);
            // A successful reply without a Detail message is treated as a missing key and reported
            // with the localized NotFound text.
            if (result.Detail is null)
                return new(_localeService.Repo.NotFound);

            return new(FromDetailProto(result.Detail));
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            return new(_localeService.Repo.UnknownError);
        }
    }

    public async Task<Result<CreatedOrgApiKeyResult, string>> CreateOrgApiKeyAsync(
        string name,
        IReadOnlyList<ValnoNorPermissionType> orgPermissions,
        IReadOnlyList<Guid> namespaceRoleIds,
        DateTime? expiresAt)
    {
        try
        {
            var client = new OrgApiKeyExchangeClient(_handler.Invoker);
            var request = new CreateOrgApiKeyMessage
            {
                Name = name,
            };
            // Repeated proto fields are read-only collections, so the permissions and role IDs are
            // added with AddRange. An empty list sends no entries.
            request.OrgPermissions.AddRange(orgPermissions.Select(x => (int)x));
            request.NamespaceRoleIds.AddRange(namespaceRoleIds.Select(x => x.ToString()));
            if (expiresAt.HasValue)
                request.ExpiresAt = Timestamp.FromDateTime(DateTime.SpecifyKind(expiresAt.Value, DateTimeKind.Utc));

            var result = await client.CreateOrgApiKeyRpcAsync(request);
            if (result.Meta.IsError)
                return new(result.Meta.Info);
            // A successful reply with no Created message is treated as an unknown error.
            if (result.Created is null)
                return new(_localeService.Repo.UnknownError);

            // The model takes the full ApiKey value from the reply. The expiry is mapped through
            // ?. so an unset ExpiresAt becomes null, and Guid.Parse on a malformed ID throws into
            // the catch below.
            var created = new CreatedOrgApiKeyResult(
                ApiKeyId: Guid.Parse(result.Created.ApiKeyId),
                OrgId: Guid.Parse(result.Created.OrgId),
                Name: result.Created.Name,
                Prefix: result.Created.Prefix,
                ApiKey: result.Created.ApiKey,
                CreatedAt: result.Created.CreatedAt.ToDateTime(),
                ExpiresAt: result.Created.ExpiresAt?.ToDateTime());

            return new(created);
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            return new(_localeService.Repo.UnknownError);
        }
    }

    public async Task<VoidResult<string>> RevokeOrgApiKeyAsync(Guid keyId)
    {
        try
        {
            var client = new OrgApiKeyExchangeClient(_handler.Invoker);
            // Only the key ID is sent, and success returns no data.
            var result = await client.RevokeOrgApiKeyRpcAsync(new RevokeOrgApiKeyMessage { KeyId = keyId.ToString() });
            if (result.Meta.IsError)
                return new(result.Meta.Info);

            return VoidResult<string>.Success;
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            return new(_localeService.Repo.UnknownError);
        }
    }

    public async Task<VoidResult<string>> UpdateOrgApiKeyPermissionsAsync(
        Guid keyId,
        IReadOnlyList<ValnoNorPermissionType> orgPermissions,
        IReadOnlyList<Guid> namespaceRoleIds)
    {
        try
        {
            var client = new OrgApiKeyExchangeClient(_handler.Invoker);
            var request = new UpdateOrgApiKeyPermissionsMessage
            {
                KeyId = keyId.ToString(),
            };
            // The request carries both permission lists as built here, converted the same way as
            // in CreateOrgApiKeyAsync, with no expiry field.
            request.OrgPermissions.AddRange(orgPermissions.Select(x => (int)x));
            request.NamespaceRoleIds.AddRange(namespaceRoleIds.Select(x => x.ToString()));

            var result = await client.UpdateOrgApiKeyPermissionsRpcAsync(request);
            if (result.Meta.IsError)
                return new(result.Meta.Info);

            return VoidResult<string>.Success;
        }
        catch (Exception e)
        {
            _logger.LogError(e);
            return new(_localeService.Repo.UnknownError);
        }
    }

    /// <summary>
    /// Converts a summary message to the model. Optional timestamps use ?. so unset ExpiresAt and
    /// RevokedAt become null, and ToDateTime returns UTC values.
    /// </summary>
    private static OrgApiKeySummary FromSummaryProto(OrgApiKeySummaryClass proto) => new(
        Id: Guid.Parse(proto.Id),
        OrgId: Guid.Parse(proto.OrgId),
        Name: proto.Name,
        Prefix: proto.Prefix,
        CreatedAt: proto.CreatedAt.ToDateTime(),
        ExpiresAt: proto.ExpiresAt?.ToDateTime(),
        RevokedAt: proto.RevokedAt?.ToDateTime());
}
