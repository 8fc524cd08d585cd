/*
 * Serves bridge requests that list, inspect, create, revoke and re-permission an organisation's
 * API keys. Each public method checks initialization and cancellation, reads its fields from an
 * optional JSON payload, calls the bootstrap's server and wraps the outcome in a
 * BridgeInvokeResponse that carries the correlation id. Bad input fails before any server call,
 * and server errors become failed responses carrying the server's message. The list and detail
 * views also build namespace role groups from the session's namespaces and the server's
 * roles-by-namespace-name map, leaving out roles that grant Admin.
 */
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.UiBridge;
using LorviZo.Models.OrgApiKeys;
using PelvaVo.Models;
using PelvaVo.Services;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.OrgAdmin;

public sealed class ClientsV2OrgApiKeysService
{
    private readonly ClientsV2ClientBootstrap _bootstrap;

    public ClientsV2OrgApiKeysService(ClientsV2ClientBootstrap bootstrap) => _bootstrap = bootstrap;

    /// <summary>
    /// Create options are fetched only when the server reports CanCreate, so a caller without that
    /// right gets a null createOptions and no extra roles request.
    /// </summary>
    public async Task<BridgeInvokeResponse> ListAsync(string correlationId, CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        Result<OrgApiKeyListResult, string> result = await _bootstrap.Server.ListOrgApiKeysAsync().ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        object? createOptions = null;
        if (result.Value.CanCreate)
        {
            createOptions = await BuildCreateOptionsAsync(cancellationToken).ConfigureAwait(false);
        }

        var keys = result.Value.Keys.Select(k => new
        {
            id = k.Id.ToString(),
            orgId = k.OrgId.ToString(),
            name = k.Name,
            prefix = k.Prefix,
            createdAt = k.CreatedAt,
            expiresAt = k.ExpiresAt,
            revokedAt = k.RevokedAt,
            status = k.RevokedAt.HasValue ? "revoked" : "active"
        }).ToList();

    return Ok(correlationId, new
    {
        keys,
        canCreate = result.Value.CanCreate,
        canManageOrgWide = result.Value.CanManageOrgWide,
        createOptions
    });
    }

    public async Task<BridgeInvokeResponse> GetDetailAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        if (!TryReadKeyId(payload, out Guid keyId))
        {
            return Fail(correlationId, "keyId is required.");
        }

        Result<OrgApiKeyDetail, string> result = await _bootstrap.Server.GetOrgApiKeyDetailAsync(keyId).ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        OrgApiKeyDetail detail = result.Value;
        // Role groups are built after the detail loads because they need the key's assigned roles
        // and editable namespace ids.
        List<object> namespaceRoleGroups = await BuildNamespaceRoleGroupsAsync(detail, cancellationToken).ConfigureAwait(false);

