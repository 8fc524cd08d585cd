/*
 * Entity that links a user to one namespace role under a display name. Its message form carries
 * only the user id and the display name.
 */
using System.ComponentModel.DataAnnotations;

using ValnoNor.Proto;

namespace PelvaVo.Models;

public class NamespaceMember
{
    [Key]
    public Guid Id { get; set; }

    public Guid NamespaceRoleId { get; set; }
    public NamespaceRole? NamespaceRole { get; set; }

    public required Guid UserId { get; set; }
    public User? User { get; set; }

    public required string DisplayName { get; set; }

    public NamespaceMemberClass ToProto()
    {
        return new NamespaceMemberClass
        {
            UserId = UserId.ToString(),
            DisplayName = DisplayName
        };
    }

    /// <summary>
    /// Id and NamespaceRoleId stay at their defaults because the message lacks them.
    /// NamespaceRole.FromProto places the results into a role's Members.
    /// </summary>
    public static NamespaceMember FromProto(NamespaceMemberClass proto)
    {
        return new NamespaceMember
        {
            UserId = Guid.Parse(proto.UserId),
            DisplayName = proto.DisplayName
        };
    }
}
