/*
 * Persisted entity with a key and a required org and namespace, each paired with an optional
 * navigation property, plus an expiry time.
 */
using System.ComponentModel.DataAnnotations;

namespace PelvaVo.Models;

public class UserImage
{
    [Key]
    public Guid Id { get; set; }
    public required Guid OrgId { get; set; }
    public MetaOrg? Org { get; set; }

    public required Guid NamespaceId { get; set; }
    public Namespace? Namespace { get; set; }

    public required DateTime Expiry { get; set; }
}
