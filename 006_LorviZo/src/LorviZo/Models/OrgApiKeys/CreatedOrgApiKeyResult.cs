/*
 * Immutable record describing a newly created org API key and its key value.
 */
namespace LorviZo.Models.OrgApiKeys;

public record CreatedOrgApiKeyResult(
    Guid ApiKeyId,
    Guid OrgId,
    string Name,
    string Prefix,
    string ApiKey,
    DateTime CreatedAt,
    DateTime? ExpiresAt);
