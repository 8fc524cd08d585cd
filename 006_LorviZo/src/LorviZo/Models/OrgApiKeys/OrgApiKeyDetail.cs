/*
 * Immutable record describing one org API key, its permissions and namespaces, plus flags and ids
 * marking which parts may be edited.
 */
using PelvaVo.Models;

namespace LorviZo.Models.OrgApiKeys;

public record OrgApiKeyDetail(
    Guid ApiKeyId,
    Guid OrgId,
    string Name,
    DateTime CreatedAt,
    DateTime? ExpiresAt,
    List<ValnoNorPermissionType> OrgPermissions,
    List<OrgApiKeyVerificationNamespace> Namespaces,
    bool CanEditOrgPermissions,
    bool CanEditNamespaceAssignments,
    IReadOnlyList<Guid> EditableNamespaceIds);
