/*
 * Immutable record grouping org, account, file and object-role values.
 */
namespace PelvaVo.Models;

public sealed record OfficeOrgBlobCipherContext(
    Guid OrgId,
    string AccountId,
    string FileId,
    string ObjectRole
);
