/*
 * Entity for a named role in a namespace, holding a permission-to-access map, its members and an
 * optional financial configuration. The unique index on Name plus NamespaceId keeps role names
 * distinct within a namespace. ToProto and FromProto map it to NamespaceRoleClass and convert
 * members through NamespaceMember's own methods.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using ValnoNor.Proto;

using Microsoft.EntityFrameworkCore;

namespace PelvaVo.Models;

[Index(nameof(Name), nameof(NamespaceId), IsUnique = true)]
[Index(nameof(NamespaceId))]
public class NamespaceRole
{
    [Key]
    public Guid Id { get; set; }

    public required Guid NamespaceId { get; set; }
    public Namespace? Namespace { get; set; }

    [MaxLength(100)]
    public required string Name { get; set; }

    /// <summary>
    /// The whole map is stored in one jsonb column.
    /// </summary>
    [Column(TypeName = "jsonb")]
    public Dictionary<ValnoNorPermissionType, PermissionAccess> Permissions { get; set; } = [];

    public List<NamespaceMember> Members { get; set; } = [];

    public NamespaceFinancialConfiguration? FinancialConfiguration { get; set; }

    /// <summary>
    /// Each map entry becomes a pair of ints, one for the permission and one for the access.
    /// Members appears only if the members were loaded, since the list starts empty.
    /// </summary>
    public NamespaceRoleClass ToProto()
    {
        var proto = new NamespaceRoleClass
        {
            Id = Id.ToString(),
            NamespaceId = NamespaceId.ToString(),
            Name = Name
        };
        proto.Permissions.AddRange(
            Permissions.Select(x => new NamespacePermissionClass
            {
                Permission = (int)x.Key,
                Access = (int)x.Value
            })
        );
        proto.Members.AddRange(
            Members.Select(x => x.ToProto())
        );
        return proto;
    }

    /// <summary>
    /// ToDictionary throws ArgumentException if the message lists one permission twice.
    /// FinancialConfiguration is not carried and stays null.
    /// </summary>
    public static NamespaceRole FromProto(
        NamespaceRoleClass proto
    )
    {
        return new NamespaceRole
        {
            Id = Guid.Parse(proto.Id),
            NamespaceId = Guid.Parse(proto.NamespaceId),
            Name = proto.Name,
            Permissions = proto.Permissions.ToDictionary(
                x => (ValnoNorPermissionType)x.Permission,
                x => (PermissionAccess)x.Access
            ),
            Members = [.. proto.Members.Select(NamespaceMember.FromProto)]
        };
    }
}