        return Ok(correlationId, new
        {
            keyId = detail.ApiKeyId.ToString(),
            name = detail.Name,
            orgPermissions = detail.OrgPermissions.Select(x => (int)x).ToList(),
            availableOrgPermissions = BuildAvailableOrgPermissions(),
            namespaceRoleGroups,
            canEditOrgPermissions = detail.CanEditOrgPermissions,
            canEditNamespaceAssignments = detail.CanEditNamespaceAssignments
        });
    }

    /// <summary>
    /// The name is trimmed before sending, so "  ci  " is created as "ci", while a name of only
    /// spaces is rejected.
    /// </summary>
    public async Task<BridgeInvokeResponse> CreateAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        if (!payload.HasValue)
        {
            return Fail(correlationId, "Payload is required.");
        }

        string? name = ReadString(payload.Value, "name");
        if (string.IsNullOrWhiteSpace(name))
        {
            return Fail(correlationId, "name is required.");
        }

        // Non-number array entries are dropped by ReadIntList, and each remaining int is cast
        // straight to the permission enum.
        var orgPermissions = ReadIntList(payload.Value, "orgPermissions")
            .Select(x => (ValnoNorPermissionType)x)
            .ToList();
        List<Guid> roleIds = ReadGuidList(payload.Value, "namespaceRoleIds");
        // A missing, null or blank expiresAt means no expiry; any other value that does not parse
        // is rejected.
        DateTime? expiresAt = ReadOptionalUtcDateTime(payload.Value, "expiresAt");
        // This check tells an absent expiry from a bad one. For example, an expiresAt of 5 gives
        // null from ReadOptionalUtcDateTime, but the property exists as a Number, so the request
        // fails, whereas an empty string passes with no expiry.
        if (expiresAt is null && payload.Value.TryGetProperty("expiresAt", out JsonElement rawExpiry) &&
            rawExpiry.ValueKind is not (JsonValueKind.Null or JsonValueKind.Undefined) &&
            !(rawExpiry.ValueKind == JsonValueKind.String && string.IsNullOrWhiteSpace(rawExpiry.GetString())))
        {
            return Fail(correlationId, "expiresAt is invalid.");
        }

        Result<CreatedOrgApiKeyResult, string> result = await _bootstrap.Server.CreateOrgApiKeyAsync(
            name.Trim(),
            orgPermissions,
            roleIds,
            expiresAt).ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error);
        }

        CreatedOrgApiKeyResult created = result.Value;
        // The secret appears under both fullToken and token, and the server result holds it only
        // here, so this is the one response that carries it.
        return Ok(correlationId, new
        {
            apiKeyId = created.ApiKeyId.ToString(),
            name = created.Name,
            prefix = created.Prefix,
            fullToken = created.ApiKey,
            token = created.ApiKey,
            createdAt = created.CreatedAt,
            expiresAt = created.ExpiresAt
        });
    }

    public async Task<BridgeInvokeResponse> RevokeAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        // A keyId must be a JSON string holding a GUID; a number or malformed text fails here
        // without a server call.
        if (!TryReadKeyId(payload, out Guid keyId))
        {
            return Fail(correlationId, "keyId is required.");
        }

        VoidResult<string> result = await _bootstrap.Server.RevokeOrgApiKeyAsync(keyId).ConfigureAwait(false);
        return result.IsError ? Fail(correlationId, result.Error) : Ok(correlationId, new { ok = true });
    }

    /// <summary>
    /// Unlike GetDetailAsync, this checks the payload first so a missing payload reports "Payload
    /// is required." rather than a keyId error.
    /// </summary>
    public async Task<BridgeInvokeResponse> UpdatePermissionsAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        if (!payload.HasValue)
        {
            return Fail(correlationId, "Payload is required.");
        }

        if (!TryReadKeyId(payload, out Guid keyId))
        {
            return Fail(correlationId, "keyId is required.");
        }

        // A property's presence is checked separately from its contents, so an omitted list stays
        // null while an empty array is an empty list.
        List<ValnoNorPermissionType>? orgPermissions = payload.Value.TryGetProperty("orgPermissions", out _)
            ? ReadIntList(payload.Value, "orgPermissions").Select(x => (ValnoNorPermissionType)x).ToList()
            : null;
        List<Guid>? namespaceRoleIds = payload.Value.TryGetProperty("namespaceRoleIds", out _)
            ? ReadGuidList(payload.Value, "namespaceRoleIds")
            : null;

        // The request replaces both lists, so an omitted list is filled with the key's current
        // values and leaving out orgPermissions or namespaceRoleIds keeps that part as it is.
        if (orgPermissions is null || namespaceRoleIds is null)
        {
            // The current detail is fetched only when at least one list is omitted. For example,
            // sending only keyId and an empty orgPermissions array clears every org permission
            // while the namespace roles are copied from the key as they are.
            Result<OrgApiKeyDetail, string> current = await _bootstrap.Server.GetOrgApiKeyDetailAsync(keyId).ConfigureAwait(false);
            if (current.IsError)
            {
                return Fail(correlationId, current.Error);
            }

            orgPermissions ??= current.Value.OrgPermissions;
            // Role ids from every namespace in the detail are flattened into one list, since the
            // update takes role ids without namespace grouping.
            namespaceRoleIds ??= current.Value.Namespaces.SelectMany(ns => ns.Roles).Select(role => role.RoleId).ToList();
        }

        VoidResult<string> result = await _bootstrap.Server.UpdateOrgApiKeyPermissionsAsync(
            keyId,
            orgPermissions,
            namespaceRoleIds).ConfigureAwait(false);

        return result.IsError ? Fail(correlationId, result.Error) : Ok(correlationId, new { ok = true });
    }

    private async Task<object> BuildCreateOptionsAsync(CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        List<object> namespaceRoleGroups = await BuildNamespaceRoleGroupsForCreateAsync(cancellationToken).ConfigureAwait(false);
        return new
        {
            availableOrgPermissions = BuildAvailableOrgPermissions(),
            namespaceRoleGroups
        };
    }

    /// <summary>
    /// A failed roles request yields an empty group list instead of failing the whole list call,
    /// and every session namespace is shown as editable with nothing assigned.
    /// </summary>
    private async Task<List<object>> BuildNamespaceRoleGroupsForCreateAsync(CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();

        Result<Dictionary<string, List<NamespaceRole>>, string> rolesByNamespaceName =
            await _bootstrap.Server.GetAllNamespacesAvailableRolesAsync().ConfigureAwait(false);

        if (rolesByNamespaceName.IsError)
        {
            return new List<object>();
        }

        // Namespaces are sorted by display name, and that same display name is the lookup key into
        // the server's roles map.
        return _bootstrap.Session.Data.Namespaces
            .OrderBy(ns => ns.DisplayName)
            .Select(ns => MapNamespaceRoleGroup(ns.Id, ns.DisplayName, true, new HashSet<Guid>(), rolesByNamespaceName.Value))
            .ToList();
    }

    /// <summary>
    /// Shown namespaces are those the key may edit plus those where it already holds roles; the
    /// rest of the session's namespaces are left out.
    /// </summary>
    private async Task<List<object>> BuildNamespaceRoleGroupsAsync(
        OrgApiKeyDetail detail,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();

        HashSet<Guid> assignedRoleIds = detail.Namespaces
            .SelectMany(ns => ns.Roles)
            .Select(role => role.RoleId)
            .ToHashSet();

        HashSet<Guid> editableNamespaceIds = detail.EditableNamespaceIds.ToHashSet();
        Result<Dictionary<string, List<NamespaceRole>>, string> rolesByNamespaceName =
            await _bootstrap.Server.GetAllNamespacesAvailableRolesAsync().ConfigureAwait(false);

        List<Namespace> allNamespaces = _bootstrap.Session.Data.Namespaces
            .Where(ns => editableNamespaceIds.Contains(ns.Id) || detail.Namespaces.Any(d => d.NamespaceId == ns.Id))
            .OrderBy(ns => ns.DisplayName)
            .ToList();

        var groups = new List<object>();
        foreach (Namespace ns in allNamespaces)
        {
            bool editable = editableNamespaceIds.Contains(ns.Id);
            // An editable namespace shows all assignable roles with their assigned flags, but only
            // if the roles request succeeded; otherwise it falls through to the read-only form
            // below.
            if (editable && !rolesByNamespaceName.IsError)
            {
                groups.Add(MapNamespaceRoleGroup(ns.Id, ns.DisplayName, editable, assignedRoleIds, rolesByNamespaceName.Value));
                continue;
            }

            OrgApiKeyVerificationNamespace? detailNamespace = detail.Namespaces.FirstOrDefault(d => d.NamespaceId == ns.Id);
            // The read-only form lists only roles the key already holds, each marked Assigned, and
            // it skips the Admin filter since these come from the detail, not the roles map.
            groups.Add(new
            {
                NamespaceId = ns.Id.ToString(),
                NamespaceName = ns.DisplayName,
                Editable = false,
                Roles = (detailNamespace?.Roles ?? new List<OrgApiKeyVerificationRole>())
                    .Select(role => new
                    {
                        RoleId = role.RoleId.ToString(),
                        RoleName = role.RoleName,
                        Assigned = true
                    })
                    .ToList()
            });
        }

        return groups;
    }

    /// <summary>
    /// Roles are found by namespace name, not id, so a name missing from the map produces a group
    /// with an empty Roles list.
    /// </summary>
    private static object MapNamespaceRoleGroup(
        Guid namespaceId,
        string namespaceName,
        bool editable,
        IReadOnlySet<Guid> assignedRoleIds,
        Dictionary<string, List<NamespaceRole>> rolesByNamespaceName)
    {
        rolesByNamespaceName.TryGetValue(namespaceName, out List<NamespaceRole>? roles);
        roles ??= new List<NamespaceRole>();

        return new
        {
            NamespaceId = namespaceId.ToString(),
            NamespaceName = namespaceName,
            Editable = editable,
            Roles = roles
                .Where(r => IsAssignableRole(r))
                .OrderBy(r => r.Name)
                .Select(r => new
                {
                    RoleId = r.Id.ToString(),
                    RoleName = r.Name,
                    Assigned = assignedRoleIds.Contains(r.Id)
                })
                .ToList()
        };
    }

    /// <summary>
    /// Admin is never offered as an org permission, and IsAssignableRole hides roles that
    /// grant it, so neither path can hand it to a key.
    /// </summary>
    private static List<object> BuildAvailableOrgPermissions()
    {
        // Enum.GetValues yields members in order of their numeric value, so the list keeps that
        // order, and each label is the member's name.
        return Enum.GetValues<ValnoNorPermissionType>()
            .Where(p => p != ValnoNorPermissionType.Admin)
            .Select(p => new { id = (int)p, label = p.ToString() })
            .Cast<object>()
            .ToList();
    }

    private static bool IsAssignableRole(NamespaceRole role)
    {
        // The check is on the key alone, so a role whose permission map lists Admin with any value
        // is hidden.
        return !role.Permissions.ContainsKey(ValnoNorPermissionType.Admin);
    }

    private static bool TryReadKeyId(JsonElement? payload, out Guid keyId)
    {
        keyId = Guid.Empty;
        if (!payload.HasValue)
        {
            return false;
        }

        string? raw = ReadString(payload.Value, "keyId");
        return !string.IsNullOrWhiteSpace(raw) && Guid.TryParse(raw, out keyId);
    }

    /// <summary>
    /// Any non-string value, including a number or null, reads as null, so callers see such a value
    /// as missing.
    /// </summary>
    private static string? ReadString(JsonElement el, string property)
    {
        if (!el.TryGetProperty(property, out JsonElement value) || value.ValueKind != JsonValueKind.String)
        {
            return null;
        }

        return value.GetString();
    }

    private static DateTime? ReadOptionalUtcDateTime(JsonElement el, string property)
    {
        if (!el.TryGetProperty(property, out JsonElement value) ||
            value.ValueKind is JsonValueKind.Null or JsonValueKind.Undefined)
        {
            return null;
        }

        // A present non-string value also returns null here; CreateAsync inspects the raw property
        // to reject it.
        if (value.ValueKind != JsonValueKind.String)
        {
            return null;
        }

        string? raw = value.GetString();
        // DateTime.TryParse uses the current culture. A value without an offset is read as UTC,
        // and a value with an offset is converted to UTC.
        if (string.IsNullOrWhiteSpace(raw) || !DateTime.TryParse(
                raw,
                System.Globalization.CultureInfo.CurrentCulture,
                System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal,
                out DateTime parsed))
        {
            return null;
        }

        // AdjustToUniversal already gives a value of Utc kind, so this call leaves it unchanged.
        return parsed.ToUniversalTime();
    }

    private static List<int> ReadIntList(JsonElement el, string property)
    {
        if (!el.TryGetProperty(property, out JsonElement value) || value.ValueKind != JsonValueKind.Array)
        {
            return [];
        }

        // Non-number items are skipped, but a number that is not a whole Int32, such as 1.5, makes
        // GetInt32 throw.
        return value.EnumerateArray()
            .Where(x => x.ValueKind == JsonValueKind.Number)
            .Select(x => x.GetInt32())
            .ToList();
    }

    /// <summary>
    /// A missing or non-array property gives an empty list, and entries that are not GUID strings
    /// are dropped, so ["x", a valid GUID] gives one id.
    /// </summary>
    private static List<Guid> ReadGuidList(JsonElement el, string property)
    {
        if (!el.TryGetProperty(property, out JsonElement value) || value.ValueKind != JsonValueKind.Array)
        {
            return [];
        }

        var list = new List<Guid>();
        foreach (JsonElement item in value.EnumerateArray())
        {
            if (item.ValueKind == JsonValueKind.String &&
                Guid.TryParse(item.GetString(), out Guid id))
            {
                list.Add(id);
            }
        }

        return list;
    }

    /// <summary>
    /// The anonymous payload is serialized with the shared bridge options into a JsonElement, and
    /// both error fields stay null.
    /// </summary>
    private static BridgeInvokeResponse Ok(string correlationId, object payload)
    {
        var el = JsonSerializer.SerializeToElement(payload, ClientsV2BridgeJson.Options);
        return new BridgeInvokeResponse(correlationId, true, el, null, null);
    }

    private static BridgeInvokeResponse Fail(string correlationId, string error) =>
        new(correlationId, false, null, error, null);
}
