/*
 * Immutable records for API key data: a per-key summary, a list result with two capability flags,
 * and namespaces that nest roles with their permission lists.
 */
using PelvaVo.Models;

namespace LorviZo.Models.OrgApiKeys;

/// <summary>
/// A null ExpiresAt or RevokedAt means no such time is set.
/// </summary>
public sealed record OrgApiKeySummary(
    Guid Id,
    Guid OrgId,
    string Name,
    string Prefix,
    DateTime CreatedAt,
    DateTime? ExpiresAt,
    DateTime? RevokedAt );

public sealed record OrgApiKeyListResult(
    List<OrgApiKeySummary> Keys,
    bool CanCreate,
    bool CanManageOrgWide );

public sealed record OrgApiKeyVerificationRole(
    Guid RoleId,
    string RoleName,
    List<ValnoNorPermissionType> Permissions );

public sealed record OrgApiKeyVerificationNamespace(
    Guid NamespaceId,
    string DisplayName,
    List<OrgApiKeyVerificationRole> Roles );
