/*
 * Entity for a log message tied to an org, a namespace and a user, each indexed for lookup by its
 * ID; optional string metadata is stored in one jsonb column.
 */
using Microsoft.EntityFrameworkCore;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PelvaVo.Models;

[Index(nameof(OrgId))]
[Index(nameof(NamespaceId))]
[Index(nameof(UserId))]
public class OrgUserLog
{
    [Key]
    public Guid Id { get; set; }

    [Required]
    public required Guid OrgId { get; set; }

    [Required]
    public required Guid NamespaceId { get; set; }

    [Required]
    public required Guid UserId { get; set; }

    [Required]
    public required DateTime Date { get; set; }

    [Required]
    public required string Message { get; set; }

    [Column(TypeName = "jsonb")]
    public Dictionary<string, string>? Metadata { get; set; }
}
